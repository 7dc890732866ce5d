/*
 * Holds one mutable settings object for the signing driver, and the currency record used in its
 * currency list. The constructor calls Initialize, which gives most backing fields a default, so a
 * new instance can be used before any values are loaded. Every property is a bare get/set over one
 * field, with no checks, conversion or change notice. Several property names differ from their
 * backing fields, so a rename has to follow that mapping. GetEsdCulture is the only logic: it
 * builds a culture whose number separators come from the stored symbols.
 */
namespace Torvemex.VFDBox.Common.Xml
{
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// Many flags here are int rather than bool. Initialize gives them 0 or 1, but no setter keeps
    /// them to those two values, so readers should expect any int.
    /// </summary>
    public class ConfigDrvA : BaseXmlConf
    {
        #region private members

        private string strDefaultPrinter;
        /// <summary>
        /// Exposed as PrintMethod. It is an int code that defaults to 0 and is stored as given.
        /// </summary>
        private int iPrintMethod;
        private string strPdfOutputFolder;
        private string pdfInputFolder;
        private PrintFileStoreOption pdfPrintStoreOption;
        private DrvAOperationMode operationMode;
        private string language;
        /// <summary>
        /// Backs DaemonTcpPort rather than a property named after the field, and defaults to 50002.
        /// </summary>
        private int iPortNo;
        /// <summary>
        /// Backs ServiceTcpPort and defaults to 50003, one above the daemon default. Changing
        /// either default in Initialize does not move the other.
        /// </summary>
        private int iTestPort;
        /// <summary>
        /// Initialize creates an empty list here. The DestinationFmuList setter can replace it with
        /// any list, including null, so code that iterates it should allow for that.
        /// </summary>
        private List<DestinationEndPoint> destinationFMUList;
        private string printLogo;
        private int isPrinterDMP;
        /// <summary>
        /// Together with digitGroupingSymbol, this is copied into the culture that GetEsdCulture
        /// returns. Both must be non-null there, because NumberFormatInfo rejects a null separator.
        /// </summary>
        private string decimalSymbol;
        private string digitGroupingSymbol;
        private int isPriceTaxIncluding;
        /// <summary>
        /// dateFormat starts as dd-MM-yyyy. timeFormat is not assigned in Initialize, so it stays
        /// null until someone sets it.
        /// </summary>
        private string dateFormat, timeFormat;
        private int amountFormat;
        private int isProxyEnable;
        private string proxyAddress;
        private string proxyUserName;
        private string proxyPwd;
        /// <summary>
        /// isForceToThermal backs IsForcedToThermal and starts at 0. isBackupEnable backs
        /// IsBackupEnable and starts at 1.
        /// </summary>
        private int isForceToThermal, isBackupEnable;
        private string charToIgnore;
        ////ItemLevel printer port serial configuration
        private string com1;
        /// <summary>
        /// The serial settings (port name, data bits, parity, baud rate, stop bits, flow control)
        /// are kept as text, with defaults COM4, 8, None, 9600, 1 and None. Any numeric use, such
        /// as baud rate 9600, needs parsing first.
        /// </summary>
        private string databit;
        private string parity;
        private string baudrate;
        private string stopbit;
        private string flowControl;
        ////ItemLevel serial parameter
        private string header1;
        private string header2;
        private string header3;
        private string header4;
        private string header5;
        private string header6;
        private string serial;
        /// <summary>
        /// serialPort and deviceSerialPort are two separate instances, both created in Initialize.
        /// Settings changed on one do not reach the other.
        /// </summary>
        private _SerialPort serialPort;
        private _SerialPort deviceSerialPort;
        /// <summary>
        /// Defaults to 1, unlike most of the other connection flags, which start at 0.
        /// </summary>
        private int iDeviceConnectedOnSerialPort;
        private int isPortPrinting;
        private int iLPTPrinting;
        private string strLPTPort;
        private int balloonMsgEnabled;
        private int iTiff;
        private string devAdd;
        private string devPort;
        private int openInterface;
        /// <summary>
        /// Backs ItemGridRegex rather than a property named after the field, and starts empty.
        /// </summary>
        private string textLayoutRegex;
        private string itemGridOrder;
        private string taxId;
        private string clientId;
        private string accessKey;
        private string branchId;
        private string posId;
        private string regId;
        private string sellerName;
        /// <summary>
        /// Backs DigitsAfterDecimal and defaults to 2.
        /// </summary>
        private int billLength;
        private int isGrandTotalDiscount;
        private int isDirectPrinting;
        ////Taxpayer
        private string brandNameEng;
        /// <summary>
        /// The brand names, email and the ph and pf fields are never assigned in Initialize, so
        /// they stay null until set.
        /// </summary>
        private string brandNameAr;
        private string email;

