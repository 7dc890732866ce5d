/*
 * STAND-IN for the hidden-string decoder `lib.ax(id)` (used as `i.ax`): the project's own strings
 * are hidden and are not decoded here. It returns a token made from the id, "s" + the id as eight
 * hex digits, the same token for the same id.
 */
namespace Torvemex.VFDBox.Common
{
    public static class lib
    {
        public static string ax(int id)
        {
            return "s" + unchecked((uint)id).ToString("X8");
        }
    }
}
