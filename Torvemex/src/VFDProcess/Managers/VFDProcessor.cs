/*
 * Loads a processor module by reflection from an assembly named at construction, and exposes every
 * IVFDProcessor operation by passing the call on to it unchanged. The processor is created only in
 * the constructor, so one VFDProcessor always works with one instance, and a failure to load it
 * shows up as an exception from the constructor rather than from a later call. Each method passes
 * its arguments straight through and returns the processor's result. Logs and any error code or
 * message out values are exactly what the processor assigns. No method here catches exceptions,
 * checks arguments or adds log entries, so what happens on null or failing input depends entirely
 * on the loaded processor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Torvemex.Client.Core.Interface;
using Torvemex.VFDProcess.Core;
using Torvemex.SignProcess.Core;
using Torvemex.VFDProcess.CoreClasses;

namespace Torvemex.VFDProcess.Managers
{
    public class VFDProcessor
    {
        /// <summary>
        /// Assigned only in the constructor and never reassigned, so all calls on one VFDProcessor
        /// reach the same processor instance.
        /// </summary>
        IVFDProcessor vfdProcessController = null;
		/// <summary>
		/// Assembly.Load takes an assembly display name, not a file path, and the processor is
		/// created here, once for each VFDProcessor.
		/// </summary>
		public VFDProcessor(string _AssemblyName)
        {
            vfdProcessController=GetVFDProcessorController(_AssemblyName);
        }
        /// <summary>
        /// Builds the full type name, finds that type in the loaded assembly and creates it through
        /// a public parameterless constructor, which Activator.CreateInstance(Type) requires.
        /// </summary>
        private IVFDProcessor GetVFDProcessorController(string _AssemblyName)
        {
            Assembly controllerAssembly = Assembly.Load(_AssemblyName);
			string moduleName = "VFDProcessor";
			// GetType returns null if the assembly has no type with exactly this name, and
			// CreateInstance then throws ArgumentNullException, so construction fails.
			string controllerType = "Torvemex.Client.VFD."+moduleName;
			// The cast throws InvalidCastException when the created object does not implement
			// IVFDProcessor.
			return (IVFDProcessor)Activator.CreateInstance(controllerAssembly.GetType(controllerType));
           
        }
        /// <summary>
        /// Takes HSNRequestParams rather than RequestParams, as GetServiceCodes does.
        /// </summary>
        public HSNResponse GetHSN(HSNRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            return vfdProcessController.GetHSN(objRequestParams, objProxyParams, out Logs);
        }
        public CurrencyResponse GetCurrency(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            return vfdProcessController.GetCurrency(objRequestParams, objProxyParams, out Logs);
        }

        public TaxResponse GetTaxes(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            return vfdProcessController.GetTaxes(objRequestParams, objProxyParams, out Logs);
        }

        public OfflineQRCResponse GetOfflineQRC(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            return vfdProcessController.GetOfflineQRC(objRequestParams, objProxyParams, out Logs);
        }

        public JTBResponse GetJTBTIN(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            return vfdProcessController.GetJTBTIN(objRequestParams, objProxyParams, out Logs);
        }
        public VFDMessageRespose GetMessages(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            return vfdProcessController.GetMessages(objRequestParams, objProxyParams, out Logs);
        }

        /// <summary>
        /// Uses its own ClearMessageRequestParams type, while the other message calls take
        /// RequestParams.
        /// </summary>
        public VFDClearMessageResponse ClearMessageCommand(ClearMessageRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            return vfdProcessController.ClearMessageCommand(objRequestParams, objProxyParams, out Logs);
        }
        /// <summary>
        /// Sends the acknowledgement object together with the ordinary request parameters, and both
        /// reach the processor unchanged.
        /// </summary>
        public VFDMessageACKResponse SendMessageACK(VFDMessageACK objACKRequest, RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            return vfdProcessController.SendMessageACK(objACKRequest, objRequestParams, objProxyParams, out Logs);
        }

        /// <summary>
        /// The only method with a Message out value besides Logs, and both are whatever the
        /// processor assigns.
        /// </summary>
        public PLUResponse GetPLUItems(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs, out string Message)
        {
            return vfdProcessController.GetPLUItems(objRequestParams, objProxyParams, out Logs, out Message);
        }

        public VFDRegistrationResponse RegisterClient(RegistrationParams objRegParams, RegistrationRequestParams objRegReqParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            return vfdProcessController.RegisterClient(objRegParams, objRegReqParams, objProxyParams, out Logs);
        }

        /// <summary>
        /// Success is a plain Boolean, and any detail comes back in nError and Logs.
        /// </summary>
        public Boolean TestConnection(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nError)
        {
            return vfdProcessController.TestConnection(objRequestParams, objProxyProperties, out Logs, out nError);
        }

        /// <summary>
        /// Here and in CheckLicenseValidity the error code comes before Logs, the reverse of
        /// TestConnection, CheckUpdate and DownloadOTAUpdate, so callers who pass arguments by
        /// position must keep that order.
        /// </summary>
        public VFDLicenseValidationResponse ActivateVFDLicense(RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqParam, ProxyProperties objProxyParams, out long nErr, out List<LogData> Logs)
        {
            return vfdProcessController.ActivateVFDLicense(objRegistrationParams, objRegReqParam, objProxyParams, out nErr, out Logs);
        }
		
		public VFDLicenseValidationResponse CheckLicenseValidity(RegistrationParams objRegistrationParams, RegistrationRequestParams objRegReqParam, ProxyProperties objProxyParams, out long nErr, out List<LogData> Logs)
        {
            return vfdProcessController.CheckLicenseValidity(objRegistrationParams, objRegReqParam, objProxyParams, out nErr, out Logs);
        }

        /// <summary>
        /// Takes UpdateRequestParams, while DownloadOTAUpdate takes DownloadRequestParams, so
        /// update checks and downloads carry different inputs.
        /// </summary>
        public CheckUpdateResponse CheckUpdate(UpdateRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nError)
        {
            return vfdProcessController.CheckUpdate(objRequestParams, objProxyProperties, out Logs, out nError);
        }

        public Boolean DownloadOTAUpdate(DownloadRequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs, out long nErr)
        {
            return vfdProcessController.DownloadOTAUpdate(objRequestParams, objProxyProperties, out Logs, out nErr);
        }

        public VFDCompositeConfigResponse GetVFDCompositeConfig(RequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            return vfdProcessController.GetVFDCompositeConfig(objRequestParams, objProxyParams, out Logs);
        }


        /// <summary>
        /// The caller's List instance itself is handed over, so any changes the processor makes to
        /// it are visible to the caller afterwards.
        /// </summary>
        public VFDCloseDayResponse SendCloseDayCommand(List<CapturedData> ReceiptList, RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            return vfdProcessController.SendCloseDayCommand(ReceiptList, objRequestParams, objProxyProperties, out Logs);
        }
        public VFDConfigResponse GetVFDConfig(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            return vfdProcessController.GetVFDConfig(objRequestParams, objProxyProperties, out Logs);
        }

        public VFDStatusResponse GetVFDStatus(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            return vfdProcessController.GetVFDStatus(objRequestParams, objProxyProperties, out Logs);
        }

        public VFDIssueCertificateResponse IssueCertificate(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            return vfdProcessController.IssueCertificate(objRequestParams, objProxyProperties, out Logs);
        }

        public VFDServerCertificateResponse GetServerCertificate(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            return vfdProcessController.GetServerCertificate(objRequestParams, objProxyProperties, out Logs);
        }

        public VFDTaxpayerInfoResponse GetTaxpayerInfo(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            return vfdProcessController.GetTaxpayerInfo(objRequestParams, objProxyProperties, out Logs);
        }

        public VFDPingResponse Ping(RequestParams objRequestParams, ProxyProperties objProxyProperties, out List<LogData> Logs)
        {
            return vfdProcessController.Ping(objRequestParams, objProxyProperties, out Logs);
        }

        /// <summary>
        /// Shares HSNRequestParams with GetHSN.
        /// </summary>
        public ServiceCodeResponse GetServiceCodes(HSNRequestParams objRequestParams, ProxyProperties objProxyParams, out List<LogData> Logs)
        {
            return vfdProcessController.GetServiceCodes(objRequestParams, objProxyParams, out Logs);
        }
    }
}
