/*
 * Plain data holders for a fiscal bill. FiscalCounter carries one tax, money-in or summing counter
 * with its amount, ParsedInvoiceData carries the customer name and PIN, and Taxes groups rate
 * entries of id, code and percentage. None of them validates or computes anything: each property
 * reads and writes its backing field directly, and unset fields keep their defaults of zero or
 * null.
 */
using System.Linq;

namespace Torvemex.VFDBox.VFDOperationManager
{
    /// <summary>
    /// Holds data about each counter (KRA tax, own VFD tax, money in) in fiscal bill
    /// </summary>
    public class FiscalCounter
    {
        /// <summary>
        /// Counter type: KRA tax, own VFD tax, dummy counter (to gather invoice amounts), money in...
        /// </summary>
        private int counterType;
        /// <summary>
        /// Counter currency code
        /// </summary>
        private string currencyCode;
        /// <summary>
        /// If counter is KRA certified, then store tax here
        /// </summary>
        private int taxId;
        /// <summary>
        /// If counter is KRA certified store tax percent here
        /// </summary>
        private float taxPercent;
        /// <summary>
        /// If counter is money in (cash, cheek, vaucher...) then it should have type marked here
        /// </summary>
        private int moneyType;
        /// <summary>
        /// Overall or taxed sale, or pure money in/out
        /// </summary>
        private float value;

        public FiscalCounter()
        {
        }
        
        public int CounterType
        {
            get { return counterType; }
            set { counterType = value; }
        }

        public string CurrencyCode
        {
            get { return currencyCode; }
            set { currencyCode = value; }
        }


        public int TaxId
        {
            get { return taxId; }
            set { taxId = value; }
        }

        public float TaxPercent
        {
            get { return taxPercent; }
            set { taxPercent = value; }
        }

        public int MoneyType
        {
            get { return moneyType; }
            set { moneyType = value; }
        }

        /// <summary>
        /// Value and TaxPercent are float while rate.taxRate is decimal, so moving a figure between
        /// them needs a conversion and can lose precision.
        /// </summary>
        public float Value
        {
            get { return value; }
            // this is required because inside a setter value names the incoming argument, which
            // hides the field of the same name.
            set { this.value = value; }
        }
    }

    /// <summary>
    /// Holds parsed data from receivedInvoice
    /// </summary>
    public class ParsedInvoiceData
    {
        private string customerName;
        private string customerPIN;

        /// <summary>
        /// Both customer fields stay null until they are assigned.
        /// </summary>
        public ParsedInvoiceData()
        {
        }

        public string CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        public string CustomerPIN
        {
            get { return customerPIN; }
            set { customerPIN = value; }
        }
    }

    public class rate
    {
        private int _id;
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _taxCode;
        public string taxCode
        {
            get { return _taxCode; }
            set { _taxCode = value; }
        }
      
        private decimal _taxRate;
        public decimal taxRate
        {
            get { return _taxRate; }
            set { _taxRate = value; }
        }

    }

    public class Taxes
    {
        private rate[] _rates;

        /// <summary>
        /// Returns the stored array itself rather than a copy, so changes to its elements through
        /// this getter affect this Taxes object; it is null until set.
        /// </summary>
        public rate[] rates
        {
            get { return _rates; }
            set { _rates = value; }
        }
    }
}
