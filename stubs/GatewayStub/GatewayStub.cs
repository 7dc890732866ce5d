/*
 * Stand-in for the two servers the plug-ins call: the FIRS tax gateway (/firs/api/core lookups,
 * the PLU, JTB TIN, offline QR and message jobs, /firs/api/invoice/sign, /firs/api/update) and the
 * vendor's licence and messaging server (/api/v2.0/: messages, clear, ack, fdplu2, Z report,
 * VERIFYAWESOME; its licence endpoints always refuse), the ZIMRA fiscal server
 * (GatewayStub.Zimra.cs), the error-report upload and the KRA local server
 * (GatewayStub.Reports.cs). It listens on 127.0.0.1 only, answers from its own small data and the
 * request, and keeps the issued IRNs and pending messages in memory.
 * Start: mono bin/GatewayStub.exe [port] (8790 by default, the ServerHost of the settings file).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GatewayStub
{
    public partial class GatewayServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> issuedIrns = new Dictionary<string, string>();
        private readonly List<JObject> messages = new List<JObject>();
        private readonly byte[] updateFile = Encoding.UTF8.GetBytes(string.Concat(Enumerable.Repeat("VFDBox update package stand-in\n", 2000)));
        private int qrCounter;
        public readonly int Port;

        public GatewayServer(int port)
        {
            Port = port;
            for (int i = 1; i <= 2; i++)
                messages.Add(JObject.FromObject(new { CommandId = "CMD" + i, Command = i == 1 ? "SYNC_TAXES" : "SYNC_PLU", CommandType = "1", MsgToken = "TOKEN" + i, Date = DateTime.Now.ToString("yyyy-MM-dd"), Status = 0 }));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            using (GatewayServer server = new GatewayServer(args.Length > 0 ? int.Parse(args[0]) : 8790))
            {
                // A ZIMRA device and a KRA taxpayer the admin UI can register (activation key 12345678).
                server.AddZimraDevice(1001, "SN-1001", "12345678", "Sample Retailer", "2000123456", "220012345");
                server.AddKraTaxpayer("P051234567A", "Sample Traders");
                Console.WriteLine("Gateway and vendor-server stand-in listening on http://127.0.0.1:" + server.Port + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                try
                {
                    HttpListenerContext context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            if (request.Url.AbsolutePath.EndsWith("/UploadReport"))
            {
                ReceiveReport(context);
                return;
            }
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            string path = request.Url.AbsolutePath;
            byte[] reply;
            lock (this)
            {
                if (path.StartsWith("/firs/api/update/handler/GetUpdateFile"))
                {
                    SendFile(context);
                    return;
                }
                if (path.StartsWith("/firs/api/update/handler/GetUpdateSchema"))
                    reply = Encoding.UTF8.GetBytes(UpdateSchema());
                else if (path.StartsWith("/firs/api/"))
                    reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Gateway(path.Substring("/firs/api/".Length), request, body)));
                else if (path == "/initializer/selectInitInfo")
                    reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(KraInit(body)));
                else if (path.StartsWith("/Public/v1/") || path.StartsWith("/Device/v1/"))
                    reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Zimra(path, body)));
                else if (path.StartsWith("/api/v2.0/"))
                    reply = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Vendor(path.Substring("/api/v2.0/".Length), body)));
                else
                {
                    context.Response.StatusCode = 404;
                    reply = new byte[0];
                }
            }
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = reply.Length;
            context.Response.OutputStream.Write(reply, 0, reply.Length);
            context.Response.Close();
        }

        private static object Envelope(object data, int code = 0, string message = "")
        {
            return new { errorCode = code, errorMsg = message, errorMessage = message, exceptionMsg = "", responseData = data };
        }

        private object Gateway(string action, HttpListenerRequest request, string body)
        {
            string clientId = request.Headers["client-id"];
            if (action == "core/")
                return Envelope(null);
            if (string.IsNullOrEmpty(request.Headers["access-key"]) || string.IsNullOrEmpty(clientId))
                return Envelope(null, 401, "access-key and client-id are required");
            switch (action)
            {
                case "core/hsn":
                    return Envelope(new[] { new { hscode = "0101.21", description = "Live pure-bred breeding horses" }, new { hscode = "8471.30", description = "Portable computers" }, new { hscode = "3004.90", description = "Medicaments" } });
                case "core/hsn-vatexempt":
                    return Envelope(new[] { new { harmonized_system_code = "3004.90", description = "Medicaments", tariff = "0", tariff_category = "VAT exempt", heading_no = "30.04" }, new { harmonized_system_code = "1001.19", description = "Durum wheat", tariff = "0", tariff_category = "VAT exempt", heading_no = "10.01" } });
                case "core/taxes":
                    return Envelope(new[] { new { code = "STANDARD_VAT", value = "Value Added Tax", percent = "7.5" }, new { code = "ZERO_VAT", value = "Zero rated VAT", percent = "0" }, new { code = "STATE_SALES_TAX", value = "State sales tax", percent = "Not Available" } });
                case "core/currencies":
                    return Envelope(new[] { "NGN", "USD", "EUR", "GBP" }.Select(c => new { code = c }));
                case "core/servicecodes":
                    return Envelope(new[] { new { code = "S001", description = "Consulting services" }, new { code = "S002", description = "Repair and maintenance" } });
                case "core/countries":
                    return Envelope(new[] { new { country_code = "NG", name = "Nigeria" }, new { country_code = "GH", name = "Ghana" } });
                case "core/plu":
                    return Envelope(new[] { new { ItemId = 1, ItemName = "Laptop", ItemCode = "P001", ItemPrice = 450000m, ItemUom = "EA", ItemHsnCode = "8471.30", ItemTaxPercentage = 7.5m } });
                case "core/jtbtin":
                    return Envelope(new string(clientId.Where(char.IsDigit).ToArray()).PadLeft(8, '0') + "-0001");
                case "core/offlineqrc":
                    return Envelope(Enumerable.Range(0, 5).Select(i => Convert.ToBase64String(Encoding.UTF8.GetBytes(clientId + ":" + (++qrCounter) + ":" + DateTime.UtcNow.Ticks))).ToArray());
                case "core/messages":
                    return Envelope(messages);
                case "core/messages/clear":
                case "core/messages/ack":
                    JObject input = JObject.Parse(body);
                    return Envelope(messages.RemoveAll(m => (string)m["MsgToken"] == (string)input["MessageToken"] || (string)m["CommandId"] == (string)input["Cmdid"]) > 0);
                case "invoice/sign":
                    return Sign(JObject.Parse(body));
            }
            return Envelope(null, 404, "unknown action " + action);
        }

        /// <summary>
        /// Checks the invoice the way the gateway does: the required fields, IRN reuse, the IRN
        /// against the receipt number and each tax value against its net and rate.
        /// </summary>
        private object Sign(JObject invoice)
        {
            foreach (string field in new[] { "vendor_tin", "receipt_number", "irn" })
                if (string.IsNullOrEmpty((string)invoice[field]))
                    return Envelope(null, 1001, field + " is required");
            string irn = (string)invoice["irn"], number = (string)invoice["receipt_number"];
            if (!(invoice["items"] is JArray) || !invoice["items"].Any())
                return Envelope(null, 1001, "items are required");
            string owner;
            if (issuedIrns.TryGetValue(irn, out owner) && owner != number)
                return Envelope(null, 1009, "IRN_ALREADY_EXISTS_FOR_ANOTHER_INVOICE");
            if (!irn.StartsWith(number + "-"))
                return Envelope(null, 1008, "irn does not belong to receipt " + number);
            foreach (JToken tax in (invoice["taxes"] as JArray) ?? new JArray())
                if (Math.Abs((decimal)tax["tax_net"] * (decimal)tax["tax_percent"] / 100m - (decimal)tax["tax_value"]) > 0.01m)
                    return Envelope(null, 1005, "tax_value of " + (string)tax["tax_code"] + " does not match its net and rate");
            bool duplicate = owner != null;
            issuedIrns[irn] = number;
            return Envelope(new { irn = irn, qr_code = (string)invoice["qr"], warning_code = 0, warning = "", receipt_status = 1, is_duplicate = duplicate });
        }

        private object Vendor(string action, string body)
        {
            string name = action.ToLowerInvariant();
            object operationsReply = OperationsVendor(name.TrimStart('/'), body);
            if (operationsReply != null)
                return operationsReply;
            if (name.Contains("licen") || name.Contains("activat") || name.Contains("link"))
                return new { suc = 0, err = 401, data = "licence refused" };
            if (name.StartsWith("checkserverstatus"))
                return new { suc = 1, err = 0 };
            if (name.StartsWith("messages"))
                return new { suc = 1, err = 0, data = messages };
            if (name.StartsWith("clear") || name.StartsWith("ack"))
                return new { suc = 1, err = 0, data = messages.RemoveAll(m => body.Contains((string)m["MsgToken"]) || body.Contains((string)m["CommandId"])) };
            return new { suc = 0, err = 404, data = "unknown action " + action };
        }

        private string UpdateSchema()
        {
            using (SHA1 sha = SHA1.Create())
                return "<psHistory><psversion>9.10.0</psversion><pssqlupdate><file>update.zip</file><checksum>" + BitConverter.ToString(sha.ComputeHash(updateFile)).Replace("-", "") + "</checksum></pssqlupdate></psHistory>";
        }

        /// <summary>
        /// Sends the update package, or the byte range the request asks for as 206 with
        /// Content-Range.
        /// </summary>
        private void SendFile(HttpListenerContext context)
        {
            long start = 0, end = updateFile.Length - 1;
            string range = context.Request.Headers["Range"];
            if (!string.IsNullOrEmpty(range) && range.StartsWith("bytes="))
            {
                string[] parts = range.Substring(6).Split('-');
                start = long.Parse(parts[0]);
                if (parts[1].Length > 0)
                    end = Math.Min(long.Parse(parts[1]), end);
                context.Response.StatusCode = 206;
                context.Response.AddHeader("Content-Range", "bytes " + start + "-" + end + "/" + updateFile.Length);
            }
            context.Response.ContentLength64 = end - start + 1;
            context.Response.OutputStream.Write(updateFile, (int)start, (int)(end - start + 1));
            context.Response.Close();
        }
    }
}
