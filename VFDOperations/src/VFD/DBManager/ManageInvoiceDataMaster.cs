/*
 * Inserts, updates and reads signed invoice records in the data store of the business chosen by
 * its TIN, through the business-specific data manager. The write methods report success only when
 * the data call returns 1 and the error code is 0, and they log the described error when the
 * return value differs. The read method logs any nonzero error and still returns whatever record
 * came back.
 */
using Torvemex.VFDBox.Common;
using Logger = Torvemex.VFDBox.Core.Logging;

namespace VFD.DBManager
{
    public class ManageInvoiceDataMaster : GlobalDBManager
    { 
        public ManageInvoiceDataMaster()
        { 
        }

        /// <summary>
        /// If the call returns 1 but nError is nonzero, the method returns false without a log
        /// entry, because logging happens only in the else branch.
        /// </summary>
        public bool InsertInvoiceDetails(InvoiceSignData objInput, string BusinessTin, out long nError)
        {
            bool bResult = false;
            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin).InvoiceSignDataInsert(objInput, out nError) == 1)
            {
                if (nError == 0)
                    bResult = true;
            }
            else
            {
                Logger.VFDLogger.LogErrorMessage(Global.GetValueofError(nError) + " Error Code:" + nError.ToString());
            }
            return bResult;
        }

        public bool UpdateInvoiceDetails(InvoiceSignData objInput, string BusinessTin, out long nError)
        {
            bool bResult = false;
            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin).InvoiceSignDataUpdate(objInput, out nError) == 1)
            {
                if (nError == 0)
                    bResult = true;
            }
            else
            {
                Logger.VFDLogger.LogErrorMessage(Global.GetValueofError(nError) + " Error Code:" + nError.ToString());
            }
            return bResult;
        }
        /// <summary>
        /// Follows the same pattern as UpdateInvoiceDetails but calls the data manager's
        /// duplicate-specific update.
        /// </summary>
        public bool UpdateInvoiceDetailsForDuplicate(InvoiceSignData objInput, string BusinessTin, out long nError)
        {
            bool bResult = false;
            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin).InvoiceSignDataUpdateForDuplicate(objInput, out nError) == 1)
            {
                if (nError == 0)
                    bResult = true;
            }
            else
            {
                Logger.VFDLogger.LogErrorMessage(Global.GetValueofError(nError) + " Error Code:" + nError.ToString());
            }
            return bResult;
        }
        /// <summary>
        /// On error the record is not discarded, so callers must check nErr rather than only
        /// testing for null.
        /// </summary>
        public InvoiceSignData GetInvoiceDetails(string InvoiceNumber, string BusinessTIN, out long nErr)
        {
            InvoiceSignData objInvoiceSignData = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).InvoiceSignDataDetail(InvoiceNumber, out nErr);
            if (nErr != 0)
            {
                Logger.VFDLogger.LogErrorMessage(Global.GetValueofError(nErr) + " Error Code:" + nErr.ToString());
            }
            return objInvoiceSignData;
        }
    }
}
