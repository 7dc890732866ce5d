/*
 * Pairs an item name with a quantity; the constructor sets both public fields.
 */
namespace Torvemex.VFDBox.Kernel
{
    internal sealed class AggregateItem
    {
        public string name;
        
        public decimal qty;
        
        public AggregateItem(string itemName, decimal itemQty)
        {
            name = itemName;
            qty = itemQty;
        }

        public decimal ItemDescAmount
        {
            get { return qty; }
        }
    }
}
