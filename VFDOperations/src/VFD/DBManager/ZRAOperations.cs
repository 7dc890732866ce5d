/*
 * Implements the device operations for one fiscal-device mode. Most calls first load the device's
 * stored configuration, by serial or by business TIN, and then either check it or pass its values
 * on to VfdOperations and the database managers. The usual order for a sale is:
 * PreprocessingValidation confirms the fiscal day is open and before its close time;
 * GetSignRequestAdditionalParams gathers device identity, certificate, key and the previous
 * receipt hash for chaining; GetSignatureToPrint builds the printed verification line. Unlinking
 * is a two-step sequence: PreProcessingDelinkVFD queries the live device status, then DelinkVFD
 * removes the stored rows.
 */
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Kernel;
using Torvemex.VFDBox.VFDOperationManager;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using System;
using System.Collections.Generic;
using System.Linq;
using Item = Torvemex.VFDBox.Kernel.Item;
using CapturedData = Torvemex.SignProcess.Core.CapturedData;
using SignInvoiceMessageResponse = Torvemex.SignProcess.Core.SignInvoiceMessageResponse;
using Global = Torvemex.VFDBox.Common.Global;

namespace VFD.DBManager
{
    public class ZRAOperations : IOperations
    {
        public ZRAOperations()
        { }
        /// <summary>
        /// Reads the stored config for the serial, then asks the device for its live status through
        /// the proxy values given. It returns true only when the status response is handled
        /// successfully and FiscalDayStatus equals 1. Otherwise ErrMsg says why. If the config read
        /// itself fails, it returns false with ErrMsg left empty and nErr holding the code, so
        /// callers must check both outputs.
        /// </summary>
        public Boolean PreProcessingDelinkVFD(String VFDSerial, String ProxyAddress, String ProxyUserName, String ProxyPasscode, out String ErrMsg, out long nErr)
        {
            Boolean Status = false;
            ErrMsg = String.Empty;
            nErr = 0;

            ManageVFDConfig ObjVFDConfig = new ManageVFDConfig();
            Boolean IsProxyUsed = false;
            String ProxyUrl = String.Empty;
            VFDConfig objVFDConfig = ObjVFDConfig.GetVFDConfig(VFDSerial, out nErr);
            if (nErr == 0)
            {
                if (objVFDConfig != null)
                {
                    // Proxy passcode is passed before proxy user name here, which differs from
                    // this method's own parameter order; keep that order when editing the call.
                    ZimraStatusResponseData objStatus = VfdOperations.GetStatus(objVFDConfig.TaxPayerTIN, objVFDConfig.DeviceId,
                         objVFDConfig.DeviceModelName, objVFDConfig.DeviceModelVersion, objVFDConfig.DeviceSerialNo, ProxyAddress,
                     ProxyPasscode, ProxyUserName, out IsProxyUsed, out nErr, out ProxyUrl, String.Empty, String.Empty);

                    if (nErr == 0)
                    {
                        if (objStatus != null)
                        {
                            String strJsonResponse = String.Empty;
                            // On failure the raw JSON response is logged next to the composed
                            // message so the device's reply can be inspected.
                            if (VfdOperations._HandleStatusResponse(objStatus, out strJsonResponse, out ErrMsg, out nErr))
                            {
                                // Any fiscal-day status other than 1 is reported as already
                                // unlinked, with Status left false.
                                if (objStatus.FiscalDayStatus == 1)
                                {
                                    Status = true;
                                }
                                else
                                {
                                    ErrMsg = "VFD Device Is already Delinked";
                                }
                            }
                            else
                            {
                                ErrMsg = "Error Occurred During De-Linking..Reason : " + ErrMsg;
                                VFDLogger.LogErrorMessage(strJsonResponse);
                                VFDLogger.LogErrorMessage(ErrMsg);
                            }
                        }
                        else
                        {
                            ErrMsg = "Request was accepted, but, no response was received(Response data is empty).";
                        }
                    }
                    else
                    {
                        // A transport or status error reports only the numeric code, plus the
                        // proxy URL actually used when one was set.
                        ErrMsg = "Error Occurred During De-Linking..Reason : " + nErr;
                        if (!string.IsNullOrEmpty(ProxyUrl))
                            ErrMsg += "\r\nProxy Address " + ProxyUrl;
                    }
                }
                else
                {
                    ErrMsg = "VFD Config found empty during processing. Please try later";
                }
            }
            return Status;
        }

