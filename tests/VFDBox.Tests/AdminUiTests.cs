/*
 * Drives the admin UI's forms directly on a temporary common database and two registered devices,
 * and reaches their private fields and handlers through reflection instead of clicks. The
 * constructor registers a common data manager under a null TIN inside a fresh temp folder and
 * inserts two activated VFDMaster rows with random TINs. Dispose releases those managers and
 * deletes the per-TIN business folders and the temp folder. Each test seeds the data it needs
 * through the managers, runs a handler with Call and reads the results back with Field. Answering
 * closes the modal windows a handler opens and records their text in boxes, which later asserts
 * inspect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.VFDOperationManager;
using VFD.DBManager;
using Xunit;
using DataManager = Torvemex.VFDBox.Core.Interfaces.DataManager;
using S = VFD.GlobalCommon;

namespace VFDBox.Tests
{
    /// <summary>
    /// The admin UI's forms as VfdListForm opens them, on two devices of a common database of the
    /// test's own; each device's business database is where Global puts it (DriverA/&lt;TIN&gt;).
    /// Message boxes are answered by a timer on the form's thread.
    /// </summary>
    public class AdminUiTests : IClassFixture<GatewayFixture>, IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder and its own
        /// common database.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "vfdui-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each TIN is "UI" plus eight characters of a new GUID. Index 0 pairs with SER0, REG0 and
        /// C0, index 1 with SER1, REG1 and C1, and most tests work on tins[0].
        /// </summary>
        readonly string[] tins = { "UI" + Guid.NewGuid().ToString("N").Substring(0, 8), "UI" + Guid.NewGuid().ToString("N").Substring(0, 8) };
        readonly string culture = Global.GetCulture();
        /// <summary>
        /// Holds the text of every modal window Answering has closed, in closing order; the delink,
        /// invoice view, command and driver-meta checks read it.
        /// </summary>
        readonly List<string> boxes = new List<string>();

        public AdminUiTests()
        {
            // The common database file lies inside folder, so Dispose removes it when it deletes
            // that folder.
            GlobalDBManager.DataWrappers.Add(new DataWrapper() { TIN = null, DataAccessWrapper = new DataManager(Path.Combine(folder, "DriverADACore.db"), "pw") });
            // Both devices are inserted in index order, and the device list test expects them back
            // in that order as SER0 then SER1.
            for (int i = 0; i < 2; i++)
                new ManageVFDMaster().InsertVFDMaster(new VFDMaster { VFDSerial = "SER" + i, BusinessTIN = tins[i], BusinessName = "Shop", RegID = "REG" + i, AuthToken = "token", IsActivated = 1, Status = 2, CMP = "YES", IMC = "YES", ClientId = "C" + i, ActivatedOn = "2026-12-01 10:00:00" });
        }

        public void Dispose()
        {
            // The data managers are released before any folder is deleted, so the delete does not
            // run while a manager is still using a database in it.
            GlobalDBManager.ReleaseDataManager(null);
            foreach (string tin in tins)
            {
                GlobalDBManager.ReleaseDataManager(tin);
                // Business databases live under DirPathDrvA, one folder per TIN, outside this
                // test's temp folder, so they need their own cleanup. The Exists check skips a TIN
                // whose database no test ever created.
                string dir = Path.Combine(new DriverAFileConfiguration().DirPathDrvA, tin);
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
            Directory.Delete(folder, true);
        }

        static object Call(object target, string name, params object[] args)
        {
            // The method is found by name only, public or not. A name with overloads makes
            // GetMethod throw AmbiguousMatchException, and a missing name gives null and then a
            // NullReferenceException. Any exception the method throws reaches the test wrapped in
            // TargetInvocationException.
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        static T Field<T>(object target, string name)
        {
            // Only fields declared on the runtime type itself are found. A private field of a base
            // class gives null here, and GetValue then fails.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Runs the action while a timer closes each modal window it opens with the given answer,
        /// noting the window's text (a message box's body or a text viewer's content).
        /// </summary>
        void Answering(DialogResult answer, Action action)
        {
            // This is the Windows Forms timer, so it ticks only while the thread pumps messages,
            // as a modal ShowDialog inside the action does. Every 300 ms it closes all open modal
            // windows.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A window with a private msgbox_text field is recorded from that field. Any
                    // other window is recorded as its top-level controls' Text values joined with
                    // "|", which is where a text viewer's content shows up.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    boxes.Add(text != null ? (string)text.GetValue(f) : string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                    // Setting DialogResult on a modal form ends its ShowDialog with that result,
                    // so the handler carries on as if the user had answered.
                    f.DialogResult = answer;
                }
            };
            timer.Start();
            // The timer stops even when the action throws, so it cannot go on closing windows
            // after this call.
            try { action(); } finally { timer.Stop(); }
        }

        [Fact]
        public void VfdList_ListsPagesAndDelinks()
        {
            // The constructor itself loads the first page of devices from the common database into
            // vfdGrid.
            VfdListForm form = new VfdListForm(culture);
            DataGridView grid = Field<DataGridView>(form, "vfdGrid");
            Assert.Equal(new[] { "SER0", "SER1" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ProbableDaisy"].Value));
            // With pageSize set to 1 and the first page reloaded with one row, MovePage Next shows
            // only the second device, whose ConfirmedDaisy cell must hold tins[1].
            typeof(VfdListForm).GetField("pageSize", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, 1);
            form.LoadVfdPage(0, 1);
            Call(form, "MovePage", PageMove.Next);
            Assert.Equal(tins[1], grid.Rows[0].Cells["ConfirmedDaisy"].Value);

            // The delink work deletes a device's business folder, so the test creates one for
            // tins[1] and sets the serial and folder fields directly before calling the worker
            // method synchronously with null arguments.
            string dir = Path.Combine(new DriverAFileConfiguration().DirPathDrvA, tins[1]);
            Directory.CreateDirectory(dir);
            typeof(VfdListForm).GetField("delinkSerial", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, "SER1");
            typeof(VfdListForm).GetField("delinkDirectory", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, tins[1]);
            Answering(DialogResult.OK, () => Call(form, "OnDelinkDoWork", null, null));
            Assert.True(Field<bool>(form, "isDelinked"));
        }

        [Fact]
        public void SettingsForm_StopsAtHiddenTreeNodeNames()
        {
            // The tree nodes are named by hidden strings; ApplyNodeTexts looks them up by plain names.
            TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => Activator.CreateInstance(typeof(SettingsForm), false, culture, false));
            // Activator.CreateInstance wraps a constructor's exception in
            // TargetInvocationException, so the check reads the inner exception's stack to find
            // the method where construction stopped.
            Assert.Contains("ApplyNodeTexts", e.InnerException.StackTrace);
        }

        [Fact]
        public void InvoiceList_ListsViewsAndExports()
        {
            // Plain receipt text sits between leading and trailing control bytes. The view check
            // below expects the text to be shown with the escape byte removed.
            byte[] receipt = Encoding.ASCII.GetBytes("\x1b@SHOP\nTOTAL 10.00\n\x1dV\x00");
            // The first credential's Value for this TIN is the business database path, opened with
            // the same password as the common database.
            DataManager business = new DataManager(Global.GetSpecificDatabaseCredentials(tins[0])[0].Value, "pw");
            business.InvoiceSignDataInsert(new InvoiceSignData { InvoiceNumber = "INV-1", DateTime = "20261218100000", Amount = "10.00", Signature = "sig", Hash = "h", ResponseCode = 0, IsPortPrinting = 1, InvoiceStream = receipt, IsUploaded = 0, RectType = 1 });

            InvoiceListForm form = new InvoiceListForm(tins[0], "SER0", culture, true);
            DataGridView grid = Field<DataGridView>(form, "dataGridViewResult");
            // The rows are bound to InvoiceRecord objects, and Assert.Single both checks that
            // there is one row and returns its record.
            InvoiceRecord record = Assert.Single(grid.Rows.Cast<DataGridViewRow>().Select(r => (InvoiceRecord)r.DataBoundItem));
            Assert.Equal("INV-1", record.InvoiceNumber);

            Answering(DialogResult.OK, () => Call(form, "ViewInvoice", record));
            Assert.Contains(boxes, b => b.Contains("TOTAL 10.00") && !b.Contains("\x1b"));

            string xml = Path.Combine(folder, "batch.xml");
            // Null from and to dates with an empty filter take every invoice of the TIN into the
            // XML batch report.
            XmlUtility.WriteXML(typeof(Torvemex.VFDBox.UI.BatchResult), new InvoiceRecord(tins[0], 1).GetBatchResult(null, null, string.Empty), xml);
            Assert.Contains("INV-1", File.ReadAllText(xml));
            // A batch report for a range holds that range's invoices only.
            Assert.Single(new InvoiceRecord(tins[0], 1).GetBatchResult(new DateTime(2026, 12, 18), new DateTime(2026, 12, 18, 23, 59, 59), string.Empty).Invoice);
            // A range that starts the day after the only invoice gives a null Invoice, not an
            // empty list.
            Assert.Null(new InvoiceRecord(tins[0], 1).GetBatchResult(new DateTime(2026, 12, 19), null, string.Empty).Invoice);
            // The busy window closes even when it is hidden before its thread has made it.
            BusyIndicator.Show(form, "exporting");
            BusyIndicator.Hide(false);
            // The second gives the indicator's own thread time to build its window and close it
            // before OpenForms is checked.
            System.Threading.Thread.Sleep(1000);
            Assert.Empty(Application.OpenForms.OfType<StatusForm>());
            // args[3] starts null. MethodInfo.Invoke copies the method's final out or ref values
            // back into the array, which is how the test learns the exported file's path.
            object[] args = { new List<InvoiceRecord> { record }, folder, tins[0], null };
            Assert.True((bool)Call(form, "ExportToExcel", args));
            Assert.True(File.Exists((string)args[3]));
            // The export goes where the user chose (a hidden-string subfolder name follows the folder).
            Assert.StartsWith(folder, (string)args[3]);
            File.Delete((string)args[3]);
            // The export can also create sibling folders named after the test folder followed by
            // "s". Dispose deletes only folder itself, so these are removed here.
            foreach (string made in Directory.GetDirectories(Path.GetDirectoryName(folder), Path.GetFileName(folder) + "s*"))
                Directory.Delete(made, true);

            // An invoice never uploaded has no upload flag; the list still holds it.
            business.InvoiceSignDataInsert(new InvoiceSignData { InvoiceNumber = "INV-2", DateTime = "2026-12-18 11:00:00", Amount = "5.00", Signature = "sig2", Hash = "h2", ResponseCode = 0, IsPortPrinting = 1, InvoiceStream = receipt, RectType = 1 });
            int total;
            // Both rows come back although only INV-1 carries IsUploaded and the two rows store
            // their DateTime in different formats.
            Assert.Equal(2, new InvoiceRecord(tins[0], 1).GetInvoices(0, 0, out total, "", "", "", false, false).Count);
        }

        [Fact]
        public void PluManager_AddsRefusesDuplicateImportsAndLists()
        {
            // ConfirmedDaisy carries the TIN, VersionInfo the serial and DrilldownName the
            // culture.
            SessionContext session = new SessionContext { ConfirmedDaisy = tins[0], VersionInfo = "SER0", DrilldownName = culture };
            PluManagerForm form = new PluManagerForm(VfdOperations.GetOperationClass(), session, true, true);
            PLUMaster item = new PLUMaster { ItemCode = "A1", ItemName = "Tea", UnitPrice = 2m, UnitOfMeasurement = "pc", Currency = "NGN", IsEnabled = 1 };
            // CheckDuplicateItemCode returns true while no item has the code and false once one
            // does: true before the insert of A1, false after it.
            Assert.True(ManagePLUMaster.CheckDuplicateItemCode("A1", 2, 0, tins[0]));
            Assert.True(ManagePLUMaster.InsertItem(item, tins[0]));
            Assert.False(ManagePLUMaster.CheckDuplicateItemCode("A1", 2, 0, tins[0]));

            DataManager common = GlobalDBManager.GetdataAccessWrapperForCommon();
            // These rows put into the common database the HSN code and the currency that the
            // imported row uses.
            common.ExecuteQueryWrapper("INSERT INTO HSNMaster (HSNCode, HSNName) VALUES ('0101', 'Coffee')");
            common.ExecuteQueryWrapper("INSERT INTO CurrencyMaster (CurrencyCode, IBC, ExcRate) VALUES ('NGN', 1, 1)");
            string sheet = Path.Combine(folder, "items.xls");
            Directory.CreateDirectory(folder);
            // The template is reopened as an .xls (HSSF) workbook, and row 1, under the template's
            // first row, is filled in column order: HSN code, item code, name, price, unit,
            // currency.
            TemplateDialog.WriteTemplate(sheet);
            IWorkbook book;
            using (FileStream fs = File.OpenRead(sheet)) book = new HSSFWorkbook(fs);
            IRow row = book.GetSheetAt(0).CreateRow(1);
            string[] values = { "0101", "B2", "Coffee", "3.5", "pc", "NGN" };
            for (int i = 0; i < values.Length; i++) row.CreateCell(i).SetCellValue(values[i]);
            // The read stream was closed by its using block, so the workbook can be written back
            // over the same file.
            using (FileStream fs = File.Create(sheet)) book.Write(fs);
            form.SaveItems(form.ReadItemsFromFile(sheet), tins[0]);
            form.LoadPage(0, 20);
            // The grid should then hold the inserted A1 and the imported B2. The codes are sorted
            // first because the check does not depend on grid order.
            Assert.Equal(new[] { "A1", "B2" }, Field<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => ((PLUMaster)r.DataBoundItem).ItemCode).OrderBy(c => c));
        }

        [Fact]
        public void CommandList_ListsAndAcknowledges()
        {
            ManageServerCommands commands = new ManageServerCommands();
            ServerCommands command = new ServerCommands { RegId = "REG0", CommandId = "77", Command = "hello", CommandType = "information", MsgToken = "tok", Status = 0 };
            Assert.True(commands.InsertServerCommands(command, tins[0]));
            CommandListForm form = new CommandListForm(tins[0], "SER0", culture);
            Assert.Equal(1, Field<DataGridView>(form, "dataGridView1").Rows.Count);
            VFDMaster master = new ManageVFDMaster().GetVFDDetails(tins[0], out long err);
            // The ACK carries ConfigMain's trial date (none): the processor's licence check stops it.
            bool sent = true;
            // sent starts as true, so the assertion shows that the call ran and returned false.
            Answering(DialogResult.OK, () => sent = (bool)Call(form, "SendAcknowledgement", master, command));
            Assert.False(sent);
            // Exactly one message box is expected, and its text ends in "-9999".
            Assert.EndsWith("-9999", Assert.Single(boxes));
        }

        [Fact]
        public void ZReport_GeneratedButNotSentPastTrialCheck()
        {
            // Driver meta is set to Z number 4. The invoice below carries ZNumber 4, so the
            // generated report covers it.
            new ManageDriverMetaBase().SetValuesForDriverMeta(tins[0], "ZNo", "4", out long err);
            new ManageDriverMetaBase().SetValuesForDriverMeta(tins[0], "LastZReportedGross", "1000", out err);
            // The signed sale has grand total 107.5, made of tax1 net 100 plus value 7.5. The
            // other tax slots are empty objects, so none of the eight slots is null when the
            // report sums them.
            S.SignRequestJson sale = new S.SignRequestJson { ejreq = new S.EjRequest { receipt = new S.Receipt { date = "20261218100000", total = new S.Total { grandtotalbase = 107.5m, rate = 1, tax1 = new S.Tax1 { value = 7.5m, net = 100m }, tax2 = new S.Tax2(), tax3 = new S.Tax3(), tax4 = new S.Tax4(), tax5 = new S.Tax5(), tax6 = new S.Tax6(), tax7 = new S.Tax7(), tax8 = new S.Tax8() } } } };
            new ManageInvoiceDataMaster().InsertInvoiceDetails(new InvoiceSignData { InvoiceNumber = "INV1", ZNumber = 4, RectType = 1, SignObj = Newtonsoft.Json.JsonConvert.SerializeObject(sale) }, tins[0], out err);
            ZReportForm form = new ZReportForm(tins[0], "SER0", culture);
            // The report worker's DoWork runs synchronously on the test thread with null sender
            // and arguments.
            Call(form, "zReportWorker_DoWork", null, null);
            form.LoadPage(0, 20);
            DataGridViewRow row = Assert.Single(Field<DataGridView>(form, "gridZReports").Rows.Cast<DataGridViewRow>());
            ZReportDetails report = (ZReportDetails)row.DataBoundItem;
            Assert.Equal(107.5m, report.DailyTotalAmount);
            // Response code -1 marks a report that was generated but not accepted as sent.
            Assert.Equal(-1, report.ResponseCode);
            // the list shows the report's figures, and its Resend cell resends Z 4
            Assert.Equal(new object[] { 4L, 100m, 7.5m, report.Gross, "Resend" }, new[] { "dataGridViewTextBoxColumn", "ColumnNetSales", "ColumnTax", "ColumnGrossSales", "ColumnResend" }.Select(c => row.Cells[c].Value));
            // Column 7 of row 0 is the Resend cell. Clicking it records Z 4 in resendNo and starts
            // resendWorker.
            Call(form, "gridZReports_CellContentClick", null, new DataGridViewCellEventArgs(7, 0));
            Assert.Equal(4, Field<int>(form, "resendNo"));
            // The test waits up to ten seconds for the background resend to finish, so it does not
            // run on after Dispose has deleted its databases.
            System.Threading.SpinWait.SpinUntil(() => !Field<System.ComponentModel.BackgroundWorker>(form, "resendWorker").IsBusy, 10000);
        }

        [Fact]
        public void TaxTokenMapping_SavesAndDeletes_DriverMetaSaves()
        {
            // The tax type is seeded in the business database so that the form's tax list has an
            // entry to pick at index 1.
            new DataManager(Global.GetSpecificDatabaseCredentials(tins[0])[0].Value, "pw").InsertTaxTypeMaster(new TaxTypeMaster { TaxType = "A", Name = "VAT", TaxRate = 7.5m });
            SessionContext session = new SessionContext { ConfirmedDaisy = tins[0] };
            IOperations operations = VfdOperations.GetOperationClass();
            TaxTokenMappingForm form = new TaxTokenMappingForm(session, operations, SettingsDialog.TaxTokens());
            Field<ComboBox>(form, "txtToken").SelectedIndex = 1;
            ComboBox taxes = Field<ComboBox>(form, "txtTaxType");
            // Picking index 1 needs at least two entries in the list; the message names the cause
            // if the seeded tax is not there.
            Assert.True(taxes.Items.Count > 1, "no taxes to map");
            taxes.SelectedIndex = 1;
            Answering(DialogResult.OK, () => Call(form, "btnAdd_Click", null, null));
            TaxTokenMapping mapping = Assert.Single(operations.GetTokenTaxMapping(tins[0], out long err));
            // Picking the token list's entry at index 1 saves a mapping whose TaxToken is 1. The
            // mapping is then deleted by its Id.
            Assert.Equal(1, mapping.TaxToken);
            Assert.True(operations.DeleteTokenTaxMapping(tins[0], mapping.Id, out err));

            DriverMetaForm meta = new DriverMetaForm(tins[0]);
            Field<TextBox>(meta, "timeout").Text = "5";
            Field<TextBox>(meta, "receiptSync").Text = "3";
            // Timeout 5 and receipt sync 3 are applied, and Apply must show the success message,
            // which Answering records.
            Answering(DialogResult.OK, () => Call(meta, "btnApply_Click", null, null));
            Assert.Contains(boxes, b => b.Contains(Messages.Success));
        }
    }
}
