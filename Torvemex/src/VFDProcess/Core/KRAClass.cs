/*
 * Holds KRA code lists, item codes, items, branch and device details, and sign results.
 * KRACodeResponse, KRAItemCodeResponse and KRAItemResponse derive from KRABaseResult, so each
 * reply carries a ResultDate next to its list. KRAClass nests a list of KRACodes. Every
 * constructor is empty, so lists and strings start null, numbers start at zero, and dates start at
 * DateTime.MinValue. Use is an int in KRAClass and KRACodes but a bool in ItemCode and KRAItem, so
 * copying between them needs an explicit conversion.
 */
using System;
using System.Collections.Generic;

namespace Torvemex.VFDProcess.Core
{
    /// <summary>
    /// Level defaults to 0, and Use and UseFrequently default to false until they are set.
    /// </summary>
    public class ItemCode : CustomFields
    {
        string _code;
        string _name;
        int _level;
        string _taxTypeCode;
        bool _isUseFrequently;
        bool _isUse;

        public ItemCode()
        {
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Level
        {
            get { return _level; }
            set { _level = value; }
        }

        public string TaxTypeCode
        {
            get { return _taxTypeCode; }
            set { _taxTypeCode = value; }
        }

        public bool UseFrequently
        {
            get { return _isUseFrequently; }
            set { _isUseFrequently = value; }
        }

        public bool Use
        {
            get { return _isUse; }
            set { _isUse = value; }
        }
    }   

    /// <summary>
    /// ResultDate stays DateTime.MinValue until it is assigned, so an unset reply date cannot be
    /// told apart from MinValue.
    /// </summary>
    public class KRABaseResult
    {
        DateTime _resultDate;

        public KRABaseResult()
        {
        }

        public DateTime ResultDate
        {
            get { return _resultDate; }
            set { _resultDate = value; }
        }
    }

    /// <summary>
    /// Id and Name are stored in _branchId and _branchName. Every string starts null and
    /// IsHeadquarter starts false.
    /// </summary>
    public class KRABranchInfo
    {
        string _branchId;
        string _branchName;
        string _county;
        string _subCounty;
        string _taxLocality;
        bool _isHeadquarter;
        string _managerName;
        string _contact;
        string _email;

        public KRABranchInfo()
        {
        }

        public string Id
        {
            get { return _branchId; }
            set { _branchId = value; }
        }

        public string Name
        {
            get { return _branchName; }
            set { _branchName = value; }
        }

        public string County
        {
            get { return _county; }
            set { _county = value; }
        }

        public string SubCounty
        {
            get { return _subCounty; }
            set { _subCounty = value; }
        }

        public string TaxLocality
        {
            get { return _taxLocality; }
            set { _taxLocality = value; }
        }

        public bool IsHeadquarter
        {
            get { return _isHeadquarter; }
            set { _isHeadquarter = value; }
        }

        public string ManagerName
        {
            get { return _managerName; }
            set { _managerName = value; }
        }

        public string Contact
        {
            get { return _contact; }
            set { _contact = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }
    }

    /// <summary>
    /// Use is an int here, not a bool, and this type does not restrict it to 0 or 1. CodeList is
    /// null until assigned, and LastUpdatedDate is stored as a raw string.
    /// </summary>
    public class KRAClass
    {
        string _classCode;
        string _className;
        string _classDescription;
        int _isUse;
        List<KRACodes> _kraCode;
        string _lastUpdatedDate;

        public KRAClass()
        {
        }

        public string ClassCode
        {
            get { return _classCode; }
            set { _classCode = value; }
        }

        public string ClassName
        {
            get { return _className; }
            set { _className = value; }
        }

        public string ClassDescription
        {
            get { return _classDescription; }
            set { _classDescription = value; }
        }

        public int Use
        {
            get { return _isUse; }
            set { _isUse = value; }
        }

        public List<KRACodes> CodeList
        {
            get { return _kraCode; }
            set { _kraCode = value; }
        }

        public string LastUpdatedDate
        {
            get { return _lastUpdatedDate; }
            set { _lastUpdatedDate = value; }
        }
    }

    /// <summary>
    /// Codes holds CodeClass entries, not KRAClass. Because these are different types, this list
    /// cannot be assigned straight to KRASignRequestParams.CodeList without converting each entry.
    /// </summary>
    public class KRACodeResponse : KRABaseResult
    {
        List<CodeClass> _lstKRAClass;

        public KRACodeResponse()
        {
        }

        public List<CodeClass> Codes
        {
            get { return _lstKRAClass; }
            set { _lstKRAClass = value; }
        }
    }

    /// <summary>
    /// SortOrder is stored only. This type applies no ordering, so a list of KRACodes keeps
    /// whatever order it was built in.
    /// </summary>
    public class KRACodes
    {
        string _code;
        string _name;
        string _description;
        int _isUse;
        int _sortOrder;

        public KRACodes()
        {
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public int Use
        {
            get { return _isUse; }
            set { _isUse = value; }
        }

        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }
    }

