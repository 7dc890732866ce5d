/*
 * Stand-in, part for the device operations (VFDOperations VfdOperations, ZReportProcessing): the vendor
 * server's connectivity answer (its version as a JSON string), and the encrypted fdplu2 item list
 * and Z report exchange. Payloads are AES-encrypted as the client's VFD.GlobalCommon.Global does:
 * the base64 text of a random IV and the cipher text. A reply carries rk, a fresh reply key
 * encrypted with the device's server key, and data encrypted with the reply key. The device
 * key is the one this server issued (DeviceServerKey); tests store it in the device record.
 * AddMessage queues a server command for the device.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GatewayStub
{
    public partial class GatewayServer
    {
        public static readonly string DeviceServerKey = Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("GatewayStub device key")));

        public void AddMessage(object Message)
        {
            lock (this)
                messages.Add(JObject.FromObject(Message));
        }

        private object OperationsVendor(string name, string body)
        {
            if (name.StartsWith("verifyawesome"))
                return "GatewayStub 1.0";
            byte[] key = Convert.FromBase64String(DeviceServerKey);
            if (name.StartsWith("fdplu2"))
            {
                JObject request = JObject.Parse(body);
                byte[] hash = Hmac(key, (string)request["data"]);
                if ((string)request["hash"] != Convert.ToBase64String(hash))
                    return new { suc = 0, err = 401, data = "request not signed with the device key" };
                return Sealed(key, new { fdcommand = new { progplu = new { items = new { item = new[] { new { disp = "Laptop", gid = "8471.30", lid = "P001", measurementunit = "EA", amount = 450000m, currency = "NGN" }, new { disp = "Medicine", gid = "3004.90", lid = "P002", measurementunit = "", amount = 1200m, currency = "" } } } } } });
            }
            if (name.StartsWith("zreport"))
            {
                JObject report;
                try
                {
                    JObject request = JObject.Parse(body);
                    report = JObject.Parse(Encoding.UTF8.GetString(Aes(key, Convert.FromBase64String((string)request["data"]), false)));
                }
                catch (Exception)
                {
                    return new { suc = 0, err = 400, data = "Z report does not read with the device key" };
                }
                JToken z = report["zreport"];
                using (SHA256 sha = SHA256.Create())
                    return Sealed(key, new { zres = new { zreport = new { rescode = 0, znum = (long)z["znumber"], chksum = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(report.ToString(Formatting.None)))).Replace("-", ""), payment = new { cash = z["payments"]["cash"], cheques = z["payments"]["cheque"] } } } });
            }
            return null;
        }

        private static object Sealed(byte[] key, object reply)
        {
            byte[] replyKey = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(replyKey);
            return new { suc = 1, err = 0, rk = Aes(key, replyKey, true), data = Encoding.UTF8.GetString(Aes(replyKey, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(reply)), true)) };
        }

        private static byte[] Hmac(byte[] key, string data)
        {
            using (HMACSHA256 hmac = new HMACSHA256(key))
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(data ?? ""));
        }

        private static byte[] Aes(byte[] key, byte[] data, bool encrypt)
        {
            using (Aes aes = System.Security.Cryptography.Aes.Create())
            {
                aes.Key = key;
                if (encrypt)
                {
                    aes.GenerateIV();
                    using (ICryptoTransform t = aes.CreateEncryptor())
                        return Encoding.UTF8.GetBytes(Convert.ToBase64String(aes.IV.Concat(t.TransformFinalBlock(data, 0, data.Length)).ToArray()));
                }
                byte[] packet = Convert.FromBase64String(Encoding.UTF8.GetString(data));
                aes.IV = packet.Take(16).ToArray();
                using (ICryptoTransform t = aes.CreateDecryptor())
                    return t.TransformFinalBlock(packet, 16, packet.Length - 16);
            }
        }
    }
}
