/*
 * STAND-IN for the missing hidden-string decoder StringDecoder: it decodes nothing and gives the
 * id back as a token, "s" + the id as 8 hex digits.
 */
internal static class StringDecoder
{
    public static string ResolveString(int id)
    {
        return "s" + unchecked((uint)id).ToString("X8");
    }
}
