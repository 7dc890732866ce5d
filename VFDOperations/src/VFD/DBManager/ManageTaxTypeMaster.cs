/*
 * Wraps tax-type data calls in a thin business layer. Each method fetches a data manager from the
 * GlobalDBManager base, either the common one or one chosen by business TIN, and forwards the call
 * to it, turning integer results into booleans where exactly 1 means success. The four-argument
 * GetTaxList is the one method with its own logic: it reads the current tax rates and, given an
 * invoice date, replaces each with its historical version from GetTaxTypeHistory, so past invoices
 * use the rates that applied then. Error codes come back through out parameters rather than
 * exceptions.
 */
namespace VFD.DBManager
{
    using System;
    using System.Collections.Generic;
    using Torvemex.VFDBox.Common;
    using Torvemex.VFDBox.Core.Interfaces;

    /// <summary>
    /// Manages the Tax Master
    /// </summary>
    public class ManageTaxTypeMaster : GlobalDBManager
    {
        public ManageTaxTypeMaster()
        { }

        /// <summary>
        /// Insert or Update the selected tax
        /// </summary>
        /// <param name="objTaxTypeMaster">tax type to be saved</param>
        /// <returns></returns>
        public static int UpsertTaxes(TaxTypeMaster objTaxTypeMaster)
        {
            // Returns the data layer's integer result unchanged; unlike UpdateTaxes and
            // InsertTaxes it is static and does not turn that result into a bool.
            return GetdataAccessWrapperForCommon().UpsertTaxTypeMaster(objTaxTypeMaster);
        }