        /// <summary>
        /// Deletes the master row first and the config row only after that succeeds. If the config
        /// delete fails, the master row is already gone and false is returned. Nothing is rolled
        /// back, so retrying must cope with a missing master entry.
        /// </summary>
        public Boolean DelinkVFD(String VFDSerial, String TargetDirectory)
        {
            Boolean Status = false;
            ManageVFDMaster vfdMasterOp = new ManageVFDMaster();
            ManageVFDConfig vfdConfigOp = new ManageVFDConfig();
            if (vfdMasterOp.DeleteVFDSerial(VFDSerial))
            {
                VFDLogger.LogInfoMessage("VFD Device " + VFDSerial + " Delatils Deleted from Master DB");
                if (vfdConfigOp.DeleteVFDConfig(VFDSerial))
                {
                    Status = true;
                }
            }
            else
            {
                VFDLogger.LogInfoMessage("VFD Device Delatils did Not Delete from Master DB " + VFDSerial);
            }
            return Status;
        }

        /// <summary>
        /// Always false: this mode never attempts local signing.
        /// </summary>
        public Boolean IsLocalSigningToBeAttempted()
        {
            Boolean IsTobeAttempted = false;
            return IsTobeAttempted;
        }

        public VFDConfig GetVFDConfig(String Serial, out long nErr)
        {
            ManageVFDConfig objManageVFDConfig = new ManageVFDConfig();
            return objManageVFDConfig.GetVFDConfig(Serial, out nErr);
        }

        private VFDConfig FetchVFDConfigByTIN(String BusinessTIN, out long nErr)
        {
            ManageVFDConfig objManageVFDConfig = new ManageVFDConfig();
            return objManageVFDConfig.GetVFDConfigByTIN(BusinessTIN, out nErr);
        }

        /// <summary>
        /// Receipt types above 2 get an empty list straight away. Otherwise it returns the locally
        /// signed receipts for the config's current fiscal day. Config read errors and a null
        /// config are only logged, and the caller gets an empty list in both cases.
        /// </summary>
        public List<InvoiceSignData> GetLocallySignedReceipts(String BusinessTIN, String TinIdentifier, int ReceiptType)
        {
            if (ReceiptType > 2)
                return new List<InvoiceSignData>();

            List<InvoiceSignData> lstInvoiceSignDatas = new List<InvoiceSignData>();
            long nErr = 0;
            VFDConfig objVFDConfig = FetchVFDConfigByTIN(BusinessTIN, out nErr);
            if (nErr==0)
            {
                if (objVFDConfig != null)
                {
                    lstInvoiceSignDatas = VfdOperations.GetAllLocallySignedReceipt(BusinessTIN, TinIdentifier, (int)objVFDConfig.CurrentFiscalDay);
                }
                else
                {
                    VFDLogger.LogErrorMessage("VFD Configuration Is Empty. Please Check VFD Connectivity");
                }
            }
            else
            {
                VFDLogger.LogErrorMessage("Error Occurred while fetching VFDConfiguration " + nErr);
            }
            return lstInvoiceSignDatas;
        }

