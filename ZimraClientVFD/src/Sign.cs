/*
 * The ZIMRA sign plug-in, loaded by the Torvemex Sign facade under the name the settings give for the
 * ZIMRA line. The native library signs the receipt with the device's private key (hash chained to
 * PreviousReceiptHash, signature, QR text) and submits it to the fiscal server; the reply gives
 * hash, signature, QR text and the server's receipt id. A receipt signed but not submitted (the
 * server could not be reached) comes back signed with IsUploaded 0, to be authorised later by
 * AuthoriseOfflineSignedReceipt. PreProcessingValidation turns the fiscal day's state into the
 * FISCAL_DAY_* errors. Batch upload and the device queries are not ZIMRA jobs.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Torvemex.Client.Core.Interface;
using Torvemex.Client.VFD;
using Torvemex.SignProcess.Core;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;

namespace Torvemex.Client.SignProcess
{
    public class Sign : ISign
    {
        public Sign()
        {
        }

        public SignInvoiceMessageResponse GetSignature(CapturedData objCapturedReceiptData, SignRequestParams objRequestParams, ProxyProperties objProxyProperties, bool IsTest, bool IsSwaMode, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            SignInvoiceMessageResponse objResponse = SignAndSubmit(RequestType.SIGN_REQUEST, objCapturedReceiptData, objRequestParams, Logs);
            objResponse.bIsTestMode = IsTest;
            return objResponse;
        }

        public SignInvoiceMessageResponse AuthoriseOfflineSignedReceipt(CapturedData objCapturedData, SignRequestParams objRequestParams, OfflineSignProperties objOfflineProp, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            return SignAndSubmit(RequestType.UPLOAD_RECEIPT, objCapturedData, objRequestParams, Logs);
        }

        /// <summary>
        /// The receipt goes with the device parameters; ResponseData is the server's
        /// ZimraVerifyOfflineSignedReceiptResponse.
        /// </summary>
        private static SignInvoiceMessageResponse SignAndSubmit(RequestType Type, CapturedData objCapturedData, SignRequestParams objRequestParams, List<LogData> Logs)
        {
            SignInvoiceMessageResponse objResponse = new SignInvoiceMessageResponse();
            JObject request = ZimraRequest.Parameters(objRequestParams.AddtionalRequestParamerters);
            request["Receipt"] = JObject.FromObject(objCapturedData);
            long nErr;
            string ErrMessage;
            JObject Reply;
            ZimraVerifyOfflineSignedReceiptResponse objData = ZimraRequest.Send<ZimraVerifyOfflineSignedReceiptResponse>(Type, request, Logs, out nErr, out ErrMessage, out Reply);
            objResponse.InvoiceNum = objCapturedData.InvoiceNumber;
            objResponse.ResponseCode = nErr;
            objResponse.ErrMessage = ErrMessage;
            if (Reply == null || Reply["Hash"] == null)
                return objResponse;
            bool IsOffline = objData.ErrorCode == "WRAP01";
            if (nErr == 0 || IsOffline)
            {
                objResponse.ResponseCode = 0;
                objResponse.Hash = (string)Reply["Hash"];
                objResponse.SigNatureString = (string)Reply["Signature"];
                objResponse.QrURL = (string)Reply["QrData"];
                objResponse.IsUploaded = IsOffline ? 0 : 1;
                objResponse.ReceiptId = IsOffline ? null : objData.ReceiptID.ToString();
                objResponse.ResponseData = objData;
            }
            return objResponse;
        }

        /// <summary>
        /// True while the day is open and before its closing time, with a date format that has
        /// the time; otherwise the FISCAL_DAY_* code of the day's state.
        /// </summary>
        public bool PreProcessingValidation(ValidationParameters InputParameters, ref List<LogData> Logs, out long nError, out string ErrMsg)
        {
            switch ((ZimraCurrentDayStatus)InputParameters.DayStatus)
            {
                case ZimraCurrentDayStatus.OPEN:
                    nError = InputParameters.CurrentFiscalClosingTime < DateTime.Now ? (long)VFDProcessorError.CURRENT_FISCAL_DAY_MAX_HOURS_EXHAUSTED
                        : (InputParameters.InvoiceDateTimeFormat ?? "").IndexOf("h", StringComparison.OrdinalIgnoreCase) < 0 ? (long)VFDProcessorError.SELECTED_DATE_FORMAT_DOES_NOT_HAVE_TIME_INFORMATION : 0;
                    break;
                case ZimraCurrentDayStatus.CLOSE_FAILED:
                    nError = (long)VFDProcessorError.FISCAL_DAY_CLOSED_FAILED;
                    break;
                case ZimraCurrentDayStatus.CLOSE_INITIATED:
                    nError = (long)VFDProcessorError.FISCAL_DAY_CLOSED_INITALIZE;
                    break;
                case ZimraCurrentDayStatus.VAT_DISABLE_DETECTED:
                    nError = (long)VFDProcessorError.FISCAL_DAY_VAT_DISABLE;
                    break;
                case ZimraCurrentDayStatus.VAT_ENABLE_DETECTED:
                    nError = (long)VFDProcessorError.FISCAL_DAY_VAT_ENABLE;
                    break;
                case ZimraCurrentDayStatus.NEVER_INITIATED:
                    nError = (long)VFDProcessorError.FISCAL_DAY_NEVER_INITIATED;
                    break;
                default:
                    nError = (long)VFDProcessorError.FISCAL_DAY_IS_NOT_IN_OPEN_MODE;
                    break;
            }
            ErrMsg = nError == 0 ? string.Empty : ((VFDProcessorError)nError).ToString();
            return nError == 0;
        }

        public SignInvoiceMessageResponse GetOfflineSignature(CapturedData objCapturedData, OfflineSignProperties objOfflineProp, ref List<LogData> Logs)
        {
            throw new NotSupportedException();
        }

        public BatchInvoiceSigningResponse AuthoriseOfflineSignedReceiptInBatch(OfflineSignedReceipt[] ReceiptList, SignRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            throw new NotSupportedException();
        }

        public BatchUploadedInvoiceResponse GetUploadedBatchResponse(SignRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            throw new NotSupportedException();
        }

        public string GetInvoiceNumFromDevice(SignRequestParams objRequestparams, ref List<LogData> Logs, out long nErr)
        {
            throw new NotSupportedException();
        }

        public string GetDateFromDevice(SignRequestParams objRequestparams, ref List<LogData> Logs, out long nErr)
        {
            throw new NotSupportedException();
        }

        public bool SendCancelCommandToDevice(SignRequestParams objRequestparams, ref List<LogData> Logs, out long nErr)
        {
            throw new NotSupportedException();
        }
    }
}
