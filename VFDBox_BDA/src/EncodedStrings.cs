/*
 * STAND-IN for the tray's hidden-string decoder `EncodedStrings.Get(id)`: the program's own strings
 * are hidden and are not decoded here. It returns a token made from the id, "s" + the id as eight
 * hex digits, the same token for the same id.
 */
internal static class EncodedStrings
{
    public static string Get(int id)
    {
        return "s" + unchecked((uint)id).ToString("X8");
    }
}
