/*
 * Records fiscal day history through the common data manager: it inserts a day's record, updates
 * it, and looks up whether a close-day record already exists. Each method clears nError, lets the
 * data layer set it, logs the text from Global.GetValueofError when it is non-zero, and hands the
 * code back to the caller. The insert and update methods return true only when no error occurred
 * and at least one row was affected.
 */
namespace VFD.DBManager
{
    using Torvemex.VFDBox.Common;
    using Torvemex.VFDBox.Core.Interfaces;
    using Torvemex.VFDBox.Core.Logging;

    public class ManageVFDFiscalDayHistory
    {
        public ManageVFDFiscalDayHistory()
        {
        }

        /// <summary>
        /// Insert the VFD Fiscal Day History
        /// </summary>
        /// <param name="objVFDFiscalDayHistory"></param>
        /// <returns></returns>
        public bool InsertVFDFiscalDayHistory(VFDFiscalDayHistory objVFDFiscalDayHistory, out long nError)
        {
            bool retVal = false;
            nError = 0;
            int nRetVal = GlobalDBManager.GetdataAccessWrapperForCommon().InsertVFDFiscalDayHistory(objVFDFiscalDayHistory, out nError);
            // A zero row count with no error returns false without logging anything.
            if (nError == 0)
            {
                if (nRetVal > 0)
                {
                    retVal = true;
                }
            }
            else
            {
                VFDLogger.LogErrorMessage(Global.GetValueofError(nError) + " Error Code (" + nError.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Update the VFD Fiscal Day History
        /// </summary>
        /// <param name="objVFDFiscalDayHistory"></param>
        /// <param name="nError"></param>
        /// <returns></returns>
        public bool UpdateVFDFiscalDayHistory(VFDFiscalDayHistory objVFDFiscalDayHistory, out long nError)
        {
            bool retVal = false;
            nError = 0;
            int nRetVal = GlobalDBManager.GetdataAccessWrapperForCommon().UpdateVFDFiscalDayHistory(objVFDFiscalDayHistory, out nError);
            // Same success rule as the insert: no error and a positive row count.
            if (nError == 0)
            {
                if (nRetVal > 0)
                {
                    retVal = true;
                }
            }
            else
            {
                VFDLogger.LogErrorMessage(Global.GetValueofError(nError) + " Error Code (" + nError.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Check if the Last Close Day History exists or not.
        /// </summary>
        /// <param name="objVFDFiscalDayHistory"></param>
        /// <param name="nError"></param>
        /// <returns></returns>
        public VFDFiscalDayHistory CheckIfCloseDayHistoryExist(VFDFiscalDayHistory objVFDFiscalDayHistory, out long nError)
        {
            nError = 0;
            // The argument carries the search values. Whatever record the data layer returns is
            // passed back even after an error, so callers must check nError before using it.
            VFDFiscalDayHistory objfiscalDayHistory = GlobalDBManager.GetdataAccessWrapperForCommon().CheckIfCloseDayHistoryExist(objVFDFiscalDayHistory, out nError);
            if (nError != 0)
            {
                VFDLogger.LogErrorMessage(Global.GetValueofError(nError) + " Error Code (" + nError.ToString());
            }
            return objfiscalDayHistory;
        }
    }
}