        private string ph1;
        private string ph2;
        private string ph3;
        private string ph4;
        private string ph5;

        private string pf1;
        private string pf2;
        private string pf3;

        private string pf4;

        private string pf5;
        ////Item Pdf
        private string masterHSN;
        private int printHash;

        /// <summary>
        /// Initialize creates an empty list; entries are CurrDetails records.
        /// </summary>
        private List<CurrDetails> currencyList;

        ////LAN Mode
        private string localServerIp;

        /// <summary>
        /// localServerIp and localServerPort are both strings, so a port here is not parsed.
        /// Neither is set in Initialize, and both stay null until assigned.
        /// </summary>
        private string localServerPort;
        private int isDeviceConnectedToLocalServer;
        private string clientTIN;
        private string posName;
        /// <summary>
        /// Default labels are "Invoice # : " and "S/N : ", each ending in a space that is part of
        /// the value.
        /// </summary>
        private string custLabelSerialNum, custLabelInvoice;
        private string allowedCustomerTIN;
        /// <summary>
        /// outputFolderPathSetting defaults to 1, while the failed-receipt, file-name and backup
        /// settings below default to 0, and their path or name fields start empty.
        /// </summary>
        private int outputFolderPathSetting; // 19.07.2020 Module5
        private string outputFolderCustomPath; // 19.07.2020 Module5
        private int reciptValidationErrorPathSetting; // 23.07.2020 Module5
        private string failedReceiptFolderName;// 23.07.2020 Module5
        private int outputFileNameSetting;// 30.07.2020 Module5    
        private int receiptBackupPathSetting;// 30.07.2020 Module5  
        private string receiptBackupPath;// 30.07.2020 Module5
        private int isFullItemDiscountAppearAsSubtotalDiscount; // 30.07.2020 Module5
        private int isReceiptValidationRequired; // 03.08.2020 Module5
        private int printBatch;// 03.08.2020 Module5

        // ACccount verification
        private string reasonCode_noVatReasonCode; private string reasonCode_ExemptReasonCode; private string reasonCode_ZeroRatedReasonCode;
        /// <summary>
        /// Starts at 0. receiptLogoPath below is not set in Initialize and stays null.
        /// </summary>
        private int isGraphicBasedCapturingEnabled;
        private string receiptLogoPath;
        private string authToken;
        private int ignoreNegativeAmountItem; // 30.11.2020 Module5        
        private int isNegAmtItemPayment; // 30.11.2020 Module5        
        private int itemDiscountType;


        /// <summary>
        /// merchantServiceID, certificate and publicKey are not set in Initialize, so a new
        /// instance has null for all three.
        /// </summary>
        private string merchantServiceID;
        private string certificate;
        private string publicKey;

        #endregion

        #region public members

        public ConfigDrvA()
        {
            // Defaults are in place as soon as construction returns. Any field that Initialize
            // skips keeps the CLR default of null or 0.
            this.Initialize();
        }

        #region public properties

        /// <summary>
        /// Starts as an empty string. The setter stores the text as given, with no path check and
        /// no separator added.
        /// </summary>
        public string PdfOutputFolder
        {
            get { return this.strPdfOutputFolder; }
            set { this.strPdfOutputFolder = value; }
        }

        public int IsPriceTaxIncluding
        {
            get { return this.isPriceTaxIncluding; }
            set { this.isPriceTaxIncluding = value; }
        }

        public string PdfInputFolder
        {
            get { return this.pdfInputFolder; }
            set { this.pdfInputFolder = value; }
        }

