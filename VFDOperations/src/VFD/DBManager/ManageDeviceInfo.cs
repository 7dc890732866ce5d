/*
 * Inserts device information into the client database chosen by BusinessTIN.
 */
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.Core.Logging;

namespace VFD.DBManager
{
    public class ManageDeviceInfo
    {
        public ManageDeviceInfo()
        {}

        /// <summary>
        /// True only when nErr is 0 and at least one row was inserted. Errors are logged with their
        /// text and code, while a zero-row insert returns false without a log entry.
        /// </summary>
        public bool InsertDeviceInfo(string BusinessTIN, DeviceInformation objDeviceInfo, out long nErr)
        {
            bool retVal = false;
            int value = GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase).InsertDeviceInfo(objDeviceInfo, out nErr);
            if (nErr == 0)
            {
                if (value > 0)
                {
                    retVal = true;
                }
            }
            else
            {
                VFDLogger.LogErrorMessage(Global.GetValueofError(nErr)+ " . Error Code : " + nErr);
            }
            return retVal;
        }
    }
}
