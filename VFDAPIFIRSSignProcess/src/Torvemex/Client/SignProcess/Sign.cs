/*
 * Signs an invoice with the tax service in up to three requests that share one log list. GetQRIRN
 * first fetches an IRN, then a QR code built from that IRN. When the customer has a tax number,
 * PrepareRequestParameters builds the full invoice body and FIRSSendRequest posts it with auth
 * headers through SendRequest. AuthoriseOfflineSignedReceipt skips the first two requests and
 * reuses a hash and QR code made offline. Every step reports through a long code: the success
 * constant means continue, and any other value, from the server or from this class's negative
 * enum, ends the flow and is copied into the response.
 */
using Torvemex.SignProcess.Core;
using System;
using System.Collections.Generic;
using Torvemex.VFDProcess.Core;
using System.Text;
using Newtonsoft.Json;
using VFDAPIFIRSSignProcess;
using ReferenceDetails = VFDAPIFIRSSignProcess.ReferenceDetails;

namespace Torvemex.Client.SignProcess
{
    /// <summary>
    /// Implements ISign for the online tax service. Only online signing, offline authorisation and
    /// pre-validation do work; the device, offline-signing and batch members throw
    /// NotSupportedException.
    /// </summary>
    public class Sign : Core.Interface.ISign
    {

