/*
 * Declares the contract a run-time settings module must implement to be loaded by Config, together
 * with the value types that contract uses: a holder for input-format rules, and enums for logo
 * choice, HSN need, receipt tokens, tax types and sale types. Config calls every member through
 * this interface, so adding a member here needs a matching forwarder in Config and an
 * implementation in every module.
 */
using System.Collections.Generic;

namespace Torvemex.VFDBox.Core.Interfaces
{
    /// <summary>
    /// Members are read-only properties and query methods only; nothing here lets a caller change a
    /// setting, so all values are decided by the implementing module.
    /// </summary>
    public interface IConfig
    {
     
        long NumberOfHeaders { get; }
        long NumberOfFooters { get; }
        string TinIdentifier { get; }
        List<string> CurrencyIdentifiers { get; }
        List<string> AllowedLanguages { get; }
        string BaseCurrency { get; }
        string RAName { get; }
        string ProductName { get; }
        string ProductShortName { get; }
        string RANameShort { get; }
        string TaxpayerIdentifier { get; }

        string TrialExpiryDate { get; }       

        string ExportHSNIndex { get; }

        string ExportHSN { get; }

        bool AddTaxExemptedTokens { get; }

        bool ISLocalReportingEnable { get; }
        Dictionary<int, string> Taxes { get; }
        Dictionary<int, string> IntialTaxRates { get; }

        bool UseVrn { get; }


        bool IsValidCommand(string CommandName);
        

        long InvoiceSignLimit { get; }

        string[] AllowingProgrammingCommand { get; }


        CustomValidation GetTcpPortNumberFormat();
        CustomValidation GetSerialFormat();
        CustomValidation GetUINFormat();
        CustomValidation GetTINFormat();
        CustomValidation GetTelPhoneFormat();

        bool IsEJSettingAllowed { get; }

        bool IsByPassingConnectionParameter { get; }

        string EncryptionExtension { get; }

        bool DoReTransmission(long ErrorCode);

        string[] DownloadableFileTypes { get; }
        string[] UploadableFileTypes { get; }

        string DefaultLanguage { get; }

        int PRE_NOTIFICATION_DURATION { get; }

        HeaderLogoType LogoToPrint { get; }

        HSNAvailablity HSNRequirement { get; }

        bool ShowClientInfoPanel { get; }
        bool IsAnySpecificCheckForZeroRatedSale { get; }

        bool IsDeviceDateCheckRequired { get; }

        bool IsCreditNoteIdentificationRequired { get; }

        bool IsTestModeRequired { get; }

        string VFDSignProcessorName { get; }
        string VFDSignProcessorNameLocalServer { get; }
        string VFDProcessorName { get; }
        string VFDProcessorNameLocalServer { get; }

        bool AreValidationRequired { get; }
        bool IsAuthTokenAvailable { get; }

        bool IsOfflineSignThreadRequired { get; }

        bool IsOfflineTokenThreadRequired { get; }
        bool IsCheckUpdateThreadRequired { get; }
        bool IsDownloadUpdateThreadRequired { get; }
        bool IsServerMessagingThreadRequired { get; }
        bool IsGetHSNThreadRequired { get; }
        bool IsGetCurrencyThreadRequired { get; }
        bool IsGetTaxThreadRequired { get; }
   
        bool IsGetJTBTINThreadRequired { get; }

        bool IsLicenseValidationThreadRequired { get; }
        bool IsLicenseVerificatioinThreadRequired { get; }

        bool IsReportingFrequencyThreadRequired { get; }

        bool IsCertificateRenewReminderThreadRequired { get; }

        bool IsNotifyCloseHourThreadRequired { get;  }
        string ActivationFormName { get; }

        string OperationFormName { get; }

        string NotApplicable { get; }

        string HeaderChangesIdentifier { get; }

        string FTPStartPathBeforeRegistration { get; }

        string GetlegitimateTIN(string Input);


        string GetOperationFormName(string IsServerActivation, string VFDStatus);

        Dictionary<Tokens, string> GetAdditionalTaxTokens();

        Dictionary<Tokens, string> GetCustomerDataTokens();

        Dictionary<Tokens, string> GetOtherAdditionalTokens();

        TaxType GetTaxType(TaxType InputTaxType, SaleType InputSaleType);

        bool DoesTaxCalculationRequired(TaxType InputTaxType, SaleType InputSaleType);

        bool DoesItemGridValidationRequired();

        bool DoesExportCheckRequired();

        bool DoesSubtotalNeedsToBeCalculatedFromItemAmountOnly(SaleType InputSaleType);

        bool DoesTaxValueNeedsBeDeductedFromItemAmount();

        bool ShowDeviceSettingPanel { get; }

        bool ShowLabelPanel { get; }
        bool ShowTaxReasonPanel { get; }

        bool IsSignatureGeneratedLocally { get; }

        bool IsDevice { get; }
        string VFDOperationClassName { get; }

