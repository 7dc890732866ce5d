/*
 * The KRA (Kenya) online activation that ActivateVFDKRA runs: the taxpayer's PIN and the device
 * (the user name as its terminal id) are initialised on the eTIMS local server the settings name
 * (LocalServerIP:LocalServerPort, initializer/selectInitInfo); the branch and device it answers
 * with become the business's VFD record. The request is gated by the trial date as every server
 * request is.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDProcess.Core;
using ProcessGlobal = Torvemex.VFDProcess.Core.Global;
using Global = Torvemex.VFDBox.Common.Global;

namespace VFD.DBManager
{
    public class KRAOperations
    {
        public bool RegisterClient(string KRAPin, string ClientName, string UserName, string LocalServerAddress, string ProxyAddress, string ProxyUserName, string ProxyPasscode, out string Message)
        {
            List<LogData> Logs = new List<LogData>();
            int nError;
            long nLength;
            KRABaseRequest objRequest = new KRABaseRequest() { TIN = KRAPin, BranchId = "00", TerminalId = UserName, LastRequestDate = DateTime.Now };
            byte[] reply = ProcessGlobal.SendRequest("http://" + LocalServerAddress + "/initializer/selectInitInfo", "KRAActivation", ProcessGlobal.Serialize(objRequest), "application/json",
                new Dictionary<string, string>(), new Dictionary<string, string>(), "POST", new ProxyProperties() { ProxyAddress = ProxyAddress ?? string.Empty, ProxyUserName = ProxyUserName ?? string.Empty, ProxyPasscode = ProxyPasscode ?? string.Empty },
                new Config().TrialExpiryDate, ref Logs, out nError, out nLength, false, out Message);
            if (nError != 0)
            {
                Message = Global.GetValueofError(nError) + " " + Message;
                return false;
            }
            KRARegistrationResponse objResponse = ProcessGlobal.Deserialize<KRARegistrationResponse>(Encoding.UTF8.GetString(reply));
            if (objResponse == null || objResponse.DeviceInfo == null)
            {
                Message = "The local server did not initialise the device";
                return false;
            }
            VFDMaster objVFD = new VFDMaster() { BusinessTIN = KRAPin, BusinessName = string.IsNullOrEmpty(objResponse.MerchantName) ? ClientName : objResponse.MerchantName, VFDSerial = objResponse.DeviceInfo.DeviceId,
                RegID = objResponse.BranchInfo == null ? "00" : objResponse.BranchInfo.Id, ClientId = UserName, Status = 2, ActivatedOn = DateTime.Now.ToString(Global.DateTimeDbFormat) };
            Message = string.Empty;
            return new ManageVFDMaster().InsertVFDMaster(objVFD);
        }
    }
}
