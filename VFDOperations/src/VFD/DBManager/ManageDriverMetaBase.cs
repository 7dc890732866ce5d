/*
 * Reads and writes per-business configuration in the client database chosen by BusinessTIN, either
 * as one DriverMeta object or as single key/value entries. Each method gets the client-database
 * wrapper inherited from GlobalDBManager and turns its error code or row count into the result,
 * logging on failure.
 */
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.Core.Logging;
using System;

namespace VFD.DBManager
{
    public class ManageDriverMetaBase : GlobalDBManager
    {
        public ManageDriverMetaBase() : base()
        {         }

        /// <summary>
        /// Logs when an error occurs or nothing is found, but still returns the wrapper's object,
        /// which may be null.
        /// </summary>
        public DriverMeta GetDriverMetaInfo(string BusinessTIN)
        {
            long nErr;
            DriverMeta objDriverMeta = GetdataAccessWrapperForSpecific(BusinessTIN,TargetDatabase.ClientDatabase).GetDriverMetaInfo(out nErr);
            if(nErr!=0 || objDriverMeta == null)
            {
                VFDLogger.LogErrorMessage("Error in fetching configuration of: " + BusinessTIN + ". Err: " + nErr);
            }
            return objDriverMeta;
        }


        /// <summary>
        /// An empty or missing value is logged and returned as is, so callers must handle null or
        /// empty themselves.
        /// </summary>
        public string GetValuesFromDriverMeta(string BusinessTIN, string Key)
        {
            string Value = GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase).GetDriverMetaKeyvalue(Key);
            if (string.IsNullOrEmpty(Value))
            {
                VFDLogger.LogErrorMessage("Key: " + Key + " not found for: " +BusinessTIN);
            }
            return Value;
        }
        /// <summary>
        /// Logs only when nError is non-zero; an empty value with no error is returned without a
        /// log entry.
        /// </summary>
        public string GetValuesFromDriverMeta(string BusinessTIN,string Key,out int nError)
        {
            string Value = GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase).GetDriverMetaKeyvalue(Key, out nError);
            if(nError!=0)
            {
                VFDLogger.LogErrorMessage("Value of : " + Key + " returned fails.");
            }
            return Value;
            
        }

        /// <summary>
        /// Succeeds only when exactly one row changed and nError is 0; an update touching 0 or 2
        /// rows returns false.
        /// </summary>
        public bool SetValuesForDriverMeta(string BusinessTIN, string Key, string Value, out long nError)
        {
            bool isSucceeded = false;
            if (GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase).SetDriverMetaKeyValue(Key, Value, out nError) == 1 && nError == 0 )
            {
                isSucceeded = true;
            }
            return isSucceeded;
        }

        /// <summary>
        /// Stores the certificate, private key and GC in one update. At least one changed row and
        /// nError 0 are needed for true.
        /// </summary>
        public bool SaveCeritificatePrivateKey(string BusinessTIN, string Certificate, string PrivateKey, string GC, out long nError)
        {
            bool isSucceeded = false;
            if(GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase).UpdateCertificatePrivatekey(Certificate, PrivateKey, GC, out nError) > 0 && nError == 0)
            {
                isSucceeded = true;
            }
            return isSucceeded;
        }

    }
}
