/*
 * Describes one line of a captured receipt: what was sold, how much, its price, discount, fee and
 * tax classification. Quantity, amount and per-item discount are each held twice, once as a
 * decimal and once as text, and the two forms are stored independently with no parsing between
 * them. No calculation is done here, so values such as SupplyAmt or DiscountAmount are whatever
 * the caller stored.
 */
using System;

namespace Torvemex.SignProcess.Core
{
    public class InvoiceItemData
    {
        private string code;

        public string ItemCode
        {
            get { return code; }
            set { code = value; }
        }
        private string desc;

        public string ItemDesc
        {
            get { return desc; }
            set { desc = value; }
        }
        private string taxType;

        public string ItemTaxType
        {
            get { return taxType; }
            set { taxType = value; }
        }
        private decimal taxRate;

        public decimal ItemTaxRate
        {
            get { return taxRate; }
            set { taxRate = value; }
        }
        /// <summary>
        /// ItemQuantity is a decimal, so fractional quantities such as 1.5 can be stored;
        /// strQuantity keeps the text form and is not updated when this value is set.
        /// </summary>
        private decimal qty;

        public decimal ItemQuantity
        {
            get { return qty; }
            set { qty = value; }
        }

        private string strQunatity;

        public string strQuantity
        {
            get { return strQunatity; }
            set { strQunatity = value; }
        }
        /// <summary>
        /// Amount, ItemPrice and SupplyAmt are three separate stored values, so Amount equals
        /// ItemPrice times ItemQuantity (for example 2 × 5.00 = 10.00) only if the caller sets it
        /// that way.
        /// </summary>
        private decimal amt;

        public decimal Amount
        {
            get { return amt; }
            set { amt = value; }
        }

        private string strAmount;

        public string strAmt
        {
            get { return strAmount; }
            set { strAmount = value; }
        }


        private decimal itemDisc;

        public decimal PerItemDiscount
        {
            get { return itemDisc; }
            set { itemDisc = value; }
        }

        private string strItemDisc;

        public string strItmDisc
        {
            get { return strItemDisc; }
            set { strItemDisc = value; }
        }

        /// <summary>
        /// DiscountType is a short code that is not interpreted here; PerItemDiscount,
        /// DiscountAmount and DiscoutPercentage are separate values with no conversion between
        /// them.
        /// </summary>
        private short discType;
        public short DiscountType
        {
            get { return discType; }
            set { discType = value; }
        }

        private string uOM;

        public string ItemUnitOfMeasurement
        {
            get { return uOM; }
            set { uOM = value; }
        }

        /// <summary>
        /// HSN and HSNId belong to each line, so items on one receipt can differ from the
        /// receipt-level SaleSpecificHSN.
        /// </summary>
        private string hsnCode;
        public string HSN
        {
            get { return hsnCode; }
            set { hsnCode = value; }
        }

        private string hsnCodeId;

        public string HSNId
        {
            get { return hsnCodeId; }
            set { hsnCodeId = value; }
        }

        private string eanCode;
        public string EAN
        {
            get { return eanCode; }
            set { eanCode = value; }
        }

        private decimal itemPrice;
        public decimal ItemPrice
        {
            get { return itemPrice; }
            set { itemPrice = value; }
        }
        /// <summary>
        /// TaxCode, TaxID, TaxName, ItemTaxType and ItemTaxRate are each stored as given; no lookup
        /// ties one to another.
        /// </summary>
        private string taxCode;

        public string TaxCode
        {
            get { return taxCode; }
            set { taxCode = value; }
        }

        private string taxId;

        public string TaxID
        {
            get { return taxId; }
            set { taxId = value; }
        }
        /// <summary>
        /// Type and LineNo are plain ints that default to 0; nothing here assigns line numbers or
        /// checks that they are unique across a receipt's items.
        /// </summary>
        private int type;

        public int Type
        {
            get { return type; }
            set { type = value; }
        }
        private int lineNo;

        public int LineNo
        {
            get { return lineNo; }
            set { lineNo = value; }
        }

        private string taxName;
        public string TaxName
        {
            get { return taxName; }
            set { taxName = value; }
        }
        private string pckgUnit;

        public string PackagingUnit
        {
            get { return pckgUnit; }
            set { pckgUnit = value; }
        }

        private decimal pckg;

        public decimal Package
        {
            get { return pckg; }
            set { pckg = value; }
        }

        private decimal suplyAmt;

        public decimal SupplyAmt
        {
            get { return suplyAmt; }
            set { suplyAmt = value; }
        }

        private decimal discAmt;

        public decimal DiscountAmount
        {
            get { return discAmt; }
            set { discAmt = value; }
        }
        private string prdctCatgry;

        public string ProductCategory
        {
            get { return prdctCatgry; }
            set { prdctCatgry = value; }
        }
        /// <summary>
        /// FeeAmount and FeePercentage are independent, so a 2% fee on 50.00 shows up as 1.00 only
        /// if the caller stores both values.
        /// </summary>
        private decimal feeAmt;

        public decimal FeeAmount
        {
            get { return feeAmt; }
            set { feeAmt = value; }
        }

        private decimal feePerc;

        public decimal FeePercentage
        {
            get { return feePerc; }
            set { feePerc = value; }
        }
        private decimal disPerc;

        public decimal DiscoutPercentage
        {
            get { return disPerc; }
            set { disPerc = value; }
        }

        /// <summary>
        /// IsService defaults to false until the caller sets it.
        /// </summary>
        private bool isService;
        public bool IsService
        {
            get { return isService; }
            set { isService = value; }
        }
    }
}
