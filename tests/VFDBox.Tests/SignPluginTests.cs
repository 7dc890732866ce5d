/*
 * Exercises the sign plug-ins and the processor against a local gateway server. GatewayFixture
 * binds the server to a free loopback port and rewrites the settings file's ServerHost line, so
 * every Config built afterwards sends its requests there; it restores the file on dispose. Each
 * test builds one fixed invoice and a set of request parameters, then checks the results: IRN and
 * QR, the trial and licence codes, the FIRS request body, the update download and the transport
 * error. The extern alias lets the FIRS assembly's Sign be named beside the other Sign of the same
 * namespace.
 */
extern alias firs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using GatewayStub;
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using Torvemex.VFDProcess.Managers;
using Xunit;
using firs::VFDAPIFIRSSignProcess;
using Sign = Torvemex.Client.SignProcess.Sign;
using FirsSign = firs::Torvemex.Client.SignProcess.Sign;
using Global = Torvemex.VFDProcess.Core.Global;

namespace VFDBox.Tests
{
    /// <summary>
    /// Starts the gateway stand-in on a free loopback port and points the settings file's
    /// ServerHost at it; puts the file back afterwards.
    /// </summary>
    public class GatewayFixture : IDisposable
    {
        public readonly GatewayServer Server;
        /// <summary>
        /// The settings file lives beside the Config assembly and is named after
        /// Config.AssemblyName; ServiceTests edits the same file.
        /// </summary>
        readonly string settings = Path.Combine(Path.GetDirectoryName(typeof(Config).Assembly.Location), Config.AssemblyName + ".settings");
        /// <summary>
        /// This stays null when no settings file existed, and Dispose then leaves the file that
        /// SetHost wrote.
        /// </summary>
        readonly string original;

        public GatewayFixture()
        {
            // The server is created before SetHost so its Port can go into the host URL.
            Server = new GatewayServer(FreePort());
            original = File.Exists(settings) ? File.ReadAllText(settings) : null;
            SetHost("http://127.0.0.1:" + Server.Port);
        }

        public static int FreePort()
        {
            // Port 0 makes the OS pick an unused port; the listener is stopped right away so the
            // caller can bind that number itself.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void SetHost(string host)
        {
            // The text is rebuilt from the original, never from the current file, so each call
            // replaces the previous host. For example, "A=1\nServerHost=x\nB=2" becomes
            // "ServerHost=host\nA=1\nB=2\n".
            string text = string.Join("\n", (original ?? "").Split('\n').Where(l => !l.StartsWith("ServerHost="))) + "\n";
            File.WriteAllText(settings + ".tmp", "ServerHost=" + host + "\n" + text);
            File.Copy(settings + ".tmp", settings, true);
            File.Delete(settings + ".tmp");
        }

        /// <summary>
        /// The file is restored before the server stops, so nothing later reads a host with no
        /// server behind it.
        /// </summary>
        public void Dispose()
        {
            if (original != null)
                File.WriteAllText(settings, original);
            Server.Dispose();
        }
    }

    [Collection("Gateway")]
    public class SignPluginTests : IClassFixture<GatewayFixture>
    {
        readonly GatewayFixture gateway;
        /// <summary>
        /// xUnit makes a new instance for each test after the fixture exists, so this Config reads
        /// the rewritten ServerHost.
        /// </summary>
        readonly Config config = new Config();

        public SignPluginTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

        /// <summary>
        /// One item of 100 taxed at 7.5% gives 7.5 tax and a total of 107.5. A null customerTin
        /// leaves Customer unset, which makes a B2C invoice; any TIN makes a B2B one.
        /// </summary>
        static CapturedData Invoice(string customerTin, decimal taxValue = 7.5m)
        {
            CapturedData data = new CapturedData();
            data.InvoiceNumber = "INV100";
            data.InvoiceDate = new DateTime(2026, 12, 18);
            data.VendorTIN = "12345678-0001";
            data.Currency = "NGN";
            data.InvoiceItems = new[] { new InvoiceItemData() { ItemDesc = "Laptop", ItemQuantity = 1, Amount = 100m, HSN = "8471.30" } };
            data.Taxes = new[] { new TaxData() { TaxCode = "STANDARD_VAT", TaxPercent = 7.5m, TaxNet = 100m, TaxValue = taxValue } };
            data.SubTotal = 100m;
            data.Total = 107.5m;
            if (customerTin != null)
                data.Customer = new customer() { Name = "Buyer Ltd", TIN = customerTin };
            return data;
        }

