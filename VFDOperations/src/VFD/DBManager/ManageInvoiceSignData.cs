/*
 * Static helpers over the business-specific data manager for signed invoice receipts. They fetch
 * receipts to upload by day or by receipt type, list a fiscal day's or a Z number's receipts,
 * write back upload responses, and read the last sign date, the offline count and the last signed
 * receipt. Each call resolves the data manager from the business TIN, so callers pass the TIN
 * every time and nothing is kept between calls. Update methods return true only when the data
 * layer's integer result equals 1, and the fuller UpdateInvoiceAfterUpload overload also checks
 * and logs the error code.
 */
using System.Collections.Generic;
using Torvemex.VFDBox.Common;
using Logger = Torvemex.VFDBox.Core.Logging;

namespace VFD.DBManager
{
    public class ManageInvoiceSignData:GlobalDBManager
    {
        public ManageInvoiceSignData()
        {
        }

        /// <summary>
        /// The preallocated list is replaced by the data call's result, so if the data layer
        /// returns null, null reaches the caller; the same holds for the other list methods here.
        /// </summary>
        public static List<InvoiceSignData> lOfflineSignedInvoiceDayWise(string BusinessTIN,int DayNumber)
        {
             
            List<InvoiceSignData> lInvoice = new List<InvoiceSignData>();
            lInvoice = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).GetLocalSignedReceiptsToUploadDayWise(DayNumber);
            return lInvoice;
        }

        public static List<InvoiceSignData> lOfflineSignedInvoice(string BusinessTIN, int RectType)
        {

            List<InvoiceSignData> lInvoice = new List<InvoiceSignData>();
            lInvoice = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).GetLocalSignedReceiptsToUpload(RectType);
            return lInvoice;
        }

        /// <summary>
        /// An error is only logged; the list is returned regardless, so callers must check nError.
        /// </summary>
        public static List<InvoiceSignData> GetFiscalDayReceipt(string BusinessTIN, int FiscalDayNumber, out long nError)
        {

            List<InvoiceSignData> lInvoice = new List<InvoiceSignData>();
            lInvoice = GetdataAccessWrapperForSpecific(BusinessTIN).GetFiscalDayReceiptList(FiscalDayNumber, out nError);
            if(nError!=0)
            {
                Logger.VFDLogger.LogErrorMessage("Error in getting Fiscal day receipt list : "+nError);
            }

            return lInvoice;
        }

        /// <summary>
        /// Stores the upload result code, upload flag, signature, response time and Qrc value for
        /// the invoice and receipt type; the method returns true only when the data call returns 1.
        /// </summary>
        public static bool UpdateInvoiceAfterUpload(string InvoiceNum, int rescode, int IsUploaded, string Signature, string ResponseTime, string Qrc, string BusinessTIN,int ReceiptType)
        {
           bool bResult = false;
            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).UpdateInvoice(InvoiceNum, rescode, IsUploaded, Signature, ResponseTime, Qrc,ReceiptType) == 1)
            {
                bResult = true;
            }
            return bResult;
        }


        /// <summary>
        /// Logs two separate failures: a nonzero error code, and a call with error 0 whose result
        /// is not 1 (for example 0). Either case returns false. This overload also stores the
        /// certificate thumbprint and the server signature, hash and receipt id.
        /// </summary>
        public static bool UpdateInvoiceAfterUpload(string InvoiceNum, int rescode, int IsUploaded,  string ResponseTime,int ReceiptType,string CertificateThumbprint,
            string ServerSignature, string ServerHash, string ServerReceiptId, string BusinessTIN, out long nErr)

        {
            bool bResult = false;
            int nResult = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).UpdateInvoice(InvoiceNum, rescode, IsUploaded,ResponseTime, ReceiptType, CertificateThumbprint,
             ServerSignature, ServerHash, ServerReceiptId,out nErr);
            if (nErr == 0)
                {
                if (nResult == 1)
                {
                    bResult = true;
                }
                else
                {
                    Logger.VFDLogger.LogErrorMessage("Result for Invoice update returned as " + nResult + " when the expected result is 1");
                }
            }
            else
            {
                Logger.VFDLogger.LogErrorMessage("Error occured while updating Invoice : " + nErr);
            }
            return bResult;
        }

        /// <summary>
        /// Records the result code, upload flag and batch number for the invoice of the given
        /// receipt type; the method returns true only when the data call returns 1.
        /// </summary>
        public static bool UpdateInvoiceAfterBatchUpload(string InvoiceNum, int rescode, int IsUploaded, int RectType, int BatchNumber, string BusinessTIN)
        {
            bool bResult = false;
            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).UpdateInvoice(InvoiceNum, rescode, IsUploaded, RectType,BatchNumber) == 1)
            {
                bResult = true;
            }
            return bResult;
        }
        /// <summary>
        /// Writes the response code for the invoice of the given receipt type; the method returns
        /// true only when the data call returns 1.
        /// </summary>
        public static bool SetResponseForOffline(int ResponseCode,  string InvoiceNo, int RectType, string BusinessTIN)
        {
            bool bResult = false;
            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).SetResponseForOffline(ResponseCode, InvoiceNo, RectType) == 1)
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Returns every invoice for the Z number and reports no error code, so a failure is
        /// visible only as whatever list the data layer returns.
        /// </summary>
        public static List<InvoiceSignData> lInvoicesForZReport(string BusinessTIN,int zNumber)
        {
            List<InvoiceSignData> lInvoice = new List<InvoiceSignData>();
            lInvoice = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).GetInvoicesByZNumber(zNumber);
            return lInvoice;
        }

        /// <summary>
        /// Narrows the Z number's receipts to a single ReceiptType.
        /// </summary>
        public static List<InvoiceSignData> lReceiptsForZReport(string BusinessTIN, int zNumber,int ReceiptType)
        {
            List<InvoiceSignData> lInvoice = new List<InvoiceSignData>();
            lInvoice = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).GetReceiptsByZNumber(zNumber, ReceiptType);
            return lInvoice;
        }

        public static string GetLastSignDate(string BusinessTIN)
        {
            string Date = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).GetLastSignDate();
            return Date;
        }

        /// <summary>
        /// The reset to 0 is overwritten by the out argument, and the count is returned even when
        /// nError is nonzero.
        /// </summary>
        public static int GetOfflineReceiptCount(string BusinessTIN, out long nError)
        {
            nError = 0;
           int nCount =  GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).GetOfflineReceiptCount(out nError);
            return nCount;
        }
        public static InvoiceSignData getLastSignedReceipt(string BusinessTIN, long InvoiceId, out long nErr)
        {
            nErr = 0;
            InvoiceSignData objReceipt = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).GetLastSignedReceipt(InvoiceId, out nErr);
            return objReceipt;
        }

        /// <summary>
        /// Returns the data layer's answer for this day number and invoice id unchanged, together
        /// with its error code.
        /// </summary>
        public static bool IsFirstReceiptOfDay(string BusinessTIN, long DayNumber,long InvoiceId,out long nError)
        {
            
            bool bResult = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).IsFirstReceiptOfDay(DayNumber,InvoiceId, out nError);
            return bResult; 
        }
    }
}
