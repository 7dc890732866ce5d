/*
 * One payment on a receipt: its mode, amount, identifier and description, held as public fields.
 */
namespace Torvemex.SignProcess.Core
{
    public class PaymentDetails
    {
        public short Mode;
        public decimal Amount;
        public string Identifier;
        public string Description;
    }
}
