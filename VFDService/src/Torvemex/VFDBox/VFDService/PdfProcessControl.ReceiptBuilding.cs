/*
 * Turns the raw tag strings captured from a document into a CapturedData receipt that the signing
 * step can use. BuildReceipt is the entry point. It reconciles the tags' taxes first. For normal
 * receipts it then loads tax rates, currencies and TIN formats, rejects duplicates and passes
 * everything to ValidateReceipt, which runs the Validation cross-checks and returns the tax totals
 * it computed for BuildReceipt to fill in. When the infrastructure flag is set, all checks are
 * skipped and the tags go straight through ConvertCapturedData. A null receipt always means
 * rejection, with the reason left in the out result code and in the log.
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDBox.Common.Xml;
using System.Xml.Serialization;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Kernel;
using Torvemex.VFDBox.DriverAProcess;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Logging;
using System.Diagnostics;
using System.Windows.Forms;
using Torvemex.SignProcess.Core;
using VFD.DBManager;
using Newtonsoft.Json;
using System.Runtime.InteropServices;


namespace Torvemex.VFDBox.VFDService
{
    internal sealed partial class PdfProcessControl
    {
        #region Private Members
        /// <summary>
        /// Windows P/Invoke into wininet; the return value tells whether the machine reports an
        /// internet connection, and the out parameter receives the connection flags.
        /// </summary>
#if DUPLICATE_INTERNETGETCONNECTEDSTATE
        [DllImport("wininet.dll", EntryPoint = "InternetGetConnectedState")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);
#endif
        
        #endregion

        #region Private Method

        /// <summary>
        /// Copies the tags field by field with no business checks, converting amount strings
        /// through ValidationRoutines using amountFormat. Only the out value of each conversion is
        /// used. Optional amounts that are null or empty become 0. Total and all eight tax values
        /// and nets are converted without that guard.
        /// </summary>
        private Torvemex.SignProcess.Core.CapturedData ConvertCapturedData(CapturedDataTags captureDataTags, int amountFormat)
        {
            Torvemex.SignProcess.Core.CapturedData captureData = new Torvemex.SignProcess.Core.CapturedData();
            Decimal total;
            ValidationRoutines(captureDataTags.Total, amountFormat, out total);
            captureData.Total = total;
            Decimal subtotal;
            if (!string.IsNullOrEmpty(captureDataTags.SubTotal))
            {
                ValidationRoutines(captureDataTags.SubTotal, amountFormat, out subtotal);
                captureData.SubTotal = subtotal;
            }
            else
            {
                captureData.SubTotal = 0M;

            }
            Decimal discount;
            if (!string.IsNullOrEmpty(captureDataTags.Discount))
            {
                ValidationRoutines(captureDataTags.Discount, amountFormat, out discount);
                captureData.Discount = discount;
            }
            else
            {
                captureData.Discount = 0M;

            }
            // DiscountType, ReceiptType and PaymentDetails Mode are plain casts of the tag values,
            // so out-of-range numbers pass through unchecked.
            captureData.DiscountType = (short)captureDataTags.DiscountType;
            captureData.ReceiptType = (ReceiptIdentifier)captureDataTags.ReceiptType;
            captureData.InvoiceNumber = captureDataTags.InvoiceNumber;
            DateTime invoiceDate;
            // The date is parsed with the driver's configured DateFormat, so the tag text must
            // match that format for InvoiceDate to hold the intended value.
            Global.ParseDateAccordingToFormat(captureDataTags.InvoiceDate, DriverConfiguration.Config.DateFormat, out invoiceDate);
            captureData.InvoiceDate = invoiceDate;
            // Items are copied only when the array exists. An empty array builds an empty list,
            // which is then not attached.
            if (captureDataTags.InvoiceItems != null)
            {
                List<InvoiceItemData> lstItmTemp = new List<InvoiceItemData>();
                for (int i = 0; i <= captureDataTags.InvoiceItems.Length - 1; i++)
                {
                    InvoiceItemData item = new InvoiceItemData();
                    Decimal amount;
                    if (!string.IsNullOrEmpty(captureDataTags.InvoiceItems[i].Amount))
                    {
                        ValidationRoutines(captureDataTags.InvoiceItems[i].Amount, amountFormat, out amount);
                        item.Amount = amount;
                    }
                    else
                    {
                        item.Amount = 0M;
                    }
                    item.ItemCode = captureDataTags.InvoiceItems[i].ItemCode;
                    item.ItemDesc = captureDataTags.InvoiceItems[i].ItemDesc;
                    Decimal itemQuantity;
                    if (!string.IsNullOrEmpty(captureDataTags.InvoiceItems[i].ItemQuantity))
                    {
                        ValidationRoutines(captureDataTags.InvoiceItems[i].ItemQuantity, amountFormat, out itemQuantity);
                        item.ItemQuantity = itemQuantity;
                    }
                    else
                    {
                        item.ItemQuantity = 0M;
                    }

                    item.ItemUnitOfMeasurement = captureDataTags.InvoiceItems[i].ItemUnitOfMeasurement;
                    Decimal perItemDiscount;
                    if (!string.IsNullOrEmpty(captureDataTags.InvoiceItems[i].PerItemDiscount))
                    {
                        ValidationRoutines(captureDataTags.InvoiceItems[i].PerItemDiscount, amountFormat, out perItemDiscount);
                        item.PerItemDiscount = perItemDiscount;
                    }
                    else
                    {
                        item.PerItemDiscount = 0M;
                    }
                    // TryParse leaves 0 on any failure, so "abc", an empty value or "40000"
                    // (beyond Int16) all give DiscountType 0.
                    short dummyResultDiscountType = 0;
                    Int16.TryParse(captureDataTags.InvoiceItems[i].DiscountType, out dummyResultDiscountType);
                    item.DiscountType = dummyResultDiscountType;
                    lstItmTemp.Add(item);
                }

                if (lstItmTemp.Count > 0)
                {
                    captureData.AddInvoiceItemData(lstItmTemp);
                }

            }

            // The receipt always carries exactly eight tax slots. Every one is filled from
            // captureDataTags.Taxes[0..7], so the tags must supply at least eight tax entries or
            // this indexing throws.
            captureData.Taxes = new TaxData[8];
            captureData.Taxes[0] = new TaxData();
            captureData.Taxes[1] = new TaxData();
            captureData.Taxes[2] = new TaxData();
            captureData.Taxes[3] = new TaxData();
            captureData.Taxes[4] = new TaxData();
            captureData.Taxes[5] = new TaxData();
            captureData.Taxes[6] = new TaxData();
            captureData.Taxes[7] = new TaxData();
            Decimal taxTemp;
            ValidationRoutines(captureDataTags.Taxes[0].TaxVal, amountFormat, out taxTemp);
            captureData.Taxes[0].TaxValue = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[1].TaxVal, amountFormat, out taxTemp);
            captureData.Taxes[1].TaxValue = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[2].TaxVal, amountFormat, out taxTemp);
            captureData.Taxes[2].TaxValue = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[3].TaxVal, amountFormat, out taxTemp);
            captureData.Taxes[3].TaxValue = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[4].TaxVal, amountFormat, out taxTemp);
            captureData.Taxes[4].TaxValue = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[5].TaxVal, amountFormat, out taxTemp);
            captureData.Taxes[5].TaxValue = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[6].TaxVal, amountFormat, out taxTemp);
            captureData.Taxes[6].TaxValue = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[7].TaxVal, amountFormat, out taxTemp);
            captureData.Taxes[7].TaxValue = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[0].TaxNet, amountFormat, out taxTemp);
            captureData.Taxes[0].TaxNet = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[1].TaxNet, amountFormat, out taxTemp);
            captureData.Taxes[1].TaxNet = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[2].TaxNet, amountFormat, out taxTemp);
            captureData.Taxes[2].TaxNet = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[3].TaxNet, amountFormat, out taxTemp);
            captureData.Taxes[3].TaxNet = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[4].TaxNet, amountFormat, out taxTemp);
            captureData.Taxes[4].TaxNet = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[5].TaxNet, amountFormat, out taxTemp);
            captureData.Taxes[5].TaxNet = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[6].TaxNet, amountFormat, out taxTemp);
            captureData.Taxes[6].TaxNet = taxTemp;
            ValidationRoutines(captureDataTags.Taxes[7].TaxNet, amountFormat, out taxTemp);
            captureData.Taxes[7].TaxNet = taxTemp;
            // A Payee object is created only when at least one of name, ID or ID number is
            // non-empty. Otherwise Payee keeps its default.
            if (!string.IsNullOrEmpty(captureDataTags.PayeeName) || !string.IsNullOrEmpty(captureDataTags.PayeeID) || !string.IsNullOrEmpty(captureDataTags.PayeeIDNumber))
            {
                captureData.Payee = new Torvemex.SignProcess.Core.UserData();
                captureData.Payee.Name = captureDataTags.PayeeName;
                captureData.Payee.ID = captureDataTags.PayeeID;
                captureData.Payee.IDNumber = captureDataTags.PayeeIDNumber;
            }
            // The customer block is created when any of TIN, name, ID number or ID type is
            // present. ID is taken from CustIDType and IDNumber from CustIDNum.
            if (!string.IsNullOrEmpty(captureDataTags.CustTIN) || !string.IsNullOrEmpty(captureDataTags.CustName) || !string.IsNullOrEmpty(captureDataTags.CustIDNum) || !string.IsNullOrEmpty(captureDataTags.CustIDType))
            {
                captureData.Customer = new Torvemex.SignProcess.Core.customer();
                captureData.Customer.ID = captureDataTags.CustIDType;
                captureData.Customer.IDNumber = captureDataTags.CustIDNum;
                captureData.Customer.Name = captureDataTags.CustName;
                captureData.Customer.TIN = captureDataTags.CustTIN;
            }
            captureData.PaymentField = captureDataTags.PaymentField;
            long dummyResult = 0;
            // Same rule as the item discount type: an unparsable or out-of-range PaymentMode
            // string becomes 0.
            Int64.TryParse(captureDataTags.PaymentMode, out dummyResult);
            captureData.PaymentMode = dummyResult;
            captureData.ServiceDetails = captureDataTags.ServiceDetails;
            // PaymentDetails stays unset unless the tags hold at least one payment. An empty
            // amount becomes a zero Decimal.
            if (captureDataTags.PaymentDetails != null && captureDataTags.PaymentDetails.Length > 0)
            {
                captureData.PaymentDetails = new List<PaymentDetails>();
                for (int i = 0; i <= captureDataTags.PaymentDetails.Length - 1; i++)
                {
                    PaymentDetails paymDtls = new PaymentDetails();
                    Decimal amount;
                    if (!string.IsNullOrEmpty(captureDataTags.PaymentDetails[i].Amount))
                    {
                        ValidationRoutines(captureDataTags.PaymentDetails[i].Amount, amountFormat, out amount);
                        paymDtls.Amount = amount;
                    }
                    else
                    {
                        paymDtls.Amount = new Decimal();
                    }
                    paymDtls.Description = captureDataTags.PaymentDetails[i].Description;
                    paymDtls.Mode = (short)(int)captureDataTags.PaymentDetails[i].Mode;
                    captureData.PaymentDetails.Add(paymDtls);
                }
            }
            captureData.ReceiptContents = captureDataTags.ReceiptContents;
            return captureData;
        }

        /// <summary>
        /// Builds the reason-code table the validator receives as extended properties. Key 0 always
        /// holds AppConfig.RANameShort. Keys 1 to 3 (zero-rated, exempt, no-VAT codes from the
        /// driver configuration) are added only when that name equals the integer text of
        /// ZraVFD.ZRA. Dictionary.Add throws on an existing key, so callers must pass a dictionary
        /// that does not already contain keys 0 to 3.
        /// </summary>
        public void PopulateReasonCodes(ref Dictionary<int, string> dict)
        {
            dict.Add(0, AppConfig.RANameShort);
            if (AppConfig.RANameShort == ((int)ZraVFD.ZRA).ToString())
            {
                dict.Add(1, DriverConfiguration.Config.ZeroRatedReasonCode);
                dict.Add(2, DriverConfiguration.Config.ExemptReasonCode);
                dict.Add(3, DriverConfiguration.Config.NoVatReasonCode);
            }
        }

        /// <summary>
        /// Runs the full Validation cross-check unless isForInfrastructure is set. On success it
        /// returns the validator's CapturedData together with the computed tax nets and values. On
        /// failure it logs every validator message and returns null, with result and
        /// receiptContentsVerificationReceipt left as the validator set them. With
        /// isForInfrastructure set, it converts without checks and taxNet and taxValue stay null.
        /// </summary>
        private Torvemex.SignProcess.Core.CapturedData ValidateReceipt(CapturedDataTags captureDataTags, bool isForInfrastructure, bool isForSimulator, List<TaxDetails> taxList, string[] lookupForTINFormats, VFDProperties vfdProperties, List<CurrencyDetails> currencyDtlList, int amountFormat, bool isPriceTaxIncluding, out decimal[] taxNet, out decimal[] taxValue, out long result, out string receiptContentsVerificationReceipt, out bool errorRecoveryError)
        {
            // Every out value is given a default first, so each return path, including the
            // infrastructure one, leaves them defined.
            taxNet = null;
            taxValue = null;
            receiptContentsVerificationReceipt = string.Empty;
            errorRecoveryError = false;

            Torvemex.SignProcess.Core.CapturedData captureData = new Torvemex.SignProcess.Core.CapturedData();
            result = 0;
            // The validator's behaviour depends on AppConfig.AreValidationRequired and the
            // configured list of allowed customer TINs.
            Validation crossValidate = new Validation(AppConfig.AreValidationRequired, DriverConfiguration.Config.AllowedCustomerTIN);

            if (!isForInfrastructure)
            {
                Stopwatch sw = new Stopwatch();
                StartTimer(sw);
                // TaxTokenMappings is copied into Kernel.TokenMapping objects and always assigned
                // to vfdProperties, replacing any earlier list. With no mappings, the validator
                // gets an empty list rather than null.
                List<Kernel.TokenMapping> tokensMapping = new List<Kernel.TokenMapping>();
                if (TaxTokenMappings.Count > 0)
                {
                    foreach (var item in TaxTokenMappings)
                    {
                        Kernel.TokenMapping tokenMapping = new Kernel.TokenMapping();
                        tokenMapping.TaxToken = item.TaxToken;
                        tokenMapping.TaxType = item.TaxType;
                        tokensMapping.Add(tokenMapping);
                    }
                }
                vfdProperties.TokenMappingList = tokensMapping;
                bool isDeviceDateCheckRequired = AppConfig.IsDeviceDateCheckRequired;
                // The device date check is always passed to the validator as false, whatever the
                // configuration value read on the line above.
                isDeviceDateCheckRequired = false;//indepdent validation.
                Dictionary<int, string> extendedProperties = new Dictionary<int, string>();
                PopulateReasonCodes(ref extendedProperties);
                // The validator fills captureData by ref and reports the per-slot tax nets and
                // values it derived. The final errorRecoveryError out is what BuildReceipt treats
                // as the zero-rated tax flag.
                bool isValid = crossValidate.ValidateCapturedData(captureDataTags, isForSimulator, isPriceTaxIncluding, vfdProperties, taxList, currencyDtlList, lookupForTINFormats, DriverConfiguration.Config.DateFormat, DriverConfiguration.Config.TimeFormat, DriverConfiguration.Config.AmountFormat, out taxNet, out taxValue, out result, ref captureData, out receiptContentsVerificationReceipt, out errorRecoveryError, AppConfig.IsAnySpecificCheckForZeroRatedSale, isDeviceDateCheckRequired, extendedProperties);
                // Validation time is logged under the API_Simulation log entity id.
                StopTimerAndLog(sw, ((int)LogEntities.API_Simulation).ToString());
                if (!isValid)
                {
                    if (crossValidate.Logs != null && crossValidate.Logs.Count > 0)
                    {
                        foreach (string str in crossValidate.Logs)
                        {
                            VFDLogger.LogErrorMessage(str);
                        }
                    }
                    return null;
                }

            }

            else
            {
                captureData = ConvertCapturedData(captureDataTags, amountFormat);
            }

            return captureData;
        }

        /// <summary>
        /// Main entry point. It returns a ready CapturedData, or null after logging when the
        /// duplicate check or validation fails, with result holding the error code.
        /// captureDataInfra is used only as the reference for the duplicate-receipt check (null: none).
        /// </summary>
        private Torvemex.SignProcess.Core.CapturedData BuildReceipt(
            Torvemex.SignProcess.Core.CapturedData captureDataInfra, CapturedDataTags captureDataTags,
            bool isForInfrastructure, bool isForSimulator, VFDMaster vfdMaster, out long result, out bool errorRecoveryError)
        {
            Torvemex.SignProcess.Core.CapturedData captureData = new Torvemex.SignProcess.Core.CapturedData();
            // ReconcileTaxes changes the tags in place before any reading, so every later step
            // sees the reconciled taxes.
            ReconcileTaxes(captureDataTags);
            result = 0;
            decimal[] taxNet = null;
            decimal[] taxValue = null;
            string[] lookupForTINFormats = null;

            VFDProperties vfdProperties = new VFDProperties();
            List<TaxDetails> listTaxDetails = null;
            List<CurrencyDetails> lsCurrDetail = null;

            int amountFormat = DriverConfiguration.Config.AmountFormat;
            // isPriceTaxIncluding is true only when the configured value's string form equals the
            // string that StringResolver resolves from the fixed id.
            bool isPriceTaxIncluding = (DriverConfiguration.Config.IsPriceTaxIncluding.ToString() == StringResolver.ResolveString(-1998133214) ? true : false);
            errorRecoveryError = false;

            ManageVFDMaster iManageVFDMaster = new ManageVFDMaster();
            ManageDriverMetaBase driverMeta = new ManageDriverMetaBase();

            Validation crossValidate = new Validation(true, string.Empty);

            if (!isForInfrastructure)
            {
                vfdProperties.bIMC = vfdMaster.bIMC;
                vfdProperties.bVatEnable = vfdMaster.bVatEnable;
                // errorRecoveryError starts as the master's offline-allowed flag. The validator
                // call further down overwrites it only when that call happens.
                errorRecoveryError = vfdMaster.bOfflineAllowed;

                // The tax list is chosen by the vendor TIN and invoice date. The result from this
                // call is overwritten by the duplicate check that follows.
                listTaxDetails = DatabaseOperations.GetTaxList(captureDataTags.VendorTINForChecks, captureDataTags.InvoiceDate, DriverConfiguration.Config.DateFormat, out result);
                string temp = string.Empty;
                // Checks the tags against captureDataInfra and may rewrite captureDataTags through
                // ref. A false return stops the build here, so no validation runs for that
                // receipt. A new receipt has no stored one to check against (null).
                if (captureDataInfra != null && !crossValidate.ProcessItemsForDuplicateReceipts(captureDataInfra, amountFormat, ref captureDataTags, out result, out temp))
                {
                    VFDLogger.LogErrorMessage(StringsResource.ErrorDescription + result);
                    VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetValueofError(result));
                    return null;
                }
                lsCurrDetail = GetCurrencyDetails();
                lookupForTINFormats = VFDBox.Common.Global.GetTINFormats();
            }


            if (!isForInfrastructure)
            {
                string receiptContentsVerificationReceipt = string.Empty;
                bool isAnyTaxValueCapturedForZeroRatedSale = false;
                // IsForcedPrint is passed as ValidateReceipt's infrastructure flag. A forced print
                // is therefore only converted, not validated, and its taxNet and taxValue come
                // back null, which skips both fill blocks below.
                captureData = ValidateReceipt(captureDataTags,
                                            IsForcedPrint,
                                            isForSimulator,
                                            listTaxDetails,
                                            lookupForTINFormats,
                                            vfdProperties,
                                            lsCurrDetail,
                                            amountFormat,
                                            isPriceTaxIncluding,
                                            out taxNet,
                                            out taxValue,
                                            out result, out receiptContentsVerificationReceipt, out isAnyTaxValueCapturedForZeroRatedSale);

                if (captureData == null)
                {
                    // For debugging
                    string capturedDataTags = JsonConvert.SerializeObject(captureDataTags);
                    VFDLogger.LogErrorMessage(StringsResource.ErrorDescription + "Invalid Receipt:" + capturedDataTags);

                    // The failure code and verification text are stored as the last error before
                    // returning null.
                    UpdateLastErrorinDB(result, receiptContentsVerificationReceipt);

                    return null;
                }


                // The computed nets replace the receipt's nets only when it has items and no net
                // was captured. For example, taxNet {100, 0, 0, 0, 0, 0, 0, 0} sets
                // Taxes[0].TaxNet to 100 and the other slots to 0. The length check only rules out
                // an empty array, so the validator must return at least eight values.
                if (captureData.InvoiceItems != null
                    && !captureData.IsAnyTaxNetCaptured
                    && taxNet != null
                    && taxNet.Length > 0)
                {
                    captureData.Taxes[0].TaxNet = taxNet[0];
                    captureData.Taxes[1].TaxNet = taxNet[1];
                    captureData.Taxes[2].TaxNet = taxNet[2];
                    captureData.Taxes[3].TaxNet = taxNet[3];
                    captureData.Taxes[4].TaxNet = taxNet[4];
                    captureData.Taxes[5].TaxNet = taxNet[5];
                    captureData.Taxes[6].TaxNet = taxNet[6];
                    captureData.Taxes[7].TaxNet = taxNet[7];
                    // TaxNetWR receives the same computed nets, but only when the flag returned by
                    // the validator is false. Otherwise TaxNetWR keeps whatever the validator
                    // left.
                    if (!isAnyTaxValueCapturedForZeroRatedSale)
                    {
                        captureData.Taxes[0].TaxNetWR = taxNet[0];
                        captureData.Taxes[1].TaxNetWR = taxNet[1];
                        captureData.Taxes[2].TaxNetWR = taxNet[2];
                        captureData.Taxes[3].TaxNetWR = taxNet[3];
                        captureData.Taxes[4].TaxNetWR = taxNet[4];
                        captureData.Taxes[5].TaxNetWR = taxNet[5];
                        captureData.Taxes[6].TaxNetWR = taxNet[6];
                        captureData.Taxes[7].TaxNetWR = taxNet[7];
                    }
                }

                // The same rule applies to tax values: computed values are used only for an
                // itemised receipt with no captured tax value, slot for slot across all eight.
                if (captureData.InvoiceItems != null
                    && !captureData.IsAnyTaxValueCaptured
                    && taxValue != null
                    && taxValue.Length > 0)
                {
                    captureData.Taxes[0].TaxValue = taxValue[0];
                    captureData.Taxes[1].TaxValue = taxValue[1];
                    captureData.Taxes[2].TaxValue = taxValue[2];
                    captureData.Taxes[3].TaxValue = taxValue[3];
                    captureData.Taxes[4].TaxValue = taxValue[4];
                    captureData.Taxes[5].TaxValue = taxValue[5];
                    captureData.Taxes[6].TaxValue = taxValue[6];
                    captureData.Taxes[7].TaxValue = taxValue[7];
                }
            }
            else
            {
                // Infrastructure receipts skip tax lookups, the duplicate check and validation.
                // They go through the plain conversion with result left at 0.
                captureData = ConvertCapturedData(captureDataTags, amountFormat);
            }
            return captureData;
        }


        /// <summary>
        /// Returns PartialRefundWithoutItemsList for every input pair, and neither receipt is
        /// inspected. If an exception were thrown, it would be logged and reported as result -446
        /// with a default-constructed type.
        /// </summary>
        public CreditNoteType GetCreditNoteType(Torvemex.SignProcess.Core.CapturedData InvoiceCaptureData, Torvemex.SignProcess.Core.CapturedData CreditNoteCaptureData, out long result)
        {
            CreditNoteType creditNoteType = new CreditNoteType();
            result = 0;

            try
            {
                #region Credit Note Process
                creditNoteType = CreditNoteType.PartialRefundWithoutItemsList;
                return creditNoteType;
            }
            catch (Exception wEx)
            {
                result = -446;
                VFDLogger.LogErrorMessage(StringsResource.ErrorDescription + wEx.Message);
            }
            #endregion
            return creditNoteType;
        }

        /// <summary>
        /// Picks which signing processor name to use from configuration. Only
        /// IsDeviceConnectedToLocalServer equal to 1 selects the local-server processor; 0, 2 or
        /// any other value selects the default one.
        /// </summary>
        private string GetSignProcessorName(out long result)
        {
            string strSignProcessor = string.Empty;
            result = 0;
            try
            {
                if (DriverConfiguration.Config.IsDeviceConnectedToLocalServer == 1)
                {
                    strSignProcessor = AppConfig.VFDSignProcessorNameLocalServer;
                }
                else
                {
                    strSignProcessor = AppConfig.VFDSignProcessorName;
                }
            }

            catch (Exception wEx)
            {
                VFDLogger.LogErrorMessage(StringsResource.ErrorInitialSettingforFDCConfig);
                VFDLogger.HandleExceptions(wEx);
                result = -7028;
            }
            return strSignProcessor;
        }
        #endregion
    }
}