        /// <summary>
        /// Records a successful upload. The response data is cast to the offline-verify response
        /// type, so any other payload type raises InvalidCastException. The upload flag is written
        /// as 1 with the current time. The service receipt ID and certificate thumbprint come from
        /// the response; signature and hash come from the caller. The database error code is
        /// discarded and only the boolean result is returned.
        /// </summary>
        public bool UpdateReceiptAfterUploading(string BusinessTIN, string ReceiptNumber, int ReceiptType, string Signature, string Hash,
            SignInvoiceMessageResponse objSignResult)
        {
            long nErr;
            ZimraVerifyOfflineSignedReceiptResponse Response = (ZimraVerifyOfflineSignedReceiptResponse)objSignResult.ResponseData;
            return ManageInvoiceSignData.UpdateInvoiceAfterUpload(ReceiptNumber, (int)objSignResult.ResponseCode, 1, VfdOperations.FormatDateTime(DateTime.Now), (int)ReceiptType,
                Response.CertificateThumbPrint, Signature, Hash, Response.ReceiptID.ToString(), BusinessTIN, out nErr);
        }

        /// <summary>
        /// Gate run before signing. It fails with a specific code for each known non-open
        /// fiscal-day state, then fails if the stored close time has passed. It returns true only
        /// when every check passes. objVFDConfig is returned even on failure once loaded, so
        /// callers should trust it only when the result is true.
        /// </summary>
        public bool PreprocessingValidation(VFDMaster objVFDMaster, string DateFormat, string TimeFormat, out VFDConfig objVFDConfig, out long nError)
        {
            bool bRetVal = false;
            nError = 0;
            objVFDConfig = null;
            try
            {
                ManageVFDConfig objVFDConfigManager = new ManageVFDConfig();
                objVFDConfig = objVFDConfigManager.GetVFDConfig(objVFDMaster.VFDSerial, out nError);
                if (nError == 0)
                {
                    if (objVFDConfig != null)
                    {
                        // A status that is not open and matches none of the listed states is not
                        // rejected here; it falls through to the close-time check.
                        if (objVFDConfig.CurrentFiscalDayStatus != (int)VFDFiscalDayStatus.FISCALDAYOPENED)
                        {
                            if (objVFDConfig.CurrentFiscalDayStatus == (int)VFDFiscalDayStatus.FISCALDAYCLOSED)
                            {
                                nError = (long)ErrorOneClientEnum.ERROR_FDAY_CLOSED;
                                return bRetVal;
                            }
                            else if (objVFDConfig.CurrentFiscalDayStatus == (int)VFDFiscalDayStatus.FISCALDAYSUCCESSFULLYCLOSED)
                            {
                                nError = (long)ErrorOneClientEnum.ERROR_FDAY_CLOSED_SUCCESS;
                                return bRetVal;
                            }
                            else if (objVFDConfig.CurrentFiscalDayStatus == (int)VFDFiscalDayStatus.FISCALDAYCLOSEFAILED)
                            {
                                nError = (long)ErrorOneClientEnum.ERROR_FDAY_CLOSEFAILD;
                                return bRetVal;
                            }
                            else if (objVFDConfig.CurrentFiscalDayStatus == (int)VFDFiscalDayStatus.FISCALDEVICEOFFLINE)
                            {

                                nError = (long)ErrorOneClientEnum.ERROR_FDAY_DEVICEOFFLINE;
                                return bRetVal;
                            }
                            else if (objVFDConfig.CurrentFiscalDayStatus == (int)VFDFiscalDayStatus.FISCALDEVICEFULL)
                            {
                                nError = (long)ErrorOneClientEnum.ERROR_FDAY_FISCALDEVICEFULL;
                                return bRetVal;
                            }
                        }
                        DateTime CloseTime;
                        // The close time must parse in the database date-time format. A value that
                        // cannot be parsed is treated as a config error, not as "no close time".
                        if (Global.ParseDateAccordingToFormat(objVFDConfig.CurrentFiscalCloseTime, Global.DateTimeDbFormat, out CloseTime))
                        {
                            // For example, with a close time of 23:00 and the clock at 23:30, the
                            // request is refused as already scheduled even though the status still
                            // says open.
                            if (DateTime.Now > CloseTime)
                            {
                                nError = (long)ErrorOneClientEnum.ERROR_FDAY_ALREADY_SCHEDULED;
                                return bRetVal;
                            }
                        }
                        else
                        {
                            nError = (long)ErrorOneClientEnum.ERROR_VFD_CONFIG;
                            return bRetVal;
                        }
                    }
                    else
                    {
                        nError = (long)ErrorOneClientEnum.ERROR_VFD_CONFIG_NULL;
                        return bRetVal;
                    }
                }
                else
                {
                    // The config manager's own error code is passed back unchanged.
                    return bRetVal;
                }
                bRetVal = true;
            }
            catch (Exception Ex)
            {
                VFDLogger.HandleExceptions(Ex);
                // Any exception turns into the generic unknown error and a false result.
                nError = (long)ErrorOneClientEnum.ERROR_UNKNOWN;
            }
            return bRetVal;
        }
        /// <summary>
        /// BusinessTIN is not forwarded; an empty string goes to the mapping manager in its place,
        /// so mappings are not separated per TIN here.
        /// </summary>
        public bool AddTokenTaxMapping(string BusinessTIN, TaxTokenMapping objMapping, out long nErr)
        {
            nErr = 0;
            ManageTaxTokenMapping objMappinManager = new ManageTaxTokenMapping();
            return objMappinManager.InsertTokenTaxMapping(String.Empty, objMapping, out nErr);
        }

