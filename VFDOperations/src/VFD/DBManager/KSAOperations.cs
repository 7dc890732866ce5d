/*
 * Implements IOperations with hooks that mostly return fixed answers: no local signing, no config,
 * no extra sign parameters and no credit-note work. Only the tax-token mapping calls and the tax,
 * item and PLU lookups do real work. Each of those creates a fresh ManageTaxTokenMapping or
 * VfdOperations and forwards the call. The class keeps no state, so its methods can be called in
 * any order.
 */
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Kernel;
using Torvemex.VFDBox.VFDOperationManager;
using System;
using System.Collections.Generic;
using Item = Torvemex.VFDBox.Kernel.Item;
using CapturedData = Torvemex.SignProcess.Core.CapturedData;
using SignInvoiceMessageResponse = Torvemex.SignProcess.Core.SignInvoiceMessageResponse;

namespace VFD.DBManager
{
    public class KSAOperations : IOperations
    {
        public KSAOperations()
        { 
        }
        /// <summary>
        /// Always false, so callers never take the local signing path through this provider.
        /// </summary>
        public bool IsLocalSigningToBeAttempted()
        {
            return false;
        }
        /// <summary>
        /// Reports success with nErr 0 but returns null, so callers must treat a null config as
        /// normal and not as a failure.
        /// </summary>
        public VFDConfig GetVFDConfig(string Serial, out long nErr)
        {
            nErr = 0;
            return null;
        }

        /// <summary>
        /// Does no delinking work and always succeeds with an empty ErrMsg.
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
        /// Returns an empty list rather than null, so callers can iterate the result without a null
        /// check.
        /// </summary>
        public List<InvoiceSignData> GetLocallySignedReceipts(string BusinessTIN, string TinIdentifier, int ReceiptType)
        {
            return new List<InvoiceSignData>();
        }

        /// <summary>
        /// Always false, so a receipt is never marked as updated after upload by this provider.
        /// </summary>
        public bool UpdateReceiptAfterUploading(string BusinessTIN, string ReceiptNumber, int ReceiptType, string Signature, string Hash, SignInvoiceMessageResponse objSignResult)
        {
            return false;
        }

        /// <summary>
        /// Validation always passes, yet objVFDConfig comes back null with nError 0.
        /// </summary>
        public bool PreprocessingValidation(VFDMaster objVFDMaster, string DateFormat, string TimeFormat, out VFDConfig objVFDConfig, out long nError)
        {
            bool retVal = true;
            nError = 0;
            objVFDConfig = null;
            return retVal;
        }

        /// <summary>
        /// BusinessTIN is not forwarded; the mapping call receives string.Empty in its place. The
        /// zeroed nErr is then overwritten by the callee's out value.
        /// </summary>
        public bool AddTokenTaxMapping(string BusinessTIN, TaxTokenMapping objMapping, out long nErr)
        {
            nErr = 0;
            ManageTaxTokenMapping objManageTaxTokenMapping = new ManageTaxTokenMapping();
            return objManageTaxTokenMapping.InsertTokenTaxMapping(string.Empty, objMapping, out nErr);
        }

        /// <summary>
        /// Same pattern as AddTokenTaxMapping: deletes by MappingId with string.Empty instead of
        /// BusinessTIN.
        /// </summary>
        public bool DeleteTokenTaxMapping(string BusinessTIN, long MappingId, out long nError)
        {
            nError = 0;
            ManageTaxTokenMapping objManageTaxTokenMapping = new ManageTaxTokenMapping();
            return objManageTaxTokenMapping.DeleteTaxTokenMapping(string.Empty, MappingId, out nError);
        }

        /// <summary>
        /// The result and nError both come straight from GetTokenTaxMappings, called with
        /// string.Empty.
        /// </summary>
        public List<TaxTokenMapping> GetTokenTaxMapping(string BusinessTIN, out long nError)
        {
            List<TaxTokenMapping> objList = new List<TaxTokenMapping>();
            nError = 0;
            ManageTaxTokenMapping objManageTaxTokenMapping = new ManageTaxTokenMapping();
            return objManageTaxTokenMapping.GetTokenTaxMappings(string.Empty, out nError);
        }

        /// <summary>
        /// BusinessTIN is ignored; the tax list comes from VfdOperations alone.
        /// </summary>
        public List<TaxTypeMaster> GetApplicableTaxes(string BusinessTIN, out long nError)
        {
            VfdOperations objOp = new VfdOperations();
            return objOp.GetApplicableTaxes(out nError);
        }

