/*
 * Stores, reads and lists Z reports for a business TIN, and implements a largely no-op operations
 * provider. Each ManageZReportDetails method gets a data-access wrapper for that TIN's own
 * database and passes the call straight through. Only two methods add logic: the creation-time
 * lookup falls back to the common database, and the paged listing fills in display text on each
 * row. The three parameter classes are plain holders passed into IOperations methods.
 * XRAOperations mostly returns fixed success, empty or null values. It passes tax-token mapping to
 * ManageTaxTokenMapping and tax and item queries to VfdOperations. No state is shared between
 * calls, since every method builds its own wrapper or helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Core.Interfaces;

namespace VFD.DBManager
{
    /// <summary>
    /// Every member asks the base class for a wrapper bound to the given TIN with
    /// TargetDatabase.Provided, so each call reaches that TIN's own store and nothing is cached
    /// between calls.
    /// </summary>
    public class ManageZReportDetails:GlobalDBManager
    {
        /// <summary>
        /// Method to Insert ZReport in to DB
        /// </summary>
        /// <param name="objZReportDetails"></param>
        /// <param name="BusinessTin"></param>
        /// <returns></returns>
        public bool InsertZreport(ZReportDetails objZReportDetails, string BusinessTin)
        {
            var dataManager = GetdataAccessWrapperForSpecific(BusinessTin, TargetDatabase.Provided);
            return dataManager.InsertZReport(objZReportDetails);
        }

        /// <summary>
        /// Method to get last Gross amount
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <param name="nError"></param>
        /// <returns></returns>
        public string GetZReportLastGross(string BusinessTIN, out int nError)
        {
            var dataManager = GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.Provided);
            var retVal = dataManager.GetZReportLastGross(out nError);
            // A null or empty result is logged and then still returned, so callers need to check
            // both the string and nError.
            if (string.IsNullOrEmpty(retVal))
            {
                VFDLogger.LogErrorMessage("GetZReportLastGross:Unable to get Last Z report gross for" + BusinessTIN);
            }
            return retVal;
        }

        /// <summary>
        /// Method to fetch the top one record which needs to be send to FDMS
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <returns></returns>
        public ZReportDetails GetZReport(string BusinessTIN)
        {
            ZReportDetails objZReport = new ZReportDetails();
            var dataManager = GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.Provided);
            objZReport = dataManager.GetZReportsToBeSend();

            return objZReport;
        }



        /// <summary>
        /// Method to update ZReport details after uploading to DB
        /// </summary>
        /// <param name="objZreportDetails"></param>
        /// <param name="BusinessTIN"></param>
        /// <returns></returns>
        public bool UpdateZReportResponse(string BusinessTIN, ZReportDetails objZreportDetails)
        {
            bool retValue = false;
            var dataManager = GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.Provided);
            var recordsUpdated = dataManager.UpdateZReport(objZreportDetails);
            // Success requires exactly one updated row: a count of 0 (no matching report) or 2
            // both give false, and neither case is logged.
            if (recordsUpdated == 1)
            {
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// Method to get last Z Creation Date
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <returns></returns>
        public string GetLastZReportCreateTime(string BusinessTIN)
        {
            string sres = string.Empty;
            //Get the Last Z Report Creation Date from DB
            var dataManager = GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.Provided);
           
            sres = dataManager.GetLastZReportCreateTime();
            // An empty result means no stored Z report has a creation time yet, so the value is
            // taken from the common database instead.
            if (string.IsNullOrEmpty(sres))
            {
                ///As the 1st Z Report is yet to create, pic it from Device certificate
                int nErr = 0;
                // The common wrapper is requested with an empty TIN because the key lookup below
                // takes the TIN as its own argument.
                var dataManagerCommon = GetdataAccessWrapperForCommon(string.Empty, TargetDatabase.Common);
                // nErr is not checked, so if this lookup also fails the caller gets whatever
                // string it returned, with no separate error signal.
                sres = dataManagerCommon.GetKeyValuesOfBuisnessTIN(BusinessTIN , "ValidFrom", out nErr);
            }

            return sres;
        }

        /// <summary>
        /// Method to Get Id of pending Z Reports
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <returns></returns>
        public List<int> GetIdOfPendingZReports(string BusinessTIN)
        {
            List<int> ListIdZR = new List<int>();
            var dataManager = GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.Provided);
            ListIdZR = dataManager.GetIdOfPendingZReports();

            return ListIdZR;
        }
        /// <summary>
        /// A nonzero nError is logged with a generic message, but the count is still returned, so
        /// callers must judge it by nError and not by the number.
        /// </summary>
        public int CountZReports(string BusinessTIN, out int nError)
        {
            var dataManager = GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.Provided);
            var retVal = dataManager.CountZReports(out nError);
            if(nError != 0)
            {
                VFDLogger.LogErrorMessage("Unable to get count of Z Reports");
            }
            return retVal;
        }
        /// <summary>
        /// Method to fetch the top one record which needs to be send to FDMS
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <returns></returns>
        public ZReportDetails GetZReport(string BusinessTIN, int Id, bool IsbyZNum = false)
        {
            ZReportDetails objZReport = new ZReportDetails();
            var dataManager = GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.Provided);
            objZReport = dataManager.GetZReportsToBeSend(Id, IsbyZNum);

            return objZReport;
        }

        /// <summary>
        /// Method to get ZReports
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <param name="start"></param>
        /// <param name="pageSize"></param>
        /// <param name="TotalRecord"></param>
        /// <returns></returns>
        public List<ZReportDetails> ListZReports(string BusinessTIN, int start, int pageSize, out int TotalRecord
            , string strFilterString = "", string sortColumn = "", string sortOrder = "")
        {
            var dataManager = GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.Provided);
            // TotalRecord is set before the try so the out parameter is assigned even when the
            // wrapper throws and the catch path returns.
            TotalRecord = 0;
            List<ZReportDetails> ZrepotData = null;
            try
            {
                // Paging, filter and sort values are passed through unchecked; the wrapper alone
                // applies them and sets the total count.
                ZrepotData = dataManager.ListZReports(start, pageSize, out TotalRecord, strFilterString, sortColumn, sortOrder);
                if (ZrepotData != null && ZrepotData.Count > 0)
                {
                    foreach (ZReportDetails objZreporet in ZrepotData)
                    {
                        // Only IsUploaded equal to 0 gives "YES"; every other value, not just 1,
                        // gives "NO".
                        if (objZreporet.IsUploaded == 0)
                        {
                            objZreporet.strResend = "YES";
                        }
                        else
                            objZreporet.strResend = "NO";
                        // ResponseCode -1 marks a report never sent; every other code, 0 included,
                        // is turned into text by Global.GetValueofError.
                        if (objZreporet.ResponseCode == -1)
                        {
                            objZreporet.strResMessage = "Yet to be send to FDMS";
                        }
                        else
                        {
                            objZreporet.strResMessage = Global.GetValueofError(objZreporet.ResponseCode);
                        }

                        // strPrint is set only for an uploaded report with response 0; for
                        // example, IsUploaded 1 with ResponseCode 5 yields "NO", the text for code
                        // 5, and strPrint left as it was.
                        if (objZreporet.IsUploaded == 1 && objZreporet.ResponseCode == 0)
                        {
                            objZreporet.strPrint = "To Local Printer";
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error in ListZReports():" + ex.Message);
                VFDLogger.LogErrorMessage(ex.StackTrace);
            }

            return ZrepotData;
        }


    }


    /// <summary>
    /// Holds settings passed into IOperations calls such as GetSignRequestAdditionalParams and
    /// RefreshPLU; the properties only store values and do no validation.
    /// </summary>
    public class OperationInputParams
    {
        private bool isUploading;
        /// <summary>
        /// Flag indicating whether this validation is part of the uploading process
        /// </summary>
        public bool IsUploading
        {
            get { return isUploading; }
            set { isUploading = value; }
        }

        private long previousInvoiceId;
        /// <summary>
        /// The Invoice ID against which the Default Sequence List Items need to be pushed in the Invoice details response
        /// </summary>
        public long PreviousInvoiceId
        {
            get { return previousInvoiceId; }
            set { previousInvoiceId = value; }
        }

        private string clientId;
        /// <summary>
        /// Client Id from Application Settings
        /// </summary>
        public string ClientId
        {
            get { return clientId; }
            set { clientId = value; }
        }
        private string accessKey;
        /// <summary>
        /// Access Key from Application Settings
        /// </summary>
        public string AccessKey
        {
            get { return accessKey; }
            set { accessKey = value; }
        }

        private string localServerAPIAddress;
        /// <summary>
        /// Local Server API Address from Application Settings
        /// </summary>
        public string LocalServerAPIAddress
        {
            get { return localServerAPIAddress; }
            set { localServerAPIAddress = value; }
        }

        private string proxyAddress;
        /// <summary>
        /// Proxy Address
        /// </summary>
        public string ProxyAddress
        {
            get { return proxyAddress; }
            set { proxyAddress = value; }
        }

        private string proxyUserName;
        /// <summary>
        /// Proxy Username
        /// </summary>
        public string ProxyUserName
        {
            get { return proxyUserName; }
            set { proxyUserName = value; }
        }

        private string proxyPasscode;
        /// <summary>
        /// Proxy Passcode
        /// </summary>
        public string ProxyPasscode
        {
            get { return proxyPasscode; }
            set { proxyPasscode = value; }
        }

        private string licenseExpiryDate;
        /// <summary>
        /// License Expiry date
        /// </summary>
        public string LicenseExpiryDate
        {
            get { return licenseExpiryDate; }
            set { licenseExpiryDate = value; }
        }

        private bool isAllowedAfterTrialExpiry;
        /// <summary>
        /// Flag indicating whether trial expiry can be ignored
        /// </summary>
        public bool IsAllowedAfterTrialExpiry
        {
            get { return isAllowedAfterTrialExpiry; }
            set { isAllowedAfterTrialExpiry = value; }
        }
    }

    /// <summary>
    /// Carries values back from GetSignRequestAdditionalParams; XRAOperations always returns a
    /// fresh instance, so callers get a null PreviousHash and zero day and status.
    /// </summary>
    public class OperationOutputParams
    {
        private string previousHash;
        public string PreviousHash
        {
            get { return previousHash; }
            set { previousHash = value; }
        }

        private long currentFiscalDay;
        public long CurrentFiscalDay
        {
            get { return currentFiscalDay; }
            set { currentFiscalDay = value; }
        }

        private int currentFiscalDayStatus;
        public int CurrentFiscalDayStatus
        {
            get { return currentFiscalDayStatus; }
            set { currentFiscalDayStatus = value; }
        }
    }

    /// <summary>
    /// Input for GetSignatureToPrint; GlobalCounter is kept as a string, and XRAOperations reads
    /// neither property.
    /// </summary>
    public class SigantureGenerationParams
    {
        private string deviceId;
        public string DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        private string globalCounter;
        public string GlobalCounter
        {
            get { return globalCounter; }
            set { globalCounter = value; }
        }
    }



    /// <summary>
    /// Implements IOperations with fixed results for signing, delinking, validation and credit-note
    /// steps; only the tax-token mapping, tax and item methods do real work, by delegating.
    /// </summary>
    public class XRAOperations : IOperations
    {
        public XRAOperations()
        {
        }

        public bool IsLocalSigningToBeAttempted()
        {
            // Always false, so callers checking this never go down a local-signing path with this
            // provider.
            return false;
        }
        /// <summary>
        /// Always succeeds with an empty message and error 0; the serial and proxy arguments are
        /// not read.
        /// </summary>
        public bool PreProcessingDelinkVFD(string VFDSerial, string ProxyAddress, string ProxyUserName, string ProxyPasscode, out string ErrMsg, out long nErr)
        {
            bool retVal = true;
            ErrMsg = string.Empty;
            nErr = 0;
            return retVal;
        }
        public bool DelinkVFD(string VFDSerial, string TargetDirectory)
        {
            
            return true;
    }


        /// <summary>
        /// Method to Get VFD Config locally
        /// </summary>
        /// <param name="Serial"></param>
        /// <param name="nErr"></param>
        /// <returns></returns>
        public VFDConfig GetVFDConfig(string Serial, out long nErr)
        {
            nErr = 0;
            // Returns a null config with nErr 0, so for this provider a zero error code does not
            // mean a config exists.
            return null;
        }
        /// <summary>
        /// Method to Get Receipts locally signed
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <param name="TinIdentifier"></param>
        /// <returns></returns>
        public List<Torvemex.VFDBox.Common.InvoiceSignData> GetLocallySignedReceipts(string BusinessTIN, string TinIdentifier, int ReceiptType)
        {
            // Always returns a new empty list, so callers always find no locally signed receipts.
            List<Torvemex.VFDBox.Common.InvoiceSignData> objLocalList = new List<Torvemex.VFDBox.Common.InvoiceSignData>();
            return objLocalList;
        }

        /// <summary>
        /// UPdate receipt locally after uploading
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <param name="ReceiptNumber"></param>
        /// <param name="objSignResult"></param>
        /// <returns></returns>
        public bool UpdateReceiptAfterUploading(string BusinessTIN, string ReceiptNumber, int ReceiptType, string Signature, string Hash, Torvemex.SignProcess.Core.SignInvoiceMessageResponse objSignResult)
        {
            // Always false whatever the arguments; no receipt is updated.
            return false;
        }

        /// <summary>
        /// Pre processing of validation
        /// </summary>
        /// <param name="objVFDMaster"></param>
        /// <param name="DateFormat"></param>
        /// <param name="TimeFormat"></param>
        /// <param name="ExpiryMessage"></param>
        /// <returns></returns>
        public bool PreprocessingValidation(Torvemex.VFDBox.Common.VFDMaster objVFDMaster, string DateFormat, string TimeFormat, out VFDConfig objVFDConfig, out long nError)
        {
            // Reports success with nError 0 and a null config, so callers must not rely on
            // objVFDConfig after a true result.
            bool retVal = true;
            nError = 0;
            objVFDConfig = null;
            return retVal;
        }

        /// <summary>
        /// Method to insert a new record of Token Tax Mapping 
        /// </summary>
        /// <param name="BusinessTIN">VFD TIN</param>
        /// <param name="objMapping">Instance of Tax Mapping containing all details of the mapping</param>
        /// <returns></returns>
        public bool AddTokenTaxMapping(string BusinessTIN, TaxTokenMapping objMapping, out long nErr)
        {
            nErr = 0;
            
            // BusinessTIN is not forwarded; string.Empty is passed as the first argument of
            // InsertTokenTaxMapping, and its nErr replaces the 0 set above.
            ManageTaxTokenMapping objManageTokenTaxMapping = new ManageTaxTokenMapping();
            return objManageTokenTaxMapping.InsertTokenTaxMapping(string.Empty, objMapping, out nErr);
        }

        /// <summary>
        /// Deletes the Token Tax Mapping based on the device buyer TIN and Token Tax Mapping Id
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <param name="MappingId"></param>
        /// <param name="?"></param>
        /// <returns></returns>
        public bool DeleteTokenTaxMapping(string BusinessTIN, long MappingId, out long nError)
        {
            nError = 0;
            
            ManageTaxTokenMapping objManageTokenTaxMapping = new ManageTaxTokenMapping();
            // As with insertion, string.Empty goes in place of BusinessTIN, and the result and
            // nError come from DeleteTaxTokenMapping.
            return objManageTokenTaxMapping.DeleteTaxTokenMapping(string.Empty, MappingId, out nError);
        }

        /// <summary>
        /// Method to get all mappings between applicable taxes and token tax - for the given target database i.e. BusinessTIN
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <param name="?"></param>
        /// <returns></returns>
        public List<TaxTokenMapping> GetTokenTaxMapping(string BusinessTIN, out long nError)
        {
            nError = 0;
            
            List<TaxTokenMapping> objLTaxTokenMapping = new List<TaxTokenMapping>();
            ManageTaxTokenMapping objManageTokenTaxMapping = new ManageTaxTokenMapping();
            // The list built above is not returned; the result is whatever GetTokenTaxMappings
            // gives for the empty first argument.
            return objManageTokenTaxMapping.GetTokenTaxMappings(string.Empty, out nError);
        }

        /// <summary>
        /// Method to get the list of applicable taxes applicable to VFD
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <param name="?"></param>
        /// <returns></returns>
        public List<TaxTypeMaster> GetApplicableTaxes(string BusinessTIN, out long nError)
        {
            Torvemex.VFDBox.VFDOperationManager.VfdOperations objOperator = new Torvemex.VFDBox.VFDOperationManager.VfdOperations();
            // BusinessTIN is not passed on; VfdOperations.GetApplicableTaxes takes only the error
            // out parameter.
            return objOperator.GetApplicableTaxes(out nError);
        }

        public List<TaxTypeMaster> GetApplicableTaxes(string BusinessTIN, out long nCount, Dictionary<string, string> Params)
        {
            return new Torvemex.VFDBox.VFDOperationManager.VfdOperations().GetApplicableTaxes(BusinessTIN, out nCount, Params);
        }

        /// <summary>
        /// Method to get the list of Item Details for the given HSN
        /// </summary>
        /// <param name="VendorTIN"></param>
        /// <param name="objItem"></param>
        /// <param name="MasterHSN"></param>
        /// <param name="TaxList"></param>
        /// <param name="ResCode"></param>
        /// <returns></returns>
        public bool GetItemHSNDetails(string VendorTIN, ref Torvemex.VFDBox.Kernel.Item objItem, string MasterHSN, List<Torvemex.VFDBox.Kernel.TaxDetails> TaxList,
            out long ResCode)
        {
            Torvemex.VFDBox.VFDOperationManager.VfdOperations objOperator = new Torvemex.VFDBox.VFDOperationManager.VfdOperations();
            // objItem is passed by ref, so changes made by VfdOperations reach the caller's item.
            return objOperator.GetItemHSNDetails(VendorTIN, ref objItem, MasterHSN, TaxList, out ResCode);
        }

        /// <summary>
        /// Method to Get Items
        /// </summary>
        /// <param name="BusinessTin"></param>
        /// <param name="start"></param>
        /// <param name="pageSize"></param>
        /// <param name="TotalRecord"></param>
        /// <param name="strFilterString"></param>
        /// <param name="sortColumn"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public List<PLUMaster> GetItemList(string BusinessTin, int start, int pageSize, out int TotalRecord
            , string strFilterString = "", string sortColumn = "", string sortOrder = "")
        {
            Torvemex.VFDBox.VFDOperationManager.VfdOperations objOperator = new Torvemex.VFDBox.VFDOperationManager.VfdOperations();
            // A straight pass-through: paging, filter and sort values and TotalRecord come from
            // VfdOperations.
            return objOperator.GetItemList(BusinessTin, start, pageSize, out TotalRecord, strFilterString, sortColumn, sortOrder);
        }

        /// <summary>
        /// Method to GetPLUFilterString based on Input
        /// </summary>
        /// <param name="InputText"></param>
        /// <returns></returns>
        public string GetPLUFilterString(string InputText)
        {
            Torvemex.VFDBox.VFDOperationManager.VfdOperations objOperator = new Torvemex.VFDBox.VFDOperationManager.VfdOperations();
            // Builds nothing itself; the filter string is whatever GetPLUFIlterString returns for
            // the input.
            return objOperator.GetPLUFIlterString(InputText);
        }

        /// <summary>
        /// GET SignRequestAdditionalParams
        /// </summary>
        /// <param name="objVFDMaster"></param>
        /// <param name="objInputParams"></param>
        /// <param name="objOutputParams"></param>
        /// <param name="nError"></param>
        /// <returns></returns>

        public object GetSignRequestAdditionalParams(Torvemex.VFDBox.Common.VFDMaster objVFDMaster, OperationInputParams objInputParams, out OperationOutputParams objOutputParams, out long nError)
        {
            // Returns a bare object and a default output holder with nError 0; neither
            // objVFDMaster nor objInputParams is read.
            objOutputParams = new OperationOutputParams();
            nError = 0;
            
            object objSignExtraReqParam = new object();
            return objSignExtraReqParam;
        }

        /// <summary>
        /// Method to get the tax list
        /// </summary>
        /// <param name="InvoiceDate"></param>
        /// <param name="InvoiceDateFormat"></param>
        /// <param name="nErr"></param>
        /// <returns></returns>
        public List<Torvemex.VFDBox.Kernel.TaxDetails> GetTaxList(string BusinessTIN, string InvoiceDate, string InvoiceDateFormat, out long nErr)
        {
            Torvemex.VFDBox.VFDOperationManager.VfdOperations objOperator = new Torvemex.VFDBox.VFDOperationManager.VfdOperations();
            // BusinessTIN is not forwarded; only the invoice date and its format reach
            // VfdOperations.
            return objOperator.GetTaxList(InvoiceDate, InvoiceDateFormat, out nErr);
        }

        public void ProcessInvoiceResponse(ref Torvemex.VFDBox.Common.InvoiceSignData objInvoiceSignData, Torvemex.SignProcess.Core.SignInvoiceMessageResponse objResponse, int isUploaded)
        {
            //Not applicable for W-VFD
        }
        /// <summary>
        /// Always fails with this fixed message, so a caller treating false as an error will report
        /// it for this provider.
        /// </summary>
        public bool RefreshPLU(VFDMaster objVFDMaster, OperationInputParams objInputParams, out string ErrMsg)
        {
            ErrMsg = "Not Applicable for W-VFD";
            return false;
        }

        public bool ValidateReceiptTobeUploaded(InvoiceSignData objInvoice, OperationOutputParams objOutputParams, out long nErr)
    {
            // Every receipt is accepted with nErr 0; objOutputParams is not consulted.
            nErr = 0;
            return true;
}






        /// <summary>
        /// Method to Get Signature To Print
        /// </summary>
        /// <param name="objInvoice"></param>
        /// <param name="objSignatureGenerationParams"></param>
        /// <param name="nErr"></param>
        /// <returns></returns>
        public string GetSignatureToPrint(InvoiceSignData objInvoice, SigantureGenerationParams objSignatureGenerationParams, out long nErr)
        {
            // nErr stays 0 even on failure. For example, a null objInvoice throws on the property
            // read, is logged, and gives an empty string with nErr 0.
            string strSignature = string.Empty;
            nErr = 0;
            try
            {
                // The stored signature is returned as is; nothing is computed from the device id
                // or counter.
                strSignature = objInvoice.Signature;
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error:while GetSignatureToPrint");
                VFDLogger.HandleExceptions(ex);
            }
            return strSignature;
        }

        /// <summary>
        /// Method to Prepare CreditNote Request
        /// </summary>
        /// <param name="objInvoice"></param>
        /// <param name="objSignatureGenerationParams"></param>
        /// <param name="nErr"></param>
        /// <returns></returns>
        public bool PrepareCreditNoteRequest(System.Collections.Generic.List<InvoiceSignData> invoiceList, ref Torvemex.SignProcess.Core.CapturedData objCapturedData, string DateFormat, out long nErr)
        {
            // Reports success without changing objCapturedData or reading the invoice list.
            nErr = 0;
            return true;
        }


        /// <summary>
        /// Method to Check If Locally Processing Receipt Uploading Is Allowed
        /// </summary>
        /// <param name="VendorTIN"></param>
        /// <returns></returns>
        public bool CheckIfLocallyProcessReceiptUploadingIsAllowed(string VendorTIN)
        {
            // Always true, whatever VendorTIN is.
            return true;
        }

        public bool SyncServiceCodes(VFDMaster objVFDMaster, OperationInputParams objInputParams, out string ErrMsg)
        {
            ErrMsg = "This functionality is not supported by current device operation mode.";
            return false;
        }
    }
}