        bool AddEditItemPermission { get; }
        bool IsHSNTaxMappingManual { get; }

        string RefreshPLUButtonText { get; }

        bool ShowAdditionalSellerInfo { get; }

        bool IsTaxPercentageNeedsToBeSetByMerchant { get; }

        bool ShowServiceCodeSyncButton { get; }

        bool IsSubtotalDiscountToBeDistributedAmongItemAmount { get; }
        bool IsCustomerTINValidationRequired { get; }
    }
    /// <summary>
    /// A plain data holder with a public parameterless constructor and no checks; a new instance
    /// has Size 0, and Format, FormatErrorMessage and FormatList all null until set.
    /// </summary>
    public class CustomValidation
    {
        private int size;
        private string format;
        private string formatErrorMessage;
        /// <summary>
        /// The FormatList setter stores the reference it is given, so the setter's caller and this
        /// object share the same list afterwards.
        /// </summary>
        private System.Collections.Generic.List<string> formatList;

        public CustomValidation() { }
        public int Size
        {
            get { return size; }
            set { size = value; }
        }
        public string Format
        {
            get { return format; }
            set { format = value; }
        }
        public string FormatErrorMessage
        {
            get { return formatErrorMessage; }
            set { formatErrorMessage = value; }
        }
        public System.Collections.Generic.List<string> FormatList
        {
            get { return formatList; }
            set { formatList = value; }
        }

    }
    /// <summary>
    /// MALAWI_ENGLISH has no explicit value and takes 3, one more than TANZANIA_SWAHILI; zero, the
    /// default for an unset field, matches no named member.
    /// </summary>
    public enum HeaderLogoType
    {
        TANZANIA_ENGLISH = 1,
        TANZANIA_SWAHILI = 2,
        MALAWI_ENGLISH
    }
    /// <summary>
    /// Values run from 1 to 3, so a number cast to this type must stay in that range to name a
    /// member.
    /// </summary>
    public enum HSNAvailablity
    {
        MANDATORY = 1,
        OPTIONAL = 2,
        NOTREQUIRED = 3,
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        AllAvailable = MANDATORY,
        ConditionAvailable = OPTIONAL,
        NotAvailable = NOTREQUIRED,

    }
    /// <summary>
    /// No explicit values, so members number from 0 in order: CUSTOMER_PLOT_IDENITIFICATION is 0
    /// and CUSTOMER_GOVT_CODE is 12. Inserting a member shifts the numbers of all that follow,
    /// which matters wherever the numeric value is stored or compared.
    /// </summary>
    public enum Tokens
    {
        CUSTOMER_PLOT_IDENITIFICATION,
        CUSTOMER_REGION,
        TAX4_NET,
        TAX4_VALUE,
        TAX_FREE_REASON_CODE,
        ZERO_RATED_REASON_CODE,
        NO_SUBJECT_TO_VAT_REASON_CODE,
        CUSTOMER_EMAIL,
        CUSTOMER_BUSINESS_DESC,
        CUSTOMER_TELEPHONE,
        TRANSACTION_TYPE,
        CUSTOMER_STATE,
        CUSTOMER_GOVT_CODE,
        RetailGoodsNetToken = TAX4_NET,
        RetailTaxToken = TAX4_VALUE,
        ZeroRetailRatedDescrptionToken = TAX_FREE_REASON_CODE,
        SupplyChainRetailRatedDescrptionToken = ZERO_RATED_REASON_CODE,
        OutOfScopeToken = NO_SUBJECT_TO_VAT_REASON_CODE,
        PlotIdentificationToken = CUSTOMER_PLOT_IDENITIFICATION,
        CustomerRegionToken = CUSTOMER_REGION,
        Email = CUSTOMER_EMAIL,
        BusinessDescriptionToken = CUSTOMER_BUSINESS_DESC,
        Telephone = CUSTOMER_TELEPHONE,
        TransactionTypeToken = TRANSACTION_TYPE,
        CustomerState = CUSTOMER_STATE,
        CustomerGovtCode = CUSTOMER_GOVT_CODE
    }

    /// <summary>
    /// Numbered 1 to 8 so that each member's value equals its suffix; for example, TaxType3 is 3.
    /// </summary>
    public enum TaxType
    {
        TaxType1 = 1,
        TaxType2 = 2,
        TaxType3 = 3,
        TaxType4 = 4,
        TaxType5 = 5,
        TaxType6 = 6,
        TaxType7 = 7,
        TaxType8 = 8
    }

    /// <summary>
    /// Normal is 0 and so is the default; Other is 99, leaving 6 to 98 unnamed, so a number in that
    /// gap casts to a SaleType without matching any member.
    /// </summary>
    public enum SaleType
    {
        Normal = 0,
        Export = 1,
        Diplomat = 2,
        HumanitarionProject = 3,
        MdaWithheld = 4,
        B2b = 5,
        Other = 99
    }


}
