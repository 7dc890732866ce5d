/*
 * Every method here gets a DataManager for a business TIN and forwards the work to it. That is the
 * business's PLU database, or the common database when a tax-token mapping call has no TIN. Row
 * counts and error codes coming back are turned into booleans or out parameters. Item writes pass
 * a field-length check before reaching the store. Item reads are filled with tax-code data fetched
 * by HSN id through ManageHSNMaster, and can take the rate valid on an invoice date. QR code and
 * server command calls are mostly plain forwards, except the command list, which adds icons,
 * labels and parsed dates to each row; no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDBox.Core.Interfaces;


namespace VFD.DBManager
{
    /// <summary>
    /// Handles the business's item master: validation, insert and update, paged listing and
    /// tax-code lookups by item code or name. Both static and instance members resolve their
    /// DataManager on every call from the TIN argument, so one instance can serve several
    /// businesses.
    /// </summary>
    public class ManagePLUMaster : GlobalDBManager
    {
        public ManagePLUMaster()
        {
        }

        /// <summary>
        /// Forwards to the PLU data layer and returns its answer. Any exception goes to
        /// HandleExceptions and false is returned.
        /// </summary>
        public bool SetPLUMasterIdAsAutoIncrement(string BusinessTIN, out long nErr)
        {
            bool blnRet = false;
            // nErr is assigned before the try so the out parameter has a value even when the data
            // call throws.
            nErr = 0;
            try
            {

                blnRet = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).SetPLUMasterIdAsAutoIncrement(out nErr);

            }
            catch (Exception ex)
            {
                Torvemex.VFDBox.Core.Logging.VFDLogger.HandleExceptions(ex);
            }
            return blnRet;
        }


        /// <summary>
        /// Returns true only when the item passes CheckValid and the insert reports exactly one
        /// affected row. The validation error code is discarded, so callers only see false, and
        /// exceptions from the data layer are not caught here.
        /// </summary>
        public static  bool InsertItem(Torvemex.VFDBox.Common.PLUMaster objPLUMaster, string BusinessTin)
        {
            bool nStatus = false;
            long nError = 0;
            bool isValid = CheckValid(objPLUMaster, out nError);
            if (isValid)
            {
                
                if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin, Torvemex.VFDBox.Common.TargetDatabase.PLU).InsertItemInPLU(objPLUMaster) == 1)
                {
                    nStatus = true;
                }
            }
            return nStatus;
        }

        /// <summary>
        /// Checks field lengths in a fixed order: name over 255, code over 20, unit over 15, price
        /// text over 20 characters. It stops at the first failure, logs it with the item code and
        /// returns false with codes -600 to -603. For example, an item with a 30-character code and
        /// a 300-character name fails on the name with -600. ItemName, ItemCode and
        /// UnitOfMeasurement are read with Length directly, so they must not be null.
        /// </summary>
        private static bool CheckValid(Torvemex.VFDBox.Common.PLUMaster objPLUMaster, out long nErr)
        {
            bool blnRet = true;
            nErr = 0;
            if (objPLUMaster.ItemName.Length > 255)
            {
                nErr = -600;
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResItemNameOverLength") + objPLUMaster.ItemCode);
                return false;
            }
            if (objPLUMaster.ItemCode.Length > 20)
            {
                nErr = -601;
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResItemCodeOverLength") + objPLUMaster.ItemCode);
                return false;
            }

            if (objPLUMaster.UnitOfMeasurement.Length > 15)
            {
                nErr = -602;
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResItemUOMOverLength") + objPLUMaster.ItemCode);
                return false;
            }

            // The price is measured by the length of its default string form, so the limit applies
            // to its formatted characters, not to its numeric size.
            if (objPLUMaster.UnitPrice.ToString().Length > 20)
            {
                nErr = -603;
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResItemUnitPriceOverLength") + objPLUMaster.ItemCode);
                return false;
            }

            return blnRet;
        
        }

        /// <summary>
        /// Returns the inverse of the data layer's answer: true means no duplicate was reported and
        /// the code may be used, false means a duplicate exists. Mode and Id are passed through
        /// unchanged.
        /// </summary>
        public static bool CheckDuplicateItemCode(string ItemCode, int Mode, int Id, string BusinessTin)
        {            
            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin, Torvemex.VFDBox.Common.TargetDatabase.PLU).CheckDuplicateItemCode(ItemCode, Mode, Id))
            {                
                return false;
            }
            
            return true;
        
        }

        /// <summary>
        /// Unlike CheckDuplicateItemCode, this returns the data layer's answer as is, so here true
        /// means a duplicate was found.
        /// </summary>
        public static bool CheckDuplicateItemCodeForNTR(string ItemCode, string BusinessTin)
        {
            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin, Torvemex.VFDBox.Common.TargetDatabase.PLU).CheckDuplicateItemCodeForNTR(ItemCode))
            {
                return true;
            }

            return false;

        }


        /// <summary>
        /// Validates the item, then updates the row matched by its item code. nErr carries the
        /// validation code (-600 to -603) when the check fails, otherwise whatever
        /// UpdateItembyItemCode reports.
        /// </summary>
        public static bool UpdateItem(Torvemex.VFDBox.Common.PLUMaster objPLUMaster, string BusinessTin, out long nErr)
        {
            bool nStatus = false;
            nErr = 0;
                
            nStatus = CheckValid(objPLUMaster, out nErr);

            // A nonzero code from CheckValid skips the update entirely and reaches the caller
            // through nErr.
            if (nErr == 0)
            {
                if (nStatus)
                {
                    nStatus = false;
                    if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin, Torvemex.VFDBox.Common.TargetDatabase.PLU).UpdateItembyItemCode(objPLUMaster, out nErr) == 1)
                    {
                        nStatus = true;
                    }

                }
                else
                {
                    nErr = -604;
                }       
            }
            
            return nStatus;

        }


        /// <summary>
        /// The &amp;&amp; short-circuits, so UpdateItemInPLU runs only for a valid item. Success
        /// means exactly one row changed, and validation codes are not exposed to the caller.
        /// </summary>
        public static bool UpdateItem(Torvemex.VFDBox.Common.PLUMaster objPLUMaster, string BusinessTin)
        {
            bool nStatus = false;
            long nErr = 0;

            if (CheckValid(objPLUMaster, out nErr) && GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin, Torvemex.VFDBox.Common.TargetDatabase.PLU).UpdateItemInPLU(objPLUMaster) == 1)
            {
                nStatus = true;
            }

            return nStatus;

        }


        /// <summary>
        /// Same flow as the two-argument UpdateItem, but writes through UpdateItemInPLUForNTR.
        /// </summary>
        public static bool UpdateItemForNTR(Torvemex.VFDBox.Common.PLUMaster objPLUMaster, string BusinessTin)
        {
            bool nStatus = false;
            long nErr = 0;

            if (CheckValid(objPLUMaster, out nErr) && GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin, Torvemex.VFDBox.Common.TargetDatabase.PLU).UpdateItemInPLUForNTR(objPLUMaster) == 1)
            {
                nStatus = true;
            }

            return nStatus;

        }

        /// <summary>
        /// This method is to list the PLU
        /// </summary>
        public List<Torvemex.VFDBox.Common.PLUMaster> List(string BusinessTin, int start, int pageSize, out int TotalRecord, string strFilterString = "", string sortColumn = "", string sortOrder = "")
        {                        
            // Reads one page of items and builds display copies. Each row is copied field by
            // field, then its HSN code, name, rate and tax name are filled from the HSN record
            // with the row's HSNId. A row whose HSN lookup fails is still returned, just without
            // those fields.
            Torvemex.VFDBox.Core.Interfaces.DataManager objDM = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin, Torvemex.VFDBox.Common.TargetDatabase.PLU);

            List<Torvemex.VFDBox.Common.PLUMaster> pluMasterList = new List<Torvemex.VFDBox.Common.PLUMaster>();
            // TotalRecord is assigned before the try so it has a value even when the fetch throws.
            TotalRecord = 0;            
            // The thread culture is switched before fetching and is not restored afterwards.
            Torvemex.VFDBox.Common.Global.SetThreadCulture(Torvemex.VFDBox.Common.Global.GetDriverBCulture());
            try
            {
                // The sort column passed on is always [Key]; of the caller's sorting arguments
                // only sortOrder is used.
                List<Torvemex.VFDBox.Common.PLUMaster> result = objDM.PLUItemList(start, pageSize, out TotalRecord, strFilterString, "[Key]", sortOrder);
                if (result != null && result.Count > 0)
                {
                    Torvemex.VFDBox.Common.PLUMaster objPLUMaster = null;
                    Torvemex.VFDBox.Common.HSNMaster objHSNMaster = null;
                    
                    // One ManageHSNMaster serves all rows, but each row still costs a separate HSN
                    // lookup.
                    ManageHSNMaster objManageHSNMaster = new ManageHSNMaster();
                    foreach (Torvemex.VFDBox.Common.PLUMaster objPLU in result)
                    {
                        objHSNMaster = new Torvemex.VFDBox.Common.HSNMaster();
                        objPLUMaster = new Torvemex.VFDBox.Common.PLUMaster();
                        objPLUMaster.ItemCode = objPLU.ItemCode;
                        objPLUMaster.ItemName = objPLU.ItemName;
                        objPLUMaster.UnitOfMeasurement = objPLU.UnitOfMeasurement;
                        objPLUMaster.UnitPrice = objPLU.UnitPrice;
                        objPLUMaster.IsEnabled = objPLU.IsEnabled;
                        objPLUMaster.HSNId = objPLU.HSNId;
                        long nError = 0;
                        objHSNMaster = objManageHSNMaster.GetHSNMasterById(objPLUMaster.HSNId, out nError);
                        if (nError == 0)
                        {

                            if (objHSNMaster != null)
                            {

                                // IsDeleted == 1 swaps the code for the localized deleted label,
                                // while name, rate and tax name are still copied from that record.
                                if (objHSNMaster.IsDeleted == 1)
                                {
                                    objPLUMaster.HSNCode = Torvemex.VFDBox.Common.Global.GetResourceValue("strResDeleted");
                                }
                                else
                                {
                                    objPLUMaster.HSNCode = objHSNMaster.HSNCode;
                                }

                                objPLUMaster.HSNName = objHSNMaster.HSNName;
                                objPLUMaster.TaxRate = objHSNMaster.Taxrate;
                                objPLUMaster.TaxName = objHSNMaster.TaxName;
                            }
                            else
                            {
                                // The HSN fetch reported no error but returned nothing; the item
                                // is still listed, without tax data.
                                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResHSNFetchError"));
                            }

                        }
                        else
                        {
                            Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResHSNFetchErroRESP") + nError);
                        }
                        // These fields are copied after the HSN step, so they are set whether or
                        // not the lookup succeeded.
                        objPLUMaster.Id = objPLU.Id;
                        objPLUMaster.ItemStatus = objPLU.ItemStatus;
                        objPLUMaster.Currency = objPLU.Currency;
                        objPLUMaster.EditText = Torvemex.VFDBox.Common.Global.GetResourceValue("strResItemGridEdit");
                        pluMasterList.Add(objPLUMaster);
                    }
                }
                
            }
            catch(Exception ex)
            {
                // An exception ends the loop, and the items built so far are returned. The list
                // can therefore be shorter than the page, with TotalRecord keeping whatever the
                // fetch assigned.
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResHSNFetchExcep") + ex.Message);
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(ex.StackTrace);
            }

            return pluMasterList;
        }

        /// <summary>
        /// Returns the HSN code for an item code. The result is an empty string when the id lookup
        /// fails, when the HSN record is missing or deleted, or when its code is empty. nError only
        /// reflects the id lookup; problems while fetching the HSN record are not reported.
        /// </summary>
        public string HSNCODEByItemCode(string BusinessTIN, string ItemCode, out int nError)
        {
            string code = string.Empty;

            int hsnid = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).GetHSNIdByItemCode(ItemCode, out nError);

            // The id lookup counts as failed only when it returns 0 and also sets an error. An id
            // of 0 with no error goes on to GetHSNMasterById(0).
            if (hsnid == 0 && nError != 0)
            {
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetValueofError(nError));
                return code;
            }

            ManageHSNMaster objManageHSNMaster = new ManageHSNMaster();

            Torvemex.VFDBox.Common.HSNMaster objHSNMaster = new Torvemex.VFDBox.Common.HSNMaster();

            objHSNMaster = objManageHSNMaster.GetHSNMasterById(hsnid);
            if (objHSNMaster != null && objHSNMaster.IsDeleted != 1)
            {
                if (string.IsNullOrEmpty(objHSNMaster.HSNCode))
                {
                    return code;
                }
                else
                {
                    code = objHSNMaster.HSNCode;
                }
            }
            else
            {
                return code;
            }

            return code;
        }

        /// <summary>
        /// Same as the string-returning HSNCODEByItemCode, but the HSN id is found by item name.
        /// </summary>
        public string HSNCODEByItemName(string BusinessTIN, string ItemName, out int nError)
        {
            string code = string.Empty;

            int hsnid = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).GetHSNIdByItemName(ItemName, out nError);

            if (hsnid == 0 && nError != 0)
            {
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetValueofError(nError));
                return code;
            }

            ManageHSNMaster objManageHSNMaster = new ManageHSNMaster();

            Torvemex.VFDBox.Common.HSNMaster objHSNMaster = new Torvemex.VFDBox.Common.HSNMaster();

            objHSNMaster = objManageHSNMaster.GetHSNMasterById(hsnid);
            if (objHSNMaster != null && objHSNMaster.IsDeleted != 1)
            {
                if (string.IsNullOrEmpty(objHSNMaster.HSNCode))
                {
                    return code;
                }
                else
                {
                    code = objHSNMaster.HSNCode;
                }
            }
            else
            {
                return code;
            }

            return code;
        }

        /// <summary>
        /// Returns the full HSN record for an item name, or null. When the id lookup fails, its int
        /// error is widened into nError. Otherwise nError comes from GetHSNMasterById and the
        /// record is returned exactly as that call gave it, including one marked deleted.
        /// </summary>
        public Torvemex.VFDBox.Common.HSNMaster HSNCODEByItemName(string BusinessTIN, string ItemName, out long nError)
        {
            int hsnid = 0;
            int nIdError = 0;
            Torvemex.VFDBox.Common.HSNMaster objHSNMaster = null;

            hsnid = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).GetHSNIdByItemName(ItemName, out nIdError);

            if (hsnid == 0 && nIdError != 0)
            {
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetValueofError(nIdError));
                nError = nIdError;
            }
            else
            {
                ManageHSNMaster objManageHSNMaster = new ManageHSNMaster();
                objHSNMaster = objManageHSNMaster.GetHSNMasterById(hsnid, out nError);
            }


            return objHSNMaster;
        }

        /// <summary>
        /// Date-aware variant. After loading the HSN record, it asks GetTaxTypeHistory for a rate,
        /// passing InvoiceDate, InvoiceDateFormat, the record's TaxValidFrom and TaxValidUpto and
        /// its TaxType. When a history record comes back, its rate replaces Taxrate.
        /// </summary>
        public Torvemex.VFDBox.Common.HSNMaster HSNCODEByItemName(string BusinessTIN, string ItemName, string InvoiceDate, string InvoiceDateFormat, out long nError)
        {
            int hsnid = 0;
            int nIdError = 0;
            Torvemex.VFDBox.Common.HSNMaster objHSNMaster = null;
            // One DataManager is fetched and reused for both the id lookup and the history lookup,
            // so both read the same business database.
            DataManager dm = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU);
            hsnid = dm.GetHSNIdByItemName(ItemName, out nIdError);

            if (hsnid == 0 && nIdError != 0)
            {
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetValueofError(nIdError));
                nError = nIdError;
            }
            else
            {
                ManageHSNMaster objManageHSNMaster = new ManageHSNMaster();
                objHSNMaster = objManageHSNMaster.GetHSNMasterById(hsnid, out nError);

                if (nError == 0 && objHSNMaster != null) //Getting HSNMaster list is success and Tax Type History needs to be found also
                {
                    // nError is overwritten here, so from this point it reports the history lookup
                    // rather than the HSN fetch.
                    Torvemex.VFDBox.Common.TaxTypeMaster objHistoryTax = GlobalDBManager.GetTaxTypeHistory(dm, InvoiceDate, InvoiceDateFormat, objHSNMaster.TaxValidFrom, objHSNMaster.TaxValidUpto, objHSNMaster.TaxType, out nError); 

                    if (nError == 0)  //Code will be executed when TaxRate found out as Valid 
                    {
                            // A successful lookup that returns no history record leaves the rate
                            // the HSN record was loaded with.
                            if (objHistoryTax != null)
                            {
                                objHSNMaster.Taxrate = objHistoryTax.TaxRate;
                            }
                        
                    }
                    else if (nError == -476)
                    {
                        // A -476 result from the history lookup is cleared to 0, so the caller
                        // sees success and the record keeps its loaded rate. Any other nonzero
                        // code is passed back, and the record is still returned.
                        nError = 0;
                    }
                                
                }

            }


            return objHSNMaster;
        }




        /// <summary>
        /// Item-code counterpart of the record-returning HSNCODEByItemName, with the same error
        /// handling and no deleted check.
        /// </summary>
        public Torvemex.VFDBox.Common.HSNMaster HSNCODEByItemCode(string BusinessTIN, string ItemCode, out long nError)
        {
            int hsnid = 0;
            int nIdError = 0;
            Torvemex.VFDBox.Common.HSNMaster objHSNMaster = null;

            hsnid = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).GetHSNIdByItemCode(ItemCode, out nIdError);

            if (hsnid == 0 && nIdError != 0)
            {
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetValueofError(nIdError));
                nError = nIdError;
            }
            else
            {
                ManageHSNMaster objManageHSNMaster = new ManageHSNMaster();

                objHSNMaster = objManageHSNMaster.GetHSNMasterById(hsnid, out nError);
            }


            return objHSNMaster;
        }

        /// <summary>
        /// Item-code counterpart of the date-aware lookup by name. The rate substitution and the
        /// clearing of -476 work the same way.
        /// </summary>
        public Torvemex.VFDBox.Common.HSNMaster HSNCODEByItemCode(string BusinessTIN, string ItemCode, string InvoiceDate, string InvoiceDateFormat, out long nError)
        {
            int hsnid = 0;
            int nIdError = 0;
            Torvemex.VFDBox.Common.HSNMaster objHSNMaster = null;
            DataManager dm = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU);
            hsnid = dm.GetHSNIdByItemCode(ItemCode, out nIdError);

            if (hsnid == 0 && nIdError != 0)
            {
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetValueofError(nIdError));
                nError = nIdError;
            }
            else
            {
                ManageHSNMaster objManageHSNMaster = new ManageHSNMaster();

                objHSNMaster = objManageHSNMaster.GetHSNMasterById(hsnid, out nError);

                                
                if (nError == 0 && objHSNMaster != null) //Getting HSNMaster list is success and Tax Type History needs to be found also
                {
                    // Reuses the DataManager fetched above, so the history is read from the same
                    // business database as the item.
                    Torvemex.VFDBox.Common.TaxTypeMaster objHistoryTax = GlobalDBManager.GetTaxTypeHistory(dm, InvoiceDate, InvoiceDateFormat, objHSNMaster.TaxValidFrom, objHSNMaster.TaxValidUpto, objHSNMaster.TaxType, out nError); 

                    if (nError == 0)  //Code will be executed when TaxRate found out as Valid 
                    {
                        if (objHistoryTax != null)
                        {
                            objHSNMaster.Taxrate = objHistoryTax.TaxRate;
                        }

                    }
                    else if (nError == -476)
                    {
                        nError = 0;
                    }

                }
            }


            return objHSNMaster;
        }

        /// <summary>
        /// Returns whatever list the data layer gives, even when it reports an error. The error
        /// code only decides whether anything is logged and is not passed to the caller. A
        /// successful empty result is logged as empty, not treated as a failure.
        /// </summary>
        public List<string> GetActiveItemCodes(string BusinessTIN)
        {
           
            DataManager objDM = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU);
            int Error = 0;
            List<string> lstItemCode = new List<string>();

            lstItemCode = objDM.GetActiveItemCodes(out Error);
            if (Error == 0)
            {
                if (lstItemCode.Count > 0)
                {
                    Torvemex.VFDBox.Core.Logging.VFDLogger.LogInfoMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResItemCodeLoadSuccess"));
                    
                }
                else
                {
                    Torvemex.VFDBox.Core.Logging.VFDLogger.LogInfoMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResItemCodeLoadEmpty"));
                }
            }
            return lstItemCode;
        }

        /// <summary>
        /// Same as GetActiveItemCodes, but for item names; it logs with the same item-code resource
        /// messages.
        /// </summary>
        public List<string> GetActiveItemNames(string BusinessTIN)
        {

            DataManager objDM = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU);
            int Error = 0;
            List<string> lstItemCode = new List<string>();

            lstItemCode = objDM.GetActiveItemNames(out Error);
            if (Error == 0)
            {
                if (lstItemCode.Count > 0)
                {
                    Torvemex.VFDBox.Core.Logging.VFDLogger.LogInfoMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResItemCodeLoadSuccess"));

                }
                else
                {
                    Torvemex.VFDBox.Core.Logging.VFDLogger.LogInfoMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResItemCodeLoadEmpty"));
                }
            }
            return lstItemCode;
        }

    }

}

namespace VFD.DBManager
{
    /// <summary>
    /// Forwards QR code storage and lookup calls to the business's PLU database.
    /// </summary>
    public class ManageQRCodes : VFD.DBManager.GlobalDBManager
    {
        public ManageQRCodes()
        {
        }

        /// <summary>
        /// Returns true only when the insert reports exactly one affected row.
        /// </summary>
        public static bool InsertQrCodes(Torvemex.VFDBox.Common.QRCodes objQRCodes, string BusinessTIN)        
        {
            bool nStatus = false;
            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).InsertQRCode(objQRCodes) == 1)
            {
                nStatus = true;
            }

            return nStatus;
        }


        /// <summary>
        /// The data layer's integer result is returned as is, with no mapping to a boolean.
        /// </summary>
        public static int UpdateQR(string QRString, string BusinessTIN)
        {
            return GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).UpdateQRCode(QRString);
        }

        /// <summary>
        /// Returns the stored QR text from GetLocalQR without any check on it.
        /// </summary>
        public static string GetLocalQr(string BusinessTIN)
        {
            return GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).GetLocalQR();
        }


        /// <summary>
        /// The count comes back as the return value and any error through nError, both straight
        /// from the data layer.
        /// </summary>
        public int CountAvailableQR(string BusinessTIN, out int nError)
        {
            return GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).CountAvailableQR(out nError);
        }

    }

}

namespace VFD.DBManager
{
    /// <summary>
    /// Stores, updates and lists commands and messages received from the tax server. A DataManager
    /// is resolved on every call from the TIN.
    /// </summary>
    public class ManageServerCommands : VFD.DBManager.GlobalDBManager
    {
        public ManageServerCommands()
        {
        }


        /// <summary>
        /// Returns true only when exactly one row is inserted.
        /// </summary>
        public bool InsertServerCommands(Torvemex.VFDBox.Common.ServerCommands objServerCommands, string BusinessTIN)
        {
            
            bool nStatus = false;
            
            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).InsertServerCommands(objServerCommands) == 1)
            {
                nStatus = true;
            }
            return nStatus;

        }


        /// <summary>
        /// Updates only the status of the command with this CommandID. It returns true only when
        /// exactly one row changes.
        /// </summary>
        public bool UpdateServerCommands(string CommandID, int Status, string BusinessTIN)
        {
            bool nStatus = false;

            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).UpdateServerCommands(CommandID, Status) == 1)
            {
                nStatus = true;
            }
            return nStatus;
        }

        /// <summary>
        /// Also records an error code and a processed flag; the same exactly-one-row rule decides
        /// success.
        /// </summary>
        public bool UpdateServerCommands(string CommandID, int Status, int Error, int IsProcessed, string BusinessTIN)
        {
            bool nStatus = false;

            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).UpdateServerCommands(CommandID, Status, Error, IsProcessed) == 1)
            {
                nStatus = true;
            }
            return nStatus;
        }

        /// <summary>
        /// To get saved server commands either ACK or NACK
        /// </summary>
        public List<Torvemex.VFDBox.Common.ServerCommands> GetSavedServerCommands(int status, bool IsForMessagesOnly, string BusinessTIN)
        {
            
            List<Torvemex.VFDBox.Common.ServerCommands> objServerCommandList = new List<Torvemex.VFDBox.Common.ServerCommands>();

            // The data layer's list is returned directly, filtered by status and by whether only
            // messages are wanted.
            return GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).ListServerCommandsbyStatus(status, IsForMessagesOnly);
           
        }


        /// <summary>
        /// Builds a page of commands for display. Each row gets an acknowledgement icon and a
        /// display label in Param1, chosen from its type, Param2, Status and IsProcessed. It also
        /// gets a ParsedDate when its Date can be read. Rows are changed in place and added to a
        /// new list.
        /// </summary>
        public List<Torvemex.VFDBox.Common.ServerCommands> List(string BusinessTin, int start, int pageSize, out int TotalRecord, string strFilterString, string sortColumn, string sortOrder)        
        {
            Torvemex.VFDBox.Core.Interfaces.DataManager objDM = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin, Torvemex.VFDBox.Common.TargetDatabase.PLU);
            List<Torvemex.VFDBox.Common.ServerCommands> objServerCommandList = new List<Torvemex.VFDBox.Common.ServerCommands>();
            List<Torvemex.VFDBox.Common.ServerCommands> objServerCommResult = new List<Torvemex.VFDBox.Common.ServerCommands>();
            TotalRecord = 0;
            // As in the item list, the thread culture is set before the fetch and left in place.
            Torvemex.VFDBox.Common.Global.SetThreadCulture(Torvemex.VFDBox.Common.Global.GetDriverBCulture());
            try
            {
                objServerCommResult = objDM.ServerCommandsList(start, pageSize, out TotalRecord, strFilterString, sortColumn, sortOrder);
                if (objServerCommResult.Count > 0)
                {                    
                    foreach (Torvemex.VFDBox.Common.ServerCommands result in objServerCommResult)
                    {
                        // CommandType is lower-cased before it is compared with the NetCommands
                        // values, so a match needs those values in lower case. A null CommandType
                        // throws and ends the loop in the catch below.
                        if (result.CommandType.ToLower() == Torvemex.VFDBox.Common.NetCommands.SETTINGS)
                        {
                    
                            // Settings commands are judged by Param2. A server response with
                            // Status 6603 gets the response icon, an unprocessed server response
                            // gets the pending icon, and a client response gets the command icon.
                            // Any other settings row is left without an icon assigned here.
                            if (result.Param2 == Torvemex.VFDBox.Common.Global.GetResourceValue("SERVER_RES") && result.Status == (int)CommandStatus.ACK_SENT)
                            {
                                result.AckIcon = GlobalDBManager.getIcon(Torvemex.VFDBox.Common.Global.GetResourceValue("strResResponseSetting"));
                            }
                            else if (result.Param2 == Torvemex.VFDBox.Common.Global.GetResourceValue("SERVER_RES") && result.IsProcessed == 0)
                            {
                                result.AckIcon = GlobalDBManager.getIcon(Torvemex.VFDBox.Common.Global.GetResourceValue("strResActionPending"));
                            }
                            else if (result.Param2 == Torvemex.VFDBox.Common.Global.GetResourceValue("CLIENT_RES"))
                            {
                                result.AckIcon = GlobalDBManager.getIcon(Torvemex.VFDBox.Common.Global.GetResourceValue("strResCommandSetting"));
                            }
                        }
                        else if (result.Status == (int)CommandStatus.ACK_SENT)
                        {
                            // For other types, Status is checked before type: 6603 gives the
                            // response icon and 6602 the pending icon. So an information row with
                            // Status 6603 shows the response icon, not the command icon.
                            result.AckIcon = GlobalDBManager.getIcon(Torvemex.VFDBox.Common.Global.GetResourceValue("strResResponseSetting"));
                        }
                        else if (result.Status == (int)CommandStatus.PROCESSED)
                        {
                            result.AckIcon = GlobalDBManager.getIcon(Torvemex.VFDBox.Common.Global.GetResourceValue("strResActionPending"));
                        }
                        else if (result.CommandType.ToLower() == Torvemex.VFDBox.Common.NetCommands.INFORMATION)
                        {
                            result.AckIcon = GlobalDBManager.getIcon(Torvemex.VFDBox.Common.Global.GetResourceValue("strResCommandSetting"));
                        }

                        // Param1 is overwritten with a display label by type, and information
                        // commands show their Command text. Rows of any other type keep their
                        // original Param1.
                        if (result.CommandType.ToLower() == Torvemex.VFDBox.Common.NetCommands.QR)
                        {
                            result.Param1 = Torvemex.VFDBox.Common.Global.GetResourceValue("strResBatchQR");
                        }
                        else if (result.CommandType.ToLower() == Torvemex.VFDBox.Common.NetCommands.STATUS)
                        {
                            result.Param1 = Torvemex.VFDBox.Common.Global.GetResourceValue("strResStatusRequest");
                        }
                        else if (result.CommandType.ToLower() == Torvemex.VFDBox.Common.NetCommands.FILE)
                        {
                            result.Param1 = Torvemex.VFDBox.Common.Global.GetResourceValue("strResFileRequest");
                        }
                        else if (result.CommandType.ToLower() == Torvemex.VFDBox.Common.NetCommands.SETTINGS)
                        {
                            result.Param1 = Torvemex.VFDBox.Common.Global.GetResourceValue(Torvemex.VFDBox.Common.Global.GetResourceValue("strResCommandSetting"));
                        }
                        else if (result.CommandType.ToLower() == Torvemex.VFDBox.Common.NetCommands.INFORMATION)
                        {
                            result.Param1 = result.Command;
                        }

                        DateTime outtDate;

                        // ParsedDate is set only when the date can be read and is otherwise left
                        // unchanged. DateTime.ToString formats it with the thread culture set
                        // above.
                        if (Torvemex.VFDBox.Common.Global.ReadDateFromCommand(result.Date, out outtDate))
                        {
                            result.ParsedDate = outtDate.ToString();
                        }

                        objServerCommandList.Add(result);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the rows handled so far are returned, and TotalRecord keeps the
                // value the fetch assigned.
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResHSNFetchExcep") + ex.Message);
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(ex.StackTrace);
            }
            return objServerCommandList;
        }

        public static string GetBlockReason(string BusinessTIN)
        {
            // Returns the block reason text straight from the data layer.
            return GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).GetBlockReason();
        }


        public bool CheckDuplicateCommand(string BusinessTIN,string CommandID)
        {
           // Passes the data layer's duplicate answer through unchanged.
           return GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).CheckDuplicateCommand(CommandID);
        }


        public bool MarkMessagesAsRead(string BusinessTIN)
        {
            bool nRet = false;    
            // Any result of 0 or more counts as success, so true is returned even when no messages
            // were marked.
            if(GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN,Torvemex.VFDBox.Common.TargetDatabase.PLU).MarkMessageAsRead() > -1)
            {
                nRet = true;
            }
            return nRet;        
            
        }


        public int CountUnreadMessages(string BusinessTIN)
        {           
            // Returns the unread count straight from the data layer, with no error reporting.
            return GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).CountUnreadMessages();
        }

        public Torvemex.VFDBox.Common.ServerCommands GetCommandDetails(string BusinessTIN, string CommandId, out long nErr)
        {
            Torvemex.VFDBox.Common.ServerCommands objServerCommands = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU).GetServerCommand(CommandId, out nErr);
            // A nonzero nErr is logged with the command id, but the command object is still
            // returned as the data layer gave it. Callers need to check nErr before using it.
            if (nErr != 0)
            {
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage(Torvemex.VFDBox.Common.Global.GetResourceValue("strResCommandFetchError") + CommandId);
            }

            return objServerCommands;
        
        }
    }
}

namespace VFD.DBManager
{

    /// <summary>
    /// Unlike the other managers, this class does not derive from GlobalDBManager. Each method uses
    /// the common database when the TIN is null or empty and the business's PLU database otherwise,
    /// then forwards to it.
    /// </summary>
    public class ManageTaxTokenMapping
    {
        public ManageTaxTokenMapping()
        {
        }


        public bool InsertTokenTaxMapping(string BusinessTin, Torvemex.VFDBox.Common.TaxTokenMapping objInput, out long nErr)
        {
            bool blnRet = false;
            nErr = 0;
            Torvemex.VFDBox.Core.Interfaces.DataManager objDM = null;

            // A null or empty TIN routes the call to the common database instead of a
            // business-specific one.
            if (string.IsNullOrEmpty(BusinessTin))
            {
                objDM = GlobalDBManager.GetdataAccessWrapperForCommon(string.Empty, Torvemex.VFDBox.Common.TargetDatabase.Common);
            }
            else
            {
                objDM = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin, Torvemex.VFDBox.Common.TargetDatabase.PLU);
            }

            // Success needs both no error and a positive result, so a save that reports 0 rows
            // returns false even with nErr 0.
            int nResult = objDM.saveTaxTokenMapping(objInput, out nErr);
            if (nErr == 0 && nResult > 0)
            {
                blnRet = true;
            }

            return blnRet;
        }

        public List<Torvemex.VFDBox.Common.TaxTokenMapping> GetTokenTaxMappings(string BusinessTIN, out long nErr)
        {
            nErr = 0;
            Torvemex.VFDBox.Core.Interfaces.DataManager objDM = null;


            if (string.IsNullOrEmpty(BusinessTIN))
            {
                objDM = GlobalDBManager.GetdataAccessWrapperForCommon(string.Empty, Torvemex.VFDBox.Common.TargetDatabase.Common);
            }
            else
            {
                objDM = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU);
            }


            // Returns the data layer's list and error code as they come.
            return objDM.GetTaxTokenMappings(out nErr);

        }

        /// <summary>
        /// Deletes by MappingId, with the same database choice and the same success rule as
        /// InsertTokenTaxMapping.
        /// </summary>
        public bool DeleteTaxTokenMapping(string BusinessTIN, long MappingId, out long nError)
        {
            bool blnRet = false;
            nError = 0;
            Torvemex.VFDBox.Core.Interfaces.DataManager objDM = null;


            if (string.IsNullOrEmpty(BusinessTIN))
            {
                objDM = GlobalDBManager.GetdataAccessWrapperForCommon(string.Empty, Torvemex.VFDBox.Common.TargetDatabase.Common);
            }
            else
            {
                objDM = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, Torvemex.VFDBox.Common.TargetDatabase.PLU);
            }

            int nResult = objDM.DeleteTaxTokenMapping(MappingId, out nError);
            if (nError == 0 && nResult > 0)
            {
                blnRet = true;
            }

            return blnRet;

        }

    }

}
