/*
 * Reads and writes settings in the common database's key/value table, including the HS master
 * date, the reprint switch and the receipt batch size. It also passes a new passcode for backup
 * files to the wrapper. Each method gets the common-database wrapper inherited from
 * GlobalDBManager.
 */
using System.Collections.Generic;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.Core.Logging;

namespace VFD.DBManager
{
    public class ManageDriverMetaCommon : GlobalDBManager
    {
        public ManageDriverMetaCommon()
            : base()
        { }


        /// <summary>
        /// Returns the stored value for Key as is, logging when it is null or empty.
        /// </summary>
        public string GetLastUpdatedDateofHSMaster(string Key)
        {
            string Value = GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetDriverMetaKeyvalue(Key);
            if (string.IsNullOrEmpty(Value))
            {
                VFDLogger.LogErrorMessage("Error: No Value Existing of HS Master Date");
            }
            return Value;
        }
        /// <summary>
        /// Forwards the file list, passcode and IsRecovery flag to ChangeDBKeyForBackup; nErr is
        /// set by the wrapper.
        /// </summary>
        public bool ChangePasswordOFBackedUpFiles(List<string> BackupedFiles, string Passcode, out long nErr, bool IsRecovery = false)
        {
            nErr = 0;
            bool value = GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).ChangeDBKeyForBackup(BackupedFiles, Passcode, out nErr, IsRecovery);
            if (!value)
            {
                VFDLogger.LogErrorMessage("Error: Changing passcode of backup files failed, error code: " + nErr);
            }
            return value;
        }
        /// <summary>
        /// Only the exact string "Off" disables reprinting. A missing value, "off" or any other
        /// text leaves it enabled.
        /// </summary>
        public bool IsReprintingEnable()
        {
            bool retVal = true;
            string Value = GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetDriverMetaKeyvalue("HighEndSwitch");
            if (Value == "Off")
            {
                retVal = false;
            }
            else
            {
                retVal = true;
            }
            VFDLogger.LogErrorMessage("Value of Reprinting permitted in QA Config: " + Value);
            return retVal;
        }
        /// <summary>
        /// A missing value or one that cannot be parsed gives 0. For example, "25" returns 25,
        /// while "abc" or "" returns 0. The raw value is logged either way.
        /// </summary>
        public int GetReceiptBatchSize()
        {
            int DBBatchSize = 0;
            string Value = GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).GetDriverMetaKeyvalue("ReceiptBatchSize");
            if (!string.IsNullOrEmpty(Value))
            {
                int intValue = 0;
                int.TryParse(Value, out intValue);
                DBBatchSize = intValue;
            }
            VFDLogger.LogErrorMessage("Value of ReceiptBatchSize: " + Value);
            return DBBatchSize;
        }
        /// <summary>
        /// isFailed is set to true only when SetHSDateValue reports exactly one row. Any other
        /// count returns false.
        /// </summary>
        public bool UpdateHSDate(string Value)
        {
            bool isFailed = false;
            if (GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).SetHSDateValue(Value) == 1)
            {
                VFDLogger.LogInfoMessage("HS Date is updated");
                isFailed = true;
            }
            return isFailed;
        }
    }
}
