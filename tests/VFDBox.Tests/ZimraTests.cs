/*
 * Drives the Zimra fiscal line end to end through the VFDProcessor and Sign facades, against the
 * server that GatewayFixture runs as one class fixture shared by all tests of the class. Each test
 * first registers its own device id through Register. Register adds the device to the server and
 * turns the returned certificate and private key into the ZimraRequestParameter that later calls
 * carry through Request or SignRequestParams. A fiscal day is opened with GetVFDCompositeConfig,
 * and receipts built by Receipt are signed in global-counter order, each chaining the previous
 * hash. SendCloseDayCommand then closes the day against the server's counters, and other tests
 * cover refusals, offline signing and licence activation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.VFDOperationManager;
using VFD.DBManager;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using Torvemex.VFDProcess.Managers;
using Xunit;
using Sign = Torvemex.Client.SignProcess.Sign;
using VFDProcessor = Torvemex.VFDProcess.Managers.VFDProcessor;
using SignInvoiceMessageResponse = Torvemex.SignProcess.Core.SignInvoiceMessageResponse;
using CapturedData = Torvemex.SignProcess.Core.CapturedData;
using Global = Torvemex.VFDBox.Common.Global;

namespace VFDBox.Tests
{
    /// <summary>
    /// The test classes that point the settings file's ServerHost at their stand-in server run one
    /// after the other.
    /// </summary>
    [CollectionDefinition("Gateway")]
    public class GatewayCollection { }

    /// <summary>
    /// The ZIMRA line: the plug-ins the [ZIMRA] settings name, through the Torvemex facades, the native
    /// zimraWrapper stand-in and the stand-in fiscal server.
    /// </summary>
    [Collection("Gateway")]
    public class ZimraTests : IClassFixture<GatewayFixture>
    {
        /// <summary>
        /// Names the plug-in line for both VFDProcessor and Sign.
        /// </summary>
        const string Line = "Torvemex.Client.VFD.Zimra";
        readonly GatewayFixture gateway;
        /// <summary>
        /// xUnit builds a new test class instance per test, so each test gets its own processor
        /// while gateway is shared.
        /// </summary>
        readonly VFDProcessor processor = new VFDProcessor(Line);
        /// <summary>
        /// Overwritten by the out parameter of each facade call; no test reads it.
        /// </summary>
        List<LogData> logs;

        public ZimraTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
        }

        /// <summary>
        /// Registers a provisioned device; the parameters its later requests carry.
        /// </summary>
        ZimraRequestParameter Register(int deviceId)
        {
            // Each test uses its own device id (321, 322, 323), so tests sharing the server do not
            // share fiscal days or receipt counters.
            gateway.Server.AddZimraDevice(deviceId, "SN-" + deviceId, "12345678", "Sample Retailer", "2000123456", "220012345");
            // The serial and licence key match the values just added to the server.
            RegistrationParams reg = new RegistrationParams() { MerchantTIN = "2000123456", VFDSerial = "SN-" + deviceId, LicenseKey = "12345678" };
            reg.AddtionalRequestParamerters = new ZimraRequestParameter() { DeviceId = deviceId };
            VFDRegistrationResponse res = processor.RegisterClient(reg, new RegistrationRequestParams(), new ProxyProperties(), out logs);
            // The error message becomes the assertion's failure text.
            Assert.True(res.Result, res.ErrMessage);
            ZimraRegisterClient registered = (ZimraRegisterClient)res.AdditionalData;
            // The certificate and key returned by registration are what later requests present;
            // the QR base URL is the prefix the first test checks.
            return new ZimraRequestParameter() { DeviceId = deviceId, DeviceSerial = "SN-" + deviceId, Certificate = registered.Certificate, PrivateKey = registered.PrivateKey, QRUrl = "https://fdms.zimra.example" };
        }

        static RequestParams Request(ZimraRequestParameter device)
        {
            return new RequestParams() { AddtionalRequestParamerters = device };
        }

        static CapturedData Receipt(long gc, string previousHash, decimal net, short mode)
        {
            // Every amount derives from net at the 15.5% rate: for net 100 the tax is 15.5 and
            // both Total and the single payment are 115.5. Mode selects the payment kind, and gc
            // with previousHash place the receipt in the day's chain.
            return new CapturedData()
            {
                ReceiptType = ReceiptIdentifier.INVOICE, InvoiceNumber = "INV" + gc, InvoiceDate = new DateTime(2026, 12, 18, 10, 0, 0), Currency = "ZWG", GC = gc, PreviousReceiptHash = previousHash,
                Total = net * 1.155m, Taxes = new[] { new TaxData() { TaxID = "1", TaxName = "VAT", TaxPercent = 15.5m, TaxNetWR = net, TaxNet = net, TaxValue = net * 0.155m } },
                PaymentDetails = new List<PaymentDetails>() { new PaymentDetails() { Mode = mode, Amount = net * 1.155m } }
            };
        }

        SignInvoiceMessageResponse SignReceipt(ZimraRequestParameter device, CapturedData receipt)
        {
            return new Sign(Line).GetSignature(receipt, new SignRequestParams() { AddtionalRequestParamerters = device }, new ProxyProperties(), false, false, out logs);
        }

        [Fact]
        public void RegisteredDeviceOpensADaySignsReceiptsAndClosesItWithItsCounters()
        {
            ZimraRequestParameter device = Register(321);
            Assert.StartsWith("-----BEGIN CERTIFICATE-----", device.Certificate);
            Assert.Contains("PRIVATE KEY", device.PrivateKey);

            // Opening the day: the composite response carries the new day's number, its status and
            // the configured taxes.
            VFDCompositeConfigResponse open = processor.GetVFDCompositeConfig(Request(device), new ProxyProperties(), out logs);
            ZimraConfigResponse day = (ZimraConfigResponse)open.ResponseData;
            Assert.Equal(0, open.ResponseCode);
            Assert.Equal("1", day.OpenDayData.FiscalDayNo);
            Assert.Equal((int)ZimraCurrentDayStatus.OPEN, day.StatusData.FiscalDayStatus);
            Assert.Equal(15.5m, day.ConfigData.ApplicableTaxes[0].TaxPercent);

            // The day's first receipt has global counter 1 and no previous hash; it is expected to
            // be uploaded at once.
            SignInvoiceMessageResponse first = SignReceipt(device, Receipt(1, null, 100m, 0));
            Assert.Equal(0, first.ResponseCode);
            Assert.Equal(1, first.IsUploaded);
            Assert.Equal(44, first.Hash.Length);
            // The QR URL must start with the base URL plus a fixed string and carry exactly 16
            // more characters after it.
            Assert.StartsWith("https://fdms.zimra.example/0000000321181220260000000001", first.QrURL);
            Assert.Equal(16, first.QrURL.Length - "https://fdms.zimra.example/0000000321181220260000000001".Length);
            // The second receipt chains to the first one's hash; the server is expected to give it
            // receipt id 1002.
            SignInvoiceMessageResponse second = SignReceipt(device, Receipt(2, first.Hash, 200m, 1));
            Assert.Equal(0, second.ResponseCode);
            Assert.Equal("1002", second.ReceiptId);

            // Closing sends the day's receipts again, rebuilt with the same counters and amounts,
            // so the client's totals match what the server counted.
            VFDCloseDayResponse close = processor.SendCloseDayCommand(new List<CapturedData>() { Receipt(1, null, 100m, 0), Receipt(2, first.Hash, 200m, 1) }, Request(device), new ProxyProperties(), out logs);
            Assert.Equal(0, close.ResponseCode);
            ZimraStatusResponseData status = (ZimraStatusResponseData)processor.GetVFDStatus(Request(device), new ProxyProperties(), out logs).ResponseData;
            Assert.Equal((int)ZimraCurrentDayStatus.CLOSED, status.FiscalDayStatus);
            Assert.Equal("2", status.LastReceiptGlobalNo);
            // SaleByTax sums both totals: 115.5 + 231 = 346.5. The Card counter holds only the
            // second receipt, the one paid with mode 1: 200 × 1.155 = 231.
            Assert.Equal(346.5m, (decimal)status.FiscalDayCounters.Single(c => c.FiscalCounterType == "SaleByTax").FiscalCounterValue);
            Assert.Equal(231m, (decimal)status.FiscalDayCounters.Single(c => c.FiscalCounterMoneyType == "Card").FiscalCounterValue);

            Assert.Equal(5, ((ZimraPingResponse)processor.Ping(Request(device), new ProxyProperties(), out logs).ResponseData).ReportingFrequency);
            // Renewal returns a different certificate, but device keeps the old one, so the next
            // ping is expected to fail with ZIMRA_SERVER_ERROR.
            VFDIssueCertificateResponse renewed = processor.IssueCertificate(Request(device), new ProxyProperties(), out logs);
            ZimraIssueCertificateResponse certificate = (ZimraIssueCertificateResponse)renewed.ResponseData;
            Assert.NotEqual(device.Certificate, certificate.Certificate);
            Assert.Equal((long)KeyMgmError.ZIMRA_SERVER_ERROR, processor.Ping(Request(device), new ProxyProperties(), out logs).ResponseCode);
        }

        [Fact]
        public void ServerRefusesBrokenChainsClosedDaysAndCountersThatDoNotMatch()
        {
            ZimraRequestParameter device = Register(322);
            // Signing before any day is opened is expected to be refused with RCPT01.
            Assert.Contains("RCPT01", SignReceipt(device, Receipt(1, null, 100m, 0)).ErrMessage);
            // The first call opens the day; opening it again while it is open is expected to give
            // FISC01.
            processor.GetVFDCompositeConfig(Request(device), new ProxyProperties(), out logs);
            Assert.Contains("FISC01", processor.GetVFDCompositeConfig(Request(device), new ProxyProperties(), out logs).ErrMessage);
            // Net 2000002 gives a total of 2000002 × 1.155 = 2310002.31.
            SignInvoiceMessageResponse first = SignReceipt(device, Receipt(1, null, 2000002m, 0));
            // Counter 2 with a hash that is not the first receipt's is expected to be refused with
            // RCPT03.
            Assert.Contains("RCPT03", SignReceipt(device, Receipt(2, "another hash", 100m, 0)).ErrMessage);
            // Counter 3 skips 2, even with the right previous hash, and is expected to fail with
            // RCPT02.
            Assert.Contains("RCPT02", SignReceipt(device, Receipt(3, first.Hash, 100m, 0)).ErrMessage);
            // The open day's counters keep their cents in the millions.
            ZimraStatusResponseData open = (ZimraStatusResponseData)processor.GetVFDStatus(Request(device), new ProxyProperties(), out logs).ResponseData;
            // Only the first receipt is counted, since both later ones were refused.
            Assert.Equal(2310002.31m, open.FiscalDayCounters.Single(c => c.FiscalCounterType == "SaleByTax").FiscalCounterValue);

            // The close sends one receipt of net 90, whose total of 103.95 does not match the
            // server's counters, so the close is expected to fail with CountersMismatch.
            VFDCloseDayResponse close = processor.SendCloseDayCommand(new List<CapturedData>() { Receipt(1, null, 90m, 0) }, Request(device), new ProxyProperties(), out logs);
            Assert.Equal((long)VFDProcessorError.FISCAL_DAY_CLOSED_FAILED, close.ResponseCode);
            Assert.Equal("CountersMismatch", close.ErrMessage);

            // A certificate with no real content between its PEM markers is expected to make the
            // server refuse the device with DEV05.
            device.Certificate = "-----BEGIN CERTIFICATE-----\nforged\n-----END CERTIFICATE-----\n";
            Assert.Contains("DEV05", processor.GetVFDStatus(Request(device), new ProxyProperties(), out logs).ErrMessage);
        }

        [Fact]
        public void ReceiptIsSignedOfflineWhenTheServerIsDownAndTheLicenceActivationIsRefused()
        {
            ZimraRequestParameter device = Register(323);
            // The day is opened while the server is still reachable.
            processor.GetVFDCompositeConfig(Request(device), new ProxyProperties(), out logs);
            // Points ServerHost at a free port where nothing listens, so the signing call cannot
            // reach the server; the real port is restored before any assertion, so a failure
            // cannot leave the shared fixture pointing there.
            gateway.SetHost("http://127.0.0.1:" + GatewayFixture.FreePort());
            SignInvoiceMessageResponse offline = SignReceipt(device, Receipt(1, null, 100m, 0));
            gateway.SetHost("http://127.0.0.1:" + gateway.Server.Port);
            // Signing still succeeds while the server is unreachable, with IsUploaded 0.
            Assert.Equal(0, offline.ResponseCode);
            Assert.Equal(0, offline.IsUploaded);
            // Uploading the same receipt later with the offline hash must mark it uploaded and
            // keep that hash.
            SignInvoiceMessageResponse uploaded = new Sign(Line).AuthoriseOfflineSignedReceipt(Receipt(1, null, 100m, 0), new SignRequestParams() { AddtionalRequestParamerters = device },
                new OfflineSignProperties() { Hash = offline.Hash }, new ProxyProperties(), out logs);
            Assert.Equal(1, uploaded.IsUploaded);
            Assert.Equal(offline.Hash, uploaded.Hash);

            long nErr;
            // Activation with the trial expiry date of a default Config is expected to report a
            // nonzero error through nErr.
            processor.ActivateVFDLicense(new RegistrationParams() { VFDSerial = "SN-323", LicenseKey = "KEY" }, new RegistrationRequestParams() { LicenseExpiryDate = new Torvemex.VFDBox.Core.Configuration.Config().TrialExpiryDate }, new ProxyProperties(), out nErr, out logs);
            Assert.NotEqual(0, nErr);
        }
    }
}