        public bool DeleteTokenTaxMapping(string BusinessTIN, long MappingId, out long nError)
        {
            nError = 0;
            ManageTaxTokenMapping objMapping = new ManageTaxTokenMapping();
            return objMapping.DeleteTaxTokenMapping(String.Empty, MappingId, out nError);
        }

        /// <summary>
        /// Returns the manager's list directly; the local list created first is not what the caller
        /// receives.
        /// </summary>
        public List<TaxTokenMapping> GetTokenTaxMapping(string BusinessTIN, out long nError)
        {
            List<TaxTokenMapping> lstTokenMapping = new List<TaxTokenMapping>();
            nError = 0;
            ManageTaxTokenMapping objMapping = new ManageTaxTokenMapping();
            return objMapping.GetTokenTaxMappings(String.Empty, out nError);
        }

        public List<TaxTypeMaster> GetApplicableTaxes(string BusinessTIN, out long nError)
        {
            VfdOperations objVFDOps = new VfdOperations();
            return objVFDOps.GetApplicableTaxes(out nError);
        }

        public List<TaxTypeMaster> GetApplicableTaxes(string BusinessTIN, out long nCount, Dictionary<string, string> Params)
        {
            return new Torvemex.VFDBox.VFDOperationManager.VfdOperations().GetApplicableTaxes(BusinessTIN, out nCount, Params);
        }

        public Boolean GetItemHSNDetails(String VendorTIN, ref Item objItem, String MasterHSN, List<TaxDetails> TaxList, out long ResCode)
        {
            VfdOperations objVFdOps = new VfdOperations();
            return objVFdOps.GetItemHSNDetails(VendorTIN, ref objItem, MasterHSN, TaxList, out ResCode);
        }

        public List<PLUMaster> GetItemList(string BusinessTin, int start, int pageSize, out int TotalRecord,
            string strFilterString = "", string sortColumn = "", string sortOrder = "")
        {
            VfdOperations objVFDOps = new VfdOperations();
            return objVFDOps.GetItemList(BusinessTin, start, pageSize, out TotalRecord, strFilterString, sortColumn, sortOrder);
        }

        public string GetPLUFilterString(string InputText)
        {
            VfdOperations objVFDOps = new VfdOperations();
            return objVFDOps.GetPLUFIlterString(InputText);
        }