    /// <summary>
    /// The four counters are long and start at 0. The type never increments them; they change only
    /// when a caller assigns new values.
    /// </summary>
    public class KRADeviceInfo
    {
        string _deviceId;
        string _controlUnitId;
        long _lastSalesInvoiceNumber;
        long _lastPurchaseInvoiceNumber;
        long _lastSalesReceiptNumber;
        long _lastTisNumber;

        public KRADeviceInfo()
        {
        }

        public string DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        public string ControlUnitId
        {
            get { return _controlUnitId; }
            set { _controlUnitId = value; }
        }

        public long LastSalesInvoiceNumber
        {
            get { return _lastSalesInvoiceNumber; }
            set { _lastSalesInvoiceNumber = value; }
        }

        public long LastPurchaseInvoiceNumber
        {
            get { return _lastPurchaseInvoiceNumber; }
            set { _lastPurchaseInvoiceNumber = value; }
        }

        public long LastSalesReceiptNumber
        {
            get { return _lastSalesReceiptNumber; }
            set { _lastSalesReceiptNumber = value; }
        }

        public long LastTisInvoiceNumber
        {
            get { return _lastTisNumber; }
            set { _lastTisNumber = value; }
        }
    }

    public class KRAItem
    {
        string _branchId;
        string _code;
        string _classCode;
        string _typeCode;
        string _name;
        string _originPlace;
        string _packagingUnit;
        string _quantityUnit;
        string _taxType;
        /// <summary>
        /// A decimal keeps prices exact, so 19.99 stays 19.99 with no binary rounding. It defaults
        /// to 0 when unset.
        /// </summary>
        decimal _unitPrice;
        bool _isInsuranceApplicable;
        bool _isUse;
        bool _isKraModified;

        public KRAItem()
        {
        }

        public string BranchId
        {
            get { return _branchId; }
            set { _branchId = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string ClassCode
        {
            get { return _classCode; }
            set { _classCode = value; }
        }

        public string TypeCode
        {
            get { return _typeCode; }
            set { _typeCode = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string OriginPlace
        {
            get { return _originPlace; }
            set { _originPlace = value; }
        }

        public string PackagingUnit
        {
            get { return _packagingUnit; }
            set { _packagingUnit = value; }
        }

        public string QuantityUnit
        {
            get { return _quantityUnit; }
            set { _quantityUnit = value; }
        }

        public string TaxType
        {
            get { return _taxType; }
            set { _taxType = value; }
        }

        public decimal UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }

        public bool InsuranceApplicable
        {
            get { return _isInsuranceApplicable; }
            set { _isInsuranceApplicable = value; }
        }

        public bool Use
        {
            get { return _isUse; }
            set { _isUse = value; }
        }

        public bool KraModified
        {
            get { return _isKraModified; }
            set { _isKraModified = value; }
        }
    }

    /// <summary>
    /// ItemCodes is null until assigned, so an empty reply may hold null rather than an empty list.
    /// </summary>
    public class KRAItemCodeResponse : KRABaseResult
    {
        List<ItemCode> _lstItemCode;

        public KRAItemCodeResponse()
        {
        }

        public List<ItemCode> ItemCodes
        {
            get { return _lstItemCode; }
            set { _lstItemCode = value; }
        }
    }

    /// <summary>
    /// Items is null until assigned. Each KRAItem carries its own BranchId, so one list can mix
    /// items from several branches.
    /// </summary>
    public class KRAItemResponse : KRABaseResult
    {
        List<KRAItem> _lstKraClass;

        public KRAItemResponse()
        {
        }

        public List<KRAItem> Items
        {
            get { return _lstKraClass; }
            set { _lstKraClass = value; }
        }
    }

    /// <summary>
    /// ReceiptNumber and TotalReceipts are long and start at 0. VSDCRcptPbCtDate and InternalData
    /// are kept as strings exactly as assigned, with no parsing.
    /// </summary>
    public class KRASignResponse
    {
        string _internalData;
        long _totalReceipts;
        string _vsdcRcptPbCtDate;
        string _controlUnitId;
        string _mrcNumber;
        long _receiptNumber;

        public KRASignResponse()
        {
        }

        public string InternalData
        {
            get { return _internalData; }
            set { _internalData = value; }
        }

        public long TotalReceipts
        {
            get { return _totalReceipts; }
            set { _totalReceipts = value; }
        }

        public string VSDCRcptPbCtDate
        {
            get { return _vsdcRcptPbCtDate; }
            set { _vsdcRcptPbCtDate = value; }
        }

        public string ControlUnitId
        {
            get { return _controlUnitId; }
            set { _controlUnitId = value; }
        }

        public string MRCNumber
        {
            get { return _mrcNumber; }
            set { _mrcNumber = value; }
        }

        public long ReceiptNumber
        {
            get { return _receiptNumber; }
            set { _receiptNumber = value; }
        }
    }
}
