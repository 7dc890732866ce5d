/*
 * Manages each device's configuration record and its fiscal day state through the common data
 * manager from GlobalDBManager. Most methods follow one pattern: call the data layer with an out
 * error code, log the text from Global.GetValueofError when the code is non-zero, and return a
 * bool or the fetched object. UpdateVFDConfig turns a VFDConfigProperties value into a field name
 * through the VFDConfigFields table, so one data-layer call can update any listed field. Opening
 * and closing a fiscal day are recorded locally for each business TIN.
 */
namespace VFD.DBManager
{
    using System;
    using System.Collections.Generic;
    using Torvemex.VFDBox.Common;
    using Torvemex.VFDBox.Core.Logging;

    public class ManageVFDConfig
    {
        /// <summary>
        /// Maps numeric keys to the configuration field names passed to the data layer. A
        /// VFDConfigProperties value cast to int must match a key here; for example, 2 gives
        /// VatNumber.
        /// </summary>
        public static Dictionary<long, string> VFDConfigFields = new Dictionary<long, string>
        {
           { 0,"CurrentFiscalDay" },
           { 1, "CurrentFiscalDayStatus" },
           { 2, "VatNumber" }
        };

        /// <summary>
        /// Constructor
        /// </summary>
        public ManageVFDConfig()
        {
        }

