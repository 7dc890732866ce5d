/*
 * The processor jobs beyond the reference fetches: PLU items, JTB TIN, offline QR codes and the
 * server's messages (fetch, clear, acknowledge) come from the gateway through SendRequest, whose
 * responseData maps straight onto the reply DTO; the connection test reaches the given address;
 * the licence jobs go to the vendor server through VFDClientCommon.Utility. The fiscal-day,
 * certificate and registration jobs belong to device lines and answer FEATURE_IS_NOT_AVAILABLE.
 */
using Torvemex.SignProcess.Core;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using System;
using System.Collections.Generic;
using System.Text;

namespace Torvemex.Client.VFD
{
    public partial class VFDProcessor
    {
        /// <summary>
        /// Sends one gateway request with the client's headers and copies the reply's errorCode and
        /// messages onto objResponse; the transport code replaces them when the call fails.
        /// </summary>
        private static T GetResponseData<T>(string ActionName, string RequestName, byte[] ContentBytes, string Method, RequestParams objRequestParams, ProxyProperties objProxyParams, BaseResponse objResponse, ref List<LogData> Logs)
        {
            // Unlike GetHSN, the access key comes from AuthToken alone, and AuthKey is not
            // consulted. A null token or client id is sent as an empty header value.
            Dictionary<string, string> headerParams = new Dictionary<string, string>();
            headerParams.Add("access-key", objRequestParams.AuthToken ?? "");
            headerParams.Add("client-id", objRequestParams.ClientID ?? "");
            headerParams.Add("model-type", "1");

            int nError;
            // This goes through the private SendRequest, so the address is BASE_URL plus
            // ActionName. For example, "messages/ack" becomes BASE_URL + "messages/ack". The trial
            // flag and expiry date come from the request params, and the callers pass an empty
            // body for GET.
            byte[] response = SendRequest(ActionName, "application/json", RequestName, ContentBytes, headerParams, new Dictionary<string, string>(), Method,
                objRequestParams.IsRequestAllowedAfterTrialExpiry, objRequestParams.LicenseExpiryDate, objProxyParams, ref Logs, out nError);
            // On a transport failure only ResponseCode is set, and ErrMessage keeps its old value.
            // The return is default(T): null for arrays and strings, false for bool. So
            // ClearMessageCommand and SendMessageACK report Result false.
            if (nError != 0)
            {
                objResponse.ResponseCode = nError;
                return default(T);
            }
            // Exceptions from decoding or parsing are not caught here. They reach the calling
            // method's catch block, which sets that method's own exception code.
            FIRSDataResponse<T> objResp = Global.Deserialize<FIRSDataResponse<T>>(Encoding.UTF8.GetString(response));
            if (objResp == null)
            {
                // A reply that parses to null gets a fixed code and a default payload.
                objResponse.ResponseCode = (long)VFDProcessorErrors.NULL_RECIEVED_FROM_SERVER;
                return default(T);
            }
            // The service's errorCode is copied even when it is non-zero, and responseData is
            // still returned. A caller can therefore receive data together with a failure code.
            objResponse.ResponseCode = objResp.errorCode;
            objResponse.ErrMessage = objResp.errorMsg;
            objResponse.ExceptionMsg = objResp.exceptionMsg;
            return objResp.responseData;
        }

        /// <summary>
        /// Message mirrors ErrMessage on every path. This fetch is the only one here that also puts
        /// the exception text into ErrMessage, so Message carries it after a failure.
        /// </summary>
        public PLUResponse GetPLUItems(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs, out string Message)
        {
            Logs = new List<LogData>();
            PLUResponse objResponse = new PLUResponse();
            try
            {
                // Items stays null after a transport failure or a null parse, because
                // GetResponseData then returns default.
                objResponse.Items = GetResponseData<Item[]>("plu", "GetPLUItems", new byte[0], "GET", objRequestParams, objProxyParams, objResponse, ref Logs);
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Fetch PLU Process.:" + ex.Message));
                objResponse.ResponseCode = (long)VFDProcessorErrors.EXCEPTION_OCCURRED_DURING_FETCH_PLU_PROCESS;
                objResponse.ErrMessage = ex.Message;
            }
            Message = objResponse.ErrMessage;
            return objResponse;
        }

        public JTBResponse GetJTBTIN(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            JTBResponse objResponse = new JTBResponse();
            try
            {
                // The gateway's responseData for this action is read as a single string. It stays
                // null whenever GetResponseData returns default.
                objResponse.JTBTIN = GetResponseData<string>("jtbtin", "GetJTBTIN", new byte[0], "GET", objRequestParams, objProxyParams, objResponse, ref Logs);
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Fetch JTB TIN Process.:" + ex.Message));
                objResponse.ResponseCode = (long)VFDProcessorErrors.EXCEPTION_OCCURRED_DURING_FETCH_JTBTIN_PROCESS;
            }
            return objResponse;
        }

