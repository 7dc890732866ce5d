/*
 * Carries the registration and runtime state of one VFD in a single mutable object: business
 * identity, server credentials, activation and licence status, receipt and QR counters, feature
 * flags, firmware details, and the bitmaps and tooltip text shown for it in the Windows Forms UI.
 * Every member is a plain get/set over a private field with no validation or side effects. Numbers
 * start at 0, flags at false, and strings and bitmaps at null until assigned. Several settings
 * exist twice, once as an int or string and once as a bool, and the class never copies one into
 * the other.
 */
using System.Security.Cryptography;
using Torvemex.VFDBox.Common.Xml;
using System.Windows.Forms;
using System.Drawing;

namespace Torvemex.VFDBox.Common
{
    public class VFDMaster
    {
        public VFDMaster() { }

        long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        string _vfdSerial;
        public string VFDSerial
        {
            get { return _vfdSerial; }
            set { _vfdSerial = value; }
        }
        string _regId;
        public string RegID
        {
            get { return _regId; }
            set { _regId = value; }
        }

        /// <summary>
        /// BusinessTIN, BusinessName, VRN and JTBTin are free-form strings with no format check.
        /// </summary>
        string _businessTin;
        public string BusinessTIN
        {
            get { return _businessTin; }
            set { _businessTin = value; }
        }

        string _businessName;
        public string BusinessName
        {
            get { return _businessName; }
            set { _businessName = value; }
        }


        string _dutyRoaster;
        public string DutyRoaster
        {
            get {  return _dutyRoaster;}
            set {  _dutyRoaster = value;}
        }


        /// <summary>
        /// AuthToken and ServerKey are kept as ordinary strings and returned by reference; the
        /// class neither encrypts nor clears them.
        /// </summary>
        string _authToken;
        public string AuthToken
        {
            get { return _authToken; }
            set { _authToken = value; }
        }

        string _serverKey;
        public string ServerKey
        {
            get { return _serverKey; }
            set { _serverKey = value; }
        }

        /// <summary>
        /// Int flag kept apart from ActivatedOn, which is a string; setting one leaves the other
        /// unchanged.
        /// </summary>
        int _isActivated;
        public int IsActivated
        {
            get { return _isActivated; }
            set { _isActivated = value; }
        }

        string _activatedOn;
        public string ActivatedOn
        {
            get { return _activatedOn; }
            set { _activatedOn = value; }
        }

        /// <summary>
        /// Status and StatusValue are independent: assigning Status = 1 does not update
        /// StatusValue, so callers set both.
        /// </summary>
        int _status;
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        string _statusValue;
        /// <summary>
        /// Status Value
        /// </summary>
        public string StatusValue
        {
            get { return _statusValue; }
            set { _statusValue = value; }
        }

        string _clientId;
        public string ClientId
        {
            get { return _clientId; }
            set { _clientId = value; }
        }

        /// <summary>
        /// CMP and IMC have bool twins, bCMP and bIMC, further down; each is set on its own.
        /// </summary>
        string _cmp;
        public string CMP
        {
            get { return _cmp; }
            set { _cmp = value; }
        }


        string _imc;
        public string IMC
        {
            get { return _imc; }
            set { _imc = value; }
        }

        /// <summary>
        /// IsBatch is an int while bIsBatch is a bool; after IsBatch = 1 the bool still reads false
        /// until set. The same holds for IsVatEnable and bVatEnable, IsUnblock and bIsUnblock, and
        /// IsRegisteredOnLocalServer and bIsRegisteredOnLocalServer.
        /// </summary>
        int _isBatch;
        public int IsBatch
        {
            get { return _isBatch; }
            set { _isBatch = value; }
        }


        /// <summary>
        /// Int flag with no range check, so any int is accepted, not just 0 and 1.
        /// </summary>
        int _isLocalQrSaved;
        public int IsLocalQrSaved
        {
            get { return _isLocalQrSaved; }
            set { _isLocalQrSaved = value; }
        }


        string _isVatEnable;
        public string IsVatEnable
        {
            get { return _isVatEnable; }
            set { _isVatEnable = value; }
        }


        string _isUnblock;
        public string IsUnblock
        {
            get { return _isUnblock; }
            set { _isUnblock = value; }
        }

        string _vrn;
        public string VRN
        {
            get { return _vrn; }
            set { _vrn = value; }
        }

        /// <summary>
        /// QRCount, AvailableLocalQr and LocalSignedReceiptsYetToBeuploaded are separate counters
        /// with no arithmetic between them; lowering AvailableLocalQr does not change QRCount, and
        /// negative values are accepted.
        /// </summary>
        int _qrCount;
        public int QRCount
        {
            get { return _qrCount; }
            set { _qrCount = value; }
        }

        int _availableLocalQr;
        public int AvailableLocalQr
        {
            get { return _availableLocalQr; }
            set { _availableLocalQr = value; }
        }

        int _localSignedReceiptsYetToBeUploaded;
        public int LocalSignedReceiptsYetToBeuploaded
        {
            get { return _localSignedReceiptsYetToBeUploaded; }
            set { _localSignedReceiptsYetToBeUploaded = value; }
        }

