/*
 * Plain property-bag types carry settings and payloads into and out of signing requests. None of
 * them validates, copies or computes anything, so every value stays exactly as the caller set it.
 * RequestParams is the base for HSNRequestParams, RegistrationParams and
 * RegistrationRequestParams. Its constructor runs before theirs, so each starts with the same
 * seven empty strings and default values everywhere else. The KRA request types derive instead
 * from KRABaseRequest, whose TIN, branch and terminal values are separate from anything in
 * RequestParams. KRARegistrationResponse groups branch and device details, and
 * KRASignRequestParams carries a list of KRAClass entries.
 */
using System;
using System.Collections.Generic;

using Torvemex.SignProcess.Core;

namespace Torvemex.VFDProcess.Core
{
    /// <summary>
    /// Adds only LastUpdateOn to RequestParams; every other setting comes from the base class.
    /// </summary>
    public class HSNRequestParams : RequestParams
    {
        string _lastUpdateOn;

        public HSNRequestParams()
        {
            // This runs after the RequestParams constructor, so a new instance has LastUpdateOn
            // and the seven base strings empty rather than null.
            _lastUpdateOn = string.Empty;
        }

        public string LastUpdateOn
        {
            get { return _lastUpdateOn; }
            set { _lastUpdateOn = value; }
        }
    }

    /// <summary>
    /// Stands alone rather than deriving from KRABaseRequest, so its lowercase terminalId is
    /// unrelated to KRABaseRequest.TerminalId and stays null until set.
    /// </summary>
    public class KRAActivationRequestParams
    {
        string _terminalId;

        public KRAActivationRequestParams()
        {

        }

        public string terminalId
        {
            get { return _terminalId; }
            set { _terminalId = value; }
        }
    }

    /// <summary>
    /// Shared base for the KRA select and sign requests. The constructor sets nothing, so the four
    /// strings start null and LastRequestDate starts at DateTime.MinValue; callers must fill each
    /// one, because this type checks none of them.
    /// </summary>
    public class KRABaseRequest
    {
        string _tin;
        string _accessKey;
        string _branchId;
        string _terminalId;
        /// <summary>
        /// An unassigned value reads as DateTime.MinValue, which cannot be told apart from a caller
        /// who set MinValue on purpose.
        /// </summary>
        DateTime _lastRequestDate;

        public KRABaseRequest()
        {
        }

        public string TIN
        {
            get { return _tin; }
            set { _tin = value; }
        }

        public string AccessKey
        {
            get { return _accessKey; }
            set { _accessKey = value; }
        }

        public string BranchId
        {
            get { return _branchId; }
            set { _branchId = value; }
        }

        public string TerminalId
        {
            get { return _terminalId; }
            set { _terminalId = value; }
        }

        public DateTime LastRequestDate
        {
            get { return _lastRequestDate; }
            set { _lastRequestDate = value; }
        }
    }

    /// <summary>
    /// BranchInfo and DeviceInfo are null until assigned, so code that reads a nested field such as
    /// DeviceInfo.ControlUnitId must check for null first.
    /// </summary>
    public class KRARegistrationResponse
    {
        string _merchantName;
        KRABranchInfo _branchInfo;
        KRADeviceInfo _deviceInfo;

        public KRARegistrationResponse()
        {
        }

        public string MerchantName
        {
            get { return _merchantName; }
            set { _merchantName = value; }
        }

        public KRABranchInfo BranchInfo
        {
            get { return _branchInfo; }
            set { _branchInfo = value; }
        }

        public KRADeviceInfo DeviceInfo
        {
            get { return _deviceInfo; }
            set { _deviceInfo = value; }
        }
    }

    /// <summary>
    /// Adds nothing to KRABaseRequest. The three select request types are siblings that differ only
    /// by type, so a method that takes one of them cannot be passed another.
    /// </summary>
    public class KRASelectCodeRequestParams : KRABaseRequest
    {
        public KRASelectCodeRequestParams()
        {

        }

    }

    public class KRASelectItemCodeRequestParams : KRABaseRequest
    {
        public KRASelectItemCodeRequestParams()
        {

        }

    }

    public class KRASelectItemsRequestParams : KRABaseRequest
    {
        public KRASelectItemsRequestParams()
        {

        }
    }