        public List<TaxTypeMaster> GetApplicableTaxes(string BusinessTIN, out long nCount, Dictionary<string, string> Params)
        {
            return new Torvemex.VFDBox.VFDOperationManager.VfdOperations().GetApplicableTaxes(BusinessTIN, out nCount, Params);
        }

        public bool GetItemHSNDetails(string VendorTIN, ref Item objItem, string MasterHSN, List<TaxDetails> TaxList, out long ResCode)
        {
            VfdOperations objOp = new VfdOperations();
            return objOp.GetItemHSNDetails(VendorTIN, ref objItem, MasterHSN, TaxList, out ResCode);
        }

        /// <summary>
        /// Paging, filter and sort arguments pass through unchanged, and TotalRecord is set by the
        /// callee.
        /// </summary>
        public List<PLUMaster> GetItemList(string BusinessTin, int start, int pageSize, out int TotalRecord, string strFilterString = "", string sortColumn = "", string sortOrder = "")
        {
            VfdOperations objVfdOperations = new VfdOperations();
            return objVfdOperations.GetItemList(BusinessTin, start, pageSize, out TotalRecord, strFilterString, sortColumn, sortOrder);
        }

        public string GetPLUFilterString(string InputText)
        {
            VfdOperations objOp = new VfdOperations();
            return objOp.GetPLUFIlterString(InputText);
        }

        /// <summary>
        /// Returns a new plain object rather than null, so callers get a non-null value with no
        /// content.
        /// </summary>
        public object GetSignRequestAdditionalParams(VFDMaster objVFDMaster, OperationInputParams objInputParams, out OperationOutputParams objOutputParams, out long nError)
        {
            objOutputParams = new OperationOutputParams();
            nError = 0;
            object retvalue = new object();
            return retvalue;
        }

        /// <summary>
        /// Only the invoice date and its format reach VfdOperations; BusinessTIN is not used.
        /// </summary>
        public List<TaxDetails> GetTaxList(string BusinessTIN, string InvoiceDate, string InvoiceDateFormat, out long nErr)
        {
            VfdOperations objVfdOperations = new VfdOperations();
            return objVfdOperations.GetTaxList(InvoiceDate, InvoiceDateFormat, out nErr);
        }

        /// <summary>
        /// Copies the unique receipt number from the response and stores the caller's upload flag.
        /// No other field of the invoice is touched.
        /// </summary>
        public void ProcessInvoiceResponse(ref InvoiceSignData objInvoiceSignData, SignInvoiceMessageResponse objResponse, int isUploaded)
        {
            objInvoiceSignData.UniqueReceiptNumber = objResponse.UniqueReceiptNumber;
            objInvoiceSignData.IsUploaded = isUploaded;
        }

        /// <summary>
        /// Always false, with ErrMsg set to FieldTypes.NotApplicable so callers can tell the
        /// refresh was not run.
        /// </summary>
        public bool RefreshPLU(VFDMaster objVFDMaster, OperationInputParams objInputParams, out string ErrMsg)
        {
            ErrMsg = FieldTypes.NotApplicable;
            return false;
        }

        /// <summary>
        /// Every receipt passes validation, and nErr is always 0.
        /// </summary>
        public bool ValidateReceiptTobeUploaded(InvoiceSignData objInvoice, OperationOutputParams objOutputParams, out long nErr)
        {
            nErr = 0;
            return true;
        }

        /// <summary>
        /// Returns the stored Signature as is. If objInvoice is null, the resulting exception is
        /// caught and logged, and the empty string is returned with nErr still 0.
        /// </summary>
        public string GetSignatureToPrint(InvoiceSignData objInvoice, SigantureGenerationParams objSignatureGenerationParams, out long nErr)
        {
            string retVal = string.Empty;
            nErr = 0;
            try
            {
                retVal = objInvoice.Signature;
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error In KSA Operations:GetSignatureToPrint");
                VFDLogger.HandleExceptions(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Leaves objCapturedData unchanged and reports success.
        /// </summary>
        public bool PrepareCreditNoteRequest(List<InvoiceSignData> invoiceList, ref CapturedData objCapturedData, string DateFormat, out long nErr)
        {
            nErr = 0;
            return true;
        }

        /// <summary>
        /// Always allows uploading of locally processed receipts, whatever the VendorTIN.
        /// </summary>
        public bool CheckIfLocallyProcessReceiptUploadingIsAllowed(string VendorTIN)
        {
            return true;
        }

        public bool SyncServiceCodes(VFDMaster objVFDMaster, OperationInputParams objInputParams, out string ErrMsg)
        {
            ErrMsg = "This functionality is not supported by current device operation mode.";
            return false;
        }
    }
}
