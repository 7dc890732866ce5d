/*
 * Passes a business's item code list, key name and last request date to that business's data
 * manager for syncing, logs any nonzero error code, and still returns the data layer's own success
 * flag.
 */
using System.Collections.Generic;
using Torvemex.VFDBox.Common;
using Logger = Torvemex.VFDBox.Core.Logging;

namespace VFD.DBManager
{
    public class ManageItemCodes
    {
        public ManageItemCodes()
        { }

        public bool SyncItemCodes(string BusinessTIN, List<ItemCode> ItemCodeList, string KeyName, string LastRequestDate)
        {
            long nErr = 0;
        bool bRes =  GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN).SyncItemCodes(ItemCodeList,KeyName,LastRequestDate,out nErr);
            if(nErr!=0)
            {
                Logger.VFDLogger.LogErrorMessage("Error in Item Code Syncing : "+nErr);
            }
            return bRes;
        }
    }
}
