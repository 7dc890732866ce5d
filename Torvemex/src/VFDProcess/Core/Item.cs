/*
 * Describes one sales item: id, name, code, unit price, unit of measure, tariff code and tax
 * percentage. The class only stores values. It computes no tax or totals, and nothing here ties
 * ItemHsnCode to an HSN record.
 */
namespace Torvemex.VFDProcess.Core
{
    public class Item
    {
        long lItemId;
        string strItemName;
        string strItemCode;
        /// <summary>
        /// Decimal keeps prices such as 0.10 exact, which binary floating point would not.
        /// </summary>
        decimal dItemPrice;
        string strItemUom;
        string strItemHsnCode;
        decimal dItemTaxPercentage;

        public long ItemId
        {
            get { return lItemId; }
            set { lItemId = value; }
        }
        public string ItemName
        {
            set { strItemName = value; }
            get
            {
                return strItemName;
            }
        }
        public string ItemCode
        {
            get { return strItemCode; }
            set
            {
                strItemCode = value;
            }
        }
        public decimal ItemPrice
        {
            get
            {
                return dItemPrice;
            }
            set
            {
                dItemPrice = value;
            }
        }
        public string ItemUom
        {
            get
            {
                return strItemUom;
            }
            set
            {
                strItemUom = value;
            }
        }
        public string ItemHsnCode
        {
            set
            {
                strItemHsnCode = value;
            }
            get
            {
                return strItemHsnCode;
            }
        }
        /// <summary>
        /// Whether this holds 18 or 0.18 for an 18 percent rate is not fixed here; the value is
        /// stored as given.
        /// </summary>
        public decimal ItemTaxPercentage
        {
            get
            {
                return dItemTaxPercentage;
            }
            set
            {
                dItemTaxPercentage = value;
            }
        }
    }
}
