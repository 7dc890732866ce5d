/*
 * STAND-IN for the hidden-string decoder `"<id>".ds()` of ItemGridCapturing: the project's own
 * strings are hidden and are not decoded here. It returns a token made from the id, "s" + the id
 * as eight hex digits, the same token for the same id.
 */
namespace Torvemex.VFDBox.Kernel
{
    internal static class HiddenStringExtensions
    {
        public static string ds(this string id)
        {
            return "s" + unchecked((uint)int.Parse(id)).ToString("X8");
        }
    }
}
