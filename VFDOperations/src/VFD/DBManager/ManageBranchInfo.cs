/*
 * Stores and reads branch information in the client database chosen by BusinessTIN. Each call gets
 * a data-access wrapper from GlobalDBManager and works on the result.
 */
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.VFDOperationManager;

namespace VFD.DBManager
{
    public class ManageBranchInfo
    {
        public ManageBranchInfo()
        {
        }
        /// <summary>
        /// Returns true only when nErr is 0 and at least one row was inserted. A database error is
        /// logged with its text and code. A zero-row insert without an error returns false and logs
        /// nothing.
        /// </summary>
        public bool InsertBranchInfo(string BusinessTIN, BranchInformation objBranchInfo, out long nErr)
        {
            bool retVal = false;            
            int value = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase).InsertBranchInfo(objBranchInfo, out nErr);
            if (nErr == 0)
            {
                if (value > 0)
                {
                    retVal = true;
                }
            }
            else
            {
                VFDLogger.LogErrorMessage(Global.GetValueofError(nErr) + " . Error Code : " + nErr);
            }
            return retVal;
        }
        /// <summary>
        /// nErr and the returned branch object both come from the wrapper's GetBranchInfo.
        /// </summary>
        public BranchInformation GetBranchInfo(string BusinessTIN, out long nErr)
        {
            BranchInformation objBranchInfo = new BranchInformation();
            nErr = 0;
            return GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase).GetBranchInfo(out nErr);
        }
    }
}
