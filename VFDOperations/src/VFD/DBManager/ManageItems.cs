/*
 * Syncs and reads sale items for a business through the data manager chosen by its TIN, and turns
 * a page of items into PLUMaster rows for display. The lookups by code and by name log nonzero
 * errors but still return what the data layer gave. List fetches one page, copies each KRAItem's
 * fields across and derives the status text from the Use flag. It catches exceptions, so the
 * caller gets the rows built up to the failure.
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDBox.Common;
using Logger = Torvemex.VFDBox.Core.Logging;
using Interfaces = Torvemex.VFDBox.Core.Interfaces;

namespace VFD.DBManager
{
    public class ManageItems
    {
        public ManageItems()
        { }

        /// <summary>
        /// The success flag comes from the data layer and is returned even when nErr is nonzero;
        /// the error is only logged.
        /// </summary>
        public bool SyncItems(string BusinessTIN, List<KRAItem> ItemList, string KeyName, string LastRequestDate)
        {
            long nErr = 0;
        bool bRes =  GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).SyncItems(ItemList,KeyName,LastRequestDate,out nErr);
            if(nErr!=0)
            {
                Logger.VFDLogger.LogErrorMessage("Error in Item Syncing : "+nErr);
            }
            return bRes;
        }

        /// <summary>
        /// The KRAItem created first is replaced by the lookup result, so if the data layer returns
        /// null, null reaches the caller; GetItemDetailsByItemName behaves the same way.
        /// </summary>
        public KRAItem GetItemDetailsByItemCode(string BusinessTIN, string ItemCode,out long nErr)
        {
            KRAItem otblItems = new KRAItem();
            nErr = 0;

            otblItems = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).GetKRAItem(ItemCode,out nErr);
           
            if (nErr != 0)
            {
                Logger.VFDLogger.LogErrorMessage("Error in getting Item Details : " + nErr);
            }
            return otblItems; 
        }

        public KRAItem GetItemDetailsByItemName(string BusinessTIN, string ItemName, out long nErr)
        {
            KRAItem otblItems = new KRAItem();
            nErr = 0;

            otblItems = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).GetKRAItemByItemName(ItemName,out nErr);
            
            if (nErr != 0)
            {
                Logger.VFDLogger.LogErrorMessage("Error in getting Item Details : " + nErr);
            }
            return otblItems;
        }
        

        /// <summary>
        /// start and pageSize go straight to the data manager, and TotalRecord stays 0 unless the
        /// page query returns normally.
        /// </summary>
        public List<PLUMaster> List(string BusinessTin, int start, int pageSize, out int TotalRecord, string strFilterString = "",string sortColumn = "", string sortOrder = "")
        {
            Interfaces.DataManager dm = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTin);
            List<PLUMaster> lItems = new List<PLUMaster>();
            TotalRecord = 0;
            try
            {
                List<KRAItem> itm = dm.GetKRAItemList(start, pageSize, out TotalRecord, strFilterString, sortColumn, sortOrder);
                // A null or empty page leaves the returned list empty.
                if (itm != null && itm.Count > 0)
                {
                    PLUMaster objPLUMaster = null;
                    ManageHSNMaster mngHSN = new ManageHSNMaster();
                    foreach (KRAItem obj in itm)
                    {
                        objPLUMaster = new PLUMaster();
                        objPLUMaster.ItemCode = obj.Code;
                        objPLUMaster.ItemName = obj.Name;
                        objPLUMaster.UnitOfMeasurement = obj.QuantityUnit;
                        objPLUMaster.UnitPrice = obj.UnitPrice;
                        objPLUMaster.IsEnabled = obj.Use;
                        objPLUMaster.HSNCode = obj.ClassCode;
                        objPLUMaster.TaxName = obj.TaxName;
                        objPLUMaster.TaxRate = obj.TaxPercentage;
                        objPLUMaster.Id = obj.Id;

                        objPLUMaster.EditText = "Edit";
                        // Only Use equal to 1 gives Active; any other value, such as 0 or 2, gives
                        // Inactive.
                        if (obj.Use == 1)
                            objPLUMaster.ItemStatus = "Active";
                        else
                            objPLUMaster.ItemStatus = "Inactive";
                        lItems.Add(objPLUMaster);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message and the stack trace are logged, and the exception is not rethrown.
                Logger.VFDLogger.LogErrorMessage("**ManageHSNMaster=>HSNList=>" + ex.Message);
                Logger.VFDLogger.LogErrorMessage(ex.StackTrace);
            }
            return lItems;
        }
    }
}
