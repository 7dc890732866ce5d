/*
 * Gives the receipt buyer the same fields as vendor by inheriting them and adding none.
 */
namespace Torvemex.VFDBox.Common.VFDZero
{
    public class customer : vendor
    {
        public customer() { }
    }
}