        public string DefaultPrinter
        {
            get { return this.strDefaultPrinter; }
            set { this.strDefaultPrinter = value; }
        }

        public int PrintMethod
        {
            get { return this.iPrintMethod; }
            set { this.iPrintMethod = value; }
        }

        /// <summary>
        /// Defaults to PRINT_NONE_AND_LEAVE.
        /// </summary>
        public PrintFileStoreOption PdfPrintStoreOption
        {
            get { return this.pdfPrintStoreOption; }
            set { this.pdfPrintStoreOption = value; }
        }

        /// <summary>
        /// Defaults to DrvAOperationMode.NONE.
        /// </summary>
        public DrvAOperationMode OperationMode
        {
            get { return this.operationMode; }
            set { this.operationMode = value; }
        }

        /// <summary>
        /// Defaults to en-US. GetEsdCulture does not read this value; it starts from the thread's
        /// current culture instead.
        /// </summary>
        public string Language
        {
            get { return this.language; }
            set { this.language = value; }
        }

        /// <summary>
        /// Reads and writes iPortNo.
        /// </summary>
        public int DaemonTcpPort
        {
            get { return this.iPortNo; }
            set { this.iPortNo = value; }
        }

        /// <summary>
        /// Reads and writes iTestPort.
        /// </summary>
        public int ServiceTcpPort
        {
            get { return this.iTestPort; }
            set { this.iTestPort = value; }
        }

        /// <summary>
        /// The setter keeps the caller's list reference without copying it, so later changes to
        /// that list show up here.
        /// </summary>
        public List<DestinationEndPoint> DestinationFmuList
        {
            get { return this.destinationFMUList; }
            set { this.destinationFMUList = value; }
        }

        /// <summary>
        /// The default is the fixed string set in Initialize.
        /// </summary>
        public string PrintLogo
        {
            get { return this.printLogo; }
            set { this.printLogo = value; }
        }

        public int IsPrinterDMP
        {
            get { return this.isPrinterDMP; }
            set { this.isPrinterDMP = value; }
        }

        public int AmountFormat
        {
            get { return this.amountFormat; }
            set { this.amountFormat = value; }
        }

        /// <summary>
        /// Reads and writes isForceToThermal; note the spelling difference between the property and
        /// the field.
        /// </summary>
        public int IsForcedToThermal
        {
            get { return this.isForceToThermal; }
            set { this.isForceToThermal = value; }
        }

        public int IsBackupEnable
        {
            get { return this.isBackupEnable; }
            set { this.isBackupEnable = value; }
        }

        /// <summary>
        /// GetEsdCulture copies this value as given. Nothing here checks that it differs from
        /// DigitGroupingSymbol.
        /// </summary>
        public string DecimalSymbol
        {
            get { return this.decimalSymbol; }
            set { this.decimalSymbol = value; }
        }

        public string DigitGroupingSymbol
        {
            get { return this.digitGroupingSymbol; }
            set { this.digitGroupingSymbol = value; }
        }

        public string DateFormat
        {
            get { return this.dateFormat; }
            set { this.dateFormat = value; }
        }

        public string TimeFormat
        {
            get { return this.timeFormat; }
            set { this.timeFormat = value; }
        }

        public string ProxyAddress
        {
            get { return this.proxyAddress; }
            set { this.proxyAddress = value; }
        }

        public string ProxyUserName
        {
            get { return this.proxyUserName; }
            set { this.proxyUserName = value; }
        }

        /// <summary>
        /// Reads and writes proxyPwd and starts as an empty string.
        /// </summary>
        public string ProxyPasscode
        {
            get { return this.proxyPwd; }
            set { this.proxyPwd = value; }
        }

        public string CharToIgnore
        {
            get { return this.charToIgnore; }
            set { this.charToIgnore = value; }
        }

        public string DevAdd
        {
            get { return this.devAdd; }
            set { this.devAdd = value; }
        }

        public string DevPort
        {
            get { return this.devPort; }
            set { this.devPort = value; }
        }

        public int OpenInterface
        {
            get { return this.openInterface; }
            set { this.openInterface = value; }
        }

