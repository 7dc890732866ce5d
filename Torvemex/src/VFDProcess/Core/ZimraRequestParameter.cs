/*
 * Carries the device identity, certificate and key locations or contents, QR address and
 * fiscal-day date that requests to the tax service need, and three subclasses add data for
 * particular requests. Status requests add nothing, taxpayer-info requests add an activation key,
 * and batch receipt uploads add fiscal-day numbering, counters and open and close times. Nothing
 * here validates or converts values: every property returns exactly what was last assigned, and
 * null or zero until then.
 */
namespace Torvemex.VFDProcess.Core
{
    /// <summary>
    /// Base for the request types below. Callers fill the properties before passing the object on,
    /// and no member depends on another.
    /// </summary>
    public class ZimraRequestParameter
    {
        int DeviceID;
        string deviceModelName;
        string deviceModelVersion;
        string deviceSerial;
        string certPath;
        string keyPath;
        string qrUrl;
        string certificate;
        string privateKey;
        string fiscalDayDate;


        public ZimraRequestParameter()
        {
        }
        public int DeviceId
        {
            get
            {
                return DeviceID;
            }
            set
            {
                DeviceID = value;
            }
        }

        public string DeviceModelName
        {
            get
            {
                return deviceModelName;
            }
            set
            {
                deviceModelName = value;
            }
        }

        public string DeviceModelVersion
        {
            get
            {
                return deviceModelVersion;
            }
            set
            {
                deviceModelVersion = value;
            }
        }

        public string DeviceSerial
        {
            get
            {
                return deviceSerial;
            }
            set
            {
                deviceSerial = value;
            }
        }

        public string CertPath
        {
            get
            {
                return certPath;
            }
            set
            {
                certPath = value;
            }
        }

        public string KeyPath
        {
            get
            {
                return keyPath;
            }
            set
            {
                keyPath = value;
            }
        }

        public string QRUrl
        {
            get
            {
                return qrUrl;
            }
            set
            {
                qrUrl = value;
            }
        }

        /// <summary>
        /// Certificate and PrivateKey hold text that is independent of CertPath and KeyPath.
        /// Nothing here loads one from the other, so a caller that sets only the paths leaves these
        /// null.
        /// </summary>
        public string Certificate
        {
            get
            {
                return certificate;
            }
            set
            {
                certificate = value;
            }
        }

        public string PrivateKey
        {
            get
            {
                return privateKey;
            }
            set
            {
                privateKey = value;
            }
        }

        /// <summary>
        /// Stored as a string, so no date format is enforced here and any text is accepted.
        /// </summary>
        public string FiscalDayDate
        {
            get
            {
                return fiscalDayDate;
            }
            set
            {
                fiscalDayDate = value;
            }
        }
    }
    /// <summary>
    /// Adds no members, so it carries exactly the base device data.
    /// </summary>
    public class ZimraStatusRequestParameters : ZimraRequestParameter
    {
        public ZimraStatusRequestParameters()
        {
        }
    }


    public class ZimraTaxpayerInfoRequest : ZimraRequestParameter
    {
        public string ActivationKey;
        public ZimraTaxpayerInfoRequest()
        {
        }
    }


    /// <summary>
    /// Unlike the base class, these are public fields. FiscalDayOpened and FiscalDayClosed are
    /// strings with no format check, and FiscalDayCounters stays null until it is assigned.
    /// </summary>
    public class ZimraUploadReceiptInBatchRequest : ZimraRequestParameter
    {
        public int FiscalDayNo;
        public string FiscalDayOpened;
        public int FileSequence;
        public ZimraFiscalDayCounter[] FiscalDayCounters;
        public int ReceiptCounter;
        public string FiscalDayClosed;
        public ZimraUploadReceiptInBatchRequest()
        {
        }
    }
}
