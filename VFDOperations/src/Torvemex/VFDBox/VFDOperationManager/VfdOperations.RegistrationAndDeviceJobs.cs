/*
 * The VfdOperations entry points the service (VFDService) and the admin UI (VFDAdmin) call that no file of the
 * class holds: the licence check, registration, the ZIMRA device jobs (ping, certificate, config,
 * opening and closing the fiscal day) and the tax list by TIN. Each builds the request the way
 * GetStatus does, sends it through the processor plug-in the configuration names, and stores what
 * comes back through the managers.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using Torvemex.VFDProcess.Managers;
using VFD.DBManager;
using Torvemex.VFDBox.Common.Xml;
using SaveMode = Torvemex.VFDBox.Common.SaveMode;
using Global = Torvemex.VFDBox.Common.Global;

namespace Torvemex.VFDBox.VFDOperationManager
{
    public partial class VfdOperations
    {
        /// <summary>
        /// The device record the admin UI works on, as last loaded by GetVFDConfig or a
        /// registration.
        /// </summary>
        public static VFDMaster VfDmaster = new VFDMaster();

        /// <summary>
        /// Asks the vendor's licence server whether the device's licence is valid.
        /// </summary>
        public bool ValidateLicense(string BusinessTIN, string RegID, string VFDSerial, ProxyProperties objProxyProperties, string DevAdd, string DevPort,
                                    bool IsConnectedOnCom, _SerialPort SerialPort, bool IsLicenseVerificationEnabled, out long nStatus, out string Message, bool IsActivation)
        {
            nStatus = 0;
            Message = string.Empty;
            string ProcessorName = GetProcessAssemblyName(0, out nStatus);
            if (nStatus != 0 || string.IsNullOrWhiteSpace(ProcessorName))
            {
                nStatus = nStatus != 0 ? nStatus : -7035;
                return false;
            }
            RegistrationParams objParams = new RegistrationParams() { VFDSerial = VFDSerial, MerchantTIN = BusinessTIN, PosID = RegID, DevAdd = DevAdd, DevPort = DevPort };
            RegistrationRequestParams objReqParams = new RegistrationRequestParams() { IsLicenseVerificationRequired = true, LicenseExpiryDate = objConfig.TrialExpiryDate };
            List<LogData> lLD;
            VFDLicenseValidationResponse objResponse = IsActivation
                ? new VFDProcessor(ProcessorName).ActivateVFDLicense(objParams, objReqParams, objProxyProperties, out nStatus, out lLD)
                : new VFDProcessor(ProcessorName).CheckLicenseValidity(objParams, objReqParams, objProxyProperties, out nStatus, out lLD);
            LogProcess(lLD);
            if (nStatus != 0)
            {
                Message = Global.GetValueofError(nStatus);
                return false;
            }
            Message = objResponse.ExpiryDate;
            return true;
        }

        /// <summary>
        /// Taxes in force for a TIN (the common database when it is empty), with their count.
        /// </summary>
        public List<TaxTypeMaster> GetApplicableTaxes(string BusinessTIN, out long nCount, Dictionary<string, string> Params)
        {
            long nError;
            List<TaxTypeMaster> lTaxes = new ManageTaxTypeMaster().GetTaxList(BusinessTIN, out nError);
            nCount = lTaxes == null ? 0 : lTaxes.Count;
            return lTaxes;
        }

        /// <summary>
        /// Registers the business with the authority through the processor and stores the device
        /// record it answers with. registrationResult is the processor's code.
        /// </summary>
        public bool RegisterClient(string BusinessName, string BusinessAddress, string BusinessTIN, string EmailID, string PhoneNumber, object FeedbackConfig,
                                   string DevAdd, string DevPort, bool IsDeviceConnectedToLocalServer, bool IsDeviceConnectedOnSerialPort, _SerialPort SerialPort,
                                   string ProxyAddress, string ProxyUserName, string ProxyPasscode, bool IsPrimaryRegistration, string AuthToken,
                                   out long registrationResult, out string jsonStr, bool IsUpdate)
        {
            jsonStr = string.Empty;
            string ProcessorName = GetProcessAssemblyName(IsDeviceConnectedToLocalServer ? 1 : 0, out registrationResult);
            if (registrationResult != 0 || string.IsNullOrWhiteSpace(ProcessorName))
            {
                registrationResult = registrationResult != 0 ? registrationResult : -7035;
                return false;
            }
            RegistrationParams objParams = new RegistrationParams() { MerchantTIN = BusinessTIN, AuthToken = AuthToken, DevAdd = DevAdd, DevPort = DevPort };
            RegistrationRequestParams objReqParams = new RegistrationRequestParams() { LicenseExpiryDate = objConfig.TrialExpiryDate };
            List<LogData> lLD;
            VFDRegistrationResponse objResponse = new VFDProcessor(ProcessorName).RegisterClient(objParams, objReqParams,
                new ProxyProperties() { ProxyAddress = ProxyAddress, ProxyUserName = ProxyUserName, ProxyPasscode = ProxyPasscode }, out lLD);
            LogProcess(lLD);
            registrationResult = objResponse.ResponseCode;
            jsonStr = JsonConvert.SerializeObject(objResponse);
            if (registrationResult != 0 || !objResponse.Result)
                return false;
            VFDMaster objVFD = new VFDMaster() { BusinessName = BusinessName, BusinessTIN = BusinessTIN, AuthToken = objResponse.AccessKey, ClientId = objResponse.ClientId, RegID = objResponse.RegID, Status = 2 };
            if (!new ManageVFDMaster().InsertVFDMaster(objVFD))
                return false;
            VfDmaster = objVFD;
            return true;
        }

        /// <summary>
        /// Registers a ZIMRA device: the processor answers with the device certificate and key,
        /// which are saved for the TIN with the device record and its configuration.
        /// </summary>
        public bool RegisterZimraClient(string PhoneNumber, string BusinessTIN, int VerificationCode, string ClientName, string EmailId, string DeviceSerialNumber,
                                        string DeviceId, string ProxyAddress, string ProxyUserName, string ProxyPasscode,
                                        out string Message, out string Certificate, out string PrivateKey, out string HttpsCertificate)
        {
            Message = string.Empty;
            Certificate = PrivateKey = HttpsCertificate = string.Empty;
            long nErr;
            string ProcessorName = GetProcessAssemblyName(0, out nErr);
            if (nErr != 0 || string.IsNullOrWhiteSpace(ProcessorName))
            {
                Message = Global.GetValueofError(nErr != 0 ? nErr : -7035);
                return false;
            }
            int nDeviceId;
            int.TryParse(DeviceId, out nDeviceId);
            RegistrationParams objParams = new RegistrationParams() { MerchantTIN = BusinessTIN, VFDSerial = DeviceSerialNumber, LicenseKey = VerificationCode.ToString() };
            objParams.AddtionalRequestParamerters = new ZimraRequestParameter() { DeviceId = nDeviceId, DeviceSerial = DeviceSerialNumber };
            List<LogData> lLD;
            VFDRegistrationResponse objResponse = new VFDProcessor(ProcessorName).RegisterClient(objParams, new RegistrationRequestParams() { LicenseExpiryDate = objConfig.TrialExpiryDate },
                new ProxyProperties() { ProxyAddress = ProxyAddress, ProxyUserName = ProxyUserName, ProxyPasscode = ProxyPasscode }, out lLD);
            LogProcess(lLD);
            if (objResponse.ResponseCode != 0 || !objResponse.Result)
            {
                Message = string.IsNullOrEmpty(objResponse.ErrMessage) ? Global.GetValueofError(objResponse.ResponseCode) : objResponse.ErrMessage;
                return false;
            }
            ZimraRegisterClient objDevice = (ZimraRegisterClient)objResponse.AdditionalData;
            Certificate = objDevice.Certificate;
            PrivateKey = objDevice.PrivateKey;
            // The business folder, the device record the VFD list shows, the key pair where the
            // ZIMRA requests read it, and the device's configuration from the server.
            ManageDriverMetaBase objMeta = new ManageDriverMetaBase();
            VFDMaster objVFD = new VFDMaster() { BusinessTIN = BusinessTIN, BusinessName = ClientName, VFDSerial = DeviceSerialNumber, ClientId = DeviceId, Status = 2, ActivatedOn = DateTime.Now.ToString(Global.DateTimeDbFormat) };
            if (!Global.CreateBuisnessDirectoryReady(BusinessTIN) || !new ManageVFDMaster().InsertVFDMaster(objVFD)
                || !objMeta.SetValuesForDriverMeta(BusinessTIN, Global.CertificateKeyName, Certificate, out nErr) || !objMeta.SetValuesForDriverMeta(BusinessTIN, Global.PrivateKeyKeyName, PrivateKey, out nErr))
            {
                Message = Global.GetValueofError(nErr);
                return false;
            }
            VfDmaster = objVFD;
            if (!SaveCertificate(BusinessTIN, Certificate, PrivateKey, out Message)
                || !GetVFDConfig(BusinessTIN, null, nDeviceId, string.Empty, string.Empty, ProxyAddress, ProxyUserName, ProxyPasscode, out Message))
                return false;
            // The fiscal day the server reports becomes the device's current one.
            bool Result;
            int LastDay;
            ZimraStatusResponseData objStatus = GetStatus(BusinessTIN, nDeviceId, string.Empty, string.Empty, DeviceSerialNumber, ProxyAddress, ProxyPasscode, ProxyUserName, out Result, out nErr, out Message);
            if (objStatus == null || !Result)
                return false;
            int.TryParse(objStatus.LastFiscalDayNo, out LastDay);
            ManageVFDConfig objVFDConfig = new ManageVFDConfig();
            return objVFDConfig.UpdateVFDConfig(BusinessTIN, VFDConfigProperties.CURRENT_DAY_STATUS, objStatus.FiscalDayStatus) && objVFDConfig.UpdateVFDConfig(BusinessTIN, VFDConfigProperties.CURRENT_FISCAL_DAY, LastDay);
        }

        /// <summary>
        /// Builds a ZIMRA request for the TIN's device, with its stored certificate and key, and
        /// the processor that sends it. False with nErr and ErrMsg when a step fails.
        /// </summary>
        private static bool PrepareZimraRequest(string TIN, int DeviceId, string DeviceModelName, string DeviceModelVersion, string DeviceSerial,
                                                out VFDProcessor Processor, out RequestParams Request, out long nErr, out string ErrMsg)
        {
            Processor = null;
            Request = null;
            string Certificate, PrivateKey;
            string ProcessorName = GetProcessAssemblyName(0, out nErr);
            ErrMsg = string.Empty;
            if (nErr != 0 || string.IsNullOrWhiteSpace(ProcessorName))
            {
                nErr = nErr != 0 ? nErr : -7035;
                ErrMsg = Global.GetValueofError(nErr);
                return false;
            }
            nErr = GetCertificatePrivateKey(TIN, out Certificate, out PrivateKey, out ErrMsg);
            if (nErr != ErrorCodes.Success)
                return false;
            ZimraStatusRequestParameters zimraReq = new ZimraStatusRequestParameters() { DeviceId = DeviceId, DeviceModelName = DeviceModelName, DeviceModelVersion = DeviceModelVersion, DeviceSerial = DeviceSerial, Certificate = Certificate, PrivateKey = PrivateKey };
            Request = new RequestParams() { AddtionalRequestParamerters = zimraReq, LicenseExpiryDate = objConfig.TrialExpiryDate };
            Processor = new VFDProcessor(ProcessorName);
            return true;
        }

        private static ProxyProperties Proxy(string ProxyAddress, string ProxyUserName, string ProxyPasscode)
        {
            return new ProxyProperties() { ProxyAddress = ProxyAddress, ProxyUserName = ProxyUserName, ProxyPasscode = ProxyPasscode };
        }

        /// <summary>
        /// Copies a processor reply's code and message; true when the code is success.
        /// </summary>
        private static bool ZimraReply(BaseResponse Response, List<LogData> lLD, ref string ErrMsg)
        {
            LogProcess(lLD);
            if (Response.ResponseCode == ErrorCodes.Success)
                return true;
            ErrMsg = string.IsNullOrEmpty(Response.ErrMessage) ? Global.GetValueofError(Response.ResponseCode) : Response.ErrMessage;
            return false;
        }

        /// <summary>
        /// Pings the ZIMRA server for the device; PingResponse is the reply as JSON.
        /// </summary>
        public static bool ZimraGetPingResponse(string TIN, int DeviceId, string DeviceModelName, string DeviceModelVersion, string DeviceSerial,
                                                string ProxyAddress, string ProxyPasscode, string ProxyUserName, out string ErrMsg, out string PingResponse, out int ReportingFrequency)
        {
            VFDProcessor Processor;
            RequestParams Request;
            long nErr;
            PingResponse = string.Empty;
            ReportingFrequency = 0;
            if (!PrepareZimraRequest(TIN, DeviceId, DeviceModelName, DeviceModelVersion, DeviceSerial, out Processor, out Request, out nErr, out ErrMsg))
                return false;
            List<LogData> lLD;
            VFDPingResponse objResponse = Processor.Ping(Request, Proxy(ProxyAddress, ProxyUserName, ProxyPasscode), out lLD);
            if (!ZimraReply(objResponse, lLD, ref ErrMsg))
                return false;
            PingResponse = JsonConvert.SerializeObject(objResponse.ResponseData);
            return true;
        }

        /// <summary>
        /// Has the ZIMRA server issue a new device certificate and stores it, with its key, where
        /// the ZIMRA requests read them (the TIN's driver meta).
        /// </summary>
        public static bool ZimraIssueCertificate(string TIN, int DeviceId, string DeviceModelName, string DeviceModelVersion, string DeviceSerial,
                                                 string ProxyAddress, string ProxyPasscode, string ProxyUserName, out string ErrMsg)
        {
            VFDProcessor Processor;
            RequestParams Request;
            long nErr;
            if (!PrepareZimraRequest(TIN, DeviceId, DeviceModelName, DeviceModelVersion, DeviceSerial, out Processor, out Request, out nErr, out ErrMsg))
                return false;
            List<LogData> lLD;
            VFDIssueCertificateResponse objResponse = Processor.IssueCertificate(Request, Proxy(ProxyAddress, ProxyUserName, ProxyPasscode), out lLD);
            if (!ZimraReply(objResponse, lLD, ref ErrMsg))
                return false;
            ZimraIssueCertificateResponse objCertificate = (ZimraIssueCertificateResponse)objResponse.ResponseData;
            ManageDriverMetaBase objDriverMeta = new ManageDriverMetaBase();
            return objDriverMeta.SetValuesForDriverMeta(TIN, Global.CertificateKeyName, objCertificate.Certificate, out nErr)
                && objDriverMeta.SetValuesForDriverMeta(TIN, Global.PrivateKeyKeyName, objCertificate.PrivateKey, out nErr);
        }

        /// <summary>
        /// Reads the device configuration from the ZIMRA server and stores it as the TIN's VFD
        /// config.
        /// </summary>
        public static bool GetVFDConfig(string TIN, string VatNumber, int DeviceId, string DeviceModelName, string DeviceModelVersion,
                                        string ProxyAddress, string ProxyUserName, string ProxyPasscode, out string ErrMsg)
        {
            VFDProcessor Processor;
            RequestParams Request;
            long nErr;
            if (!PrepareZimraRequest(TIN, DeviceId, DeviceModelName, DeviceModelVersion, string.Empty, out Processor, out Request, out nErr, out ErrMsg))
                return false;
            List<LogData> lLD;
            VFDConfigResponse objResponse = Processor.GetVFDConfig(Request, Proxy(ProxyAddress, ProxyUserName, ProxyPasscode), out lLD);
            if (!ZimraReply(objResponse, lLD, ref ErrMsg))
                return false;
            // The reply goes over the stored config, whose fiscal-day state it does not carry.
            VFDConfig objStored = new ManageVFDConfig().GetVFDConfigByTIN(TIN, out nErr);
            bool IsFirstDay = objStored == null;
            VFDConfig objVFDConfig = objStored ?? new VFDConfig();
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(objResponse.ResponseData), objVFDConfig);
            objVFDConfig.TaxPayerTIN = TIN;
            objVFDConfig.VatNumber = VatNumber ?? objVFDConfig.VatNumber;
            objVFDConfig.DeviceId = DeviceId;
            objVFDConfig.DeviceOperationMode = ((ZimraConfigResponseData)objResponse.ResponseData).DeviceOperatingMode;
            // The server's taxes merged with the stored ones (GetFinalTaxList; the first config is
            // the registration's), saved with the config, and an HSN code for each tax to classify
            // items with.
            List<string> TaxesNotInUse;
            objVFDConfig.ApplicableTaxes = GetFinalTaxList(new List<ZimraTaxData>(((ZimraConfigResponseData)objResponse.ResponseData).ApplicableTaxes ?? new ZimraTaxData[0]), IsFirstDay, out TaxesNotInUse, out nErr);
            return objVFDConfig.ApplicableTaxes != null && new ManageVFDConfig().SaveVFdConfig(objVFDConfig, TaxesNotInUse, IsFirstDay)
                && new ManageHSNMaster().SyncHSN(GetUpdatedHSNAlias(objVFDConfig.ApplicableTaxes, IsFirstDay));
        }

        /// <summary>
        /// Opens the next fiscal day once the ZIMRA server reports the current one closed: the
        /// server opens it, and the device's config records it as open, to close 24 hours later.
        /// </summary>
        public static bool ZimraOpenDay(string TIN, string VatNumber, ZimraCurrentDayStatus CurrentStatus, long VFDConfigId, int DeviceId, string DeviceModelName,
                                        string DeviceModelVersion, string DeviceSerial, int CurrentFiscalDay, int IsDayOpenLocally, DateTime OpenDate,
                                        string ProxyAddress, string ProxyUserName, string ProxyPasscode, out string ErrMsg, out long nErr, SaveMode CurrentOperation)
        {
            bool Result;
            ErrMsg = string.Empty;
            if (CurrentStatus == ZimraCurrentDayStatus.OPEN && IsDayOpenLocally == 1)
            {
                nErr = (long)ErrorOneClientEnum.ERROR_FDAY_ALREADY_SCHEDULED;
                ErrMsg = "Fiscal day " + CurrentFiscalDay + " is already open";
                return false;
            }
            ZimraStatusResponseData objStatus = GetStatus(TIN, DeviceId, DeviceModelName, DeviceModelVersion, DeviceSerial, ProxyAddress, ProxyPasscode, ProxyUserName, out Result, out nErr, out ErrMsg);
            if (objStatus == null || !Result)
                return false;
            if (objStatus.FiscalDayStatus == (int)ZimraCurrentDayStatus.OPEN)
            {
                nErr = (long)ErrorOneClientEnum.ERROR_FDAY_ALREADY_SCHEDULED;
                ErrMsg = "The server reports fiscal day " + objStatus.LastFiscalDayNo + " open";
                return false;
            }
            int LastDay;
            int.TryParse(objStatus.LastFiscalDayNo, out LastDay);
            VFDProcessor Processor;
            RequestParams Request;
            if (!PrepareZimraRequest(TIN, DeviceId, DeviceModelName, DeviceModelVersion, DeviceSerial, out Processor, out Request, out nErr, out ErrMsg))
                return false;
            List<LogData> lLD;
            VFDCompositeConfigResponse objOpened = Processor.GetVFDCompositeConfig(Request, Proxy(ProxyAddress, ProxyUserName, ProxyPasscode), out lLD);
            nErr = objOpened.ResponseCode;
            if (!ZimraReply(objOpened, lLD, ref ErrMsg))
                return false;
            // The server's day becomes the device's current one (not a day opened locally, offline), and
            // its last receipt global number the one the service numbers the next receipt after.
            ManageVFDConfig objManager = new ManageVFDConfig();
            VFDConfig objVFDConfig = objManager.GetVFDConfigByTIN(TIN, out nErr);
            if (objVFDConfig != null)
            {
                objVFDConfig.CurrentFiscalDay = LastDay + 1;
                objVFDConfig.CurrentFiscalDate = OpenDate.ToString(Global.DateTimeDbFormat);
                objVFDConfig.CurrentFiscalCloseTime = OpenDate.AddHours(24).ToString(Global.DateTimeDbFormat);
                objVFDConfig.CurrentFiscalDayStatus = (int)ZimraCurrentDayStatus.OPEN;
                objVFDConfig.IsDayOpenLocally = 0;
                objVFDConfig.LastReceiptGlobalNo = objStatus.LastReceiptGlobalNo;
            }
            if (objVFDConfig == null || !objManager.SaveVFDConfig(objVFDConfig, new List<HSNMaster>()))
            {
                nErr = (long)ErrorOneClientEnum.ERROR_VFD_CONFIG;
                ErrMsg = "Unable to record the open fiscal day";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes the fiscal day on the ZIMRA server with the day's signed receipts, then locally.
        /// </summary>
        public static bool ZimraCloseDay(string TIN, int DeviceId, string DeviceModelName, string DeviceModelVersion, string DeviceSerial,
                                         string ProxyAddress, string ProxyUserName, string ProxyPasscode, string FiscalOpenDate, int CurrentFiscalDay,
                                         List<CapturedData> Receipts, out string ErrMsg)
        {
            VFDProcessor Processor;
            RequestParams Request;
            long nErr;
            if (!PrepareZimraRequest(TIN, DeviceId, DeviceModelName, DeviceModelVersion, DeviceSerial, out Processor, out Request, out nErr, out ErrMsg))
                return false;
            if (Receipts == null)
            {
                Receipts = new List<CapturedData>();
                foreach (InvoiceSignData objReceipt in ManageInvoiceSignData.GetFiscalDayReceipt(TIN, CurrentFiscalDay, out nErr))
                    Receipts.Add(JsonConvert.DeserializeObject<CapturedData>(objReceipt.SignObj));
            }
            List<LogData> lLD;
            VFDCloseDayResponse objResponse = Processor.SendCloseDayCommand(Receipts, Request, Proxy(ProxyAddress, ProxyUserName, ProxyPasscode), out lLD);
            if (!ZimraReply(objResponse, lLD, ref ErrMsg))
                return false;
            return new ManageVFDConfig().CloseDayLocally(TIN, FiscalOpenDate);
        }
    }
}
