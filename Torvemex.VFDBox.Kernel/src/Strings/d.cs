/*
 * STAND-IN for the kernel's hidden-string decoder `d.br(id)`: the project's own strings are
 * hidden and are not decoded here. It returns a token made from the id, "s" + the id as eight hex
 * digits, the same token for the same id.
 */
namespace Torvemex.VFDBox.Kernel
{
    internal static class d
    {
        public static string br(int id)
        {
            return "s" + unchecked((uint)id).ToString("X8");
        }
    }
}
