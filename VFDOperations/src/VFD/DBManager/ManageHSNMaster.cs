/*
 * Wraps the common data manager to look up, check, sync and update HSNMaster tax classification
 * records. Every method fetches that manager from GlobalDBManager on each call, so the class holds
 * no state of its own. Lookups work by pattern, id, tax rate, code or last insert, and most hand
 * the data layer's error code back through an out parameter, where zero means success. The
 * date-aware GetHSNByCode loads the record by code, then asks GetTaxTypeHistory for the rate that
 * applies on the invoice date and overwrites Taxrate with it. The IsHsnValid overloads build on
 * the two GetHSNByCode overloads, turn their result into a boolean, and log exceptions instead of
 * throwing them.
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDBox.Common;
using Logger = Torvemex.VFDBox.Core.Logging;
using Interfaces = Torvemex.VFDBox.Core.Interfaces;
using VFD.GlobalCommon;
namespace VFD.DBManager
{
    public class ManageHSNMaster:GlobalDBManager
    {
        public ManageHSNMaster() { }

        /// <summary>
        /// Passes the pattern to the data manager's autocomplete lookup and returns its list as it
        /// is; the empty list created first is replaced, so the caller gets whatever the data layer
        /// returned.
        /// </summary>
        public static List<HSNMaster> HSNPattrenWise(string pattren)
        {
            List<HSNMaster> hSNMasters = new List<HSNMaster>();
            hSNMasters = GlobalDBManager.GetdataAccessWrapperForCommon().GetHSNForAutoComplete(pattren);
            return hSNMasters;
        }

        public HSNMaster GetHSNMasterById(long Id)
        {
            return GlobalDBManager.GetdataAccessWrapperForCommon().GetHSNMasterById(Id);
        }

        public HSNMaster GetHSNMasterById(long Id, out long nError)
        {
            return GlobalDBManager.GetdataAccessWrapperForCommon().GetHSNMasterById(Id, out nError);
        }

        /// <summary>
        /// Only a rate exactly equal to zero sets the exempt flag for the lookup. Because decimal
        /// comparison ignores scale, 0 and 0.00 both search as exempt, while a rate such as 18
        /// searches as non-exempt.
        /// </summary>
        public HSNMaster GetHSNMasterByTax(decimal taxRate, out long nError)
        {
            bool exempt = false;

            if (taxRate == 0)
            {
                exempt = true;
            }
            return GlobalDBManager.GetdataAccessWrapperForCommon().GetHSNByTax(taxRate, out nError,exempt);
        }
        
        public static HSNMaster GetLastInsertedHSN(out long nError)
        {
            return GlobalDBManager.GetdataAccessWrapperForCommon().GetLastInsertedHSN(out nError);
        }
        /// <summary>
        /// Any nonzero error code discards the lookup result and returns 0, so a return of 0 covers
        /// both a failed lookup and a stored id of 0.
        /// </summary>
        public int GetHsIdbyHsCode(string HsCode)
        {
            int nError;
            int Id = 0;
            int result =GlobalDBManager.GetdataAccessWrapperForCommon().GetHSIdbyHsCode(HsCode, out nError);
            if (nError == 0)
            {
                Id = result;
            }
            return Id;
        }

        /// <summary>
        /// Behaves like the overload above but also hands out the error code; on any error the id
        /// returned is 0.
        /// </summary>
        public int GetHsIdbyHsCode(string HsCode, out int nError)
        {
            int Id = 0;
            int result = GlobalDBManager.GetdataAccessWrapperForCommon().GetHSIdbyHsCode(HsCode, out nError);
            if (nError == 0)
            {
                Id = result;
            }
            return Id;
        }

        /// <summary>
        /// Sends the insert list, the update list, the delete list (given as code strings) and the
        /// UpdateOn value to the data manager in one call, and returns its success flag.
        /// </summary>
        public bool SyncHSNMaster(List<HSNMaster> lHSNforInsert, List<HSNMaster> lHSNforUpdate, List<string> lHSNforDelete, string UpdateOn)
        {
            bool bSync = GlobalDBManager.GetdataAccessWrapperForCommon().SyncHSNMaster(lHSNforInsert, lHSNforUpdate, lHSNforDelete, UpdateOn);
            return bSync;
        }

        public bool SyncHSN(List<HSNMaster> HsnList)
        {
            bool bSuccess = GlobalDBManager.GetdataAccessWrapperForCommon().SyncHSN(HsnList);
            return bSuccess;
        }

        public HSNMaster GetHSNByCode(string HSNCode,out int nErr)
        {
            HSNMaster otblHSN = GlobalDBManager.GetdataAccessWrapperForCommon().GetHSNByCode(HSNCode,out nErr);
            return otblHSN;
        }

        /// <summary>
        /// The 0 assigned first is always overwritten by the out argument of the call. The
        /// duplicate check uses the CHECK_DUPLICATE_HSN_BY_HSNCODE operation, with 0 passed as the
        /// third argument.
        /// </summary>
        public bool IsHSNExist(string HSNCode, out long nErr)
        {
            nErr = 0;
            bool bResult = GlobalDBManager.GetdataAccessWrapperForCommon().CheckDuplicateHSNCode(HSNCode, (int)HSNOperations.CHECK_DUPLICATE_HSN_BY_HSNCODE,0, out nErr);
            return bResult;
        }

        /// <summary>
        /// Returns the record for the code with Taxrate replaced by the rate from the tax type
        /// history for the invoice date, so two invoices with different dates can get different
        /// rates for the same code.
        /// </summary>
        public HSNMaster GetHSNByCode(string HSNCode,string InvoiceDate, string InvoiceDateFormat, out long nError)
        {
            HSNMaster otblHSN = null;
            nError = 0;
            int nErr = 0;
            Interfaces.DataManager dm = GlobalDBManager.GetdataAccessWrapperForCommon();
            otblHSN = dm.GetHSNByCode(HSNCode,out nErr);
            // A lookup error is copied into nError and the record is returned without the history
            // step.
            if (nErr == 0)
            {
                if (otblHSN != null)
                {
                    // The history lookup gets the invoice date, its format string, the record's
                    // TaxValidFrom and TaxValidUpto window, and its TaxType.
                    TaxTypeMaster objHistTaxTypeMaster = GetTaxTypeHistory(dm, InvoiceDate, InvoiceDateFormat, otblHSN.TaxValidFrom, otblHSN.TaxValidUpto, otblHSN.TaxType, out nError);
                    if (nError == 0)
                    {
                        otblHSN.Taxrate = objHistTaxTypeMaster.TaxRate;
                    }
                    else if (nError == Constants.VFD_TAX_RANGE_INVALID)
                    {
                        // VFD_TAX_RANGE_INVALID is treated as success: nError is reset to 0 and
                        // the record keeps the rate it was loaded with. Any other history error
                        // stays in nError, and the record is still returned.
                        nError = 0;
                    }
                }
            }
            else { nError = nErr; }
            // A null record with nError 0 means the code lookup succeeded but returned no record.
            return otblHSN;
        }

        /// <summary>
        /// Result is true only when the lookup reports error 0 and returns a record. The record,
        /// possibly null, is returned either way, and an exception is logged and leaves Result
        /// false.
        /// </summary>
        public HSNMaster IsHsnValid(string HSNCode,out bool Result)
        {
            Result = false;
            HSNMaster otblHSN = null;
            try
            {
                int nErr = 0;
                otblHSN = GetHSNByCode(HSNCode,out nErr);
               
                if (nErr == 0 && otblHSN != null)
                {
                    Result = true;
                    return otblHSN;
                }           
                return otblHSN;

            }
            catch (Exception Ex)
            {
                Logger.VFDLogger.LogErrorMessage(Constants.MSG_EXP_OCCURED + Ex.Message);
                return otblHSN;
            }
        }

        /// <summary>
        /// Runs the same check through the invoice-date lookup. A record whose history lookup
        /// reported VFD_TAX_RANGE_INVALID still counts as valid, while any other history error
        /// leaves Result false but still returns the record.
        /// </summary>
        public HSNMaster IsHsnValid(string HSNCode, string InvoiceDate, string InvoiceDateFormat, out bool Result, out long nErr)
        {
            Result = false;
            HSNMaster otblHSN = null;
            nErr = 0;
            try
            {
                otblHSN = GetHSNByCode(HSNCode, InvoiceDate, InvoiceDateFormat, out nErr);

                if (nErr == 0 && otblHSN != null)
                {
                    Result = true;
                    return otblHSN;
                }
                return otblHSN;

            }
            catch (Exception Ex)
            {
                Logger.VFDLogger.LogErrorMessage(Constants.MSG_EXP_OCCURED + Ex.Message);
                return otblHSN;
            }
        }

        /// <summary>
        /// Returns true only when the data layer reports error 0; an exception is logged and the
        /// method returns false.
        /// </summary>
        public bool SetHSNTaxType(string HSNCode, string TaxType, out long nErr)
        {
            bool result = false;
            nErr = 0;
            try
            {
                GlobalDBManager.GetdataAccessWrapperForCommon().SetHSNTaxType(HSNCode, TaxType, out nErr);
                if (nErr == 0)
                {
                    result = true;
                }
                return result;
            }
            catch (Exception Ex)
            {
                Logger.VFDLogger.LogErrorMessage(Constants.MSG_EXP_OCCURED + Ex.Message);
                return result;
            }
        }
    }
}
