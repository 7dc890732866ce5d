/*
 * Checks the tax authority's server for a newer client, downloads it, and sends offline-signed
 * receipts for authorisation, recording each answer locally. Every server call follows the same
 * path: read the installed client version from the download store, fill a request with the VFD's
 * auth token and serial and the license expiry from the shared objConfig, attach proxy settings,
 * resolve the processing assembly name, then call the processor. Errors come back as numeric codes
 * in out parameters and as log lines. Any exception is caught and turned into -1000000. The upload
 * methods also return flags that tell the caller whether to stop processing further receipts.
 * Reading the certificate and private key is a separate static lookup in the driver meta store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using VFD.DBManager;
using Torvemex.VFDBox.Common;
using Torvemex.SignProcess.Core;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Core.Configuration;
using VFDMaster = Torvemex.VFDBox.Common.VFDMaster;
using Torvemex.Client.SignProcess;
using Global = Torvemex.VFDBox.Common.Global;
using SignInvoiceMessageResponse = Torvemex.SignProcess.Core.SignInvoiceMessageResponse;

namespace Torvemex.VFDBox.VFDOperationManager
{
    public partial class VfdOperations
    {
        #region CheckIfUpdateAvailable_New
        /// <summary>
        /// Asks the server whether a newer client exists and, if so, records it in the download
        /// store. Returns true only when the server answers code 0 with a non-empty remote version
        /// and that record is written. nErr carries local or transport errors. A non-zero server
        /// response code leaves nErr at 0 and puts the error text in Message instead, so callers
        /// must read both. Version is set as soon as a remote version arrives, even if recording it
        /// then fails.
        /// </summary>
        public bool CheckIfUpdateAvailable(VFDMaster objVFD, OperationInputParams objInputParams, out long nErr, out string Message, out string Version, bool IsCallFromService = true)
        {
            bool result = false;
            ManageDownloadManager objDownloadManger = new ManageDownloadManager();
            // All outs start empty, so every early return leaves them defined.
            nErr = 0;
            Message = string.Empty;
            Version = string.Empty;

            try
            {
                int IntnErr;
                // If this lookup fails, the whole request is skipped and the else branch below
                // passes the store's code out through nErr.
                string strClientVersion = objDownloadManger.GetCurrentVersion(out IntnErr);

                if (IntnErr == 0)
                {
                    if (!string.IsNullOrEmpty(strClientVersion))
                    {
                        Torvemex.VFDProcess.Core.UpdateRequestParams objUpdateRequestParams = new Torvemex.VFDProcess.Core.UpdateRequestParams();
                        // The VFD's stored token is used unless the shared configuration says no
                        // auth token is available; in that case CaptureNoAuthTokenToken supplies
                        // the value.
                        objUpdateRequestParams.AuthToken = objVFD.AuthToken;
                        if (!objConfig.IsAuthTokenAvailable)
                        {
                            objUpdateRequestParams.AuthToken = CaptureNoAuthTokenToken();
                        }
                        // IsNonNTR is true only when the VFD's CMP equals CMPCode.NONNTR.
                        bool IsNonNTR = objVFD.CMP == CMPCode.NONNTR ? true : false;
                        objUpdateRequestParams.IsNonNTR = IsNonNTR;
                        objUpdateRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;

                        objUpdateRequestParams.ClientVersion = strClientVersion;
                        objUpdateRequestParams.VFDSerial = objVFD.VFDSerial;
                        // The access key and client id come from the caller's input params, not
                        // from the VFD record.
                        objUpdateRequestParams.AuthKey = objInputParams.AccessKey;
                        objUpdateRequestParams.ClientID = objInputParams.ClientId;

                        // Proxy details are copied field by field as given, including empty
                        // values.
                        Torvemex.VFDProcess.Core.ProxyProperties objProxyParams = new Torvemex.VFDProcess.Core.ProxyProperties();
                        objProxyParams.ProxyAddress = objInputParams.ProxyAddress;
                        objProxyParams.ProxyPasscode = objInputParams.ProxyPasscode;
                        objProxyParams.ProxyUserName = objInputParams.ProxyUserName;

                        // Resolves which VFD process assembly handles the request. A lookup error
                        // is turned into Message text below. A blank name is its own error, -7035,
                        // and returns at once with Message left empty.
                        string vfdProccessAssemblyName = GetProcessAssemblyName(MODULES.VFDProcess, out nErr);
                        if (nErr == 0)
                        {
                            if (string.IsNullOrWhiteSpace(vfdProccessAssemblyName))
                            {
                                nErr = -7035;
                                return false;
                            }

                            List<LogData> lstResponseLogData = new List<LogData>();
                            // The processor hands back its response log through the out list,
                            // replacing the empty list created above. nErr reflects the call
                            // itself, while the server's own verdict is in ResponseCode.
                            Torvemex.VFDProcess.Core.CheckUpdateResponse objCheckUpdateResponse = new Torvemex.VFDProcess.Managers.VFDProcessor(vfdProccessAssemblyName).CheckUpdate(objUpdateRequestParams, objProxyParams, out lstResponseLogData, out nErr);
                            if (nErr == 0)
                            {
                                // Only response code 0 counts as success. Any other code is turned
                                // into text for Message and logged, and nErr stays 0.
                                if (objCheckUpdateResponse.ResponseCode == 0)
                                {
                                    if (string.IsNullOrEmpty(objCheckUpdateResponse.RemoteVersion))
                                    {
                                        VFDLogger.LogErrorMessage("VFDManager:- Remote version is empty in response");
                                    }
                                    else
                                    {
                                        // The new download record holds the remote version and
                                        // file name, with IsActive 0 and Status 2.
                                        // ManageDownloadManager stores it. Its out Message is kept
                                        // when it returns false and replaced with the success text
                                        // when it returns true.
                                        DownloadManager downloadManager = new DownloadManager();
                                        downloadManager.Version = objCheckUpdateResponse.RemoteVersion;
                                        Version = objCheckUpdateResponse.RemoteVersion;
                                        downloadManager.IsActive = 0;
                                        downloadManager.Status = 2;
                                        downloadManager.FIleName = objCheckUpdateResponse.FileName;
                                        if (ManageDownloadManager(downloadManager, IsCallFromService, out Message))
                                        {
                                            Message = "New version: " + objCheckUpdateResponse.RemoteVersion + " was found. New version was downloaded and will be implemented after BO upload closes";
                                            result = true;
                                        }
                                    }
                                }
                                else
                                {
                                    Message = Global.GetValueofError(objCheckUpdateResponse.ResponseCode);
                                    VFDLogger.LogErrorMessage(Message);
                                }
                            }
                            else if (nErr == 401)
                            {
                                // A 401 from the transport clears the session variables kept for
                                // this business TIN. Message stays empty and nErr stays 401.
                                if (!CleanSessionVariable(objVFD.BusinessTIN))
                                {
                                    VFDLogger.LogErrorMessage("VFDManager:- Unable to clean sesssion variables In_Unauthorised");
                                }
                            }
                            else
                            {
                                // Message is still empty here, so appending just gives the text
                                // for nErr.
                                Message += Global.GetValueofError(nErr);
                            }
                        }
                        else
                        {
                            // This is the text for the assembly-lookup error, which is also
                            // logged.
                            Message = Global.GetValueofError(nErr);
                            VFDLogger.LogErrorMessage(Message);
                        }
                    }
                    else
                    {
                        // An empty stored version returns false with nErr 0; only Message says
                        // why.
                        VFDLogger.LogErrorMessage("VFDManager:- CheckIfUpdateAvailable does not have client version");
                        Message = "Client version is not available";
                        return result;
                    }

                }
                else
                {
                    VFDLogger.LogErrorMessage("VFDManager:- Unable to get current Version");
                    // The download store's error code is passed out unchanged.
                    nErr = IntnErr;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the store or the processor ends with result false and code
                // -1000000. Message keeps whatever was set before the throw.
                VFDLogger.LogErrorMessage("VFDManager:- Exception in CheckIfUpdateAvailable" + ex.Message);
                nErr = -1000000;
            }

            return result;
        }
        #endregion

        #region DownloadNewVersion
        /// <summary>
        /// Downloads the version that the download store names as the one to fetch. Progress is
        /// recorded in that store: DOWNLOADING before the transfer, then DOWNLOADED or FAILED after
        /// it. True when the version was downloaded; errors are only logged, because nErr here is
        /// a local variable.
        /// </summary>
        public bool DownloadNewVersion(VFDMaster objVFD, OperationInputParams objInputParams)
        {
            bool result = false;
            ManageDownloadManager objDownloadManger = new ManageDownloadManager();
            long nErr = 0;
            try
            {
                int IntnErr;
                string strClientVersion = objDownloadManger.GetCurrentVersion(out IntnErr);

                if (IntnErr == 0)
                {
                    // This is the same client-version check as in the update query. An empty
                    // version returns before any download is attempted.
                    if (!string.IsNullOrEmpty(strClientVersion))
                    {
                        ManageDownloadManager objManageDownloadManager = new ManageDownloadManager();
                        string strVersionToDownload = objManageDownloadManager.GetVersionNameToDownload(out IntnErr);
                        // A lookup error and an empty version name take the same branch: both are
                        // logged. The error text is added only when the lookup itself failed.
                        if (IntnErr == 0 && !string.IsNullOrEmpty(strVersionToDownload))
                        {
                            Torvemex.VFDProcess.Core.DownloadRequestParams objDownloadRequestParams = new Torvemex.VFDProcess.Core.DownloadRequestParams();

                            // The request fields are the same as in the update check, plus a
                            // download directory.
                            objDownloadRequestParams.AuthToken = objVFD.AuthToken;
                            if (!objConfig.IsAuthTokenAvailable)
                            {
                                objDownloadRequestParams.AuthToken = CaptureNoAuthTokenToken();
                            }
                            bool IsNonNTR = objVFD.CMP == CMPCode.NONNTR ? true : false;
                            objDownloadRequestParams.IsNonNTR = IsNonNTR;
                            objDownloadRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;

                            objDownloadRequestParams.ClientVersion = strClientVersion;
                            objDownloadRequestParams.VFDSerial = objVFD.VFDSerial;
                            // Files go to the configured temp directory, with a backslash appended
                            // so the base path ends in a separator.
                            objDownloadRequestParams.BasePathToDownload = new Torvemex.VFDBox.Common.Xml.DriverAFileConfiguration().DirPathTemp + @"\";
                            objDownloadRequestParams.AuthKey = objInputParams.AccessKey;
                            objDownloadRequestParams.ClientID = objInputParams.ClientId;

                            Torvemex.VFDProcess.Core.ProxyProperties objProxyParams = new Torvemex.VFDProcess.Core.ProxyProperties();
                            objProxyParams.ProxyAddress = objInputParams.ProxyAddress;
                            objProxyParams.ProxyPasscode = objInputParams.ProxyPasscode;
                            objProxyParams.ProxyUserName = objInputParams.ProxyUserName;

                            string vfdProccessAssemblyName = GetProcessAssemblyName(MODULES.VFDProcess, out nErr);
                            if (nErr == 0)
                            {
                                if (string.IsNullOrWhiteSpace(vfdProccessAssemblyName))
                                {
                                    nErr = -7035;
                                    return false;
                                }

                                List<LogData> lstResponseLogData = new List<LogData>();
                                // The record is marked DOWNLOADING before the transfer starts. If
                                // that status write fails, no download is attempted.
                                if (objManageDownloadManager.UpdateVersionStatus(strVersionToDownload, (int)DownloadStatus.DOWNLOADING))
                                {

                                    // On success, IgnorePreviousDownloadedVersion runs before the
                                    // new version is marked DOWNLOADED. On failure, the record
                                    // becomes FAILED and the text for nErr is logged.
                                    if (new Torvemex.VFDProcess.Managers.VFDProcessor(vfdProccessAssemblyName).DownloadOTAUpdate(objDownloadRequestParams, objProxyParams, out lstResponseLogData, out nErr))
                                    {
                                        VFDLogger.LogDebugMessage("VFDMIddleware:- Downloaded new version");
                                        objManageDownloadManager.IgnorePreviousDownloadedVersion();
                                        objManageDownloadManager.UpdateVersionStatus(strVersionToDownload, (int)DownloadStatus.DOWNLOADED);
                                        result = true;
                                    }
                                    else
                                    {
                                        VFDLogger.LogErrorMessage("VFDMIddleware:- Failed to download newrsion");
                                        objManageDownloadManager.UpdateVersionStatus(strVersionToDownload, (int)DownloadStatus.FAILED);
                                        VFDLogger.LogErrorMessage(Global.GetValueofError(nErr));
                                    }
                                    // The server response log is processed whether the download
                                    // succeeded or failed.
                                    LogProcess(lstResponseLogData);
                                }
                                else
                                {
                                    VFDLogger.LogErrorMessage("VFDMIddleware:- Failed to initiate downloading of OTA");
                                }
                            }

                            else
                            {
                                VFDLogger.LogErrorMessage(Global.GetValueofError(nErr));
                            }
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("VFDMIddleware:- Unable to find new version to download OTA");
                            if (IntnErr != 0)
                            {
                                VFDLogger.LogErrorMessage(Global.GetValueofError(IntnErr));
                            }

                        }
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("VFDManager:- CheckIfUpdateAvailable does not have client version");
                        return result;
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("VFDManager:- Unable to get current Version");
                    nErr = IntnErr;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with its message, and the method returns false.
                VFDLogger.LogErrorMessage("VFDManager:- Exception in DownloadNewVersion" + ex.Message);
                nErr = -1000000;
            }

            return result;
        }
        #endregion

        #region Upload to server managers

        /// <summary>
        /// Uploads one stored offline receipt, found by invoice number and business TIN. It loads
        /// the receipt's sign data, the VFD record and the installed client version, then builds
        /// the sign request. The IOperations implementation supplies extra parameters and validates
        /// the receipt before the worker overload below sends it. Only result, errMsg and nErr
        /// reach the caller.
        /// </summary>
        public bool _UploadLocalAuthoirisedReceipt(IOperations VFDOperation, string InvoiceNumber, string BusinessTIN, int IsDeviceConnectedToLocalServer, int IsPriceTaxIncluding, string ProxyAddress, string ProxyUserName, string ProxyPassword, out string errMsg, out long nErr)
        {
            bool result = false;
            nErr = 0;
            errMsg = string.Empty;
            ManageInvoiceDataMaster objInvoiceDataMaster = new ManageInvoiceDataMaster();
            // Which else branch runs depends on how the lookup fails. An invoice lookup error
            // reaches the outermost else. A missing row, meaning null with no error, reaches the
            // else just above it.
            InvoiceSignData objInvoiceSignData = objInvoiceDataMaster.GetInvoiceDetails(InvoiceNumber, BusinessTIN, out nErr);
            if (nErr == 0)
            {
                if (objInvoiceSignData != null)
                {
                    ManageVFDMaster objVFDManager = new ManageVFDMaster();
                    // VFD details are looked up by the same business TIN. A lookup error and a
                    // null record each have their own message.
                    VFDMaster objvfd = objVFDManager.GetVFDDetails(BusinessTIN, out nErr);

                    if (nErr == 0)
                    {
                        if (objvfd != null)
                        {
                            ManageDownloadManager objDownloadManger = new ManageDownloadManager();

                            int IntnErr;
                            string strClientVersion = objDownloadManger.GetCurrentVersion(out IntnErr);

                            if (IntnErr == 0)
                            {
                                bool IsProcessNeedToBeStopped = true;
                                SignRequestParams objSignRequestParams = new SignRequestParams();
                                // The token, serial, server key and client id all come from the
                                // stored VFD record. The price flag is sent as the text of the
                                // integer, so 1 becomes "1".
                                objSignRequestParams.AuthToken = objvfd.AuthToken;
                                objSignRequestParams.VFDSerial = objvfd.VFDSerial;
                                objSignRequestParams.ServerKey = objvfd.ServerKey;
                                objSignRequestParams.ClientVersion = strClientVersion;
                                objSignRequestParams.ClientID = objvfd.ClientId;
                                objSignRequestParams.IsPriceTaxincluding = IsPriceTaxIncluding.ToString();

                                objSignRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;

                                OperationInputParams objOperationInputParams = new OperationInputParams();
                                // The input is marked as uploading before the IOperations
                                // implementation is asked for extra request parameters. Its output
                                // params are later passed to the validator and to the worker.
                                objOperationInputParams.IsUploading = true;
                                OperationOutputParams objOperationOutputParams = new OperationOutputParams();
                                    object obj = VFDOperation.GetSignRequestAdditionalParams(objvfd, objOperationInputParams, out objOperationOutputParams, out nErr);
                                    if (nErr == 0)
                                    {
                            objSignRequestParams.AddtionalRequestParamerters = obj;
                            // The receipt is sent only when the IOperations implementation accepts
                            // it. Otherwise nErr is whatever the validator set and errMsg stays
                            // empty.
                            if (VFDOperation.ValidateReceiptTobeUploaded(objInvoiceSignData, objOperationOutputParams, out nErr))
                                        {

                                            Torvemex.VFDProcess.Core.ProxyProperties objProxyParams = new Torvemex.VFDProcess.Core.ProxyProperties();
                                objProxyParams.ProxyAddress = ProxyAddress;
                                objProxyParams.ProxyPasscode = ProxyPassword;
                                objProxyParams.ProxyUserName = ProxyUserName;

                                bool IsProcessNeedToBeStoppedOnError = false;

                                // IsDeviceConnectedToLocalServer is passed on, and the worker uses
                                // it to choose which sign assembly to load.
                                result = UploadLocalAuthorisedReceipts(VFDOperation,objInvoiceSignData, objvfd, objSignRequestParams, objOperationOutputParams,
                                                                    objProxyParams, IsDeviceConnectedToLocalServer, out IsProcessNeedToBeStopped, out IsProcessNeedToBeStoppedOnError, out errMsg, out nErr);

                            }
                        }
                    }
                }
                else
                {
                    // Every lookup failure in this method uses -1000000, so errMsg is what tells
                    // them apart.
                    nErr = -1000000;
                    errMsg = "Unable to get VFD details from VFD master";
                }

            }
                    else
                    {
                        nErr = -1000000;
                    errMsg = "Sql Exception occured while processing data base while trying through download manager";
                        errMsg = errMsg + Global.GetValueofError(nErr);
                    }

            }
            else
            {
                nErr = -1000000;
                errMsg = "Invoice sign data is not present, message from UI";
            }
        }

            else
            {
                nErr = -1000000;
                errMsg = "Sql Exception has occured while precessing data base while trying to access invoice sign data InvoiceDataMaster";
                errMsg = errMsg + Global.GetValueofError(nErr);
            }

            return result;
        }

        /// <summary>
        /// Sends one offline-signed receipt for server authorisation and records the answer through
        /// the IOperations implementation. Returns true only when the server answers code 0 and
        /// UpdateReceiptAfterUploading succeeds. IsProcessNeedToBeStopped tells the caller to halt
        /// further uploads. DoesServerResponseRequiredTobeSendToUI marks the 401 and 1023 answers.
        /// The sign request must already hold the token, client version and extra parameters, as
        /// _UploadLocalAuthoirisedReceipt fills them.
        /// </summary>
        public bool UploadLocalAuthorisedReceipts(IOperations VFDOperations,InvoiceSignData LocalSignedReceipt, VFDMaster objVFD, SignRequestParams objRequestparams,
                                                 OperationOutputParams objOutputParams, Torvemex.VFDProcess.Core.ProxyProperties objProxyParams,
                                                 int IsDeviceConnectedToLocalServer, out bool IsProcessNeedToBeStopped,out bool DoesServerResponseRequiredTobeSendToUI, out string errMsg, out long nErr)
        {
            nErr = 0;
            IsProcessNeedToBeStopped = false;
            DoesServerResponseRequiredTobeSendToUI = false;
            errMsg = string.Empty;
            bool result = false;

            try
            {
                // SignObj holds the receipt as it was captured, stored as JSON. If deserializing
                // yields null, the method stops processing with -9979.
                CapturedData objcapturedData = (CapturedData)JsonConvert.DeserializeObject(LocalSignedReceipt.SignObj, typeof(CapturedData));

                if (objcapturedData != null)
                {
                    // The sign assembly depends on whether the device is connected to a local
                    // server. A lookup error stops processing with that code in nErr, and a blank
                    // name stops it with -7035.
                    string vfdSignAssemblyName = GetVFDProcessAssemblyName(IsDeviceConnectedToLocalServer, out nErr);

                    if (nErr == 0)
                    {
                        if (string.IsNullOrWhiteSpace(vfdSignAssemblyName))
                        {
                            nErr = -7035;
                            IsProcessNeedToBeStopped = true;
                            return result;
                        }
                        OfflineSignProperties objSignprops = new OfflineSignProperties();
                        objSignprops.DutyRoaster = objVFD.DutyRoaster;
                        objSignprops.Hash = LocalSignedReceipt.Hash;
                        objSignprops.QRC = LocalSignedReceipt.QRCString;
                        objSignprops.Serial = objVFD.VFDSerial;
                        objSignprops.Signature = LocalSignedReceipt.Signature;
                        // The request object passed in is changed here. Its SaleIdentifier is
                        // overwritten with the text of this receipt's sale type, so a reused
                        // request carries the last receipt's value.
                        objRequestparams.SaleIdentifier = LocalSignedReceipt.SaleType.ToString();
                        List<LogData> lstResponseLogData = new List<LogData>();
                        // The response log comes back through the out list and is processed once,
                        // after the answer has been handled.
                        SignInvoiceMessageResponse objSignInvoiceMessageResponse = new Torvemex.Client.SignProcess.Sign(vfdSignAssemblyName).AuthoriseOfflineSignedReceipt(objcapturedData, objRequestparams, objSignprops, objProxyParams, out lstResponseLogData);

                        // Code 0 means the receipt was authorised. The result then depends on
                        // recording the server's signature, hash and response against the stored
                        // invoice number and receipt type.
                        if (objSignInvoiceMessageResponse != null && objSignInvoiceMessageResponse.ResponseCode == 0)
                        {
                            FormatDateTime(DateTime.Now);

                            result = VFDOperations.UpdateReceiptAfterUploading(objVFD.BusinessTIN, LocalSignedReceipt.InvoiceNumber, LocalSignedReceipt.RectType, objSignInvoiceMessageResponse.SigNatureString,
                                                                           objSignInvoiceMessageResponse.Hash, objSignInvoiceMessageResponse);

                            if (result)
                            {
                                VFDLogger.LogInfoMessage("Receipt has been uploaded and response has been recorded in DB InvoiceNumber:- " + LocalSignedReceipt.InvoiceNumber + " TIN number:- " + objConfig.TinIdentifier + " " + objVFD.BusinessTIN);
                            }
                            else
                            {
                                VFDLogger.LogInfoMessage("Receipt has been uploaded but response has been recorded in DB InvoiceNumber:- " + LocalSignedReceipt.InvoiceNumber + " TIN number:- " + objConfig.TinIdentifier + " " + objVFD.BusinessTIN);
                            }
                        }
                        else
                        {     
                            // When the server marks the answer as needing a receipt status update,
                            // SetResponseForOffline stores the code. nErr stays 0 and no flag is
                            // set, so the caller moves on to the next receipt.
                            if (objSignInvoiceMessageResponse.IsReceiptStatusRequiredToBeUpdated)
                            {
                                VFD.DBManager.ManageInvoiceSignData.SetResponseForOffline((int)objSignInvoiceMessageResponse.ResponseCode, LocalSignedReceipt.InvoiceNumber, LocalSignedReceipt.RectType, objVFD.BusinessTIN);
                            }
                            else
                            {
                                // All other codes go out through nErr. 401 and 1023 stop
                                // processing and set the UI flag. -9992 and -9994 stop processing
                                // with a logged message. Any other code is logged and processing
                                // continues.
                                nErr = objSignInvoiceMessageResponse.ResponseCode;
                                if (objSignInvoiceMessageResponse.ResponseCode == 401)
                                {
                                    DoesServerResponseRequiredTobeSendToUI = true;
                                    IsProcessNeedToBeStopped = true;
                                }
                                else if (objSignInvoiceMessageResponse.ResponseCode == 1023)
                                {
                                    DoesServerResponseRequiredTobeSendToUI = true;
                                    IsProcessNeedToBeStopped = true;
                                }
                                else if (objSignInvoiceMessageResponse.ResponseCode == -9992)
                                {
                                    errMsg = "License has expired";
                                    VFDLogger.LogErrorMessage(errMsg);
                                    IsProcessNeedToBeStopped = true;
                                }
                                else if (objSignInvoiceMessageResponse.ResponseCode == -9994)
                                {
                                    errMsg = Global.GetValueofError(objSignInvoiceMessageResponse.ResponseCode);
                                    VFDLogger.LogErrorMessage(errMsg + " Ignoring receipt to upload as it is null");
                                    IsProcessNeedToBeStopped = true;
                                }
                                else
                                {
                                    errMsg = Global.GetValueofError(objSignInvoiceMessageResponse.ResponseCode);
                                    VFDLogger.LogErrorMessage(errMsg + " Ignoring receipt to upload as it is null");
                                }
                            }
                        }

                        // The log is processed only when the server call was made; the earlier
                        // returns skip it.
                        LogProcess(lstResponseLogData);
                        return result;
                    }
                    else
                    {
                        // A sign assembly lookup error stops processing and keeps the lookup's
                        // code in nErr.
                        IsProcessNeedToBeStopped = true;
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("Problem in deserializing data that was saved onto local database and no longer can proceed to either MDS server");
                    nErr = -9979;
                    IsProcessNeedToBeStopped = true;
                    return result;
                }
                
            }
            catch (Exception ex)
            {
                // An exception sets -1000000 but leaves both flags false, so the caller continues
                // with the next receipt.
                VFDLogger.LogErrorMessage("Exception in uploading the receipt:- " + LocalSignedReceipt.InvoiceNumber);
                VFDLogger.HandleExceptions(ex);
                nErr = -1000000;
            }
            return result;
        }

        /// <summary>
        /// Standalone version of the upload that builds the sign request itself from the VFD
        /// record, the VFD config and the given client version. Instead of an IOperations
        /// implementation, it uses Helper with the shared configuration's short RA name for the
        /// extra parameters and the receipt update. Unlike the overload above, it keys the database
        /// update on the deserialized receipt, processes the response log right after the call, and
        /// clears session variables on 401. Returns true only when the server answers 0 and the
        /// database update succeeds.
        /// </summary>
        public bool UploadLocalAuthorisedReceipts(InvoiceSignData LocalSignedReceipt, VFDMaster objVFD, VFDConfig objVFDConfig, string ClientVersion, int IsDeviceConnectedToLocalServer,
                                                 int IsPriceTaxIncluding, string ProxyAddress, string ProxyUserName, string ProxyPassword,
                                                 out bool IsProcessNeedToBeStopped, out string errMsg, out long nErr)
        {
            bool result = false;
            nErr = 0;
            IsProcessNeedToBeStopped = false;
            errMsg = string.Empty;

            try
            {
                // This check runs first, so a receipt that cannot be deserialized stops processing
                // with -9979 before any assembly is resolved or request built.
                CapturedData objcapturedData = (CapturedData)JsonConvert.DeserializeObject(LocalSignedReceipt.SignObj, typeof(CapturedData));

                if (objcapturedData == null)
                {
                    VFDLogger.LogErrorMessage("Problem in deserializing data that was saved onto local database and no longer can proceed to either MDS server");
                    nErr = -9979;
                    IsProcessNeedToBeStopped = true;
                    return false;
                }

                // A lookup error stops processing with its code in nErr; a blank name stops it
                // with -7035.
                string vfdSignAssemblyName = GetVFDProcessAssemblyName(IsDeviceConnectedToLocalServer, out nErr);

                if (nErr == 0)
                {
                    if (string.IsNullOrWhiteSpace(vfdSignAssemblyName))
                    {
                        nErr = -7035;
                        IsProcessNeedToBeStopped = true;
                        return false;
                    }

                    Helper objHelper = new Helper();
                    SignRequestParams objSignRequestParams = new SignRequestParams();
                    objSignRequestParams.AuthToken = objVFD.AuthToken;
                    objSignRequestParams.VFDSerial = objVFD.VFDSerial;
                    objSignRequestParams.ServerKey = objVFD.ServerKey;
                    objSignRequestParams.ClientVersion = ClientVersion;
                    objSignRequestParams.ClientID = objVFD.ClientId;
                    objSignRequestParams.IsPriceTaxincluding = IsPriceTaxIncluding.ToString();
                    objSignRequestParams.LicenseExpiryDate = objConfig.TrialExpiryDate;

                    string strAdditionalParamsMessage;
                    // Helper builds the extra parameters from the short RA name, the VFD config
                    // and the VFD record. A failure logs the invoice number and stops processing
                    // with Helper's nErr.
                    objSignRequestParams.AddtionalRequestParamerters = objHelper.GetSignRequestAdditionalParams(objConfig.RANameShort, objVFDConfig, objVFD, 0, out strAdditionalParamsMessage, out nErr, true);
                    if (nErr != 0)
                    {
                        VFDLogger.LogErrorMessage("Unable to get additional sign request parameters for receipt:- " + LocalSignedReceipt.InvoiceNumber);
                        IsProcessNeedToBeStopped = true;
                        return false;
                    }

                    Torvemex.VFDProcess.Core.ProxyProperties objProxyParams = new Torvemex.VFDProcess.Core.ProxyProperties();
                    objProxyParams.ProxyAddress = ProxyAddress;
                    objProxyParams.ProxyPasscode = ProxyPassword;
                    objProxyParams.ProxyUserName = ProxyUserName;

                    OfflineSignProperties objSignprops = new OfflineSignProperties();
                    objSignprops.DutyRoaster = objVFD.DutyRoaster;
                    objSignprops.Hash = LocalSignedReceipt.Hash;
                    objSignprops.QRC = LocalSignedReceipt.QRCString;
                    objSignprops.Serial = objVFD.VFDSerial;
                    objSignprops.Signature = LocalSignedReceipt.Signature;
                    objSignRequestParams.SaleIdentifier = LocalSignedReceipt.SaleType.ToString();

                    List<LogData> lstResponseLogData = new List<LogData>();
                    SignInvoiceMessageResponse objSignInvoiceMessageResponse = new Torvemex.Client.SignProcess.Sign(vfdSignAssemblyName).AuthoriseOfflineSignedReceipt(objcapturedData, objSignRequestParams, objSignprops, objProxyParams, out lstResponseLogData);
                    // The response log is processed before the answer is checked, so it is kept
                    // even if the handling below throws.
                    LogProcess(lstResponseLogData);

                    if (objSignInvoiceMessageResponse != null && objSignInvoiceMessageResponse.ResponseCode == 0)
                    {
                        FormatDateTime(DateTime.Now);

                        // The database update uses the invoice number and receipt type from the
                        // deserialized receipt, with the type cast to int, rather than the stored
                        // row's fields.
                        if (objHelper.UpdateReceiptAfterUploading(objConfig.RANameShort, objVFD.BusinessTIN, objcapturedData.InvoiceNumber, (int)objcapturedData.ReceiptType,
                                                                 objSignInvoiceMessageResponse.SigNatureString, objSignInvoiceMessageResponse.Hash, objSignInvoiceMessageResponse))
                        {
                            VFDLogger.LogInfoMessage("Receipt has been uploaded and response has been recorded in DB InvoiceNumber:- " + objcapturedData.InvoiceNumber + " TIN number:- " + objConfig.TinIdentifier + " " + objVFD.BusinessTIN);
                            result = true;
                        }
                        else
                        {
                            // A successful upload whose database write fails returns false, with
                            // errMsg set and nErr 0.
                            errMsg = "Receipt has been uploaded but response has been recorded in DB InvoiceNumber:- " + objcapturedData.InvoiceNumber + " TIN number:- " + objConfig.TinIdentifier + " " + objVFD.BusinessTIN;
                            VFDLogger.LogInfoMessage(errMsg);
                        }
                    }
                    else if (objSignInvoiceMessageResponse.IsReceiptStatusRequiredToBeUpdated)
                    {
                        // Status-update answers are recorded without stopping processing. errMsg
                        // is set only when recording fails, and result stays false either way.
                        if (!VFD.DBManager.ManageInvoiceSignData.SetResponseForOffline((int)objSignInvoiceMessageResponse.ResponseCode, objcapturedData.InvoiceNumber, (int)objcapturedData.ReceiptType, objVFD.BusinessTIN))
                        {
                            errMsg = "Unable to record server response in DB InvoiceNumber:- " + objcapturedData.InvoiceNumber + " TIN number:- " + objConfig.TinIdentifier + " " + objVFD.BusinessTIN;
                            VFDLogger.LogInfoMessage(errMsg);
                        }
                    }
                    else
                    {
                        // Every other code goes out through nErr. Only 401, 1023, -9992 and -9994
                        // set the stop flag, so any other code lets the caller continue.
                        nErr = objSignInvoiceMessageResponse.ResponseCode;
                        if (objSignInvoiceMessageResponse.ResponseCode == 401)
                        {
                            // On 401, the session variables for this business TIN are cleared, and
                            // processing stops even if clearing fails.
                            if (!CleanSessionVariable(objVFD.BusinessTIN))
                            {
                                VFDLogger.LogErrorMessage("VFDManager:- Unable to clean session variables");
                            }
                            IsProcessNeedToBeStopped = true;
                        }
                        else if (objSignInvoiceMessageResponse.ResponseCode == 1023)
                        {
                            nErr = 1023;
                            IsProcessNeedToBeStopped = true;
                        }
                        else if (objSignInvoiceMessageResponse.ResponseCode == -9992)
                        {
                            errMsg = "License has expired";
                            VFDLogger.LogErrorMessage(errMsg);
                            IsProcessNeedToBeStopped = true;
                        }
                        else if (objSignInvoiceMessageResponse.ResponseCode == -9994)
                        {
                            IsProcessNeedToBeStopped = true;
                        }
                    }
                }
                else
                {
                    // An assembly lookup error stops processing and keeps its code in nErr.
                    IsProcessNeedToBeStopped = true;
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Exception in uploading the receipt:- " + LocalSignedReceipt.InvoiceNumber);
                VFDLogger.HandleExceptions(ex);
                // As in the overload above, an exception leaves IsProcessNeedToBeStopped false.
                nErr = -1000000;
            }
            return result;
        }

        #endregion

        #region Get certificate from Metabase
        
        /// <summary>
        /// Reads the certificate and then the private key for a TIN from the driver meta store, and
        /// returns 0 when both are non-empty. A store error returns the store's own code, with
        /// ErrMsg ending in that code; for example, code 5 gives text ending in 5. An empty
        /// certificate returns -522, and an empty private key returns -523. The private key is read
        /// only after the certificate succeeds, so PrivateKey stays empty when the certificate read
        /// fails.
        /// </summary>
        public static int GetCertificatePrivateKey(string TIN, out string Certificate, out string PrivateKey, out string ErrMsg)
        {
            int RetVal = 0;
            Certificate = string.Empty;
            PrivateKey = string.Empty;
            ErrMsg = string.Empty;

            ManageDriverMetaBase objDriverMetaManager = new ManageDriverMetaBase();

            Certificate = objDriverMetaManager.GetValuesFromDriverMeta(TIN,Global.CertificateKeyName, out RetVal);
            if (RetVal == 0)
            {
                if (string.IsNullOrEmpty(Certificate))
                {
                    ErrMsg = "Unable to get Certificate details";
                    RetVal = -522;
                    return RetVal;
                }
            }
            else
            {
                ErrMsg = "Exception in getting the Certificate details" + RetVal;
                return RetVal;
            }


            // RetVal is reused. It is 0 on this path after the certificate read and is overwritten
            // by the key read.
            PrivateKey = objDriverMetaManager.GetValuesFromDriverMeta(TIN,Global.PrivateKeyKeyName, out RetVal);
            if (RetVal == 0)
            {
                if (string.IsNullOrEmpty(PrivateKey))
                {
                    ErrMsg = "Unable to get Private Key details";
                    RetVal = -523;
                    return RetVal;
                }
            }
            else
            {
                ErrMsg = "Exception in getting the Private Key details" + RetVal;
                return RetVal;
            }
            // Only reached when both lookups returned 0 with non-empty values, so this returns 0.
            return RetVal;
        }
        #endregion
    }
}
