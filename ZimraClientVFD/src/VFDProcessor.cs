/*
 * The ZIMRA (Zimbabwe) VFD processor, loaded by the Torvemex VFDProcessor facade under the name the
 * settings give for the ZIMRA line. The device jobs go to the fiscal server through the native
 * library (ZimraRequest): registration, certificate, configuration, status, ping, the open-day
 * composite (status, configuration and the opened day), close day with the day's counters, the
 * server certificate and the taxpayer information. Each reply class is the response's
 * ResponseData. The other jobs (reference data, messages, licence, updates, connection test) are
 * the vendor server's and the gateway's, which the FIRS line's processor already serves: they are
 * passed to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Torvemex.Client.Core.Interface;
using Torvemex.SignProcess.Core;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using VendorLine = Torvemex.VFDProcess.Managers.VFDProcessor;

namespace Torvemex.Client.VFD
{
    /// <summary>
    /// Each device job follows one pattern: ZimraRequest.Parameters turns the caller's
    /// AddtionalRequestParamerters into a JObject, a few fields are filled in when absent, and
    /// ZimraRequest.Send is given a RequestType, the request, the response object and the log list.
    /// The typed reply goes into ResponseData or AdditionalData. Every other interface member is
    /// passed on unchanged to the shared Vendor instance.
    /// </summary>
    public class VFDProcessor : IVFDProcessor
    {
        /// <summary>
        /// The FIRS line's processor, for the jobs that are not the fiscal device's.
        /// </summary>
        static readonly Lazy<VendorLine> Vendor = new Lazy<VendorLine>(() => new VendorLine("Torvemex.Client.VFD"));

        /// <summary>
        /// Instances hold no fields of their own; the only shared state is the static Vendor. Any
        /// number of VFDProcessor objects therefore act the same and share one vendor processor.
        /// </summary>
        public VFDProcessor()
        {
        }

        /// <summary>
        /// Registers the device with its activation key (the registration's LicenseKey unless the
        /// parameters carry one): the reply, with the certificate and the new private key, is the
        /// response's AdditionalData.
        /// </summary>
        public VFDRegistrationResponse RegisterClient(RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqparams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            // Each call starts a fresh log list, so the caller gets only this call's entries and
            // never a list carried over from an earlier call.
            Logs = new List<LogData>();
            VFDRegistrationResponse objResponse = new VFDRegistrationResponse();
            // Parameters from the caller come first. The two checks below add a value only when
            // the key is missing or holds JSON null, so an explicit ActivationKey or DeviceSerial
            // in the additional parameters wins over the registration record.
            JObject request = ZimraRequest.Parameters(objRegistrationParams.AddtionalRequestParamerters);
            if (request["ActivationKey"] == null || request["ActivationKey"].Type == JTokenType.Null)
                request["ActivationKey"] = objRegistrationParams.LicenseKey;
            // Same rule as ActivationKey: VFDSerial is only the fallback for DeviceSerial.
            if (request["DeviceSerial"] == null || request["DeviceSerial"].Type == JTokenType.Null)
                request["DeviceSerial"] = objRegistrationParams.VFDSerial;
            // Send is handed objResponse, and success is then judged only by
            // objResponse.ResponseCode. The typed reply objData is not checked for null before it
            // is stored.
            ZimraRegisterClient objData = ZimraRequest.Send<ZimraRegisterClient>(RequestType.REGISTRATION_REQUEST, request, objResponse, Logs);
            if (objResponse.ResponseCode == 0)
            {
                // Result, MerchatTIN and AdditionalData are set only when ResponseCode is 0. On
                // any other code the caller gets a response whose Result keeps its default and
                // which carries no registration data.
                objResponse.Result = true;
                objResponse.MerchatTIN = objRegistrationParams.MerchantTIN;
                objResponse.AdditionalData = objData;
            }
            return objResponse;
        }

        public VFDIssueCertificateResponse IssueCertificate(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            VFDIssueCertificateResponse objResponse = new VFDIssueCertificateResponse();
            // ResponseData is assigned whatever Send returns, even when the call failed. Callers
            // should check ResponseCode before they read it. GetVFDConfig, GetVFDStatus, Ping and
            // the two later single-request methods work the same way.
            objResponse.ResponseData = ZimraRequest.Send<ZimraIssueCertificateResponse>(RequestType.ISSUE_CERTIFICTE, ZimraRequest.Parameters(objRequestParams.AddtionalRequestParamerters), objResponse, Logs);
            return objResponse;
        }

        public VFDConfigResponse GetVFDConfig(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            VFDConfigResponse objResponse = new VFDConfigResponse();
            objResponse.ResponseData = ZimraRequest.Send<ZimraConfigResponseData>(RequestType.GET_CONFIG_REQUEST, ZimraRequest.Parameters(objRequestParams.AddtionalRequestParamerters), objResponse, Logs);
            return objResponse;
        }

        public VFDStatusResponse GetVFDStatus(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            VFDStatusResponse objResponse = new VFDStatusResponse();
            objResponse.ResponseData = ZimraRequest.Send<ZimraStatusResponseData>(RequestType.GET_STATUS_REQUEST, ZimraRequest.Parameters(objRequestParams.AddtionalRequestParamerters), objResponse, Logs);
            return objResponse;
        }

        public VFDPingResponse Ping(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            VFDPingResponse objResponse = new VFDPingResponse();
            objResponse.ResponseData = ZimraRequest.Send<ZimraPingResponse>(RequestType.PING_REQUEST, ZimraRequest.Parameters(objRequestParams.AddtionalRequestParamerters), objResponse, Logs);
            return objResponse;
        }

        /// <summary>
        /// Opens the next fiscal day (the parameters' FiscalDayNo when set), opened now unless
        /// FiscalDayOpened is given; the reply holds the status, the configuration and the day.
        /// </summary>
        public VFDCompositeConfigResponse GetVFDCompositeConfig(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            VFDCompositeConfigResponse objResponse = new VFDCompositeConfigResponse();
            JObject request = ZimraRequest.Parameters(objRequestParams.AddtionalRequestParamerters);
            // An opening time is added only when the caller gave none or gave JSON null. It is the
            // local clock formatted as yyyy-MM-ddTHH:mm:ss, with no zone offset, so the machine's
            // time zone decides the value sent.
            if (request["FiscalDayOpened"] == null || request["FiscalDayOpened"].Type == JTokenType.Null)
                request["FiscalDayOpened"] = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            objResponse.ResponseData = ZimraRequest.Send<ZimraConfigResponse>(RequestType.OPEN_DAY_COMPOSITE_REQUEST, request, objResponse, Logs);
            return objResponse;
        }

        /// <summary>
        /// Closes the fiscal day with the counters of the day's receipts (tax counters by receipt
        /// type and currency, then the balances by money type), signed by the device. The day is
        /// the parameters' FiscalDayNo, else the server's last one. ResponseData is the status
        /// after the close; a close the server failed (its counters differ) is
        /// FISCAL_DAY_CLOSED_FAILED with the server's closing error.
        /// </summary>
        public VFDCloseDayResponse SendCloseDayCommand(List<CapturedData> ReceiptList, RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            // Logs is not created here. It is the list that the first GetVFDStatus call returns
            // through its out parameter, and entries from the close request and the second status
            // call are appended to that same list.
            VFDCloseDayResponse objResponse = new VFDCloseDayResponse();
            JObject request = ZimraRequest.Parameters(objRequestParams.AddtionalRequestParamerters);
            // The status is read first for two reasons: to stop early when the server cannot
            // report it, and to supply the day number when the caller did not.
            VFDStatusResponse objStatus = GetVFDStatus(objRequestParams, objProxyProperties, out Logs);
            ZimraStatusResponseData objStatusData = objStatus.ResponseData as ZimraStatusResponseData;
            // On a failed status read, nothing is sent to close the day. The response carries the
            // status call's code and message, and ResponseData stays unset.
            if (objStatus.ResponseCode != 0)
            {
                objResponse.ResponseCode = objStatus.ResponseCode;
                objResponse.ErrMessage = objStatus.ErrMessage;
                return objResponse;
            }
            // A missing FiscalDayNo or a value of 0 both mean "use the server's last day".
            // LastFiscalDayNo is a string, so it is parsed to an int before it is stored.
            if (request["FiscalDayNo"] == null || (int)request["FiscalDayNo"] == 0)
                request["FiscalDayNo"] = int.Parse(objStatusData.LastFiscalDayNo);
            List<FiscalDayCounter> lstCounters = new List<FiscalDayCounter>();
            List<FiscalDayCounter> lstBalances = new List<FiscalDayCounter>();
            // Sales are grouped by currency, and groups without Detail are skipped. Each group
            // adds its tax counters straight away. Balances go into lstBalances, which is passed
            // by ref and so builds up across every currency group.
            foreach (SaleDetails objSale in Global.GetSalesDetailsCurrencyWise(ReceiptList).Where(s => s.Detail != null))
                lstCounters.AddRange(ZimraProcess.GetZimraFiscalDayCounter(objSale, ref lstBalances));
            // The balances are added only after all counters, which keeps the order described
            // above: every tax counter first, then every balance by money type.
            lstCounters.AddRange(lstBalances);
            request["FiscalDayCounters"] = JArray.FromObject(lstCounters);
            // ReceiptCounter is the number of entries in ReceiptList, counted before any
            // filtering. Sale groups dropped for a null Detail still count toward it.
            request["ReceiptCounter"] = ReceiptList.Count;
            // The typed error reply is thrown away. Only the ResponseCode written into objResponse
            // decides whether the method goes on, and on failure it returns with ResponseData
            // unset.
            ZimraRequest.Send<ZimraCommonErrorResponse>(RequestType.CLOSE_DAY_COMMAND, request, objResponse, Logs);
            if (objResponse.ResponseCode != 0)
                return objResponse;
            List<LogData> lLD;
            // A second status read is the only way this method learns the close's outcome. A
            // separate log list is used because the out parameter would otherwise replace Logs, so
            // its entries are appended instead.
            objStatus = GetVFDStatus(objRequestParams, objProxyProperties, out lLD);
            Logs.AddRange(lLD);
            objStatusData = objStatus.ResponseData as ZimraStatusResponseData;
            objResponse.ResponseData = objStatusData;
            // The returned code is the second status call's own code. A close request that
            // succeeded can still come back as an error if the follow-up status read fails.
            objResponse.ResponseCode = objStatus.ResponseCode;
            // A day left in CLOSE_FAILED replaces any code from the status read with
            // FISCAL_DAY_CLOSED_FAILED. The message becomes the server's closing error text rather
            // than the status call's message.
            if (objStatusData != null && objStatusData.FiscalDayStatus == (int)ZimraCurrentDayStatus.CLOSE_FAILED)
            {
                objResponse.ResponseCode = (long)VFDProcessorError.FISCAL_DAY_CLOSED_FAILED;
                objResponse.ErrMessage = objStatusData.FiscalDayClosingErrorMessage;
            }
            return objResponse;
        }

        public VFDServerCertificateResponse GetServerCertificate(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            VFDServerCertificateResponse objResponse = new VFDServerCertificateResponse();
            objResponse.ResponseData = ZimraRequest.Send<ZimraServerCertificateResponse>(RequestType.GET_SERVER_CERTIFICATE, ZimraRequest.Parameters(objRequestParams.AddtionalRequestParamerters), objResponse, Logs);
            return objResponse;
        }

        public VFDTaxpayerInfoResponse GetTaxpayerInfo(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            Logs = new List<LogData>();
            VFDTaxpayerInfoResponse objResponse = new VFDTaxpayerInfoResponse();
            objResponse.ResponseData = ZimraRequest.Send<ZimraTaxpayerInfoResponse>(RequestType.GET_TAXPAYER_INFO, ZimraRequest.Parameters(objRequestParams.AddtionalRequestParamerters), objResponse, Logs);
            return objResponse;
        }

        /// <summary>
        /// Vendor.Value builds the vendor processor on first use, and Lazy's default mode lets only
        /// one thread create it. Every later call on any instance reuses that object, and out
        /// parameters such as Logs pass straight through.
        /// </summary>
        public HSNResponse GetHSN(HSNRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs) { return Vendor.Value.GetHSN(objRequestParams, objProxyParams, out Logs); }
        public CurrencyResponse GetCurrency(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs) { return Vendor.Value.GetCurrency(objRequestParams, objProxyParams, out Logs); }
        public TaxResponse GetTaxes(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs) { return Vendor.Value.GetTaxes(objRequestParams, objProxyParams, out Logs); }
        public JTBResponse GetJTBTIN(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs) { return Vendor.Value.GetJTBTIN(objRequestParams, objProxyParams, out Logs); }
        public OfflineQRCResponse GetOfflineQRC(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs) { return Vendor.Value.GetOfflineQRC(objRequestParams, objProxyParams, out Logs); }
        public VFDMessageRespose GetMessages(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs) { return Vendor.Value.GetMessages(objRequestParams, objProxyParams, out Logs); }
        public VFDClearMessageResponse ClearMessageCommand(ClearMessageRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs) { return Vendor.Value.ClearMessageCommand(objRequestParams, objProxyParams, out Logs); }
        public VFDMessageACKResponse SendMessageACK(VFDMessageACK objACKRequest, RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs) { return Vendor.Value.SendMessageACK(objACKRequest, objRequestParams, objProxyParams, out Logs); }
        public PLUResponse GetPLUItems(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs, out string Message) { return Vendor.Value.GetPLUItems(objRequestParams, objProxyParams, out Logs, out Message); }
        /// <summary>
        /// The connection test goes to the vendor line, not through ZimraRequest. Ping is the
        /// member here that reaches the fiscal server.
        /// </summary>
        public bool TestConnection(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nError) { return Vendor.Value.TestConnection(objRequestParams, objProxyProperties, out Logs, out nError); }
        public VFDLicenseValidationResponse CheckLicenseValidity(RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqParam, ProxyProperties objProxyParams, out long nErr, out List<LogData> Logs) { return Vendor.Value.CheckLicenseValidity(objRegistrationParams, objRegReqParam, objProxyParams, out nErr, out Logs); }
        public VFDLicenseValidationResponse ActivateVFDLicense(RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqParam, ProxyProperties objProxyParams, out long nErr, out List<LogData> Logs) { return Vendor.Value.ActivateVFDLicense(objRegistrationParams, objRegReqParam, objProxyParams, out nErr, out Logs); }
        public CheckUpdateResponse CheckUpdate(UpdateRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nError) { return Vendor.Value.CheckUpdate(objRequestParams, objProxyProperties, out Logs, out nError); }
        public bool DownloadOTAUpdate(DownloadRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nErr) { return Vendor.Value.DownloadOTAUpdate(objRequestParams, objProxyProperties, out Logs, out nErr); }
        public ServiceCodeResponse GetServiceCodes(HSNRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs) { return Vendor.Value.GetServiceCodes(objRequestParams, objProxyParams, out Logs); }
    }
}
