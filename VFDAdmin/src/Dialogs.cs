/*
 * The small dialogs the admin forms open, each written from its caller:
 * InfoDialog (SettingsForm "i" button: where the settings live), SettingsDialog2 (VfdListForm menu:
 * the UI language of Config.xml), ExpiredSessionsDialog (VfdListForm: the VFDs whose session has
 * expired), TemplateDialog (PluManagerForm import: saves an empty item sheet with the columns
 * ReadItemsFromFile reads), HsnMappingDialog (PluManagerForm: sets the tax type of an HS code) and
 * SettingsDialog (PluManagerForm: the tax-token mapping and driver-meta forms of the VFD).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;

/// <summary>
/// Base of every dialog in this file: a fixed 420 by 260 dialog centred on its parent. Its
/// controls, buttons included, stack top to bottom in one FlowLayoutPanel in the order Add is
/// called.
/// </summary>
public class SimpleDialog : Form
{
    protected readonly FlowLayoutPanel body = new FlowLayoutPanel();

    public SimpleDialog(string title)
    {
        this.Text = title;
        this.StartPosition = FormStartPosition.CenterParent;
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = this.MinimizeBox = false;
        this.Size = new Size(420, 260);
        this.body.Dock = DockStyle.Fill;
        this.body.FlowDirection = FlowDirection.TopDown;
        this.body.Padding = new Padding(10);
        this.Controls.Add(this.body);
    }

    /// <summary>
    /// Gives every control the same width of 380. It returns the same control, typed as given, so
    /// callers can keep a typed reference, as ExpiredSessionsDialog does with its ListBox.
    /// </summary>
    protected T Add<T>(T control) where T : Control
    {
        control.Width = 380;
        this.body.Controls.Add(control);
        return control;
    }

    protected Button AddButton(string text, EventHandler onClick)
    {
        Button button = this.Add(new Button { Text = text });
        button.Click += onClick;
        return button;
    }
}

public sealed class InfoDialog : SimpleDialog
{
    public InfoDialog() : base("Information")
    {
        DriverAFileConfiguration configuration = new DriverAFileConfiguration();
        this.Add(new TextBox
        {
            Multiline = true,
            ReadOnly = true,
            Height = 150,
            Text = "Version: " + Assembly.GetExecutingAssembly().GetName().Version + Environment.NewLine
                + "Configuration: " + configuration.FileName + Environment.NewLine
                + "Driver folder: " + configuration.DirPathDrvA
        });
        this.AddButton("OK", (s, e) => this.Close());
    }
}

public sealed class SettingsDialog2 : SimpleDialog
{
    private readonly ComboBox languages = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

    public SettingsDialog2(string culture) : base("Settings")
    {
        this.Add(new Label { Text = "Language" });
        foreach (KeyValuePair<string, string> language in Global.LanguageDictionery)
        {
            this.languages.Items.Add(language.Key);
            // A language matches when its value equals the culture ignoring case, or when its key
            // equals the culture exactly. If several match, the last one in the dictionary stays
            // selected; with none, the box starts empty.
            if (string.Equals(language.Value, culture, StringComparison.OrdinalIgnoreCase) || language.Key == culture)
            {
                this.languages.SelectedItem = language.Key;
            }
        }
        this.Add(this.languages);
        this.AddButton("Save", this.OnSave);
    }

    private void OnSave(object sender, EventArgs e)
    {
        // With no language chosen, Save does nothing and the dialog stays open.
        if (this.languages.SelectedItem == null)
        {
            return;
        }
        DriverAFileConfiguration configuration = new DriverAFileConfiguration();
        DataManager manager = new DataManager();
        // The file's current contents are loaded first, so saving changes only Language. When the
        // file is missing, the Config already held by the configuration object is written with the
        // new language instead.
        if (File.Exists(configuration.FileName))
        {
            configuration.Config = manager.GetDatafromConfig(configuration.FileName);
        }
        configuration.Config.Language = this.languages.SelectedItem.ToString();
        manager.WriteDataToFile(configuration.Config, configuration.FileName);
        this.Close();
    }
}

public sealed class ExpiredSessionsDialog : SimpleDialog
{
    public ExpiredSessionsDialog(List<string> expiredVfds, string culture) : base("Expired sessions")
    {
        ListBox list = this.Add(new ListBox { Height = 150 });
        list.Items.AddRange(expiredVfds.ToArray());
        this.AddButton("OK", (s, e) => this.Close());
    }
}

public sealed class TemplateDialog : SimpleDialog
{
    /// <summary>
    /// Order matters: header cell i gets Columns[i], so HSNCode lands in the first cell and
    /// Currency in the sixth.
    /// </summary>
    public static readonly string[] Columns = { "HSNCode", "ItemCode", "ItemName", "UnitPrice", "UnitOfMeasurement", "Currency" };

    public TemplateDialog(string culture) : base("Item template")
    {
        this.Add(new Label { Text = "Saves an empty item sheet to fill in and import.", Height = 40 });
        this.AddButton("Save template", this.OnSave);
    }

    public static void WriteTemplate(string fileName)
    {
        IWorkbook workbook = new HSSFWorkbook();
        IRow header = workbook.CreateSheet("Items").CreateRow(0);
        for (int i = 0; i < Columns.Length; i++)
        {
            header.CreateCell(i).SetCellValue(Columns[i]);
        }
        // FileMode.Create replaces an existing file of that name.
        using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
        {
            workbook.Write(stream);
        }
    }

    private void OnSave(object sender, EventArgs e)
    {
        // The .xls filter matches HSSFWorkbook, which writes the older binary Excel format.
        using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Excel (*.xls)|*.xls", FileName = "Items.xls" })
        {
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                WriteTemplate(dialog.FileName);
                // The dialog closes only after a file was written; cancelling the save box leaves
                // it open.
                this.Close();
            }
        }
    }
}

public sealed class HsnMappingDialog : SimpleDialog
{
    private readonly TextBox hsnCode = new TextBox();
    private readonly TextBox taxType = new TextBox();

    public HsnMappingDialog() : base("HS code tax mapping")
    {
        this.Add(new Label { Text = "HS code" });
        this.Add(this.hsnCode);
        this.Add(new Label { Text = "Tax type" });
        this.Add(this.taxType);
        this.AddButton("Apply", this.OnApply);
    }

    private void OnApply(object sender, EventArgs e)
    {
        long error;
        // Both texts go to SetHSNTaxType as typed, with no check here. On failure,
        // Global.GetValueofError turns the returned error code into the message shown.
        if (new VFD.DBManager.ManageHSNMaster().SetHSNTaxType(this.hsnCode.Text, this.taxType.Text, out error))
        {
            MessageBox.Show(Messages.Success);
        }
        else
        {
            MessageBox.Show(Global.GetValueofError(error));
        }
    }
}

public sealed class SettingsDialog : SimpleDialog
{
    public SettingsDialog(SessionContext session) : base("Settings")
    {
        // Each button opens its form modally and disposes it once it closes; TaxTokens is rebuilt
        // on every click.
        this.AddButton("Tax token mapping", (s, e) => { using (TaxTokenMappingForm form = new TaxTokenMappingForm(session, Torvemex.VFDBox.VFDOperationManager.VfdOperations.GetOperationClass(), TaxTokens())) form.ShowDialog(); });
        this.AddButton("Inventory sync", (s, e) => { using (DriverMetaForm form = new DriverMetaForm(session.TIN)) form.ShowDialog(); });
    }

    /// <summary>
    /// The receipt tax tokens 1 to 8, each by one name of Torvemex.VFDBox.Common TaxType; TaxTypeUnknown (0) comes first,
    /// the "nothing chosen" entry TaxTokenMappingForm refuses.
    /// </summary>
    public static Dictionary<string, int> TaxTokens()
    {
        Dictionary<string, int> tokens = new Dictionary<string, int>();
        // Enum.GetValues returns the values sorted by their unsigned value, so 0 comes first.
        // Distinct keeps one entry per number when two names share a value, which also keeps Add
        // from throwing on a repeated key. For a shared value, ToString gives only one of its
        // names.
        foreach (int type in Enum.GetValues(typeof(TaxType)).Cast<int>().Distinct())
        {
            tokens.Add(((TaxType)type).ToString(), type);
        }
        return tokens;
    }
}
