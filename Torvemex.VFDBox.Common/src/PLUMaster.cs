/*
 * Mutable record for one sellable item: its ids and codes, name, unit price and unit of
 * measurement, the HSN group with its tax rate and tax name, currency, and status and edit text.
 * Every property is a plain get/set over a private field with no validation, so callers decide
 * formats and ranges.
 */
namespace Torvemex.VFDBox.Common
{
    public class PLUMaster
    {
        long id;
        long hsnId;
        string hsnCode;
        string itemCode;
        string itemName;
        /// <summary>
        /// Price and tax rate use decimal, so amounts and rates keep exact decimal digits instead
        /// of binary rounding.
        /// </summary>
        decimal unitPrice;
        string unitOfMeasurement;
        /// <summary>
        /// The flag is an int rather than a bool, so the stored number passes through unchanged and
        /// its meaning is left to callers.
        /// </summary>
        int isEnabled;
        string itemStatus;
        string editText;
        string hsnName;
        decimal taxRate;
        string currency;
        string taxName;

        public PLUMaster()
        {
        }
        
        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        public long HSNId
        {
            get { return hsnId; }
            set { hsnId = value; }
        }

        public string HSNCode
        {
            get { return hsnCode; }
            set { hsnCode = value; }
        }

        public string ItemCode
        {
            get { return itemCode; }
            set { itemCode = value; }
        }

        public string ItemName
        {
            get { return itemName; }
            set { itemName = value; }
        }

        public decimal UnitPrice
        {
            get { return unitPrice; }
            set { unitPrice = value; }
        }

        public string UnitOfMeasurement
        {
            get { return unitOfMeasurement; }
            set { unitOfMeasurement = value; }
        }

        public int IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }

        public string ItemStatus
        {
            get { return itemStatus; }
            set { itemStatus = value; }
        }

        public string EditText
        {
            get { return editText; }
            set { editText = value; }
        }

        public string HSNName
        {
            get { return hsnName; }
            set { hsnName = value; }
        }
        
        public decimal TaxRate
        {
            get { return taxRate; }
            set { taxRate = value; }
        }

        public string Currency
        {
            get { return currency; }
            set { currency = value; }
        }

        public string TaxName
        {
            get { return taxName; }
            set { taxName = value; }
        }
    }
}