        /// <summary>
        /// The tests pass either config.TrialExpiryDate or an expiry in yyMMddHHmmss form set to
        /// yesterday.
        /// </summary>
        static SignRequestParams Request(string expiry)
        {
            return new SignRequestParams() { ServiceId = "SVC1", Certificate = "CERT", PublicKey = "PUB", AuthKey = "KEY", ClientID = "CLIENT7", LicenseExpiryDate = expiry };
        }

        SignInvoiceMessageResponse SignInvoice(CapturedData data, SignRequestParams request)
        {
            List<LogData> logs;
            // Sign picks its plug-in by the configured processor name; the logs are discarded.
            return new Sign(config.VFDSignProcessorName).GetSignature(data, request, new ProxyProperties(), false, false, out logs);
        }

        [Fact]
        public void B2CInvoiceGetsIrnAndQrWithoutTheGateway()
        {
            SignInvoiceMessageResponse res = SignInvoice(Invoice(null), Request(config.TrialExpiryDate));
            Assert.Equal(0, res.ResponseCode);
            // The IRN joins the invoice number, the service id and the invoice date as yyyyMMdd:
            // INV100, SVC1 and 20261218.
            Assert.Equal("INV100-SVC1-20261218", res.UniqueReceiptNumber);
            // IsUploaded 0 shows that the B2C signature came without a call to the gateway.
            Assert.Equal(0, res.IsUploaded);
            // QrURL is base64 JSON whose irn begins with that IRN followed by a dot.
            Assert.Contains("\"irn\":\"INV100-SVC1-20261218.", Encoding.UTF8.GetString(Convert.FromBase64String(res.QrURL)));
        }

        [Fact]
        public void IrnErrorFromTheNativeLibraryStopsSigning()
        {
            SignRequestParams request = Request(config.TrialExpiryDate);
            // With no service id the IRN cannot be built, and signing stops with code 1001.
            request.ServiceId = null;
            SignInvoiceMessageResponse res = SignInvoice(Invoice(null), request);
            Assert.Equal(1001, res.ResponseCode);
            Assert.StartsWith("Failed to generate IRN", res.ErrMessage);
        }

        [Fact]
        public void B2BInvoiceAndLookupsStopAtTheTrialCheck()
        {
            // Under the trial expiry a B2B signature returns UNKNOWN, while yesterday's expiry
            // returns LICENSE_EXPIRED instead.
            Assert.Equal((long)KeyMgmError.UNKNOWN, SignInvoice(Invoice("87654321-0001"), Request(config.TrialExpiryDate)).ResponseCode);
            Assert.Equal((long)KeyMgmError.LICENSE_EXPIRED, SignInvoice(Invoice("87654321-0001"), Request(DateTime.Now.AddDays(-1).ToString("yyMMddHHmmss"))).ResponseCode);
            List<LogData> logs;
            Assert.Equal((long)KeyMgmError.UNKNOWN, new Sign(config.VFDSignProcessorName).AuthoriseOfflineSignedReceipt(Invoice(null), Request(config.TrialExpiryDate), new OfflineSignProperties() { Hash = "INV100-SVC1-20261218", QRC = "QR" }, new ProxyProperties(), out logs).ResponseCode);

            VFDProcessor processor = new VFDProcessor(config.VFDProcessorName);
            RequestParams request = new RequestParams() { AuthKey = "KEY", AuthToken = "TOKEN", ClientID = "CLIENT7", LicenseExpiryDate = config.TrialExpiryDate };
            Assert.Equal((long)KeyMgmError.UNKNOWN, processor.GetTaxes(request, new ProxyProperties(), out logs).ResponseCode);
            Assert.Equal((long)KeyMgmError.UNKNOWN, processor.GetHSN(new HSNRequestParams() { AuthKey = "KEY", ClientID = "CLIENT7", LicenseExpiryDate = config.TrialExpiryDate }, new ProxyProperties(), out logs).ResponseCode);
            Assert.Equal((long)KeyMgmError.UNKNOWN, processor.GetMessages(request, new ProxyProperties(), out logs).ResponseCode);
            // Under the trial expiry the currency list still comes back, in the order NGN, USD,
            // EUR, GBP.
            Assert.Equal(new[] { "NGN", "USD", "EUR", "GBP" }, processor.GetCurrency(request, new ProxyProperties(), out logs).Currencies.Select(c => c.CurrencyCode));
        }

