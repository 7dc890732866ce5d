/*
 * Holds one line item privately: its identification, quantity and pricing, tax code, currency, a
 * discount with its label and short type, and reference text. The empty constructor leaves every
 * field at its default, with null strings and zero numbers.
 */
namespace Torvemex.VFDBox.Kernel
{
    internal sealed class ItemRecord
    {
        private string code;

        private string description;

        private string unit;

        private decimal quantity;

        private decimal unitPrice;

        private string taxCode;

        private decimal amount;

        private string currency;

        private decimal discount;

        private string discountLabel;

        private short discountType;

        private string reference;

        private string remarks;

        public ItemRecord()
        {
        }
    }
}