        public OfflineQRCResponse GetOfflineQRC(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            OfflineQRCResponse objResponse = new OfflineQRCResponse();
            try
            {
                // Each QR code arrives as one string in responseData. The array is null on
                // transport failure or a null parse.
                objResponse.QRCStrings = GetResponseData<string[]>("offlineqrc", "GetOfflineQRC", new byte[0], "GET", objRequestParams, objProxyParams, objResponse, ref Logs);
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Fetch Offline QR Process.:" + ex.Message));
                objResponse.ResponseCode = (long)VFDProcessorErrors.EXCEPTION_OCCURRED_DURING_FETCH_OFFLINEQR_PROCESS;
            }
            return objResponse;
        }

        public VFDMessageRespose GetMessages(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            VFDMessageRespose objResponse = new VFDMessageRespose();
            try
            {
                // Messages is null unless the reply parsed and carried data. ResponseCode still
                // holds whatever code GetResponseData copied.
                objResponse.Messages = GetResponseData<VFDMessage[]>("messages", "GetMessages", new byte[0], "GET", objRequestParams, objProxyParams, objResponse, ref Logs);
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Fetch Messages Process.:" + ex.Message));
                objResponse.ResponseCode = (long)VFDProcessorErrors.EXCEPTION_OCCURRED_DURING_FETCH_MESSAGE_PROCESS;
            }
            return objResponse;
        }

        /// <summary>
        /// Result is true only when the gateway cleared the message named by MessageToken.
        /// </summary>
        public VFDClearMessageResponse ClearMessageCommand(ClearMessageRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            VFDClearMessageResponse objResponse = new VFDClearMessageResponse();
            try
            {
                // The body is a JSON object with the single key MessageToken, built from the
                // clear-message params.
                byte[] data = Global.Serialize(new Dictionary<string, string>() { { "MessageToken", objRequestParams.MessageToken } });
                // Unlike the fetches, this call sends a POST with a body. A failed call leaves
                // Result false, so false alone does not say whether the transport or the gateway
                // refused.
                objResponse.Result = GetResponseData<bool>("messages/clear", "ClearMessage", data, "POST", objRequestParams, objProxyParams, objResponse, ref Logs);
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Clear Message Process.:" + ex.Message));
                objResponse.ResponseCode = (long)VFDProcessorErrors.EXCEPTION_OCCURRED_DURING_SEND_CLEAR_MESSAGE;
            }
            return objResponse;
        }

        public VFDMessageACKResponse SendMessageACK(VFDMessageACK objACKRequest, RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            VFDMessageACKResponse objResponse = new VFDMessageACKResponse();
            try
            {
                // The acknowledgement object is serialized as given and posted. Result is the
                // gateway's boolean responseData.
                objResponse.Result = GetResponseData<bool>("messages/ack", "SendMessageACK", Global.Serialize(objACKRequest), "POST", objRequestParams, objProxyParams, objResponse, ref Logs);
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Send Message ACK Process.:" + ex.Message));
                objResponse.ResponseCode = (long)VFDProcessorErrors.EXCEPTION_OCCURRED_DURING_SEND_MESSAGE_ACK;
            }
            return objResponse;
        }

        /// <summary>
        /// Reaches LocalServerAPIAddress when one is given, the gateway otherwise; any reply with
        /// HTTP 200 counts as connected.
        /// </summary>
        public bool TestConnection(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nError)
        {
            Logs = new List<LogData>();
            int nErr;
            long lnResTimeMS;
            string strMsg;
            // A null or empty LocalServerAPIAddress both fall back to BASE_URL. Global.SendRequest
            // is called directly, bypassing the private SendRequest, so no action name is appended
            // and no headers are sent.
            string strURL = string.IsNullOrEmpty(objRequestParams.LocalServerAPIAddress) ? BASE_URL : objRequestParams.LocalServerAPIAddress;
            Global.SendRequest(strURL, "TestConnection", new byte[0], "application/json", new Dictionary<string, string>(), new Dictionary<string, string>(), "GET", objProxyProperties,
                objRequestParams.LicenseExpiryDate, ref Logs, out nErr, out lnResTimeMS, objRequestParams.IsRequestAllowedAfterTrialExpiry, out strMsg, -1, -1);
            nError = nErr;
            // nError receives the transport code widened to long. The result is true only when
            // that code is 0.
            return nErr == 0;
        }

        public VFDLicenseValidationResponse CheckLicenseValidity(RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqParam, ProxyProperties objProxyParams, out long nErr, out List<LogData> Logs)
        {
            // Both licence jobs share SendLicenseRequest and differ only in the action name. The
            // proxy argument is not passed on.
            return SendLicenseRequest("license/validate", objRegistrationParams, objRegReqParam, out nErr, out Logs);
        }

