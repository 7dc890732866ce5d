/*
 * Supplies localised message texts indexed by ResourceKey. Initialize sizes the shared Text array
 * to the number of ResourceKey members and fills slots from the string table. The static Translate
 * reads a slot back by the key's numeric value, so Initialize must run before any lookup. The two
 * overrides map between enum member names and array indices for the base class.
 */
using Torvemex.VFDBox.Common.Multilang;

public sealed class MessageTextMap : BaseTextMap
{

    public MessageTextMap(string languageID = null)
        : base(languageID)
    {
    }

    public override void Initialize()
    {
        // One slot per ResourceKey member; any key not set below keeps a null entry.
        Text = new string[System.Enum.GetValues(typeof(ResourceKey)).Length];
        //以下大小写可以自已定义,重要是初始化每一个字符数组
        SetText(ResourceKey._Message_Yes, StringTable.bae(-1049055602));
        SetText(ResourceKey._Message_No, StringTable.bae(-1048982075));
        SetText(ResourceKey._NumericDispBox_Confirm, StringTable.bae(-1049055506));
        // Uses the same table entry as the confirm text, so both keys show identical wording.
        SetText(ResourceKey._MessageBox_Ok, StringTable.bae(-1049055506));
        SetText(ResourceKey._NumericDispBox_Cancel, StringTable.bae(-1049055498));
        SetText(ResourceKey._MessageBox_SystemError, StringTable.bae(-1049055431));
        SetText(ResourceKey._NumericDispBox_Back, StringTable.bae(-1049030093));
        SetText(ResourceKey._MessageBox_Warning, StringTable.bae(-1049055487));
        SetText(ResourceKey._MessageBox_Information, StringTable.bae(-1049055468));
        SetText(ResourceKey._MessageBox_Exception, StringTable.bae(-1049055372));
        SetText(ResourceKey._Message_StartUpFail, StringTable.bae(-1049055394));
        SetText(ResourceKey._Message_OperateSucc, StringTable.bae(-1049055309));
        SetText(ResourceKey._Message_OperateFail, StringTable.bae(-1049055341));
        SetText(ResourceKey._Message_NoData, StringTable.bae(-1049055246));
        SetText(ResourceKey._Message_CommodityRequire, StringTable.bae(-1049055272));
    }

    protected override int GetIndexFromLogicalName(string logicName)
    {
        // Linear search over indices 0 to 15 that compares each index's enum name with the given
        // name; returns -1 when nothing matches, including for a null name.
        int index = -1;
        for (int i = 0; i < 16; i++)
        {
            if (((ResourceKey)i).ToString() == logicName)
            {
                index = i;
                break;
            }
        }
        return index;
    }

    protected override string GetLogicalNameFromIndex(int index)
    {
        string logicalName = null;
        // An index outside 0 to 15 gives null instead of a name.
        if ((index >= 0) && (index < 16))
        {
            logicalName = ((ResourceKey)index).ToString();
        }
        return logicalName;
    }

    private void SetText(ResourceKey msgNo, string mes)
    {
        // The slot is the enum's underlying integer, so Text must already be allocated by
        // Initialize.
        Text[(int)msgNo] = mes;
    }

    private static string GetText(ResourceKey msgNo)
    {
        return Text[(int)msgNo];
    }

    public static string Translate(ResourceKey msgNo)
    {
        return GetText(msgNo);
    }
}