        /// <summary>
        /// Public wrapper over the private TIN lookup, so other methods in this class and external
        /// callers read the config the same way.
        /// </summary>
        public VFDConfig GetVFDConfigByTIN(string BusinessTIN, out long nErr)
        {
            nErr = 0;
            return FetchVFDConfigByTIN(BusinessTIN, out nErr);
        }

        /// <summary>
        /// Always returns a ZimraRequestParameter boxed as object, even when a step fails. Callers
        /// must check nError before using it. Fields filled before a failure stay set, and fields
        /// after it keep their defaults.
        /// </summary>
        public object GetSignRequestAdditionalParams(VFDMaster objVFDMaster, OperationInputParams objInputParams, out OperationOutputParams objOutputParams, out long nError)
        {
            ZimraRequestParameter objZimraRequestParameters = new ZimraRequestParameter();
            objOutputParams = new OperationOutputParams();
            nError = 0;
            try
            {
                VFDConfig objVFDConfig = GetVFDConfigByTIN(objVFDMaster.BusinessTIN, out nError);
                if (nError == 0)
                {
                    if (objVFDConfig != null)
                    {
                        objZimraRequestParameters.DeviceId = objVFDConfig.DeviceId;
                        string Certificate;
                        string PrivateKey;
                        string CerErroMessage = string.Empty;
                        // nError takes the certificate lookup's result, and any message it
                        // produces is logged rather than returned.
                        nError = VfdOperations.GetCertificatePrivateKey(objVFDMaster.BusinessTIN, out Certificate, out PrivateKey, out CerErroMessage);
                        if (!string.IsNullOrEmpty(CerErroMessage))
                            VFDLogger.LogErrorMessage(CerErroMessage);
                        objZimraRequestParameters.Certificate = Certificate;
                        objZimraRequestParameters.PrivateKey = PrivateKey;
                        objZimraRequestParameters.DeviceModelName = objVFDConfig.DeviceModelName;
                        objZimraRequestParameters.DeviceModelVersion = objVFDConfig.DeviceModelVersion;
                        objZimraRequestParameters.DeviceSerial = objVFDConfig.DeviceSerialNo;
                        objZimraRequestParameters.QRUrl = objVFDConfig.QrUrl;
                        objZimraRequestParameters.FiscalDayDate = objVFDConfig.CurrentFiscalDate;
                        // Fiscal day number and status are copied out so
                        // ValidateReceiptTobeUploaded can later compare them with a stored
                        // receipt.
                        objOutputParams.CurrentFiscalDay = objVFDConfig.CurrentFiscalDay;
                        objOutputParams.CurrentFiscalDayStatus = objVFDConfig.CurrentFiscalDayStatus;
                        // Hash chaining is only worked out for new signing. When uploading an
                        // existing receipt the previous hash is not looked up, because that
                        // receipt was already chained when it was signed.
                        if (nError == 0 && !objInputParams.IsUploading)
                        {
                            long nFiscalDay = objVFDConfig.CurrentFiscalDay;
                            bool bIsFirstReceiptOfDay = ManageInvoiceSignData.IsFirstReceiptOfDay(objVFDMaster.BusinessTIN, nFiscalDay, objInputParams.PreviousInvoiceId,
                                out nError);
                            if (nError == 0)
                            {
                                // Within a fiscal day each receipt carries the previous receipt's
                                // hash. The first receipt of the day gets an empty previous hash
                                // instead.
                                if (!bIsFirstReceiptOfDay)
                                {
                                    InvoiceSignData objInvoiceSignData = ManageInvoiceSignData.getLastSignedReceipt(objVFDMaster.BusinessTIN, objInputParams.PreviousInvoiceId,
                                        out nError);
                                    // If the lookup succeeds but finds no receipt, PreviousHash is
                                    // left unchanged and nError stays 0.
                                    if (nError == 0 && objInvoiceSignData != null)
                                    {
                                        // A previous receipt stored without a hash cannot extend
                                        // the chain, so it is reported as a missing previous
                                        // receipt.
                                        if (!string.IsNullOrEmpty(objInvoiceSignData.Hash))
                                        {
                                            objOutputParams.PreviousHash = objInvoiceSignData.Hash;
                                        }
                                        else
                                            nError = (long)ErrorOneClientEnum.ERROR_NOT_FOUND_PREVIOUS_RECEIPT;
                                    }
                                }
                                else
                                    objOutputParams.PreviousHash = string.Empty;
                            }
                            else
                                VFDLogger.LogErrorMessage("Error occured while fetching previously signed receipt. Error Code: " + nError);
                        }
                    }
                    else
                        nError = (long)ErrorOneClientEnum.ERROR_VFD_CONFIG_NULL;
                }
            }
            catch (Exception Ex)
            {
                nError = (long)ErrorOneClientEnum.ERROR_UNKNOWN;
                VFDLogger.LogErrorMessage("Error occurred during GetSignRequestAdditionalParams");
                VFDLogger.HandleExceptions(Ex);
            }
            return objZimraRequestParameters;
        }

