/*
 * Supplies a two-slot text table on top of BaseTextMap, keyed by the TextKey enum. Initialize
 * allocates the shared static table and fills the Title slot. Name lookups compare the given name
 * with TextKey names, and Translate reads a slot by key.
 */
using Torvemex.VFDBox.Common.Multilang;

public sealed class PrinterTextMap : BaseTextMap
{
    public PrinterTextMap(string fileName = null) : base(fileName)
    {
    }

    public override void Initialize()
    {
        // The table is static on BaseTextMap and is replaced on every call, so Initialize must run
        // before Translate. Only Title is filled, so the other slot holds null afterwards.
        BaseTextMap.Text = new string[2];
        SetText(TextKey.Title, StringResolver.ResolveString(-1998135930));
    }

    protected override int GetIndexFromLogicalName(string logicalName)
    {
        int index = -1;
        // The bound of 2 must match the table size allocated in Initialize, and a name that
        // matches no TextKey gives -1.
        for (int i = 0; i < 2; i++)
        {
            if (((TextKey)i).ToString() == logicalName)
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
        // An index outside 0 to 1 gives null instead of throwing.
        if (index >= 0 && index < 2)
        {
            logicalName = ((TextKey)index).ToString();
        }
        return logicalName;
    }

    private void SetText(TextKey key, string text)
    {
        BaseTextMap.Text[(int)key] = text;
    }

    private static string GetText(TextKey key)
    {
        return BaseTextMap.Text[(int)key];
    }

    public static string Translate(TextKey key)
    {
        return GetText(key);
    }
}
