/*
 * STAND-IN for the hidden-string decoder `Strings.bae(id)` / `Strings.Get(id)` of the UI
 * namespace: the project's own strings are hidden and are not decoded here. It returns a token
 * made from the id, "s" + the id as eight hex digits, the same token for the same id.
 */
namespace Torvemex.VFDBox.UI
{
    public static class Strings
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
}