        public VFDLicenseValidationResponse ActivateVFDLicense(RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqParam, ProxyProperties objProxyParams, out long nErr, out List<LogData> Logs)
        {
            return SendLicenseRequest("license/activate", objRegistrationParams, objRegReqParam, out nErr, out Logs);
        }

        /// <summary>
        /// Posts the device serial and licence key to the vendor server; a reply with suc 1 gives
        /// the licence's expiry date, any other reply its err code in nErr.
        /// </summary>
        private static VFDLicenseValidationResponse SendLicenseRequest(string ActionName, RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqParam, out long nErr, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            VFDLicenseValidationResponse objResponse = new VFDLicenseValidationResponse();
            try
            {
                // The body carries VFDSerial as deviceSerial and LicenseKey as licenseKey.
                LicenseValidationRequest objRequest = new LicenseValidationRequest() { deviceSerial = objRegistrationParams.VFDSerial, licenseKey = objRegistrationParams.LicenseKey };
                // This call goes to VFDClientCommon.Utility rather than the gateway's SendRequest.
                // It uses the expiry date from the registration request params.
                VfdBaseResponse objVfdResponse = VFDClientCommon.Utility.SendRequest(ActionName, Global.Serialize(objRequest), null, "POST", false, objRegReqParam.LicenseExpiryDate);
                // suc and err are logged for every reply, before the result is checked.
                Logs.Add(new LogData(LogLevel.INFO, ActionName + " suc=" + objVfdResponse.suc + " err=" + objVfdResponse.err));
                if (objVfdResponse.suc == 1)
                {
                    // The reply is cast to VfdResponse, and its data is turned back into a string
                    // and parsed again as VFDLicenseValidationResponse; only ExpiryDate is kept
                    // and ResponseCode stays at its default. A failed cast or null data throws,
                    // and the catch turns it into the licence exception code.
                    objResponse.ExpiryDate = Global.Deserialize<VFDLicenseValidationResponse>(((VfdResponse)objVfdResponse).data.ToString()).ExpiryDate;
                }
                else
                {
                    // err is taken as the result code without checking it against zero.
                    objResponse.ResponseCode = objVfdResponse.err;
                }
            }
            catch (Exception ex)
            {
                Logs.Add(new LogData(LogLevel.Error, "Exception occurred during Licence Process.:" + ex.Message));
                objResponse.ResponseCode = (long)VFDProcessorErrors.EXCEPTION_OCCURRED_DURING_LICENSE_PROCESS;
            }
            // nErr mirrors ResponseCode on every path, including the exception path.
            nErr = objResponse.ResponseCode;
            return objResponse;
        }

        /// <summary>
        /// The new() constraint lets one helper build any response type. No request is sent, Logs
        /// is an empty list, and every other field keeps its default.
        /// </summary>
        private static T NotAvailable<T>(out List<LogData> Logs) where T : BaseResponse, new()
        {
            Logs = new List<LogData>();
            return new T() { ResponseCode = (long)VFDProcessorErrors.FEATURE_IS_NOT_AVAILABLE };
        }

        /// <summary>
        /// These nine members ignore all their arguments and make no network call. A caller can
        /// test ResponseCode against FEATURE_IS_NOT_AVAILABLE to tell them apart from a real
        /// failure.
        /// </summary>
        public VFDRegistrationResponse RegisterClient(RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqparams, ProxyProperties objProxyParams, out List<LogData> Logs) { return NotAvailable<VFDRegistrationResponse>(out Logs); }
        public VFDCompositeConfigResponse GetVFDCompositeConfig(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs) { return NotAvailable<VFDCompositeConfigResponse>(out Logs); }
        public VFDCloseDayResponse SendCloseDayCommand(List<CapturedData> ReceiptList, RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs) { return NotAvailable<VFDCloseDayResponse>(out Logs); }
        public VFDConfigResponse GetVFDConfig(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs) { return NotAvailable<VFDConfigResponse>(out Logs); }
        public VFDStatusResponse GetVFDStatus(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs) { return NotAvailable<VFDStatusResponse>(out Logs); }
        public VFDIssueCertificateResponse IssueCertificate(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs) { return NotAvailable<VFDIssueCertificateResponse>(out Logs); }
        public VFDServerCertificateResponse GetServerCertificate(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs) { return NotAvailable<VFDServerCertificateResponse>(out Logs); }
        public VFDTaxpayerInfoResponse GetTaxpayerInfo(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs) { return NotAvailable<VFDTaxpayerInfoResponse>(out Logs); }
        public VFDPingResponse Ping(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs) { return NotAvailable<VFDPingResponse>(out Logs); }
    }
}