        string _jtbTin;
        public string JTBTin
        {
            get { return _jtbTin; }
            set { _jtbTin = value; }
        }



        bool _bImc;
        public bool bIMC
        {
            get { return _bImc; }
            set { _bImc = value; }
        }

        bool _bCmp;
        public bool bCMP
        {
            get { return _bCmp; }
            set { _bCmp = value; }
        }

        /// <summary>
        /// Defaults to false, since the constructor sets nothing.
        /// </summary>
        bool _bOfflineAllowed;
        public bool bOfflineAllowed
        {
            get
            {
                return _bOfflineAllowed;
            }
            set
            {
                _bOfflineAllowed = value;
            }
        }

        bool _bVatEnable;
        public bool bVatEnable
        {
            get { return _bVatEnable; }
            set { _bVatEnable = value; }
        }

        /// <summary>
        /// Each Bitmap property returns the very instance that was assigned; the class neither
        /// clones nor disposes it. The code that creates the image controls its lifetime, and a
        /// shared bitmap changed elsewhere shows the change here too.
        /// </summary>
        Bitmap _transactionIcon;
        public Bitmap TransactionIcon
        {
            get {
                return _transactionIcon; 
            }
            set { _transactionIcon = value; }
        }

        Bitmap _settingIcon;
        public Bitmap SettingIcon
        {
            get
            {
                return _settingIcon; 
            }
            set { _settingIcon = value; }
        }

        Bitmap _pluIcon;
        public Bitmap PLUIcon
        {
            get {
                return _pluIcon; 
            }
            set { _pluIcon = value; }
        }

        Bitmap _modelIcon;
        public Bitmap ModelIcon
        {
            get {
                return _modelIcon; 
            }
            set { _modelIcon = value; }
        }

        Bitmap _actionIcon;
        public Bitmap ActionIcon
        {
            get {
                return _actionIcon; 
            }
            set { _actionIcon = value; }
        }

        Bitmap _messageIcon;
        public Bitmap MessageIcon
        {
            get {
                return _messageIcon; 
            }
            set { _messageIcon = value; }
        }

        Bitmap _vatStatusIcon;
        public Bitmap VatStatusIcon
        {
            get {
                return _vatStatusIcon; 
            }
            set { _vatStatusIcon = value; }
        }

        Bitmap _machineStatusIcon;
        public Bitmap MachineStatusIcon
        {
            get 
            { 
                return _machineStatusIcon; 
            }
            set
            {
                _machineStatusIcon = value;
            }
        }

        Bitmap _reportingIcon;
        public Bitmap ReportingIcon
        {
            get
            {
                return _reportingIcon; 
            }
            set
            {
                _reportingIcon = value;
            }
        }

        Bitmap _statIcon;
        public Bitmap StatIcon
        {
            get
            {
                return _statIcon;
            }
            set
            {
                _statIcon = value;
            }
        }

        /// <summary>
        /// Plain string for UI display; setting it only stores the value and refreshes no control.
        /// </summary>
        string _toolTipText;
        public string ToolTipText
        {
            get
            {
                return _toolTipText; 
            }
            set
            {
                _toolTipText = value;
            }
        }


        /// <summary>
        /// Version and checksum are stored as given; nothing here computes the checksum or checks
        /// it against the version.
        /// </summary>
        string _firmwareVersion;
        public string FirmwareVersion
        {
            get
            {
                return _firmwareVersion;
            }
            set
            {
                _firmwareVersion = value;

            }
        }

        string _firmwareCheckSum;
        public string FirmwareCheckSum
        {
            get
            {
                return _firmwareCheckSum;
            }
            set
            {
                _firmwareCheckSum = value;

            }
        }


        bool _bIsUnblock;
        public bool bIsUnblock
        {
            get
            {
                return _bIsUnblock;

            }
            set
            {
                _bIsUnblock = value;
            }
        }

        bool _bIsBatch;
        public bool bIsBatch
        {
            get
            {
                return _bIsBatch;

            }
            set
            {
                _bIsBatch = value;
            }
        }

        string _isRegisteredOnLocalServer;
        public string IsRegisteredOnLocalServer
        {
            get
            {
                return _isRegisteredOnLocalServer; 
            }
            set
            {
                _isRegisteredOnLocalServer = value;
            }
        }

        bool _bIsRegisteredOnLocalServer;
        public bool bIsRegisteredOnLocalServer
        {
            get
            {
                return _bIsRegisteredOnLocalServer;
            }
            set
            {
                _bIsRegisteredOnLocalServer = value;
            }
        }


        /// <summary>
        /// Expiry is a string, so comparing it with a date needs parsing by the caller;
        /// LicenseStatus is not derived from it.
        /// </summary>
        string _serialLicenseExpiry;
        public string SerialLicenseExpiry {
            get {
                return _serialLicenseExpiry;
            }
            set {
                _serialLicenseExpiry = value;
            }
        }

        string _licenseStatus;
        public string LicenseStatus
        {
            get
            {
                return _licenseStatus;
            }
            set
            {
                _licenseStatus = value;
            }
        }

        /// <summary>
        /// The store the device belongs to (the admin UI passes it with the tax-list request).
        /// </summary>
        public long StoreEntityId { get; set; }
    }
}
