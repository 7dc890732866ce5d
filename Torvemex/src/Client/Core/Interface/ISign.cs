/*
 * Declares the receipt signing contract: online signing, offline signing with later authorisation
 * one by one or in a batch, fetching batch upload results, and device queries for the invoice
 * number and date, a cancel command and validation before processing. The methods that reach the
 * service take ProxyProperties and assign Logs through out. The device, offline and validation
 * methods take Logs by ref, so the caller's list variable is passed in and may be added to or
 * replaced.
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDProcess.Core;
using Torvemex.SignProcess.Core;
using Torvemex.VFDProcess.CoreClasses;

namespace Torvemex.Client.Core.Interface
{
    public interface ISign
     {
         SignInvoiceMessageResponse GetSignature(CapturedData objCapturedReceiptData, SignRequestParams objRequestParams, ProxyProperties objProxyProperties, bool IsTest, bool IsSwaMode, out List<LogData> Logs);

         SignInvoiceMessageResponse GetOfflineSignature(CapturedData objCapturedData, OfflineSignProperties objOfflineProp, ref List<LogData> Logs);

         SignInvoiceMessageResponse AuthoriseOfflineSignedReceipt(CapturedData objCapturedData, SignRequestParams objRequestParams, OfflineSignProperties objOfflineProp, ProxyProperties objProxyProperties, out List<LogData> Logs);

         BatchInvoiceSigningResponse AuthoriseOfflineSignedReceiptInBatch(OfflineSignedReceipt[] ReceiptList, SignRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs);

         BatchUploadedInvoiceResponse GetUploadedBatchResponse(SignRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs);

         string GetInvoiceNumFromDevice(SignRequestParams objRequestparams, ref List<LogData> Logs, out long nErr);

         string GetDateFromDevice(SignRequestParams objRequestparams, ref List<LogData> Logs, out long nErr);

         Boolean SendCancelCommandToDevice(SignRequestParams objRequestparams, ref List<LogData> Logs, out long nErr);

		 /// <summary>
		 /// Returns a Boolean and also gives back both an error code and a message text through out
		 /// parameters.
		 /// </summary>
		 Boolean PreProcessingValidation(ValidationParameters InputParameters, ref List<LogData> Logs, out long nError,out string ErrMsg);
     }
}
