/*
 * Holds one tax type record as a set of plain properties, each reading or writing its own private
 * field with no validation or conversion. No constructor sets anything, so a new record reports
 * null strings and HistoryTax, 0 for Id and TaxRate, and the default of its type for TaxSaveMode.
 */
namespace Torvemex.VFDBox.Common
{
    public class TaxTypeMaster
    {
        #region Properties

        private long _id;

        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        private string _taxType;

        public string TaxType
        {
            get
            {
                return _taxType;
            }
            set
            {
                _taxType = value;
            }
        }

        private string _name;

        public string Name
        {
            set
            {
                _name = value;
            }
            get
            {
                return _name;
            }
        }

        private string _description;

        public string Description
        {
            set
            {
                _description = value;
            }

            get
            {
                return _description;
            }
        }

        /// <summary>
        /// TaxRate is a decimal kept exactly as given; no range or rounding is applied here.
        /// </summary>
        private decimal _taxRate;

        public decimal TaxRate
        {
            get
            {
                return _taxRate;
            }
            set
            {
                _taxRate = value;
            }
        }

        /// <summary>
        /// LastUpdated is a string rather than a date, so its format is whatever the filling code
        /// writes.
        /// </summary>
        private string _lastUpdated;

        public string LastUpdated
        {
            set
            {
                _lastUpdated = value;
            }
            get
            {
                return _lastUpdated;
            }
        }

        /// <summary>
        /// P1 to P5 are five spare strings with no meaning in this class; their use is decided by
        /// the code that fills and reads them.
        /// </summary>
        private string _p1;
        public string P1
        {
            get
            {
                return _p1;
            }
            set
            {
                _p1 = value;
            }
        }
        private string _p2;

        public string P2
        {
            get
            {
                return _p2;
            }
            set
            {
                _p2 = value;
            }
        }
        private string _p3;

        public string P3
        {
            get
            {
                return _p3;
            }
            set
            {
                _p3 = value;
            }
        }
        private string _p4;

        public string P4
        {
            get
            {
                return _p4;
            }
            set
            {
                _p4 = value;
            }
        }
        private string _p5;

        public string P5
        {
            get
            {
                return _p5;
            }
            set
            {
                _p5 = value;
            }
        }
        /// <summary>
        /// The property shares its name with its type; C# resolves TaxSaveMode inside this class to
        /// the property or the type depending on which member lookup fits.
        /// </summary>
        private TaxSaveMode _taxSaveMode;

        public TaxSaveMode TaxSaveMode
        {
            get
            {
                return _taxSaveMode;
            }
            set
            {
                _taxSaveMode = value;
            }
        }
        /// <summary>
        /// HistoryTax is typed as object, so any value can be stored and readers must cast it back
        /// to whatever type the filling code used.
        /// </summary>
        private object _historyTax;
        public object HistoryTax
        {
            get
            {
                return _historyTax;
            }
            set
            {
                _historyTax = value;
            }
        }
/// <summary>
/// IsTaxEditable is a string rather than a bool, so it holds whatever text callers assign and no
/// yes/no form is enforced here.
/// </summary>
private string _IsTaxEditable;

        public string IsTaxEditable
        {
            get
            {
                return _IsTaxEditable;
            }
            set
            {
                _IsTaxEditable = value;
            }
        }
        #endregion
    }
}
