/*
 * Gathers a device's identity, firmware, SIM, taxpayer, business address and registration data
 * into one object of plain get/set properties. It also carries message details such as the command
 * id, change number and message type. Only TaxpayerIdentifier has logic: it builds a labelled TIN
 * string from TaxpayerTin and from settings read from a fresh Config on every call. Every other
 * member stores what it is given unchecked, so strings start null, ChangeNumber starts at 0 and
 * the enum fields start at the value 0.
 */
namespace Torvemex.VFDBox.Common
{
    using Torvemex.VFDBox.Core.Configuration;
    using System;

    public class EsdMeta
    {
        private string commandId;
        private string timeStamp;
        private string serial;
        private Efd_Type type;
        private ESD_STATUS state;
        /// <summary>
        /// Identifiers such as Uin, Vrn, both TINs, Imei and the SIM numbers are kept as text, so
        /// leading zeros survive and no format is checked.
        /// </summary>
        private string uin;
        private string taxpayerTin;
        private string supplierTin;
        private string firmwareVersion;
        private string firmwareChecksum;
        private string simId;
        private string simNumber;
        private string mobileOperator;
        private string imei;
        private string companyName;
        private string shopNumber;
        private string businessType;
        private string region;
        private string location;
        private string areaCode;
        private string area;
        private string street;
        private string plotNumber;
        private string floor;
        private string tradingAs;
        private string vrn;
        private Registration registrationData;
        private int changeNumber;
        private ESDMessageType msgType;
        private string dateTime;
        private string pairedWithComputerId;

        public string AreaCode
        {
            get { return areaCode; }
            set { areaCode = value; }
        }

        public string Area
        {
            get { return area; }
            set { area = value; }
        }

        public string BusinessType
        {
            get { return businessType; }
            set { businessType = value; }
        }

        public int ChangeNumber
        {
            get { return changeNumber; }
            set { changeNumber = value; }
        }

        public string CommandId
        {
            get { return commandId; }
            set { commandId = value; }
        }

        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        /// <summary>
        /// This string property is named DateTime, so a bare DateTime inside this class resolves to
        /// it rather than to System.DateTime. Date code added here must therefore spell out
        /// System.DateTime. The Type property shadows System.Type in the same way.
        /// </summary>
        public string DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        public string FirmwareChecksum
        {
            get { return firmwareChecksum; }
            set { firmwareChecksum = value; }
        }

        public string FirmwareVersion
        {
            get { return firmwareVersion; }
            set { firmwareVersion = value; }
        }

        public string Floor
        {
            get { return floor; }
            set { floor = value; }
        }

        public string Imei
        {
            get { return imei; }
            set { imei = value; }
        }

        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        public string MobileOperator
        {
            get { return mobileOperator; }
            set { mobileOperator = value; }
        }

        public ESDMessageType MsgType
        {
            get { return msgType; }
            set { msgType = value; }
        }

        public string PairedWithComputerId
        {
            get { return pairedWithComputerId; }
            set { pairedWithComputerId = value; }
        }

        public string PlotNumber
        {
            get { return plotNumber; }
            set { plotNumber = value; }
        }

        public Registration RegistrationData
        {
            get { return registrationData; }
            set { registrationData = value; }
        }

        public string Region
        {
            get { return region; }
            set { region = value; }
        }

        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }

        public string ShopNumber
        {
            get { return shopNumber; }
            set { shopNumber = value; }
        }

        public string SimId
        {
            get { return simId; }
            set { simId = value; }
        }

        public string SimNumber
        {
            get { return simNumber; }
            set { simNumber = value; }
        }

        public ESD_STATUS State
        {
            get { return state; }
            set { state = value; }
        }

        public string Street
        {
            get { return street; }
            set { street = value; }
        }

        public string SupplierTin
        {
            get { return supplierTin; }
            set { supplierTin = value; }
        }

        /// <summary>
        /// Read-only and computed on each access. A TaxpayerTin that is null, empty or whitespace
        /// is replaced by config.NotApplicable, and the result is config.TinIdentifier, then a
        /// separator string from StringResources, then that value. For example, "  " yields
        /// TinIdentifier + separator + NotApplicable, while "123" yields TinIdentifier + separator
        /// + "123".
        /// </summary>
        public string TaxpayerIdentifier
        {
            get
            {
                // A new Config is created on each read and nothing is cached here, so repeated
                // reads repeat that work.
                Config config = new Config();
                string text = !string.IsNullOrWhiteSpace(this.TaxpayerTin) ? this.TaxpayerTin : config.NotApplicable;
                return (config.TinIdentifier + StringResources.Get(-208691581) + text);
            }
        }
        

        /// <summary>
        /// Stores the raw value only; use TaxpayerIdentifier where the labelled form with the
        /// fallback is needed.
        /// </summary>
        public string TaxpayerTin
        {
            get { return taxpayerTin; }
            set { taxpayerTin = value; }
        }

        public string TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }

        public string TradingAs
        {
            get { return tradingAs; }
            set { tradingAs = value; }
        }

        public Efd_Type Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Uin
        {
            get { return uin; }
            set { uin = value; }
        }

        public string Vrn
        {
            get { return vrn; }
            set { vrn = value; }
        }
    }
}
