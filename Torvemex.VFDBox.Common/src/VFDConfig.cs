/*
 * Holds one fiscal device's configuration and current fiscal-day state as plain settable
 * properties. These cover taxpayer and device identity, address and contact details, operating
 * limits in hours, server and day identifiers, server signature data, the applicable tax list and
 * a save mode. Each property reads and writes its own backing field directly, with no validation,
 * conversion, change tracking or locking, and no property depends on another. Dates, times and
 * several counters are kept as strings exactly as supplied, so any parsing or comparison is left
 * to the code that fills and reads the object.
 */
using Torvemex.VFDBox.Common.Xml;
using System.Collections.Generic;

namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// Instances are mutable and passed by reference, so a change made through one holder is seen
    /// by every holder of the same object.
    /// </summary>
    public class VFDConfig
    {
        long _Id;
        string _Operationid;
        string _TaxPayerName;
        string _TaxPayerTIN;
        string _VatNumber;
        string _DeviceSerialNo;
        int _DeviceId;
        string _DeviceModelName;
        string _DeviceModelVersion;
        string _DeviceBranchName;
        string _Province;
        string _City;
        string _Street;
        string _HouseNo;
        string _PhoneNo;
        string _Email;
        int _DeviceOperationMode;
        int _TaxpayerDayMaxHours;
        int _TaxpayerDayEndNotificationHours;
        string _CertificateValidTill;
        string _QrUrl;
        string _StatusOperationId;
        string _OpenDayOperationId;
        string _OpenDayFiscalNumber;
        /// <summary>
        /// Null until assigned; the constructor creates no list.
        /// </summary>
        List<TaxTypeMaster> _ApplicableTaxes;
        int _FiscalDayStatus;
        int _FiscalDayReconciliationMode;
        string _FiscalDayClosed;
        string _LastReceiptGlobalNo;
        string _LastFiscalDayNo;
        string _FiscalDayServerSignatureHash;
        string _FiscalDayServerSignature;
        string _FiscalDayServerSignatureCertificateThumbprint;
        /// <summary>
        /// Starts at the default value of SaveMode, since the constructor sets nothing.
        /// </summary>
        SaveMode _ConfigSaveMode;
        long _CurrentFiscalDay;
        string _CurrentFiscalDate;
        string _CurrentFiscalCloseTime;
        int _CurrentFiscalDayStatus;
        int _IsDayOpenLocally;

        /// <summary>
        /// Leaves every field at its default: null for strings and the tax list, and 0 for the
        /// numeric fields.
        /// </summary>
        public VFDConfig()
        {

        }

        public long Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        public string Operationid
        {
            get
            {
                return _Operationid;
            }
            set
            {
                _Operationid = value;
            }
        }

        public string TaxPayerName
        {
            get
            {
                return _TaxPayerName;
            }
            set
            {
                _TaxPayerName = value;
            }
        }

        /// <summary>
        /// TaxPayerTIN and VatNumber are free strings; no format or length is checked, and null is
        /// accepted.
        /// </summary>
        public string TaxPayerTIN
        {
            get
            {
                return _TaxPayerTIN;
            }
            set
            {
                _TaxPayerTIN = value;
            }
        }

        public string VatNumber
        {
            get
            {
                return _VatNumber;
            }
            set
            {
                _VatNumber = value;
            }
        }

        public string DeviceSerialNo
        {
            get
            {
                return _DeviceSerialNo;
            }
            set
            {
                _DeviceSerialNo = value;
            }
        }

        /// <summary>
        /// DeviceId is an int kept apart from the string DeviceSerialNo, and nothing here keeps the
        /// two consistent.
        /// </summary>
        public int DeviceId
        {
            get
            {
                return _DeviceId;
            }
            set
            {
                _DeviceId = value;
            }
        }

        public string DeviceModelName
        {
            get
            {
                return _DeviceModelName;
            }
            set
            {
                _DeviceModelName = value;
            }
        }

        public string DeviceModelVersion
        {
            get
            {
                return _DeviceModelVersion;
            }
            set
            {
                _DeviceModelVersion = value;
            }
        }

        public string DeviceBranchName
        {
            get
            {
                return _DeviceBranchName;
            }
            set
            {
                _DeviceBranchName = value;
            }
        }

        /// <summary>
        /// The address and contact fields are independent strings with no format check, and null is
        /// a valid stored value.
        /// </summary>
        public string Province
        {
            get
            {
                return _Province;
            }
            set
            {
                _Province = value;
            }
        }

        public string City
        {
            get
            {
                return _City;
            }
            set
            {
                _City = value;
            }
        }

        public string Street
        {
            get
            {
                return _Street;
            }
            set
            {
                _Street = value;
            }
        }

        public string HouseNo
        {
            get
            {
                return _HouseNo;
            }
            set
            {
                _HouseNo = value;
            }
        }

        public string PhoneNo
        {
            get
            {
                return _PhoneNo;
            }
            set
            {
                _PhoneNo = value;
            }
        }

        public string Email
        {
            get
            {
                return _Email;
            }
            set
            {
                _Email = value;
            }
        }

        /// <summary>
        /// Stored as a plain int, and any value is accepted, including negative ones.
        /// </summary>
        public int DeviceOperationMode
        {
            get
            {
                return _DeviceOperationMode;
            }
            set
            {
                _DeviceOperationMode = value;
            }
        }

        /// <summary>
        /// Both hour limits are independent ints; nothing requires the notification hours to be
        /// below the maximum day length.
        /// </summary>
        public int TaxpayerDayMaxHours
        {
            get
            {
                return _TaxpayerDayMaxHours;
            }
            set
            {
                _TaxpayerDayMaxHours = value;
            }
        }

        public int TaxpayerDayEndNotificationHours
        {
            get
            {
                return _TaxpayerDayEndNotificationHours;
            }
            set
            {
                _TaxpayerDayEndNotificationHours = value;
            }
        }

        /// <summary>
        /// Kept as text with no date parsing, so its format is whatever the caller stored.
        /// </summary>
        public string CertificateValidTill
        {
            get
            {
                return _CertificateValidTill;
            }
            set
            {
                _CertificateValidTill = value;
            }
        }

        /// <summary>
        /// Stored as given; nothing here builds or checks the URL.
        /// </summary>
        public string QrUrl
        {
            get
            {
                return _QrUrl;
            }
            set
            {
                _QrUrl = value;
            }
        }

        /// <summary>
        /// StatusOperationId, OpenDayOperationId and Operationid are separate strings with no link
        /// between them.
        /// </summary>
        public string StatusOperationId
        {
            get
            {
                return _StatusOperationId;
            }
            set
            {
                _StatusOperationId = value;
            }
        }

        public string OpenDayOperationId
        {
            get
            {
                return _OpenDayOperationId;
            }
            set
            {
                _OpenDayOperationId = value;
            }
        }

        public string OpenDayFiscalNumber
        {
            get
            {
                return _OpenDayFiscalNumber;
            }
            set
            {
                _OpenDayFiscalNumber = value;
            }
        }

        /// <summary>
        /// The getter returns the stored list instance and the setter keeps the reference it is
        /// given. Adding or removing taxes through either side therefore changes this configuration
        /// too.
        /// </summary>
        public List<TaxTypeMaster> ApplicableTaxes
        {
            get
            {
                return _ApplicableTaxes;
            }

            set
            {
                _ApplicableTaxes = value;
            }
        }

        /// <summary>
        /// FiscalDayStatus and CurrentFiscalDayStatus are separate int fields; setting one never
        /// updates the other.
        /// </summary>
        public int FiscalDayStatus
        {
            get
            {
                return _FiscalDayStatus;
            }
            set
            {
                _FiscalDayStatus = value;
            }
        }

        public int FiscalDayReconciliationMode
        {
            get
            {
                return _FiscalDayReconciliationMode;
            }
            set
            {
                _FiscalDayReconciliationMode = value;
            }
        }

        /// <summary>
        /// FiscalDayClosed is a string, not a bool or a date, and is returned unchanged.
        /// </summary>
        public string FiscalDayClosed
        {
            get
            {
                return _FiscalDayClosed;
            }
            set
            {
                _FiscalDayClosed = value;
            }
        }

        /// <summary>
        /// Receipt and day numbers are strings here while CurrentFiscalDay is a long, so comparing
        /// them numerically needs parsing by the caller.
        /// </summary>
        public string LastReceiptGlobalNo
        {
            get
            {
                return _LastReceiptGlobalNo;
            }
            set
            {
                _LastReceiptGlobalNo = value;
            }
        }

        public string LastFiscalDayNo
        {
            get
            {
                return _LastFiscalDayNo;
            }
            set
            {
                _LastFiscalDayNo = value;
            }
        }

        /// <summary>
        /// The signature hash, signature and certificate thumbprint are only held here; nothing in
        /// this class computes or checks them.
        /// </summary>
        public string FiscalDayServerSignatureHash
        {
            get
            {
                return _FiscalDayServerSignatureHash;
            }
            set 
            {
                _FiscalDayServerSignatureHash = value;
            }
        }

        public string FiscalDayServerSignature
        {
            get
            {
                return _FiscalDayServerSignature;
            }
            set 
            {
                _FiscalDayServerSignature = value;
            }
        }

        public string FiscalDayServerSignatureCertificateThumbprint
        {
            get
            {
                return _FiscalDayServerSignatureCertificateThumbprint;
            }
            set 
            {
                _FiscalDayServerSignatureCertificateThumbprint = value;
            }
        }

        public SaveMode ConfigSaveMode
        {
            get
            {
                return _ConfigSaveMode;
            }
            set
            {
                _ConfigSaveMode = value;
            }
        }

        /// <summary>
        /// CurrentFiscalDay, CurrentFiscalDate and CurrentFiscalCloseTime are set independently,
        /// and the date and close time stay text.
        /// </summary>
        public long CurrentFiscalDay
        {
            get
            {
                return _CurrentFiscalDay;
            }
            set
            {
                _CurrentFiscalDay = value;
            }
        }

        public string CurrentFiscalDate
        {
            get
            {
                return _CurrentFiscalDate;
            }
            set
            {
                _CurrentFiscalDate = value;
            }
        }

        public string CurrentFiscalCloseTime
        {
            get
            {
                return _CurrentFiscalCloseTime;
            }
            set
            {
                _CurrentFiscalCloseTime = value;
            }
        }

        public int CurrentFiscalDayStatus
        {
            get
            {
                return _CurrentFiscalDayStatus;
            }
            set
            {
                _CurrentFiscalDayStatus = value;
            }
        }

        /// <summary>
        /// Stored as an int, not a bool, and this class does not limit it to 0 or 1.
        /// </summary>
        public int IsDayOpenLocally
        {
            get
            {
                return _IsDayOpenLocally;
            }
            set
            {
                _IsDayOpenLocally = value;
            }
        }
    }
}
