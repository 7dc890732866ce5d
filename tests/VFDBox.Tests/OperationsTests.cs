/*
 * Tests VfdOperations and ZReportProcessing through their public and, where needed, non-public
 * entry points, against the GatewayFixture server and real database files in a folder each test
 * instance owns. The constructor registers a common database (TIN null) and a business database
 * under Tin. Dispose releases both. Device() inserts the device record that most tests start from.
 * Many tests assert a false return together with the exact error code it reports. Shared static
 * state is changed in places: the gateway host and VfdOperations.objConfig. Each change is put
 * back in a finally block, so later tests in the "Gateway" collection see the usual setup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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
    /// VfdOperations and ZReportProcessing as the service and the admin UI call them, against the
    /// stand-in server and the data layer.
    /// </summary>
    [Collection("Gateway")]
    public class OperationsTests : IClassFixture<GatewayFixture>, IDisposable
    {
        /// <summary>
        /// Keys the business database wrapper, the device record and every invoice, meta and PLU
        /// row these tests write.
        /// </summary>
        const string Tin = "12345678-0001";
        readonly GatewayFixture gateway;
        /// <summary>
        /// A new GUID per test instance, so parallel or leftover runs never share database files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "vfdops-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The common and the business database in a folder of the test's own.
        /// </summary>
        public OperationsTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
            // A TIN of null marks the common database, the one GetdataAccessWrapperForCommon
            // reads. The second wrapper puts the business database in a subfolder named after Tin.
            GlobalDBManager.DataWrappers.Add(new DataWrapper() { TIN = null, DataAccessWrapper = new DataManager(Path.Combine(folder, "DriverADACore.db"), "pw") });
            GlobalDBManager.DataWrappers.Add(new DataWrapper() { TIN = Tin, DataAccessWrapper = new DataManager(Path.Combine(folder, Tin, "DriverADACore.db"), "pw") });
        }

        public void Dispose()
        {
            // Releases both wrappers by the keys they were added under, then deletes the folder
            // that holds both database files.
            GlobalDBManager.ReleaseDataManager(null);
            GlobalDBManager.ReleaseDataManager(Tin);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ConnectivityStopsAtTheTrialCheck()
        {
            int nError;
            Assert.False(VfdOperations.TestConnectivity(out nError));
            Assert.Equal((int)CustomExceptionCode.iUnableToCommunicateWithLicenseKE, nError);
        }

        [Fact]
        public void OperationClassIsTheOneTheSettingsName()
        {
            Assert.IsType<XRAOperations>(VfdOperations.GetOperationClass());
        }

        /// <summary>
        /// The device record the jobs run for, registered with the stand-in's key.
        /// </summary>
        static VFDMaster Device()
        {
            long nErr;
            // ServerKey comes from GatewayServer.DeviceServerKey, so the key stored for the device
            // is the one the test server was built with.
            VFDMaster vfd = new VFDMaster() { BusinessTIN = Tin, BusinessName = "Shop Ltd", VFDSerial = "SER1", ClientId = "CLIENT7", RegID = "REG1", AuthToken = "TOKEN", ServerKey = GatewayServer.DeviceServerKey, Status = 2, ActivatedOn = "20261201100000" };
            new ManageVFDMaster().InsertVFDMaster(vfd);
            // Returns the record as the data layer reads it back, not the object just inserted.
            return new ManageVFDMaster().GetVFDDetails(Tin, out nErr);
        }

        [Fact]
        public void CurrencyRatesAreStored()
        {
            long nErr;
            Assert.True(VfdOperations.GetCurrencyRates(Device(), "", "", "", 0, out nErr));
            // The rates go to the common database, not the business one. The gateway's reply is
            // expected to yield exactly four currencies with IBC 0.
            Assert.Equal(4, GlobalDBManager.GetdataAccessWrapperForCommon().ExecuteQueryWrapper("SELECT CurrencyCode FROM CurrencyMaster WHERE IBC = 0").Rows.Count);
        }

        [Fact]
        public void ReferenceDataAndPluStopAtTheTrialCheck()
        {
            VFDMaster vfd = Device();
            long nTax, nHsn, nQr, nJtb;
            Assert.False(VfdOperations.UpdateTaxes(vfd, "", "", "", 0, out nTax));
            Assert.False(VfdOperations.UpdateHSCodes(vfd, "", "", "", 0, out nHsn));
            Assert.False(VfdOperations.GetOfflineQRCode(vfd, "", "", "", 0, out nQr));
            Assert.False(VfdOperations.GetJTBTIN(vfd, new ProxyProperties(), 0, out nJtb));
            // All four reference-data calls report the same code, KeyMgmError.UNKNOWN.
            Assert.Equal(new[] { (long)KeyMgmError.UNKNOWN, (long)KeyMgmError.UNKNOWN, (long)KeyMgmError.UNKNOWN, (long)KeyMgmError.UNKNOWN }, new[] { nTax, nHsn, nQr, nJtb });
            // A freshly created business database yields an empty list here.
            Assert.Empty(new VfdOperations().GetListToInsertPLU(Tin));
            bool received;
            VfdOperations.ProcessServerCommandMessage(vfd, new ProxyProperties(), "1.0.0", 0, out received);
            // With no command fetched, received stays false.
            Assert.False(received);

            // A clear-message command already run needs no acknowledgement: it leaves the local backlog.
            Assert.True(new ManageServerCommands().InsertServerCommands(new ServerCommands() { CommandId = "CLR1", CommandType = BCReqKeys.CLEARMESSAGE, Command = "", Status = (int)BCResKeys.BCSERVER_COMMAND_STATUS.BCSERVER_CMD_STATUS_PROCESSED }, Tin));
            // Runs the call on a worker task. The assert fails if it has not finished within 60
            // seconds, instead of letting the test hang.
            Assert.True(System.Threading.Tasks.Task.Run(() => VfdOperations.ProcessServerCommandMessage(vfd, new ProxyProperties(), "1.0.0", 0, out received)).Wait(60000));
        }

        [Fact]
        public void PluItemsAreStoredAndSearched()
        {
            VfdOperations ops = new VfdOperations();
            Assert.True(ops.AddItemsinPLU(new PLUMaster() { ItemCode = "P001", ItemName = "Laptop", HSNCode = "8471.30", UnitOfMeasurement = "NOS", Currency = "NGN", UnitPrice = 100m, IsEnabled = 1 }, Tin));
            Assert.True(ops.AddItemsinPLU(new PLUMaster() { ItemCode = "P002", ItemName = "Medicine", HSNCode = "3004.90", UnitOfMeasurement = "NOS", Currency = "NGN", UnitPrice = 5m, IsEnabled = 1 }, Tin));
            int total;
            Assert.Equal(2, ops.GetItemList(Tin, 0, 10, out total).Count);
            // The lowercase "medic" is expected to find "Medicine" and nothing else.
            Assert.Equal("P002", Assert.Single(ops.GetItemList(Tin, 0, 10, out total, ops.GetPLUFIlterString("medic"))).ItemCode);
            // A quote in the search text gives an empty result; the call must not throw.
            Assert.Empty(ops.GetItemList(Tin, 0, 10, out total, ops.GetPLUFIlterString("o'neil")));
        }

        /// <summary>
        /// Behind the trial check: VfdOperations' own handling of one fetched server command
        /// (internal, reached by reflection; its fetch and acknowledgement stop at the check).
        /// </summary>
        static bool ProcessServerCommand(ServerCommands command, out long nErr)
        {
            // The third slot stands for the out parameter. Reflection writes its result back into
            // args[2], which is read after Invoke.
            object[] args = { command, Tin, 0L };
            bool done = (bool)typeof(VfdOperations).GetMethod("ProcessServerCommand", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
            nErr = (long)args[2];
            return done;
        }

        [Theory]
        [InlineData("AUTHCHG", "RESET_AUTHENTICATION", "NEW_AUTH_TOKEN_CHANGED")]
        [InlineData("RSTTAX", "VAT_CHANGE_REQUIRED", "NEW_AUTH_TOKEN_CHANGED")]
        public void ServerCommandIsActedOn(string type, string key, string value)
        {
            Device();
            long nErr;
            // Each command type is expected to succeed with nErr 0 and to set its own key on the
            // business TIN's record. Both cases expect the same stored text.
            Assert.True(ProcessServerCommand(new ServerCommands() { CommandId = "CMD9", CommandType = type, Command = "" }, out nErr));
            Assert.Equal(0, nErr);
            Assert.Equal(value, new ManageVFDMaster().GetValuesOfBuisnessTIN(Tin, key));
        }

        [Fact]
        public void TaxRatesCommandStoresItsTaxes()
        {
            Device();
            long nErr;
            // The rates command returns true and still reports -556 in nErr. The test pins both.
            Assert.True(ProcessServerCommand(new ServerCommands() { CommandId = "CMD8", CommandType = "RTXTYP", Command = "{\"rates\":[{\"id\":1,\"taxCode\":\"VAT\",\"taxRate\":7.5}]}" }, out nErr));
            Assert.Equal(-556, nErr);
            // The VAT rate from the command JSON, 7.5, is read back from the tax table. This call
            // also overwrites nErr.
            Assert.Equal(7.5m, new ManageTaxTypeMaster().GetTaxDetails("VAT", out nErr).TaxRate);
        }

        /// <summary>
        /// An offline-signed receipt stored for the device, uploaded as the service does.
        /// </summary>
        [Fact]
        public void OfflineReceiptUploadStopsAtTheTrialCheck()
        {
            VFDMaster vfd = Device();
            // Serialized to JSON at the next step and stored as the invoice's SignObj, the form
            // the upload reads.
            CapturedData sale = new CapturedData() { InvoiceNumber = "INV200", InvoiceDate = new DateTime(2026, 12, 18), VendorTIN = Tin, Currency = "NGN", SubTotal = 100m, Total = 107.5m, ReceiptType = ReceiptIdentifier.INVOICE,
                Customer = new customer() { Name = "Buyer Ltd", TIN = "87654321-0001" },
                InvoiceItems = new[] { new InvoiceItemData() { ItemDesc = "Laptop", ItemQuantity = 1, Amount = 100m, HSN = "8471.30" } },
                Taxes = new[] { new TaxData() { TaxCode = "STANDARD_VAT", TaxPercent = 7.5m, TaxNet = 100m, TaxValue = 7.5m } } };
            long nErr;
            new ManageInvoiceDataMaster().InsertInvoiceDetails(new InvoiceSignData() { InvoiceNumber = "INV200", RectType = 1, Hash = "INV200-SVC1-20261218", QRCString = "QR", SignObj = JsonConvert.SerializeObject(sale) }, Tin, out nErr);
            // The licence expiry is taken from the loaded Config, so the request matches whatever
            // the settings file holds.
            SignRequestParams request = new SignRequestParams() { ServiceId = "SVC1", Certificate = "CERT", PublicKey = "PUB", AuthKey = "KEY", ClientID = "CLIENT7", LicenseExpiryDate = VfdOperations.objConfig.TrialExpiryDate };
            bool stop, toUI;
            string message;
            // The invoice passed in is the stored row read back, not the object inserted above.
            Assert.False(new VfdOperations().UploadLocalAuthorisedReceipts(VfdOperations.GetOperationClass(), new ManageInvoiceDataMaster().GetInvoiceDetails("INV200", Tin, out nErr), vfd, request, new OperationOutputParams(), new ProxyProperties(), 0, out stop, out toUI, out message, out nErr));
            Assert.Equal((long)KeyMgmError.UNKNOWN, nErr);
        }

        [Fact]
        public void ZimraDeviceJobsNeedTheCertificateAndEndAtTheFirsProcessor()
        {
            Device();
            string message, reply;
            int frequency;
            // With no certificate or private key stored for the TIN, the call fails before any
            // request and says so in its message.
            Assert.False(VfdOperations.ZimraGetPingResponse(Tin, 7, "Server", "v1", "SER1", "", "", "", out message, out reply, out frequency));
            Assert.Contains("Certificate details", message);

            long nErr;
            new ManageDriverMetaBase().SetValuesForDriverMeta(Tin, Global.CertificateKeyName, "CERT", out nErr);
            new ManageDriverMetaBase().SetValuesForDriverMeta(Tin, Global.PrivateKeyKeyName, "KEY", out nErr);
            Assert.False(VfdOperations.ZimraGetPingResponse(Tin, 7, "Server", "v1", "SER1", "", "", "", out message, out reply, out frequency));
            // Once both driver meta keys exist, it gets further and fails with the message for
            // error -6002.
            Assert.Equal(Global.GetValueofError(-6002), message);
            Assert.False(VfdOperations.ZimraUploadOfflineInvoicesInBatch(Tin, 7, "Server", "v1", 1, "20261218", 10, "", "", "", out message));
        }

        [Fact]
        public void LicenceCheckStopsAtTheTrialCheck()
        {
            long status;
            string message;
            // Expects the same licence-communication code that TestConnectivity reports.
            Assert.False(new VfdOperations().ValidateLicense(Tin, "REG1", "SER1", new ProxyProperties(), "", "", false, null, true, out status, out message, false));
            Assert.Equal((long)CustomExceptionCode.iUnableToCommunicateWithLicenseKE, status);
        }

        [Fact]
        public void UnreachableServerAndMissingPlugInAreReported()
        {
            VFDMaster vfd = Device();
            long nErr;
            // FreePort gives a port nothing listens on, so the currency request cannot connect and
            // nErr must be non-zero.
            gateway.SetHost("http://127.0.0.1:" + GatewayFixture.FreePort());
            try
            {
                Assert.False(VfdOperations.GetCurrencyRates(vfd, "", "", "", 0, out nErr));
                Assert.NotEqual(0, nErr);
            }
            finally
            {
                // Restores the fixture server's own port for the tests that follow.
                gateway.SetHost("http://127.0.0.1:" + gateway.Server.Port);
            }
            // The settings file sits beside the Config assembly and is named after
            // Config.AssemblyName.
            string settings = Path.Combine(Path.GetDirectoryName(typeof(Config).Assembly.Location), Config.AssemblyName + ".settings");
            string text = File.ReadAllText(settings);
            // Prepends a processor name that matches no processor. Config is rebuilt next so it
            // rereads the file.
            File.WriteAllText(settings, "VFDProcessorName=NoSuchProcessor\n" + text);
            try
            {
                VfdOperations.objConfig = new Config();
                Assert.False(VfdOperations.UpdateTaxes(vfd, "", "", "", 0, out nErr));
                // -1000000 is the code expected when the named processor cannot be loaded.
                Assert.Equal(-1000000, nErr);
            }
            finally
            {
                // Writes back the saved text and rebuilds Config. Otherwise every later test would
                // run with the unknown processor.
                File.WriteAllText(settings, text);
                VfdOperations.objConfig = new Config();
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
            // On failure the assert message shows nErr and the returned message.
            Assert.True(ops.CheckIfUpdateAvailable(vfd, input, out nErr, out message, out version, true), nErr + " " + message);
            Assert.Equal("9.10.0", version);
            Assert.True(ops.DownloadNewVersion(vfd, input));
            int nError;
            // The downloaded version is recorded as DOWNLOADED and counts as ready to install.
            Assert.Equal((int)DownloadStatus.DOWNLOADED, new ManageDownloadManager().GetVersionDetailsByVersion("9.10.0", out nError).Status);
            Assert.True(new ManageDownloadManager().IsAnyUpdateReadyToInstall());
        }

        [Fact]
        public void ZReportIsStoredAndStopsAtTheTrialCheck()
        {
            Device();
            long nErr;
            // Z number 4 matches the invoice's ZNumber below. 1000 is the gross carried in from
            // earlier reports.
            new ManageDriverMetaBase().SetValuesForDriverMeta(Tin, "ZNo", "4", out nErr);
            new ManageDriverMetaBase().SetValuesForDriverMeta(Tin, "LastZReportedGross", "1000", out nErr);
            // Every tax slot gets an object, but only tax1 carries amounts.
            SignRequestJson sale = new SignRequestJson() { ejreq = new EjRequest() { receipt = new Receipt() { date = "20261218100000", total = new Total() { grandtotalbase = 107.5m, rate = 1, tax1 = new Tax1() { value = 7.5m, net = 100m }, tax2 = new Tax2(), tax3 = new Tax3(), tax4 = new Tax4(), tax5 = new Tax5(), tax6 = new Tax6(), tax7 = new Tax7(), tax8 = new Tax8() } } } };
            new ManageInvoiceDataMaster().InsertInvoiceDetails(new InvoiceSignData() { InvoiceNumber = "INV1", ZNumber = 4, RectType = 1, SignObj = JsonConvert.SerializeObject(sale) }, Tin, out nErr);
            Assert.False(new ZReportProcessing().ZReportOpertion(Tin));
            ZReportDetails z = new ManageZReportDetails().GetZReport(Tin, 4, true);
            Assert.Equal(107.5m, z.DailyTotalAmount);
            // Gross is the carried-in 1000 plus this day's 107.5, giving 1107.5.
            Assert.Equal(1107.5m, z.Gross);
            Assert.Equal(7.5m, z.Tax1);
            // The report is stored with ResponseCode -1 even though ZReportOpertion returned
            // false.
            Assert.Equal(-1, z.ResponseCode);
            // The request carries the report's and the activation's dates (stored yyyyMMddHHmmss) as yyyyMMddTHHmmss.
            VFDMaster vfd;
            // Builds the request from the stored report and also hands back the device record it
            // used.
            ZReportRequestJson request = new ZReportProcessing().PrepareZReportForServer(Tin, out vfd);
            Assert.Equal(z.ZDate.Insert(8, "T"), request.zreport.zdate);
            Assert.Equal("20261201T100000", request.zreport.deviceinfo.regdate);
        }
    }
}
