/*
 * Syncs and reads class codes in the client database chosen by BusinessTIN, through the
 * GlobalDBManager data-access wrapper.
 */
using System.Collections.Generic;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core;
using Torvemex.VFDBox.Core.Interfaces;

namespace VFD.DBManager
{
    public class ManageClassCodes 
    {
        public ManageClassCodes()
        {
        }
        /// <summary>
        /// The wrapper's error code is discarded, so callers see only the boolean result of the
        /// sync.
        /// </summary>
        public bool SyncCodes(string BusinessTIN,List<ClassMaster> lstClassMaster, List<TaxTypeMaster> TaxList, string KeyName, string LastRequestDate)
        {
            long nErr;
            return GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase).SyncCodes(lstClassMaster,TaxList, KeyName, LastRequestDate, out nErr);
        }

        /// <summary>
        /// Returns the wrapper's list for the requested class codes; nError is set by the wrapper.
        /// </summary>
        public List<ClassMaster> GetClassCodes(string BusinessTIN,string[] inputClass, out long nError)
        {
            List<ClassMaster> objValue = new List<ClassMaster>();
            nError = 0;
            return GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase).GetClassCodes(inputClass, out nError);
        }
    }
}
