/// <summary>
/// This class is a collection of HSN Codes and it related 
/// Tax Values
/// </summary>
using System;

namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// Plain holder for one HSN code row and its tax details: every property reads or writes its
    /// own backing field with no validation, so null, empty or out-of-range values are stored as
    /// given and no property depends on another.
    /// </summary>
    public class HSNMaster
    {
        /// <summary>
        /// Stays 0 until set, since the constructor assigns nothing.
        /// </summary>
        private long _id;
        private string _hSNCode;
        private string _hSNName;
        private string _taxType;
        private string _version;
        /// <summary>
        /// Kept as decimal, so rates like 0.1 are held exactly; no range or scale is checked, so
        /// every reader must use the same scale the writer chose.
        /// </summary>
        private decimal _taxrate;
        /// <summary>
        /// This and the TaxValidFrom and TaxValidUpto values are plain strings; the class never
        /// parses or compares them, so their format is whatever the caller stored.
        /// </summary>
        private string _lastUpdated;
        /// <summary>
        /// This and _isVatExempt and _isService are ints rather than bools, default to 0 and accept
        /// any integer value.
        /// </summary>
        private int _isDeleted;
        /// <summary>
        /// Stored apart from _hSNCode and _hSNName; setting those two does not update it, so
        /// callers must keep all three consistent themselves.
        /// </summary>
        private string _hSNCodeName;
        private string _tariffCategory;
        private string _tariff;
        private string _headingNumber;
        private int _isVatExempt;
        private int _isService;
        private string _taxName;
        private string _taxValidFrom;
        private string _taxValidUpto;
        /// <summary>
        /// Held as a string, unlike the long _id, and nothing here ties the two together.
        /// </summary>
        private string _taxId;
        public HSNMaster() { }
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
        public string HSNCode
        {
            get
            {
                return _hSNCode;
            }
            set
            {
                _hSNCode = value;
            }
        }
        public string HSNName
        {
            get
            {
                return _hSNName;
            }
            set
            {
                _hSNName = value;
            }
        }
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
        public string Version
        {
            get
            {
                return _version;
            }
            set
            {
                _version = value;
            }
        }
        public decimal Taxrate
        {
            get
            {
                return _taxrate;
            }
            set
            {
                _taxrate = value;
            }
        }
        public string LastUpdated
        {
            get
            {
                return _lastUpdated;
            }
            set
            {
                _lastUpdated = value;
            }
        }
        /// <summary>
        /// Setting this changes only the stored number; nothing in the class hides or removes the
        /// object because of it.
        /// </summary>
        public int IsDeleted
        {
            get
            {
                return _isDeleted;
            }
            set
            {
                _isDeleted = value;
            }
        }
        public string HSNCodeName
        {
            get
            {
                return _hSNCodeName;
            }
            set
            {
                _hSNCodeName = value;
            }
        }
        public string TariffCategory
        {
            get
            {
                return _tariffCategory;
            }
            set
            {
                _tariffCategory = value;
            }
        }
        public string Tariff
        {
            get
            {
                return _tariff;
            }
            set
            {
                _tariff = value;
            }
        }
        public string HeadingNumber
        {
            get
            {
                return _headingNumber;
            }
            set
            {
                _headingNumber = value;
            }
        }
        public int IsVatExempt
        {
            get
            {
                return _isVatExempt;
            }
            set
            {
                _isVatExempt = value;
            }
        }
        public int IsService
        {
            get
            {
                return _isService;
            }
            set
            {
                _isService = value;
            }
        }
        public string TaxName
        {
            get
            {
                return _taxName;
            }
            set
            {
                _taxName = value;
            }
        }
        public string TaxValidFrom
        {
            get
            {
                return _taxValidFrom;
            }
            set
            {
                _taxValidFrom = value;
            }
        }
        public string TaxValidUpto
        {
            get
            {
                return _taxValidUpto;
            }
            set
            {
                _taxValidUpto = value;
            }
        }
        public string TaxId
        {
            get
            {
                return _taxId;
            }
            set
            {
                _taxId = value;
            }
        }

        /// <summary>
        /// Always returns an empty string, so a list or combo box that falls back on ToString shows
        /// blank entries unless a display member is set, and logging or concatenating the object
        /// adds no text.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
