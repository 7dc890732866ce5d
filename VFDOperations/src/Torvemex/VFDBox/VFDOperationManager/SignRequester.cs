/*
 * Wraps an offline sign request for a sale invoice or a credit note in a VfdRequest tagged with
 * the offline-sign action code, and returns it as bytes. The class keeps no state, so its methods
 * can be called in any order.
 */
using System;
using VFD.GlobalCommon;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;

namespace Torvemex.VFDBox.VFDOperationManager
{
    public class SignRequester
    {
        public SignRequester()
        {

        }

        public byte[] CreateSignRequestForLocal(byte[] ServerKey, OfflineSignRequestJson objSignRequestJson)
        {
            VfdRequest vfdRequest = new VfdRequest();
            // Both methods use this same action code, so a sale and a credit note request differ
            // only in the payload carried in data.
            vfdRequest.act = Convert.ToInt32(ClientActions.cmdOfflineSignRequest);
            vfdRequest.data = Global.SerializeObject(objSignRequestJson);
            return Global.Serialize(vfdRequest);
        }

        public byte[] CreateCreditNoteSignRequestForLocal(byte[] ServerKey, VFD.GlobalCommon.v1_2.CreditNoteOfflineSignRequestJson objSignRequestJson)
        {
            VfdRequest vfdRequest = new VfdRequest();
            vfdRequest.act = Convert.ToInt32(ClientActions.cmdOfflineSignRequest);
            vfdRequest.data = Global.SerializeObject(objSignRequestJson);
            return Global.Serialize(vfdRequest);
        }
    }
}
