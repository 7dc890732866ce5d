/*
 * The VfdOperations members that the other parts call and no file of the class holds: handing
 * the processor's log entries to the logger, clearing a device session after a 401, the module
 * overload of the processor name, the ZIMRA status reading, the vendor-server reply and
 * auth-token envelopes, and the item and tax look-ups that the IOperations classes forward here.
 * Each one works through the managers and the loaders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using VFD.DBManager;
using VFD.GlobalCommon;
using Global = VFD.GlobalCommon.Global;
using VfdBaseResponse = Torvemex.SignProcess.Core.VfdBaseResponse;
using VfdResponse = Torvemex.SignProcess.Core.VfdResponse;

namespace Torvemex.VFDBox.VFDOperationManager
{
    public partial class VfdOperations
    {
        /// <summary>
        /// Tax codes handed out, in this order, to authority taxes whose names have no fixed code:
        /// the tax types the kernel's validation maps the model's tax tokens 1 to 8 to.
        /// </summary>
        private static readonly List<string> bx = new List<string> { "direct", "indirect", "exempt", "era", "tax5", "tax6", "tax7", "tax8" };

        /// <summary>
        /// Writes the processor's request and response log entries to the log, each at its level.
        /// </summary>
        public static void LogProcess(List<LogData> lLD)
        {
            if (lLD == null)
                return;
            foreach (LogData objLog in lLD)
            {
                if (objLog.Level == LogLevel.ERROR)
                    VFDLogger.LogErrorMessage(objLog.LogInfo);
                else if (objLog.Level == LogLevel.DEBUG)
                    VFDLogger.LogDebugMessage(objLog.LogInfo);
                else
                    VFDLogger.LogInfoMessage(objLog.LogInfo);
            }
        }

        /// <summary>
        /// The server refused the session (401): the business TIN's session (auth token and
        /// server key) is dropped, so the device has to be activated again.
        /// </summary>
        public static bool CleanSessionVariable(string BusinessTIN)
        {
            return new ManageVFDMaster().ClearSessionVariables(BusinessTIN, string.Empty, 401);
        }

        public static string GetProcessAssemblyName(MODULES Module, out long nErr)
        {
            return GetProcessAssemblyName((int)Module, out nErr);
        }

        /// <summary>
        /// The token sent when the configuration holds no auth token: the device's MAC address.
        /// </summary>
        private static string CaptureNoAuthTokenToken()
        {
            return Torvemex.VFDProcess.Core.Global.GetMacAddress();
        }

        /// <summary>
        /// Reads a ZIMRA status reply. True when it reports no error; InfoMsg carries the reply as
        /// JSON, ErrMsg the server's error text, and the last fiscal day number and state are
        /// copied out.
        /// </summary>
        public static bool _HandleStatusResponse(ZimraStatusResponseData AdditionalData, out string InfoMsg, out string ErrMsg,
                                                 out long nErr, out int LastFiscalDay, out int LastFiscalDayStatus)
        {
            InfoMsg = JsonConvert.SerializeObject(AdditionalData);
            ErrMsg = string.Empty;
            nErr = ErrorCodes.Success;
            int.TryParse(AdditionalData.LastFiscalDayNo, out LastFiscalDay);
            LastFiscalDayStatus = AdditionalData.FiscalDayStatus;
            if (AdditionalData.Status == MediatorResponseCodes.no_error && string.IsNullOrEmpty(AdditionalData.ErrorCode)
                && (AdditionalData.Errors == null || AdditionalData.Errors.Length == 0))
                return true;
            ErrMsg = AdditionalData.Title + " " + AdditionalData.Detail + " " + string.Join(Environment.NewLine, AdditionalData.Errors ?? new string[0]);
            nErr = AdditionalData.Status;
            return false;
        }

        /// <summary>
        /// Opens a vendor-server reply: its rk is the reply key encrypted with the server key, and
        /// its data the object encrypted with the reply key. nError is the reply's err, 5000 when
        /// the data does not read.
        /// </summary>
        public static void ParseResponse<T>(VfdBaseResponse Response, byte[] ServerKey, ref T Result, out long nError)
        {
            nError = Response.err;
            VfdResponse objVfdResponse = Response as VfdResponse;
            if (Response.suc != 1 || Response.err != 0 || objVfdResponse == null || objVfdResponse.data == null)
                return;
            try
            {
                byte[] ReplyKey = Global.EncryptDecryptUsingAes(ServerKey, objVfdResponse.rk, false);
                Result = Global.Deserialize<T>(Global.EncryptDecryptUsingAes(ReplyKey, Global.GetBytes(objVfdResponse.data.ToString()), false));
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Unable to read the server reply: " + ex.Message);
                nError = 5000;
            }
        }

        /// <summary>
        /// The body of an authenticated vendor-server request: the registration id and date,
        /// with their HMAC under the server key.
        /// </summary>
        internal byte[] GetAuthTokenRequest(string RegId, string RegDate, byte[] ServerKey)
        {
            VfdRequest objRequest = new VfdRequest();
            objRequest.act = "AUTH";
            objRequest.data = Global.SerializeObject(new AuthRequester() { regid = RegId, regdate = RegDate });
            objRequest.hash = Global.ComputeHmac(ServerKey, Global.GetBytes(objRequest.data.ToString()));
            return Global.Serialize(objRequest);
        }

        /// <summary>
        /// Taxes in force, from the tax master.
        /// </summary>
        public List<TaxTypeMaster> GetApplicableTaxes(out long nError)
        {
            return new ManageTaxTypeMaster().GetTaxList(out nError);
        }

        /// <summary>
        /// Taxes as the capture kernel reads them, with the rates in force on the invoice date.
        /// </summary>
        public List<Torvemex.VFDBox.Kernel.TaxDetails> GetTaxList(string InvoiceDate, string InvoiceDateFormat, out long nErr)
        {
            List<TaxTypeMaster> lTaxes = new ManageTaxTypeMaster().GetTaxList(string.Empty, InvoiceDate, InvoiceDateFormat, out nErr);
            return (lTaxes ?? new List<TaxTypeMaster>()).Select(t => new Torvemex.VFDBox.Kernel.TaxDetails() { TaxId = t.Id.ToString(), TaxType = t.TaxType, TaxName = t.Name, TaxRate = t.TaxRate }).ToList();
        }

        /// <summary>
        /// Completes a captured item from the PLU master by its code: HSN code and id, and the tax
        /// of that HSN found in TaxList. False with ResCode set when the item or its tax is unknown.
        /// </summary>
        public bool GetItemHSNDetails(string VendorTIN, ref Torvemex.VFDBox.Kernel.Item objItem, string MasterHSN, List<Torvemex.VFDBox.Kernel.TaxDetails> TaxList, out long ResCode)
        {
            HSNMaster objHSN = new ManagePLUMaster().HSNCODEByItemCode(VendorTIN, objItem.ItemCode, out ResCode);
            if (ResCode != 0 || objHSN == null)
            {
                if (ResCode == 0)
                    ResCode = -600;
                return false;
            }
            Torvemex.VFDBox.Kernel.TaxDetails objTax = (TaxList ?? new List<Torvemex.VFDBox.Kernel.TaxDetails>()).FirstOrDefault(t => t.TaxType == objHSN.TaxType);
            if (objTax == null)
            {
                ResCode = -601;
                return false;
            }
            objItem.HSN = string.IsNullOrEmpty(objHSN.HSNCode) ? MasterHSN : objHSN.HSNCode;
            objItem.HSNId = objHSN.Id.ToString();
            objItem.HSNDescription = objHSN.HSNName;
            objItem.ItemTaxType = objTax.TaxType;
            objItem.ItemTaxName = objTax.TaxName;
            objItem.ItemTaxId = objTax.TaxId;
            objItem.ItemTaxRate = objTax.TaxRate.ToString();
            return true;
        }

        public List<PLUMaster> GetItemList(string BusinessTin, int start, int pageSize, out int TotalRecord, string strFilterString = "", string sortColumn = "", string sortOrder = "")
        {
            return new ManagePLUMaster().List(BusinessTin, start, pageSize, out TotalRecord, strFilterString, sortColumn, sortOrder);
        }

        /// <summary>
        /// The PLU list filter for a search text: the pattern of item codes or names containing it,
        /// which the data layer's list takes as a parameter; empty for no text.
        /// </summary>
        public string GetPLUFIlterString(string InputText)
        {
            if (string.IsNullOrWhiteSpace(InputText))
                return string.Empty;
            return "%" + InputText.Trim() + "%";
        }
    }

    /// <summary>
    /// What an auth-token request carries: the device's registration id and date.
    /// </summary>
    public class AuthRequester
    {
        public string regid;
        public string regdate;
    }
}
