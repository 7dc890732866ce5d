/*
 * Loads a settings module by the assembly name in AssemblyName, creates its ConfigMain type once
 * per Config and forwards every property and method to that instance unchanged. Every answer about
 * taxes, currencies, tokens, input formats, background tasks and screens therefore comes from the
 * loaded module. The constructor reads AssemblyName only once, so the name must be set before a
 * Config is built, and later changes do not reach an existing instance. ReportFormat reads the
 * same static name each time it loads a layout, so the two follow one module as long as the name
 * is not changed between them.
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDBox.Core.Configuration.Format;


namespace Torvemex.VFDBox.Core.Configuration
{
    /// <summary>
    /// No getter or method here caches, checks or changes a value, so each read reaches the loaded
    /// module again and sees whatever it returns at that moment.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Set only by the constructor and never reassigned, so one Config stays bound to one
        /// module instance for its whole life.
        /// </summary>
        Interfaces.IConfig ConfigImplementedClass;

        /// <summary>
        /// Loads the module eagerly, so once construction succeeds every later getter can call the
        /// implementation without a null check.
        /// </summary>
        public Config()
        {
            ConfigImplementedClass = GetConfigImplementation();
        }

        /// <summary>
        /// Builds the implementation type name by appending .ConfigMain to the assembly name; for
        /// example, a name of A.B gives the type A.B.ConfigMain, which needs a public constructor
        /// with no arguments for Activator.CreateInstance to build it.
        /// </summary>
        private Interfaces.IConfig GetConfigImplementation()
        {

            // Assembly.Load takes a display name, not a file path, so the module must be found by
            // the runtime's normal assembly resolution.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(AssemblyName);
            // Assembly.GetType returns null for an unknown type name and Activator.CreateInstance
            // then throws, so a missing ConfigMain surfaces here at construction rather than on
            // first use; the cast throws if the created object does not implement IConfig.
            return (Interfaces.IConfig)Activator.CreateInstance(assembly.GetType(AssemblyName + ".ConfigMain"));

        }

        /// <summary>
        /// Public and writable, and read both by the constructor here and by
        /// ReportFormat.GetStringReader. Changing it switches the module for Config instances built
        /// afterwards and for later layout loads, while existing Config instances keep the module
        /// they already loaded.
        /// </summary>
        public static string AssemblyName = "Torvemex.VFDBox.Core.CommonConfiguration";

        public long NumberOfFooters
        {
            get
            {
                return ConfigImplementedClass.NumberOfFooters;
            }

        }

        public long NumberOfHeaders
        {
            get
            {
                return ConfigImplementedClass.NumberOfHeaders;
            }
        }

        public string TinIdentifier
        {
            get
            {
                return ConfigImplementedClass.TinIdentifier;
            }
        }


        /// <summary>
        /// The list object comes straight from the module and Config makes no copy of its own, so a
        /// caller that changes it changes the object the module handed out.
        /// </summary>
        public List<string> CurrencyIdentifiers
        {
            get
            {
                return ConfigImplementedClass.CurrencyIdentifiers;
            }
        }

        public List<string> AllowedLanguages
        {
            get
            {
                return ConfigImplementedClass.AllowedLanguages;
            }
        }

        public string BaseCurrency
        {
            get
            {
                return ConfigImplementedClass.BaseCurrency;
            }
        }

        /// <summary>
        /// Keyed by int; this and IntialTaxRates are separate members of the module, and Config
        /// passes each on as given, with the same no-copy rule as the lists above.
        /// </summary>
        public Dictionary<int, string> Taxes
        {
            get
            {
                return ConfigImplementedClass.Taxes;
            }
        }

        public bool IsAnySpecificCheckForZeroRatedSale
        {
            get
            {
                return ConfigImplementedClass.IsAnySpecificCheckForZeroRatedSale;
            }
        }

        public bool IsCreditNoteIdentificationRequired
        {
            get
            {
                return ConfigImplementedClass.IsCreditNoteIdentificationRequired;
            }
        }


        public bool IsTestModeRequired
        {
            get
            {
                return ConfigImplementedClass.IsTestModeRequired;
            }
        }

        public bool IsDeviceDateCheckRequired
        {
            get
            {
                return ConfigImplementedClass.IsDeviceDateCheckRequired;
            }
        }

        public string RAName
        {
            get
            {
                return ConfigImplementedClass.RAName;
            }
        }

        public string ProductName
        {
            get
            {
                return ConfigImplementedClass.ProductName;
            }
        }
        public string ProductShortName
        {
            get
            {
                return ConfigImplementedClass.ProductShortName;
            }
        }

        public string RANameShort
        {
            get
            {
                return ConfigImplementedClass.RANameShort;
            }
        }

        public string TaxpayerIdentifier
        {
            get
            {
                return ConfigImplementedClass.TaxpayerIdentifier;
            }
        }

        public string ExportHSNIndex
        {
            get
            {
                return ConfigImplementedClass.ExportHSNIndex;
            }
        }

        public string ExportHSN
        {
            get
            {
                return ConfigImplementedClass.ExportHSN;
            }
        }


        public string TrialExpiryDate
        {
            get
            {
                return ConfigImplementedClass.TrialExpiryDate;
            }

        }


        public bool AddTaxExemptedTokens
        {
            get
            {
                return ConfigImplementedClass.AddTaxExemptedTokens;
            }
        }

        /// <summary>
        /// Reads ISLocalReportingEnable on the module; the two member names differ only in capital
        /// letters, so a rename on either side must keep this mapping.
        /// </summary>
        public bool IsLocalReportingEnable
        {
            get
            {
                return ConfigImplementedClass.ISLocalReportingEnable;
            }
        }

        public Dictionary<int, string> IntialTaxRates
        {
            get
            {
                return ConfigImplementedClass.IntialTaxRates;
            }
        }

        public bool UseVrn
        {
            get
            {
                return ConfigImplementedClass.UseVrn;
            }
        }




        /// <summary>
        /// Answers for one command name at a time; the result, and how an unknown or null name is
        /// treated, are decided entirely by the module.
        /// </summary>
        public bool IsValidCommand(string CommandName)
        {
            return ConfigImplementedClass.IsValidCommand(CommandName);
        }

        public long InvoiceSignLimit
        {
            get
            {
                return ConfigImplementedClass.InvoiceSignLimit;
            }
        }

        public string[] AllowingProgrammingCommand
        {
            get
            {
                return ConfigImplementedClass.AllowingProgrammingCommand;
            }

        }

        /// <summary>
        /// Each of these format getters returns a CustomValidation whose size, pattern, error
        /// message and allowed values are filled by the module; any field the module leaves unset
        /// stays at its default of zero or null.
        /// </summary>
        public Interfaces.CustomValidation GetTcpPortNumberFormat()
        {

            return ConfigImplementedClass.GetTcpPortNumberFormat();
        }

        public Interfaces.CustomValidation GetSerialFormat()
        {

            return ConfigImplementedClass.GetSerialFormat();
        }

        public Interfaces.CustomValidation GetUINFormat()
        {

            return ConfigImplementedClass.GetUINFormat();
        }

        public Interfaces.CustomValidation GetTINFormat()
        {

            return ConfigImplementedClass.GetTINFormat();
        }

        public Interfaces.CustomValidation GetTelPhoneFormat()
        {

            return ConfigImplementedClass.GetTelPhoneFormat();
        }


        /// <summary>
        /// Passes the raw input to the module and returns its result unchanged, so any normalising
        /// or rejecting of a TIN happens there.
        /// </summary>
        public string GetlegitimateTIN(string Input)
        {
            return ConfigImplementedClass.GetlegitimateTIN(Input);
        }

        public bool IsEJSettingAllowed
        {
            get
            {
                return ConfigImplementedClass.IsEJSettingAllowed;
            }
        }


        public bool IsByPassingConnectionParameter 
        {
            get 
            { 
                return ConfigImplementedClass.IsByPassingConnectionParameter; 
            }
        }


        public string EncryptionExtension
        {
            get 
            { 
                return ConfigImplementedClass.EncryptionExtension;
            }
        }

        /// <summary>
        /// Takes a numeric error code and returns the module's answer. Config keeps no count or
        /// state between calls, so any limit on repeats lies with the caller or the module.
        /// </summary>
        public bool DoReTransmission(long ErrorCode)
        {
            return ConfigImplementedClass.DoReTransmission(ErrorCode);
        }


        public string[] DownloadableFileTypes
        {
            get 
            {
                return ConfigImplementedClass.DownloadableFileTypes;

            }
        }

        public string[] UploadableFileTypes
        {
            get 
            { 
                return ConfigImplementedClass.UploadableFileTypes; 
            }
        }

        public string DefaultLanguage
        {
            get 
            { 
                return ConfigImplementedClass.DefaultLanguage; 
            }
        }


        public int PRE_NOTIFICATION_DURATION
        {
            get
            {
                return ConfigImplementedClass.PRE_NOTIFICATION_DURATION;
            }
        }

        public Interfaces.HeaderLogoType LogoToPrint
        {
            get
            {
                return ConfigImplementedClass.LogoToPrint;
            }
        }

        public Interfaces.HSNAvailablity HSNRequirement
        {
            get
            {
                return ConfigImplementedClass.HSNRequirement;
            }
        }


        public bool ShowClientInfoPanel
        {
            get
            {
                return ConfigImplementedClass.ShowClientInfoPanel;
            }
        }

        public string NotApplicable
        {
            get { return ConfigImplementedClass.NotApplicable; }
        }

        public string HeaderChangesIdentifier
        {
            get { return ConfigImplementedClass.HeaderChangesIdentifier; }
        }

        public string FTPStartPathBeforeRegistration
        {
            get { return ConfigImplementedClass.FTPStartPathBeforeRegistration; }
        }

        /// <summary>
        /// The four processor names come in pairs, one plain and one ending in LocalServer; Config
        /// does not choose between them, and that choice is left to callers.
        /// </summary>
        public string VFDSignProcessorName { get { return ConfigImplementedClass.VFDSignProcessorName; } }
        public string VFDSignProcessorNameLocalServer { get { return ConfigImplementedClass.VFDSignProcessorNameLocalServer; } }
        public string VFDProcessorName { get { return ConfigImplementedClass.VFDProcessorName; } }
        public string VFDProcessorNameLocalServer { get { return ConfigImplementedClass.VFDProcessorNameLocalServer; } }
        public bool AreValidationRequired { get { return ConfigImplementedClass.AreValidationRequired; } }
        public bool IsAuthTokenAvailable { get { return ConfigImplementedClass.IsAuthTokenAvailable; } }
        /// <summary>
        /// These ThreadRequired flags are independent booleans with nothing here tying one to
        /// another; for example, IsOfflineSignThreadRequired being true does not force
        /// IsOfflineTokenThreadRequired.
        /// </summary>
        public bool IsOfflineSignThreadRequired { get { return ConfigImplementedClass.IsOfflineSignThreadRequired; } }
        public bool IsOfflineTokenThreadRequired { get { return ConfigImplementedClass.IsOfflineTokenThreadRequired; } }
        public bool IsCheckUpdateThreadRequired { get { return ConfigImplementedClass.IsCheckUpdateThreadRequired; } }
        public bool IsDownloadUpdateThreadRequired { get { return ConfigImplementedClass.IsDownloadUpdateThreadRequired; } }
        public bool IsServerMessagingThreadRequired { get { return ConfigImplementedClass.IsServerMessagingThreadRequired; } }
        public bool IsGetHSNThreadRequired { get { return ConfigImplementedClass.IsGetHSNThreadRequired; } }
        public bool IsGetCurrencyThreadRequired { get { return ConfigImplementedClass.IsGetCurrencyThreadRequired; } }
        public bool IsGetTaxThreadRequired { get { return ConfigImplementedClass.IsGetTaxThreadRequired; } }
        public bool IsGetJTBTINThreadRequired { get { return ConfigImplementedClass.IsGetJTBTINThreadRequired; } }
        public bool IsLicenseValidationThreadRequired { get { return ConfigImplementedClass.IsLicenseValidationThreadRequired; } }
        public bool IsLicenseVerificatioinThreadRequired { get { return ConfigImplementedClass.IsLicenseVerificatioinThreadRequired; } }
        public bool IsReportingFrequencyThreadRequired { get { return ConfigImplementedClass.IsReportingFrequencyThreadRequired; } }
        public bool IsCertificateRenewReminderThreadRequired { get { return ConfigImplementedClass.IsCertificateRenewReminderThreadRequired; } }
        public bool IsNotifyCloseHourThreadRequired { get { return ConfigImplementedClass.IsNotifyCloseHourThreadRequired; } }
        /// <summary>
        /// ActivationFormName and OperationFormName are fixed strings from the module, while
        /// GetOperationFormName below lets the module pick a name from two status strings.
        /// </summary>
        public string ActivationFormName { get { return ConfigImplementedClass.ActivationFormName; } }
        public string OperationFormName { get { return ConfigImplementedClass.OperationFormName; } }

        /// <summary>
        /// Both arguments are passed as strings, IsServerActivation included, with no parsing here,
        /// so their accepted spellings are defined only by the module.
        /// </summary>
        public string GetOperationFormName(string IsServerActivation, string VFDStatus)
        {

            return ConfigImplementedClass.GetOperationFormName(IsServerActivation, VFDStatus);


        }

        /// <summary>
        /// The three token getters each return a dictionary keyed by the Tokens enum, so a module
        /// supplies text only for the tokens it includes. Callers should look up with ContainsKey
        /// or TryGetValue, since the Dictionary indexer throws for a missing key.
        /// </summary>
        public Dictionary<Interfaces.Tokens, string> GetAdditionalTaxTokens()
        {

            return ConfigImplementedClass.GetAdditionalTaxTokens();
        }

        public Dictionary<Interfaces.Tokens, string> GetCustomerDataTokens()
        {
            return ConfigImplementedClass.GetCustomerDataTokens();
        }

        public Dictionary<Interfaces.Tokens, string> GetOtherAdditionalTokens()
        {
            return ConfigImplementedClass.GetOtherAdditionalTokens();
        }


        /// <summary>
        /// Both methods take the tax type together with the sale type, so the module can answer
        /// differently for the same tax type under, for example, SaleType.Export and
        /// SaleType.Normal.
        /// </summary>
        public Interfaces.TaxType GetTaxType(Interfaces.TaxType InputTaxType, Interfaces.SaleType InputSaleType) { return ConfigImplementedClass.GetTaxType(InputTaxType, InputSaleType); }
        public bool DoesTaxCalculationRequired(Interfaces.TaxType InputTaxType, Interfaces.SaleType InputSaleType) { return ConfigImplementedClass.DoesTaxCalculationRequired(InputTaxType, InputSaleType); }

        public bool DoesItemGridValidationRequired() { return ConfigImplementedClass.DoesItemGridValidationRequired(); }

        public bool DoesExportCheckRequired() { return ConfigImplementedClass.DoesExportCheckRequired(); }

        /// <summary>
        /// Of these rules, only the subtotal rule takes a sale type; the tax-deduction rule below
        /// takes no argument and gives one answer for all sales.
        /// </summary>
        public bool DoesSubtotalNeedsToBeCalculatedFromItemAmountOnly(Interfaces.SaleType InputSaleType)
        {
            return ConfigImplementedClass.DoesSubtotalNeedsToBeCalculatedFromItemAmountOnly(InputSaleType);
        }

        public bool DoesTaxValueNeedsBeDeductedFromItemAmount()
        {
            return ConfigImplementedClass.DoesTaxValueNeedsBeDeductedFromItemAmount();
        }

        public bool ShowDeviceSettingPanel { get { return ConfigImplementedClass.ShowDeviceSettingPanel; } }

        public bool ShowAdditionalSellerInfo { get { return ConfigImplementedClass.ShowAdditionalSellerInfo; } }

        public bool IsTaxPercentageNeedsToBeSetByMerchant { get { return ConfigImplementedClass.IsTaxPercentageNeedsToBeSetByMerchant; } }

        public bool ShowLabelPanel { get { return ConfigImplementedClass.ShowLabelPanel; } }

        public bool ShowTaxReasonPanel { get { return ConfigImplementedClass.ShowTaxReasonPanel; } }

        public bool IsSignatureGeneratedLocally { get { return ConfigImplementedClass.IsSignatureGeneratedLocally; } }

        public bool IsDevice { get { return ConfigImplementedClass.IsDevice; } }

        /// <summary>
        /// A class name held as a string for callers to resolve; Config itself does not load or
        /// check it.
        /// </summary>
        public string VFDOperationClassName { get { return ConfigImplementedClass.VFDOperationClassName; } }

        public bool AddEditItemPermission { get { return ConfigImplementedClass.AddEditItemPermission; } }

        public bool IsHSNTaxMappingManual { get { return ConfigImplementedClass.IsHSNTaxMappingManual; } }

        public string RefreshPLUButtonText { get { return ConfigImplementedClass.RefreshPLUButtonText; } }

        public bool ShowServiceCodeSyncButton { get { return ConfigImplementedClass.ShowServiceCodeSyncButton; } }

        /// <summary>
        /// IsCustomerTINValidationRequired is a separate flag from the format returned by
        /// GetTINFormat, and Config does not combine the two.
        /// </summary>
        public bool IsSubtotalDiscountToBeDistributedAmongItemAmount { get { return ConfigImplementedClass.IsSubtotalDiscountToBeDistributedAmongItemAmount; } }
        public bool IsCustomerTINValidationRequired { get { return ConfigImplementedClass.IsCustomerTINValidationRequired; } }
    }
}
