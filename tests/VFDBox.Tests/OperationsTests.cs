using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GatewayStub;
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.VFDOperationManager;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using VFD.DBManager;
using Newtonsoft.Json;
using VFD.GlobalCommon;
using Xunit;
using Global = Torvemex.VFDBox.Common.Global;

namespace VFDBox.Tests
{
    /// <summary>
    /// The product's settings module with a trial date a test sets, for the runs behind the
    /// trial check; loaded as VFDBox.Tests.ConfigMain while Config.AssemblyName names this
    /// assembly.
    /// </summary>
    public class ConfigMain : Torvemex.VFDBox.Core.CommonConfiguration.ConfigMain, IConfig
    {
        public static string Expiry = string.Empty;
        public static string Processor;
        public new string TrialExpiryDate { get { return Expiry; } }
        public new string VFDProcessorName { get { return Processor ?? base.VFDProcessorName; } }
    }

    /// <summary>
    /// VfdOperations and ZReportProcessing as the service and the admin UI call them, against the
    /// stand-in server and the data layer.
    /// </summary>
    public class OperationsTests : IClassFixture<GatewayFixture>, IDisposable
    {
        const string Tin = "12345678-0001";
        static readonly string Processor = DateTime.Now.AddDays(30).ToString("yyMMddHHmmss");
        static readonly string Vendor = DateTime.Now.AddDays(30).ToString("yyyy-MM-dd");
        readonly GatewayFixture gateway;
        readonly string folder = Path.Combine(Path.GetTempPath(), "vfdops-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The common and the business database in a folder of the test's own.
        /// </summary>
        public OperationsTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
            GlobalDBManager.DataWrappers.Add(new DataWrapper() { TIN = null, DataAccessWrapper = new DataManager(Path.Combine(folder, "DriverADACore.db"), "pw") });
            GlobalDBManager.DataWrappers.Add(new DataWrapper() { TIN = Tin, DataAccessWrapper = new DataManager(Path.Combine(folder, Tin, "DriverADACore.db"), "pw") });
        }

