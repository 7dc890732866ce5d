/*
 * Declares the contract a device manager implementation must fulfil, together with the numeric
 * status and error codes its callers share. The interface holds no state and gives no bodies:
 * callers learn of failure through out error codes and bools, and several methods take data by ref
 * so the implementation can update the caller's object in place.
 */
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Kernel;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Timers;
using Torvemex.VFDBox.VFDOperationManager;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using Item = Torvemex.VFDBox.Kernel.Item;
using CapturedData = Torvemex.SignProcess.Core.CapturedData;
using SignInvoiceMessageResponse = Torvemex.SignProcess.Core.SignInvoiceMessageResponse;

namespace VFD.DBManager 

{
    /// <summary>
    /// Most operations return their result and also set a numeric error through an out long, so
    /// callers should read both.
    /// </summary>
    public interface IOperations
    {
         object GetSignRequestAdditionalParams(VFDMaster objVFDMaster, OperationInputParams objInputParams, out OperationOutputParams objOutputParams, out long nError);

         List<TaxTypeMaster> GetApplicableTaxes(string BusinessTIN, out long nError);

         List<TaxTypeMaster> GetApplicableTaxes(string BusinessTIN, out long nCount, Dictionary<string, string> Params);

         bool AddTokenTaxMapping(string BusinessTIN, TaxTokenMapping objMapping, out long nErr);

         List<TaxTokenMapping> GetTokenTaxMapping(string BusinessTIN, out long nError);

         bool DeleteTokenTaxMapping(string BusinessTIN, long MappingId, out long nError);

         List<TaxDetails> GetTaxList(string BusinessTIN, string InvoiceDate, string InvoiceDateFormat, out long nErr);

         /// <summary>
         /// objItem is passed by ref, so the implementation may fill in or replace the caller's
         /// item, with the outcome reported through both the bool and ResCode.
         /// </summary>
         bool GetItemHSNDetails(string BusinessTIN, ref Item objItem, string MasterHSN, List<TaxDetails> TaxList, out long ResCode);

         /// <summary>
         /// The sign data is passed by ref so the response can be written back into the caller's
         /// object; isUploaded is an int flag, not a bool.
         /// </summary>
         void ProcessInvoiceResponse(ref InvoiceSignData objInvoiceSignData, SignInvoiceMessageResponse objResponse, int isUploaded);

        /// <summary>
        /// start and pageSize select one page while TotalRecord returns the full count for paging;
        /// filter, sort column and sort order default to empty strings.
        /// </summary>
        List<PLUMaster> GetItemList(string BusinessTin, int start, int pageSize, out int TotalRecord, string strFilterString = "",
                                                string sortColumn = "", string sortOrder = "");

        string GetPLUFilterString(string InputText);

        bool RefreshPLU(VFDMaster objVFDMaster, OperationInputParams objInputParams, out string ErrMsg);

        /// <summary>
        /// Because objVFDConfig is an out parameter, C# requires every implementation to assign it
        /// on each return path, including failures.
        /// </summary>
        bool PreprocessingValidation(VFDMaster objVFDMaster, string DateFormat, string TimeFormat, out VFDConfig objVFDConfig, out long nError);

        bool IsLocalSigningToBeAttempted();

        List<InvoiceSignData> GetLocallySignedReceipts(string BusinessTIN, string TinIdentifier, int ReceiptType);

        bool UpdateReceiptAfterUploading(string BusinessTIN, string ReceiptNumber, int ReceiptType, string Signature, string Hash, SignInvoiceMessageResponse objSignResult);

        VFDConfig GetVFDConfig(string Serial, out long nErr);

        bool PreProcessingDelinkVFD(string VFDSerial, string ProxyAddress, string ProxyUserName, string ProxyPasscode, out string ErrMsg, out long nErr);

        bool DelinkVFD(string VFDSerial, string TargetDirectory);

        bool ValidateReceiptTobeUploaded(InvoiceSignData objInvoice, OperationOutputParams objOutputParams, out long nErr);

        string GetSignatureToPrint(InvoiceSignData objInvoice, SigantureGenerationParams objSignatureGenerationParams, out long nErr);

        /// <summary>
        /// objCapturedData is passed by ref, so the credit note request is built into the caller's
        /// object from the given invoices.
        /// </summary>
        bool PrepareCreditNoteRequest(List<InvoiceSignData> invoiceList, ref CapturedData objCapturedData, string DateFormat, out long nErr);

        bool SyncServiceCodes(VFDMaster objVFDMaster, OperationInputParams objInputParams, out string ErrMsg);

        bool CheckIfLocallyProcessReceiptUploadingIsAllowed(string VendorTIN);

    }

    /// <summary>
    /// Codes 6600 to 6603 are consecutive, while the two not-required states use 0 and the negative
    /// -556, outside that range.
    /// </summary>
    public enum CommandStatus
    {
        PROCESSING_NOT_REQUIRED = 0,
        DOWNLOADED = 6600,
        PROCESSING = 6601,
        PROCESSED = 6602,
        ACK_SENT = 6603,
        ACK_NOT_REQUIRED = -556,
    };

    public enum VFDConfigProperties
    {
        CURRENT_FISCAL_DAY = 0,
        CURRENT_DAY_STATUS = 1,
        VAT_NUMBER = 2,
        current_fiscal_day_status = CURRENT_DAY_STATUS
    }

    /// <summary>
    /// Numeric values do not follow declaration order: REQUESTED is 1 though declared last.
    /// </summary>
    public enum VFDStatus
    {
        ACTIVE = 2,
        SESSION_EXPIRED = 401,
        DEACTIVATE_FROM_SERVER = 1023,
        REQUESTED = 1,
    }

    /// <summary>
    /// Messaging failures use the 1070000 block, while general failures use the 1000000 block.
    /// </summary>
    public enum MessagingError
    {
        FAILED_TO_PARSE_FILENAME       = 1070000,
        FAILED_TO_GET_BASE_PATH        = 1070001,
        FAILED_TO_GENERATE_TOKEN       = 1070002,
        NO_MSG_AVAILABLE_FOR_DOWNLOAD  = 1070003,

        FAILED_TO_INIT_REQUIRED_RESOURCE = 1000000,
        SYSTEM_ERROR_OCCURRED          = 1000001,
    }

    public enum Mode
    {
        UPDATE_MODE = 1,
        INSERT_MODE = 2,
        // names the admin UI (VFDAdmin AddItems, PluManagerForm) uses
        Edit = UPDATE_MODE,
        Add = INSERT_MODE
    }

}

namespace Torvemex.VFDBox.VFDOperationManager
{
    /// <summary>
    /// This enum lives in a different namespace from the other codes in this file, so callers need
    /// that namespace to use it.
    /// </summary>
    public enum FiscalCloseDayStatus
    {
        INITIATED = 1,
        SUCCESS = 2,
        FAILED = 3,
        CloseDayNone = 0,
        CompletedSsuccessfully = SUCCESS,
        Confirmed = SUCCESS,
    }
}
