/*
 * Holds one tax line: net and tax amounts in plain and WR forms, a complete tax value, the rate,
 * and the tax's ID, name and code. All of these are settable properties, and no value is computed
 * from another.
 */
namespace Torvemex.SignProcess.Core
{
    public class TaxData
    {
        /// <summary>
        /// All amounts are decimal, so a value such as 0.15 is held exactly rather than as a binary
        /// fraction.
        /// </summary>
        private decimal _TaxNet;
        private decimal _TaxNetWR;
        private decimal _TaxValue;
        private decimal _TaxValueWR;
        /// <summary>
        /// This value is stored, not derived; nothing here adds up TaxValue and TaxValueWR or
        /// checks this total against them.
        /// </summary>
        private decimal _TaxValueComplete;
        /// <summary>
        /// TaxPercent and TaxPercentage are separate fields, and setting one leaves the other
        /// unchanged, so callers must fill the one their reader uses.
        /// </summary>
        private decimal _TaxPercent;
        private string _TaxID;
        private string _TaxName;
        private string _TaxCode;
        private decimal _TaxPercentage;

        public TaxData() { }

        public decimal TaxNet
        {
            get { return _TaxNet; }
            set { _TaxNet = value; }
        }

        public decimal TaxNetWR
        {
            get { return _TaxNetWR; }
            set { _TaxNetWR = value; }
        }

        public decimal TaxValue 
        {
            get { return _TaxValue; }
            set { _TaxValue = value; }
        }

        public decimal TaxValueWR 
        {
            get { return _TaxValueWR; }
            set { _TaxValueWR = value; }
        }

        public decimal TaxValueComplete
        {
            get { return _TaxValueComplete; }
            set { _TaxValueComplete = value; }
        }

        public decimal TaxPercent 
        {
            get { return _TaxPercent; }
            set { _TaxPercent = value; }
        }

        public string TaxID 
        {
            get { return _TaxID; }
            set { _TaxID = value; }
        }

        public string TaxName 
        {
            get { return _TaxName; }
            set { _TaxName = value; }
        }

        public string TaxCode
        {
            get { return _TaxCode; }
            set { _TaxCode = value; }
        }

       public decimal TaxPercentage 
        {
            get { return _TaxPercentage; }
            set { _TaxPercentage = value; }
        }
    }
}
