/*
 * Stand-in, part for the ZIMRA fiscal server that the native zimraWrapper.dll (its stand-in:
 * stubs/zimraWrapper) talks to: /Public/v1/RegisterDevice, VerifyTaxpayerInformation and
 * GetServerCertificate, and /Device/v1/IssueCertificate, GetConfig, GetStatus, Ping, OpenDay (with
 * the status and configuration: the open-day composite), SubmitReceipt, CloseDay. Replies carry the field names of Torvemex's Zimra* reply classes; an error is
 * ZimraCommonErrorResponse {ErrorCode, Title, Status}. Devices are provisioned with AddZimraDevice
 * (device id, serial, activation key, taxpayer); registration takes the device's public key and
 * gives a certificate, which every device request must then carry. A receipt is accepted only on
 * an open day, with the next global number, the previous receipt's hash and a valid hash and
 * signature; its taxes and payments add to the day's counters. Close day compares the device's
 * counters with the server's own: equal closes the day, else the close fails (CountersMismatch).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GatewayStub
{
    public partial class GatewayServer
    {
        class ZimraDevice
        {
            public int Id, LastFiscalDayNo, DayStatus = 1, ReceiptCounter;
            public string Serial, ActivationKey, TaxPayerName, TIN, VatNumber, Certificate, LastHash = "", DayOpened, DayClosed, ClosingError;
            public long LastReceiptGlobalNo;
            public RSAParameters Key;
            public Dictionary<string, decimal> Counters = new Dictionary<string, decimal>();
        }

        readonly Dictionary<int, ZimraDevice> zimraDevices = new Dictionary<int, ZimraDevice>();
        int zimraOperation;

        public void AddZimraDevice(int DeviceId, string Serial, string ActivationKey, string TaxPayerName, string TIN, string VatNumber)
        {
            lock (this)
                zimraDevices[DeviceId] = new ZimraDevice() { Id = DeviceId, Serial = Serial, ActivationKey = ActivationKey, TaxPayerName = TaxPayerName, TIN = TIN, VatNumber = VatNumber };
        }

        static object ZimraError(int status, string code, string title)
        {
            return new { ErrorCode = code, Title = title, Status = status };
        }

        private object Zimra(string path, string body)
        {
            JObject request = JsonConvert.DeserializeObject<JObject>(body, new JsonSerializerSettings() { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal });
            ZimraDevice device;
            if (!zimraDevices.TryGetValue((int)request["DeviceId"], out device))
                return ZimraError(404, "DEV01", "Device not found");
            string operation = "0HN" + (++zimraOperation).ToString("D8");
            if (path == "/Public/v1/VerifyTaxpayerInformation")
                return (string)request["ActivationKey"] != device.ActivationKey ? ZimraError(422, "DEV02", "Activation key is not valid")
                    : (object)new { OperationID = operation, TaxPayerName = device.TaxPayerName, TaxPayerTIN = device.TIN, VatNumber = device.VatNumber, DeviceBranchName = device.TaxPayerName };
            if (path == "/Public/v1/GetServerCertificate")
                return new { OperationID = operation, Certificate = new[] { Certificate("server", "", "") }, CertificateValidTill = DateTime.Now.AddYears(1).ToString("yyyy-MM-ddTHH:mm:ss") };
            if (path == "/Public/v1/RegisterDevice")
            {
                if ((string)request["ActivationKey"] != device.ActivationKey || (string)request["DeviceSerial"] != device.Serial)
                    return ZimraError(422, "DEV02", "Activation key or serial number is not valid");
                return Issue(device, request, operation);
            }
            // In this stub a device proves itself by sending its certificate text in the request
            // body, compared as a string with the one last issued, where the ZIMRA server
            // authenticates device calls by the TLS client certificate; each registration or issue
            // replaces the stored text, so an older certificate is refused from then on.
            if ((string)request["Certificate"] != device.Certificate || device.Certificate == null)
                return ZimraError(401, "DEV05", "Device certificate is not valid");
            switch (path)
            {
                case "/Device/v1/IssueCertificate":
                    return Issue(device, request, operation);
                case "/Device/v1/Ping":
                    return new { OperationID = operation, ReportingFrequency = 5 };
                case "/Device/v1/GetConfig":
                    return new
                    {
                        OperationID = operation, TaxPayerName = device.TaxPayerName, TaxPayerTIN = device.TIN, VatNumber = device.VatNumber, DeviceSerialNo = device.Serial,
                        DeviceBranchName = device.TaxPayerName, DeviceOperatingMode = 1, TaxPayerDayMaxHrs = 24, TaxpayerDayEndNotificationHrs = 2,
                        ApplicableTaxes = new object[]
                        {
                            new { TaxID = 1, TaxPercent = 15.5m, TaxName = "Standard rated 15.5%", ValidFrom = "2023-01-01" },
                            new { TaxID = 2, TaxPercent = 0m, TaxName = "Zero rated 0%", ValidFrom = "2023-01-01" },
                            new { TaxID = 3, TaxName = "Exempt", ValidFrom = "2023-01-01" }
                        },
                        CertificateValidTill = DateTime.Now.AddYears(1).ToString("yyyy-MM-ddTHH:mm:ss"), QrUrl = "https://fdms.zimra.example"
                    };
                case "/Device/v1/GetStatus":
                    return new
                    {
                        OperationID = operation, FiscalDayStatus = device.DayStatus, FiscalDayReconciliationMode = device.DayStatus == 1 ? 1 : 0,
                        FiscalDayClosed = device.DayClosed, LastReceiptGlobalNo = device.LastReceiptGlobalNo.ToString(), LastFiscalDayNo = device.LastFiscalDayNo.ToString(),
                        FiscalDayClosingErrorCode = device.ClosingError == null ? 0 : 1, FiscalDayClosingErrorMessage = device.ClosingError,
                        FiscalDayCounters = device.Counters.Select(c => c.Key.Split('|')).Select(k => new
                        {
                            FiscalCounterType = k[0], FiscalCounterCurrency = k[1], FiscalCounterTaxPercent = k[0] == "BalanceByMoneyType" ? 0 : decimal.Parse(k[2], CultureInfo.InvariantCulture),
                            FiscalCounterMoneyType = k[0] == "BalanceByMoneyType" ? k[2] : null, FiscalCounterValue = device.Counters[string.Join("|", k)]
                        }).ToArray()
                    };
                case "/Device/v1/OpenDay":
                    if (device.DayStatus == 2)
                        return ZimraError(400, "FISC01", "Fiscal day " + device.LastFiscalDayNo + " is already open");
                    int dayNo = (int?)request["FiscalDayNo"] ?? 0;
                    if (dayNo != 0 && dayNo != device.LastFiscalDayNo + 1)
                        return ZimraError(400, "FISC04", "Fiscal day number must be " + (device.LastFiscalDayNo + 1));
                    device.LastFiscalDayNo++;
                    device.DayStatus = 2;
                    device.DayOpened = (string)request["FiscalDayOpened"];
                    device.DayClosed = device.ClosingError = null;
                    device.LastHash = "";
                    device.ReceiptCounter = 0;
                    device.Counters.Clear();
                    return new
                    {
                        OperationID = operation, StatusData = Zimra("/Device/v1/GetStatus", body), ConfigData = Zimra("/Device/v1/GetConfig", body),
                        OpenDayData = new { OperationID = operation, FiscalDayNo = device.LastFiscalDayNo.ToString() }
                    };
                case "/Device/v1/SubmitReceipt":
                    return SubmitReceipt(device, request, operation);
                case "/Device/v1/CloseDay":
                    return CloseDay(device, request, operation);
            }
            return ZimraError(404, "DEV99", "Not served: " + path);
        }

        /// <summary>
        /// The certificate made here is the base64 of a JSON text (subject, key, validity, serial)
        /// between PEM certificate markers, not a signed DER X.509 certificate as such a PEM block
        /// holds and as the ZIMRA server issues, so code that parses it as X.509 fails on it.
        /// </summary>
        static string Certificate(string subject, string modulus, string exponent)
        {
            string text = JsonConvert.SerializeObject(new { Subject = subject, Modulus = modulus, Exponent = exponent, ValidTill = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd"), Serial = Guid.NewGuid().ToString("N") });
            return "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(Encoding.UTF8.GetBytes(text)) + "\n-----END CERTIFICATE-----\n";
        }

        static object Issue(ZimraDevice device, JObject request, string operation)
        {
            device.Key = new RSAParameters() { Modulus = Convert.FromBase64String((string)request["PublicKeyModulus"]), Exponent = Convert.FromBase64String((string)request["PublicKeyExponent"]) };
            device.Certificate = Certificate("ZIMRA-" + device.Serial + "-" + device.Id.ToString("D10"), (string)request["PublicKeyModulus"], (string)request["PublicKeyExponent"]);
            return new { OperationID = operation, Certificate = device.Certificate };
        }

        static bool Verify(ZimraDevice device, string text, string signature)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(device.Key);
                try
                {
                    return rsa.VerifyData(Encoding.UTF8.GetBytes(text), "SHA256", Convert.FromBase64String(signature ?? ""));
                }
                catch (FormatException)
                {
                    return false;
                }
            }
        }

        static string Raw(JToken token)
        {
            return token == null || token.Type == JTokenType.Null ? "" : token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
        }

        static readonly Dictionary<int, string> MoneyTypes = new Dictionary<int, string>() { { 0, "Cash" }, { 1, "Card" }, { 8, "Card" }, { 3, "MobileWallet" }, { 9, "Credit" }, { 10, "Coupon" }, { 11, "BankTransfer" }, { 99, "Other" } };

        static void Add(Dictionary<string, decimal> counters, string key, decimal value)
        {
            decimal old;
            counters.TryGetValue(key, out old);
            counters[key] = old + value;
        }

        object SubmitReceipt(ZimraDevice device, JObject request, string operation)
        {
            JObject receipt = (JObject)request["Receipt"];
            if (device.DayStatus != 2)
                return ZimraError(400, "RCPT01", "The fiscal day is not open");
            string text = Raw(request["DeviceId"]) + Raw(receipt["ReceiptType"]) + Raw(receipt["Currency"]) + Raw(receipt["GC"]) + Raw(receipt["InvoiceDate"]) + Raw(receipt["Total"]) + Raw(receipt["PreviousReceiptHash"]);
            if ((long)receipt["GC"] != device.LastReceiptGlobalNo + 1)
                return ZimraError(400, "RCPT02", "Receipt global number must be " + (device.LastReceiptGlobalNo + 1));
            if (Raw(receipt["PreviousReceiptHash"]) != device.LastHash)
                return ZimraError(400, "RCPT03", "Previous receipt hash does not match");
            if ((string)request["ReceiptHash"] != Convert.ToBase64String(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(text))) || !Verify(device, text, (string)request["ReceiptSignature"]))
                return ZimraError(400, "RCPT04", "Receipt hash or signature is not valid");
            int type = (int)receipt["ReceiptType"];
            string[] names = type == 3 ? new[] { "CreditNoteByTax", "CreditNoteTaxByTax" } : type == 4 ? new[] { "DebitNoteByTax", "DebitNoteTaxByTax" } : new[] { "SaleByTax", "SaleTaxByTax" };
            decimal sign = type == 3 ? -1 : 1;
            string currency = (string)receipt["Currency"];
            foreach (JToken tax in receipt["Taxes"] ?? new JArray())
            {
                decimal net = decimal.Round((decimal)tax["TaxNetWR"], 2), value = decimal.Round((decimal)tax["TaxValue"], 2);
                string percent = ((decimal)tax["TaxPercent"]).ToString("0.00", CultureInfo.InvariantCulture);
                if (net > 0)
                    Add(device.Counters, names[0] + "|" + currency + "|" + percent, sign * (net + value));
                if (value > 0)
                    Add(device.Counters, names[1] + "|" + currency + "|" + percent, sign * value);
            }
            foreach (JToken payment in receipt["PaymentDetails"] ?? new JArray())
            {
                string moneyType;
                if ((decimal)payment["Amount"] > 0)
                    Add(device.Counters, "BalanceByMoneyType|" + currency + "|" + (MoneyTypes.TryGetValue((int)payment["Mode"], out moneyType) ? moneyType : "Unknown"), sign * decimal.Round((decimal)payment["Amount"], 2));
            }
            device.LastReceiptGlobalNo++;
            device.ReceiptCounter++;
            device.LastHash = (string)request["ReceiptHash"];
            return new { OperationID = operation, ReceiptID = 1000 + device.LastReceiptGlobalNo, ServerDate = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"),
                CertificateThumbPrint = BitConverter.ToString(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(device.Certificate))).Replace("-", "") };
        }

        object CloseDay(ZimraDevice device, JObject request, string operation)
        {
            if (device.DayStatus != 2 && device.DayStatus != 4)
                return ZimraError(400, "FISC02", "The fiscal day is not open");
            if ((int)request["FiscalDayNo"] != device.LastFiscalDayNo)
                return ZimraError(400, "FISC04", "Fiscal day number must be " + device.LastFiscalDayNo);
            string text = Raw(request["DeviceId"]) + Raw(request["FiscalDayNo"]) + Raw(request["FiscalDayDate"]) + Raw(request["FiscalDayCounters"]);
            if (!Verify(device, text, (string)request["FiscalDayDeviceSignature"]))
                return ZimraError(400, "FISC03", "Fiscal day device signature is not valid");
            Dictionary<string, decimal> counters = new Dictionary<string, decimal>();
            string[] types = { "SaleByTax", "SaleTaxByTax", "CreditNoteByTax", "CreditNoteTaxByTax", "DebitNoteByTax", "DebitNoteTaxByTax", "BalanceByMoneyType" };
            string[] moneyTypes = { "Cash", "Card", "MobileWallet", "Coupon", "Credit", "BankTransfer", "Other" };
            foreach (JToken counter in request["FiscalDayCounters"] ?? new JArray())
            {
                int type = (int)counter["counterType"];
                Add(counters, types[type] + "|" + (string)counter["currencyCode"] + "|" + (type == 6 ? moneyTypes.ElementAtOrDefault((int)counter["moneyType"]) ?? "Unknown"
                    : ((decimal)counter["taxPercent"]).ToString("0.00", CultureInfo.InvariantCulture)), decimal.Round((decimal)counter["value"], 2));
            }
            bool same = counters.Count == device.Counters.Count && counters.All(c => device.Counters.ContainsKey(c.Key) && device.Counters[c.Key] == c.Value)
                && ((int?)request["ReceiptCounter"] ?? device.ReceiptCounter) == device.ReceiptCounter;
            device.DayStatus = same ? 1 : 4;
            device.ClosingError = same ? null : "CountersMismatch";
            device.DayClosed = same ? DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") : null;
            return new { OperationID = operation };
        }
    }
}
