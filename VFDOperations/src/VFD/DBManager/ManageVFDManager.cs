/*
 * Registers device managers and looks up their IDs through the data manager that the
 * GlobalDBManager base selects for a given business TIN.
 */
namespace VFD.DBManager
{
    using System;
    using Torvemex.VFDBox.Common;
    using Torvemex.VFDBox.Core.Logging;

    public class ManageVFDManager : GlobalDBManager
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ManageVFDManager()
        {
        }

        /// <summary>
        /// Insert VFD manager
        /// </summary>
        /// <returns></returns>
        public bool InsertVFDManager(VFDManager objVFDManager, String BusinessTIN)
        {
            int nErr;
            bool retVal = false;
            var retValue = GetdataAccessWrapperForSpecific(BusinessTIN).InsertVFDManager(objVFDManager, out nErr);
            // Success needs both a return of exactly 1 and a zero error; anything else is logged,
            // even when nErr is 0.
            if (retValue == 1 && nErr == 0)
            {
                retVal = true;
            }
            else
            {
                VFDLogger.LogErrorMessage(Global.GetValueofError(nErr) + " Error Code (" + nErr.ToString());
            }
            return retVal;
        }

        public int GetIdByserial(String Serial, String BusinessTIN)
        {
            // Returns the data layer's ID directly, with no error handling of its own.
            return GetdataAccessWrapperForSpecific(BusinessTIN).GetIDBySerial(Serial);
        }
    }
}
