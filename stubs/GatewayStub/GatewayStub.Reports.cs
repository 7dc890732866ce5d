/*
 * Stand-in, part for the admin UI's other servers: the vendor server's error-report upload
 * (POST /api/v2.0/UploadReport, multipart: the report name, the description and the zip file,
 * whose part gives its Content-Length; answered 201 Created and kept in Reports), and the KRA
 * eTIMS local server's device initialisation (/initializer/selectInitInfo) for the taxpayers
 * provisioned with AddKraTaxpayer.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace GatewayStub
{
    public partial class GatewayServer
    {
        /// <summary>
        /// The uploaded reports: file name and bytes, with the form's text fields.
        /// </summary>
        public readonly List<KeyValuePair<string, byte[]>> Reports = new List<KeyValuePair<string, byte[]>>();
        public readonly List<string> ReportDescriptions = new List<string>();
        readonly Dictionary<string, string> kraTaxpayers = new Dictionary<string, string>();
        int kraDevices;

        public void AddKraTaxpayer(string Pin, string Name)
        {
            lock (this)
                kraTaxpayers[Pin] = Name;
        }

        private void ReceiveReport(HttpListenerContext context)
        {
            MemoryStream body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            string text = Encoding.GetEncoding(28591).GetString(body.ToArray());
            Match file = Regex.Match(text, "filename=\"([^\"]*)\"\r\n(?:[^\r\n]+\r\n)*?Content-Length: (\\d+)\r\n(?:[^\r\n]+\r\n)*\r\n");
            Match description = Regex.Match(text, "name=\"fileyear\"\r\n\r\n(.*?)\r\n", RegexOptions.Singleline);
            int length = file.Success ? int.Parse(file.Groups[2].Value) : 0;
            bool received = file.Success && file.Index + file.Length + length <= body.Length;
            if (received)
            {
                byte[] data = new byte[length];
                System.Array.Copy(body.ToArray(), file.Index + file.Length, data, 0, length);
                lock (this)
                {
                    Reports.Add(new KeyValuePair<string, byte[]>(file.Groups[1].Value, data));
                    ReportDescriptions.Add(description.Groups[1].Value);
                }
            }
            context.Response.StatusCode = received ? 201 : 400;
            context.Response.Close();
        }

        private object KraInit(string body)
        {
            JObject request = JObject.Parse(body);
            string name;
            if (!kraTaxpayers.TryGetValue((string)request["TIN"] ?? "", out name))
                return new { resultCd = "901", resultMsg = "It is not valid PIN" };
            return new
            {
                MerchantName = name,
                BranchInfo = new { Id = (string)request["BranchId"] ?? "00", Name = name + " HQ", IsHeadquarter = true },
                DeviceInfo = new { DeviceId = "KRACU" + (++kraDevices).ToString("D7"), ControlUnitId = "KRA" + (string)request["TerminalId"] }
            };
        }
    }
}
