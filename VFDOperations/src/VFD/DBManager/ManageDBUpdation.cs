/*
 * Performs two update steps, one on the common database and one on the client database chosen by
 * BusinessTIN.
 */
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core;

namespace VFD.DBManager
{
    public class ManageDBUpdation 
    {
        public ManageDBUpdation()
        {}

        public bool UpdateHsnMasterCommon()
        {
            bool issuccess = false;
            // Any result above -1 counts as success, including 0 rows.
            if (GlobalDBManager.GetdataAccessWrapperForCommon(null, TargetDatabase.CommonDatabase).UpdateHsnMasterCommon() > -1)
            {
                issuccess = true;
            }
            return issuccess;
        }

        /// <summary>
        /// Writes one key/value pair into the client database; a result of 0 rows still returns
        /// true.
        /// </summary>
        public bool InsertClientDriverMeta(string BusinessTIN, string Key, string Value)
        {
            bool issuccess = false;
            if (GlobalDBManager.GetdataAccessWrapperForSpecific(BusinessTIN, TargetDatabase.ClientDatabase).InsertClientDriverMeta(Key, Value) > -1)
            {
                issuccess = true;
            }
            return issuccess;
        }        
    }
}