        /// <summary>
        /// Defaults to 0. ProxyAddress, ProxyUserName and ProxyPasscode all start empty.
        /// </summary>
        public int IsProxyEnable
        {
            get { return this.isProxyEnable; }
            set { this.isProxyEnable = value; }
        }

        /// <summary>
        /// Reads and writes com1, which defaults to COM4.
        /// </summary>
        public string COMPort
        {
            get { return this.com1; }
            set { this.com1 = value; }
        }

        public string Databit
        {
            get { return this.databit; }
            set { this.databit = value; }
        }

        public string Parity
        {
            get { return this.parity; }
            set { this.parity = value; }
        }

        public string BaudRate
        {
            get { return this.baudrate; }
            set { this.baudrate = value; }
        }

        public string Stopbit
        {
            get { return this.stopbit; }
            set { this.stopbit = value; }
        }

        public string FlowControl
        {
            get { return this.flowControl; }
            set { this.flowControl = value; }
        }

        public string Header1
        {
            get { return this.header1; }
            set { this.header1 = value; }
        }

        public string Header2
        {
            get { return this.header2; }
            set { this.header2 = value; }
        }

        public string Header3
        {
            get { return this.header3; }
            set { this.header3 = value; }
        }

        public string Header4
        {
            get { return this.header4; }
            set { this.header4 = value; }
        }

        public string Header5
        {
            get { return this.header5; }
            set { this.header5 = value; }
        }

        public string Header6
        {
            get { return this.header6; }
            set { this.header6 = value; }
        }

        public string Serial
        {
            get { return this.serial; }
            set { this.serial = value; }
        }

        /// <summary>
        /// Returns the live object held by this config, not a copy, so changing its members changes
        /// this configuration.
        /// </summary>
        public _SerialPort SerialPort
        {
            get { return this.serialPort; }
            set { this.serialPort = value; }
        }

        public _SerialPort DeviceSerialPort
        {
            get { return deviceSerialPort; }
            set { deviceSerialPort = value; }
        }

        /// <summary>
        /// Reads and writes iDeviceConnectedOnSerialPort, which defaults to 1.
        /// </summary>
        public int IsDeviceConnectedOnSerialPort
        {
            get { return iDeviceConnectedOnSerialPort; }
            set { iDeviceConnectedOnSerialPort = value; }
        }

        /// <summary>
        /// Not assigned in Initialize, so it starts at 0.
        /// </summary>
        public int IsDeviceConnectedToLocalServer
        {
            get { return isDeviceConnectedToLocalServer; }
            set { isDeviceConnectedToLocalServer = value; }
        }

        public int IsPortPrinting
        {
            get { return this.isPortPrinting; }
            set { this.isPortPrinting = value; }
        }

        public int IsLPTPrinting
        {
            get { return this.iLPTPrinting; }
            set { this.iLPTPrinting = value; }
        }

        public string LPTPort
        {
            get { return this.strLPTPort; }
            set { this.strLPTPort = value; }
        }

        public int IsBalloonMsgEnabled
        {
            get { return this.balloonMsgEnabled; }
            set { this.balloonMsgEnabled = value; }
        }

        public int IsTiffPrinting
        {
            get { return this.iTiff; }
            set { this.iTiff = value; }
        }

        /// <summary>
        /// Reads and writes textLayoutRegex.
        /// </summary>
        public string ItemGridRegex
        {
            get { return this.textLayoutRegex; }
            set { this.textLayoutRegex = value; }
        }

        public string ItemGridOrder
        {
            get { return this.itemGridOrder; }
            set { this.itemGridOrder = value; }
        }

        public string ReceiptLogoPath
        {
            get { return receiptLogoPath; }
            set { receiptLogoPath = value; }
        }

        /// <summary>
        /// Reads and writes billLength, which defaults to 2.
        /// </summary>
        public int DigitsAfterDecimal
        {
            get { return this.billLength; }
            set { this.billLength = value; }
        }

        public int IsGrandTotalDiscount
        {
            get { return this.isGrandTotalDiscount; }
            set { this.isGrandTotalDiscount = value; }
        }

        //Taxpayer
        public string SellerName
        {
            get { return sellerName; }
            set { sellerName = value; }
        }