        public List<TaxDetails> GetTaxList(string BusinessTIN, string InvoiceDate, string InvoiceDateFormat, out long nErr)
        {
            VfdOperations objVFdOps = new VfdOperations();
            return objVFdOps.GetTaxList(InvoiceDate, InvoiceDateFormat, out nErr);
        }

        /// <summary>
        /// Copies the service's unique receipt number and the upload flag onto the caller's receipt
        /// object and leaves everything else as it was.
        /// </summary>
        public void ProcessInvoiceResponse(ref InvoiceSignData objInvoiceSignData, SignInvoiceMessageResponse objResponse, int isUploaded)
        {
            objInvoiceSignData.UniqueReceiptNumber = objResponse.UniqueReceiptNumber;
            objInvoiceSignData.IsUploaded = isUploaded;
        }
        public bool RefreshPLU(VFDMaster objVFDMaster, OperationInputParams objInputParams, out string ErrMsg)
        {
            ErrMsg = "This functionality is not supported by current device operation mode.";
            return false;
        }
        /// <summary>
        /// A stored receipt may be uploaded only while the day is open and only in the fiscal day
        /// it was prepared in. For example, a receipt from fiscal day 41 with the current day at 42
        /// fails with the previous-fiscal-day error. Any non-open status fails as day closed.
        /// </summary>
        public bool ValidateReceiptTobeUploaded(InvoiceSignData objInvoice, OperationOutputParams objOutputParams, out long nError)
        {
            bool bRetVal = false;
            nError = 0;
            try
            {
                if (objOutputParams.CurrentFiscalDayStatus == (int)InvoiceRequestStatusOperationMode.REQUEST_STATUS_OPEN_DAY)
                {
                    if (objOutputParams.CurrentFiscalDay == objInvoice.FiscalDay)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        nError = (long)ErrorOneClientEnum.ERROR_INVOICE_PREPARE_ON_PREVIOUS_FISCALDAY;
                    }
                }
                else
                {
                    nError = (long)ErrorOneClientEnum.ERROR_FDAY_CLOSED;
                }
            }
            catch (Exception Ex)
            {
                // Exceptions set the fixed code -1000000 rather than a named error value.
                nError = -1000000;
                VFDLogger.LogErrorMessage("Error occurred during GetSignRequestAdditionalParams");
                VFDLogger.HandleExceptions(Ex);
            }
            return bRetVal;
        }
        /// <summary>
        /// Builds the printed signature line from the last 16 characters of the QR string, the
        /// global counter and, when present, the device ID. For example, with counter 7 and device
        /// ID X1 it yields "Verification Code: &lt;last 16 chars&gt;   Counter: 7   VFD SN: X1". A
        /// QR string shorter than 16 characters makes Substring throw. The exception is logged and
        /// an empty string is returned with nErr still 0.
        /// </summary>
        public string GetSignatureToPrint(InvoiceSignData objInvoice, SigantureGenerationParams objSignatureGenerationParams, out long nErr)
        {
            String rText = String.Empty;
            nErr = 0;
            try
            {
                rText = "Verification Code: " + objInvoice.QRCString.Substring(objInvoice.QRCString.Length - 16) + "   Counter: " + objSignatureGenerationParams.GlobalCounter;
                if (!string.IsNullOrEmpty(objSignatureGenerationParams.DeviceId))
                {
                    rText += "   VFD SN: " + objSignatureGenerationParams.DeviceId;
                }
            }
            catch (Exception Ex)
            {
                VFDLogger.LogErrorMessage("Error occured while generating signature text");
                VFDLogger.HandleExceptions(Ex);
            }
            return rText;
        }
        /// <summary>
        /// Only the first invoice in the list is used as the credit note's reference, and it must
        /// have IsUploaded equal to 1. Its unique receipt number is stored both as text and as a
        /// long. If that number does not parse, ReferenceReceiptId becomes 0 with no error. The
        /// referenced invoice date is taken by parsing the stored signed object and is formatted
        /// with the caller's DateFormat.
        /// </summary>
        public bool PrepareCreditNoteRequest(List<InvoiceSignData> invoiceList, ref CapturedData objCapturedData, String DateFormat, out long nErr)
        {
            bool retValue = false;
            nErr = 0;
            if (invoiceList[0].IsUploaded == 1)
            {
                VFDLogger.LogErrorMessage("Receipt did not get Uploaded during preparation. Fetching Response data " + invoiceList[0].UniqueReceiptNumber);
                objCapturedData.UniqueReceiptNmber = invoiceList[0].UniqueReceiptNumber;
                long.TryParse(invoiceList[0].UniqueReceiptNumber, out long refId);
                objCapturedData.ReferenceReceiptId = refId;
                VfdOperations objVfdOperations = new VfdOperations();
                var invoiceData = objVfdOperations.ParseReceipt(invoiceList[0].SignObj, out nErr);
                if (nErr == 0)
                {
                    objCapturedData.ReferedInvoiceDate = invoiceData.InvoiceDate.ToString(DateFormat);
                    retValue = true;
                }
                else
                    nErr = (long)ErrorOneClientEnum.ERROR_PARSING_REFERENCE_RECEIPT;
            }
            else
                nErr = (long)ErrorOneClientEnum.NO_RECEIPTS_FOUND;
            return retValue;
        }
        public bool SyncServiceCodes(VFDMaster objVFDMaster, OperationInputParams objInputParams, out string ErrMsg)
        {
            ErrMsg = "This functionality is not supported by current device operation mode.";
            return false;
        }

        /// <summary>
        /// Uploading locally processed receipts is allowed only when the device config for the TIN
        /// is in MODE_A. Every other mode, a null config or a read error returns false and logs the
        /// reason, including the error's text for read errors.
        /// </summary>
        public bool CheckIfLocallyProcessReceiptUploadingIsAllowed(string VendorTIN)
        {
            bool Status = false;
            long nError = 0;
            ManageVFDConfig objVFDConfigManager = new ManageVFDConfig();
            VFDConfig objVFDConfig = objVFDConfigManager.GetVFDConfigByTIN(VendorTIN, out nError);
            if (nError == (long)ErrorOneClientEnum.RESULT_OK)
            {
                if (objVFDConfig != null)
                {
                    if (objVFDConfig.DeviceOperationMode == (int)VFDDeviceOperationMode.MODE_A)
                    {
                        return true;
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("Current Operation mode does not allow uploading of receipts using local offline process");
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("VFD Config object found empty");
                }
            }
            else
            {
                VFDLogger.LogErrorMessage("Error occurred while fetching VFD Config Object during operations mode check. ");
                VFDLogger.LogErrorMessage(Global.GetValueofError(nError));
            }
            return Status;
        }
    }
}
