/*
 * Describes one applicable tax: an integer id, a decimal percent, a name and type, and a validity
 * window kept as two strings. ZimraConfigResponseData holds an array of these in ApplicableTaxes.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraTaxData
    {
        private int _taxid;
        /// <summary>
        /// decimal keeps a percent such as 15.5 exact in base ten, so it round-trips without binary
        /// rounding.
        /// </summary>
        private decimal _taxpercent;
        private string _taxname;
        private string _taxtype;
        private string _validfrom;
        private string _validupto;

        public int TaxID
        {
            get
            {
                return _taxid;
            }

            set
            {
                _taxid = value;
            }
        }

        public decimal TaxPercent
        {
            get
            {
                return _taxpercent;
            }

            set
            {
                _taxpercent = value;
            }
        }

        public string TaxName
        {
            get
            {
                return _taxname;
            }

            set
            {
                _taxname = value;
            }
        }

        public string TaxType
        {
            get
            {
                return _taxtype;
            }

            set
            {
                _taxtype = value;
            }
        }

        /// <summary>
        /// ValidFrom and ValidUpto are unparsed text, so their order or overlap with other entries
        /// is not checked here.
        /// </summary>
        public string ValidFrom
        {
            get
            {
                return _validfrom;
            }

            set
            {
                _validfrom = value;
            }
        }

        public string ValidUpto
        {
            get
            {
                return _validupto;
            }

            set
            {
                _validupto = value;
            }
        }
    }
}
