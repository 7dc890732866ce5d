/*
 * Shows a paged, filterable and sortable grid of invoice records for one tin and lets the user
 * view, print, verify, upload and export them. Each grid refresh goes through LoadInvoices, which
 * reads one page from InvoiceRecord using the shared filterClause, sortColumn, sortDirection and
 * isNumericSort fields; UpdatePaging then sets the page labels, the navigation buttons and
 * currentPage. Search, clear, header clicks, the navigation buttons and the page text box only
 * change those fields and currentPage before calling LoadInvoices again. The constructor must
 * build the text holders and ControlTexts before loading the culture, and must read the
 * configuration before the first load; the thread culture it sets is restored when the form
 * closes. Action columns pass the clicked row's record to the view, print, URL and upload
 * routines, and the two export buttons write the filtered set to XML or, through NPOI, to an xlsx
 * workbook.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.UI;
using Torvemex.VFDBox.Common.Daemon;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.EscPOS;
using Torvemex.VFDBox.VFDOperationManager;
using Microsoft.Win32;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using VFD.DBManager;

public sealed partial class InvoiceListForm : Form {
    /// <summary>
    /// Page count from the last UpdatePaging. It stays zero until a load returns records, and
    /// GoToPage ignores input while it is zero or less.
    /// </summary>
    private int totalPages;
    /// <summary>
    /// Passed to InvoiceRecord.GetInvoices along with the sort. It is set true only when the header
    /// of the right-aligned column 3 is clicked.
    /// </summary>
    private bool isNumericSort;
    /// <summary>
    /// Thread culture captured before the constructor switches it. InvoiceListForm_FormClosing puts
    /// it back.
    /// </summary>
    private CultureInfo previousCulture;
    /// <summary>
    /// Read once in the constructor. It supplies the backup flag, printer, daemon port, serial and
    /// LPT settings and proxy values used by loading, printing and upload.
    /// </summary>
    private DriverAFileConfiguration configuration;
    /// <summary>
    /// Pairs the form, its labels, radios and buttons, and every CustomString holder below, with a
    /// string-table entry. The dictionary is handed to Global.LoadCulture together with the culture
    /// name.
    /// </summary>
    public Dictionary<object, string> ControlTexts;
    /// <summary>
    /// Text holders are read through their Name property wherever the form shows a column header or
    /// message. They must exist before ControlTexts uses them as keys.
    /// </summary>
    private CustomString statusHeader;
    private CustomString column0Header;
    private CustomString column1Header;
    private CustomString column2Header;
    private CustomString column3Header;
    private CustomString column4Header;
    private CustomString column5Header;
    private CustomString column6Header;
    private CustomString viewHeader;
    private CustomString printHeader;
    private CustomString viewColumnName;
    private CustomString printColumnName;
    private CustomString fileNotFoundMessage;
    private CustomString printSuccessMessage;
    private CustomString printErrorMessage;
    private CustomString noFolderSelectedMessage;
    private CustomString exportSuccessMessage;
    /// <summary>
    /// Obtained in the constructor and passed to the upload call made from the grid's upload
    /// column.
    /// </summary>
    private IOperations operations;
    /// <summary>
    /// Condition text built by searchbutton_Click and shared by LoadInvoices and both export
    /// handlers, so an export covers the same filter as the grid. Empty means no condition.
    /// </summary>
    private string filterClause = string.Empty;
    /// <summary>
    /// Set by the last sortable header click and cleared by clearbutton_Click. Both start empty and
    /// are sent unchanged to every GetInvoices call.
    /// </summary>
    private string sortColumn = string.Empty;
    private string sortDirection = string.Empty;
    /// <summary>
    /// The tin the whole form works on. It is passed to every InvoiceRecord and to the upload call,
    /// and it goes into the Excel file name and first column.
    /// </summary>
    private string tin = string.Empty;
    private string title = string.Empty;
    /// <summary>
    /// Compared with a string-table value in WriteSignatureCells to decide whether the amounts end
    /// two or three tokens from the end of a signature.
    /// </summary>
    private string signatureFormat = string.Empty;
    /// <summary>
    /// One-based page being shown. Every page load requests offset (currentPage - 1) * pageSize, so
    /// page 3 starts at record 40.
    /// </summary>
    private int currentPage = 1;
    /// <summary>
    /// Rows per page. With 45 records, UpdatePaging computes Math.Ceiling(45 / 20) = 3 pages.
    /// </summary>
    private int pageSize = 20;

    /// <summary>
    /// Order matters here. The text holders are created first because InitializeControlTexts uses
    /// them as keys, and LoadCulture needs the finished dictionary. The configuration must be read
    /// before LoadInvoices reads its backup flag.
    /// </summary>
    public InvoiceListForm(string tin, string title, string culture, bool showActionColumns, string signatureFormat = "0") {
        InitializeComponent();
        InitializeTexts();
        InitializeControlTexts();
        LoadCulture(culture);
        configuration = Global.ReadConfigSettings();
        // The current culture is captured before SetThreadCulture replaces it, so FormClosing can
        // restore it. Number formatting in the Excel export later runs under the driver culture
        // set here.
        previousCulture = Thread.CurrentThread.CurrentCulture;
        Global.SetThreadCulture(Global.GetDriverBCulture());
        ConfigureColumns(showActionColumns);
        // All four navigation buttons start disabled and the no-records label hidden. The first
        // LoadInvoices call below enables what the record count allows.
        buttonFirstPage.Enabled = false;
        buttonBackward.Enabled = false;
        buttonForward.Enabled = false;
        buttonlastpage.Enabled = false;
        lblResult.Visible = false;
        this.tin = tin;
        this.title = title;
        this.signatureFormat = signatureFormat;
        // Appends the title to the designer's header text between two string-table fragments.
        lblCriteria.Text = lblCriteria.Text + StringTable.bae(-1048989796) + title + StringTable.bae(-1048989801);
        // Initial load of page one, while filterClause and the sort fields are still empty.
        LoadInvoices(0, pageSize, this.tin);
        new Torvemex.VFDBox.Core.Configuration.Config();
        operations = VfdOperations.GetOperationClass();
        // Both date pickers share one custom format string. Format must be Custom for CustomFormat
        // to take effect.
        string dateFormat = StringTable.bae(-1049023645);
        toDate.CustomFormat = fromDate.CustomFormat = dateFormat;
        fromDate.Format = DateTimePickerFormat.Custom;
        toDate.Format = DateTimePickerFormat.Custom;
        // Double buffering on the form and on most panels, pickers and buttons reduces flicker
        // when the grid and paging bar redraw.
        DoubleBuffered = true;
        Global.SetDoubleBuffered(buttonBackward);
        Global.SetDoubleBuffered(clearbutton);
        Global.SetDoubleBuffered(exportDailySale);
        Global.SetDoubleBuffered(searchbutton);
        Global.SetDoubleBuffered(buttonFirstPage);
        Global.SetDoubleBuffered(buttonlastpage);
        Global.SetDoubleBuffered(buttonForward);
        Global.SetDoubleBuffered(lblTo);
        Global.SetDoubleBuffered(lblTo);
        Global.SetDoubleBuffered(lblFilter);
        Global.SetDoubleBuffered(panel2);
        Global.SetDoubleBuffered(toDate);
        Global.SetDoubleBuffered(fromDate);
        Global.SetDoubleBuffered(panel3);
        Global.SetDoubleBuffered(panelSearchFilter);
        Global.SetDoubleBuffered(panel1);
    }

    /// <summary>
    /// Creates each CustomString from a string-table entry. column0Header, column3Header and
    /// statusHeader are built from the same keys that ConfigureColumns later gives those columns as
    /// names.
    /// </summary>
    private void InitializeTexts() {
        statusHeader = new CustomString(StringTable.bae(-1049023667));
        column0Header = new CustomString(StringTable.bae(-1049023674));
        column1Header = new CustomString(StringTable.bae(-1049023661));
        column2Header = new CustomString(StringTable.bae(-1049023578));
        column3Header = new CustomString(StringTable.bae(-1049001936));
        column4Header = new CustomString(StringTable.bae(-1049023604));
        column5Header = new CustomString(StringTable.bae(-1049019378));
        column6Header = new CustomString(StringTable.bae(-1049019374));
        viewHeader = new CustomString(StringTable.bae(-1049023598));
        printHeader = new CustomString(StringTable.bae(-1049023513));
        viewColumnName = new CustomString(StringTable.bae(-1049023541));
        printColumnName = new CustomString(StringTable.bae(-1049023523));
        fileNotFoundMessage = new CustomString(StringTable.bae(-1049024466));
        printSuccessMessage = new CustomString(StringTable.bae(-1049024506));
        printErrorMessage = new CustomString(StringTable.bae(-1049024393));
        noFolderSelectedMessage = new CustomString(StringTable.bae(-1049024328));
        exportSuccessMessage = new CustomString(StringTable.bae(-1049024358));
    }

    /// <summary>
    /// Dictionary.Add throws on a duplicate or null key, so each control or holder appears once.
    /// This is also why InitializeTexts must run first.
    /// </summary>
    private void InitializeControlTexts() {
        ControlTexts = new Dictionary<object, string>();
        ControlTexts.Add(this, StringTable.bae(-1049024296));
        ControlTexts.Add(toLbl, StringTable.bae(-1049024212));
        ControlTexts.Add(lblTo, StringTable.bae(-1049024208));
        ControlTexts.Add(lblFilter, StringTable.bae(-1049024249));
        ControlTexts.Add(lblResult, StringTable.bae(-1049024148));
        ControlTexts.Add(lblCriteria, StringTable.bae(-1049024141));
        ControlTexts.Add(radioNoFilter, StringTable.bae(-1049024188));
        ControlTexts.Add(radioOfflineSales, StringTable.bae(-1049024170));
        ControlTexts.Add(radioOnlineSales, StringTable.bae(-1049024070));
        ControlTexts.Add(searchbutton, StringTable.bae(-1049024127));
        ControlTexts.Add(clearbutton, StringTable.bae(-1049024108));
        ControlTexts.Add(exportDailySale, StringTable.bae(-1049024026));
        ControlTexts.Add(labelTotalLabel, StringTable.bae(-1049019195));
        ControlTexts.Add(labelPages, StringTable.bae(-1049019180));
        ControlTexts.Add(lblTotalPage, StringTable.bae(-1049019097));
        ControlTexts.Add(statusHeader, StringTable.bae(-1049024056));
        ControlTexts.Add(column0Header, StringTable.bae(-1049024034));
        ControlTexts.Add(column1Header, StringTable.bae(-1049022940));
        ControlTexts.Add(column2Header, StringTable.bae(-1049022965));
        ControlTexts.Add(column3Header, StringTable.bae(-1049022958));
        ControlTexts.Add(column4Header, StringTable.bae(-1049022855));
        ControlTexts.Add(column5Header, StringTable.bae(-1049022898));
        ControlTexts.Add(column6Header, StringTable.bae(-1049022807));
        ControlTexts.Add(viewHeader, StringTable.bae(-1049022799));
        ControlTexts.Add(printHeader, StringTable.bae(-1049022823));
        ControlTexts.Add(viewColumnName, StringTable.bae(-1049022750));
        ControlTexts.Add(printColumnName, StringTable.bae(-1049022772));
        ControlTexts.Add(fileNotFoundMessage, StringTable.bae(-1049022679));
        ControlTexts.Add(printSuccessMessage, StringTable.bae(-1049022667));
        ControlTexts.Add(printErrorMessage, StringTable.bae(-1049022690));
        ControlTexts.Add(noFolderSelectedMessage, StringTable.bae(-1049022599));
        ControlTexts.Add(exportSuccessMessage, StringTable.bae(-1049022655));
    }

    /// <summary>
    /// Thin wrapper that applies the culture in one step once ControlTexts exists.
    /// </summary>
    private void LoadCulture(string culture) {
        Global.LoadCulture(ControlTexts, culture);
    }

    /// <summary>
    /// Adds extended window style 0x02000000 (WS_EX_COMPOSITED in Win32), which makes Windows paint
    /// the form and its child controls bottom-to-top with double buffering.
    /// </summary>
    protected override CreateParams CreateParams {
        get {
            CreateParams createParams = base.CreateParams;
            createParams.ExStyle |= 0x02000000;
            return createParams;
        }
    }

    /// <summary>
    /// Grid columns are set up by position and bound by DataPropertyName; AutoGenerateColumns is
    /// off so only these columns appear. With action columns there are 13 positions (0-7 data, 8-12
    /// actions); without them there are 10 (0-7 data, 8-9 actions). The status image column is then
    /// inserted at index 0, shifting every other column right by one.
    /// </summary>
    public void ConfigureColumns(bool showActionColumns) {
        dataGridViewResult.AutoGenerateColumns = false;
        if (showActionColumns) {
            dataGridViewResult.ColumnCount = 13;
        } else {
            dataGridViewResult.ColumnCount = 10;
        }
        // Each call sets header, name and bound property. IsColumn, CellFormatting and the
        // header-click sort look columns up by name, so renaming a column changes which handler
        // reacts to it.
        SetupColumn(0, column0Header.Name, StringTable.bae(-1049023674), StringTable.bae(-1049023674));
        SetupColumn(1, column1Header.Name, StringTable.bae(-1049022634), StringTable.bae(-1049022634));
        SetupColumn(2, column2Header.Name, StringTable.bae(-1049022534), StringTable.bae(-1049022534));
        // Column 3 is right-aligned, and its header is the one click that turns on isNumericSort.
        SetupColumn(3, column3Header.Name, StringTable.bae(-1049001936), StringTable.bae(-1049001936))
            .DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        SetupColumn(4, column4Header.Name, StringTable.bae(-1049022581), StringTable.bae(-1049022581));
        SetupColumn(5, column5Header.Name, StringTable.bae(-1049022561), StringTable.bae(-1049025954));
        SetupColumn(6, column6Header.Name, StringTable.bae(-1049022496), StringTable.bae(-1049022496));
        // Column 7 gets a fixed string-table header rather than a translated holder.
        SetupColumn(7, StringTable.bae(-1049022474), StringTable.bae(-1049022500), StringTable.bae(-1049022500));
        if (showActionColumns) {
            // The view and print columns take their names from translated holders.
            // CellContentClick and CellFormatting must therefore match against viewColumnName.Name
            // and printColumnName.Name, not fixed strings.
            SetupColumn(8, viewHeader.Name, viewColumnName.Name, StringTable.bae(-1049023453))
                .DefaultCellStyle.ForeColor = Color.Blue;
            SetupColumn(9, printHeader.Name, printColumnName.Name, StringTable.bae(-1049023440))
                .DefaultCellStyle.ForeColor = Color.Blue;
            // Column 10's name is the one CellContentClick checks before opening the record's
            // QRString as a web address.
            SetupColumn(10, StringTable.bae(-1049023488), StringTable.bae(-1049023382), StringTable.bae(-1049023364))
                .DefaultCellStyle.ForeColor = Color.Blue;
            // Column 10 is hidden when Global.GetRAName(true) returns a particular string-table
            // value. The column still exists and keeps its name.
            if (Global.GetRAName(true) == StringTable.bae(-1049023424)) {
                dataGridViewResult.Columns[10].Visible = false;
            }
            // Column 12 here, and column 9 in the other layout, carry the name the upload branch
            // of CellContentClick matches, so upload works in both layouts.
            SetupColumn(11, StringTable.bae(-1049024267), StringTable.bae(-1049024267), StringTable.bae(-1049023398))
                .DefaultCellStyle.ForeColor = Color.Blue;
            SetupColumn(12, StringTable.bae(-1048977871), StringTable.bae(-1048977871), StringTable.bae(-1049023314))
                .DefaultCellStyle.ForeColor = Color.Blue;
        } else {
            // Without action columns only two extra columns remain, at different positions than
            // above. This is why the handlers match columns by name instead of by index.
            SetupColumn(8, StringTable.bae(-1049024267), StringTable.bae(-1049023310), StringTable.bae(-1049023398))
                .DefaultCellStyle.ForeColor = Color.Blue;
            SetupColumn(9, StringTable.bae(-1048977871), StringTable.bae(-1048977871), StringTable.bae(-1049023314))
                .DefaultCellStyle.ForeColor = Color.Blue;
        }
        // Inserted last so the SetupColumn indexes above refer to positions before the shift. Its
        // name equals the key statusHeader was built from.
        DataGridViewImageColumn statusColumn = new DataGridViewImageColumn();
        statusColumn.Width = 16;
        statusColumn.DataPropertyName = StringTable.bae(-1049023354);
        statusColumn.Name = StringTable.bae(-1049023667);
        statusColumn.HeaderText = statusHeader.Name;
        statusColumn.ToolTipText = StringTable.bae(-1049023253);
        statusColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        dataGridViewResult.Columns.Insert(0, statusColumn);
        // Turns off the blank new-row line, so the grid shows only the bound records.
        dataGridViewResult.AllowUserToAddRows = false;
    }

    /// <summary>
    /// Works on an existing column at the given position and returns it so callers can chain style
    /// settings.
    /// </summary>
    private DataGridViewColumn SetupColumn(int index, string headerText, string name, string dataPropertyName) {
        DataGridViewColumn column = dataGridViewResult.Columns[index];
        column.HeaderText = headerText;
        column.Name = name;
        column.DataPropertyName = dataPropertyName;
        return column;
    }

    /// <summary>
    /// Fetches one page from InvoiceRecord using the shared filter and sort fields, and gets the
    /// total match count through the out parameter. DataSource is set to null before the new list
    /// is assigned. With no matches, the grid and paging bar are hidden and the no-records label is
    /// shown; UpdatePaging then returns early and leaves the old page labels in place.
    /// </summary>
    public void LoadInvoices(int offset, int count, string tinNumber) {
        InvoiceRecord invoiceRecord = new InvoiceRecord(tinNumber, configuration.Config.IsBackupEnable);
        int totalRecords = 0;
        dataGridViewResult.DataSource = null;
        dataGridViewResult.DataSource = invoiceRecord.GetInvoices(offset, count, out totalRecords, filterClause, sortColumn, sortDirection, isNumericSort, false);
        if (totalRecords > 0) {
            lblResult.Visible = false;
            dataGridViewResult.Visible = true;
            dataGridViewResult.ReadOnly = true;
            panel1.Visible = true;
            exportDailySale.Visible = true;
        } else {
            dataGridViewResult.Visible = false;
            panel1.Visible = false;
            lblResult.Visible = true;
        }
        UpdatePaging(totalRecords);
    }

    /// <summary>
    /// Shows text in a modal TextViewerForm and disposes it when the dialog closes.
    /// </summary>
    public void ShowTextDialog(string content, string dialogTitle) {
        using (TextViewerForm viewer = new TextViewerForm { Content = content, Title = dialogTitle }) {
            viewer.ApplyContent();
            viewer.ShowDialog();
        }
    }

    /// <summary>
    /// Matches a clicked position to a column by name. It returns false when no column has that
    /// name, for example the view and print names in the layout without action columns.
    /// </summary>
    private bool IsColumn(int columnIndex, string columnName) {
        DataGridViewColumn column = dataGridViewResult.Columns[columnName];
        return column != null && column.Index == columnIndex;
    }

    /// <summary>
    /// Dispatches a cell click by the clicked column's name. Every branch acts on CurrentRow and
    /// skips rows whose bound item is not an InvoiceRecord.
    /// </summary>
    private void dataGridViewSearchResult_CellContentClick(object sender, DataGridViewCellEventArgs e) {
        if (IsColumn(e.ColumnIndex, viewColumnName.Name)) {
            if (sender is DataGridView) {
                // A record without a signature is only logged, not opened.
                InvoiceRecord record = dataGridViewResult.CurrentRow.DataBoundItem as InvoiceRecord;
                if (record == null || string.IsNullOrWhiteSpace(record.Signature)) {
                    VFDLogger.LogInfoMessage(StringTable.bae(-1049023272));
                    return;
                }
                ViewInvoice(record);
            }
        } else if (IsColumn(e.ColumnIndex, printColumnName.Name)) {
            // Printing is likewise limited to signed records, but without a log entry.
            InvoiceRecord record = dataGridViewResult.CurrentRow.DataBoundItem as InvoiceRecord;
            if (record != null && !string.IsNullOrWhiteSpace(record.Signature)) {
                PrintInvoice(record);
            }
        } else if (IsColumn(e.ColumnIndex, StringTable.bae(-1049023382))) {
            InvoiceRecord record = dataGridViewResult.CurrentRow.DataBoundItem as InvoiceRecord;
            // Only absolute http or https addresses are passed to Process.Start, which hands them
            // to the shell's default handler. Other schemes and relative strings are ignored
            // without a message.
            if (record != null && !string.IsNullOrWhiteSpace(record.QRString)) {
                try {
                    Uri verificationUri;
                    if (Uri.TryCreate(record.QRString, UriKind.Absolute, out verificationUri)
                        && (verificationUri.Scheme == Uri.UriSchemeHttp || verificationUri.Scheme == Uri.UriSchemeHttps)) {
                        Process.Start(record.QRString);
                    }
                } catch (Exception ex) {
                    MessageBox.Show(StringTable.bae(-1049030115));
                    VFDLogger.HandleExceptions(ex);
                }
            }
        } else if (IsColumn(e.ColumnIndex, StringTable.bae(-1048977871))) {
            InvoiceRecord record = dataGridViewResult.CurrentRow.DataBoundItem as InvoiceRecord;
            if (record != null) {
                string message;
                long errorCode;
                // The upload call returns true on success. On failure the returned message is
                // shown, or, when that message is empty, one looked up from errorCode.
                if (new VfdOperations()._UploadLocalAuthoirisedReceipt(operations, record.InvoiceNumber, tin, configuration.Config.IsDeviceConnectedToLocalServer, configuration.Config.IsPriceTaxIncluding, configuration.Config.ProxyAddress, configuration.Config.ProxyUserName, configuration.Config.ProxyPasscode, out message, out errorCode)) {
                    MessageBox.Show(StringTable.bae(-1049029985));
                } else {
                    if (string.IsNullOrEmpty(message)) {
                        message = Global.GetValueofError(errorCode);
                    }
                    MessageBox.Show(message, StringTable.bae(-1049029939), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // The list reloads from page one after either outcome so the row's current state
                // is shown.
                currentPage = 1;
                LoadInvoices(0, pageSize, tin);
            }
        }
    }

    /// <summary>
    /// Picks how to show a record, first match wins. A non-empty stream for port printing is
    /// converted from printer escape commands into text. Otherwise, an existing file is shown as
    /// text if marked as a text file, opened through OpenFile if it has one particular extension,
    /// or else opened in the default browser. With neither stream nor file, a not-found message
    /// appears.
    /// </summary>
    private void ViewInvoice(InvoiceRecord record) {
        string filePath = record.FilePath;
        if (record.IsPortPrinting == 1 && record.InvoiceStream != null && record.InvoiceStream.Length != 0) {
            string text = Global.GetString(new EscapeCommandList().ConvertStreamToText(record.InvoiceStream));
            ShowTextDialog(text, record.InvoiceNumber);
            return;
        }
        if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath)) {
            if (record.IsTextFile) {
                ShowTextDialog(File.ReadAllText(filePath), record.InvoiceNumber);
                return;
            }
            if (Path.GetExtension(filePath) == StringTable.bae(-1049023237)) {
                OpenFile(filePath);
                return;
            }
            OpenInBrowser(filePath);
            return;
        }
        MessageBox.Show(fileNotFoundMessage.Name, StringTable.bae(-1049023241), MessageBoxButtons.OK);
    }

    /// <summary>
    /// Sends a record to the printer chosen by configuration. Stored streams go to the serial port,
    /// the LPT port or the print daemon, checked in that order. Stored files go only through the
    /// daemon, and only when neither port mode is on. The daemon object is created up front for
    /// every path and disconnected in finally, including after an exception.
    /// </summary>
    private void PrintInvoice(InvoiceRecord record) {
        DaemonCtrl daemon = null;
        try {
            string filePath = record.FilePath;
            string printer = configuration.Config.DefaultPrinter;
            daemon = new DaemonCtrl(StringTable.bae(-1049023219), configuration.Config.DaemonTcpPort);
            if (record.IsPortPrinting == 1 && record.InvoiceStream != null && record.InvoiceStream.Length != 0) {
                // PrependOrAppendText adds Global.DuplicateInvoiceIdentifier to the bytes so the
                // reprint carries that identifier.
                byte[] data = new EscapeCommandList().PrependOrAppendText(record.InvoiceStream, Global.DuplicateInvoiceIdentifier);
                if (configuration.Config.IsPortPrinting == 1) {
                    // Success is shown only when PrintToPort returns true; a false return shows
                    // nothing.
                    if (Global.PrintToPort(data, configuration.Config.SerialPort.Name, configuration.Config.SerialPort.BaudRate, configuration.Config.SerialPort.DataBits, configuration.Config.SerialPort.Parity, configuration.Config.SerialPort.StopBits)) {
                        ShowPrintSuccess();
                    }
                } else if (configuration.Config.IsLPTPrinting == 1) {
                    if (Global.PrintLPT(configuration.Config.LPTPort, data)) {
                        VFDLogger.LogInfoMessage(StringTable.bae(-1049023111));
                        ShowPrintSuccess();
                    }
                } else {
                    daemon.Connect();
                    // Sends the byte data through the daemon to the configured printer; no file
                    // path is involved.
                    daemon.PrintDocument(string.Empty, printer, string.Empty, true, data);
                    ShowPrintSuccess();
                }
            } else if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath)) {
                if (configuration.Config.IsPortPrinting == 0 && configuration.Config.IsLPTPrinting == 0) {
                    daemon.Connect();
                    daemon.PrintDocument(filePath, printer);
                    ShowPrintSuccess();
                } else {
                    // A file-based invoice cannot be sent to a serial or LPT port, so the user is
                    // shown a message instead.
                    MessageBox.Show(StringTable.bae(-1049023148), StringTable.bae(-1049023015), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
            } else {
                MessageBox.Show(fileNotFoundMessage.Name, StringTable.bae(-1049030100), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        } catch (Exception ex) {
            // Any failure, including a refused daemon connection, is shown with the exception text
            // and logged.
            MessageBox.Show(printErrorMessage.Name + ex.Message, StringTable.bae(-1049030093), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            VFDLogger.LogErrorMessage(StringTable.bae(-1049030141) + ex.Message);
        } finally {
            if (daemon != null) {
                daemon.Disconnect();
            }
        }
    }

    /// <summary>
    /// Shared success box for every print path.
    /// </summary>
    private void ShowPrintSuccess() {
        MessageBox.Show(printSuccessMessage.Name, StringTable.bae(-1049023203), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    private void OpenInBrowser(string filePath) {
        try {
            string browserPath = GetDefaultBrowserPath();
            if (!string.IsNullOrEmpty(browserPath)) {
                Uri fileUri = new Uri(filePath);
                RunProcess(browserPath, fileUri.AbsoluteUri);
            } else {
                MessageBox.Show(StringTable.bae(-1049029856));
            }
        } catch (Exception ex) {
            VFDLogger.LogErrorMessage(StringTable.bae(-1049029767) + ex.Message);
            MessageBox.Show(StringTable.bae(-1049029716));
        }
    }

    /// <summary>
    /// Starts the file path itself as a process. It returns 1 when started and -1, after logging,
    /// on failure; the caller here ignores the result.
    /// </summary>
    private int OpenFile(string filePath) {
        try {
            ProcessStartInfo startInfo = new ProcessStartInfo(filePath);
            new Process { EnableRaisingEvents = true, StartInfo = startInfo }.Start();
            return 1;
        } catch (Exception ex) {
            VFDLogger.LogErrorMessage(StringTable.bae(-1049029746) + ex.Message);
            return -1;
        }
    }

    /// <summary>
    /// Returns the exit code only if the process has already exited right after starting, 0 while
    /// it is still running, and -1 after logging if starting fails.
    /// </summary>
    private int RunProcess(string fileName, string arguments) {
        try {
            ProcessStartInfo startInfo = new ProcessStartInfo(fileName, arguments);
            Process process = new Process { EnableRaisingEvents = true, StartInfo = startInfo };
            process.Start();
            return process.HasExited ? process.ExitCode : 0;
        } catch (Exception ex) {
            VFDLogger.LogErrorMessage(StringTable.bae(-1049029668) + ex.Message);
            return -1;
        }
    }

    /// <summary>
    /// Reads the default-browser program id from a per-user registry key, looks up that id's
    /// command under HKEY_CLASSES_ROOT, and extracts the executable path with a regular expression.
    /// It returns an empty string when the command key is missing, when the pattern does not match,
    /// or when any step throws, for example because the per-user key is missing.
    /// </summary>
    private static string GetDefaultBrowserPath() {
        try {
            using (RegistryKey choiceKey = Registry.CurrentUser.OpenSubKey(StringTable.bae(-1049030625), false)) {
                // ToString on the value means a missing value throws and falls through to the
                // catch.
                string progId = choiceKey.GetValue(StringTable.bae(-1049030493)).ToString();
                using (RegistryKey commandKey = Registry.ClassesRoot.OpenSubKey(progId + StringTable.bae(-1049030466), false)) {
                    if (commandKey == null) {
                        return string.Empty;
                    }
                    // The unnamed default value of the command key holds the command line.
                    string command = (string)commandKey.GetValue(string.Empty);
                    Regex pathPattern = new Regex(StringTable.bae(-1049030504));
                    Match match = pathPattern.Match(command);
                    return match.Success ? match.Value : string.Empty;
                }
            }
        } catch (Exception ex) {
            VFDLogger.LogErrorMessage(StringTable.bae(-1049030417) + ex.Message);
            return string.Empty;
        }
    }

    /// <summary>
    /// Recomputes the page count and button states after a load. A count of zero returns before
    /// anything changes, so labels and buttons keep their previous values. With 45 records at 20
    /// per page there are 3 pages; on page 3, forward and last are disabled and back and first are
    /// enabled.
    /// </summary>
    private void UpdatePaging(long totalCount) {
        int totalRecords = (int)totalCount;
        if (totalRecords == 0) {
            return;
        }
        // totalPages is zeroed before recomputing, so the test below holds whenever currentPage is
        // 0. The header-click sort sets currentPage to 0 to return to page one.
        totalPages = 0;
        if (totalRecords > 0) {
            if (totalPages == 0 && currentPage == 0) {
                currentPage = 1;
                buttonFirstPage.Enabled = true;
                buttonBackward.Enabled = false;
                buttonForward.Enabled = true;
                buttonlastpage.Enabled = true;
            }
            // Decimal division keeps the fraction so Math.Ceiling rounds a partial page up: 41
            // records give 3 pages, not 2.
            totalPages = (int)Math.Ceiling((decimal)totalRecords / pageSize);
            bool onFirstPage = currentPage == 1 || totalPages == 1;
            buttonBackward.Enabled = !onFirstPage;
            buttonFirstPage.Enabled = !onFirstPage;
            bool onLastPage = currentPage >= totalPages;
            buttonForward.Enabled = !onLastPage;
            buttonlastpage.Enabled = !onLastPage;
            // A page beyond the new count, left over when a filter shrinks the result, is pulled
            // back to the last page for the text box and later navigation.
            if (currentPage > totalPages) {
                currentPage = totalPages;
            }
        }
        // labelPage gets the record count and labelOf the page count.
        labelPage.Text = totalRecords.ToString();
        labelOf.Text = totalPages.ToString();
        // Setting the text raises TextChanged, which calls GoToPage. Because currentPage already
        // matches, that call returns without a second load.
        textBoxPageNumber.Text = currentPage.ToString();
    }

    private void textBoxPageNumber_TextChanged(object sender, EventArgs e) {
        GoToPage(textBoxPageNumber.Text);
    }

    /// <summary>
    /// Parses the page the user typed. Unparsable text gives 0 and is ignored, as are an unchanged
    /// page and an empty result. A page above the count is clamped, so 7 with 3 pages becomes 3.
    /// The text box is then rewritten, which re-enters this method and returns at once, and the
    /// page is loaded.
    /// </summary>
    private void GoToPage(object value) {
        int page = 0;
        int.TryParse(value as string, out page);
        if (currentPage == page || totalPages <= 0 || page <= 0) {
            return;
        }
        if (page >= 1 && page <= totalPages) {
            currentPage = page;
        } else if (page <= 1) {
            currentPage = 1;
        } else if (page >= totalPages) {
            currentPage = totalPages;
        }
        textBoxPageNumber.Text = currentPage.ToString();
        LoadInvoices((currentPage - 1) * pageSize, pageSize, tin);
    }

    /// <summary>
    /// The four click handlers differ only in the direction passed to Navigate.
    /// </summary>
    private void buttonfirstpage_Click(object sender, EventArgs e) {
        Navigate(PageNavigation.First);
    }

    private void buttonForward_Click(object sender, EventArgs e) {
        Navigate(PageNavigation.Next);
    }

    private void buttonBackward_Click(object sender, EventArgs e) {
        Navigate(PageNavigation.Previous);
    }

    private void buttonlastpage_Click(object sender, EventArgs e) {
        Navigate(PageNavigation.Last);
    }

    /// <summary>
    /// Moves currentPage and sets the button states directly, then loads that page. An out-of-range
    /// currentPage is first turned into a jump to the last or first page. First and Last return
    /// without loading when already there. Previous and Next do no bounds check themselves; they
    /// depend on the buttons being disabled at the ends.
    /// </summary>
    private void Navigate(PageNavigation direction) {
        if (currentPage > totalPages) {
            direction = PageNavigation.Last;
        }
        if (currentPage < 1) {
            direction = PageNavigation.First;
        }
        switch (direction) {
            case PageNavigation.First:
                buttonBackward.Enabled = false;
                buttonFirstPage.Enabled = false;
                if (totalPages != 1) {
                    buttonForward.Enabled = true;
                    buttonlastpage.Enabled = true;
                }
                if (currentPage == 1) {
                    return;
                }
                currentPage = 1;
                break;
            case PageNavigation.Previous:
                currentPage--;
                if (currentPage <= 1) {
                    buttonBackward.Enabled = false;
                    buttonFirstPage.Enabled = false;
                }
                buttonForward.Enabled = true;
                buttonlastpage.Enabled = true;
                break;
            case PageNavigation.Next:
                currentPage++;
                if (currentPage >= totalPages) {
                    buttonForward.Enabled = false;
                    buttonlastpage.Enabled = false;
                }
                buttonBackward.Enabled = true;
                buttonFirstPage.Enabled = true;
                break;
            case PageNavigation.Last:
                buttonForward.Enabled = false;
                buttonlastpage.Enabled = false;
                if (totalPages != 1) {
                    buttonBackward.Enabled = true;
                    buttonFirstPage.Enabled = true;
                }
                if (currentPage == totalPages) {
                    return;
                }
                currentPage = totalPages;
                break;
        }
        // The offset follows the new page, so page 2 reads from record 20. The load also runs
        // UpdatePaging, which re-evaluates the buttons from the record count.
        LoadInvoices((currentPage - 1) * pageSize, pageSize, tin);
    }

    /// <summary>
    /// Builds filterClause from the checked date pickers and the selected radio button, resets to
    /// page one and reloads. The start date is taken at 00:00:00 and the end date at 23:59:59, so
    /// both whole days are included. The joining string is added only when a condition is already
    /// present. Unchecked pickers and the All radio add nothing.
    /// </summary>
    private void searchbutton_Click(object sender, EventArgs e) {
        DateTime startDate = fromDate.Value.Date + new TimeSpan(0, 0, 0);
        DateTime endDate = toDate.Value.Date + new TimeSpan(23, 59, 59);
        bool hasFilter = false;
        filterClause = string.Empty;
        if (fromDate.Checked) {
            filterClause = StringTable.bae(-1049030359) + Global.FormatDateTime(new DateTime?(startDate)) + StringTable.bae(-1049030338);
            hasFilter = true;
        }
        if (toDate.Checked) {
            if (hasFilter) {
                filterClause += StringTable.bae(-1049030346);
            }
            filterClause = filterClause + StringTable.bae(-1049030398) + Global.FormatDateTime(new DateTime?(endDate)) + StringTable.bae(-1049030338);
            hasFilter = true;
        }
        if (radioOnlineSales.Checked) {
            if (hasFilter) {
                filterClause += StringTable.bae(-1049030346);
            }
            filterClause += StringTable.bae(-1049030293);
        } else if (radioOfflineSales.Checked) {
            if (hasFilter) {
                filterClause += StringTable.bae(-1049030346);
            }
            filterClause += StringTable.bae(-1049030286);
        }
        currentPage = 1;
        LoadInvoices(0, pageSize, tin);
        // Only the date conditions set hasFilter, so the clear button is shown when at least one
        // date was used.
        if (hasFilter) {
            clearbutton.Visible = true;
        }
    }

    private void dataGridViewResult_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e) {
    }

    /// <summary>
    /// Runs for each cell as it is formatted and colours the view and print cells blue. Matching is
    /// by name, so nothing happens in the layout without those columns.
    /// </summary>
    private void dataGridViewResult_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
        string columnName = dataGridViewResult.Columns[e.ColumnIndex].Name;
        if (columnName.Equals(viewColumnName.Name) || columnName.Equals(printColumnName.Name)) {
            e.CellStyle.ForeColor = Color.Blue;
        }
    }

    /// <summary>
    /// Drops the filter, unchecks both dates, selects All, forgets the sort and reloads page one.
    /// </summary>
    private void clearbutton_Click(object sender, EventArgs e) {
        filterClause = string.Empty;
        toDate.Checked = fromDate.Checked = false;
        radioNoFilter.Checked = true;
        sortColumn = sortDirection = string.Empty;
        currentPage = 1;
        LoadInvoices(0, pageSize, tin);
    }

    /// <summary>
    /// Exports the batch result for the current filter as XML to a file in a chosen folder.
    /// Cancelling the dialog returns quietly, while an empty selection shows an error.
    /// ShowAsync(true) follows Show on both the success and the error path, and any exception is
    /// shown through MessageBoxHelper.
    /// </summary>
    private void exportDailySale_Click(object sender, EventArgs e) {
        try {
            string folder = string.Empty;
            using (FolderBrowserDialog dialog = new FolderBrowserDialog()) {
                dialog.Description = StringTable.bae(-1049030240);
                dialog.ShowNewFolderButton = true;
                if (dialog.ShowDialog() != DialogResult.OK) {
                    return;
                }
                folder = dialog.SelectedPath;
            }
            if (string.IsNullOrWhiteSpace(folder)) {
                MessageBox.Show(noFolderSelectedMessage.Name, StringTable.bae(-1049030263), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            InvoiceRecord invoiceRecord = new InvoiceRecord(tin, configuration.Config.IsBackupEnable);
            // Both date arguments are null, so only filterClause narrows the batch; the export
            // matches the grid's filter but not its sort or paging.
            BatchResult batchResult = invoiceRecord.GetBatchResult(null, null, filterClause);
            // From here on, folder holds the full output file path, which the success message
            // shows.
            folder = Path.Combine(folder, StringTable.bae(-1049030310));
            BusyIndicator.Show(this, StringTable.bae(-1049030246));
            XmlUtility.WriteXML(typeof(BatchResult), batchResult, folder);
            BusyIndicator.ShowAsync(true);
            MessageBox.Show(exportSuccessMessage.Name + folder, StringTable.bae(-1049030164), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        } catch (Exception ex) {
            BusyIndicator.ShowAsync(true);
            MessageBoxHelper.ShowMessage(ex.Message, MessageSeverity.Error);
        }
    }

    /// <summary>
    /// Sorts by the clicked header when its name is one of five sortable data columns, toggling
    /// direction on repeated clicks. Each sortable column maps to its own sort-field string. Any
    /// other column, including the status and action columns, returns without touching the sort
    /// fields.
    /// </summary>
    private void dataGridViewResult_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
        string columnName = dataGridViewResult.Columns[e.ColumnIndex].Name;
        if (string.IsNullOrWhiteSpace(columnName)) {
            return;
        }
        string sortField = string.Empty;
        bool sortable = false;
        // Cleared on every click; only column 3's branch sets it again.
        isNumericSort = false;
        if (columnName == StringTable.bae(-1049023674)) {
            sortField = StringTable.bae(-1049030195);
            sortable = true;
        } else if (columnName == StringTable.bae(-1049022634)) {
            sortField = StringTable.bae(-1049030181);
            sortable = true;
        } else if (columnName == StringTable.bae(-1049022534)) {
            sortField = StringTable.bae(-1049029078);
            sortable = true;
        } else if (columnName == StringTable.bae(-1049001936)) {
            sortField = StringTable.bae(-1049029059);
            sortable = true;
            isNumericSort = true;
        } else if (columnName == StringTable.bae(-1049022581)) {
            sortField = StringTable.bae(-1049029105);
            sortable = true;
        }
        string descendingMarker = StringTable.bae(-1049029104);
        string ascendingMarker = StringTable.bae(-1049029013);
        if (!sortable) {
            return;
        }
        string headerText = dataGridViewResult.Columns[e.ColumnIndex].HeaderText;
        // Markers are stripped from every header first, so afterwards only the clicked column
        // shows one.
        foreach (DataGridViewColumn column in dataGridViewResult.Columns) {
            string cleanHeader = column.HeaderText.Replace(descendingMarker, string.Empty);
            cleanHeader = cleanHeader.Replace(ascendingMarker, string.Empty);
            dataGridViewResult.Columns[column.Name].HeaderText = cleanHeader;
        }
        // A header showing the ascending marker flips to descending. Anything else, including a
        // first click, becomes ascending.
        if (headerText.Contains(ascendingMarker)) {
            headerText = headerText.Replace(ascendingMarker, string.Empty);
            headerText = headerText + StringTable.bae(-1048985956) + descendingMarker;
            sortColumn = sortField;
            sortDirection = StringTable.bae(-1049029022);
        } else {
            headerText = headerText.Replace(descendingMarker, string.Empty);
            headerText = headerText + StringTable.bae(-1048985956) + ascendingMarker;
            sortColumn = sortField;
            sortDirection = StringTable.bae(-1049028996);
        }
        dataGridViewResult.Columns[e.ColumnIndex].HeaderText = headerText;
        // currentPage 0 makes UpdatePaging's reset branch set page one and enable the navigation
        // buttons before recomputing them.
        currentPage = 0;
        LoadInvoices(0, pageSize, tin);
    }

    /// <summary>
    /// Restores the culture captured in the constructor so the driver culture does not outlast the
    /// form on this thread.
    /// </summary>
    private void InvoiceListForm_FormClosing(object sender, FormClosingEventArgs e) {
        Global.SetThreadCulture(previousCulture);
    }

    /// <summary>
    /// Each hover handler passes its own button to the matching Global helper.
    /// </summary>
    private void searchbutton_MouseEnter(object sender, EventArgs e) {
        Global.ButtonMouseEnter(searchbutton);
    }

    private void searchbutton_MouseLeave(object sender, EventArgs e) {
        Global.ButtonMouseLeave(searchbutton);
    }

    private void clearbutton_MouseEnter(object sender, EventArgs e) {
        Global.ButtonMouseEnter(clearbutton);
    }

    private void clearbutton_MouseLeave(object sender, EventArgs e) {
        Global.ButtonMouseLeave(clearbutton);
    }

    private void exportDailySale_MouseEnter(object sender, EventArgs e) {
        Global.ButtonMouseEnter(exportDailySale);
    }

    private void exportDailySale_MouseLeave(object sender, EventArgs e) {
        Global.ButtonMouseLeave(exportDailySale);
    }

    private void buttonfirstpage_MouseEnter(object sender, EventArgs e) {
        Global.ButtonMouseEnter(buttonFirstPage);
    }

    private void buttonfirstpage_MouseLeave(object sender, EventArgs e) {
        Global.ButtonMouseLeave(buttonFirstPage);
    }

    private void buttonBackward_MouseEnter(object sender, EventArgs e) {
        Global.ButtonMouseEnter(buttonBackward);
    }

    private void buttonBackward_MouseLeave(object sender, EventArgs e) {
        Global.ButtonMouseLeave(buttonBackward);
    }

    private void buttonForward_MouseEnter(object sender, EventArgs e) {
        Global.ButtonMouseEnter(buttonForward);
    }

    private void buttonForward_MouseLeave(object sender, EventArgs e) {
        Global.ButtonMouseLeave(buttonForward);
    }

    private void buttonlastpage_MouseEnter(object sender, EventArgs e) {
        Global.ButtonMouseEnter(buttonlastpage);
    }

    private void buttonlastpage_MouseLeave(object sender, EventArgs e) {
        Global.ButtonMouseLeave(buttonlastpage);
    }

    private void exportDetailSale_MouseEnter(object sender, EventArgs e) {
        Global.ButtonMouseEnter(exportDetailSale);
    }

    private void exportDetailSale_MouseLeave(object sender, EventArgs e) {
        Global.ButtonMouseLeave(exportDetailSale);
    }

    /// <summary>
    /// Fetches invoices with offset 0, count 0 and a final true flag, unlike the paged call in
    /// LoadInvoices, under the grid's filter and sort. Nothing happens when the list is null or
    /// empty or the folder dialog is cancelled. Otherwise success shows the file path and failure
    /// shows a fixed message.
    /// </summary>
    private void exportDetailSale_Click(object sender, EventArgs e) {
        InvoiceRecord invoiceRecord = new InvoiceRecord(tin, configuration.Config.IsBackupEnable);
        int totalRecords = 0;
        List<InvoiceRecord> invoices = invoiceRecord.GetInvoices(0, 0, out totalRecords, filterClause, sortColumn, sortDirection, isNumericSort, true);
        if (invoices == null || invoices.Count == 0) {
            return;
        }
        if (FolderBrowserdialog.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(FolderBrowserdialog.SelectedPath)) {
            return;
        }
        string filePath;
        if (ExportToExcel(invoices, FolderBrowserdialog.SelectedPath, tin, out filePath)) {
            MessageBox.Show(StringTable.bae(-1049029047) + filePath, StringTable.bae(-1049028988), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        MessageBox.Show(StringTable.bae(-1049028893));
    }

    /// <summary>
    /// Creates a subfolder under the chosen folder if needed and writes one workbook named from the
    /// tin. filePath is set first to the folder and then to the workbook path, so the caller gets
    /// the furthest path reached even on failure. The method returns true only after the workbook
    /// is written and logs any exception instead of throwing.
    /// </summary>
    private bool ExportToExcel(List<InvoiceRecord> invoices, string selectedFolder, string tinNumber, out string filePath) {
        filePath = string.Empty;
        bool exported = false;
        try {
            string exportFolder = selectedFolder + StringTable.bae(-1049028899);
            filePath = exportFolder;
            if (!Directory.Exists(exportFolder)) {
                Directory.CreateDirectory(exportFolder);
            }
            string excelPath = exportFolder + StringTable.bae(-1048994958) + tinNumber + StringTable.bae(-1049028832);
            filePath = excelPath;
            IWorkbook workbook = new XSSFWorkbook();
            int sheetNumber = 1;
            // Sheets are numbered from 1, and CreateSheet gives each a header row.
            ISheet sheet = CreateSheet(workbook, StringTable.bae(-1049028804) + sheetNumber);
            int rowIndex = 0;
            foreach (InvoiceRecord invoice in invoices) {
                // After 1,048,500 data rows a new sheet is started; with the header row this stays
                // under the xlsx limit of 1,048,576 rows per sheet.
                if (rowIndex == 1048500) {
                    sheetNumber++;
                    sheet = CreateSheet(workbook, StringTable.bae(-1049028804) + sheetNumber);
                    rowIndex = 0;
                }
                // rowIndex + 1 leaves row 0 for the header.
                IRow row = sheet.CreateRow(rowIndex + 1);
                row.CreateCell(0).SetCellValue(tinNumber);
                row.CreateCell(1).SetCellValue(invoice.CustomerTIN);
                row.CreateCell(2).SetCellValue(invoice.CustomerName);
                row.CreateCell(3).SetCellValue(invoice.DateTime);
                row.CreateCell(4).SetCellValue(invoice.InvoiceNumber);
                row.CreateCell(5).SetCellValue(invoice.TransactionType);
                if (!string.IsNullOrEmpty(invoice.Signature)) {
                    // A signature that fails here only logs errors. The row keeps its first six
                    // cells and the export continues.
                    try {
                        WriteSignatureCells(row, invoice.Signature);
                    } catch (Exception ex) {
                        VFDLogger.LogErrorMessage(StringTable.bae(-1049028862) + invoice.InvoiceNumber + StringTable.bae(-1049028746) + ex.Message);
                        VFDLogger.LogErrorMessage(StringTable.bae(-1049028796));
                    }
                } else {
                    // Unsigned invoices get placeholder text in cells 6 to 11 and nothing in cell
                    // 12.
                    SetPlaceholders(row, 6, 11);
                }
                rowIndex++;
            }
            // FileMode.Create overwrites an earlier export with the same path.
            using (FileStream stream = new FileStream(excelPath, FileMode.Create, FileAccess.Write)) {
                workbook.Write(stream);
                exported = true;
            }
        } catch (Exception ex) {
            VFDLogger.LogErrorMessage(StringTable.bae(-1049028692) + ex.Message);
        }
        return exported;
    }

    /// <summary>
    /// Fills cells 6 to 12 from the signature, split on spaces and newlines with empty pieces
    /// dropped. At least six tokens are needed; with fewer, placeholders go in cells 6 to 11 and
    /// the raw signature in cell 12.
    /// </summary>
    private void WriteSignatureCells(IRow row, string signature) {
        string[] parts = signature.Split(new char[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length <= 5) {
            SetPlaceholders(row, 6, 11);
            row.CreateCell(12).SetCellValue(signature);
            return;
        }
        // Amounts are read from three consecutive tokens ending two or three from the end. With 8
        // tokens and offset 3, thirdAmount is token 5, secondAmount token 4 and firstAmount token
        // 3. The six-token minimum keeps every index at 0 or above.
        int offset = signatureFormat == StringTable.bae(-1048991206) ? 2 : 3;
        decimal thirdAmount;
        decimal secondAmount;
        decimal firstAmount;
        // The non-short-circuit & runs all three TryParse calls, so every out variable is assigned
        // before use. Parsing here and the later ToString calls follow the thread culture set in
        // the constructor.
        bool parsed = decimal.TryParse(parts[parts.Length - offset], out thirdAmount)
            & decimal.TryParse(parts[parts.Length - offset - 1], out secondAmount)
            & decimal.TryParse(parts[parts.Length - offset - 2], out firstAmount);
        if (!parsed) {
            SetPlaceholders(row, 6, 11);
            row.CreateCell(12).SetCellValue(signature);
            return;
        }
        string marker = StringTable.bae(-1048989657);
        string reference = string.Empty;
        // The reference comes from the first occurrence of the marker in the whole signature. It
        // is the text from index 1 of that remainder up to the next separator, so a separator at
        // index 6 yields characters 1 to 5.
        int markerIndex = signature.IndexOf(marker);
        if (markerIndex > -1) {
            string remainder = signature.Substring(markerIndex);
            int separatorIndex = remainder.IndexOf(StringTable.bae(-1048985956));
            if (separatorIndex > -1) {
                reference = remainder.Substring(1, separatorIndex - 1);
            }
        }
        // The code is always the fifth token from the end. The marker is removed when it starts
        // the token; otherwise everything after the character at the marker's position is kept. A
        // token without the marker gives no code.
        string code = parts[parts.Length - 5];
        markerIndex = code.IndexOf(marker);
        if (markerIndex > -1) {
            if (markerIndex == 0) {
                code = code.Replace(marker, string.Empty);
            } else {
                code = code.Substring(markerIndex + 1);
            }
        } else {
            code = string.Empty;
        }
        // Cell 7 is always the placeholder, and cells 6 and 8 fall back to it when nothing was
        // found.
        string placeholder = StringTable.bae(-1049028853);
        row.CreateCell(6).SetCellValue(!string.IsNullOrEmpty(reference) ? reference : placeholder);
        row.CreateCell(7).SetCellValue(placeholder);
        row.CreateCell(8).SetCellValue(!string.IsNullOrEmpty(code) ? code : placeholder);
        row.CreateCell(9).SetCellValue(firstAmount.ToString());
        row.CreateCell(10).SetCellValue(secondAmount.ToString());
        row.CreateCell(11).SetCellValue(thirdAmount.ToString());
        row.CreateCell(12).SetCellValue(signature);
    }

    /// <summary>
    /// Fills an inclusive range, so 6 to 11 writes six cells.
    /// </summary>
    private static void SetPlaceholders(IRow row, int firstCell, int lastCell) {
        for (int cell = firstCell; cell <= lastCell; cell++) {
            row.CreateCell(cell).SetCellValue(StringTable.bae(-1049028853));
        }
    }

    /// <summary>
    /// Adds a sheet with thirteen header cells in row 0, matching data cells 0 to 12 written by
    /// ExportToExcel and WriteSignatureCells.
    /// </summary>
    private ISheet CreateSheet(IWorkbook workbook, string sheetName) {
        ISheet sheet = workbook.CreateSheet(sheetName);
        IRow headerRow = sheet.CreateRow(0);
        string[] headers = {
            StringTable.bae(-1048987545),
            StringTable.bae(-1049028715),
            StringTable.bae(-1049028634),
            StringTable.bae(-1049028662),
            StringTable.bae(-1049028645),
            StringTable.bae(-1049029598),
            StringTable.bae(-1049029621),
            StringTable.bae(-1049029616),
            StringTable.bae(-1049029532),
            StringTable.bae(-1049018431),
            StringTable.bae(-1049029556),
            StringTable.bae(-1049029539),
            StringTable.bae(-1049029459)
        };
        for (int i = 0; i < headers.Length; i++) {
            headerRow.CreateCell(i).SetCellValue(headers[i]);
        }
        return sheet;
    }
}
