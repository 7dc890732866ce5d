/*
 * Downloads the product list for a registered fiscal device from the server, decrypts it and keeps
 * only the items whose HSN code resolves to a local id. It then stores each item with an
 * insert-or-update keyed on item code. It also acknowledges server commands and applies each
 * command type to the device master or the tax type records. Finally, it decides from the stored
 * download status and the state of the VFD_Operator Windows service whether a new software version
 * may be recorded for download. GetListToInsertPLU loads the device details and the current
 * version and only then calls GetPLUForNTR; storing the items is a separate step in AddItemsinPLU.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Torvemex.VFDBox.Common;
using VFD.DBManager;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Core.Configuration;
using VFDClientCommon;
using VFD.GlobalCommon.ACD;
using VFD.GlobalCommon.Plu;
using System.ServiceProcess;
using VfdBaseResponse = Torvemex.SignProcess.Core.VfdBaseResponse;
using VfdResponse = Torvemex.SignProcess.Core.VfdResponse;

namespace Torvemex.VFDBox.VFDOperationManager
{
    public partial class VfdOperations
    {
        /// <summary>
        /// Posts the fdplu2 command and turns the decrypted reply into PLUMaster rows. The returned
        /// list is never null and is empty on every error. nError is 5001 when SendRequest gives no
        /// response, 5000 when the decrypted payload deserializes to null, and the server's err
        /// value when suc is not 1 or err is not 0. Otherwise it is 0, even when the server sent no
        /// items.
        /// </summary>
        public List<PLUMaster> GetPLUForNTR(String RegId, String RegDate, byte[] ServerKey, Dictionary<String, String> Params, out long nError)
        {
            AuthRequester Ar = new AuthRequester();
            List<PLUMaster> ListOfPLU = new List<PLUMaster>();

            String Command = "fdplu2";
            // The request body is the auth token request built from the registration id, the
            // registration date and the server key; the same key later unwraps the reply.
            byte[] Data = this.GetAuthTokenRequest(RegId, RegDate, ServerKey);

            VfdBaseResponse objVfdBaseResponse = VFDClientCommon.Utility.SendRequest(Command + "?args=", Data, Params, "POST", false, objConfig.TrialExpiryDate);
            if (objVfdBaseResponse == null)
            {
                nError = 5001;
            }
            else
            {
                // A direct cast, so a base response that is not a VfdResponse throws
                // InvalidCastException instead of setting an error code.
                VfdResponse objVfdResponse = (VfdResponse)objVfdBaseResponse;
                // The error code is cleared before suc and err are checked, so every path below
                // either keeps 0 or overwrites it with a specific code.
                nError = 0;
                if (objVfdResponse.suc == 1 && objVfdResponse.err == 0)
                {
                    // The decryption has two steps. The inner call combines ServerKey with the
                    // response's rk to produce a key. The outer call applies that key to the bytes
                    // of data, and the result is deserialized as PluResponseJson.
                    PluResponseJson objPluResponseJson = VFD.GlobalCommon.Global.Deserialize<PluResponseJson>(VFD.GlobalCommon.Global.EncryptDecryptUsingAes(VFD.GlobalCommon.Global.EncryptDecryptUsingAes(ServerKey, objVfdResponse.rk, false), VFD.GlobalCommon.Global.GetBytes(objVfdResponse.data.ToString()), false));
                    if (objPluResponseJson != null)
                    {
                        // Every level of fdcommand.progplu.items.item must be present; a null at
                        // any level throws here. GetListToInsertPLU catches that and returns an
                        // empty list.
                        for (int nCount = 0; nCount < objPluResponseJson.fdcommand.progplu.items.item.Length; nCount++)
                        {
                            PLUMaster objPLUMasterItem = new PLUMaster();
                            objPLUMasterItem.ItemName = objPluResponseJson.fdcommand.progplu.items.item[nCount].disp;
                            objPLUMasterItem.HSNCode = objPluResponseJson.fdcommand.progplu.items.item[nCount].gid;
                            objPLUMasterItem.ItemCode = objPluResponseJson.fdcommand.progplu.items.item[nCount].lid;
                            // A null or empty measurement unit falls back to "NOS", so
                            // UnitOfMeasurement is never empty for a downloaded item.
                            if (string.IsNullOrEmpty(objPluResponseJson.fdcommand.progplu.items.item[nCount].measurementunit))
                            {
                                objPLUMasterItem.UnitOfMeasurement = "NOS";
                            }
                            else
                            {
                                objPLUMasterItem.UnitOfMeasurement = objPluResponseJson.fdcommand.progplu.items.item[nCount].measurementunit;
                            }
                            // Every downloaded item is marked enabled; nothing in the reply can
                            // switch an item off.
                            objPLUMasterItem.IsEnabled = 1;
                            objPLUMasterItem.UnitPrice = objPluResponseJson.fdcommand.progplu.items.item[nCount].amount;
                            // Currency uses the same "NOS" fallback as the unit when the server
                            // leaves it null or empty.
                            if (string.IsNullOrEmpty(objPluResponseJson.fdcommand.progplu.items.item[nCount].currency))
                            {
                                objPLUMasterItem.Currency = "NOS";
                            }
                            else
                            {
                                objPLUMasterItem.Currency = objPluResponseJson.fdcommand.progplu.items.item[nCount].currency;
                            }

                            ListOfPLU.Add(objPLUMasterItem);
                        }
                    }
                    else
                    {
                        nError = 5000;
                    }
                }
                else
                {
                    nError = objVfdResponse.err;
                }
            }
            return ListOfPLU;
        }

        /// <summary>
        /// Looks up the device by TIN, fetches its PLU list and returns only the items whose HSN
        /// code maps to a local id, with HSNId filled in. Every failure, thrown or reported, is
        /// logged and yields an empty list, so callers cannot tell "no items" from "error".
        /// </summary>
        public List<PLUMaster> GetListToInsertPLU(String TIN)
        {
            ManageVFDMaster objManageVFDMaster = new ManageVFDMaster();
            ManageHSNMaster objHSNMaster = new ManageHSNMaster();
            VFDMaster objVFD = new VFDMaster();
            byte[] ServerKey = null;
            List<PLUMaster> Items = new List<PLUMaster>();

            List<PLUMaster> LIST = new List<PLUMaster>();
            try
            {
                long nError;
                objVFD = objManageVFDMaster.GetVFDDetails(TIN, out nError);
                VfdOperations objVFDOperation = new VfdOperations();
                // A null ServerKey string makes Convert.FromBase64String throw, which ends in the
                // catch below; the later check then only has to reject a zero-length key.
                ServerKey = Convert.FromBase64String(objVFD.ServerKey);

                Dictionary<String, String> Params = new Dictionary<String, String>();
                // These three parameters identify the device on the request; SendACK sends the
                // same set plus sys_cv.
                Params.Add("sys_atoken", objVFD.AuthToken);
                Params.Add("sys_slno", objVFD.VFDSerial);
                Params.Add("sys_macid", VFDClientCommon.Utility.GetMacAddress(objVFD.ClientId));

                ManageDownloadManager objManageDownloadManager = new ManageDownloadManager();

                int nCount;
                // A zero count is treated as a successful lookup; any other value skips the
                // download and logs the error for code -9995.
                string strCurrentVersion = objManageDownloadManager.GetCurrentVersion(out nCount);
                if (nCount == 0)
                    {
                        if (!string.IsNullOrEmpty(strCurrentVersion))
                        {
                            // sys_cv is added only when a current version is known, so the server
                            // is never called without it.
                            Params.Add("sys_cv", strCurrentVersion);

                            if (ServerKey != null && ServerKey.Length > 0)
                            {
                                Items = objVFDOperation.GetPLUForNTR(objVFD.RegID, objVFD.ActivatedOn, ServerKey, Params, out nError);
                                if (nError == 0)
                                {
                                    if (Items.Count > 0)
                                    {
                                        foreach (PLUMaster item in Items)
                                        {
                                            // Only a positive id counts as a match. For example,
                                            // an item whose gid has no local record gets an id of
                                            // 0 or less, is left out of the result and is logged
                                            // with its item code.
                                            int HSID = objHSNMaster.GetHsIdbyHsCode(item.HSNCode);
                                            if (HSID > 0)
                                            {
                                                item.HSNId = HSID;
                                                LIST.Add(item);
                                            }
                                            else
                                            {
                                                VFDLogger.LogInfoMessage("HSNCode : " + item.HSNCode + " not found for the Item Code : " + item.ItemCode);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The numeric code from GetPLUForNTR is turned into readable
                                    // text by Global.GetValueofError before logging.
                                    VFDLogger.LogErrorMessage(Global.GetValueofError(nError));
                                }
                            }
                            else
                            {
                                VFDLogger.LogErrorMessage("Return key can't be empty or null for PLU Updation");
                            }
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage(Global.GetValueofError(-102));
                        }
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage(Global.GetValueofError(-9995));
                    }
            }

            catch (Exception ex)
            {
                // Catches anything thrown by the lookups, the Base64 decode, the request or the
                // response parsing; LIST may already hold items added before the failure.
                VFDLogger.LogErrorMessage("Error in Adding PLu Masters. Error : " + ex.Message);
            }
            return LIST;
        }

        /// <summary>
        /// Stores one item for the given TIN. A new item code is inserted and an existing one is
        /// updated in place, so calling this twice with the same code updates rather than
        /// duplicates. It returns true only when the chosen insert or update reports success.
        /// </summary>
        public bool AddItemsinPLU(PLUMaster objPLUMaster, String BusinessTIN)
        {
            bool bSuccess = false;
            if (!ManagePLUMaster.CheckDuplicateItemCodeForNTR(objPLUMaster.ItemCode, BusinessTIN))
            {
                if (ManagePLUMaster.InsertItem(objPLUMaster, BusinessTIN))
                {
                    bSuccess = true;
                }
            }
            else
            {
                VFDLogger.LogDebugMessage("PLU with item code already exists so updating the item..");
                if (ManagePLUMaster.UpdateItemForNTR(objPLUMaster, BusinessTIN))
                {
                    bSuccess = true;
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Sends an ACK for one server command to the messages endpoint and returns the error code
        /// that SendRequest reports; the response body itself is not used. The message token,
        /// command id and registration id are copied from the command, so the server can match the
        /// acknowledgement to what it sent.
        /// </summary>
        public static int SendACK(ServerCommands objServerCommands, long AcdCode, byte[] ServerKey, String AuthToken, String VfdSerial, String ClientID, String CurrentVersion)
        {
            int nError;
            ServerMessageResponseAcdJson objServerMessageResponseAcdJson = new ServerMessageResponseAcdJson();
            objServerMessageResponseAcdJson.efdacd = new EFDACD();
            objServerMessageResponseAcdJson.msg_token = objServerCommands.MsgToken;
            objServerMessageResponseAcdJson.efdacd = new EFDACD();
            objServerMessageResponseAcdJson.efdacd.acdcode = (int)AcdCode;
            objServerMessageResponseAcdJson.efdacd.cmdid = objServerCommands.CommandId;
            // The log date and the process date are both stamped with the current local time,
            // formatted the way the server's requests expect.
            objServerMessageResponseAcdJson.efdacd.logdate = Global.FormatDateTimeForRequest(DateTime.Now);
            objServerMessageResponseAcdJson.efdacd.processdate = Global.FormatDateTimeForRequest(DateTime.Now);
            objServerMessageResponseAcdJson.efdacd.regid = objServerCommands.RegId;

            // The JSON is wrapped in a request whose action is "ACK" before it is serialized into
            // the request body.
            byte[] Data = VfdOperations.GetACKRequest(ServerKey, objServerMessageResponseAcdJson);

            Dictionary<String, String> Params = new Dictionary<String, String>();
            Params.Add("sys_atoken", AuthToken);
            Params.Add("sys_slno", VfdSerial);
            Params.Add("sys_macid", VFDClientCommon.Utility.GetMacAddress(ClientID));
            Params.Add("sys_cv", CurrentVersion);
            VFDClientCommon.Utility.SendRequest("ack", Data, "messages", Params, (Dictionary<String, String>)null, "POST", out nError, false, objConfig.TrialExpiryDate);
            return nError;
        }

        /// <summary>
        /// Applies one server command by its type and reports whether it was handled. nError starts
        /// at -1, so an unrecognized command type returns false with -1. For the four update
        /// commands, success forces nError to 0, while failure keeps the value the update method
        /// wrote.
        /// </summary>
        internal static bool ProcessServerCommand(ServerCommands objServerCommands, String Message, out long nError)
        {
            bool bSuccess = false;
            nError = -1;

            ManageVFDMaster ManageVFD = new ManageVFDMaster();
            ManageDriverMetaBase MDriver = new ManageDriverMetaBase();
            // Upper-casing makes the match case-insensitive; for example, "rsttax" is handled like
            // "RSTTAX".
            switch (objServerCommands.CommandType.ToUpper())
            {
                case "AUTHCHG":
                    {
                        // AUTHCHG and CNFCHG differ only in the value written under
                        // RESET_AUTHENTICATION; the command's message text is passed along to the
                        // update.
                        if (ManageVFD.UpdateKeyValueVfdMasterByBusinessTIN("RESET_AUTHENTICATION", "NEW_AUTH_TOKEN_CHANGED", Message, out nError))
                        {
                            VFDLogger.LogInfoMessage("VFD Auth changed sucessfully");
                            nError = 0;
                            bSuccess = true;
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("Updating auth chg iscommand failed for command id = " + objServerCommands.CommandId);
                        }
                        break;
                    }
                case "CNFCHG":
                    {
                        if (ManageVFD.UpdateKeyValueVfdMasterByBusinessTIN("RESET_AUTHENTICATION", "CONFIG_CHANGED", Message, out nError))
                        {
                            VFDLogger.LogInfoMessage("Config changed sucessfully");
                            nError = 0;
                            bSuccess = true;
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("Updating auth chg iscommand failed for command id = " + objServerCommands.CommandId);
                        }
                        break;
                    }
                case "RSTTAX":
                    {
                        // RSTTAX and RSTDMP both flag VAT_CHANGE_REQUIRED. Only RSTDMP passes the
                        // command's Param1; RSTTAX passes an empty string.
                        if (ManageVFD.UpdateVfdMasterafterVatChanges("VAT_CHANGE_REQUIRED", "NEW_AUTH_TOKEN_CHANGED", "", Message, out nError))
                        {
                            VFDLogger.LogInfoMessage("Restart after Vat changes succussfully");
                            nError = 0;
                            bSuccess = true;
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("Updating auth chg iscommand failed for command id = " + objServerCommands.CommandId);
                        }
                        break;
                    }
                case "RSTDMP":
                    {
                        if (ManageVFD.UpdateVfdMasterafterVatChanges("VAT_CHANGE_REQUIRED", "CONFIG_CHANGED", objServerCommands.Param1, Message, out nError))
                        {
                            VFDLogger.LogInfoMessage("Restart after Vat changes succussfully");
                            nError = 0;
                            bSuccess = true;
                        }
                        else
                        {
                            VFDLogger.LogErrorMessage("Updating auth chg iscommand failed for command id = " + objServerCommands.CommandId);
                        }
                        break;
                    }
                case "RPLU2":
                    {
                        // RPLU2 is acknowledged as successful without any database change here.
                        nError = 0;
                        bSuccess = true;
                        break;
                    }
                case "RTXTYP":
                    {
                        // The -556 set here is not changed anywhere in this branch. Whether the
                        // taxes are stored or not, nError comes back as -556, so only the returned
                        // bool shows the outcome.
                        nError = -556;
                        // The command's Command text is the JSON document that carries the tax
                        // rates.
                        Taxes taxes = (Taxes)Newtonsoft.Json.JsonConvert.DeserializeObject(objServerCommands.Command, typeof(Taxes));

                        if (taxes != null && taxes.rates.Length > 0)
                        {
                            List<TaxTypeMaster> lstTaxes = new List<TaxTypeMaster>();
                            foreach (rate eachRate in taxes.rates)
                            {
                                TaxTypeMaster tax = new TaxTypeMaster();
                                tax.Id = eachRate.id;
                                tax.TaxRate = eachRate.taxRate;
                                tax.TaxType = eachRate.taxCode;
                                // Name is derived from TaxType: "VAT" stays "VAT", "NOTAX" becomes
                                // "NO VAT", "CENVAT" becomes "CENTRAL VAT", and any other type is
                                // used as its own name.
                                if (tax.TaxType.ToUpper() == "VAT")
                                {
                                    tax.Name = "VAT";
                                }
                                else if (tax.TaxType.ToUpper() == "NOTAX")
                                {
                                    tax.Name = "NO VAT";
                                }
                                else if (tax.TaxType.ToUpper() == "CENVAT")
                                {
                                    tax.Name = "CENTRAL VAT";
                                }
                                else
                                {
                                    tax.Name = tax.TaxType;
                                }
                                lstTaxes.Add(tax);
                            }
                            // All rates are collected first and written in one pass, so one
                            // failing rate stops the writes for the rates after it.
                            if (InsertAndUpdateTax(lstTaxes))
                            {
                                VFDLogger.LogInfoMessage("Taxes Inserted Successfully");
                                bSuccess = true;
                            }
                            else
                            {
                                VFDLogger.LogInfoMessage("Taxes Insert Failed");
                                bSuccess = false;
                            }
                        }
                        else
                        {
                            // A reply with no rates is still reported as success, and the stored
                            // tax types are left as they were.
                            bSuccess = true;
                        }
                        break;
                    }
            }
            return bSuccess;
        }

        /// <summary>
        /// Inserts each tax type that is not yet stored and updates those that are, matching on
        /// TaxType. It stops at the first failed insert or update and returns false; rows written
        /// before that point are not undone here. An empty list returns true.
        /// </summary>
        private static bool InsertAndUpdateTax(List<TaxTypeMaster> lstTaxes)
        {
            bool successInsert = false;
            bool failInsert = false;
            foreach (TaxTypeMaster tax in lstTaxes)
            {
                ManageTaxTypeMaster objManageTaxTypeMaster = new ManageTaxTypeMaster();
                // The duplicate check decides between insert and update, so the same list can be
                // applied again and it updates rows instead of adding new ones.
                if (!objManageTaxTypeMaster.IsTaxCodeCodeDuplicate(tax.TaxType))
                {
                    VFDLogger.LogInfoMessage("Inserting new Tax Type =  " + tax.TaxType);
                    if (objManageTaxTypeMaster.InsertTaxes(tax))
                    {
                        continue;
                    }
                    else
                    {
                        VFDLogger.LogInfoMessage("Tax Type is not Inserted = " + tax.TaxType);
                        failInsert = true;
                        break;
                    }
                }
                else
                {
                    if (objManageTaxTypeMaster.UpdateTaxes(tax))
                    {
                        continue;
                    }
                    else
                    {
                        VFDLogger.LogInfoMessage("Tax Type is not Updated = " + tax.TaxType);
                        failInsert = true;
                        break;
                    }
                }
            }
            if (failInsert)
            {
                successInsert = false;
            }
            else
            {
                successInsert = true;
            }
            return successInsert;
        }


        /// <summary>
        /// Serializes the ACK payload to JSON, places it in a request whose action is "ACK" and
        /// serializes that request into the bytes that are sent.
        /// </summary>
        internal static byte[] GetACKRequest(byte[] ServerKey, ServerMessageResponseAcdJson objServerMessageResponseAcdJson)
        {
            VFD.GlobalCommon.VfdRequest ActionData = new VFD.GlobalCommon.VfdRequest();
            ActionData.act = "ACK";
            String json = VFD.GlobalCommon.Global.SerializeObject(objServerMessageResponseAcdJson);
            ActionData.data = json;
            return VFD.GlobalCommon.Global.Serialize(ActionData);
        }

        /// <summary>
        /// Records a new available version so that it can be downloaded. The steps run in order,
        /// and each one runs only if the one before it succeeded: read the installed version, clear
        /// failed attempts, reject the installed version, consult the stored status, clear earlier
        /// available versions, then add the new record. It returns true only when the record is
        /// added. A failed clean-up or an exception returns false with strError left empty, so
        /// callers must not rely on strError to explain every false.
        /// </summary>
        private bool ManageDownloadManager(DownloadManager objVersion, bool forceUpdate, out string strError)
        {
            strError = string.Empty;
            bool bSuccess = false;
            try
            {
                int nCount = 0;
                ManageDownloadManager objManageDownloadManager = new ManageDownloadManager();
                // GetVersion is called with 2, and a nonzero nCount is logged as the error and
                // stops the process.
                string strInstalledVersion = objManageDownloadManager.GetVersion(2, out nCount);
                if (nCount == 0)
                {
                    if (objManageDownloadManager.CleanFailedAttempts())
                    {
                        // A plain string comparison, so the same version written differently would
                        // not be seen as installed.
                        if (objVersion.Version != strInstalledVersion)
                        {
                            // A true result from the status check means "do not download"; in that
                            // case strError carries its reason, but only an info message is
                            // logged.
                            if (!CheckVersionAlreadyExisted(objVersion.Version, forceUpdate, out strError))
                            {
                                // Earlier available versions are cleared before the new one is
                                // added.
                                if (objManageDownloadManager.IgnorePrivousAvailableVersion(out nCount))
                                {
                                    if (objManageDownloadManager.AddVersionInfo(objVersion, out nCount))
                                    {
                                        bSuccess = true;
                                    }
                                    else
                                    {
                                        strError = "Error inserting new version info";
                                    }
                                }
                                else
                                {
                                    strError = "Error deleting previous available versions";
                                }
                            }
                            else
                            {
                                VFDLogger.LogInfoMessage("VersionAlreadyExisted is set can not download");
                            }
                        }
                        else
                        {
                            strError = "Version already installed";
                            VFDLogger.LogErrorMessage(strError);
                        }
                    }
                    else
                    {
                        VFDLogger.LogInfoMessage("Error deleting failed download history");
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage("Error getting current installed version. Error : " + nCount);
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Download processing failed. Error : " + ex.Message);
            }
            return bSuccess;
        }

        /// <summary>
        /// Returns true when the stored record for this version blocks a new download, and false
        /// when the caller may go ahead. No stored record, or any status not listed below, returns
        /// false. Statuses 2, 6, 3, 7, -1, 1 and 0 always block and fill strError with the matching
        /// text. Status 4 depends on forceUpdate and on the VFD_Operator service.
        /// </summary>
        private bool CheckVersionAlreadyExisted(string Version, bool forceUpdate, out string strError)
        {
            strError = string.Empty;
            ManageDownloadManager objManageDownloadManager = new ManageDownloadManager();
            int nCount;
            DownloadManager objDownloadManager = objManageDownloadManager.GetVersionDetailsByVersion(Version, out nCount);
            if (objDownloadManager != null)
            {
                switch (objDownloadManager.Status)
                {
                    // Status 2 is the only blocking case that sets strError without logging it.
                    case 2:
                        {
                            strError = "Version already installed";
                            return true;
                        }
                    case 6:
                        {
                            strError = "Version already installed, waiting to restart";
                            VFDLogger.LogInfoMessage(strError);
                            return true;
                        }
                    case 3:
                        {
                            strError = "Version downloading in progress";
                            VFDLogger.LogInfoMessage(strError);
                            VFDLogger.LogInfoMessage("Deleting the Version and Trying to Download again");
                            return true;
                        }
                    case 7:
                        {
                            strError = "Version download complete, waiting to restart";
                            VFDLogger.LogInfoMessage(strError);
                            return true;
                        }
                    case -1:
                        {
                            strError = "Version download failed";
                            VFDLogger.LogInfoMessage(strError);
                            return true;
                        }
                    case 1:
                        {
                            strError = "Version available, installation pending";
                            VFDLogger.LogInfoMessage(strError);
                            return true;
                        }
                    case 0:
                        {
                            strError = "Version ready for downloading";
                            VFDLogger.LogInfoMessage(strError);
                            return true;
                        }
                    // With status 4, forceUpdate blocks the download at once. Otherwise the record
                    // is deleted only while the VFD_Operator service is stopped; while the service
                    // runs, the download stays blocked.
                    case 4:
                        {
                            if (forceUpdate)
                            {
                                strError = "Version already validated";
                                VFDLogger.LogInfoMessage(strError);
                                return true;
                            }
                            else if (!CheckVFDOperatorServiceIsRunning())
                            {
                                VFDLogger.LogInfoMessage("VFD Operator service is not running deleting this version");
                                //delete the previous not installed version
                                if (DeleteVersion(objDownloadManager.Version))
                                {
                                    // Once the record is deleted the caller may record the version
                                    // again; a failed delete keeps the download blocked.
                                    return false;
                                }
                                else
                                {
                                    return true;
                                }
                            }
                            else
                            {
                                strError = "Version already validated, VFD Operator is running";
                                VFDLogger.LogInfoMessage(strError);
                                return true;
                            }
                        }
                    // Any other status, for example 5, lets the download go ahead without touching
                    // the stored record.
                    default:
                        {
                            return false;
                        }
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same status codes as CheckVersionAlreadyExisted but treats unlisted statuses
        /// differently. True means the version is already being handled; false means no record
        /// exists or the record was removed. Any status outside the listed set, not only 4, can be
        /// deleted here when forceUpdate is false and the service is stopped. For example, status 5
        /// with forceUpdate false and the service stopped leads to a delete and returns false.
        /// </summary>
        private bool HandleVersionReceived(string Version, bool forceUpdate, out string strError)
        {
            strError = string.Empty;
            ManageDownloadManager objManageDownloadManager = new ManageDownloadManager();
            int nCount;
            DownloadManager objDownloadManager = objManageDownloadManager.GetVersionDetailsByVersion(Version, out nCount);
            if (objDownloadManager != null)
            {
                // These seven statuses always count as already handled, whatever forceUpdate and
                // the service state are.
                if (objDownloadManager.Status == 2 || objDownloadManager.Status == 6 || objDownloadManager.Status == 3 || objDownloadManager.Status == 7 || objDownloadManager.Status == -1 || objDownloadManager.Status == 1 || objDownloadManager.Status == 0)
                {
                    return true;
                }
                else
                {
                    // With forceUpdate, only status 4 counts as handled; any other remaining
                    // status returns false without deleting anything.
                    if (forceUpdate)
                    {
                        if (objDownloadManager.Status == 4)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // The record is deleted only while VFD_Operator is not running.
                        if (!CheckVFDOperatorServiceIsRunning())
                        {
                            VFDLogger.LogDebugMessage("VFD Operator service is not running deleting this version");
                            //delete the previous not installed version
                            if (DeleteVersion(objDownloadManager.Version))
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                        else
                        {
                            VFDLogger.LogDebugMessage("VFD Operator service is running can't delete this version");
                            if (objDownloadManager.Status == 4)
                            {
                                strError = "Version already validated, VFD Operator is running";
                                VFDLogger.LogInfoMessage(strError);
                                return true;
                            }
                            if (objDownloadManager.Status == 6)
                            {
                                strError = "Version already installed, waiting to restart";
                                VFDLogger.LogInfoMessage(strError);
                                return true;
                            }
                            if (objDownloadManager.Status == 3)
                            {
                                strError = "Version downloading in progress";
                                VFDLogger.LogInfoMessage(strError);
                                return true;
                            }
                            // While the service runs, every remaining status is reported as
                            // handled; the checks above only choose the message that is logged.
                            return true;
                        }
                    }
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes the stored record for a version and returns true only when the delete reports
        /// error 0; the count it returns is logged but does not affect the result. Despite its
        /// name, bException holds the success flag.
        /// </summary>
        private bool DeleteVersion(string Version)
        {
            int nError;
            bool bException = false;
            ManageDownloadManager objManageDownloadManager = new ManageDownloadManager();
            int nCount = objManageDownloadManager.DeleteVersion(Version, out nError);
            if (nError == 0)
            {
                VFDLogger.LogInfoMessage("Deleted the previous not installed version and able to downlod : " + Convert.ToString(nCount));
                bException = true;
            }
            else
            {
                VFDLogger.LogErrorMessage(Global.GetValueofError(nError) + ". Reason : " + nError.ToString());
            }
            return bException;
        }

        /// <summary>
        /// Reads the current status of the Windows service named VFD_Operator. Only Running counts,
        /// so a service that is starting, stopping or paused is treated as not running. If no
        /// service with that name is installed, reading Status throws InvalidOperationException.
        /// </summary>
        private bool CheckVFDOperatorServiceIsRunning()
        {
            bool bSuccess = false;
            using (ServiceController SG = new ServiceController("VFD_Operator"))
            {
                ServiceControllerStatus st = SG.Status;
                if (st == ServiceControllerStatus.Running)
                {
                    bSuccess = true;
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Turns a messaging error code into text. A code found in MessagingErrorCodes gives its
        /// text followed by " Error Code : " and the code. A code that is not found gives a fixed
        /// "key not found" text with the code, so the method never throws for a missing key.
        /// </summary>
        public static string GetValueOfMessagingErrors(Int64 Key)
        {
            if (VfdOperations.MessagingErrorCodes.ContainsKey(Key))
            {
                return VfdOperations.MessagingErrorCodes[Key] + " Error Code : " + Convert.ToString(Key);
            }
            else
            {
                return "MessagingErrorCodes Key not found: " + Convert.ToString(Key);
            }
        }
    }
}
