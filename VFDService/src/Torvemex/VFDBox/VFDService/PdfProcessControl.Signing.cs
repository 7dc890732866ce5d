/*
 * The sign step of RunStateMachine and the small helpers the other parts call. SignInvoice checks
 * the device's fiscal day, classifies a new receipt's items from the item master, builds the
 * receipt from the captured tags (BuildReceipt), numbers it after the device's last receipt global
 * number (kept in its config, saved back once signed), signs it through the sign plug-in the
 * settings name, with the request parameters of the device master and the settings as
 * UploadPendingReceipts builds them, and leaves the record to save in PreviousSignData. The amount helpers parse captured
 * amount text with the configured amount format; the error helpers turn a code into ErrorMessage
 * and keep the last validation error of the invoice.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Torvemex.Client.SignProcess;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Kernel;
using Torvemex.VFDProcess.Core;
using VFD.DBManager;
using Global = Torvemex.VFDBox.Common.Global;
using SignInvoiceMessageResponse = Torvemex.SignProcess.Core.SignInvoiceMessageResponse;

namespace Torvemex.VFDBox.VFDService
{
    internal sealed partial class PdfProcessControl
    {
        /// <summary>
        /// Returns the plug-in's response, or null with errorCode set when the receipt does not
        /// validate or no sign plug-in is configured. A response the plug-in could not upload
        /// (IsUploaded 0) is reported through isUnsupportedVersion, so that it is kept for the
        /// offline upload.
        /// </summary>
        private SignInvoiceMessageResponse SignInvoice(CapturedDataTags tags, bool isForcedPrint, bool hasExistingHash, VFDMaster vfdMaster,
            InvoiceSignData signatureObj, out bool isUnsupportedVersion, out long errorCode, out Torvemex.SignProcess.Core.CapturedData capturedData)
        {
            isUnsupportedVersion = false;
            capturedData = null;
            // The device's fiscal day must allow the sale; its config keeps the receipt global number.
            VFDConfig vfdConfig = null;
            if (vfdMaster != null && !DatabaseOperations.PreprocessingValidation(vfdMaster, DriverConfiguration.Config.DateFormat, DriverConfiguration.Config.TimeFormat, out vfdConfig, out errorCode))
            {
                return null;
            }
            // A new receipt's items take HSN and tax from the item master; one signed before (an
            // existing hash) takes them from its stored receipt in BuildReceipt's duplicate check.
            Torvemex.SignProcess.Core.CapturedData savedReceipt = null;
            if (hasExistingHash)
            {
                savedReceipt = JsonConvert.DeserializeObject<Torvemex.SignProcess.Core.CapturedData>(signatureObj.SignObj);
            }
            else if (vfdMaster != null && tags.InvoiceItems != null)
            {
                long hsnError;
                List<TaxDetails> taxList = DatabaseOperations.GetTaxList(tags.VendorTINForChecks, tags.InvoiceDate, DriverConfiguration.Config.DateFormat, out hsnError);
                for (int i = 0; i < tags.InvoiceItems.Length; i++)
                {
                    DatabaseOperations.GetItemHSNDetails(tags.VendorTINForChecks, ref tags.InvoiceItems[i], tags.SalesSpecificHSN, taxList, out hsnError);
                }
            }
            bool zeroRatedTaxCaptured;
            capturedData = BuildReceipt(savedReceipt, tags, isForcedPrint, false, vfdMaster, out errorCode, out zeroRatedTaxCaptured);
            if (capturedData == null)
            {
                return null;
            }
            long lastGlobalNo;
            if (vfdConfig != null && long.TryParse(vfdConfig.LastReceiptGlobalNo, out lastGlobalNo))
            {
                capturedData.GC = lastGlobalNo + 1;
                CumulativeNo = capturedData.GC;
            }

            string signProcessor = GetSignProcessorName(out errorCode);
            if (errorCode != 0)
            {
                return null;
            }

            SignRequestParams signRequestParams = new SignRequestParams();
            signRequestParams.ClientVersion = new ManageDownloadManager().GetCurrentVersion();
            signRequestParams.IsPriceTaxincluding = DriverConfiguration.Config.IsPriceTaxIncluding.ToString();
            signRequestParams.LicenseExpiryDate = AppConfig.TrialExpiryDate;
            // A forced print has no device master: the plug-in signs with the settings alone.
            OperationOutputParams outputParams = null;
            if (vfdMaster != null)
            {
                signRequestParams.AuthToken = vfdMaster.AuthToken;
                signRequestParams.VFDSerial = vfdMaster.VFDSerial;
                signRequestParams.ServerKey = vfdMaster.ServerKey;
                signRequestParams.ClientID = vfdMaster.ClientId;
                long paramsError;
                object additionalParams = DatabaseOperations.GetSignRequestAdditionalParams(vfdMaster, new OperationInputParams(), out outputParams, out paramsError);
                if (paramsError == 0)
                {
                    signRequestParams.AddtionalRequestParamerters = additionalParams;
                    // The receipt chains to the previous one of the day.
                    capturedData.PreviousReceiptHash = outputParams.PreviousHash;
                }
            }
            SignObjJson = JsonConvert.SerializeObject(capturedData);

            SetClientInfo(signRequestParams);
            ProxyProperties proxyProperties = ConfiguredProxy();

            List<LogData> logs;
            SignInvoiceMessageResponse response = new Sign(signProcessor).GetSignature(capturedData, signRequestParams, proxyProperties, IsBatchRun, false, out logs);
            if (response != null)
            {
                isUnsupportedVersion = response.IsUploaded == 0;
                if (response.ResponseCode == 0 && vfdConfig != null && capturedData.GC > 0)
                {
                    vfdConfig.LastReceiptGlobalNo = capturedData.GC.ToString();
                    new ManageVFDConfig().SaveVFDConfig(vfdConfig, new List<HSNMaster>());
                }
            }

            // The record ProcessSignResponse stores: this invoice, keeping the Id of a pending row.
            FillSignData(tags, CurrentDocument.IsPdfInput() ? CurrentDocument.AlternatePath() : CurrentDocument.DocumentPath());
            CurrentSignData.Id = PreviousSignData.Id;
            CurrentSignData.isBatchMember = PreviousSignData.isBatchMember;
            CurrentSignData.RectType = tags.ReceiptType;
            CurrentSignData.SaleType = tags.SaleType;
            CurrentSignData.FiscalDay = outputParams != null ? outputParams.CurrentFiscalDay : 0;
            PreviousSignData = CurrentSignData;
            return response;
        }

        private void SetErrorFromCode(long code, string detail)
        {
            ErrorMessage = Global.GetValueofError(code) + detail;
            if (CurrentDocument.IsPdfInput())
            {
                ErrorMessage = FormatSignError(ErrorMessage, code);
            }
        }

        private bool ValidationRoutines(string amount, int amountFormat, out decimal value)
        {
            return Torvemex.VFDBox.Kernel.Common.ParseDecimal(amount, amountFormat, out value);
        }

        private bool ConvertIntoAmountSign(string amount, int amountFormat, out decimal value)
        {
            return Torvemex.VFDBox.Kernel.Common.ParseDecimal(amount, amountFormat, out value);
        }

        /// <summary>
        /// The discount with the configured amount format; isPriceTaxIncluding gives the price mode
        /// of the settings.
        /// </summary>
        private bool ConvertIntoAmountSign(string amount, out decimal value, out bool isPriceTaxIncluding)
        {
            isPriceTaxIncluding = DriverConfiguration.Config.IsPriceTaxIncluding == 1;
            return ConvertIntoAmountSign(amount, DriverConfiguration.Config.AmountFormat, out value);
        }

        /// <summary>
        /// Blank text gives 0; other text is parsed with the amount format and rounded to decimals.
        /// </summary>
        private bool ParseNullableDecimals(string amount, int decimals, out decimal value)
        {
            value = 0;
            if (string.IsNullOrWhiteSpace(amount))
            {
                return true;
            }
            bool parsed = ConvertIntoAmountSign(amount, DriverConfiguration.Config.AmountFormat, out value);
            value = decimal.Round(value, decimals);
            return parsed;
        }

        private VFDMaster GetVfdMaster(string businessTin, out long errorCode)
        {
            return new ManageVFDMaster().GetVFDDetails(businessTin, out errorCode);
        }

        /// <summary>
        /// Stores the validation error against the invoice number in the vendor's database and logs
        /// the verification text.
        /// </summary>
        private void UpdateLastErrorinDB(long result, string verificationText)
        {
            VFDLogger.LogErrorMessage(Global.GetValueofError(result) + " " + verificationText);
            if (DataAccess != null && CurrentDocument != null && CurrentDocument.CapturedTags() != null)
            {
                DataAccess.SetResponse((int)result, CurrentDocument.CapturedTags().InvoiceNumber);
            }
        }
    }
}
