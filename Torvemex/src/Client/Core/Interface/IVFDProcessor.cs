/*
 * Fixes the set of operations that a loadable processor module must offer: reference data lookups,
 * message handling, registration and licensing, updates, fiscal day configuration and close,
 * status, certificates, taxpayer info and ping. VFDProcessor creates the implementation with
 * Activator.CreateInstance, so an implementing class needs a public parameterless constructor.
 * VFDProcessor passes on each member one to one, so any change to a signature here needs the same
 * change there and in every module. Every member returns its log entries through an out
 * List<LogData>, and some also return an error code or a message.
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDProcess.Core;
using Torvemex.SignProcess.Core;
using Torvemex.VFDProcess.CoreClasses;

namespace Torvemex.Client.Core.Interface
{
    /// <summary>
    /// Main Interface for the VFD Module.
    /// All VFD services are exposed by this interface, and mist be
    /// contracted by every class intended to be a VFD processor. 
    /// </summary>
    public interface IVFDProcessor
    {
        /// <summary>
        /// Takes HSNRequestParams, and GetServiceCodes is the only other member that does.
        /// </summary>
        HSNResponse GetHSN(HSNRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs);
        CurrencyResponse GetCurrency(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs);
        TaxResponse GetTaxes(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs);
        JTBResponse GetJTBTIN(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs);
        OfflineQRCResponse GetOfflineQRC(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs);
        VFDMessageRespose GetMessages(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs);
        VFDClearMessageResponse ClearMessageCommand(ClearMessageRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs);
        VFDMessageACKResponse SendMessageACK(VFDMessageACK objACKRequest, RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs);
        /// <summary>
        /// The only member with a string Message out value.
        /// </summary>
        PLUResponse GetPLUItems(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs, out string Message);

        VFDRegistrationResponse RegisterClient(RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqparams, ProxyProperties objProxyParams, out List<LogData> Logs);
        /// <summary>
        /// Reports success as a Boolean, with Logs placed before the nError code.
        /// </summary>
        Boolean TestConnection(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nError);
        /// <summary>
        /// Here and in ActivateVFDLicense the error code comes before Logs, the reverse of
        /// TestConnection, CheckUpdate and DownloadOTAUpdate.
        /// </summary>
        VFDLicenseValidationResponse CheckLicenseValidity(RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqParam, ProxyProperties objProxyParams, out long nErr, out List<LogData> Logs);
        VFDLicenseValidationResponse ActivateVFDLicense(RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqParam, ProxyProperties objProxyParams, out long nErr, out List<LogData> Logs);
        CheckUpdateResponse CheckUpdate(UpdateRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nError);
        Boolean DownloadOTAUpdate(DownloadRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nErr);

        VFDCompositeConfigResponse GetVFDCompositeConfig(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs);

        /// <summary>
        /// Receives the receipts as a List of CapturedData, the same type that ISign's signing
        /// methods take one at a time.
        /// </summary>
        VFDCloseDayResponse SendCloseDayCommand(List<CapturedData> ReceiptList, RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs);
        VFDConfigResponse GetVFDConfig(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs);

        VFDStatusResponse GetVFDStatus(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs);


        VFDIssueCertificateResponse IssueCertificate(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs);

        VFDServerCertificateResponse GetServerCertificate(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs);

        VFDTaxpayerInfoResponse GetTaxpayerInfo(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs);

        VFDPingResponse Ping(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs);

        ServiceCodeResponse GetServiceCodes(HSNRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs);
    }
}