    /// <summary>
    /// The property names differ from their backing fields: RegistrantName and RegistrantID are
    /// stored in _registerName and _registerId. The bools start false and ReportNumber starts at 0
    /// until the caller sets them.
    /// </summary>
    public class KRASignRequestParams : KRABaseRequest
    {
        string _registerName;
        string _registerId;
        string _modifierName;
        string _modifierId;
        /// <summary>
        /// This is null until assigned. The getter hands out the same list instance, so changes
        /// made through it are seen by everything else that holds this request.
        /// </summary>
        List<KRAClass> _codeList;
        bool _purchaseAccept;
        bool _buyeReceiveItem;
        int _reportNumber;

        public KRASignRequestParams()
        {
        }

        public string RegistrantName
        {
            get { return _registerName; }
            set { _registerName = value; }
        }

        public string RegistrantID
        {
            get { return _registerId; }
            set { _registerId = value; }
        }

        public string ModifierName
        {
            get { return _modifierName; }
            set { _modifierName = value; }
        }

        public string ModifierId
        {
            get { return _modifierId; }
            set { _modifierId = value; }
        }

        public List<KRAClass> CodeList
        {
            get { return _codeList; }
            set { _codeList = value; }
        }

        public bool PurchaseAccept
        {
            get { return _purchaseAccept; }
            set { _purchaseAccept = value; }
        }

        public bool BuyerReceiveItem
        {
            get { return _buyeReceiveItem; }
            set { _buyeReceiveItem = value; }
        }

        public int ReportNumber
        {
            get { return _reportNumber; }
            set { _reportNumber = value; }
        }
    }

    /// <summary>
    /// The constructor parameters share names with the backing fields, so inside it the bare
    /// _logLevel and _logInfo refer to the parameters. Assigning them through the Level and LogInfo
    /// properties is what stores them.
    /// </summary>
    public class LogData
    {
        string _logInfo;
        LogLevel _logLevel;

        public LogData(LogLevel _logLevel, string _logInfo)
        {
            this.Level = _logLevel;
            this.LogInfo = _logInfo;
        }

        public string LogInfo
        {
            get { return _logInfo; }
            set { _logInfo = value; }
        }

        public LogLevel Level
        {
            get { return _logLevel; }
            set { _logLevel = value; }
        }
    }

    /// <summary>
    /// The constructor sets all three values to empty, so unset proxy details read as "" rather
    /// than null. A test for "no proxy" must therefore check for an empty string.
    /// </summary>
    public class ProxyProperties
    {
        string _address;
        string _userName;
        string _passcode;

        public ProxyProperties()
        {
            ProxyAddress = string.Empty;
            ProxyUserName = string.Empty;
            ProxyPasscode = string.Empty;
        }

        public string ProxyAddress
        {
            get { return _address; }
            set { _address = value; }
        }

        public string ProxyUserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string ProxyPasscode
        {
            get { return _passcode; }
            set { _passcode = value; }
        }
    }

    /// <summary>
    /// Declares its own _posId, so PosID here and the inherited PosId are two separate values, and
    /// setting one leaves the other unchanged. MerchantTIN and LicenseKey start null, while the
    /// inherited base strings start empty.
    /// </summary>
    public class RegistrationParams : RequestParams
    {
        string _posId;
        string _merchantTIN;
        string _licenseKey;

        public RegistrationParams()
        {

        }

        public string PosID
        {
            get { return _posId; }
            set { _posId = value; }
        }

        public string MerchantTIN
        {
            get { return _merchantTIN; }
            set { _merchantTIN = value; }
        }

        public string LicenseKey
        {
            get { return _licenseKey; }
            set { _licenseKey = value; }
        }
    }

    /// <summary>
    /// IsLicenseVerificationRequired defaults to false, so a caller must set it explicitly to turn
    /// verification on.
    /// </summary>
    public class RegistrationRequestParams : RequestParams
    {
        bool _isLicenseVerificationRequired;

        public RegistrationRequestParams()
        {

        }

        public bool IsLicenseVerificationRequired
        {
            get { return _isLicenseVerificationRequired; }
            set { _isLicenseVerificationRequired = value; }
        }
    }

    /// <summary>
    /// Shared settings bag for the registration and HSN requests. Only the seven values assigned in
    /// the constructor start empty; every other string starts null.
    /// </summary>
    public class RequestParams
    {
        string _authToken;
        string _serverKey;
        string _vfdSerial;
        string _clientId;
        string _clientVersion;
        string _firmwareChecksum;
        string _firmwareVersion;
        string _devAdd;
        string _devPort;
        string _branchId;
        string _posId;
        string _registrationId;
        string _authKey;
        /// <summary>
        /// This flag is not linked to SerialPortProperties: setting it true does not create a
        /// ComPort, and that property stays null until it is assigned separately.
        /// </summary>
        bool _isDeviceConnectedOnSerialPort;
        ComPort _comPort;
        string _localServerAPIAddress;
        string _licenseExpiryDate;
        string _serialLicenseExpiryDate;
        string _serialLicenseStatus;
        string _serverAuthToken;
        /// <summary>
        /// Typed as Object so that any payload fits. Readers must cast it back, and a wrong cast
        /// throws InvalidCastException where it is read, not where it is set.
        /// </summary>
        Object _reqParams;
        bool _isRequestAllowedAfterTrialExpiry;

