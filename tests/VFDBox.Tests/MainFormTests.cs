/*
 * Admin UI layout designer (VFDAdmin MainForm) jobs: open a receipt (a text export and a PDF, as the
 * service's rendered Twc) and a model, mark text on the grid and apply a rule, edit the tag table,
 * zoom, the settings tabs, name a new model and save its XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.UI;
using Xunit;
using VFD.DBManager;
using GuiRulesType = Torvemex.VFDBox.Common.Xml.GuiRulesType;
using XmlDataManager = Torvemex.VFDBox.Common.Xml.DataManager;

namespace VFDBox.Tests
{
    public class MainFormTests : IDisposable
    {
        static readonly string[] Receipt = { "ACME STORES", "TIN: 12345678-0001", "Customer: JOHN DOE", "Date: 15/03/2024", "Bread 2 1.50 3.00", "Grand Total 5.38" };
        readonly string folder = Path.Combine(Path.GetTempPath(), "vfdmf-" + Guid.NewGuid().ToString("N"));
        readonly List<string> boxes = new List<string>();
        readonly MainForm form;
        // The designer writes a default Config.xml when there is none; it goes again with the test.
        readonly string config = new DriverAFileConfiguration().FileName;
        readonly bool hadConfig;
        string twcFile;

        public MainFormTests()
        {
            hadConfig = File.Exists(config);
            Directory.CreateDirectory(folder);
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            GlobalDBManager.DataWrappers.Add(new DataWrapper() { TIN = null, DataAccessWrapper = new Torvemex.VFDBox.Core.Interfaces.DataManager(Path.Combine(folder, "DriverADACore.db"), "pw") });
            form = new MainForm();
        }

        public void Dispose()
        {
            form.Dispose();
            GlobalDBManager.ReleaseDataManager(null);
            Directory.Delete(folder, true);
            if (twcFile != null)
                File.Delete(twcFile);
            if (!hadConfig)
                File.Delete(config);
        }

        static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>Runs the action while a timer answers each message box (OK goes on as Yes), noting its text.</summary>
        void Answering(DialogResult answer, Action action)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    boxes.Add(string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.DialogResult = answer == DialogResult.OK && f.Controls.Cast<Control>().Any(c => c.Text == "Yes") ? DialogResult.Yes : answer;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); }
        }

        /// <summary>The Twc the service writes for a receipt (ReceiptDocument), from a text export or a PDF.</summary>
        string ServiceTwc(string[] lines, bool pdf)
        {
            string input = Path.Combine(folder, pdf ? "receipt.pdf" : "receipt.txt");
            if (pdf)
            {
                UglyToad.PdfPig.Writer.PdfDocumentBuilder builder = new UglyToad.PdfPig.Writer.PdfDocumentBuilder();
                UglyToad.PdfPig.Writer.PdfPageBuilder page = builder.AddPage(UglyToad.PdfPig.Content.PageSize.A4);
                var font = builder.AddStandard14Font(UglyToad.PdfPig.Fonts.Standard14Fonts.Standard14Font.Courier);
                for (int y = 0; y < lines.Length; y++) page.AddText(lines[y], 10, new UglyToad.PdfPig.Core.PdfPoint(40, 800 - 14 * y), font);
                File.WriteAllBytes(input, builder.Build());
            }
            else
                File.WriteAllText(input, string.Join("\n", lines));
            ReceiptDocument document = new ReceiptDocument(input, false);
            if (pdf) File.Delete(document.AlternatePath());
            twcFile = Path.Combine(new DriverAFileConfiguration().DirPathTemp, Path.GetFileName(folder) + ".twc");
            document.SaveTwcToXml(Path.GetFileName(twcFile));
            return twcFile;
        }

        void Click(string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Button>(form, button), new object[] { EventArgs.Empty });
        }

        void Select(int row, int from, int to)
        {
            DataGridView grid = Field<DataGridView>(form, "customGridView");
            grid.ClearSelection();
            for (int x = from; x <= to; x++) grid[x, row].Selected = true;
        }

        /// <summary>Marks "Customer:" as the keyword and "JOHN" as its value and picks the customer name rule.</summary>
        void MarkCustomerName()
        {
            Answering(DialogResult.Yes, () =>
            {
                Select(2, 0, 8);
                Call(form, "OnApplyRegionClick", null, EventArgs.Empty);
                Select(2, 10, 13);
                Call(form, "OnCaptureClick", null, EventArgs.Empty);
            });
            // By index, as the code picks rules itself: the combo's ValueMember is a hidden string.
            Field<ComboBox>(form, "ruleComboBox").SelectedIndex = Field<Dictionary<GuiRulesType, string>>(form, "guiRuleNames").Keys.ToList().IndexOf(GuiRulesType.CstmName);
        }

        [Fact]
        public void OpensAReceiptFromTheCommandLine()
        {
            typeof(MainForm).GetField("inputFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, ServiceTwc(Receipt, false));
            Call(form, "RunCapture", null, EventArgs.Empty);
            DataGridView grid = Field<DataGridView>(form, "customGridView");
            Assert.Equal(Receipt.Length + 1, grid.RowCount);
            Assert.Equal(Receipt.Max(l => l.Length), grid.ColumnCount);
            Assert.Equal("C", grid[0, 2].Value);
            // The load capture finds the TIN by its format (a reference search): its word is taken as
            // the value too, and the rule then stops at the hidden rule value, not at an empty value.
            Assert.Equal("12345678-0001", Field<MatchCandidate>(form, "secondaryCapture").GetAreaLayers().Single().Text);
        }

        [Fact]
        public void OpensAPdfReceipt()
        {
            Call(form, "LoadDocument", string.Empty, false, ServiceTwc(Receipt, true));
            DataGridView grid = Field<DataGridView>(form, "customGridView");
            Assert.Equal("JOHN", string.Concat(Enumerable.Range(10, 4).Select(x => grid[x, 2].Value)));
        }

        [Fact]
        public void MarksTextAndStopsAtTheHiddenRuleValue()
        {
            Call(form, "LoadDocument", string.Empty, false, ServiceTwc(Receipt, false));
            MarkCustomerName();
            Assert.Equal("Customer:", Field<TextBox>(form, "footerTextBox1").Text);
            Assert.Equal("JOHN", Field<TextBox>(form, "footerTextBox2").Text);
            // ValidateAndApplyRule reads the rule back through the combo's hidden ValueMember.
            TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => Call(form, "ValidateAndApplyRule", true));
            Assert.IsType<InvalidCastException>(e.InnerException);
            Assert.Empty(Field<ModelInUse>(form, "modelInUse").Model.TagTableList);
        }

        [Fact]
        public void EditsTheTagTable()
        {
            Call(form, "LoadDocument", string.Empty, false, ServiceTwc(Receipt, false));
            InvoiceTagTableEntry tag = new InvoiceTagTableEntry { Type = ModelTagType.CUSTOMER_NAME, Text = "Customer:", RectItemList = new List<TwcRect> { new TwcRect { Text = "Customer:" } } };
            tag.RectItemList[0].ValueRect.Text = "JOHN";
            Field<ModelInUse>(form, "modelInUse").Model.TagTableList.Add(tag);
            // Loading the row into the editor shows its texts, then stops where it selects the rule
            // by the combo's hidden ValueMember.
            Assert.Throws<TargetInvocationException>(() => Call(form, "OnLoadRowClick", null, EventArgs.Empty));
            Assert.Equal("Customer:", Field<TextBox>(form, "footerTextBox1").Text);
            Assert.Equal("JOHN", Field<TextBox>(form, "footerTextBox2").Text);
            Call(form, "BindTagTable");
            Answering(DialogResult.Yes, () => Call(form, "OnDeleteRowClick", null, EventArgs.Empty));
            Assert.Empty(Field<ModelInUse>(form, "modelInUse").Model.TagTableList);
        }

        [Fact]
        public void ZoomsTheGrid()
        {
            Call(form, "LoadDocument", string.Empty, false, ServiceTwc(Receipt, false));
            DataGridView grid = Field<DataGridView>(form, "customGridView");
            int width = grid.Columns[0].Width;
            Click("btnAddRule");
            Assert.True(grid.Columns[0].Width > width);
            Click("btnDeleteRule");
            Assert.Equal(width, grid.Columns[0].Width);
        }

        [Fact]
        public void SettingsTabsGoIntoTheModel()
        {
            Call(form, "LoadDocument", string.Empty, false, ServiceTwc(Receipt, false));
            Field<NumericUpDown>(form, "detailNumeric6").Value = 12;
            Field<ComboBox>(form, "cboRuleScope").SelectedIndex = 0;
            Field<ComboBox>(form, "cboRuleTarget").SelectedValue = new AlignmentKey(3, 3);
            Field<TextBox>(form, "exportTextBox1").Text = "40";
            Field<TextBox>(form, "rulesTextBox1").Text = "CASH";
            Field<TextBox>(form, "exportTextBox23").Text = "EXPORT";
            Field<CheckBox>(form, "printCheckBox1").Checked = true;
            Field<TextBox>(form, "printTextBox1").Text = "7.5";
            Model model = ((ModelInUse)Call(form, "BuildModelFromControls")).Model;
            Assert.Equal(12, model.InvoiceSign.Fontsize);
            Assert.Equal(OrientationType.Landscape, model.InvoiceSign.Orientation);
            Assert.Equal(HorizontalAlignementType.RIGHT, model.InvoiceSign.HorizontalAlignement);
            Assert.Equal(40, model.InvoiceSign.VerticalOffsetQR);
            Assert.Equal("CASH", model.Twc.PMCash);
            Assert.Equal("EXPORT", model.Twc.SaleType1Identifier);
            Assert.Equal(7.5m, model.Twc.Tax2Percentage);
        }

        [Fact]
        public void NamesANewModelAndSavesIt()
        {
            Call(form, "LoadDocument", string.Empty, false, ServiceTwc(Receipt, false));
            // The model's name is its detection text: "ACME" marked and applied under the rule that
            // detects the model (the rule list's InvoiceNumber entry) goes to the identifier tab.
            Click("btnHighlight");
            Select(0, 0, 3);
            Call(form, "OnApplyRegionClick", null, EventArgs.Empty);
            Field<ComboBox>(form, "ruleComboBox").SelectedIndex = Field<Dictionary<GuiRulesType, string>>(form, "guiRuleNames").Keys.ToList().IndexOf(GuiRulesType.InvoiceNumber);
            Click("btnHighlight");
            Assert.Equal("ACME", Field<TextBox>(form, "descriptionBox").Text);
            Field<ComboBox>(form, "historyComboBox1").SelectedIndex = 1;

            // Save passes the name check and the checks after it; a new model then asks for its file
            // name, and that dialog's filter is a hidden string.
            TargetInvocationException e = null;
            Answering(DialogResult.OK, () => e = Assert.Throws<TargetInvocationException>(() => Click("btnSaveModel")));
            Assert.IsType<ArgumentException>(e.InnerException);
            Assert.Contains("set_Filter", e.InnerException.StackTrace);
            // The model built for it carries the detection text; under a file name it is written.
            Assert.Equal("ACME", Field<ModelInUse>(form, "modelInUse").Model.DetectInvoice.Text);
            string path = Path.Combine(folder, "acme.xml");
            Field<ModelInUse>(form, "modelInUse").Filename = path;
            Answering(DialogResult.OK, () => Click("btnSaveModel"));
            Assert.True(File.Exists(path));

            // Opening it again: the model reader looks for its root under another hidden name than
            // the writer writes, so its settings come back as zeros, which a numeric box refuses.
            Answering(DialogResult.No, () => e = Assert.Throws<TargetInvocationException>(() => Call(form, "LoadDocument", string.Empty, true, path)));
            Assert.IsType<ArgumentOutOfRangeException>(e.InnerException);
        }
    }
}
