/*
 * One payment entry with identifier, amount and description, all kept as strings.
 */
namespace Torvemex.VFDBox.Common
{
    public class PaymentIdentifier
    {
        public PaymentIdentifier() 
        {
        }
        public string Identifier;
        public string Amount;
        public string Description;
    }
}
