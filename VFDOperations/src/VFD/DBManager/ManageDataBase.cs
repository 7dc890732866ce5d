/*
 * Runs schema checks and raw update queries against either the common database or the client
 * database chosen by BusinessTIN. The IsCommon flag picks which data-access wrapper is used, and
 * BusinessTIN is ignored when it is true.
 */
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.Core.Logging;

namespace VFD.DBManager
{
    public class ManageDataBase : GlobalDBManager
    {
        public ManageDataBase() : base()
        {}
        /// <summary>
        /// The boolean is returned even when nError is non-zero, so callers must check nError
        /// before trusting the result.
        /// </summary>
        public bool CheckIfColumnExists(string TableName, string ColumnName, bool IsCommon, string BusinessTIN, out int nError)
        {
            DataManager objDbManager =null;
            if (IsCommon)
            {
                objDbManager = GetdataAccessWrapperForCommon(string.Empty, TargetDatabase.CommonDatabase);
            }
            else
            {
                objDbManager = GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase);
            }
            bool check = objDbManager.CheckIfColumnExists(TableName, ColumnName, out nError);
            if(nError!=0)
            {
                VFDLogger.LogErrorMessage("checking column Exists Fails.");
            }
            return check;
        }
        /// <summary>
        /// Runs the given query text through the chosen wrapper.
        /// </summary>
        public bool UpdateTable(string query, bool IsCommon,string BusinessTIN, out int nError)
        {
            DataManager objDbManager = null;
            if (IsCommon)
            {
                objDbManager= GetdataAccessWrapperForCommon(string.Empty, TargetDatabase.CommonDatabase);
            }
            else
            {
                objDbManager =  GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase);
            }
            int value= objDbManager.UpdateTable(query, out nError);
            // Zero affected rows still counts as success. For example, a query that updates 0 rows
            // with nError 0 returns true, while a return value of -1 or any error returns false.
            if( value> -1 && nError == 0)
            {
                VFDLogger.LogInfoMessage("Table Updated Successfully.");
                VFDLogger.LogInfoMessage("Number of Rows Updated : " + value);
                return true;
            }
            else
            {
                VFDLogger.LogInfoMessage("Table Not Updated.");
                return false;
            }
        }
    }
}