        public void Dispose()
        {
            UseTrialDate(null);
            GlobalDBManager.ReleaseDataManager(null);
            GlobalDBManager.ReleaseDataManager(Tin);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A trial date for the configuration VfdOperations reads, and for the objects build
        /// makes meanwhile; null puts the product's module back.
        /// </summary>
        static T UseTrialDate<T>(string expiry, Func<T> build)
        {
            string product = Config.AssemblyName;
            if (expiry != null)
                Config.AssemblyName = typeof(ConfigMain).Assembly.GetName().Name;
            ConfigMain.Expiry = expiry ?? string.Empty;
            try
            {
                VfdOperations.objConfig = new Config();
                return build();
            }
            finally
            {
                Config.AssemblyName = product;
            }
        }

        static void UseTrialDate(string expiry)
        {
            UseTrialDate(expiry, () => 0);
        }

        [Fact]
        public void ConnectivityStopsAtTheTrialCheckAndPassesBehindIt()
        {
            int nError;
            Assert.False(VfdOperations.TestConnectivity(out nError));
            Assert.Equal((int)CustomExceptionCode.iUnableToCommunicateWithLicenseKE, nError);

            UseTrialDate(Vendor);
            Assert.True(VfdOperations.TestConnectivity(out nError));
            Assert.Equal(0, nError);
        }

        [Fact]
        public void OperationClassIsTheOneTheSettingsName()
        {
            Assert.IsType<XRAOperations>(VfdOperations.GetOperationClass());
        }

        /// <summary>
        /// The device record the jobs run for, registered with the stand-in's key, and the
        /// installed version they send.
        /// </summary>
        static VFDMaster Device(string authToken = "TOKEN")
        {
            long nErr;
            int nError;
            VFDMaster vfd = new VFDMaster() { BusinessTIN = Tin, BusinessName = "Shop Ltd", VFDSerial = "SER1", ClientId = "CLIENT7", RegID = "REG1", AuthToken = authToken, ServerKey = GatewayServer.DeviceServerKey, Status = 2, ActivatedOn = "2026-12-01 10:00:00" };
            new ManageVFDMaster().InsertVFDMaster(vfd);
            new ManageDownloadManager().AddVersionInfo(new DownloadManager() { Version = "1.0.0", Status = 2, IsActive = 1 }, out nError);
            return new ManageVFDMaster().GetVFDDetails(Tin, out nErr);
        }

        [Fact]
        public void CurrencyRatesAreStored()
        {
            long nErr;
            Assert.True(VfdOperations.GetCurrencyRates(Device(), "", "", "", 0, out nErr));
            Assert.Equal(4, GlobalDBManager.GetdataAccessWrapperForCommon().ExecuteQueryWrapper("SELECT CurrencyCode FROM CurrencyMaster WHERE IBC = 0").Rows.Count);
        }

        [Fact]
        public void ReferenceDataStopsAtTheTrialCheckAndIsStoredBehindIt()
        {
            VFDMaster vfd = Device();
            long nTax, nHsn, nQr, nJtb;
            Assert.False(VfdOperations.UpdateTaxes(vfd, "", "", "", 0, out nTax));
            Assert.False(VfdOperations.GetOfflineQRCode(vfd, "", "", "", 0, out nQr));
            Assert.Equal((long)KeyMgmError.UNKNOWN, nTax);
            Assert.Equal((long)KeyMgmError.UNKNOWN, nQr);

            UseTrialDate(Processor);
            new ManageDriverMetaCommon().UpdateHSDate("20260101000000");
            Assert.True(VfdOperations.UpdateTaxes(vfd, "", "", "", 0, out nTax), "taxes " + nTax);
            Assert.True(VfdOperations.UpdateHSCodes(vfd, "", "", "", 0, out nHsn), "hs " + nHsn);
            Assert.True(VfdOperations.GetOfflineQRCode(vfd, "", "", "", 0, out nQr), "qr " + nQr);
            Assert.True(VfdOperations.GetJTBTIN(vfd, new ProxyProperties(), 0, out nJtb), "jtb " + nJtb);
            Assert.Equal(7.5m, new ManageTaxTypeMaster().GetTaxDetails("STANDARD_VAT", out nTax).TaxRate);
            Assert.True(new ManageHSNMaster().GetHsIdbyHsCode("8471.30") > 0);
            int nCount;
            Assert.Equal(5, new ManageQRCodes().CountAvailableQR(Tin, out nCount));
            Assert.Equal("00000007-0001", VfdOperations.JTBTIN);
        }

        [Fact]
        public void SessionRefusedByTheServerIsCleared()
        {
            UseTrialDate(Processor);
            long nErr;
            Assert.False(VfdOperations.UpdateTaxes(Device(""), "", "", "", 0, out nErr));
            Assert.Equal(401, nErr);
            Assert.True(string.IsNullOrEmpty(new ManageVFDMaster().GetVFDDetails(Tin, out nErr).AuthToken));
        }

        [Fact]
        public void PluItemsFromTheVendorServerAreStored()
        {
            VFDMaster vfd = Device();
            UseTrialDate(Processor);
            new ManageDriverMetaCommon().UpdateHSDate("20260101000000");
            long nErr;
            VfdOperations.UpdateHSCodes(vfd, "", "", "", 0, out nErr);
            VfdOperations ops = new VfdOperations();
            Assert.Empty(ops.GetListToInsertPLU(Tin));

            UseTrialDate(Vendor);
            List<PLUMaster> items = ops.GetListToInsertPLU(Tin);
            Assert.Equal(new[] { "P001", "P002" }, items.Select(i => i.ItemCode));
            Assert.Equal("NOS", items[1].UnitOfMeasurement);
            Assert.All(items, i => Assert.True(ops.AddItemsinPLU(i, Tin)));
            int total;
            Assert.Equal(2, ops.GetItemList(Tin, 0, 10, out total).Count);
            Assert.Equal("P002", Assert.Single(ops.GetItemList(Tin, 0, 10, out total, ops.GetPLUFIlterString("medic"))).ItemCode);
            Assert.Empty(ops.GetItemList(Tin, 0, 10, out total, ops.GetPLUFIlterString("o'neil")));
        }

        [Theory]
        [InlineData("AUTHCHG", "RESET_AUTHENTICATION", "NEW_AUTH_TOKEN_CHANGED")]
        [InlineData("RSTTAX", "VAT_CHANGE_REQUIRED", "NEW_AUTH_TOKEN_CHANGED")]
        public void ServerCommandIsStoredActedOnAndAcknowledged(string type, string key, string value)
        {
            VFDMaster vfd = Device();
            UseTrialDate(Processor);
            gateway.Server.AddMessage(new { CommandId = "CMD9", Command = "", CommandType = type, MsgToken = "TOKEN9", Status = 6600, IsProcessingRequiredAtClient = true });
            bool received;
            VfdOperations.ProcessServerCommandMessage(vfd, new ProxyProperties(), "1.0.0", 0, out received);
            Assert.True(received);
            long nErr;
            Assert.Equal((int)CommandStatus.ACK_SENT, new ManageServerCommands().GetCommandDetails(Tin, "CMD9", out nErr).Status);
            Assert.Equal(value, new ManageVFDMaster().GetValuesOfBuisnessTIN(Tin, key));
            Assert.False(gateway.Server.HasMessage("CMD9"));
        }

        [Fact]
        public void TaxRatesCommandStoresItsTaxes()
        {
            VFDMaster vfd = Device();
            UseTrialDate(Processor);
            gateway.Server.AddMessage(new { CommandId = "CMD8", Command = "{\"rates\":[{\"id\":1,\"taxCode\":\"VAT\",\"taxRate\":7.5}]}", CommandType = "RTXTYP", MsgToken = "TOKEN8", Status = 6600, IsProcessingRequiredAtClient = true });
            bool received;
            VfdOperations.ProcessServerCommandMessage(vfd, new ProxyProperties(), "1.0.0", 0, out received);
            long nErr;
            Assert.Equal("VAT", new ManageTaxTypeMaster().GetTaxDetails("VAT", out nErr).Name);
            Assert.Equal(-556, new ManageServerCommands().GetCommandDetails(Tin, "CMD8", out nErr).ErrorCode);
        }

        static CapturedData Sale(string number)
        {
            return new CapturedData() { InvoiceNumber = number, InvoiceDate = new DateTime(2026, 12, 18), VendorTIN = Tin, Currency = "NGN", SubTotal = 100m, Total = 107.5m, ReceiptType = ReceiptIdentifier.INVOICE,
                Customer = new customer() { Name = "Buyer Ltd", TIN = "87654321-0001" },
                InvoiceItems = new[] { new InvoiceItemData() { ItemDesc = "Laptop", ItemQuantity = 1, Amount = 100m, HSN = "8471.30" } },
                Taxes = new[] { new TaxData() { TaxCode = "STANDARD_VAT", TaxPercent = 7.5m, TaxNet = 100m, TaxValue = 7.5m } } };
        }

        /// <summary>
        /// Uploads an offline-signed receipt stored for the device, as the service does, with the
        /// IRN it was signed with offline.
        /// </summary>
        bool Upload(VFDMaster vfd, string number, string irn, string expiry, out long nErr)
        {
            new ManageInvoiceDataMaster().InsertInvoiceDetails(new InvoiceSignData() { InvoiceNumber = number, RectType = 1, Hash = irn, QRCString = "QR", SignObj = JsonConvert.SerializeObject(Sale(number)) }, Tin, out nErr);
            InvoiceSignData receipt = new ManageInvoiceDataMaster().GetInvoiceDetails(number, Tin, out nErr);
            SignRequestParams request = new SignRequestParams() { ServiceId = "SVC1", Certificate = "CERT", PublicKey = "PUB", AuthKey = "KEY", ClientID = "CLIENT7", LicenseExpiryDate = expiry };
            bool stop, toUI;
            string message;
            return new VfdOperations().UploadLocalAuthorisedReceipts(VfdOperations.GetOperationClass(), receipt, vfd, request, new OperationOutputParams(), new ProxyProperties(), 0, out stop, out toUI, out message, out nErr);
        }

        [Fact]
        public void OfflineReceiptUploadStopsAtTheTrialCheckAndReachesTheServerBehindIt()
        {
            VFDMaster vfd = Device();
            long nErr;
            Assert.False(Upload(vfd, "INV200", "INV200-SVC1-20261218", string.Empty, out nErr));
            Assert.Equal((long)KeyMgmError.UNKNOWN, nErr);

            // authorised by the server; the FIRS line (XRAOperations) records no reply
            Assert.False(Upload(vfd, "INV201", "INV201-SVC1-20261218", Processor, out nErr));
            Assert.Equal(0, nErr);
            // a receipt offline-signed with another receipt's IRN: the server's refusal is stored
            Assert.False(Upload(vfd, "INV202", "INV201-SVC1-20261218", Processor, out nErr));
            Assert.Equal(1009, new ManageInvoiceDataMaster().GetInvoiceDetails("INV202", Tin, out nErr).ResponseCode);
        }

        [Fact]
        public void ZimraDeviceJobsNeedTheCertificateAndEndAtTheFirsProcessor()
        {
            Device();
            string message, reply;
            int frequency;
            Assert.False(VfdOperations.ZimraGetPingResponse(Tin, 7, "Server", "v1", "SER1", "", "", "", out message, out reply, out frequency));
            Assert.Contains("Certificate details", message);

            long nErr;
            new ManageDriverMetaBase().SetValuesForDriverMeta(Tin, Global.CertificateKeyName, "CERT", out nErr);
            new ManageDriverMetaBase().SetValuesForDriverMeta(Tin, Global.PrivateKeyKeyName, "KEY", out nErr);
            Assert.False(VfdOperations.ZimraGetPingResponse(Tin, 7, "Server", "v1", "SER1", "", "", "", out message, out reply, out frequency));
            Assert.Equal(Global.GetValueofError(-6002), message);
            Assert.False(VfdOperations.ZimraUploadOfflineInvoicesInBatch(Tin, 7, "Server", "v1", 1, "20261218", 10, "", "", "", out message));
        }

        [Fact]
        public void LicenceCheckStopsAtTheTrialCheckAndIsRefusedBehindIt()
        {
            long status;
            string message;
            Assert.False(new VfdOperations().ValidateLicense(Tin, "REG1", "SER1", new ProxyProperties(), "", "", false, null, true, out status, out message, false));
            Assert.Equal((long)CustomExceptionCode.iUnableToCommunicateWithLicenseKE, status);
            UseTrialDate(Vendor);
            Assert.False(new VfdOperations().ValidateLicense(Tin, "REG1", "SER1", new ProxyProperties(), "", "", false, null, true, out status, out message, false));
            Assert.Equal(401, status);
        }

        [Fact]
        public void UnreachableServerAndMissingPlugInAreReported()
        {
            VFDMaster vfd = Device();
            UseTrialDate(Processor);
            long nErr;
            gateway.SetHost("http://127.0.0.1:" + GatewayFixture.FreePort());
            try
            {
                Assert.False(VfdOperations.UpdateTaxes(vfd, "", "", "", 0, out nErr));
                Assert.NotEqual(0, nErr);
                Assert.NotEqual(401, nErr);
            }
            finally
            {
                gateway.SetHost("http://127.0.0.1:" + gateway.Server.Port);
            }
            ConfigMain.Processor = "NoSuchProcessor";
            try
            {
                UseTrialDate(Processor);
                Assert.False(VfdOperations.UpdateTaxes(vfd, "", "", "", 0, out nErr));
                Assert.Equal(-1000000, nErr);
            }
            finally
            {
                ConfigMain.Processor = null;
            }
        }

        [Fact]
        public void UpdateIsFoundAndDownloaded()
        {
            VFDMaster vfd = Device();
            VfdOperations ops = new VfdOperations();
            long nErr;
            string message, version;
            OperationInputParams input = new OperationInputParams() { AccessKey = "KEY", ClientId = "CLIENT7", ProxyAddress = "", ProxyUserName = "", ProxyPasscode = "" };
            Assert.True(ops.CheckIfUpdateAvailable(vfd, input, out nErr, out message, out version, true), nErr + " " + message);
            Assert.Equal("9.9.9", version);
            ops.DownloadNewVersion(vfd, input);
            int nError;
            Assert.Equal((int)DownloadStatus.DOWNLOADED, new ManageDownloadManager().GetVersionDetailsByVersion("9.9.9", out nError).Status);
        }

        [Fact]
        public void ZReportIsStoredStopsAtTheTrialCheckAndIsSentBehindIt()
        {
            Device();
            long nErr;
            new ManageDriverMetaBase().SetValuesForDriverMeta(Tin, "ZNo", "4", out nErr);
            new ManageDriverMetaBase().SetValuesForDriverMeta(Tin, "LastZReportedGross", "1000", out nErr);
            SignRequestJson sale = new SignRequestJson() { ejreq = new EjRequest() { receipt = new Receipt() { date = "20261218100000", total = new Total() { grandtotalbase = 107.5m, rate = 1, tax1 = new Tax1() { value = 7.5m, net = 100m }, tax2 = new Tax2(), tax3 = new Tax3(), tax4 = new Tax4(), tax5 = new Tax5(), tax6 = new Tax6(), tax7 = new Tax7(), tax8 = new Tax8() } } } };
            new ManageInvoiceDataMaster().InsertInvoiceDetails(new InvoiceSignData() { InvoiceNumber = "INV1", ZNumber = 4, RectType = 1, SignObj = JsonConvert.SerializeObject(sale) }, Tin, out nErr);
            Assert.False(new ZReportProcessing().ZReportOpertion(Tin));
            ZReportDetails z = new ManageZReportDetails().GetZReport(Tin, 4, true);
            Assert.Equal(107.5m, z.DailyTotalAmount);
            Assert.Equal(1107.5m, z.Gross);
            Assert.Equal(7.5m, z.Tax1);
            Assert.Equal(-1, z.ResponseCode);

            Assert.True(UseTrialDate(Vendor, () => new ZReportProcessing()).SendPendingZReports(Tin, 4));
            z = new ManageZReportDetails().GetZReport(Tin, 4, true);
            Assert.Equal(0, z.ResponseCode);
            Assert.Equal(64, z.Checksum.Length);
        }
    }
}
