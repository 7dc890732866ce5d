/*
 * Static helpers that read and upsert currency rows in the common database. They use the
 * data-access wrapper inherited from GlobalDBManager, so no instance is needed.
 */
using System.Collections.Generic;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core;
using Torvemex.VFDBox.Core.Interfaces;

namespace VFD.DBManager
{
    public class ManageCurrencyMaster : GlobalDBManager
    {
        public ManageCurrencyMaster() : base()
        { }
        /// <summary>
        /// Unlike CurrencyList, exposes no error code; callers get only the list the wrapper
        /// returns.
        /// </summary>
        public static List<CurrencyMaster> ValidCurrencies()
        {
            List<CurrencyMaster> objList = new List<CurrencyMaster>();
            objList = GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).ValidCurrencyList();
            return objList;
        }
        /// <summary>
        /// Same query as ValidCurrencies, but passes the wrapper's error code out through nError.
        /// </summary>
        public static List<CurrencyMaster> CurrencyList(out long nError)
        {
            List<CurrencyMaster> objList = new List<CurrencyMaster>();
            objList = GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).ValidCurrencyList(out nError);
            return objList;
        }

        /// <summary>
        /// Returns the raw count from UpsertCurrencyMaster, and the caller decides what a count
        /// means.
        /// </summary>
        public static int UpdateCurrencyInfo(CurrencyMaster objCurrencyMaster)
        {
            int isDeleted = default(int);

            isDeleted = GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).UpsertCurrencyMaster(objCurrencyMaster);
            return isDeleted;
        }
    }
}