        [Fact]
        public void SignRequestBodyCarriesTheInvoiceItsReferenceAndItsTaxes()
        {
            CapturedData data = Invoice("87654321-0001");
            data.RefInvoiceDetails = new[] { new Torvemex.SignProcess.Core.ReferenceDetails() { IRN = "INV099-SVC1-20261217", IssueDate = "2026-12-17" } };
            data.Taxes = data.Taxes.Concat(new[] { new TaxData() { TaxCode = "ZERO_VAT" } }).ToArray();
            // MethodBase.Invoke writes by-ref arguments back into this array, which is why args[3]
            // is read after the call.
            object[] args = { data, Request(config.TrialExpiryDate), new List<LogData>(), 0L, false };
            SignRequestJson body = (SignRequestJson)typeof(FirsSign).GetMethod("PrepareRequestParameters", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new FirsSign(), args);
            Assert.Equal(0L, args[3]);
            // With a customer TIN the body's invoice_kind is "VAT INVOICE", and the customer TIN
            // goes to accounting_customer_party.
            Assert.Equal(new object[] { "INV100", "12345678-0001", "VAT INVOICE", "87654321-0001", "8471.30", 107.5m }, new object[] { body.receipt_number, body.vendor_tin, body.invoice_kind, body.accounting_customer_party.tin, body.items.Single().hsn_code, body.total });
            Assert.Equal("INV099-SVC1-20261217", body.reference_details.Single().irn);
            // a tax group with no net amount is not sent
            var tax = Assert.Single(body.taxes);
            Assert.Equal(new object[] { "STANDARD_VAT", 100m, 7.5m }, new object[] { tax.tax_code, tax.tax_net, tax.tax_value });
        }

        [Fact]
        public void UpdateIsFoundAndDownloadedWithItsChecksum()
        {
            VFDProcessor processor = new VFDProcessor(config.VFDProcessorName);
            List<LogData> logs;
            long nErr;
            // The port is part of the folder name, so runs with different ports do not share a
            // download folder.
            string folder = Path.Combine(Path.GetTempPath(), "vfdupdate" + gateway.Server.Port);
            // Compared as text, "9.9.0" would sort after "9.10.0"; the test expects the update to
            // be offered anyway.
            DownloadRequestParams request = new DownloadRequestParams() { ClientVersion = "9.9.0", AuthToken = "TOKEN", AuthKey = "KEY", ClientID = "CLIENT7", BasePathToDownload = folder, LicenseExpiryDate = config.TrialExpiryDate };
            CheckUpdateResponse update = processor.CheckUpdate(request, new ProxyProperties(), out logs, out nErr);
            Assert.Equal(0, nErr);
            Assert.Equal("9.10.0", update.RemoteVersion);
            Assert.True(processor.DownloadOTAUpdate(request, new ProxyProperties(), out logs, out nErr));
            Assert.Equal(0, nErr);
            Assert.True(File.Exists(Path.Combine(folder, update.FileName)));
            // A client already at the server's version has nothing to download.
            request.ClientVersion = update.RemoteVersion;
            Assert.False(processor.DownloadOTAUpdate(request, new ProxyProperties(), out logs, out nErr));
        }

        [Fact]
        public void HttpFailureComesBackAsTheTransportCode()
        {
            // A fresh free port has nothing listening on it, so the HTTP call fails at the
            // connection.
            gateway.SetHost("http://127.0.0.1:" + GatewayFixture.FreePort());
            try
            {
                List<LogData> logs;
                CurrencyResponse currencies = new VFDProcessor(config.VFDProcessorName).GetCurrency(new RequestParams() { AuthToken = "TOKEN", ClientID = "CLIENT7", LicenseExpiryDate = config.TrialExpiryDate }, new ProxyProperties(), out logs);
                // The failed connection comes back as ZIMRA_SERVER_ERROR with no currency list,
                // rather than as an exception.
                Assert.Equal((long)KeyMgmError.ZIMRA_SERVER_ERROR, currencies.ResponseCode);
                Assert.Null(currencies.Currencies);
            }
            finally
            {
                // The real port is restored in finally so the other tests of the fixture still
                // reach the server.
                gateway.SetHost("http://127.0.0.1:" + gateway.Server.Port);
            }
        }
    }
}