        public string AccessKey
        {
            get { return accessKey; }
            set { accessKey = value; }
        }

        public string BranchId
        {
            get { return branchId; }
            set { branchId = value; }
        }

        public string POSId
        {
            get { return posId; }
            set { posId = value; }
        }

        public string RegId
        {
            get { return regId; }
            set { regId = value; }
        }

        /// <summary>
        /// The property name is spelled as declared, and it reads and writes clientId.
        /// </summary>
        public string ClinetId
        {
            get { return clientId; }
            set { clientId = value; }
        }

        public int IsDirectPrinting
        {
            get { return isDirectPrinting; }
            set { isDirectPrinting = value; }
        }

        public string BrandNameEng
        {
            get { return this.brandNameEng; }
            set { this.brandNameEng = value; }
        }

        public string Email
        {
            get { return this.email; }
            set { this.email = value; }
        }

        public string BrandNameAr
        {
            get { return this.brandNameAr; }
            set { this.brandNameAr = value; }
        }

        public string Ph1
        {
            get { return ph1; }
            set { ph1 = value; }
        }
        public string Ph2
        {
            get { return ph2; }
            set { ph2 = value; }
        }
        public string Ph3
        {
            get { return ph3; }
            set { ph3 = value; }
        }
        public string Ph4
        {
            get { return ph4; }
            set { ph4 = value; }
        }
        public string Ph5
        {
            get { return ph5; }
            set { ph5 = value; }
        }
        public string Pf1
        {
            get { return pf1; }
            set { pf1 = value; }
        }
        public string Pf2
        {
            get { return pf2; }
            set { pf2 = value; }
        }
        public string Pf3
        {
            get { return pf3; }
            set { pf3 = value; }
        }
        public string Pf4
        {
            get { return pf4; }
            set { pf4 = value; }
        }
        public string Pf5
        {
            get { return pf5; }
            set { pf5 = value; }
        }

        public string TaxId
        {
            get { return this.taxId; }
            set { this.taxId = value; }
        }

        public string MasterHSN
        {
            get { return this.masterHSN; }
            set { this.masterHSN = value; }
        }

        public int PrintHash
        {
            get { return printHash; }
            set { printHash = value; }
        }

        /// <summary>
        /// Like DestinationFmuList, the setter stores the caller's list reference as is.
        /// </summary>
        public List<CurrDetails> CurrencyList
        {
            get { return currencyList; }
            set { currencyList = value; }
        }

        public string LocalServerIP
        {
            get { return localServerIp; }
            set { localServerIp = value; }
        }

        public string LocalServerPort
        {
            get { return localServerPort; }
            set { localServerPort = value; }
        }

        public string ClientTIN
        {
            get { return clientTIN; }
            set { clientTIN = value; }
        }

        public string POSName
        {
            get { return posName; }
            set { posName = value; }
        }

        /// <summary>
        /// Reads and writes custLabelSerialNum. CUInvoiceLabel below reads and writes
        /// custLabelInvoice.
        /// </summary>
        public string CUSerialLabel
        {
            get { return custLabelSerialNum; }
            set { custLabelSerialNum = value; }
        }

        public string CUInvoiceLabel
        {
            get { return custLabelInvoice; }
            set { custLabelInvoice = value; }
        }

        public string AllowedCustomerTIN
        {
            get { return allowedCustomerTIN; }
            set { allowedCustomerTIN = value; }
        }

        public int OutputFolderPathSetting
        {
            get { return outputFolderPathSetting; }
            set { outputFolderPathSetting = value; }
        }

        public string OutputFolderCustomPath
        {
            get { return outputFolderCustomPath; }
            set { outputFolderCustomPath = value; }
        }

        /// <summary>
        /// Reads and writes reciptValidationErrorPathSetting, which defaults to 0.
        /// </summary>
        public int FailedReceiptPathSetting
        {
            get { return reciptValidationErrorPathSetting; }
            set { reciptValidationErrorPathSetting = value; }
        }

        public string FailedReceiptFolderName
        {
            get { return failedReceiptFolderName; }
            set { failedReceiptFolderName = value; }
        }

        public int OutputFileNameSetting
        {
            get { return outputFileNameSetting; }
            set { outputFileNameSetting = value; }
        }