        /// <summary>
        /// Update the existing tax
        /// </summary>
        /// <param name="objTaxTypeMaster"></param>
        /// <returns></returns>
        public bool UpdateTaxes(TaxTypeMaster objTaxTypeMaster)
        {
            bool bRet = false;
            // Success means the data layer returned exactly 1; any other value, such as 0 when
            // nothing matched, gives false.
            if (GetdataAccessWrapperForCommon().UpdateTaxTypeMaster(objTaxTypeMaster) == 1)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Insert the tax for the first time
        /// </summary>
        /// <param name="objTaxTypeMaster"></param>
        /// <returns></returns>
        public bool InsertTaxes(TaxTypeMaster objTaxTypeMaster)
        {
            bool bRet = false;
            // Same rule as UpdateTaxes: only a result of exactly 1 counts as inserted.
            if (GetdataAccessWrapperForCommon().InsertTaxTypeMaster(objTaxTypeMaster) == 1)
            {
                bRet = true;
            }
            return bRet;
        }

        /// <summary>
        /// Duplicacy check
        /// </summary>
        /// <param name="TaxType"></param>
        /// <returns></returns>
        public bool IsTaxCodeCodeDuplicate(
           string TaxType)
        {
            return GetdataAccessWrapperForCommon().IsTaxCodeCodeDuplicate(
                TaxType);
        }

        /// <summary>
        /// Get the TaxRate and Tax Name by HS Code
        /// </summary>
        /// <param name="HSCode">HSCode</param>
        /// <returns></returns>
        public TaxTypeMaster GetTaxDatabyHSCode(string HSCode)
        {
            return GetdataAccessWrapperForCommon().GetTaxRatebyHSN(HSCode);
        }

        /// <summary>
        /// Get the Tax List
        /// </summary>
        /// <param name="nError"></param>
        /// <returns></returns>
        public List<TaxTypeMaster> GetTaxList(out long nError)
        {
            return GetdataAccessWrapperForCommon().GetTaxRates(out nError);
        }

        /// <summary>
        /// Get the tax list for the Business Specific
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <param name="nError"></param>
        /// <returns></returns>
        public List<TaxTypeMaster> GetTaxList(string BusinessTIN, out long nError)
        {
            // Same query as the parameterless overload, but run against the data manager picked
            // for this business TIN.
            return GetdataAccessWrapperForSpecific(BusinessTIN).GetTaxRates(out nError);
        }

        /// <summary>
        /// Get the tax rate for the selected tax type
        /// </summary>
        /// <param name="TaxType"></param>
        /// <param name="nError"></param>
        /// <returns></returns>
        public TaxTypeMaster GetTaxDetails(string TaxType, out long nError)
        {
            return GetdataAccessWrapperForCommon().GetTaxDetails(TaxType, out nError);
        }

        /// <summary>
        /// Sets the rate of a stored tax type to the given one; nError is -1 when the tax type is
        /// not stored or the update fails.
        /// </summary>
        public bool UpdateTaxTypePercentage(TaxTypeMaster objTaxTypeMaster, out long nError)
        {
            TaxTypeMaster objTax = GetTaxDetails(objTaxTypeMaster.TaxType, out nError);
            if (nError != 0 || objTax == null)
            {
                nError = nError != 0 ? nError : -1;
                return false;
            }
            objTax.TaxRate = objTaxTypeMaster.TaxRate;
            if (!UpdateTaxes(objTax))
                nError = -1;
            return nError == 0;
        }

        /// <summary>
        /// Get the tax List by Invoice Date i.e., As per Historical Data
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <param name="InvoiceDate"></param>
        /// <param name="InvoiceDateFormat"></param>
        /// <param name="nError"></param>
        /// <returns></returns>
        public List<TaxTypeMaster> GetTaxList(string BusinessTIN, string InvoiceDate, string InvoiceDateFormat, out long nError)
        {
            List<TaxTypeMaster> objTaxList = null;
            DataManager objDataManager = null;

            // A null or empty TIN falls back to the common data manager, so one method serves both
            // common and business-specific tax lists.
            if (string.IsNullOrEmpty(BusinessTIN) == true)
            {
                objDataManager = GetdataAccessWrapperForCommon();
            }
            else
            {
                objDataManager = GetdataAccessWrapperForSpecific(BusinessTIN);
            }

            List<TaxTypeMaster> objOut = objDataManager.GetTaxRates(out nError);
           
            // Without an invoice date the current rates are returned as read, even if null. With a
            // date but no current rates, objTaxList stays null and null is returned.
            if (!string.IsNullOrEmpty(InvoiceDate))
            {
                if (objOut != null && objOut.Count > 0)
                {
                    objTaxList = new List<TaxTypeMaster>();
                    foreach (var objTaxType in objOut)
                    {
                        // Each current tax's P1, P2 and TaxType are the keys for its historical
                        // record at InvoiceDate, which is parsed with InvoiceDateFormat; this call
                        // overwrites nError on every pass.
                        TaxTypeMaster objTax = GetTaxTypeHistory(objDataManager, InvoiceDate, InvoiceDateFormat, objTaxType.P1, objTaxType.P2, objTaxType.TaxType, out nError);
                        
                        if (nError == 0)
                        {
                            // A lookup that succeeds but finds no record leaves this tax out of
                            // the result.
                            if (objTax != null)
                            {
                                objTaxList.Add(objTax);
                            }
                        }
                        else if (nError == -476)
                        {                            
                            // For error -476 the current rate is kept in place of a history record
                            // and the error is cleared, so the tax still appears. Any other error
                            // stops the loop and leaves nError set for the caller.
                            objTaxList.Add(objTaxType);
                            nError = 0;                            
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                objTaxList = objOut;
            }

            return objTaxList;
        }

        /// <summary>
        /// GetStandardVat Tax Rate
        /// </summary>
        /// <returns></returns>
        public decimal GetStandardVatTaxRate(out long nError)
        {
            return GetdataAccessWrapperForCommon().GetStandardVatTaxRate(out nError);
        }

        /// <summary>
        /// The bool comes straight from the data layer; the reason for a failure is in nError.
        /// </summary>
        public bool DeleteTax(string TaxType, out long nError)
        {
            return GetdataAccessWrapperForCommon().DeleteTax(TaxType, out nError);
        }

        public bool InsertTaxHistory(TaxTypeMaster objTaxTypeMaster, out long nErr)
        {
            bool objRet = false;
            // True only when the data layer reports exactly 1 for the inserted history row.
            if (GetdataAccessWrapperForCommon().InsertTaxTypeHistory(objTaxTypeMaster, out nErr) == 1)
            {
                objRet = true;
            }
            return objRet;
        }

        public Boolean SyncTaxesAndHSN(List<TaxTypeMaster> objTaxList, List<HSNMaster> objHSNList, out long nErr)
        {
            // Saves tax types and HSN entries together in a single data-layer call, with the
            // outcome reported through nErr.
            return GetdataAccessWrapperForCommon().SaveTaxesAndHSN(objTaxList, objHSNList, out nErr);            
        }
    }
}