        /// <summary>
        /// Insert VFD Config
        /// </summary>
        /// <returns></returns>
        public bool InsertVFDConfig(VFDConfig objConfig)
        {
            bool retVal = false;

            long nError = 0;
            int nRetVal = GlobalDBManager.GetdataAccessWrapperForCommon().InsertVFDConfig(objConfig, out nError);
            // True only when no error is reported and at least one row was inserted. An error code
            // is logged, but a zero count with no error returns false without logging.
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

        public bool SaveVFDConfig(VFDConfig objVFDConfig, List<HSNMaster> HSNToBeAdded)
        {
            bool retVal = false;

            long nError = 0;
            // Saves the configuration together with the HSN entries to add, in one data-layer
            // call.
            var bln = GlobalDBManager.GetdataAccessWrapperForCommon().SaveVFDConfig(objVFDConfig, HSNToBeAdded, out nError);
            if (nError == 0)
            {
                if (bln)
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

        public bool SaveVFdConfig(VFDConfig objVFDConfig, List<string> TaxToBeRemoved, bool IsFirstDay)
        {
            bool retVal = false;

            long nError = 0;
            // This overload differs from SaveVFDConfig only in the case of its name. It passes the
            // TaxToBeRemoved list and the first-day flag to the data layer and keeps the same
            // success and logging rule.
            var bln = GlobalDBManager.GetdataAccessWrapperForCommon().SaveVFDConfig(objVFDConfig, TaxToBeRemoved, IsFirstDay, out nError);
            if (nError == 0)
            {
                if (bln)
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
        /// Get VFD COnfig
        /// </summary>
        /// <param name="Serial"></param>
        /// <param name="nErr"></param>
        /// <returns></returns>
        public VFDConfig GetVFDConfig(string Serial, out long nErr)
        {
            // nErr is cleared first, so it stays zero unless the lookup reports an error. The
            // config is returned even after an error is logged, so callers must check nErr.
            nErr = 0;
            long objError = 0;
            var objConfig = GlobalDBManager.GetdataAccessWrapperForCommon().GetVFDConfig(Serial, out objError);
            if(objError != 0)
            {
                nErr = objError;
                VFDLogger.LogErrorMessage(Global.GetValueofError(objError) + " Error Code (" + objError.ToString());
            }
            return objConfig;
        }

        public VFDConfig GetVFDConfigByTIN(string BusinessTIN, out long nErr)
        {
            nErr = 0;
            long objError = 0;
            // Same pattern as GetVFDConfig, but the lookup is by business TIN instead of serial.
            var objConfig = GlobalDBManager.GetdataAccessWrapperForCommon().GetVFDConfigByTIN(BusinessTIN, out objError);
            if (objError != 0)
            {
                nErr = objError;
                VFDLogger.LogErrorMessage(Global.GetValueofError(objError) + " Error Code (" + objError.ToString());
            }
            return objConfig;
        }

        public int UpdateReportingFrequency(string BusinessTIN, int ReportingFrequency, out long nErr)
        {
            nErr = 0;
            // The data layer writes nErr directly, and its int result is returned unchanged
            // whether or not an error occurred.
            var sreialNo = GlobalDBManager.GetdataAccessWrapperForCommon().UpdateReportingFrequency(BusinessTIN, ReportingFrequency, out nErr);
            if (nErr != 0)
            {
                VFDLogger.LogErrorMessage("Update Failed with Error: " + Global.GetValueofError(nErr) + " Error Code (" + nErr.ToString());
            }
            return sreialNo;
        }

        /// <summary>
        /// To Get the List of VFD Manager Confiuguration
        /// </summary>
        /// <param name="nErr"></param>
        /// <returns></returns>
        public List<VFDConfig> GetVFDConfigList(out long nErr)
        {
            nErr = 0;
            // On error the list is logged and then still returned as the data layer gave it.
            List<VFDConfig> objList = GlobalDBManager.GetdataAccessWrapperForCommon().GetVFDConfigs(out nErr);
            if (nErr != 0)
            {
                VFDLogger.LogErrorMessage("Select Failed with Error: " + Global.GetValueofError(nErr) + " Error Code (" + nErr.ToString());
            }
            return objList;
        }

        public bool DeleteVFDConfig(string VFDSerial)
        {
            int nErr = 0;
            // This data-layer call reports its error as int rather than long.
            var bln = GlobalDBManager.GetdataAccessWrapperForCommon().DeleteVFDConfig(VFDSerial, out nErr);
            if (nErr != 0)
            {
                VFDLogger.LogErrorMessage(Global.GetValueofError(nErr) + " Error Code (" + nErr.ToString());
            }
            return bln;
        }

        public bool OpenDayLocally(String BusinessTIN, int DayNumber, String ClosingTime, string OpenDateTime)
        {
            bool bRet = false;
            int iRetval = 0;
            long nError = 0;
            // OpenDateTime is passed before ClosingTime, the reverse of this method's own
            // parameter order. Success depends only on nError being zero; iRetval is only written
            // to the log.
            iRetval = GlobalDBManager.GetdataAccessWrapperForCommon().OpenDayLocally(BusinessTIN, DayNumber, OpenDateTime, ClosingTime, out nError);
            if (nError != 0)
            {
                VFDLogger.LogErrorMessage("OpenDay Local Failed with Error: " + nError);
            }
            else
            {
                bRet = true;
                VFDLogger.LogErrorMessage("OpenDay Local Failed with Error: " + iRetval + " Success");
            }
            return bRet;
        }

        public bool CloseDayLocally(String BusinessTIN, Object Value)
        {
            bool bRet = false;
            int iRetval = 0;
            long nError = 0;
            // Closes the day for this TIN; as with OpenDayLocally, success depends only on nError
            // being zero, not on iRetval.
            iRetval = GlobalDBManager.GetdataAccessWrapperForCommon().CloseDayLocally(BusinessTIN, out nError);
            if (nError != 0)
            {
                VFDLogger.LogErrorMessage("CloseDay Local Failed with Error: " + nError);
            }
            else
            {
                bRet = true;
                VFDLogger.LogErrorMessage("CloseDay Local Failed with Error: " + iRetval + " Success");
            }
            return bRet;
        }

        /// <summary>
        /// Common Function to update the individual fields of the VFD Configuration Individually.
        /// </summary>
        /// <param name="BusinessTIN"></param>
        /// <param name="Field"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public bool UpdateVFDConfig(String BusinessTIN, VFDConfigProperties Field, Object Value)
        {
            bool bRet = false;
            int iRetval = 0;
            long nError = 0;
            // The enum value becomes a field name through VFDConfigFields. A value with no entry
            // yields null, which is then passed to the data layer as the field name.
            String strfield = GetConfigFieldName((int)Field);
            iRetval = GlobalDBManager.GetdataAccessWrapperForCommon().UpdateVFDConfig(BusinessTIN, strfield, Value, out nError);
            if (nError != 0)
            {
                VFDLogger.LogErrorMessage("Updation of " + Field + " Failed with Error: " + nError);
            }
            else
            {
                bRet = true;
                VFDLogger.LogErrorMessage("Updation of " + Field + " Success with Error: " + iRetval + " Success");
            }
            return bRet;
        }

        public static String GetConfigFieldName(long Key)
        {
            String str = string.Empty;
            // Unknown keys return null rather than the empty string that str starts with.
            if (VFDConfigFields.ContainsKey(Key))
            {
                str = VFDConfigFields[Key];
            }
            else
            {
                return null;
            }
            return str;
        }
    }

}