        /// <summary>
        /// DevAdd, DevPort, BranchId, PosId, RegistrationId, AuthKey, LocalServerAPIAddress, the
        /// three licence strings and ServerAuthToken stay null. SerialPortProperties and
        /// AddtionalRequestParamerters stay null, and both bools stay false.
        /// </summary>
        public RequestParams()
        {
            AuthToken = string.Empty;
            ServerKey = string.Empty;
            VFDSerial = string.Empty;
            ClientID = string.Empty;
            ClientVersion = string.Empty;
            FirmwareChecksum = string.Empty;
            FirmwareVersion = string.Empty;
        }

        public string AuthToken
        {
            get { return _authToken; }
            set { _authToken = value; }
        }

        public string ServerKey
        {
            get { return _serverKey; }
            set { _serverKey = value; }
        }

        public string VFDSerial
        {
            get { return _vfdSerial; }
            set { _vfdSerial = value; }
        }

        public string ClientID
        {
            get { return _clientId; }
            set { _clientId = value; }
        }

        public string ClientVersion
        {
            get { return _clientVersion; }
            set { _clientVersion = value; }
        }

        public string FirmwareChecksum
        {
            get { return _firmwareChecksum; }
            set { _firmwareChecksum = value; }
        }

        public string FirmwareVersion
        {
            get { return _firmwareVersion; }
            set { _firmwareVersion = value; }
        }

        public string DevAdd
        {
            get { return _devAdd; }
            set { _devAdd = value; }
        }

        public string DevPort
        {
            get { return _devPort; }
            set { _devPort = value; }
        }

        public string BranchId
        {
            get { return _branchId; }
            set { _branchId = value; }
        }

        public string PosId
        {
            get { return _posId; }
            set { _posId = value; }
        }

        public string RegistrationId
        {
            get { return _registrationId; }
            set { _registrationId = value; }
        }

        public string AuthKey
        {
            get { return _authKey; }
            set { _authKey = value; }
        }

        public bool IsDeviceConnectedOnSerialPort
        {
            get { return _isDeviceConnectedOnSerialPort; }
            set { _isDeviceConnectedOnSerialPort = value; }
        }

        public ComPort SerialPortProperties
        {
            get { return _comPort; }
            set { _comPort = value; }
        }

        public string LocalServerAPIAddress
        {
            get { return _localServerAPIAddress; }
            set { _localServerAPIAddress = value; }
        }

        /// <summary>
        /// Dates and status are kept as raw strings with no parsing, so their format is whatever
        /// the caller supplied.
        /// </summary>
        public string LicenseExpiryDate
        {
            get { return _licenseExpiryDate; }
            set { _licenseExpiryDate = value; }
        }

        public string SerialLicenseExpiryDate
        {
            get { return _serialLicenseExpiryDate; }
            set { _serialLicenseExpiryDate = value; }
        }

        public string SerialLicenseStatus
        {
            get { return _serialLicenseStatus; }
            set { _serialLicenseStatus = value; }
        }

        public string ServerAuthToken
        {
            get { return _serverAuthToken; }
            set { _serverAuthToken = value; }
        }

        public Object AddtionalRequestParamerters
        {
            get { return _reqParams; }
            set { _reqParams = value; }
        }

        public bool IsRequestAllowedAfterTrialExpiry
        {
            get { return _isRequestAllowedAfterTrialExpiry; }
            set { _isRequestAllowedAfterTrialExpiry = value; }
        }
    }

    /// <summary>
    /// ReceiptType and Detail are both left at their defaults by the constructor. Detail is null
    /// until a list is assigned, so a sale with no currency rows may be null rather than an empty
    /// list.
    /// </summary>
    public class SaleDetails
    {
        ReceiptIdentifier _receiptType;
        List<CurrencyWiseDetails> _detail;

        public SaleDetails()
        {
        }

        public ReceiptIdentifier ReceiptType
        {
            get { return _receiptType; }
            set { _receiptType = value; }
        }

        public List<CurrencyWiseDetails> Detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
    }
}
