/*
 * The settings module that Config loads by name: the values of the FIRS (Nigeria) line, whose sign
 * and processor plug-ins are VFDAPIFIRSSignProcess and Torvemex.Client.VFD. Each value can be
 * replaced from the settings file beside this assembly: Key=Value lines at the top, and the lines
 * of the [section] named by its Authority setting, so that another authority line is chosen there.
 * No trial expiry date is given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torvemex.VFDBox.Core.Interfaces;

namespace Torvemex.VFDBox.Core.CommonConfiguration
{
    public class ConfigMain : IConfig
    {
        /// <summary>
        /// Holds the merged values: top-level Key=Value lines first, then the chosen authority
        /// section written over them. Keys compare case-insensitively, so "basecurrency=USD" sets
        /// BaseCurrency. When the settings file is absent this stays empty and every property
        /// returns its built-in default. Only the constructor fills it, so values are fixed for the
        /// life of the instance.
        /// </summary>
        private readonly Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ConfigMain()
        {
            // The file sits beside the assembly and takes the assembly's simple name: an assembly
            // named Cfg loaded from /opt/app gives /opt/app/Cfg.settings.
            string file = Path.Combine(Path.GetDirectoryName(typeof(ConfigMain).Assembly.Location), typeof(ConfigMain).Assembly.GetName().Name + ".settings");
            if (!File.Exists(file))
                return;
            // Every bracketed section is kept here by name, compared case-insensitively, whether
            // or not it is chosen; at most one is merged at the end.
            Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            // Lines before the first [section] header go straight into settings; each header then
            // sends the following lines into that section's own dictionary.
            Dictionary<string, string> current = settings;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                // Lines are trimmed first, so an indented # line is still a comment.
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                // A header opens a fresh dictionary, so a section name that appears twice keeps
                // only the lines under its last occurrence. Trim strips brackets only, so "[ X ]"
                // is stored as " X ". Key=Value lines split at the first '=': "A = b=c" gives key
                // "A" and value "b=c". A repeated key keeps its last value, and a line with no '='
                // is ignored.
                if (line.StartsWith("[") && line.EndsWith("]"))
                    sections[line.Trim('[', ']')] = current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                else if (line.Contains("="))
                    current[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
            // Authority is read from the top-level entries only, after the whole file is parsed,
            // so the section may appear anywhere. Its entries overwrite same-named top-level keys,
            // and keys it does not mention stay. With Authority=X but no [X] section, the
            // top-level values are used alone.
            if (settings.ContainsKey("Authority") && sections.ContainsKey(settings["Authority"]))
                foreach (KeyValuePair<string, string> pair in sections[settings["Authority"]])
                    settings[pair.Key] = pair.Value;
        }

        /// <summary>
        /// A key present with an empty value (a line "Key=") returns the empty string, not the
        /// default, and numeric or enum properties then fail to parse it.
        /// </summary>
        private string Get(string Key, string Default)
        {
            string value;
            return settings.TryGetValue(Key, out value) ? value : Default;
        }

        private bool Get(string Key, bool Default)
        {
            // bool.Parse accepts true or false in any letter case, with surrounding whitespace.
            // The default goes through as "True" or "False". Any other stored text makes the
            // property throw FormatException.
            return bool.Parse(Get(Key, Default.ToString()));
        }

        private List<string> GetList(string Key, string Default)
        {
            // Splits on commas, drops empty pieces, then trims each piece. "NGN, USD,," gives
            // [NGN, USD], but "a, ,b" gives [a, "", b], because the blank piece is emptied only
            // after the drop. An empty default yields an empty list.
            return Get(Key, Default).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
        }

        /// <summary>
        /// Numeric properties parse on every read; text that is not an integer makes the getter
        /// throw FormatException rather than fall back to the default.
        /// </summary>
        public long NumberOfHeaders { get { return long.Parse(Get("NumberOfHeaders", "5")); } }
        public long NumberOfFooters { get { return long.Parse(Get("NumberOfFooters", "5")); } }
        public string TinIdentifier { get { return Get("TinIdentifier", "TIN"); } }
        /// <summary>
        /// List and array properties build a new collection on every read, so a caller's changes
        /// never reach later reads.
        /// </summary>
        public List<string> CurrencyIdentifiers { get { return GetList("CurrencyIdentifiers", "NGN"); } }
        public List<string> AllowedLanguages { get { return GetList("AllowedLanguages", "en-US"); } }
        public string BaseCurrency { get { return Get("BaseCurrency", "NGN"); } }
        public string RAName { get { return Get("RAName", "Federal Inland Revenue Service"); } }
        public string ProductName { get { return Get("ProductName", "VFDBox"); } }
        public string ProductShortName { get { return Get("ProductShortName", "VFDBox"); } }
        public string RANameShort { get { return Get("RANameShort", "FIRS"); } }
        public string TaxpayerIdentifier { get { return Get("TaxpayerIdentifier", "TIN"); } }

        /// <summary>
        /// No date is given: every check against it fails until a licence supplies one.
        /// </summary>
        public string TrialExpiryDate { get { return string.Empty; } }

        public string ExportHSNIndex { get { return Get("ExportHSNIndex", string.Empty); } }
        public string ExportHSN { get { return Get("ExportHSN", string.Empty); } }
        public bool AddTaxExemptedTokens { get { return Get("AddTaxExemptedTokens", false); } }
        public bool ISLocalReportingEnable { get { return Get("ISLocalReportingEnable", false); } }

        public Dictionary<int, string> Taxes
        {
            // Entries are numbered from 1 in list order: "VAT,Excise" gives {1: VAT, 2: Excise}.
            // Keys are positions, so a repeated name still gets its own key.
            get { return GetList("Taxes", "VAT").Select((name, i) => new { name, i }).ToDictionary(t => t.i + 1, t => t.name); }
        }

        public Dictionary<int, string> IntialTaxRates
        {
            // Rates stay as text and are numbered from 1 the same way as Taxes, so the default
            // gives key 1 the value "7.5".
            get { return GetList("IntialTaxRates", "7.5").Select((rate, i) => new { rate, i }).ToDictionary(t => t.i + 1, t => t.rate); }
        }

        public bool UseVrn { get { return Get("UseVrn", false); } }

        public bool IsValidCommand(string CommandName)
        {
            // Uses ordinary string equality, so the match is exact and case-sensitive; with the
            // default empty list no command is valid.
            return AllowingProgrammingCommand.Contains(CommandName);
        }

        public long InvoiceSignLimit { get { return long.Parse(Get("InvoiceSignLimit", "0")); } }
        public string[] AllowingProgrammingCommand { get { return GetList("AllowingProgrammingCommand", string.Empty).ToArray(); } }

        private CustomValidation GetFormat(string Name, string Size, string Format)
        {
            // Each validation reads three keys built from Name. For "TIN" they are TINSize,
            // TINFormat and TINFormatErrorMessage, with "Invalid TIN" as the default message.
            // FormatList holds the same single pattern as Format.
            return new CustomValidation() { Size = int.Parse(Get(Name + "Size", Size)), Format = Get(Name + "Format", Format), FormatErrorMessage = Get(Name + "FormatErrorMessage", "Invalid " + Name), FormatList = new List<string>() { Get(Name + "Format", Format) } };
        }

        public CustomValidation GetTcpPortNumberFormat() { return GetFormat("TcpPort", "5", "^[0-9]{1,5}$"); }
        public CustomValidation GetSerialFormat() { return GetFormat("Serial", "20", "^[A-Za-z0-9-]{1,20}$"); }
        public CustomValidation GetUINFormat() { return GetFormat("UIN", "20", "^[A-Za-z0-9-]{1,20}$"); }
        /// <summary>
        /// The default pattern is eight digits, a dash and four digits, 8 + 1 + 4 = 13 characters,
        /// which matches the default size.
        /// </summary>
        public CustomValidation GetTINFormat() { return GetFormat("TIN", "13", "^[0-9]{8}-[0-9]{4}$"); }
        public CustomValidation GetTelPhoneFormat() { return GetFormat("TelPhone", "15", "^[+0-9]{7,15}$"); }

        public bool IsEJSettingAllowed { get { return Get("IsEJSettingAllowed", false); } }
        public bool IsByPassingConnectionParameter { get { return Get("IsByPassingConnectionParameter", true); } }
        public string EncryptionExtension { get { return Get("EncryptionExtension", ".enc"); } }

        public bool DoReTransmission(long ErrorCode)
        {
            // The code's decimal text is matched against the list entries as text. With the
            // default, only -9992 and 503 lead to retransmission, and an entry "0503" would not
            // match 503.
            return GetList("ReTransmissionErrorCodes", "-9992,503").Contains(ErrorCode.ToString());
        }

        public string[] DownloadableFileTypes { get { return GetList("DownloadableFileTypes", ".xml,.txt").ToArray(); } }
        public string[] UploadableFileTypes { get { return GetList("UploadableFileTypes", ".xml,.txt").ToArray(); } }
        public string DefaultLanguage { get { return Get("DefaultLanguage", "en-US"); } }
        public int PRE_NOTIFICATION_DURATION { get { return int.Parse(Get("PRE_NOTIFICATION_DURATION", "30")); } }
        /// <summary>
        /// Both enum properties parse the stored text as a member name, case-sensitively, on each
        /// read; a name the enum lacks makes the getter throw ArgumentException.
        /// </summary>
        public HeaderLogoType LogoToPrint { get { return (HeaderLogoType)Enum.Parse(typeof(HeaderLogoType), Get("LogoToPrint", "TANZANIA_ENGLISH")); } }
        public HSNAvailablity HSNRequirement { get { return (HSNAvailablity)Enum.Parse(typeof(HSNAvailablity), Get("HSNRequirement", "MANDATORY")); } }
        public bool ShowClientInfoPanel { get { return Get("ShowClientInfoPanel", true); } }
        public bool IsAnySpecificCheckForZeroRatedSale { get { return Get("IsAnySpecificCheckForZeroRatedSale", false); } }
        public bool IsDeviceDateCheckRequired { get { return Get("IsDeviceDateCheckRequired", false); } }
        public bool IsCreditNoteIdentificationRequired { get { return Get("IsCreditNoteIdentificationRequired", true); } }
        public bool IsTestModeRequired { get { return Get("IsTestModeRequired", true); } }

        public string VFDSignProcessorName { get { return Get("VFDSignProcessorName", "VFDAPIFIRSSignProcess"); } }
        /// <summary>
        /// The local-server names fall back to the resolved main name, so overriding only
        /// VFDSignProcessorName or VFDProcessorName changes the local-server value too.
        /// </summary>
        public string VFDSignProcessorNameLocalServer { get { return Get("VFDSignProcessorNameLocalServer", VFDSignProcessorName); } }
        public string VFDProcessorName { get { return Get("VFDProcessorName", "Torvemex.Client.VFD"); } }
        public string VFDProcessorNameLocalServer { get { return Get("VFDProcessorNameLocalServer", VFDProcessorName); } }

        public bool AreValidationRequired { get { return Get("AreValidationRequired", true); } }
        public bool IsAuthTokenAvailable { get { return Get("IsAuthTokenAvailable", true); } }
        public bool IsOfflineSignThreadRequired { get { return Get("IsOfflineSignThreadRequired", true); } }
        public bool IsOfflineTokenThreadRequired { get { return Get("IsOfflineTokenThreadRequired", false); } }
        public bool IsCheckUpdateThreadRequired { get { return Get("IsCheckUpdateThreadRequired", true); } }
        public bool IsDownloadUpdateThreadRequired { get { return Get("IsDownloadUpdateThreadRequired", true); } }
        public bool IsServerMessagingThreadRequired { get { return Get("IsServerMessagingThreadRequired", true); } }
        public bool IsGetHSNThreadRequired { get { return Get("IsGetHSNThreadRequired", true); } }
        public bool IsGetCurrencyThreadRequired { get { return Get("IsGetCurrencyThreadRequired", true); } }
        public bool IsGetTaxThreadRequired { get { return Get("IsGetTaxThreadRequired", true); } }
        public bool IsGetJTBTINThreadRequired { get { return Get("IsGetJTBTINThreadRequired", true); } }
        public bool IsLicenseValidationThreadRequired { get { return Get("IsLicenseValidationThreadRequired", true); } }
        public bool IsLicenseVerificatioinThreadRequired { get { return Get("IsLicenseVerificatioinThreadRequired", true); } }
        public bool IsReportingFrequencyThreadRequired { get { return Get("IsReportingFrequencyThreadRequired", false); } }
        public bool IsCertificateRenewReminderThreadRequired { get { return Get("IsCertificateRenewReminderThreadRequired", false); } }
        public bool IsNotifyCloseHourThreadRequired { get { return Get("IsNotifyCloseHourThreadRequired", false); } }

        public string ActivationFormName { get { return Get("ActivationFormName", "ActivateVFDTaxPayer"); } }
        public string OperationFormName { get { return Get("OperationFormName", string.Empty); } }
        public string NotApplicable { get { return Get("NotApplicable", "N/A"); } }
        public string HeaderChangesIdentifier { get { return Get("HeaderChangesIdentifier", "#"); } }
        public string FTPStartPathBeforeRegistration { get { return Get("FTPStartPathBeforeRegistration", "/"); } }

        /// <summary>
        /// A FIRS TIN is written 12345678-0001; spaces around or inside are dropped.
        /// </summary>
        public string GetlegitimateTIN(string Input)
        {
            // Null becomes empty, and only the space character is removed, not tabs; the dash
            // stays. " 12345678 - 0001" becomes "12345678-0001".
            return (Input ?? string.Empty).Replace(" ", string.Empty);
        }

        public string GetOperationFormName(string IsServerActivation, string VFDStatus)
        {
            // Both arguments are ignored; the result is the OperationFormName setting, which is
            // empty unless configured.
            return OperationFormName;
        }

        private Dictionary<Tokens, string> GetTokens(string Key, string Default)
        {
            // Each entry reads NAME:Label. NAME is parsed case-sensitively as a Tokens member, and
            // the label is the text up to a second colon, if any. "TRANSACTION_TYPE:Transaction
            // Type" maps Tokens.TRANSACTION_TYPE to "Transaction Type". An entry without a colon,
            // an unknown name or a token listed twice makes the call throw.
            return GetList(Key, Default).ToDictionary(t => (Tokens)Enum.Parse(typeof(Tokens), t.Split(':')[0]), t => t.Split(':')[1]);
        }

        /// <summary>
        /// The default is empty, so there are no additional tax tokens unless the settings file
        /// lists them.
        /// </summary>
        public Dictionary<Tokens, string> GetAdditionalTaxTokens() { return GetTokens("AdditionalTaxTokens", string.Empty); }

        public Dictionary<Tokens, string> GetCustomerDataTokens()
        {
            return GetTokens("CustomerDataTokens", "CUSTOMER_EMAIL:Customer Email,CUSTOMER_TELEPHONE:Customer Telephone,CUSTOMER_BUSINESS_DESC:Customer Business Description,CUSTOMER_STATE:Customer State,CUSTOMER_GOVT_CODE:Customer Government Code");
        }

        public Dictionary<Tokens, string> GetOtherAdditionalTokens() { return GetTokens("OtherAdditionalTokens", "TRANSACTION_TYPE:Transaction Type"); }

        public TaxType GetTaxType(TaxType InputTaxType, SaleType InputSaleType)
        {
            // The sale type is not consulted; the tax type comes back unchanged.
            return InputTaxType;
        }

        /// <summary>
        /// Only a normal or B2B sale carries tax; exports and the exempt kinds do not.
        /// </summary>
        public bool DoesTaxCalculationRequired(TaxType InputTaxType, SaleType InputSaleType)
        {
            // The tax type is not consulted; only the sale type decides.
            return InputSaleType == SaleType.Normal || InputSaleType == SaleType.B2b;
        }

        /// <summary>
        /// These four methods read keys named differently from the methods:
        /// ItemGridValidationRequired, ExportCheckRequired, SubtotalFromItemAmountOnly and
        /// TaxValueDeductedFromItemAmount. The sale type passed to the subtotal check is ignored.
        /// </summary>
        public bool DoesItemGridValidationRequired() { return Get("ItemGridValidationRequired", true); }
        public bool DoesExportCheckRequired() { return Get("ExportCheckRequired", false); }
        public bool DoesSubtotalNeedsToBeCalculatedFromItemAmountOnly(SaleType InputSaleType) { return Get("SubtotalFromItemAmountOnly", false); }
        public bool DoesTaxValueNeedsBeDeductedFromItemAmount() { return Get("TaxValueDeductedFromItemAmount", false); }

        public bool ShowDeviceSettingPanel { get { return Get("ShowDeviceSettingPanel", false); } }
        public bool ShowLabelPanel { get { return Get("ShowLabelPanel", true); } }
        public bool ShowTaxReasonPanel { get { return Get("ShowTaxReasonPanel", false); } }
        public bool IsSignatureGeneratedLocally { get { return Get("IsSignatureGeneratedLocally", false); } }
        public bool IsDevice { get { return Get("IsDevice", false); } }
        public string VFDOperationClassName { get { return Get("VFDOperationClassName", "XRAOperations"); } }
        public bool AddEditItemPermission { get { return Get("AddEditItemPermission", true); } }
        public bool IsHSNTaxMappingManual { get { return Get("IsHSNTaxMappingManual", false); } }
        public string RefreshPLUButtonText { get { return Get("RefreshPLUButtonText", "Refresh"); } }
        public bool ShowAdditionalSellerInfo { get { return Get("ShowAdditionalSellerInfo", true); } }
        public bool IsTaxPercentageNeedsToBeSetByMerchant { get { return Get("IsTaxPercentageNeedsToBeSetByMerchant", false); } }
        public bool ShowServiceCodeSyncButton { get { return Get("ShowServiceCodeSyncButton", true); } }
        public bool IsSubtotalDiscountToBeDistributedAmongItemAmount { get { return Get("IsSubtotalDiscountToBeDistributedAmongItemAmount", false); } }
        public bool IsCustomerTINValidationRequired { get { return Get("IsCustomerTINValidationRequired", true); } }
    }
}
