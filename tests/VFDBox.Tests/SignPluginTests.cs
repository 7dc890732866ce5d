using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using GatewayStub;
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using Torvemex.VFDProcess.Managers;
using Xunit;
using Sign = Torvemex.Client.SignProcess.Sign;

namespace VFDBox.Tests
{
    /// <summary>
    /// Starts the gateway stand-in on a free loopback port and points the settings file's
    /// ServerHost at it; puts the file back afterwards.
    /// </summary>
    public class GatewayFixture : IDisposable
    {
        public readonly GatewayServer Server;
        readonly string settings = Path.Combine(Path.GetDirectoryName(typeof(Config).Assembly.Location), Config.AssemblyName + ".settings");
        readonly string original;

        public GatewayFixture()
        {
            Server = new GatewayServer(FreePort());
            original = File.Exists(settings) ? File.ReadAllText(settings) : null;
            SetHost("http://127.0.0.1:" + Server.Port);
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void SetHost(string host)
        {
            string text = string.Join("\n", (original ?? "").Split('\n').Where(l => !l.StartsWith("ServerHost="))) + "\n";
            File.WriteAllText(settings + ".tmp", "ServerHost=" + host + "\n" + text);
            File.Copy(settings + ".tmp", settings, true);
            File.Delete(settings + ".tmp");
        }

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
        readonly Config config = new Config();
        static readonly string Valid = DateTime.Now.AddDays(30).ToString("yyMMddHHmmss");

        public SignPluginTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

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

        static SignRequestParams Request(string expiry, string authKey = "KEY")
        {
            return new SignRequestParams() { ServiceId = "SVC1", Certificate = "CERT", PublicKey = "PUB", AuthKey = authKey, ClientID = "CLIENT7", LicenseExpiryDate = expiry };
        }

        SignInvoiceMessageResponse SignInvoice(CapturedData data, SignRequestParams request)
        {
            List<LogData> logs;
            return new Sign(config.VFDSignProcessorName).GetSignature(data, request, new ProxyProperties(), false, false, out logs);
        }

        [Fact]
        public void B2CInvoiceGetsIrnAndQrWithoutTheGateway()
        {
            SignInvoiceMessageResponse res = SignInvoice(Invoice(null), Request(config.TrialExpiryDate));
            Assert.Equal(0, res.ResponseCode);
            Assert.Equal("INV100-SVC1-20261218", res.UniqueReceiptNumber);
            Assert.Equal(0, res.IsUploaded);
            Assert.Contains("\"irn\":\"INV100-SVC1-20261218.", Encoding.UTF8.GetString(Convert.FromBase64String(res.QrURL)));
        }

        [Fact]
        public void IrnErrorFromTheNativeLibraryStopsSigning()
        {
            SignRequestParams request = Request(config.TrialExpiryDate);
            request.ServiceId = null;
            SignInvoiceMessageResponse res = SignInvoice(Invoice(null), request);
            Assert.Equal(1001, res.ResponseCode);
            Assert.StartsWith("Failed to generate IRN", res.ErrMessage);
        }

        [Fact]
        public void B2BInvoiceStopsAtTheTrialCheckAndIsSignedBehindIt()
        {
            Assert.Equal((long)KeyMgmError.UNKNOWN, SignInvoice(Invoice("87654321-0001"), Request(config.TrialExpiryDate)).ResponseCode);
            Assert.Equal((long)KeyMgmError.LICENSE_EXPIRED, SignInvoice(Invoice("87654321-0001"), Request(DateTime.Now.AddDays(-1).ToString("yyMMddHHmmss"))).ResponseCode);

            SignInvoiceMessageResponse res = SignInvoice(Invoice("87654321-0001"), Request(Valid));
            Assert.Equal(0, res.ResponseCode);
            Assert.Equal(1, res.IsUploaded);
            Assert.Equal("INV100-SVC1-20261218", res.UniqueReceiptNumber);
            Assert.Equal(1, res.ReceiptStatus);
        }

        [Fact]
        public void OfflineReceiptWithAnotherInvoicesIrnIsFlaggedForStatusUpdate()
        {
            Assert.Equal(0, SignInvoice(Invoice("87654321-0001"), Request(Valid)).ResponseCode);
            CapturedData other = Invoice(null);
            other.InvoiceNumber = "INV300";
            List<LogData> logs;
            SignInvoiceMessageResponse res = new Sign(config.VFDSignProcessorName).AuthoriseOfflineSignedReceipt(other, Request(Valid), new OfflineSignProperties() { Hash = "INV100-SVC1-20261218", QRC = "QR" }, new ProxyProperties(), out logs);
            Assert.Equal(1009, res.ResponseCode);
            Assert.True(res.IsReceiptStatusRequiredToBeUpdated);
        }

        [Theory]
        [InlineData("", 7.5, 401)]
        [InlineData("KEY", 9.0, 1005)]
        public void GatewayRejectionKeepsItsCode(string authKey, double taxValue, long code)
        {
            SignInvoiceMessageResponse res = SignInvoice(Invoice("87654321-0001", (decimal)taxValue), Request(Valid, authKey));
            Assert.Equal(code, res.ResponseCode);
            Assert.Equal(0, res.Success);
        }

        [Fact]
        public void ProcessorFetchesTaxesHsCodesAndCurrencies()
        {
            VFDProcessor processor = new VFDProcessor(config.VFDProcessorName);
            List<LogData> logs;
            RequestParams request = new RequestParams() { AuthKey = "KEY", AuthToken = "TOKEN", ClientID = "CLIENT7", LicenseExpiryDate = Valid };

            TaxResponse taxes = processor.GetTaxes(request, new ProxyProperties(), out logs);
            Assert.Equal(0, taxes.ResponseCode);
            Assert.Equal(7.5m, taxes.Taxes.Single(t => t.TaxCode == "STANDARD_VAT").TaxRate);
            Assert.True(taxes.Taxes.Single(t => t.TaxCode == "STATE_SALES_TAX").IsTaxEditable);

            HSNResponse hsn = processor.GetHSN(new HSNRequestParams() { AuthKey = "KEY", ClientID = "CLIENT7", LicenseExpiryDate = Valid }, new ProxyProperties(), out logs);
            List<FIRSHSNResponse> codes = (List<FIRSHSNResponse>)hsn.AdditionalData;
            Assert.Equal(new[] { "0101.21", "8471.30", "3004.90", "1001.19" }, codes.Select(c => c.HSNCode));
            Assert.False(codes.Single(c => c.HSNCode == "3004.90").IsVatExempt);

            request.LicenseExpiryDate = config.TrialExpiryDate;
            Assert.Equal(new[] { "NGN", "USD", "EUR", "GBP" }, processor.GetCurrency(request, new ProxyProperties(), out logs).Currencies.Select(c => c.CurrencyCode));
            Assert.Equal((long)KeyMgmError.UNKNOWN, processor.GetTaxes(request, new ProxyProperties(), out logs).ResponseCode);
        }

        [Fact]
        public void ServerMessagesAreFetchedAndAcknowledged()
        {
            VFDProcessor processor = new VFDProcessor(config.VFDProcessorName);
            List<LogData> logs;
            RequestParams request = new RequestParams() { AuthToken = "TOKEN", ClientID = "CLIENT7", LicenseExpiryDate = Valid };
            VFDMessage message = processor.GetMessages(request, new ProxyProperties(), out logs).Messages.First();
            Assert.True(processor.SendMessageACK(new VFDMessageACK() { Cmdid = message.CommandId }, request, new ProxyProperties(), out logs).Result);
            Assert.DoesNotContain(processor.GetMessages(request, new ProxyProperties(), out logs).Messages, m => m.CommandId == message.CommandId);
        }

        [Fact]
        public void UpdateIsFoundAndDownloadedWithItsChecksum()
        {
            VFDProcessor processor = new VFDProcessor(config.VFDProcessorName);
            List<LogData> logs;
            long nErr;
            string folder = Path.Combine(Path.GetTempPath(), "vfdupdate" + gateway.Server.Port);
            DownloadRequestParams request = new DownloadRequestParams() { ClientVersion = "1.0.0", AuthToken = "TOKEN", AuthKey = "KEY", ClientID = "CLIENT7", BasePathToDownload = folder, LicenseExpiryDate = config.TrialExpiryDate };
            CheckUpdateResponse update = processor.CheckUpdate(request, new ProxyProperties(), out logs, out nErr);
            Assert.Equal(0, nErr);
            Assert.Equal("9.9.9", update.RemoteVersion);
            Assert.True(processor.DownloadOTAUpdate(request, new ProxyProperties(), out logs, out nErr));
            Assert.Equal(0, nErr);
            Assert.True(File.Exists(Path.Combine(folder, update.FileName)));
        }

        [Fact]
        public void HttpFailureComesBackAsTheTransportCode()
        {
            gateway.SetHost("http://127.0.0.1:" + GatewayFixture.FreePort());
            try
            {
                List<LogData> logs;
                TaxResponse taxes = new VFDProcessor(config.VFDProcessorName).GetTaxes(new RequestParams() { AuthKey = "KEY", ClientID = "CLIENT7", LicenseExpiryDate = Valid }, new ProxyProperties(), out logs);
                Assert.Equal((long)KeyMgmError.ZIMRA_SERVER_ERROR, taxes.ResponseCode);
                Assert.Null(taxes.Taxes);
            }
            finally
            {
                gateway.SetHost("http://127.0.0.1:" + gateway.Server.Port);
            }
        }

        [Fact]
        public void LicenceCallIsRefused()
        {
            VFDProcessor processor = new VFDProcessor(config.VFDProcessorName);
            RegistrationParams registration = new RegistrationParams() { VFDSerial = "SER1", LicenseKey = "ANY" };
            long nErr;
            List<LogData> logs;
            VFDLicenseValidationResponse res = processor.CheckLicenseValidity(registration, new RegistrationRequestParams() { LicenseExpiryDate = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd") }, new ProxyProperties(), out nErr, out logs);
            Assert.Equal(401, nErr);
            Assert.Null(res.ExpiryDate);
            processor.ActivateVFDLicense(registration, new RegistrationRequestParams() { LicenseExpiryDate = config.TrialExpiryDate }, new ProxyProperties(), out nErr, out logs);
            Assert.NotEqual(0, nErr);
        }

        [Fact]
        public void MissingPluginAssemblyFailsConstruction()
        {
            Assert.ThrowsAny<IOException>(() => new Sign("NoSuchSignPlugin"));
            Assert.ThrowsAny<IOException>(() => new VFDProcessor("NoSuchProcessorPlugin"));
        }
    }
}
