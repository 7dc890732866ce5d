/*
 * STAND-IN for the hidden-string decoder `StringTable.bae(id)` / `StringTable.Get(id)`: the
 * project's own strings are hidden and are not decoded here. It returns a token made from the id,
 * "s" + the id as eight hex digits, the same token for the same id.
 */
public static partial class StringTable
{
    public static string bae(int id)
    {
        return "s" + unchecked((uint)id).ToString("X8");
    }

    public static string Get(int id)
    {
        return bae(id);
    }
}
