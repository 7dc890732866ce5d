/*
 * Groups status, configuration and open-day data in one object. The outer object and each of its
 * three parts inherit ZimraCommonErrorResponse, so error details can sit at either level and must
 * be checked at both. ZimraConfigResponseData carries taxpayer, branch and device settings, hour
 * limits as integers and an array of ZimraTaxData. Dates and the QR address stay as strings, and
 * any part never assigned remains null.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    /// <summary>
    /// Each of the three parts can be null independently, so callers check each one before reading
    /// its members.
    /// </summary>
    public class ZimraConfigResponse : ZimraCommonErrorResponse
    {
        
        private ZimraStatusResponseData _statusdata;
        private ZimraConfigResponseData _configdata;
        private ZimraOpenDayResponseData _opendaydata;
        /// <summary>
        /// Holds a full ZimraStatusResponseData, including its counters and document quantities.
        /// </summary>
        public ZimraStatusResponseData StatusData
        {
            get
            {
                return _statusdata;
            }

            set
            {
                _statusdata = value;
            }
        }

        public ZimraConfigResponseData ConfigData
        {
            get
            {
                return _configdata;
            }

            set
            {
                _configdata = value;
            }
        }

        /// <summary>
        /// Holds the fiscal day number and operation id from ZimraOpenDayResponseData.
        /// </summary>
        public ZimraOpenDayResponseData OpenDayData
        {
            get
            {
                return _opendaydata;
            }

            set
            {
                _opendaydata = value;
            }
        }
    }

    /// <summary>
    /// Configuration payload; it also inherits the error fields, so a failed configuration part can
    /// report its own code and detail.
    /// </summary>
    public class ZimraConfigResponseData : ZimraCommonErrorResponse
    {
        private string _operationid;
        private string _taxpayername;
        private string _taxpayertin;
        private string _vatnumber;
        private string _deviceserial;
        private string _branchname;
        private string _branchprovince;
        private string _branchcity;
        private string _branchstreet;
        private string _branchhousenumber;
        private string _branchphonenumber;
        private string _branchemail;
        /// <summary>
        /// Backs DeviceOperatingMode; the integer values are not interpreted anywhere here.
        /// </summary>
        private int _deviceoperatingmode;
        /// <summary>
        /// Backs TaxPayerDayMaxHrs and _dayendnotificationhrs backs TaxpayerDayEndNotificationHrs;
        /// both are whole hours as int and read zero when the reply omits them.
        /// </summary>
        private int _maxdayhrs;
        private int _dayendnotificationhrs;
        /// <summary>
        /// Backs ApplicableTaxes; null rather than empty when the reply has no list, so iterate
        /// only after a null check.
        /// </summary>
        private ZimraTaxData[] _applicabletax;
        private string _certificatevaliduntil;
        private string _qrurl;

        /// <summary>
        /// An operation id returned as text; it is stored and passed on without checks.
        /// </summary>
        public string OperationID
        {
            get
            {
                return _operationid;
            }

            set
            {
                _operationid = value;
            }
        }

        public string TaxPayerName
        {
            get
            {
                return _taxpayername;
            }

            set
            {
                _taxpayername = value;
            }
        }

        public string TaxPayerTIN
        {
            get
            {
                return _taxpayertin;
            }

            set
            {
                _taxpayertin = value;
            }
        }

        public string VatNumber
        {
            get
            {
                return _vatnumber;
            }

            set
            {
                _vatnumber = value;
            }
        }

        /// <summary>
        /// Device serial number stays a string, so any leading zeros or letters are kept unchanged.
        /// </summary>
        public string DeviceSerialNo
        {
            get
            {
                return _deviceserial;
            }

            set
            {
                _deviceserial = value;
            }
        }

        /// <summary>
        /// The branch name and the address fields that follow are separate strings; this class does
        /// not build a combined address.
        /// </summary>
        public string DeviceBranchName
        {
            get
            {
                return _branchname;
            }

            set
            {
                _branchname = value;
            }
        }

        public string DeviceBranchProvince
        {
            get
            {
                return _branchprovince;
            }

            set
            {
                _branchprovince = value;
            }
        }

        public string DeviceBranchCity
        {
            get
            {
                return _branchcity;
            }

            set
            {
                _branchcity = value;
            }
        }

        public string DeviceBranchStreet
        {
            get
            {
                return _branchstreet;
            }

            set
            {
                _branchstreet = value;
            }
        }

        public string DeviceBranchHouseNumber
        {
            get
            {
                return _branchhousenumber;
            }

            set
            {
                _branchhousenumber = value;
            }
        }

        public string DeviceBranchPhoneNumber
        {
            get
            {
                return _branchphonenumber;
            }

            set
            {
                _branchphonenumber = value;
            }
        }

        public string DeviceBranchEmail
        {
            get
            {
                return _branchemail;
            }

            set
            {
                _branchemail = value;
            }
        }

        /// <summary>
        /// Exposed under the property name, so JSON must use DeviceOperatingMode; a missing value
        /// leaves zero.
        /// </summary>
        public int DeviceOperatingMode
        {
            get
            {
                return _deviceoperatingmode;
            }

            set
            {
                _deviceoperatingmode = value;
            }
        }

        public int TaxPayerDayMaxHrs
        {
            get
            {
                return _maxdayhrs;
            }

            set
            {
                _maxdayhrs = value;
            }
        }

        public int TaxpayerDayEndNotificationHrs
        {
            get
            {
                return _dayendnotificationhrs;
            }

            set
            {
                _dayendnotificationhrs = value;
            }
        }

        /// <summary>
        /// Each element is a ZimraTaxData with its own id, percent and validity window.
        /// </summary>
        public ZimraTaxData[] ApplicableTaxes
        {
            get
            {
                return _applicabletax;
            }

            set
            {
                _applicabletax = value;
            }
        }

        /// <summary>
        /// Backed by _certificatevaliduntil and kept as raw text; compare as a date only after
        /// parsing it with the sender's format.
        /// </summary>
        public string CertificateValidTill
        {
            get
            {
                return _certificatevaliduntil;
            }

            set
            {
                _certificatevaliduntil = value;
            }
        }

        /// <summary>
        /// Stored exactly as received; nothing here checks that it forms a usable address.
        /// </summary>
        public string QrUrl
        {
            get
            {
                return _qrurl;
            }

            set
            {
                _qrurl = value;
            }
        }
    }
}
