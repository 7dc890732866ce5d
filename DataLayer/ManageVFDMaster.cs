/*
 * Reads and writes the VFD master: one row per registered device in the common database, with its
 * business TIN, session (auth token, server key), activation and flags, plus values kept per
 * business TIN. Like the other managers it forwards to the common DataManager and turns row
 * counts and error codes into booleans and out parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.Core.Logging;

namespace VFD.DBManager
{
    public class ManageVFDMaster : GlobalDBManager
    {
        public ManageVFDMaster()
        {
        }

        public bool InsertVFDMaster(VFDMaster objVFDMaster)
        {
            return GetdataAccessWrapperForCommon().InsertVFDMaster(objVFDMaster) == 1;
        }

        /// <summary>
        /// The device of the business TIN; null with a nonzero nErr when there is none.
        /// </summary>
        public VFDMaster GetVFDDetails(string BusinessTIN, out long nErr)
        {
            return GetdataAccessWrapperForCommon().GetVFDDetails(BusinessTIN, out nErr);
        }

        /// <summary>
        /// One page of devices (pageSize 0: all). The filter is SQL over the VFD master's columns
        /// and StatusDesc, e.g. "StatusDesc ='IN-USE'".
        /// </summary>
        public List<VFDMaster> VFDList(int start, int pageSize, out int TotalRecord, string sortColumn, string strFilterString, string sortOrder)
        {
            return GetdataAccessWrapperForCommon().VFDList(start, pageSize, out TotalRecord, sortColumn, strFilterString, sortOrder);
        }

        /// <summary>
        /// True when a device is already registered for the business TIN.
        /// </summary>
        public bool CheckForDuplicateBusinessTIN(string BusinessTIN)
        {
            return GetdataAccessWrapperForCommon().CountBusinessTIN(BusinessTIN) > 0;
        }

        public bool IsBusinessTINAlreadyThere(string BusinessTIN)
        {
            return CheckForDuplicateBusinessTIN(BusinessTIN);
        }

        /// <summary>
        /// Drops the server session of the devices matching the non-empty TIN, serial and
        /// registration id (all devices when all are empty); the invoice and the reason code
        /// (e.g. 401) are logged. True when the update ran.
        /// </summary>
        public bool ClearSessionVariables(string BusinessTIN, string VFDSerial, string RegID, string InvoiceNumber, int ReasonCode)
        {
            VFDLogger.LogInfoMessage("Clearing session for invoice " + InvoiceNumber + ", reason " + ReasonCode);
            return GetdataAccessWrapperForCommon().ClearSessionVariables(BusinessTIN, VFDSerial, RegID) > -1;
        }

        public bool ClearSessionVariables(string BusinessTIN, string InvoiceNumber, int ReasonCode)
        {
            return ClearSessionVariables(BusinessTIN, string.Empty, string.Empty, InvoiceNumber, ReasonCode);
        }

        /// <summary>
        /// Serials of activated devices whose session was dropped.
        /// </summary>
        public List<string> GetSessionExpiredVFD()
        {
            return GetdataAccessWrapperForCommon().GetSessionExpiredVFD();
        }

        public int CountActivedVFD(out int nErr)
        {
            return GetdataAccessWrapperForCommon().CountActivedVFD(out nErr);
        }

        public bool DeleteVFDSerial(string VFDSerial)
        {
            return GetdataAccessWrapperForCommon().DeleteVFDSerial(VFDSerial) > 0;
        }

        public bool SaveJTBTIN(string BusinessTIN, string JTBTin)
        {
            return GetdataAccessWrapperForCommon().SaveJTBTIN(BusinessTIN, JTBTin) > 0;
        }

        public string GetValuesOfBuisnessTIN(string BusinessTIN, string KeyName)
        {
            int nErr;
            return GetdataAccessWrapperForCommon().GetKeyValuesOfBuisnessTIN(BusinessTIN, KeyName, out nErr);
        }

        public bool UpdateKeyValueVfdMasterByBusinessTIN(string KeyName, string KeyValue, string BusinessTIN, out long nErr)
        {
            return GetdataAccessWrapperForCommon().SetKeyValuesOfBuisnessTIN(BusinessTIN, KeyName, KeyValue, null, out nErr) == 1;
        }

        /// <summary>
        /// As UpdateKeyValueVfdMasterByBusinessTIN, keeping the command's parameter with the value.
        /// </summary>
        public bool UpdateVfdMasterafterVatChanges(string KeyName, string KeyValue, string Param, string BusinessTIN, out long nErr)
        {
            return GetdataAccessWrapperForCommon().SetKeyValuesOfBuisnessTIN(BusinessTIN, KeyName, KeyValue, Param, out nErr) == 1;
        }

        /// <summary>
        /// True when the business's value for the key is set ("1" or "true"); nErr is -406 when
        /// no device is registered for the TIN.
        /// </summary>
        public bool CheckKeyCredentails(string KeyName, string BusinessTIN, out int nErr)
        {
            DataManager dm = GetdataAccessWrapperForCommon();
            if (dm.CountBusinessTIN(BusinessTIN) < 1)
            {
                nErr = -406;
                return false;
            }
            string value = dm.GetKeyValuesOfBuisnessTIN(BusinessTIN, KeyName, out nErr);
            if (nErr == DataManager.NO_RECORD)
            {
                nErr = 0;
            }
            return value == "1" || "true".Equals(value, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the first activated device has the key set (CheckKeyCredentails on its TIN);
        /// false when no device is activated.
        /// </summary>
        public bool CheckAttribute(string KeyName)
        {
            long nErr;
            int nKeyErr;
            VFDMaster objVFD = GetActiveBusinessTINDetail(out nErr);
            return objVFD != null && CheckKeyCredentails(KeyName, objVFD.BusinessTIN, out nKeyErr);
        }

        /// <summary>
        /// Lets go of the business's database (its folder name is the TIN) before it is removed.
        /// </summary>
        public bool CloseConnection(string BusinessTIN)
        {
            ReleaseDataManager(BusinessTIN);
            return true;
        }

        /// <summary>
        /// The first activated device.
        /// </summary>
        public VFDMaster GetActiveBusinessTINDetail(out long nErr)
        {
            VFDMaster objVFD = GetdataAccessWrapperForCommon().GetActiveVFDs(true, out nErr).FirstOrDefault();
            if (objVFD == null && nErr == 0)
            {
                nErr = DataManager.NO_RECORD;
            }
            return objVFD;
        }

        public List<string> GetActiveBusinessTINList(bool OnlyActivated)
        {
            long nErr;
            return GetdataAccessWrapperForCommon().GetActiveVFDs(OnlyActivated, out nErr).Select(v => v.BusinessTIN).Distinct().ToList();
        }

        public string GetActiveVFDSerial()
        {
            long nErr;
            VFDMaster objVFD = GetActiveBusinessTINDetail(out nErr);
            return objVFD == null ? string.Empty : objVFD.VFDSerial;
        }

        /// <summary>
        /// The stored spelling of a TIN read from an invoice (case and spaces aside).
        /// </summary>
        public string GetBusinessTINForPath(string BusinessTIN, out long nErr)
        {
            string tin = GetdataAccessWrapperForCommon().GetActiveVFDs(false, out nErr).Select(v => v.BusinessTIN)
                .FirstOrDefault(t => string.Equals((t ?? string.Empty).Trim(), (BusinessTIN ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase));
            if (tin == null && nErr == 0)
            {
                nErr = DataManager.NO_RECORD;
            }
            return tin;
        }

        public List<string> VFDSerialsByProperty(string Property, int Value, out int nErr)
        {
            return GetdataAccessWrapperForCommon().VFDSerialsByProperty(Property, Value, out nErr);
        }
    }
}
