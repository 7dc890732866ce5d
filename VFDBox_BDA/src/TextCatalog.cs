/*
 * The tray's own texts: the title of its icon and the two texts it shows when its daemon server
 * cannot listen. Initialize fills the defaults (the two texts are missing and show their names),
 * OnLoad (BaseTextMap) replaces them from the language map of the current UI culture when one is there.
 */
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Common.Multilang;

public enum TextId
{
    ApplicationTitle,
    PortInUse,
    ConnectionError
}

public sealed class TextCatalog : BaseTextMap
{
    public TextCatalog(string languageId, string mapName)
        : base(mapName)
    {
    }

    public override void Initialize()
    {
        Text = new string[3];
        SetText(TextId.ApplicationTitle, new Config().ProductShortName);
        SetText(TextId.PortInUse, TextId.PortInUse.ToString());
        SetText(TextId.ConnectionError, TextId.ConnectionError.ToString());
    }

    protected override int GetIndexFromLogicalName(string logicalName)
    {
        int index = -1;
        for (int i = 0; i < 3; i++)
        {
            if (((TextId)i).ToString() == logicalName)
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
        if (index >= 0 && index < 3)
        {
            logicalName = ((TextId)index).ToString();
        }
        return logicalName;
    }

    private void SetText(TextId id, string text)
    {
        Text[(int)id] = text;
    }

    public static string GetText(TextId id)
    {
        return Text[(int)id];
    }
}
