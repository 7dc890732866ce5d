/*
 * Pairs a set of token strings with the pay mode they indicate.
 */
namespace Torvemex.VFDBox.Kernel
{
    public class PaymentIdentifier
    {
        public string[] TokenStrings;
        public PayMode PayMode;
    }
}
