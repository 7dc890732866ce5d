/*
 * Service (VFDService) jobs: an invoice through the state machine (sign with the FIRS plug-in, its
 * signed copy and daemon messages; a new receipt's items classified from the item master; on the
 * ZIMRA line, an invoice signed into the fiscal day the admin opened; the error paths: no model,
 * a model missing required tags, a bad TIN), a port invoice's print stream, the offline QR stock rule of the background threads,
 * and the service switches meeting the missing service control manager. The databases are
 * temporary ones, put in place of the driver's through GlobalDBManager's wrappers; layout models
 * are built in memory (the model reader does not read back what the writer writes: hidden names).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.TcpIp;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDProcess.CoreClasses;
using DataManager = Torvemex.VFDBox.Core.Interfaces.DataManager;
using Torvemex.VFDBox.VFDService;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;
using VFD.DBManager;
using Xunit;

namespace VFDBox.Tests
{
    [CollectionDefinition("Service", DisableParallelization = true)]
    public class ServiceCollection { }

    [Collection("Service")]
    public class ServiceTests : IDisposable, IClassFixture<GatewayFixture>
    {
        const string Tin = "12345678-0001";
        readonly string folder = Path.Combine(Path.GetTempPath(), "vfdsvc-" + Guid.NewGuid().ToString("N"));
        readonly List<string> daemonTexts = new List<string>();
        readonly MessageTcpServer daemon;
        readonly int daemonPort;
        readonly PdfProcessControl control;

        readonly GatewayFixture gateway;

        public ServiceTests(GatewayFixture gateway)
        {
            this.gateway = gateway;
            Directory.CreateDirectory(folder);
            GlobalDBManager.DataWrappers.Add(new DataWrapper { TIN = null, DataAccessWrapper = new DataManager(Path.Combine(folder, "DriverADACore.db"), "pw") });
            GlobalDBManager.DataWrappers.Add(new DataWrapper { TIN = Tin, DataAccessWrapper = new DataManager(Path.Combine(folder, Tin, "DriverADACore.db"), "pw") });
            // The tray's side of the daemon port: every message is kept and acknowledged.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            daemonPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            control = Start(new PdfProcessControl(true, Torvemex.VFDBox.VFDOperationManager.VfdOperations.GetOperationClass()));
            daemon = new MessageTcpServer(daemonPort, IPAddress.Loopback);
            daemon.SetAcceptCallback(sock =>
            {
                MessageSocketClient peer = new MessageSocketClient(sock);
                BaseMessage message = peer.ReceiveMsg();
                lock (daemonTexts) { daemonTexts.Add(message is MessageInfo ? ((MessageInfo)message).Info : message.GetType().Name); }
                peer.SendMsg(new MessageACK());
                peer.Close();
            });
            daemon.StartListenerThread();
        }

        /// <summary>
        /// A control as the service starts it (its configuration is shared), pointed at the
        /// test's folders and daemon port.
        /// </summary>
        PdfProcessControl Start(PdfProcessControl started)
        {
            started.StartWatching(folder, folder, GlobalDBManager.GetdataAccessWrapperForCommon(), Path.Combine(folder, "last.xml"), true);
            started.StopWatchers();
            PdfProcessControl.DriverConfiguration.Config.DaemonTcpPort = daemonPort;
            PdfProcessControl.DriverConfiguration.Config.PdfOutputFolder = Path.Combine(folder, "out");
            PdfProcessControl.DriverConfiguration.Config.OutputFolderPathSetting = 2;
            PdfProcessControl.DriverConfiguration.Config.DateFormat = "dd/MM/yyyy";
            PdfProcessControl.DriverConfiguration.Config.GraphicBasedCapturing = 0;
            return started;
        }

        public void Dispose()
        {
            daemon.StopListenerThread();
            GlobalDBManager.ReleaseDataManager(null);
            GlobalDBManager.ReleaseDataManager(Tin);
            PdfProcessControl.XmlModels = null;
            Directory.Delete(folder, true);
        }

        static readonly string[] Invoice = { "TAX INVOICE", "TIN: 12345678-0001", "Invoice No: INV-1001", "Date: 15/03/2024", "Grand Total 5.38" };

        // A tag as the designer stores it: the label, its line and the value area beside it.
        static InvoiceTagTableEntry Tag(ModelTagType type, string label, int line = 0, string sample = "", ModelSearchType search = ModelSearchType.Pattern_Match, double x = 195)
        {
            InvoiceTagTableEntry tag = new InvoiceTagTableEntry { Type = type, Text = label, SearchType = search };
            TwcRect rect = new TwcRect { Text = label };
            rect.TextRect.CoorY = line;
            rect.GraphicRect.CoorX = 40;
            rect.GraphicRect.CoorY = line;
            rect.ValueRect.Text = sample;
            rect.ValueRect.StartGraphicRect = new TwcGraphicRect { CoorX = x, CoorY = line, Width = 120, Height = 10 };
            rect.ValueRect.EndGraphicRect = new TwcGraphicRect { CoorX = x, CoorY = line, Width = 120, Height = 10 };
            tag.RectItemList.Add(rect);
            return tag;
        }

        // A model with the tags IsInvoiceValid requires and the fields to capture.
        static Model InvoiceModel()
        {
            Model model = new Model();
            model.TagTableList.AddRange(new[]
            {
                Tag(ModelTagType.InvoiceInfo, "TAX INVOICE", 0, "", ModelSearchType.Static),
                Tag(ModelTagType.ReceiptIdentifier, "TAX INVOICE", 0, "", ModelSearchType.Static),
                Tag(ModelTagType.Vendor_TIN, "TIN:", 1, "12345678-0001"),
                Tag(ModelTagType.Invoice_Number, "Invoice No:", 2, "INV-1001"),
                Tag(ModelTagType.InvoiceDate, "Date:", 3, "15/03/2024"),
                Tag(ModelTagType.Total, "Grand Total", 4, "5.38"),
            });
            return model;
        }

        string WriteText(string name, params string[] lines)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        string WritePdf(string name, params string[] lines)
        {
            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            PdfPageBuilder page = builder.AddPage(PageSize.A4);
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            // Labels at x 40, the value of a "label value" line at x 200, where the model's value areas are.
            for (int i = 0; i < lines.Length; i++)
            {
                int cut = lines[i].LastIndexOf(' ');
                page.AddText(i == 0 ? lines[i] : lines[i].Substring(0, cut), 10, new PdfPoint(40, 800 - 20 * i), font);
                if (i > 0)
                {
                    page.AddText(lines[i].Substring(cut + 1), 10, new PdfPoint(200, 800 - 20 * i), font);
                }
            }
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, builder.Build());
            return path;
        }

        void Run(string path, params Model[] models)
        {
            PdfProcessControl.XmlModels = models.ToList();
            control.IsBatchMode = !path.EndsWith(".txt");
            control.CurrentDocument = new ReceiptDocument(path, false);
            control.RunStateMachine();
            Assert.Equal(ProcessState.EOF_Reached, control.ProcessState);
        }

        [Fact]
        public void PdfInvoiceIsSignedThroughTheFirsPlugIn()
        {
            // No activated device in the database: the forced print signs B2C locally (IRN and QR
            // from the sicore stand-in) and stamps the copy; its name is a hidden format string.
            // Captured from the page's text as the service reads it (the values end their lines).
            string signed = Path.Combine(PdfProcessControl.DriverConfiguration.DirPathDbInvoicesOut, StringResolver.ResolveString(-1998127975));
            File.Delete(signed);
            string pdf = WritePdf("inv1.pdf", Invoice);
            PdfProcessControl.DriverConfiguration.Config.MerchantServiceID = "SVC-01";
            Run(pdf, InvoiceModel());

            Assert.True(File.Exists(signed), string.Join(" | ", daemonTexts));
            Assert.Equal(Tin, control.CurrentDocument.CapturedTags().VendorTIN);
            string text;
            using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(signed))
            {
                text = string.Join(" ", doc.GetPage(1).GetWords().Select(w => w.Text));
            }
            // The stamped header ends with the QR text: base64 of {"irn":"INV-1001-SVC-01-..."}.
            string qr = text.Substring(text.IndexOf("eyJpcm4iOi")).Split(' ')[0].TrimEnd('=');
            Assert.StartsWith("{\"irn\":\"INV-1001", Encoding.UTF8.GetString(Convert.FromBase64String(qr.Substring(0, qr.Length / 4 * 4))));
            Assert.Contains("Validating the Invoice:INV-1001", daemonTexts);
            Assert.Contains(daemonTexts, m => m.StartsWith("Preparing invoice for invoice num: INV-1001"));
            Assert.False(File.Exists(pdf));
            File.Delete(signed);

            // The direct print lists each payment by its own identifier: a non-cash one found in the
            // receipt text as well as the cash one after it.
            Torvemex.SignProcess.Core.CapturedData paid = new Torvemex.SignProcess.Core.CapturedData { PaymentDetails = new List<Torvemex.SignProcess.Core.PaymentDetails>
                { new Torvemex.SignProcess.Core.PaymentDetails { Identifier = "Grand Total", Amount = 5.38m }, new Torvemex.SignProcess.Core.PaymentDetails { Identifier = "Payment with cash", Amount = 1m } } };
            Assert.Equal(new[] { "Grand Total", "Payment with cash" }, control.BuildPrintingData(paid, "", "", "", "", false).PaymentIdentifiers.Select(p => p.Identifier));
        }

        // With an activated device the checks run. Its flags are compared with a hidden string, so
        // "YES" (what the activation forms store) reads as blocked (-450, code 1809); behind that
        // comparison (the flags hold the token) the receipt reaches validation, which rejects it
        // for want of tax rates (-415): the tax sync that would store them stops at the trial check.
        [Theory]
        [InlineData(false, -450)]
        [InlineData(true, -415)]
        public void ActivatedDeviceIsCheckedBeforeSigning(bool behindHiddenFlags, long code)
        {
            string flag = behindHiddenFlags ? StringResolver.ResolveString(-1998133214) : "YES";
            Assert.True(new ManageVFDMaster().InsertVFDMaster(new VFDMaster { VFDSerial = "VFD-1", BusinessTIN = Tin, AuthToken = "t", IsActivated = 1, Status = 2,
                IsUnblock = flag, IsVatEnable = flag, IMC = flag, CMP = flag, IsBatch = 1 }));
            string driverFile = Path.Combine(PdfProcessControl.DriverConfiguration.DirPathDrvA, Tin + StringResolver.ResolveString(-1998133741));
            File.WriteAllText(driverFile, string.Empty);
            PdfProcessControl.DriverConfiguration.Config.GraphicBasedCapturing = 1;
            try
            {
                Run(WritePdf("inv4.pdf", Invoice), InvoiceModel());
            }
            finally
            {
                File.Delete(driverFile);
            }
            Assert.Equal(code, ErrorCode(control));
            Assert.Equal(behindHiddenFlags, !daemonTexts.Any(m => m.Contains("VFD is in block") && m.Contains("1809")));
        }

        // The invoice model with an item grid (code, description, quantity, price, amount) and the
        // subtotal, the taxable amount and the VAT (tax token 1) under it (the amount in its own
        // column); the invoice text.
        static Model ItemInvoiceModel()
        {
            PdfProcessControl.DriverConfiguration.Config.ItemGridRegex = @"^(\S+) (\D+) (\d+) ([\d.]+) +([\d.]+)$";
            PdfProcessControl.DriverConfiguration.Config.ItemGridOrder = string.Join(",", new[] { ModelTagType.CODE, ModelTagType.DESC, ModelTagType.QUANTITY, ModelTagType.LINETOTAL, ModelTagType.AMOUNT }.Select(t => ((int)t).ToString()));
            Model model = InvoiceModel();
            model.TagTableList.RemoveAt(model.TagTableList.Count - 1);
            model.TagTableList.AddRange(new[] { Tag(ModelTagType.ITEM_DESC, "Description", 4, "Bread", ModelSearchType.ItemGrid), Tag(ModelTagType.Subtotal, "Subtotal", 7),
                Tag(ModelTagType.NetTax, "Taxable", 8), Tag(ModelTagType.VatVal, "VAT", 9), Tag(ModelTagType.Total, "Grand Total", 10) });
            model.TagTableList[model.TagTableList.Count - 3].Vat_type = model.TagTableList[model.TagTableList.Count - 2].Vat_type = 1;
            model.DocType = 1; // a tax invoice
            return model;
        }

        static string[] ItemInvoice(string tin, string number, string date, decimal price, decimal rate)
        {
            string net = (3 * price).ToString("0.00"), vat = (3 * price * rate / 100).ToString("0.00"), total = (3 * price * (100 + rate) / 100).ToString("0.00");
            return new[] { "TAX INVOICE", "TIN: " + tin, "Invoice No: " + number, "Date: " + date, "Code Description Qty Price Amount", "A1 Bread 2 " + price.ToString("0.00") + " " + (2 * price).ToString("0.00"),
                "B2 Milk 1 " + price.ToString("0.00") + " " + price.ToString("0.00"), "Subtotal " + net, "Taxable " + net, "VAT " + vat, "Grand Total " + total };
        }

        // The activated device's record (activation and the flags stand behind the licence server
        // and the hidden comparison string), its driver file, items A1 and B2 under the HSN code,
        // and tax token 1 mapped to the code's tax type. Returns the driver file.
        static string ActivatedDevice(VFDMaster device, string hsnCode, IOperations operations)
        {
            string flag = StringResolver.ResolveString(-1998133214);
            new ManageVFDMaster().DeleteVFDSerial(device.VFDSerial);
            device.IsActivated = device.IsBatch = 1;
            device.IsUnblock = device.IsVatEnable = device.IMC = device.CMP = flag;
            Assert.True(new ManageVFDMaster().InsertVFDMaster(device));
            string driverFile = Path.Combine(PdfProcessControl.DriverConfiguration.DirPathDrvA, device.BusinessTIN + StringResolver.ResolveString(-1998133741));
            File.WriteAllText(driverFile, string.Empty);
            HSNMaster hsn = ManageHSNMaster.HSNPattrenWise(hsnCode).Single();
            foreach (string item in new[] { "A1 Bread", "B2 Milk" })
            {
                Assert.True(ManagePLUMaster.InsertItem(new PLUMaster { ItemCode = item.Split(' ')[0], ItemName = item.Split(' ')[1], HSNId = (int)hsn.Id, HSNCode = hsn.HSNCode, UnitOfMeasurement = "NOS", Currency = "NGN", UnitPrice = 1m, IsEnabled = 1 }, device.BusinessTIN));
            }
            long nErr;
            Assert.True(operations.AddTokenTaxMapping(device.BusinessTIN, new TaxTokenMapping { TaxToken = 1, TaxType = hsn.TaxType }, out nErr));
            return driverFile;
        }

        static long ErrorCode(PdfProcessControl processed)
        {
            return (long)typeof(PdfProcessControl).GetField("ErrorCode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(processed);
        }

        // A new receipt with item lines: the items take HSN and tax from the item master, the
        // receipt is validated against the stored tax rates and signed B2C through the FIRS plug-in.
        [Fact]
        public void NewReceiptWithItemLinesIsClassifiedFromTheItemMasterAndSigned()
        {
            Assert.True(new ManageTaxTypeMaster().InsertTaxes(new TaxTypeMaster { TaxType = "direct", Name = "VAT", TaxRate = 7.5m }));
            Assert.True(new ManageHSNMaster().SyncHSN(new List<HSNMaster> { new HSNMaster { HSNCode = "1001", HSNName = "Food", TaxType = "direct", Taxrate = 7.5m } }));
            string driverFile = ActivatedDevice(new VFDMaster { VFDSerial = "VFD-1", BusinessTIN = Tin, AuthToken = "t", Status = 2 }, "1001", new XRAOperations());
            PdfProcessControl.DriverConfiguration.Config.MerchantServiceID = "SVC-01";
            try
            {
                Run(WritePdf("inv5.pdf", ItemInvoice(Tin, "INV-1001", "15/03/2024", 1m, 7.5m)), ItemInvoiceModel());
            }
            finally
            {
                File.Delete(driverFile);
            }
            Assert.Equal(0L, ErrorCode(control));
            long nErr;
            InvoiceSignData signed = ManageInvoiceSignData.getLastSignedReceipt(Tin, 0, out nErr);
            Assert.Equal(0, signed.ResponseCode);
            Assert.Contains("\"HSN\":\"1001\"", signed.SignObj);
        }

        // The ZIMRA line (the settings' Authority): a device registered and its day opened as the
        // admin UI does it (its taxes and their HSN codes from the server's config); the service
        // signs an invoice into that day, numbered after the server's last receipt global number;
        // the day then closes with matching counters and takes no more invoices.
        [Fact]
        public void InvoiceSignedByTheServiceLandsInTheOpenZimraDay()
        {
            const string ZTin = "2000777666";
            string settings = Path.Combine(Path.GetDirectoryName(typeof(Config).Assembly.Location), Config.AssemblyName + ".settings");
            string original = File.ReadAllText(settings);
            GlobalDBManager.DataWrappers.Add(new DataWrapper { TIN = ZTin, DataAccessWrapper = new DataManager(Path.Combine(folder, ZTin, "DriverADACore.db"), "pw") });
            string driverFile = null;
            string sourceDb = Path.Combine(PdfProcessControl.DriverConfiguration.DirPathDrvA, "SourceDB");
            bool madeSourceDb = !Directory.Exists(sourceDb);
            try
            {
                File.WriteAllText(settings, original.Replace("Authority=FIRS", "Authority=ZIMRA"));
                Torvemex.VFDBox.VFDOperationManager.VfdOperations.objConfig = new Config();
                Directory.CreateDirectory(sourceDb);
                gateway.Server.AddZimraDevice(325, "SN-325", "12345678", "Sample Retailer", ZTin, "220012345");
                string message, certificate, key, https;
                Assert.True(new Torvemex.VFDBox.VFDOperationManager.VfdOperations().RegisterZimraClient("", ZTin, 12345678, "Sample Retailer", "", "SN-325", "325", "", "", "", out message, out certificate, out key, out https), message);
                long nErr;
                Assert.True(Torvemex.VFDBox.VFDOperationManager.VfdOperations.ZimraOpenDay(ZTin, "220012345", Torvemex.SignProcess.Core.ZimraCurrentDayStatus.CLOSED, 0, 325, "", "", "SN-325", 0, 0, DateTime.Now, "", "", "", out message, out nErr, SaveMode.ProductionSave), message);
                string vatType = new ManageTaxTypeMaster().GetTaxList(out nErr).Single(t => t.TaxRate == 15.5m).TaxType;
                PdfProcessControl zimra = Start(new PdfProcessControl(true, Torvemex.VFDBox.VFDOperationManager.VfdOperations.GetOperationClass()));
                driverFile = ActivatedDevice(new ManageVFDMaster().GetVFDDetails(ZTin, out nErr), ManageHSNMaster.HSNPattrenWise("VFDT").Single(h => h.TaxType == vatType).HSNCode, new ZRAOperations());

                PdfProcessControl.XmlModels = new List<Model> { ItemInvoiceModel() };
                zimra.CurrentDocument = new ReceiptDocument(WritePdf("inv6.pdf", ItemInvoice(ZTin, "Z-1", DateTime.Now.ToString("dd/MM/yyyy"), 20m, 15.5m)), false);
                zimra.RunStateMachine();

                Assert.Equal(0L, ErrorCode(zimra));
                InvoiceSignData signed = Assert.Single(ManageInvoiceSignData.GetFiscalDayReceipt(ZTin, 1, out nErr));
                Assert.Equal(1, signed.IsUploaded);
                VFDConfig config = new ManageVFDConfig().GetVFDConfigByTIN(ZTin, out nErr);
                Assert.Equal("1", config.LastReceiptGlobalNo);
                Assert.True(Torvemex.VFDBox.VFDOperationManager.VfdOperations.ZimraCloseDay(ZTin, 325, "", "", "SN-325", "", "", "", config.CurrentFiscalDate, 1, null, out message), message);

                // Closed (ZimraOperations records it), the day takes no more invoices.
                Assert.True(new ManageVFDConfig().UpdateVFDConfig(ZTin, VFDConfigProperties.CURRENT_DAY_STATUS, (int)Torvemex.SignProcess.Core.ZimraCurrentDayStatus.CLOSED));
                zimra.CurrentDocument = new ReceiptDocument(WritePdf("inv7.pdf", ItemInvoice(ZTin, "Z-2", DateTime.Now.ToString("dd/MM/yyyy"), 20m, 15.5m)), false);
                zimra.RunStateMachine();
                Assert.Equal((long)ErrorOneClientEnum.ERROR_FDAY_CLOSED, ErrorCode(zimra));

                // "Get Config" keeps the closed day, so the next one opens.
                Assert.True(Torvemex.VFDBox.VFDOperationManager.VfdOperations.GetVFDConfig(ZTin, config.VatNumber, 325, "", "", "", "", "", out message), message);
                config = new ManageVFDConfig().GetVFDConfigByTIN(ZTin, out nErr);
                Assert.Equal((int)Torvemex.SignProcess.Core.ZimraCurrentDayStatus.CLOSED, config.CurrentFiscalDayStatus);
                Assert.True(Torvemex.VFDBox.VFDOperationManager.VfdOperations.ZimraOpenDay(ZTin, config.VatNumber, (Torvemex.SignProcess.Core.ZimraCurrentDayStatus)config.CurrentFiscalDayStatus, config.Id, 325, "", "", "SN-325", (int)config.CurrentFiscalDay, config.IsDayOpenLocally, DateTime.Now, "", "", "", out message, out nErr, SaveMode.ProductionSave), message);
                Assert.Equal(2L, new ManageVFDConfig().GetVFDConfigByTIN(ZTin, out nErr).CurrentFiscalDay);
            }
            finally
            {
                File.WriteAllText(settings, original);
                Torvemex.VFDBox.VFDOperationManager.VfdOperations.objConfig = new Config();
                if (driverFile != null)
                    File.Delete(driverFile);
                if (madeSourceDb)
                    Directory.Delete(sourceDb, true);
                if (Directory.Exists(Path.Combine(PdfProcessControl.DriverConfiguration.DirPathDrvA, ZTin)))
                    Directory.Delete(Path.Combine(PdfProcessControl.DriverConfiguration.DirPathDrvA, ZTin), true);
                GlobalDBManager.ReleaseDataManager(ZTin);
            }
        }

        [Theory]
        [InlineData(false, "TIN: 12345678-0001", -447)]
        [InlineData(true, "TIN: 1234", -420)]
        public void RejectedTextInvoiceGoesToTheFailedFolderWithItsCode(bool fullModel, string tinLine, long code)
        {
            string txt = WriteText("inv2.txt", Invoice.Select(l => l.StartsWith("TIN") ? tinLine : l).ToArray());
            Run(txt, fullModel ? InvoiceModel() : new Model());

            Assert.False(File.Exists(txt));
            string failed = Directory.GetFiles(Path.Combine(folder, "out", "MissedReceipts")).Single();
            Assert.EndsWith("_QRNotfound_QRSEQ_#" + code + ".txt", failed);
        }

        [Fact]
        public void InvoiceWithoutModelEndsThroughPrintPending()
        {
            string txt = WriteText("inv3.txt", Invoice);
            Run(txt);
            Assert.True(File.Exists(txt));
            Assert.False(Directory.Exists(Path.Combine(folder, "out", "MissedReceipts")));

            // The queue worker drops a file it cannot read instead of retrying it ahead of the rest.
            WriteText("broken.pdf", "not a PDF");
            control.ScanDirectory(folder);
            control.ProcessNextFile(false);
            Assert.Empty((List<string>)typeof(PdfProcessControl).GetField("PendingFiles", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(control));
        }

        [Fact]
        public void PortInvoiceStreamIsReadAndSignedBeforeTheCut()
        {
            byte[] stream = Encoding.ASCII.GetBytes("\x1b@\x1b!\x08TAX INVOICE\nInvoice No: P-7\n\x1dV\x41\x03");
            ReceiptDocument document = new ReceiptDocument(stream, "port.xml", false, string.Empty, false, false, null, string.Empty, false);
            Assert.Equal("TAX INVOICE\nInvoice No: P-7\n", document.RenderedText());

            byte[] signed = document.BuildEscPosBytes(stream, "IRN-1", true, true, "qr://1", false);
            string printed = Encoding.ASCII.GetString(signed);
            Assert.EndsWith("\x1b" + "a\x02\nIRN-1\nqr://1\n\x1b" + "a\x00\x1dV\x41\x03", printed);
        }

        [Theory]
        [InlineData(250, 100, true)]
        [InlineData(250, 101, false)]
        [InlineData(0, 0, false)]
        public void OfflineQrCodesAreFetchedWhenTheStockIsLow(int qrCount, int available, bool needed)
        {
            for (int i = 0; i < available; i++)
            {
                ManageQRCodes.InsertQrCodes(new QRCodes { QRString = "QR" + i, IsActive = 1 }, Tin);
            }
            Assert.Equal(needed, new PseudoVFDSvc().IsQrReplenishmentNeeded(qrCount, Tin));
        }

        [Fact]
        public void SwitchesMeetTheMissingServiceControlManager()
        {
            ServiceLauncher.StartService(VFDSvcInstall.VFDBoxSvc_Name, 1000);
            ServiceLauncher.StopService(VFDSvcInstall.VFDBoxSvc_Name, 1000);
            Assert.ThrowsAny<Exception>(() => ServiceLauncher.StopServiceProcess(VFDSvcInstall.VFDBoxSvc_Name));
        }
    }
}
