using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GatewayStub;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.VFDOperationManager;
using Torvemex.VFDProcess.Core;
using Torvemex.VFDProcess.CoreClasses;
using VFD.DBManager;
using Xunit;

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
        public new string TrialExpiryDate { get { return Expiry; } }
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
        /// A trial date for the configuration VfdOperations reads; null puts the product's
        /// module back.
        /// </summary>
        static void UseTrialDate(string expiry)
        {
            string product = Config.AssemblyName;
            if (expiry != null)
                Config.AssemblyName = typeof(ConfigMain).Assembly.GetName().Name;
            ConfigMain.Expiry = expiry ?? string.Empty;
            VfdOperations.objConfig = new Config();
            Config.AssemblyName = product;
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
            Assert.Equal(2, new ManagePLUMaster().List(Tin, 0, 10, out total).Count);
        }

        [Fact]
        public void ServerCommandIsStoredActedOnAndAcknowledged()
        {
            VFDMaster vfd = Device();
            UseTrialDate(Processor);
            gateway.Server.AddMessage(new { CommandId = "CMD9", Command = "", CommandType = "AUTHCHG", MsgToken = "TOKEN9", Status = 6600, IsProcessingRequiredAtClient = true });
            bool received;
            VfdOperations.ProcessServerCommandMessage(vfd, new ProxyProperties(), "1.0.0", 0, out received);
            Assert.True(received);
            long nErr;
            Assert.Equal((int)CommandStatus.ACK_SENT, new ManageServerCommands().GetCommandDetails(Tin, "CMD9", out nErr).Status);
            Assert.False(gateway.Server.HasMessage("CMD9"));
        }

        [Fact]
        public void UpdateIsFoundAndDownloaded()
        {
            VFDMaster vfd = Device();
            VfdOperations ops = new VfdOperations();
            long nErr;
            string message, version;
            OperationInputParams input = new OperationInputParams() { AccessKey = "KEY", ClientId = "CLIENT7" };
            Assert.True(ops.CheckIfUpdateAvailable(vfd, input, out nErr, out message, out version, true), nErr + " " + message);
            Assert.Equal("9.9.9", version);
            ops.DownloadNewVersion(vfd, input);
            int nError;
            Assert.Equal((int)DownloadStatus.DOWNLOADED, new ManageDownloadManager().GetVersionDetailsByVersion("9.9.9", out nError).Status);
        }

        [Fact]
        public void ZReportIsBuiltSentAndItsReplyStored()
        {
            Device();
            long nErr;
            new ManageDriverMetaBase().SetValuesForDriverMeta(Tin, "ZNo", "4", out nErr);
            Assert.False(new ZReportProcessing().ZReportOpertion(Tin));

            UseTrialDate(Vendor);
            Assert.True(new ZReportProcessing().ZReportOpertion(Tin));
            ZReportDetails z = new ManageZReportDetails().GetZReport(Tin, 4, true);
            Assert.Equal(0, z.ResponseCode);
            Assert.Equal(64, z.Checksum.Length);
        }
    }
}