        #region enums
        /// <summary>
        /// Local failure codes, all negative in the -909100 to -909109 block. Where a step can fail
        /// for either kind of request, the IRN or QR variant is picked by the request type.
        /// </summary>
        public enum VFDFIRSSignAPIErrors
        {
            FAILED_TO_CREATE_SIGN_REQUEST = -909100,
            EXCEPTION_OCCURRED_DURING_API_SIGN_PROCESS = -909101,
            EXCEPTION_OCCURRED_WHILE_PREPARING_SIGN_REQ_OBJ = -909102,
            EXCEPTION_WHILE_ATTEMPTING_TO_SEND_SERVER_REQUEST = -909103,
            NULL_OR_EMPTY_RESPONSE_FOR_IRN_REQUEST = -909104,
            NULL_OR_EMPTY_IRN_RECEIVED = -909105,
            EXCEPTION_OCCURRED_WHILE_GENERATING_IRN = -909106,
            NULL_OR_EMPTY_RESPONSE_FOR_QR_REQUEST = -909107,
            NULL_OR_EMPTY_QR_RECEIVED = -909108,
            EXCEPTION_OCCURRED_WHILE_GENERATING_QR = -909109
        }
        #endregion
        /// <summary>
        /// Posts one already serialised IRN or QR request and returns the IRN or QR code string. On
        /// any failure it returns an empty string, with the reason in nErr and errMsg. Any request
        /// type other than GENERATE_IRN is handled as a QR request, both for the inner type that is
        /// read and for the error codes used.
        /// </summary>
        public string GetQRIRN(byte[] objectData, FIRSReqType objRequestType, ref List<LogData> Logs, out long nErr, out string errMsg)
        {
            string Result = string.Empty;
            nErr = VFDProcessConstants.SUCCESS_CODE;
            errMsg = string.Empty;
            try
            {
                // A transport failure keeps the wrapper's code in nErr, leaves errMsg empty and
                // falls through to return the empty result.
                string sResponse = FIRSWrapperHandler.SendRequest(objectData, objRequestType, ref Logs, out nErr);
                if (nErr == VFDProcessConstants.SUCCESS_CODE)
                {
                    if (string.IsNullOrEmpty(sResponse))
                    {
                        // An empty body with a success code still counts as a failure, with the
                        // code chosen by request type.
                        if (objRequestType == FIRSReqType.GENERATE_IRN)
                        {
                            nErr = (long)VFDFIRSSignAPIErrors.NULL_OR_EMPTY_RESPONSE_FOR_IRN_REQUEST;
                        }
                        else
                        {
                            nErr = (long)VFDFIRSSignAPIErrors.NULL_OR_EMPTY_RESPONSE_FOR_QR_REQUEST;
                        }
                        return Result;
                    }

                    // The reply is an envelope with errorCode and messages at the top and the
                    // payload in responseData. That payload is turned back into text and
                    // deserialised a second time into the type that matches the request.
                    var objResponseData = Global.Deserialize<GeneralResponseJson>(sResponse);
                    if (objResponseData.errorCode == VFDProcessConstants.SUCCESS_CODE)
                    {
                        if (objRequestType == FIRSReqType.GENERATE_IRN)
                        {
                            var objResult = Global.Deserialize<IRNResponse>(objResponseData.responseData.ToString());
                            if (objResult != null)
                            {
                                if (string.IsNullOrEmpty(objResult.irn))
                                {
                                    nErr = (long)VFDFIRSSignAPIErrors.NULL_OR_EMPTY_IRN_RECEIVED;
                                    return Result;
                                }
                                else
                                {
                                    Result = objResult.irn;
                                }
                            }
                        }
                        else
                        {
                            var objResult = Global.Deserialize<QRResponse>(objResponseData.responseData.ToString());
                            if (objResult != null)
                            {
                                if (string.IsNullOrEmpty(objResult.qr_code))
                                {
                                    nErr = (long)VFDFIRSSignAPIErrors.NULL_OR_EMPTY_QR_RECEIVED;
                                    return Result;
                                }
                                else
                                {
                                    Result = objResult.qr_code;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A server-side error code is passed through unchanged, and its messages
                        // are joined. For example, errorMsg "Invalid TIN" with exceptionMsg
                        // "timeout" gives "Invalid TIN Exception timeout".
                        nErr = objResponseData.errorCode;
                        errMsg = objResponseData.errorMsg;
                        if (!string.IsNullOrEmpty(objResponseData.exceptionMsg))
                        {
                            errMsg += " Exception " + objResponseData.exceptionMsg;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception thrown in this method maps to the IRN or QR exception code by
                // request type, with the exception text as errMsg.
                if (objRequestType == FIRSReqType.GENERATE_IRN)
                {
                    nErr = (long)VFDFIRSSignAPIErrors.EXCEPTION_OCCURRED_WHILE_GENERATING_IRN;
                }
                else
                {
                    nErr = (long)VFDFIRSSignAPIErrors.EXCEPTION_OCCURRED_WHILE_GENERATING_QR;
                }
                errMsg = ex.Message;
            }
            return Result;
        }

        /*
         * Function
         *     GetSignature
         *
         * Description
         *     This routine requests an IRN and a QR code for the invoice.
         *     When the invoice has a customer with a TIN, the invoice
         *     details are also sent to the server for validation and
         *     signing
         *
         * Returns
         *     SignInvoiceMessageResponse holding the signing result
         *
         */
        public SignInvoiceMessageResponse GetSignature(CapturedData objCapturedReceiptData,
                                                                                    SignRequestParams objRequestParams,
                                                                                    ProxyProperties objProxyProperties,
                                                                                    bool IsTest,
                                                                                    bool IsSwaMode,
                                                                                    out List<LogData> Logs)
        {
            SignInvoiceMessageResponse objResult = new SignInvoiceMessageResponse();
            // Logs is created here and passed by reference through every helper, so every step
            // appends to the one list the caller receives.
            Logs = new List<LogData>();
            try
            {
                long nCode = VFDProcessConstants.SUCCESS_CODE;
                string sResponse = string.Empty;

                var sResult = new GeneralResponseJson();
                bool invoiceTypeNonB2c = false;
                // The IRN request identifies the invoice by service id, invoice number and invoice
                // date, formatted with the shared date format.
                IRNRequest objIRNReq = new IRNRequest()
                {
                    merchant_service_id = objRequestParams.ServiceId,
                    invoice_date = objCapturedReceiptData.InvoiceDate.ToString(VFDProcessConstants.INVOICE_DATE_FORMAT),
                    invoice_number = objCapturedReceiptData.InvoiceNumber
                };

                byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(objIRNReq));

                // The IRN must come first because its value goes into the QR request below and
                // later into the sign request. sResponse is reused to receive the error text.
                string sResponseResult = GetQRIRN(data, FIRSReqType.GENERATE_IRN, ref Logs, out nCode, out sResponse);
                if (nCode != VFDProcessConstants.SUCCESS_CODE)
                {
                    objResult.ResponseCode = nCode;
                    objResult.ErrMessage = "Failed to generate IRN " + sResponse;
                    return objResult;
                }
                //QR Generation
                QrRequest objQrReq = new QrRequest()
                {
                    irn = sResponseResult,
                    certificate = objRequestParams.Certificate,
                    public_key = objRequestParams.PublicKey
                };
                // The QR request carries the IRN just issued together with the caller's
                // certificate and public key.
                data = Global.Serialize(objQrReq);

                string qrResponseResult = GetQRIRN(data, FIRSReqType.GENERATE_QR, ref Logs, out nCode, out sResponse);
                if (nCode != VFDProcessConstants.SUCCESS_CODE)
                {
                    objResult.ResponseCode = nCode;
                    objResult.ErrMessage = "Failed to generate QR " + sResponse;
                    return objResult;
                }
                // Signing ends after the QR step when there is no customer, or when the customer's
                // TIN is empty. The IRN then serves as receipt number, signature and hash, and the
                // result is marked NOT_UPLOADED because no invoice body is sent. The branch below
                // therefore always has a customer with a TIN.
                if (objCapturedReceiptData.Customer == null || string.IsNullOrEmpty(objCapturedReceiptData.Customer.TIN))
                {
                    objResult.Success = VFDProcessConstants.SUCCESS;
                    objResult.bIsDuplicateSign = false;
                    objResult.bIsTestMode = false;
                    objResult.bSendEj = false;
                    objResult.ResponseCode = VFDProcessConstants.SUCCESS_CODE;
                    objResult.IsUploaded = VFDProcessConstants.NOT_UPLOADED;
                    objResult.CumulativeInvoiceNo = 0;
                    objResult.UniqueReceiptNumber = sResponseResult;
                    objResult.SigNatureString = sResponseResult;
                    objResult.Hash = sResponseResult;
                    objResult.InvoiceNum = objCapturedReceiptData.InvoiceNumber;
                    // RxDateTime is the local clock at this moment, not the invoice date.
                    objResult.RxDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    objResult.QrURL = qrResponseResult;
                    objResult.WarningMessage = string.Empty;
                    objResult.ReceiptStatus = (int)ReceiptStatus.RECEIPT_FISCALIZED;
                    objResult.WarningCode = 0;
                    return objResult;
                }
                else
                {


                    // The customer is non-null here, so invoiceTypeNonB2c comes back true and
                    // invoice_kind is either the transaction type or the VAT default.
                    SignRequestJson objReqwithData = PrepareRequestParameters(objCapturedReceiptData, objRequestParams,
                                                                                        ref Logs, out nCode, out invoiceTypeNonB2c);
                    if (nCode == VFDProcessConstants.SUCCESS_CODE)
                    {
                        if (objReqwithData != null)
                        {
                            // The invoice body carries the IRN and QR code obtained in the two
                            // steps above.
                            objReqwithData.irn = sResponseResult;
                            objReqwithData.qr = qrResponseResult;

                            // nCode here holds only the transport result, either a nonzero HTTP
                            // status or a local exception code. The server's own verdict is
                            // checked separately in sResult.errorCode.
                            sResult = FIRSSendRequest(objReqwithData, objRequestParams, objProxyProperties, ref Logs, out nCode);
                            if (nCode == VFDProcessConstants.SUCCESS_CODE)
                            {
                                if (sResult.errorCode == VFDProcessConstants.SUCCESS_CODE)
                                {
                                    // On success the IRN and QR code from the server payload
                                    // replace the ones from the earlier steps, and the upload
                                    // status becomes UPLOADED_TO_IRS.
                                    var objSignData = Global.Deserialize<SignResponseData>(sResult.responseData.ToString());
                                    objResult.Success = VFDProcessConstants.SUCCESS;
                                    objResult.bIsDuplicateSign = objSignData.is_duplicate;
                                    objResult.bIsTestMode = false;
                                    objResult.bSendEj = false;
                                    objResult.ResponseCode = VFDProcessConstants.SUCCESS_CODE;
                                    objResult.IsUploaded = VFDProcessConstants.UPLOADED_TO_IRS;
                                    objResult.CumulativeInvoiceNo = 0;
                                    objResult.UniqueReceiptNumber = objSignData.irn ;
                                    objResult.SigNatureString = objSignData.irn;
                                    objResult.Hash = objSignData.irn;
                                    objResult.InvoiceNum = objCapturedReceiptData.InvoiceNumber;
                                    objResult.RxDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                    objResult.QrURL = objSignData.qr_code;
                                    objResult.WarningMessage = objSignData.warning;
                                    objResult.ReceiptStatus = objSignData.receipt_status;
                                    objResult.WarningCode = objSignData.warning_code;
                                }
                                else
                                {
                                    // A server rejection keeps the server's code and message, and
                                    // Success is not set.
                                    objResult.ResponseCode = sResult.errorCode;
                                    objResult.ResponseCodeText = sResult.errorMsg;
                                }
                            }
                            else
                            {
                                objResult.ResponseCode = nCode;
                            }
                        }
                        else
                        {
                            objResult.ResponseCode = (long)VFDFIRSSignAPIErrors.FAILED_TO_CREATE_SIGN_REQUEST;
                            return objResult;
                        }
                    }
                    else
                    {
                        objResult.ResponseCode = nCode;
                    }
                }
            }
            catch (Exception ee)
            {
                // Any exception, including one from reading the server payload, ends with the
                // generic API sign code. Only the message text is logged.
                Logs.Add(new LogData(LogLevel.ERROR_LOG, "Exception occurred during signing process: \n" + ee.Message));
                objResult.ResponseCode = (long)VFDFIRSSignAPIErrors.EXCEPTION_OCCURRED_DURING_API_SIGN_PROCESS;
            }
            return objResult;
        }

        /// <summary>
        /// Authorises a receipt already signed offline by sending a single sign request, with no
        /// IRN or QR request. Unlike GetSignature there is no TIN check, so a receipt without a
        /// customer goes out with invoice_kind B2C.
        /// </summary>
        public SignInvoiceMessageResponse AuthoriseOfflineSignedReceipt(CapturedData objCapturedReceiptData,
                                                                                                        SignRequestParams objRequestParams,
                                                                                                        OfflineSignProperties objOfflineProp,
                                                                                                        ProxyProperties objProxyProperties,
                                                                                                        out List<LogData> Logs)
        {
            SignInvoiceMessageResponse objResult = new SignInvoiceMessageResponse();
            Logs = new List<LogData>();
            try
            {
                long nCode = VFDProcessConstants.SUCCESS_CODE;

                var sResult = new GeneralResponseJson();

                bool invoiceTypeNonB2c = false;
                SignRequestJson objReqwithData = PrepareRequestParameters(objCapturedReceiptData, objRequestParams,
                                                                                    ref Logs, out nCode, out invoiceTypeNonB2c);

                if (nCode == VFDProcessConstants.SUCCESS_CODE)
                {
                    if (objReqwithData != null)
                    {
                        // The offline hash and QR code fill the irn and qr fields that
                        // GetSignature fills from its IRN and QR steps.
                        objReqwithData.irn = objOfflineProp.Hash;
                        objReqwithData.qr = objOfflineProp.QRC;

                        sResult = FIRSSendRequest(objReqwithData, objRequestParams, objProxyProperties, ref Logs, out nCode);
                        if (nCode == VFDProcessConstants.SUCCESS_CODE)
                        {
                            if (sResult.errorCode == VFDProcessConstants.SUCCESS_CODE)
                            {
                                var data = Global.Deserialize<SignResponseData>(sResult.responseData.ToString());
                                objResult.Success = VFDProcessConstants.SUCCESS;
                                objResult.bIsDuplicateSign = data.is_duplicate;
                                objResult.bIsTestMode = false;
                                objResult.bSendEj = false;
                                objResult.ResponseCode = VFDProcessConstants.SUCCESS_CODE;
                                objResult.IsUploaded = VFDProcessConstants.UPLOADED_TO_IRS;
                                objResult.CumulativeInvoiceNo = 0;
                                // The reported identifiers are the offline ones, not those in the
                                // server payload. Only the duplicate flag, warning and receipt
                                // status come from the server.
                                objResult.UniqueReceiptNumber = objOfflineProp.Hash;
                                objResult.SigNatureString = objOfflineProp.Hash;
                                objResult.Hash = objOfflineProp.Hash;
                                objResult.InvoiceNum = objCapturedReceiptData.InvoiceNumber;
                                objResult.RxDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                objResult.QrURL = objOfflineProp.QRC;
                                objResult.WarningMessage = data.warning;
                                objResult.ReceiptStatus = data.receipt_status;
                                objResult.WarningCode = data.warning_code;
                            }
                            else
                            {
                                objResult.ResponseCode = sResult.errorCode;
                                objResult.ResponseCodeText = sResult.errorMsg;

                                // This one server code also flags that the caller must update the
                                // stored receipt status; other rejections only copy the code and
                                // message.
                                if (sResult.errorCode == (long)VFDProcessConstants.IRNErrorConstants.IRN_ALREADY_EXISTS_FOR_ANOTHER_INVOICE)
                                {
                                    objResult.IsReceiptStatusRequiredToBeUpdated = true;
                                }
                            }
                        }
                        else
                        {
                            // A transport failure or local exception code from FIRSSendRequest is
                            // returned as is.
                            objResult.ResponseCode = nCode;
                        }
                    }
                    else
                    {
                        objResult.ResponseCode = (long)VFDFIRSSignAPIErrors.FAILED_TO_CREATE_SIGN_REQUEST;
                        return objResult;
                    }
                }
                else
                {
                    objResult.ResponseCode = nCode;
                }
            }
            catch (Exception ee)
            {
                Logs.Add(new LogData(LogLevel.ERROR_LOG, "Exception occurred during signing process: \n" + ee.Message));
                objResult.ResponseCode = (long)VFDFIRSSignAPIErrors.EXCEPTION_OCCURRED_DURING_API_SIGN_PROCESS;
            }
            return objResult;
        }

        /// <summary>
        /// Builds the sign request object from the captured receipt data
        /// </summary>
        /// <param name="objCapturedReceiptData"> 
        /// captured receipt data upon which the request is built 
        /// </param>
        /// <param name="objRequestParams"> single request 
        /// </param>
        /// <param name="Logs"> collects error messages
        /// </param>
        /// <param name="nErr"> output indicating the request was prepared successfully or not
        /// </param>
        /// <param name="invoiceTypeNonB2c">set when the invoice has a customer</param>
        /// <returns>the prepared request, or null on failure</returns>
        private SignRequestJson PrepareRequestParameters(CapturedData objCapturedReceiptData,
                                                        SignRequestParams objRequestParams,
                                                        ref List<LogData> Logs,
                                                        out long nErr, out bool invoiceTypeNonB2c)
        {
            nErr = VFDProcessConstants.SUCCESS_CODE;
            invoiceTypeNonB2c = false;
            try
            {
                // date comes from the invoice, but time is the local clock when the request is
                // built. An invoice dated yesterday and sent at 09:15 today carries yesterday's
                // date and 09:15. receipt_type is the numeric value of the mapped document type.
                SignRequestJson objReqwithData = new SignRequestJson()
                {
                    receipt_number = objCapturedReceiptData.InvoiceNumber,
                    receipt_type = (int)ConvertSignReceiptType(objCapturedReceiptData.ReceiptType),
                    currency = objCapturedReceiptData.Currency,
                    date = objCapturedReceiptData.InvoiceDate.ToString(VFDProcessConstants.INVOICE_DATE_FORMAT),
                    time = DateTime.Now.ToString(VFDProcessConstants.INVOICE_TIME_FORMAT),
                    vendor_tin = objCapturedReceiptData.VendorTIN,
                };

                // Any customer object makes this a business invoice, even one with an empty TIN.
                // invoice_kind then defaults to VAT INVOICE when TransactionType is empty;
                // otherwise TransactionType is sent verbatim.
                if (objCapturedReceiptData.Customer != null)
                {
                    invoiceTypeNonB2c = true;
                    objReqwithData.accounting_customer_party = new AccountingCustomerParty()
                    {
                        party_name = objCapturedReceiptData.Customer.Name,
                        tin = objCapturedReceiptData.Customer.TIN,
                        email = objCapturedReceiptData.Customer.Email,
                        telephone = objCapturedReceiptData.Customer.PhoneNo,
                        business_description = objCapturedReceiptData.Customer.BusinessDesription,
                        postal_zone = objCapturedReceiptData.Customer.PostalZone,
                        country = objCapturedReceiptData.Customer.Country,
                        state_code = objCapturedReceiptData.Customer.StateCode,
                        govt_code = objCapturedReceiptData.Customer.GovtCode
                    };
                    
                    //B2B
                    if (string.IsNullOrEmpty(objCapturedReceiptData.TransactionType))
                    {
                        objReqwithData.invoice_kind = "VAT INVOICE";//default value
                    }
                    else
                    {
                        objReqwithData.invoice_kind = objCapturedReceiptData.TransactionType;
                    }
                }
                else
                {
                    //B2C
                    objReqwithData.invoice_kind = "B2C";
                }


                // reference_details is created only when at least one referenced invoice exists;
                // otherwise it stays unset. Each entry copies the referenced IRN and issue date in
                // order.
                if (objCapturedReceiptData.RefInvoiceDetails != null && objCapturedReceiptData.RefInvoiceDetails.Length > (int)VFDProcessConstants.DataLength.ZERO)
                {
                    objReqwithData.reference_details = new List<ReferenceDetails>();
                    for (int index = 0; index < objCapturedReceiptData.RefInvoiceDetails.Length; index++)
                    {
                        objReqwithData.reference_details.Add(new ReferenceDetails()
                        {
                            irn = objCapturedReceiptData.RefInvoiceDetails[index].IRN,
                            issue_date = objCapturedReceiptData.RefInvoiceDetails[index].IssueDate
                        });
                    }
                }
                //items added in loop
                objReqwithData.items = new List<Items>(objCapturedReceiptData.InvoiceItems.Length);
                // InvoiceItems and Taxes are read without null checks, so a null array throws and
                // is reported through the catch below.
                foreach (InvoiceItemData item in objCapturedReceiptData.InvoiceItems)
                {

                    // A zero unit price is derived from line amount over quantity and written back
                    // into the caller's item, so the captured data changes too. For example,
                    // amount 30 with quantity 4 gives 7.5. With a zero quantity this step throws,
                    // and the request ends in the catch.
                    if (item.ItemPrice == VFDProcessConstants.decimalZero)
                    {
                        item.ItemPrice = (decimal)(item.Amount / item.ItemQuantity);
                    }
                    // item_identification falls back to the description when ItemCode is null or
                    // empty. The description also fills both item_name and item_desc.
                    objReqwithData.items.Add(new Items()
                    {
                        hsn_code = item.HSN,
                        is_service = item.IsService,
                        product_category = item.ProductCategory,
                        invoiced_quantity = item.ItemQuantity,
                        item_name = item.ItemDesc,
                        item_desc = item.ItemDesc,
                        item_identification = item.ItemCode == null || item.ItemCode.Length == 0 ? item.ItemDesc : item.ItemCode, //for now sending ItemDesc as identifier
                        item_price = item.ItemPrice,
                        discount_rate = item.DiscoutPercentage,
                        discount_amount = item.PerItemDiscount,
                        fee_rate = item.FeePercentage,
                        fee_amount = item.FeeAmount,
                        tax_code = item.ItemTaxType,
                        tax_percent = item.ItemTaxRate,
                        item_amount_total = item.Amount,
                        uom = item.ItemUnitOfMeasurement
                    });
                }
                //taxes
                objReqwithData.taxes = new List<Tax>();
                foreach (TaxData tax in objCapturedReceiptData.Taxes)
                {
                    // Only tax groups with a positive net amount are sent; groups with a zero or
                    // negative net are dropped.
                    if (tax.TaxNet > VFDProcessConstants.decimalZero)
                    {
                        objReqwithData.taxes.Add(new Tax()
                        {
                            tax_code = tax.TaxCode,
                            tax_percent = tax.TaxPercent,
                            tax_net = tax.TaxNet,
                            tax_value = tax.TaxValue
                        });
                    }
                }
                //subtotal,discount and total
                objReqwithData.subtotal = objCapturedReceiptData.SubTotal;
                // Subtotal, discount, total and fee are copied from the captured data as they are,
                // not recomputed from the items or taxes.
                objReqwithData.subtotal_discount = objCapturedReceiptData.Discount;
                objReqwithData.total = objCapturedReceiptData.Total;
                objReqwithData.subtotal_fee = objCapturedReceiptData.FeeAmount;
                return objReqwithData;
            }
            catch (Exception ex)
            {
                // Any exception yields a null request together with this code, which the callers
                // check before using the result.
                nErr = (long)VFDFIRSSignAPIErrors.EXCEPTION_OCCURRED_WHILE_PREPARING_SIGN_REQ_OBJ;
                Logs.Add(new LogData(LogLevel.ERROR_LOG, "Exception occurred while preparing sign request object: \n" + ex.Message));
                return null;
            }
        }
        /// <summary>
        /// Maps the receipt kind to the document type sent as receipt_type. Any kind other than
        /// invoice, credit note or debit note becomes DOC_TYPE_NONE.
        /// </summary>
        private FIRSDocType ConvertSignReceiptType(ReceiptIdentifier receiptType)
        {
            FIRSDocType sReceiptType = FIRSDocType.DOC_TYPE_NONE;

            switch (receiptType)
            {
                case ReceiptIdentifier.INVOICE:
                    sReceiptType = FIRSDocType.DOC_TYPE_INVOICE;
                    break;
                case ReceiptIdentifier.CREDIT_NOTE:
                    sReceiptType = FIRSDocType.DOC_TYPE_CREDIT_NOTE;
                    break;
                case ReceiptIdentifier.DEBIT_NOTE:
                    sReceiptType = FIRSDocType.DOC_TYPE_DEBIT_NOTE;
                    break;
            }

            return sReceiptType;
        }

        /// <summary>
        /// Posts the sign request to the sign endpoint and returns the response envelope. A nonzero
        /// rHttpStatusCode is copied into nErr as the failure, and zero counts as success. With a
        /// zero status and an empty body, the returned envelope is null while nErr stays at
        /// success.
        /// </summary>
        private GeneralResponseJson FIRSSendRequest(SignRequestJson objReqwithData,
                                                    SignRequestParams objRequestParams,
                                                    ProxyProperties objProxyProperties,
                                                    ref List<LogData> Logs,
                                                    out long nErr)
        {
            nErr = VFDProcessConstants.SUCCESS_CODE;
            try
            {
                int rHttpStatusCode = 0;
                GeneralResponseJson sResult = null;

                Dictionary<string, string> requestMethodHeaders = new Dictionary<string, string>();
                // The authorisation key and client id come from the request parameters. The
                // licence-expiry header always gets a fixed default constant, while the real
                // expiry date travels separately as a SendRequest argument.
                requestMethodHeaders.Add(VFDProcessConstants.FIRS_AUTHORIZATION_HEADER_KEY, objRequestParams.AuthKey);
                requestMethodHeaders.Add(VFDProcessConstants.FIRS_CLIENT_ID_HEADER_KEY, objRequestParams.ClientID);
                requestMethodHeaders.Add(VFDProcessConstants.FIRS_LICENSE_EXPIRY_DATE_HEADER_KEY, VFDProcessConstants.FIRS_LICENSE_EXPIRY_DATE_DEFAULT_VALUE);


                byte[] dataToSendLive = Global.Serialize(objReqwithData);
                byte[] sResponse = SendRequest(VFDProcessConstants.FIRS_BASEURL,
                                                VFDProcessConstants.FIRS_ENDPOINT_SIGN,
                                                dataToSendLive,
                                                VFDProcessConstants.CONTENT_TYPE_JSON,
                                                requestMethodHeaders, null,
                                                VFDProcessConstants.POST_REQUEST_METHOD,
                                                out rHttpStatusCode,
                                                objRequestParams.IsRequestAllowedAfterTrialExpiry,
                                                objRequestParams.LicenseExpiryDate, objProxyProperties, ref Logs);

                // Only a zero status is treated as a delivered reply worth deserialising.
                if (rHttpStatusCode == 0)
                {
                    if (sResponse != null && sResponse.Length > 0)
                    {
                        sResult = Global.Deserialize<GeneralResponseJson>(sResponse);
                    }
                }
                else
                {
                    nErr = rHttpStatusCode;
                }

                return sResult;
            }
            catch (Exception ee)
            {
                // Exceptions here, such as from serialising or deserialising, return null with the
                // send-request code and a log entry.
                nErr = (long)VFDFIRSSignAPIErrors.EXCEPTION_WHILE_ATTEMPTING_TO_SEND_SERVER_REQUEST;
                Logs.Add(new LogData(LogLevel.ERROR_LOG, "Exception occurred while attempting to send server request: \n" + ee.Message));
                return null;
            }
        }
        /// <summary>
        /// Joins the common URL prefix with the endpoint name and hands everything to
        /// Global.SendRequest, with the base URL passed separately. That call's own error code and
        /// message outputs are discarded, so only rHttpStatusCode, the returned bytes and the logs
        /// reach the caller.
        /// </summary>
        private static byte[] SendRequest(string sBaseUrl, string sAPIFunction, byte[] dataBytes,
                                    string sContentType, Dictionary<string, string> requestMethodHeaders,
                                    Dictionary<string, string> requestPropertyHeaders, string sRequestMethod,
                                    out int rHttpStatusCode, bool isRequestAllowedAfterTrialExpiry,
                                    string licenseExpiryDate, ProxyProperties objProxyProperties, ref List<LogData> Logs)
        {
            string sServiceURL = VFDProcessConstants.URLCommonName + sAPIFunction;

            long errorCode;
            string msg = string.Empty;

            return Global.SendRequest(sServiceURL, sBaseUrl, dataBytes,
                        sContentType, requestMethodHeaders,
                        requestPropertyHeaders, sRequestMethod,
                        objProxyProperties,
                        licenseExpiryDate,
                        ref Logs,
                        out rHttpStatusCode,
                        out errorCode,
                        isRequestAllowedAfterTrialExpiry,
                        out msg,
                        -1L,
                        -1L);

        }
        /// <summary>
        /// Offline signing is not done by this signer, so calling this always throws
        /// NotSupportedException.
        /// </summary>
        public SignInvoiceMessageResponse GetOfflineSignature(CapturedData objCapturedData,
                                                              OfflineSignProperties objOfflineProp,
                                                              ref List<LogData> Logs)
        {
            throw new NotSupportedException();
        }
        #region Device Specific Methods

        /// <summary>
        /// The device calls have no meaning for this online service and always throw
        /// NotSupportedException.
        /// </summary>
        public string GetInvoiceNumFromDevice(SignRequestParams objRequestparams,
                                        ref List<LogData> Logs, out long nErr)
        {
            throw new NotSupportedException();
        }

        public string GetDateFromDevice(SignRequestParams objRequestparams,
                                         ref List<LogData> Logs, out long nErr)
        {
            throw new NotSupportedException();

        }

        public bool SendCancelCommandToDevice(SignRequestParams objRequestparams, ref List<LogData> Logs, out long nErr)
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// Batch authorisation and batch upload queries are not offered here and always throw
        /// NotSupportedException.
        /// </summary>
        public BatchInvoiceSigningResponse AuthoriseOfflineSignedReceiptInBatch(OfflineSignedReceipt[] ReceiptList,
                                                                                SignRequestParams objRequestParams,
                                                                                ProxyProperties objProxyProperties,
                                                                                out List<LogData> Logs)
        {
            throw new NotSupportedException();
        }

        public BatchUploadedInvoiceResponse GetUploadedBatchResponse(SignRequestParams objRequestParams,
                                                                     ProxyProperties objProxyProperties,
                                                                     out List<LogData> Logs)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// This is an empty function. Mainly used for some validation/checks before calling the API.
        /// But for this process, this provision is not required.
        /// </summary>
        /// <param name="InputParameters"></param>
        /// <param name="Logs"></param>
        /// <param name="nError"></param>
        /// <param name="ErrMsg"></param>
        /// <returns></returns>
        public bool PreProcessingValidation(Torvemex.VFDProcess.CoreClasses.ValidationParameters InputParameters, ref List<LogData> Logs, out long nError, out string ErrMsg)
        {
            bool functionReturnValue = true;
            nError = VFDProcessConstants.SUCCESS_CODE;
            ErrMsg = string.Empty;
            return functionReturnValue;
        }
    }
}