        public int ReceiptBackupPathSetting
        {
            get { return receiptBackupPathSetting; }
            set { receiptBackupPathSetting = value; }
        }

        public string ReceiptBackupPath
        {
            get { return receiptBackupPath; }
            set { receiptBackupPath = value; }
        }

        public int IsFullItemDiscountAppearAsSubtotalDiscount
        {
            get { return isFullItemDiscountAppearAsSubtotalDiscount; }
            set { isFullItemDiscountAppearAsSubtotalDiscount = value; }
        }

        public int IsReceiptValidationRequired
        {
            get { return isReceiptValidationRequired; }
            set { isReceiptValidationRequired = value; }
        }

        public int PrintBatch
        {
            get { return printBatch; }
            set { printBatch = value; }
        }

        /// <summary>
        /// Initialize never assigns this reason code, so it is null on a new instance.
        /// ExemptReasonCode and ZeroRatedReasonCode start as empty strings.
        /// </summary>
        public string NoVatReasonCode
        {
            get { return reasonCode_noVatReasonCode; }
            set { reasonCode_noVatReasonCode = value; }
        }

        public string ExemptReasonCode
        {
            get { return reasonCode_ExemptReasonCode; }
            set { reasonCode_ExemptReasonCode = value; }
        }

        public string ZeroRatedReasonCode
        {
            get { return reasonCode_ZeroRatedReasonCode; }
            set { reasonCode_ZeroRatedReasonCode = value; }
        }

        /// <summary>
        /// Reads and writes isGraphicBasedCapturingEnabled, which defaults to 0.
        /// </summary>
        public int GraphicBasedCapturing
        {
            get { return isGraphicBasedCapturingEnabled; }
            set { isGraphicBasedCapturingEnabled = value; }
        }

        public string AuthToken
        {
            get { return authToken; }
            set { authToken = value; }
        }

        public int IgnoreNegativeAmountItem
        {
            get { return ignoreNegativeAmountItem; }
            set { ignoreNegativeAmountItem = value; }
        }

        /// <summary>
        /// The property name is spelled as declared, and it reads and writes isNegAmtItemPayment.
        /// </summary>
        public int IsNegetiveAmountItemPayment
        {
            get { return isNegAmtItemPayment; }
            set { isNegAmtItemPayment = value; }
        }

        public int ItemDiscountType
        {
            get { return itemDiscountType; }
            set { itemDiscountType = value; }
        }

        public string MerchantServiceID
        {
            get { return merchantServiceID; }
            set { merchantServiceID = value; }
        }

        public string Certificate
        {
            get { return certificate; }
            set { certificate = value; }
        }

        public string PublicKey
        {
            get { return publicKey; }
            set { publicKey = value; }
        }

        #endregion

        #endregion

        /// <summary>
        /// The constructor runs this once. A newly added field needs its default set here, or it
        /// starts as null or 0.
        /// </summary>
        private void Initialize()
        {
            this.strDefaultPrinter = string.Empty;
            this.iPrintMethod = 0;
            this.pdfInputFolder = string.Empty;
            this.strPdfOutputFolder = string.Empty;
            this.iPortNo = 50002;
            this.iTestPort = 50003;
            this.pdfPrintStoreOption = PrintFileStoreOption.PRINT_NONE_AND_LEAVE;
            this.operationMode = DrvAOperationMode.NONE;
            this.language = "en-US";
            this.printLogo = "N00268";
            this.destinationFMUList = new List<DestinationEndPoint>();
            this.isPrinterDMP = 0;
            this.decimalSymbol = ".";
            this.digitGroupingSymbol = ",";
            this.isPriceTaxIncluding = 0;
            this.dateFormat = "dd-MM-yyyy";
            this.amountFormat = 1;
            this.isProxyEnable = 0;
            this.proxyAddress = string.Empty;
            this.proxyPwd = string.Empty;
            this.proxyUserName = string.Empty;
            this.com1 = "COM4";
            this.databit = "8";
            this.parity = "None";
            this.baudrate = "9600";
            this.stopbit = "1";
            this.flowControl = "None";
            this.header1 = string.Empty;
            this.header2 = string.Empty;
            this.header3 = string.Empty;
            this.header4 = string.Empty;
            this.header5 = string.Empty;
            this.header6 = string.Empty;
            this.serial = string.Empty;
            this.isForceToThermal = 0;
            // Backup starts as 1, one of the few flags whose default is not 0.
            this.isBackupEnable = 1;
            this.serialPort = new _SerialPort();
            this.deviceSerialPort = new _SerialPort();
            this.isPortPrinting = 0;
            this.iLPTPrinting = 0;
            this.balloonMsgEnabled = 1;
            this.iTiff = 0;
            this.billLength = 2;
            this.isGrandTotalDiscount = 0;
            this.iDeviceConnectedOnSerialPort = 1;
            this.textLayoutRegex = string.Empty;
            this.itemGridOrder = string.Empty;
            this.taxId = string.Empty;
            this.accessKey = string.Empty;
            this.branchId = string.Empty;
            this.posId = string.Empty;
            this.regId = string.Empty;
            this.clientId = string.Empty;
            this.masterHSN = string.Empty;
            // printHash starts at 1, unlike the neighbouring flags.
            this.printHash = 1;
            this.currencyList = new List<CurrDetails>();
            this.custLabelInvoice = "Invoice # : ";
            this.custLabelSerialNum = "S/N : ";
            this.allowedCustomerTIN = string.Empty;
            this.outputFolderPathSetting = 1;
            this.outputFolderCustomPath = string.Empty;
            this.reciptValidationErrorPathSetting = 0;
            this.failedReceiptFolderName = string.Empty;
            this.outputFileNameSetting = 0;
            receiptBackupPathSetting = 0;
            receiptBackupPath = string.Empty;
            isFullItemDiscountAppearAsSubtotalDiscount = 0;
            isReceiptValidationRequired = 0;
            printBatch = 0;

            ////Account Verification screen
            isGraphicBasedCapturingEnabled = 0;
            reasonCode_ZeroRatedReasonCode = string.Empty;
            reasonCode_ExemptReasonCode = string.Empty;
            authToken = string.Empty;
            // itemDiscountType, and ignoreNegativeAmountItem and isNegAmtItemPayment (which are
            // not assigned here), all start at 0.
            itemDiscountType = 0;

        }


        /// <summary>
        /// Returns the culture info of the given config
        /// </summary>
        /// <returns></returns>
        public CultureInfo GetEsdCulture()
        {
            // CreateSpecificCulture builds a new, writable CultureInfo from the current culture's
            // name. The separators can then be changed without touching the thread's
            // CurrentCulture, and each call returns a fresh object. The clone keeps it writable when
            // the current culture is the invariant one (Mono under LANG=C), which comes back read-only.
            CultureInfo cc = (CultureInfo)CultureInfo.CreateSpecificCulture(CultureInfo.CurrentCulture.Name).Clone();
            // Only the two number separators are replaced; dates and currency keep the base
            // culture's settings. For example, with decimalSymbol "," and digitGroupingSymbol ".",
            // the value 1234.5 formatted with N2 becomes 1.234,50.
            cc.NumberFormat.NumberDecimalSeparator = this.decimalSymbol;
            cc.NumberFormat.NumberGroupSeparator = this.digitGroupingSymbol;
            return cc;
        }
    }

    #region records

    /// <summary>
    /// Marked serializable so the record can go through .NET serializers, which also need the
    /// public parameterless constructor below.
    /// </summary>
    [System.Serializable]
    public class CurrDetails
    {
        public CurrDetails()
        {

        }

        /// <summary>
        /// Gets or sets the currency
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets indicating currency type
        /// </summary>
        public int IBC { get; set; }

        /// <summary>
        /// Gets or sets the currency identifiers
        /// </summary>
        public string Identifiers { get; set; }

        /// <summary>
        /// Gets or sets converted currency
        /// </summary>
        public List<string> lstIdentifiers { get; set; }

        /// <summary>
        /// Defaults to 0 and is stored as given. lstIdentifiers likewise stays null until a caller
        /// sets it.
        /// </summary>
        public decimal ExchangeRate { get; set; }
    }

    #endregion

}
