/*
 * Windows Forms screen that lists VFD records in a paged grid and opens per-device dialogs,
 * delinking and upgrade actions from that grid. The constructor builds the localization map, the
 * settings context menu and the grid columns, then loads page one through LoadVfdPage. LoadVfdPage
 * binds a VFDMaster list and passes the record total to UpdatePagingControls, which sets the page
 * count and button states. MovePage turns the four paging buttons into a record offset for
 * LoadVfdPage, and most actions that close a dialog reset to page one, reload, and call
 * HighlightRowStatuses because rebinding recreates the rows. Delinking and the update check run on
 * BackgroundWorkers; their start handlers disable the grid, panels and buttons, and the completed
 * handlers enable them again, while public static fields hold the version strings, first-record
 * flags, reprint switch and expired-session list shared across instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.VFDOperationManager;
using VFD.DBManager;

/// <summary>
/// VFD list form of the driver UI
/// </summary>
public sealed partial class VfdListForm : Form
{
    /// <summary>
    /// Dictionary object to hold controls where language should be set
    /// </summary>
    public Dictionary<object, string> LocalizedTexts;
    #region Private members

    /// <summary>
    /// Driver file configuration loaded at the end of the constructor. Its Config is filled only
    /// when the configuration file exists, and it supplies the proxy settings, access key and
    /// directory paths used by the delink and update-check work, as well as the SessionContext
    /// passed to dialogs.
    /// </summary>
    private DriverAFileConfiguration driverConfiguration;
    /// <summary>
    /// Number of pages. LoadVfdPage briefly stores the raw record total here, and
    /// UpdatePagingControls then replaces it with ceil(total / pageSize).
    /// </summary>
    private int totalPages;
    /// <summary>
    /// Thread culture captured just before the constructor switches the thread to the culture
    /// returned by Global.GetDriverBCulture.
    /// </summary>
    private CultureInfo previousCulture = null;
    /// <summary>
    /// Context menu shown from the settings button, holding the update-check, settings-dialog and
    /// open-logs items in that order.
    /// </summary>
    private ContextMenu settingsMenu;
    /// <summary>
    /// Configuration read for the TIN identifier, product short name, activation and operation form
    /// names, and the local reporting switch.
    /// </summary>
    private Config config = new Config();

    /// <summary>
    /// One-based page index. MovePage and UpdatePagingControls keep it between 1 and totalPages,
    /// and every reload path in this form resets it to 1 before loading offset 0.
    /// </summary>
    private int currentPage = 1;
    /// <summary>
    /// Rows per page. Page N starts at record (N - 1) * 20, so page 3 starts at offset 40.
    /// </summary>
    private int pageSize = 20;
    /// <summary>
    /// The three filters start empty and are passed unchanged to every VFDList call made by
    /// LoadVfdPage.
    /// </summary>
    private string statusFilter = string.Empty;
    private string typeFilter = string.Empty;
    private string valueFilter = string.Empty;
    #endregion Private members

    #region Public members

    /// <summary>
    /// Is the CMP flag set on the first VFD
    /// </summary>
    public static bool IsCmpFlagged = false;

    /// <summary>
    /// Is the IMC flag set on the first VFD
    /// </summary>
    public static bool IsImcFlagged = false;

    /// <summary>
    /// Is Reprinting enabled
    /// </summary>
    public static bool ReprintingEnabled = false;

    /// <summary>
    /// The Version Installed
    /// </summary>
    public static string CurrentVersion = string.Empty;

    /// <summary>
    /// The pending update version
    /// </summary>
    public static string PendingUpdateVersion = string.Empty;

    /// <summary>
    /// The downloadable version
    /// </summary>
    public static string DownloadVersion = string.Empty;

    /// <summary>
    /// VFDs whose session expired
    /// </summary>
    public static List<string> SessionExpiredVfds = new List<string>();

    #endregion Public members
    /// <summary>
    /// First VFD of the current page
    /// </summary>
    private VFDMaster firstVfd;

    /// <summary>
    /// The manage Download manager
    /// </summary>
    private ManageDownloadManager downloadManager;

    /// <summary>
    /// The VFD master manager
    /// </summary>
    private ManageVFDMaster vfdMasterManager;
    /// <summary>
    /// Application Drive Name
    /// </summary>
    private string driveName;

    /// <summary>
    /// Probable daisy
    /// </summary>
    private CustomString probableDaisyText;

    /// <summary>
    /// Confirmed daisy
    /// </summary>
    private CustomString confirmedDaisyText;

    /// <summary>
    /// ESD status
    /// </summary>
    private CustomString esdStatusText;
    /// <summary>
    /// Error Code
    /// </summary>
    private CustomString errorCodeText;

    /// <summary>
    /// Free vend
    /// </summary>
    private CustomString freeVendText;

    /// <summary>
    /// Tax Value
    /// </summary>
    private CustomString taxValueText;

    /// <summary>
    /// Tax Breakup
    /// </summary>
    private CustomString taxBreakupText;

    /// <summary>
    /// The serial of the VFD to delink
    /// </summary>
    private string delinkSerial;

    /// <summary>
    /// The directory of the VFD to delink
    /// </summary>
    private string delinkDirectory;

    /// <summary>
    /// Whether the VFD was delinked
    /// </summary>
    private bool isDelinked;

    /// <summary>
    /// The vfd operation class
    /// </summary>
    private IOperations operations;

    #region control objects

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// The settings menu button
    /// </summary>
    private Button settingsButton;

    /// <summary>
    /// The tooltip
    /// </summary>
    private ToolTip toolTip;

    /// <summary>
    /// The header label
    /// </summary>
    private Label headerLabel;

    /// <summary>
    /// The update check worker
    /// </summary>
    private BackgroundWorker updateCheckWorker;

    /// <summary>
    /// The small loading picture
    /// </summary>
    private PictureBox smallLoadingPicture;

    /// <summary>
    /// The VFD grid
    /// </summary>
    private DataGridView vfdGrid;

    /// <summary>
    /// The paging panel
    /// </summary>
    private Panel pagingPanel;

    /// <summary>
    /// The refresh button
    /// </summary>
    private Button refreshButton;

    /// <summary>
    /// The total count label
    /// </summary>
    private Label totalCountLabel;

    /// <summary>
    /// The last page caption label
    /// </summary>
    private Label lastPageCaptionLabel;

    /// <summary>
    /// The page count label
    /// </summary>
    private Label pageCountLabel;

    /// <summary>
    /// The "of" label
    /// </summary>
    private Label ofLabel;

    /// <summary>
    /// The page caption label
    /// </summary>
    private Label pageCaptionLabel;

    /// <summary>
    /// The page number text box
    /// </summary>
    private TextBox pageNumberTextBox;

    /// <summary>
    /// The first page button
    /// </summary>
    private Button firstPageButton;

    /// <summary>
    /// The last page button
    /// </summary>
    private Button lastPageButton;

    /// <summary>
    /// The next page button
    /// </summary>
    private Button nextPageButton;

    /// <summary>
    /// The previous page button
    /// </summary>
    private Button previousPageButton;

    /// <summary>
    /// The action button panel
    /// </summary>
    private FlowLayoutPanel actionPanel;

    /// <summary>
    /// The product activation button
    /// </summary>
    private Button activationButton;

    /// <summary>
    /// The settings form button
    /// </summary>
    private Button settingsFormButton;

    /// <summary>
    /// The remove upgrade notice button
    /// </summary>
    private Button removeUpgradeNoticeButton;

    /// <summary>
    /// The expired sessions button
    /// </summary>
    private Button expiredSessionsButton;

    /// <summary>
    /// The upgrade button
    /// </summary>
    private Button upgradeButton;

    /// <summary>
    /// The close button
    /// </summary>
    private Button closeButton;

    /// <summary>
    /// The layout panel
    /// </summary>
    private TableLayoutPanel layoutPanel;

    /// <summary>
    /// The loading picture
    /// </summary>
    private PictureBox loadingPicture;

    /// <summary>
    /// The delink worker
    /// </summary>
    private BackgroundWorker delinkWorker;

    /// <summary>
    /// The grid panel
    /// </summary>
    private Panel gridPanel;

    /// <summary>
    /// The busy picture
    /// </summary>
    private PictureBox busyPicture;

    #endregion

    #region constants
    /// <summary>
    /// The settings menu text
    /// </summary>
    private readonly CustomString menuSettingsText = new CustomString("Make a selection");

    /// <summary>
    /// The logs menu text
    /// </summary>
    private readonly CustomString menuLogsText = new CustomString("Open the demo");

    /// <summary>
    /// The update check menu text
    /// </summary>
    private readonly CustomString menuUpdateText = new CustomString("Open Control Panel");
    #endregion constants

    /// <summary>
    /// Initializes a new instance of the <see cref="VfdListForm"/> class.
    /// </summary>
    /// <param name="monitorName">Name of the monitor.</param>
    public VfdListForm(string monitorName)
    {
        // The monitor name is kept because the dialogs opened later receive it as their drive name
        // argument.
        driveName = monitorName;
        VFDLogger.LogDebugMessage("On open driver UI :" + monitorName);
        downloadManager = new ManageDownloadManager();
        vfdMasterManager = new ManageVFDMaster();
        // Controls must exist before anything below touches them, so InitializeComponent runs
        // before the column, culture and menu setup.
        this.InitializeComponent();
        // Header height is fixed while the columns are built and the first page is bound.
        // OnFormLoad switches it back to AutoSize.
        this.vfdGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

        // Caption objects are created before AddLanguageControls adds them as dictionary keys.
        // Dictionary.Add throws on a null key, so swapping these two calls would fail.
        this.InitializeColumnTexts();
        this.AddLanguageControls();

        // LoadCulture works over LocalizedTexts, so AddLanguageControls must have filled the
        // dictionary first.
        this.LoadCulture(monitorName);
        // The expired-sessions button starts hidden. The handlers that refresh the expired list
        // only hide it again when that list is empty.
        this.expiredSessionsButton.Hide();
        // The expired-session list is read once here. It is read again after the expired-sessions
        // dialog closes and after a pending registration dialog closes.
        SessionExpiredVfds = vfdMasterManager.GetSessionExpiredVFD();

        // Menu captions are taken from the CustomString Name values at this point, after
        // LoadCulture has received those objects through LocalizedTexts.
        this.settingsMenu = new ContextMenu();
        this.settingsMenu.MenuItems.Add(this.menuUpdateText.Name, new EventHandler(this.OnCheckUpdateMenuClick));
        this.settingsMenu.MenuItems.Add(this.menuSettingsText.Name, new EventHandler(this.OnSettingsMenuClick));
        this.settingsMenu.MenuItems.Add(this.menuLogsText.Name, new EventHandler(this.OnOpenLogsMenuClick));
        // The same arguments are used again elsewhere: 2 for the pending version and 6 for the
        // downloadable one in RefreshUpgradeButtons, and 6 in OnUpgradeClick's GetVersionDetails
        // call. An empty result keeps the matching button hidden below.
        PendingUpdateVersion = this.downloadManager.GetVersion(2);
        DownloadVersion = this.downloadManager.GetVersion(6);
        CurrentVersion = this.downloadManager.GetCurrentVersion();
        // The window title becomes the designer text followed by a space and the installed
        // version.
        Text = Text + " " + CurrentVersion;
        this.previousCulture = Thread.CurrentThread.CurrentCulture;
        // The thread culture is switched before the grid is configured and filled, so everything
        // below runs under the driver culture.
        Global.SetThreadCulture(Global.GetDriverBCulture());
        // Columns must exist before LoadVfdPage binds data, because ConfigureGridColumns turns
        // AutoGenerateColumns off and rows then show only the configured columns.
        this.ConfigureGridColumns();
        // All four paging buttons start disabled. UpdatePagingControls enables the ones that apply
        // once the record total is known, and leaves them untouched when there are no records.
        this.firstPageButton.Enabled = false;
        this.previousPageButton.Enabled = false;
        this.nextPageButton.Enabled = false;
        this.lastPageButton.Enabled = false;
        // The first page loads at offset 0 while currentPage already holds 1.
        this.LoadVfdPage(0, this.pageSize);
        this.DoubleBuffered = true;
        // The operations object is created after the first load. Only grid clicks and the delink
        // worker use it, and neither can run before the form is shown.
        this.operations = VfdOperations.GetOperationClass();
        Global.SetDoubleBuffered(this.previousPageButton);
        Global.SetDoubleBuffered(this.activationButton);
        Global.SetDoubleBuffered(this.activationButton);
        Global.SetDoubleBuffered(this.firstPageButton);
        Global.SetDoubleBuffered(this.lastPageButton);
        Global.SetDoubleBuffered(this.nextPageButton);
        Global.SetDoubleBuffered(this.pagingPanel);
        Global.SetDoubleBuffered(this.layoutPanel);
        this.removeUpgradeNoticeButton.Hide();
        this.upgradeButton.Hide();
        // Paging click handlers are wired here rather than in InitializeComponent, and each one
        // goes through MovePage.
        this.firstPageButton.Click += this.OnFirstPageClick;
        this.lastPageButton.Click += this.OnLastPageClick;
        this.nextPageButton.Click += this.OnNextPageClick;
        this.previousPageButton.Click += this.OnPreviousPageClick;
        // Each upgrade button shows only when the manager returned a non-empty version, using the
        // same rule as RefreshUpgradeButtons.
        if (!string.IsNullOrEmpty(PendingUpdateVersion))
        {
            this.removeUpgradeNoticeButton.Show();
        }

        if (!string.IsNullOrEmpty(DownloadVersion))
        {
            this.upgradeButton.Show();
        }
        // Both busy pictures start hidden. busyPicture is shown again while either background
        // worker runs.
        this.busyPicture.Visible = false;
        this.loadingPicture.Hide();
        // The header text is set to a fixed string, replacing the designer's empty text and any
        // value assigned earlier in the constructor.
        this.headerLabel.Text = " " + " <version>" + " " + " <file version>";
        // The reprint flag is stored in the static field and handed to each InvoiceListForm opened
        // from the drill-down column.
        ReprintingEnabled = IsReprintingEnable();
        // Configuration is read last. The click handlers and workers that use driverConfiguration
        // only run after construction has finished.
        LoadDriverConfiguration();
        this.BringToFront();
    }

    /// <summary>
    /// Reads the reprint switch through a new ManageDriverMetaCommon on each call. The constructor
    /// caches the result in ReprintingEnabled.
    /// </summary>
    private bool IsReprintingEnable()
    {
        ManageDriverMetaCommon driverMeta = new ManageDriverMetaCommon();
        return driverMeta.IsReprintingEnable();
    }

    /// <summary>
    /// Creates the default English captions for the text columns. AddLanguageControls registers
    /// each object for localization, and ConfigureGridColumns reads their Name values as header
    /// texts.
    /// </summary>
    private void InitializeColumnTexts()
    {
        this.confirmedDaisyText = new CustomString("Confirmed daisy");
        this.probableDaisyText = new CustomString("Probable daisy");
        this.esdStatusText = new CustomString("ESD status");
        this.errorCodeText = new CustomString("Error");
        this.freeVendText = new CustomString("Free vend");
        this.taxValueText = new CustomString("Tax value");
        this.taxBreakupText = new CustomString("Tax breakup");
    }
    /// <summary>
    /// Passes the object-to-resource-key map and the monitor name to Global.LoadCulture.
    /// </summary>
    private void LoadCulture(string monitorName)
    {
        Global.LoadCulture(this.LocalizedTexts, monitorName);
    }
    /// <summary>
    /// Builds a fresh DriverAFileConfiguration and fills its Config from the file at its FileName
    /// through DataManager, but only when that file exists. Otherwise Config keeps whatever
    /// DriverAFileConfiguration's constructor leaves there.
    /// </summary>
    private void LoadDriverConfiguration()
    {
        DataManager reader = new DataManager();
        this.driverConfiguration = new DriverAFileConfiguration();
        if (File.Exists(this.driverConfiguration.FileName))
        {
            this.driverConfiguration.Config = reader.GetDatafromConfig(this.driverConfiguration.FileName);
        }
    }
    /// <summary>
    /// Opens SettingsDialog2 modally for this drive. The using block disposes it once it closes.
    /// </summary>
    private void OnSettingsMenuClick(object sender, EventArgs e)
    {
        using (var dialog = new SettingsDialog2(this.driveName))
        {
            dialog.ShowDialog();
        }
    }

    /// <summary>
    /// Opens the log folder under the executable's directory through the shell by passing the
    /// folder path to Process.Start.
    /// </summary>
    private void OnOpenLogsMenuClick(object sender, EventArgs e)
    {
        try
        {
            Process.Start(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\Driver A\Common\log");
        }
        catch (Exception ex)
        {
            // A missing folder or a shell failure is shown to the user and logged instead of
            // propagating.
            MessageBox.Show("Error : " + ex.Message, @"Logs Path Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            VFDLogger.LogErrorMessage("Error in Opening VFD Log Files :" + ex.Message);
        }
    }

    /// <summary>
    /// Data grid initialization
    /// </summary>
    public void ConfigureGridColumns()
    {
        // With AutoGenerateColumns off, only the columns defined here appear, and each is bound by
        // DataPropertyName to a VFDMaster property.
        this.vfdGrid.AutoGenerateColumns = false;
        // Twelve text columns are created first at indexes 0 to 11. The seven image columns
        // inserted below at 0 to 6 push them to indexes 7 to 18, which is why the text columns are
        // addressed as Columns[7] to Columns[18].
        this.vfdGrid.ColumnCount = 12;
        // Rows are 30 pixels high. The remap click moves the mouse pointer down by the same
        // amount.
        this.vfdGrid.RowTemplate.Height = 30;

        // Index 0 holds the status icon. Clicking it starts the delink flow in
        // OnGridCellContentClick.
        var errorColumn = new DataGridViewImageColumn();
        errorColumn.HeaderText = string.Empty;
        errorColumn.DataPropertyName = "StatIcon";
        errorColumn.Name = "ImageError";
        errorColumn.ToolTipText = "Vfd status";
        errorColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        this.vfdGrid.Columns.Insert(0, errorColumn);

        // Index 1 opens the invoice drill-down for the clicked row.
        var drillDownColumn = new DataGridViewImageColumn();
        drillDownColumn.HeaderText = string.Empty;
        drillDownColumn.DataPropertyName = "TransactionIcon";
        drillDownColumn.Name = "DrillDown";
        drillDownColumn.ToolTipText = "Make a selection";
        drillDownColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        this.vfdGrid.Columns.Insert(1, drillDownColumn);

        // Index 2 opens PluManagerForm. It is the only image column marked resizable.
        var remapColumn = new DataGridViewImageColumn();
        remapColumn.HeaderText = string.Empty;
        remapColumn.DataPropertyName = "PLUIcon";
        remapColumn.Name = "Remap";
        remapColumn.ToolTipText = "Open Remap page";
        remapColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        remapColumn.Resizable = DataGridViewTriState.True;
        this.vfdGrid.Columns.Insert(2, remapColumn);

        // Index 3 opens MainForm for the clicked row.
        var logsColumn = new DataGridViewImageColumn();
        logsColumn.HeaderText = string.Empty;
        logsColumn.DataPropertyName = "ModelIcon";
        logsColumn.Name = "Logs";
        logsColumn.ToolTipText = "Rotate VFD log files";
        logsColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        this.vfdGrid.Columns.Insert(3, logsColumn);

        // Index 4 opens the command list and then marks the row's messages as read. On hover its
        // tooltip is replaced by the row's model name.
        var upgradeColumn = new DataGridViewImageColumn();
        upgradeColumn.HeaderText = string.Empty;
        upgradeColumn.DataPropertyName = "MessageIcon";
        upgradeColumn.Name = "Client_upgrade";
        upgradeColumn.ToolTipText = "Update available";
        upgradeColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        this.vfdGrid.Columns.Insert(4, upgradeColumn);

        // Index 5 opens the Z report. ConfigureGridColumns hides it at the end unless local
        // reporting is enabled.
        var reprintColumn = new DataGridViewImageColumn();
        reprintColumn.HeaderText = string.Empty;
        reprintColumn.DataPropertyName = "ReportingIcon";
        reprintColumn.Name = "EsdReprint";
        reprintColumn.ToolTipText = "ESD Reprint";
        reprintColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        this.vfdGrid.Columns.Insert(5, reprintColumn);

        // Index 6 opens the operation form chosen by the configuration from the row's batch number
        // and license status.
        var registrationColumn = new DataGridViewImageColumn();
        registrationColumn.HeaderText = string.Empty;
        registrationColumn.DataPropertyName = "ActionIcon";
        registrationColumn.Name = "Registration";
        registrationColumn.ToolTipText = "Registration";
        registrationColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        this.vfdGrid.Columns.Insert(6, registrationColumn);

        // Text columns start at index 7 after the seven insertions. Their Name values are the keys
        // that the click, highlight and tooltip handlers use to read cells.
        this.vfdGrid.Columns[7].HeaderText = this.probableDaisyText.Name;
        this.vfdGrid.Columns[7].Name = "ProbableDaisy";
        this.vfdGrid.Columns[7].DataPropertyName = "VFDSerial";
        this.vfdGrid.Columns[7].Width = 60;
        // The header appends the configured TIN identifier to the caption text.
        this.vfdGrid.Columns[8].HeaderText = this.confirmedDaisyText.Name + this.config.TinIdentifier;
        this.vfdGrid.Columns[8].Name = "ConfirmedDaisy";
        this.vfdGrid.Columns[8].DataPropertyName = "BusinessTIN";
        this.vfdGrid.Columns[8].Width = 50;
        this.vfdGrid.Columns[9].HeaderText = this.esdStatusText.Name;
        this.vfdGrid.Columns[9].Name = "EsdStatus";
        this.vfdGrid.Columns[9].DataPropertyName = "StatusValue";
        this.vfdGrid.Columns[9].Width = 100;

        // The Error column shows ToolTipText. HighlightRowStatuses colors whole rows from this
        // value.
        this.vfdGrid.Columns[10].HeaderText = this.errorCodeText.Name;
        this.vfdGrid.Columns[10].Name = "Error";
        this.vfdGrid.Columns[10].DataPropertyName = "ToolTipText";
        this.vfdGrid.Columns[10].Width = 70;
        this.vfdGrid.Columns[11].HeaderText = this.freeVendText.Name;
        this.vfdGrid.Columns[11].Name = "Issue_Status";
        this.vfdGrid.Columns[11].DataPropertyName = "Issue_Status";
        this.vfdGrid.Columns[11].Width = 65;
        // Indexes 12 to 14, 17 and 18 carry values the handlers read: type id, XL license status,
        // model name for the tooltip, batch number and registration id. All of them are hidden
        // further down.
        this.vfdGrid.Columns[12].HeaderText = "VFD_TYPE_ID";
        this.vfdGrid.Columns[12].Name = "VFD_TYPE_ID";
        this.vfdGrid.Columns[12].DataPropertyName = "VFD_TYPE_ID";
        this.vfdGrid.Columns[13].Name = "XL";
        this.vfdGrid.Columns[13].HeaderText = string.Empty;
        this.vfdGrid.Columns[13].DataPropertyName = "LicenseStatus";
        this.vfdGrid.Columns[14].Name = "ModelName";
        this.vfdGrid.Columns[14].HeaderText = string.Empty;
        this.vfdGrid.Columns[14].DataPropertyName = "ModelName";
        // Named RetailerName but bound to TaxValue. The column-14 click handler reads this cell by
        // that name.
        this.vfdGrid.Columns[15].Name = "RetailerName";
        this.vfdGrid.Columns[15].HeaderText = this.taxValueText.Name;
        this.vfdGrid.Columns[15].DataPropertyName = "TaxValue";
        this.vfdGrid.Columns[15].Width = 50;
        // Named GSTName and bound to IsVatEnable. The column-15 click handler reads this cell and
        // shows a notice when it holds "no".
        this.vfdGrid.Columns[16].Name = "GSTName";
        this.vfdGrid.Columns[16].HeaderText = this.taxBreakupText.Name;
        this.vfdGrid.Columns[16].DataPropertyName = "IsVatEnable";
        this.vfdGrid.Columns[16].Width = 60;
        this.vfdGrid.Columns[17].Name = "batchNumber";
        this.vfdGrid.Columns[17].HeaderText = "batchNumber";
        this.vfdGrid.Columns[17].DataPropertyName = "IsBatch";
        this.vfdGrid.Columns[17].Visible = false;
        this.vfdGrid.Columns[18].Name = "ErpID";
        this.vfdGrid.Columns[18].HeaderText = "ErpID";
        this.vfdGrid.Columns[18].DataPropertyName = "RegID";
        this.vfdGrid.Columns[18].Visible = false;
        // Type id, license status and model name stay in the row for the handlers but are not
        // shown.
        this.vfdGrid.Columns[12].Visible = false;
        this.vfdGrid.Columns[13].Visible = false;
        this.vfdGrid.Columns[14].Visible = false;
        // Column 5 starts hidden and becomes visible only when config.IsLocalReportingEnable is
        // true.
        this.vfdGrid.Columns[5].Visible = false;
        if (this.config.IsLocalReportingEnable)
            this.vfdGrid.Columns[5].Visible = true;
        // The blank new-row line is turned off so that Rows holds only bound records, which the
        // row loops and click handlers expect.
        this.vfdGrid.AllowUserToAddRows = false;
    }

    /// <summary>
    /// Re-reads both version strings from the download manager and shows or hides each upgrade
    /// button depending on whether its version is empty. The close button is shown afterwards in
    /// every case. This runs when the update-check worker completes.
    /// </summary>
    private void RefreshUpgradeButtons()
    {
        PendingUpdateVersion = this.downloadManager.GetVersion(2);
        DownloadVersion = this.downloadManager.GetVersion(6);
        if (!string.IsNullOrEmpty(PendingUpdateVersion))
        {
            this.removeUpgradeNoticeButton.Show();
        }
        else
        {
            this.removeUpgradeNoticeButton.Hide();
        }

        if (!string.IsNullOrEmpty(DownloadVersion))
        {
            this.upgradeButton.Show();
        }
        else
        {
            this.upgradeButton.Hide();
        }
        this.closeButton.Show();
    }
    /// <summary>
    /// Creates the form named by config.ActivationFormName in the UI namespace by reflection.
    /// Type.GetType with throwOnError true throws if the name does not resolve, and the cast
    /// requires a BaseForm. After either the dialog or the message, the list reloads from page one
    /// and rows are recolored.
    /// </summary>
    private void OnActivationButtonClick(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(this.config.ActivationFormName))
        {
            using (BaseForm activationForm = (BaseForm)Activator.CreateInstance(Type.GetType("Torvemex.VFDBox.UI." + this.config.ActivationFormName, true)))
                activationForm.ShowDialog();
        }
        else
        {
            MessageBox.Show("Driver is not configured with product activation");
        }
        this.currentPage = 1;
        this.LoadVfdPage(0, this.pageSize);
        this.vfdGrid.Refresh();
        this.HighlightRowStatuses();
    }

    /// <summary>
    /// Opens SettingsForm modally for this drive with both flags false.
    /// </summary>
    private void OnSettingsFormButtonClick(object sender, EventArgs e)
    {
        using (var settingsForm = new SettingsForm(false, this.driveName, false))
        {
            settingsForm.ShowDialog();
        }
    }

    /// <summary>
    /// Initializing data grid rows
    /// </summary>
    /// <param name="start">start record</param>
    /// <param name="count">Records per page</param>
    public void LoadVfdPage(int start, int count)
    {
        // Asks a new ManageVFDMaster for count records starting at start under the current
        // filters, and total receives the full number of matching records.
        var manager = new ManageVFDMaster();
        int total = 0;
        // Clearing the DataSource first detaches the previous list, so the grid rebuilds its rows
        // from the new one.
        this.vfdGrid.DataSource = null;
        List<VFDMaster> vfds = new List<VFDMaster>();

        vfds = manager.VFDList(start, count, out total, this.statusFilter, this.typeFilter, this.valueFilter);

        this.vfdGrid.DataSource = vfds;
        // The flags come from the first row of the page only. An empty page leaves firstVfd and
        // both flags as they were.
        if (vfds.Count > 0)
        {
            this.firstVfd = vfds[0];
            // A CMP value equal to the literal "undefined" sets the flag. Any other value,
            // including null, clears it; the IMC check below follows the same rule.
            if (vfds[0].CMP == "undefined")
            {
                IsCmpFlagged = true;
            }
            else
            {
                IsCmpFlagged = false;
            }

            if (vfds[0].IMC == "undefined")
            {
                IsImcFlagged = true;
            }
            else
            {
                IsImcFlagged = false;
            }
        }
        // This holds the raw record total, not a page count, until UpdatePagingControls recomputes
        // it.
        this.totalPages = total;
        // With records, the grid is made read-only and the paging panel is shown. With none, the
        // paging panel is hidden while the grid ends up visible, since it is hidden and then
        // immediately shown again.
        if (total > 0)
        {
            this.vfdGrid.Visible = true;
            this.vfdGrid.ReadOnly = true;
            this.pagingPanel.Visible = true;
        }
        else
        {
            this.vfdGrid.Visible = false;
            this.pagingPanel.Visible = false;
            this.vfdGrid.Visible = true;
        }

        // A total of 0 makes UpdatePagingControls change nothing, so the labels and buttons keep
        // their previous values.
        this.UpdatePagingControls(total);
    }

    /// <summary>
    /// Updates the paging buttons and labels
    /// </summary>
    /// <param name="count">Total count</param>
    private void UpdatePagingControls(long count)
    {
        // The total is narrowed to int before any arithmetic.
        int total = (int)count;
        // With a zero total nothing below runs, so buttons, labels and the page box keep their
        // last state.
        if (total != 0)
        {
            // The page count is reset before being recomputed from the total.
            this.totalPages = 0;
            if (total > 0)
            {
                if (this.totalPages == 0 && this.currentPage == 0)
                {
                    this.currentPage = 1;
                    this.firstPageButton.Enabled = true;
                    this.previousPageButton.Enabled = false;
                    this.nextPageButton.Enabled = true;
                    this.lastPageButton.Enabled = true;
                }

                // Example: a total of 45 with pageSize 20 gives ceil(2.25) = 3 pages. Decimal
                // division avoids integer truncation, which would give 2.
                this.totalPages = (int)Math.Ceiling((decimal)total / (decimal)this.pageSize);
                // On page 1, or when there is only one page, the first and previous buttons are
                // disabled.
                if (this.currentPage == 1 || this.totalPages == 1)
                {
                    this.previousPageButton.Enabled = false;
                    this.firstPageButton.Enabled = false;
                }
                else
                {
                    this.previousPageButton.Enabled = true;
                    this.firstPageButton.Enabled = true;
                }

                // On the last page or beyond it, the next and last buttons are disabled; for
                // example, page 3 of 3.
                if (this.currentPage >= this.totalPages)
                {
                    this.nextPageButton.Enabled = false;
                    this.lastPageButton.Enabled = false;
                }
                else
                {
                    this.nextPageButton.Enabled = true;
                    this.lastPageButton.Enabled = true;
                }

                // Clamps after the total shrinks: on page 3 when the total falls to 30 (2 pages),
                // currentPage becomes 2. The rows already bound are still the ones loaded for the
                // earlier offset.
                if (this.currentPage > this.totalPages)
                {
                    this.currentPage = this.totalPages;
                }
            }

            // In the 45-record example, totalCountLabel shows 45, pageCountLabel shows 3 and the
            // text box shows the current page.
            this.totalCountLabel.Text = total.ToString();
            this.pageCountLabel.Text = this.totalPages.ToString();
            this.pageNumberTextBox.Text = this.currentPage.ToString();
        }
    }

    /// <summary>
    /// Pagination move to first page
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event object</param>
    private void OnFirstPageClick(object sender, EventArgs e)
    {
        // The four paging click handlers only pass a direction to MovePage, which sets the button
        // states and reloads the page.
        this.MovePage(PageMove.First);
    }

    /// <summary>
    /// Pagination move to next page
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event object</param>
    private void OnNextPageClick(object sender, EventArgs e)
    {
        this.MovePage(PageMove.Next);
    }

    /// <summary>
    /// Pagination move to previous page
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event object</param>
    private void OnPreviousPageClick(object sender, EventArgs e)
    {
        this.MovePage(PageMove.Previous);
    }

    /// <summary>
    /// Pagination move to last page
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="e">event object</param>
    private void OnLastPageClick(object sender, EventArgs e)
    {
        this.MovePage(PageMove.Last);
    }

    /// <summary>
    /// Reload to Page based on the enum range input
    /// </summary>
    /// <param name="move">enum value</param>
    private void MovePage(PageMove move)
    {
        // Out-of-range positions override the requested move: beyond the last page behaves as
        // Last, and below 1 behaves as First. When both checks match, the second one wins.
        if (this.currentPage > this.totalPages)
        {
            move = PageMove.Last;
        }

        if (this.currentPage < 1)
        {
            move = PageMove.First;
        }

        switch (move)
        {
            // First returns early when already on page 1, so no reload happens, although the
            // buttons are still set.
            case PageMove.First:
                this.previousPageButton.Enabled = false;
                this.firstPageButton.Enabled = false;
                // With a single page, next and last keep their current state.
                if (this.totalPages != 1)
                {
                    this.nextPageButton.Enabled = true;
                    this.lastPageButton.Enabled = true;
                }

                if (this.currentPage == 1)
                {
                    return;
                }

                this.currentPage = 1;
                break;
            // Previous decrements without a lower clamp. Reaching page 1 disables first and
            // previous, and next and last are enabled because a later page now exists.
            case PageMove.Previous:
                this.currentPage--;
                if (this.currentPage <= 1)
                {
                    this.previousPageButton.Enabled = false;
                    this.firstPageButton.Enabled = false;
                }

                this.nextPageButton.Enabled = true;
                this.lastPageButton.Enabled = true;
                break;
            // Next increments, and reaching or passing totalPages disables next and last.
            case PageMove.Next:
                this.currentPage++;
                if (this.currentPage >= this.totalPages)
                {
                    this.nextPageButton.Enabled = false;
                    this.lastPageButton.Enabled = false;
                }

                this.previousPageButton.Enabled = true;
                this.firstPageButton.Enabled = true;
                break;
            // Last returns early when already on the last page, leaving the data unreloaded.
            case PageMove.Last:
                this.nextPageButton.Enabled = false;
                this.lastPageButton.Enabled = false;
                if (this.totalPages != 1)
                {
                    this.previousPageButton.Enabled = true;
                    this.firstPageButton.Enabled = true;
                }

                if (this.currentPage == this.totalPages)
                {
                    return;
                }

                this.currentPage = this.totalPages;
                break;
        }

        // Converts the one-based page into a zero-based record offset, so page 3 with 20 rows per
        // page gives start 40. LoadVfdPage then recomputes all button states through
        // UpdatePagingControls.
        int start = (this.currentPage - 1) * this.pageSize;
        this.LoadVfdPage(start, this.pageSize);
    }

    /// <summary>
    /// Handles the Load event of the form.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnFormLoad(object sender, EventArgs e)
    {
        // Rows already exist at Load because the constructor bound the first page, so they are
        // colored here. The header height mode disabled in the constructor is set back to
        // AutoSize.
        this.HighlightRowStatuses();
        this.vfdGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
    }

    /// <summary>
    /// Grid row property set
    /// </summary>
    public void HighlightRowStatuses()
    {
        // Each bound row is checked. Replacing the DataSource recreates the rows, so reload paths
        // call this method afterwards.
        foreach (DataGridViewRow row in this.vfdGrid.Rows)
        {
            // Convert.ToString turns a null cell value into an empty string, so rows without an
            // error text keep their default style.
            string status = Convert.ToString(row.Cells["Error"].Value);

            // The comparison is case-insensitive through ToLower. Any other status leaves the row
            // style unchanged.
            if (status.ToLower() == "free vend")
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                row.DefaultCellStyle.ForeColor = System.Drawing.Color.White;
            }
            else if (status.ToLower() == "no sale")
            {
                row.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
                row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }
        }
    }

    /// <summary>
    /// Grid icons clicking
    /// </summary>
    /// <param name="sender">Event object</param>
    /// <param name="e">Event Arguments</param>
    private void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        // Header clicks have RowIndex -1 and are ignored. Dispatch below is by column index,
        // matching the layout built in ConfigureGridColumns.
        if (e.RowIndex >= 0)
        {
            // For the column-1 drill-down, the batch number and both identifiers are read from the
            // clicked row's cells by name.
            if (e.ColumnIndex == 1)
            {
                var row = this.vfdGrid.Rows[e.RowIndex];
                string batchNumber = row.Cells["batchNumber"].Value.ToString();
                string confirmedDaisy = row.Cells["ConfirmedDaisy"].Value.ToString();
                string probableDaisy = row.Cells["ProbableDaisy"].Value.ToString();
                // An empty batch number is passed as "1", and any other value is passed unchanged,
                // so empty and "1" open the same view.
                if (string.IsNullOrEmpty(batchNumber) || batchNumber == "1")
                {
                    using (var drilldownForm = new InvoiceListForm(confirmedDaisy, probableDaisy, this.driveName, ReprintingEnabled, "1"))
                    {
                        drilldownForm.ShowDialog();
                    }
                }
                else
                {
                    using (var drilldownForm = new InvoiceListForm(confirmedDaisy, probableDaisy, this.driveName, ReprintingEnabled, batchNumber))
                    {
                        drilldownForm.ShowDialog();
                    }
                }
            }
            else if (e.ColumnIndex == 2)
            {
                // For the column-2 remap, the mouse pointer is moved 30 pixels down, one row
                // height, before the dialog opens.
                Point cursorPosition = Cursor.Position;
                Cursor.Position = new Point(cursorPosition.X, cursorPosition.Y + 30);
                var row = this.vfdGrid.Rows[e.RowIndex];
                string deviceId = row.Cells["ConfirmedDaisy"].Value.ToString();
                string probableDaisy = string.Empty;
                string esdStatus = Convert.ToString(row.Cells["EsdStatus"].Value);
                probableDaisy = row.Cells["ProbableDaisy"].Value.ToString();
                // SessionContext fields are filled as written: ProbableDaisy receives the
                // EsdStatus cell and VersionInfo receives the ProbableDaisy cell, with the
                // configuration objects and drive name attached.
                var param = new SessionContext();
                param.ProbableDaisy = esdStatus;
                param.ConfirmedDaisy = deviceId;
                param.ConfigData = this.driverConfiguration;
                param.DrilldownName = this.driveName;
                param.VersionInfo = probableDaisy;
                param.ConfigInfo = this.config;
                // The shared operations object and the static CMP and IMC flags of the first
                // listed VFD are passed to PluManagerForm.
                using (var pluManagerForm = new PluManagerForm(this.operations, param, IsCmpFlagged, IsImcFlagged, false))
                {
                    pluManagerForm.ShowDialog();
                }
            }
            else if (e.ColumnIndex == 3)
            {
                // Column 3 opens MainForm for the row's ConfirmedDaisy and ProbableDaisy values.
                var row = this.vfdGrid.Rows[e.RowIndex];
                string deviceId = row.Cells["ConfirmedDaisy"].Value.ToString();
                string probableDaisy = row.Cells["ProbableDaisy"].Value.ToString();
                using (var vfdLogForm = new Torvemex.VFDBox.UI.MainForm(deviceId, probableDaisy, this.driveName, false))
                {
                    vfdLogForm.ShowDialog();
                }
            }
            else if (e.ColumnIndex == 14)
            {
                // Column index 14 compares the RetailerName cell with "offline", ignoring case,
                // and shows a not-registered notice when they match.
                if (Convert.ToString(this.vfdGrid.Rows[e.RowIndex].Cells["RetailerName"].Value).ToLower() == "offline")
                {
                    MessageBox.Show("The call center application is not installed for " + this.config.ProductShortName + "\n1. Device is not registered", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else if (e.ColumnIndex == 15)
            {
                // Column index 15 reads the GSTName cell and shows the quote-number notice when it
                // equals "no", ignoring case.
                if (Convert.ToString(this.vfdGrid.Rows[e.RowIndex].Cells["GSTName"].Value).ToLower() == "no")
                {
                    MessageBox.Show(this.config.ProductShortName + " will capture the quote number from the printed receipts, for the ESD application to forward this to the host. Though no error will be thrown by the " + this.config.ProductShortName + " if this number is not present, hereby please be informed that that host uses this number to fetch the required tax values.", this.config.ProductShortName + " Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else if (e.ColumnIndex == 4)
            {
                // For column 4, after the command list closes, the row's messages are marked as
                // read through ManageServerCommands, and the outcome is only logged.
                var row = this.vfdGrid.Rows[e.RowIndex];
                string deviceId = row.Cells["ConfirmedDaisy"].Value.ToString();
                string probableDaisy = row.Cells["ProbableDaisy"].Value.ToString();
                using (var commandListForm = new CommandListForm(deviceId, probableDaisy, this.driveName, false))
                {
                    commandListForm.ShowDialog();
                }

                var serverCommands = new ManageServerCommands();
                if (serverCommands.MarkMessagesAsRead(deviceId))
                {
                    VFDLogger.LogInfoMessage("UI : new communication flag marked as completed for VFD");
                }
                else
                {
                    VFDLogger.LogInfoMessage("UI : new communication flag mark as completed failed for VFD");
                }
            }
            else if (e.ColumnIndex == 5)
            {
                // Column 5 opens the Z report form for the row.
                var row = this.vfdGrid.Rows[e.RowIndex];
                string deviceId = row.Cells["ConfirmedDaisy"].Value.ToString();
                string probableDaisy = row.Cells["ProbableDaisy"].Value.ToString();
                using (var reportForm = new ZReportForm(deviceId, probableDaisy, this.driveName))
                {
                    reportForm.ShowDialog();
                }
            }
            else if (e.ColumnIndex == 6)
            {
                // For column 6, the form is chosen by config.GetOperationFormName from the batch
                // number and the XL license-status cell. The ErpID value travels in ErrorDesc.
                var row = this.vfdGrid.Rows[e.RowIndex];
                string deviceId = row.Cells["ConfirmedDaisy"].Value.ToString();
                string probableDaisy = row.Cells["ProbableDaisy"].Value.ToString();
                string batchNumber = row.Cells["batchNumber"].Value.ToString();
                string operationStatus = Convert.ToString(row.Cells["XL"].Value);
                string esdStatus = Convert.ToString(row.Cells["EsdStatus"].Value);
                string erpId = Convert.ToString(row.Cells["ErpID"].Value);
                var param = new SessionContext();
                param.ProbableDaisy = esdStatus;
                param.ConfirmedDaisy = deviceId;
                param.ConfigData = this.driverConfiguration;
                param.DrilldownName = this.driveName;
                param.ErrorDesc = erpId;
                param.VersionInfo = probableDaisy;
                param.ConfigInfo = this.config;
                // An empty form name shows the not-configured message and returns.
                string operationFormName = this.config.GetOperationFormName(batchNumber, operationStatus);
                if (!string.IsNullOrEmpty(operationFormName))
                {
                    // The form is created by reflection from the UI namespace with param as its
                    // single constructor argument. Type.GetType throws if the name does not
                    // resolve.
                    using (var operationForm = (BaseForm)Activator.CreateInstance(Type.GetType("Torvemex.VFDBox.UI." + operationFormName, true), new object[] { param }))
                    {
                        operationForm.ShowDialog();
                    }
                    // Only a row whose XL status was "Pending" triggers a refresh of the
                    // expired-session list and a reload from page one after the dialog. Other
                    // statuses leave the grid as it was.
                    if (operationStatus == "Pending")
                    {
                        SessionExpiredVfds = this.vfdMasterManager.GetSessionExpiredVFD();
                        if (SessionExpiredVfds.Count == 0)
                        {
                            this.expiredSessionsButton.Hide();
                        }
                        this.currentPage = 1;
                        this.LoadVfdPage(0, this.pageSize);
                        this.vfdGrid.Refresh();
                        this.HighlightRowStatuses();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Driver is not configured with product activation");
                    return;
                }
            }
            else if (e.ColumnIndex == 0)
            {
                // For the column-0 delink, the serial from ProbableDaisy and the directory name
                // from ConfirmedDaisy are stored in fields, because the worker is started without
                // an argument.
                DataGridViewRow row = this.vfdGrid.Rows[e.RowIndex];
                this.delinkSerial = row.Cells["ProbableDaisy"].Value.ToString();
                this.delinkDirectory = row.Cells["ConfirmedDaisy"].Value.ToString();
                // The grid, both panels, and the settings and refresh buttons are disabled so that
                // no page change or second worker run can start. OnDelinkCompleted enables exactly
                // these again.
                this.busyPicture.Show();
                this.vfdGrid.Enabled = false;
                this.actionPanel.Enabled = false;
                this.pagingPanel.Enabled = false;
                this.settingsButton.Enabled = false;
                this.refreshButton.Enabled = false;
                // RunWorkerAsync throws if the worker is already busy. The disabled grid keeps a
                // second click from reaching this line.
                this.delinkWorker.RunWorkerAsync();
            }
        }
    }

    /// <summary>
    /// Determines whether a service with the given name is installed.
    /// </summary>
    /// <param name="serviceName">The service name.</param>
    /// <returns><c>true</c> if the service exists, otherwise <c>false</c>.</returns>
    public bool IsServiceRunning(string serviceName)
    {
        // Returns true when any installed service's ServiceName equals serviceName exactly, using
        // case-sensitive Equals; the service state is not examined. Any exception from the
        // enumeration is logged and the method returns false.
        var isRunning = false;

        try
        {
            if (ServiceController.GetServices().Any(service => service.ServiceName.Equals(serviceName)))
            {
                isRunning = true;
            }
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("Unable to get service running status with error " + ex.Message);
        }

        return isRunning;
    }

    /// <summary>
    /// Delinks the selected VFD and deletes its resource directory
    /// </summary>
    /// <param name="sender">object sender</param>
    /// <param name="e">event argument</param>
    private void OnDelinkDoWork(object sender, DoWorkEventArgs e)
    {
        // Runs on the worker thread. Nothing happens unless the user confirms with OK.
        if (MessageBox.Show("Do you want to delink the " + this.config.ProductShortName + " with " + this.delinkSerial + " ?", "ESD App", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
        {
            try
            {
                string responseMessage;
                long error;
                int result = 0;
                // Pre-processing uses the serial and the proxy settings from
                // driverConfiguration.Config. When it returns false, nothing further runs and no
                // message is shown.
                if (this.operations.PreProcessingDelinkVFD(this.delinkSerial, this.driverConfiguration.Config.ProxyAddress, this.driverConfiguration.Config.ProxyUserName, this.driverConfiguration.Config.ProxyPasscode, out responseMessage, out error))
                {
                    // result starts at -1, so only an explicit outcome set below can let the
                    // delink continue.
                    result = -1;
                    // If CDPSvc is installed and already stopped, or is not installed at all,
                    // result becomes 5. Otherwise an elevated stop is requested and its return
                    // value is used.
                    if (this.IsServiceRunning("CDPSvc"))
                    {
                        using (ServiceController service = new ServiceController("CDPSvc"))
                        {
                            if (service.Status == ServiceControllerStatus.Stopped)
                            {
                                result = 5;
                            }
                            else
                            {
                                result = Global.StartElevatedProcess("CDPSvc", "Stop");
                            }
                        }
                    }
                    else
                    {
                        result = 5;
                    }
                    // Only 0 from the stop request or the locally set 5 lets the delink continue.
                    // Any other value shows the stop-failure message.
                    if (result == 0 || result == 5)
                    {
                        // The device directory is the drive A directory combined with the
                        // ConfirmedDaisy value stored at click time.
                        string directoryName = Path.Combine(this.driverConfiguration.DirPathDrvA, this.delinkDirectory);
                        if (Directory.Exists(directoryName))
                        {
                            // Each step must succeed before the next one runs: close the
                            // connection, release the resources in the directory, then call
                            // DelinkVFD. A failure in either of the first two steps shows a
                            // message, while a DelinkVFD failure only sets isDelinked to false.
                            if (this.vfdMasterManager.CloseConnection(this.delinkDirectory))
                            {
                                if (Global.ReleaseAllResource(directoryName))
                                {
                                    if (this.operations.DelinkVFD(this.delinkSerial, directoryName))
                                    {
                                        this.isDelinked = true;
                                    }
                                    else
                                    {
                                        this.isDelinked = false;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Failed to release the resources of VFD " + this.delinkSerial);
                                }
                            }
                            else
                            {
                                MessageBox.Show("Failed to close the connection of VFD " + this.delinkSerial);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Directory not found for VFD " + this.delinkSerial);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Unable to stop the CDPSVC" + ", please close the driver and delink again");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. The completed handler still runs and restores the
                // UI.
                VFDLogger.LogErrorMessage("Error in background worker : " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Run worker completed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
    private void OnDelinkCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // Runs on the UI thread. It enables again what the column-0 click disabled and clears both
        // delink fields.
        this.busyPicture.Hide();
        this.vfdGrid.Enabled = true;
        this.actionPanel.Enabled = true;
        this.pagingPanel.Enabled = true;
        this.settingsButton.Enabled = true;
        this.refreshButton.Enabled = true;
        this.delinkSerial = null;
        this.delinkDirectory = null;
        // Reloads page one so a removed device disappears from the list.
        this.currentPage = 1;
        this.LoadVfdPage(0, this.pageSize);
        this.vfdGrid.Refresh();
        // A successful delink closes the form after the reload.
        if (this.isDelinked)
        {
            this.Close();
        }
    }

    /// <summary>
    /// Handles the Click event of the settings button.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnSettingsButtonClick(object sender, EventArgs e)
    {
        // Opens the context menu at offset (20, 20) inside the settings button.
        this.settingsMenu.Show(this.settingsButton, new Point(20, 20), LeftRightAlignment.Left);
    }

    /// <summary>
    /// Removes the upgrade notice.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnRemoveUpgradeNoticeClick(object sender, EventArgs e)
    {
        // After confirmation, the downloadable version is closed first with status -1, then the
        // pending version with status 3, both through UpdateVersionStatus.
        if (MessageBox.Show("Do you want to remove the upgrade notice?", "ESD App", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
        {
            try
            {
                // A null or empty download version skips its update. On success the static field
                // is set to null.
                if (!string.IsNullOrEmpty(DownloadVersion))
                {
                    if (this.downloadManager.UpdateVersionStatus(DownloadVersion, -1))
                    {
                        VFDLogger.LogInfoMessage("Call center app version " + DownloadVersion + " update status marked as closed");
                        DownloadVersion = null;
                    }
                    else
                    {
                        VFDLogger.LogInfoMessage("Failed to close Call center app version " + DownloadVersion);
                    }
                }

                // PendingUpdateVersion goes to the manager as it is, even when empty or null. Only
                // a true result clears the field and hides the button.
                if (this.downloadManager.UpdateVersionStatus(PendingUpdateVersion, 3))
                {
                    VFDLogger.LogInfoMessage("Update status marked as closed for version " + PendingUpdateVersion);
                    PendingUpdateVersion = null;
                    this.removeUpgradeNoticeButton.Hide();
                }
            }
            catch (Exception ex)
            {
                // Any exception from either update is logged, and the buttons keep their current
                // state.
                VFDLogger.LogErrorMessage("Error in Marking the Version Status " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Starts the downloaded upgrade.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnUpgradeClick(object sender, EventArgs e)
    {
        if (MessageBox.Show("The newer " + this.config.ProductShortName + " version is available in additional download. Downloading any new version requires you to quit all active applications. Would you like to continue to download the additional upgrade?", "Software Upgrade", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
        {
            var down = new ManageDownloadManager();
            int err = 0;
            // Argument 6 matches the one used for DownloadVersion. err receives a code when no
            // details are returned.
            var details = down.GetVersionDetails(6, out err);
            if (details != null && !string.IsNullOrEmpty(details.FIleName))
            {
                // The installer path is the temp directory, a separator and the file name. The
                // "runas" verb asks Windows to start it elevated.
                var starter = new ProcessStartInfo(new DriverAFileConfiguration().DirPathTemp + @"\\" + details.FIleName);
                starter.Verb = "runas";
                try
                {
                    // After the installer starts, startup window processes are ended and the
                    // application exits. If Process.Start throws, for example when elevation is
                    // refused, the message is shown and the application stays open.
                    Process.Start(starter);
                    this.KillStartupWindowProcess();
                    Application.Exit();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Failed to upgrade with exception :" + ex.Message);
                    VFDLogger.LogErrorMessage("Failed to upgrade with exception :" + ex.Message);
                }
            }
            else
            {
                // A nonzero err is turned into text by Global.GetValueofError. A zero err means
                // the lookup returned no file name without reporting an error code.
                if (err != 0)
                {
                    MessageBox.Show("Failed to get download manager with error : " + Global.GetValueofError((long)err));
                }
                else
                {
                    MessageBox.Show("Driver failed to get file name for SMSPlugIn. Contact support");
                }
            }
        }
    }

    /// <summary>
    /// Kills the startup window process
    /// </summary>
    private void KillStartupWindowProcess()
    {
        try
        {
            // Ends every process whose lower-cased name equals "esdstartupwindow". An exception
            // from any process stops the loop at that point and is only logged.
            foreach (var proc in Process.GetProcesses())
            {
                if (proc.ProcessName.ToLower().CompareTo("esdstartupwindow") == 0)
                {
                    proc.Kill();
                }
            }
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("Unable to Kill the process: " + ex.Message);
        }
    }

    /// <summary>
    /// Opens the expired sessions dialog
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Event Object</param>
    private void OnExpiredSessionsClick(object sender, EventArgs e)
    {
        // The dialog receives the current static list. Afterwards the list is read again, the
        // button is hidden when the list is empty, and the grid reloads from page one.
        using (var dialog = new ExpiredSessionsDialog(SessionExpiredVfds, this.driveName))
        {
            dialog.ShowDialog();
        }
        SessionExpiredVfds = this.vfdMasterManager.GetSessionExpiredVFD();
        if (SessionExpiredVfds.Count == 0)
        {
            this.expiredSessionsButton.Hide();
        }
        this.currentPage = 1;
        this.LoadVfdPage(0, this.pageSize);
        this.vfdGrid.Refresh();
        this.HighlightRowStatuses();
    }

    /// <summary>
    /// Close app
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Event Object</param>
    private void OnCloseClick(object sender, EventArgs e)
    {
        // Exits the whole application, not just this form. The close button is the form's
        // CancelButton, so pressing Esc also triggers this.
        Application.Exit();
    }

    private void OnGridMouseMove(object sender, MouseEventArgs e)
    {
    }

    /// <summary>
    /// Sets the tooltip and cursor of the hovered grid cell.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The event data.</param>
    private void OnGridCellMouseEnter(object sender, DataGridViewCellEventArgs e)
    {
        // Only the image columns 0 to 6 of data rows get a hand cursor and a tooltip. Column
        // headers, the row header column (-1) and the text columns reset the cursor to default.
        if (e.ColumnIndex > 6 || e.ColumnIndex < 0 || e.RowIndex < 0)
        {
            this.vfdGrid.Cursor = Cursors.Default;
            return;
        }

        // The model name comes from the hidden ModelName column and is used only as the column-4
        // tooltip.
        string value = Convert.ToString(this.vfdGrid.Rows[e.RowIndex].Cells["ModelName"].Value);
        DataGridViewCell cell = this.vfdGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
        if (e.ColumnIndex == 0)
        {
            cell.ToolTipText = "Refresh status will reload the " + this.config.ProductShortName;
            this.vfdGrid.Cursor = Cursors.Hand;
        }

        if (e.ColumnIndex == 1)
        {
            cell.ToolTipText = "Make a selection";
            this.vfdGrid.Cursor = Cursors.Hand;
        }

        if (e.ColumnIndex == 2)
        {
            cell.ToolTipText = "Open Remap page";
            this.vfdGrid.Cursor = Cursors.Hand;
        }

        if (e.ColumnIndex == 3)
        {
            cell.ToolTipText = "Rotate VFD log files";
            this.vfdGrid.Cursor = Cursors.Hand;
        }

        if (e.ColumnIndex == 4)
        {
            // Column 4's tooltip is the row's model name rather than a fixed text.
            cell.ToolTipText = value;
            this.vfdGrid.Cursor = Cursors.Hand;
        }

        if (e.ColumnIndex == 5)
        {
            cell.ToolTipText = "ESD Reprint";
            this.vfdGrid.Cursor = Cursors.Hand;
        }

        if (e.ColumnIndex == 6)
        {
            cell.ToolTipText = "Product Registration";
            this.vfdGrid.Cursor = Cursors.Hand;
        }
    }

    /// <summary>
    /// Mouse Hover on the First Button
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Event Object</param>
    private void OnFirstPageMouseEnter(object sender, EventArgs e)
    {
        // The paging-button hover handlers delegate enter and leave styling to
        // Global.ButtonMouseEnter and Global.ButtonMouseLeave.
        Global.ButtonMouseEnter(this.firstPageButton);
    }

    /// <summary>
    /// Mouse Leave on the First Button
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Event Object</param>
    private void OnFirstPageMouseLeave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(this.firstPageButton);
    }

    /// <summary>
    /// Mouse Hover on the Previous Button
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Event Object</param>
    private void OnPreviousPageMouseEnter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(this.previousPageButton);
    }

    /// <summary>
    /// Mouse Leave on the Previous Button
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Event Object</param>
    private void OnPreviousPageMouseLeave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(this.previousPageButton);
    }

    /// <summary>
    /// Mouse Hover on the Next Button
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Event Object</param>
    private void OnNextPageMouseEnter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(this.nextPageButton);
    }

    /// <summary>
    /// Mouse Leave on the Next Button
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Event Object</param>
    private void OnNextPageMouseLeave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(this.nextPageButton);
    }

    /// <summary>
    /// Mouse Hover on the Last Button
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Event Object</param>
    private void OnLastPageMouseEnter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(this.lastPageButton);
    }

    /// <summary>
    /// Mouse Leave on the Last Button
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Event Object</param>
    private void OnLastPageMouseLeave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(this.lastPageButton);
    }

    /// <summary>
    /// Refresh Data button clicks
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Event Object</param>
    private void OnRefreshClick(object sender, EventArgs e)
    {
        // Resets to page one, reloads, repaints and recolors, the same sequence the other reload
        // paths use.
        this.currentPage = 1;
        this.LoadVfdPage(0, this.pageSize);
        this.vfdGrid.Refresh();
        this.HighlightRowStatuses();
    }

    /// <summary>
    /// Add Controls and the language resource Key
    /// </summary>
    private void AddLanguageControls()
    {
        // Maps each object to its resource key for Global.LoadCulture, with the form itself as one
        // entry. Dictionary.Add throws on a duplicate or null key, so every object listed here
        // must be distinct and already created. menuUpdateText has no entry.
        this.LocalizedTexts = new Dictionary<object, string>();
        this.LocalizedTexts.Add(this, "UIResource");
        this.LocalizedTexts.Add(this.expiredSessionsButton, "PleaseuseclientappPleaseclicksettingbuttondownloadtheclie");
        this.LocalizedTexts.Add(this.activationButton, "btnSetting");
        this.LocalizedTexts.Add(this.removeUpgradeNoticeButton, "btnClientKit");
        this.LocalizedTexts.Add(this.closeButton, "btnCallCenter");
        this.LocalizedTexts.Add(this.settingsFormButton, "btnCallCenterKit");
        this.LocalizedTexts.Add(this.upgradeButton, "btnClose");
        this.LocalizedTexts.Add(this.headerLabel, "DownloadServicePack1");
        this.LocalizedTexts.Add(this.ofLabel, "DownloadServicePack");
        this.LocalizedTexts.Add(this.pageCaptionLabel, "PageNo");
        this.LocalizedTexts.Add(this.lastPageCaptionLabel, "NumberofPages");
        // CustomString objects are registered alongside the controls. Their Name values are read
        // later by the context menu and by ConfigureGridColumns.
        this.LocalizedTexts.Add(this.menuSettingsText, "ActionDrill");
        this.LocalizedTexts.Add(this.menuLogsText, "ActionDemoClick");
        this.LocalizedTexts.Add(this.probableDaisyText, "ColumnProbableDaisyText");
        this.LocalizedTexts.Add(this.confirmedDaisyText, "ColumnConfirmedDaisyText");
        this.LocalizedTexts.Add(this.esdStatusText, "ColumnEsdStatusText");
        this.LocalizedTexts.Add(this.errorCodeText, "ColumnErrorCodeText");
        this.LocalizedTexts.Add(this.freeVendText, "ColumnFreeVendText");
        this.LocalizedTexts.Add(this.taxValueText, "ColumnTaxValueText");
        this.LocalizedTexts.Add(this.taxBreakupText, "ColumnTaxBreakupText");
    }
    /// <summary>
    /// Handles the Click event of the update check menu.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    private void OnCheckUpdateMenuClick(object sender, EventArgs e)
    {
        // Disables the same controls as the delink click, including the settings button, so the
        // menu cannot start this worker again while it is busy.
        this.busyPicture.Show();
        this.vfdGrid.Enabled = false;
        this.actionPanel.Enabled = false;
        this.pagingPanel.Enabled = false;
        this.settingsButton.Enabled = false;
        this.refreshButton.Enabled = false;
        this.updateCheckWorker.RunWorkerAsync();
    }

    /// <summary>
    /// Handles the DoWork event of the update check worker.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
    private void OnUpdateCheckDoWork(object sender, DoWorkEventArgs e)
    {
        // Runs on the worker thread. responseCode starts empty and is shown at the end in every
        // case.
        string responseMessage = null;
        string responseCode = string.Empty;
        var vfd = new VfdOperations();
        long error = 0;
        // The check runs only when a first VFD has been loaded. Otherwise the message box shows
        // the empty response code.
        if (this.firstVfd != null)
        {
            // The access key, client id and proxy settings are copied from
            // driverConfiguration.Config.
            var parameters = new OperationInputParams();
            parameters.AccessKey = this.driverConfiguration.Config.AccessKey;
            parameters.ClientId = this.driverConfiguration.Config.ClinetId;
            parameters.ProxyAddress = this.driverConfiguration.Config.ProxyAddress;
            parameters.ProxyPasscode = this.driverConfiguration.Config.ProxyPasscode;
            parameters.ProxyUserName = this.driverConfiguration.Config.ProxyUserName;
            // On success the response message becomes PendingUpdateVersion. RefreshUpgradeButtons
            // in the completed handler then reads both versions again from the download manager.
            if (vfd.CheckIfUpdateAvailable(this.firstVfd, parameters, out error, out responseCode, out responseMessage))
            {
                PendingUpdateVersion = responseMessage;
            }
        }
        MessageBox.Show(responseCode);
    }

    /// <summary>
    /// Handles the RunWorkerCompleted event of the update check worker.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
    private void OnUpdateCheckCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // Enables again the controls disabled by OnCheckUpdateMenuClick, then updates the upgrade
        // buttons from the download manager.
        this.busyPicture.Hide();
        this.vfdGrid.Enabled = true;
        this.actionPanel.Enabled = true;
        this.pagingPanel.Enabled = true;
        this.settingsButton.Enabled = true;
        this.refreshButton.Enabled = true;
        this.RefreshUpgradeButtons();
    }

    /// <summary>
    /// Handles the Paint event of the layout panel.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The e.</param>
    private void OnLayoutPaint(object sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
    protected override void Dispose(bool disposing)
    {
        // Disposes the designer component container when called from Dispose. base.Dispose then
        // disposes the form and its child controls.
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the controls and registers UI events
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(VfdListForm));
        DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
        this.toolTip = new ToolTip(this.components);
        this.refreshButton = new Button();
        this.headerLabel = new Label();
        this.settingsButton = new Button();
        this.updateCheckWorker = new BackgroundWorker();
        this.smallLoadingPicture = new PictureBox();
        this.vfdGrid = new DataGridView();
        this.pagingPanel = new Panel();
        this.totalCountLabel = new Label();
        this.lastPageCaptionLabel = new Label();
        this.pageCountLabel = new Label();
        this.ofLabel = new Label();
        this.pageCaptionLabel = new Label();
        this.pageNumberTextBox = new TextBox();
        this.firstPageButton = new Button();
        this.lastPageButton = new Button();
        this.nextPageButton = new Button();
        this.previousPageButton = new Button();
        this.loadingPicture = new PictureBox();
        this.actionPanel = new FlowLayoutPanel();
        this.activationButton = new Button();
        this.settingsFormButton = new Button();
        this.removeUpgradeNoticeButton = new Button();
        this.expiredSessionsButton = new Button();
        this.upgradeButton = new Button();
        this.closeButton = new Button();
        this.layoutPanel = new TableLayoutPanel();
        this.gridPanel = new Panel();
        this.busyPicture = new PictureBox();
        this.delinkWorker = new BackgroundWorker();
        ((ISupportInitialize)this.smallLoadingPicture).BeginInit();
        ((ISupportInitialize)this.vfdGrid).BeginInit();
        this.pagingPanel.SuspendLayout();
        ((ISupportInitialize)this.loadingPicture).BeginInit();
        this.actionPanel.SuspendLayout();
        this.layoutPanel.SuspendLayout();
        this.gridPanel.SuspendLayout();
        ((ISupportInitialize)this.busyPicture).BeginInit();
        this.SuspendLayout();
        ////
        //// refreshButton
        ////
        this.refreshButton.Cursor = Cursors.Hand;
        this.refreshButton.FlatAppearance.BorderSize = 0;
        this.refreshButton.FlatStyle = FlatStyle.Flat;
        this.refreshButton.Image = (Image)resources.GetObject("awLastpage.Image");
        this.refreshButton.Location = new Point(0, -3);
        this.refreshButton.Name = "awLastpage";
        this.refreshButton.Size = new Size(37, 31);
        this.refreshButton.TabIndex = 11;
        this.toolTip.SetToolTip(this.refreshButton, "Remap the group filter");
        this.refreshButton.UseVisualStyleBackColor = true;
        this.refreshButton.Click += this.OnRefreshClick;
        ////
        //// headerLabel
        ////
        this.headerLabel.BackColor = Color.Black;
        this.headerLabel.Dock = DockStyle.Top;
        this.headerLabel.FlatStyle = FlatStyle.Flat;
        this.headerLabel.Font = new Font("Segoe UI", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.headerLabel.ForeColor = Color.White;
        this.headerLabel.Location = new Point(0, 0);
        this.headerLabel.Name = "awHeader";
        this.headerLabel.Size = new Size(1047, 44);
        this.headerLabel.TabIndex = 15;
        this.headerLabel.Text = string.Empty;
        this.headerLabel.TextAlign = ContentAlignment.MiddleCenter;
        ////
        //// settingsButton
        ////
        this.settingsButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.settingsButton.BackColor = Color.Black;
        this.settingsButton.BackgroundImageLayout = ImageLayout.None;
        this.settingsButton.Cursor = Cursors.Hand;
        this.settingsButton.FlatAppearance.BorderSize = 0;
        this.settingsButton.FlatAppearance.MouseDownBackColor = Color.Black;
        this.settingsButton.FlatAppearance.MouseOverBackColor = Color.Black;
        this.settingsButton.FlatStyle = FlatStyle.Flat;
        this.settingsButton.Image = ImageResources.aps();
        this.settingsButton.Location = new Point(1015, 12);
        this.settingsButton.Name = "awSetting";
        this.settingsButton.Size = new Size(20, 24);
        this.settingsButton.TabIndex = 55;
        this.settingsButton.UseVisualStyleBackColor = false;
        this.settingsButton.Click += this.OnSettingsButtonClick;
        ////
        //// updateCheckWorker
        ////
        this.updateCheckWorker.DoWork += this.OnUpdateCheckDoWork;
        this.updateCheckWorker.RunWorkerCompleted += this.OnUpdateCheckCompleted;
        ////
        //// smallLoadingPicture
        ////
        this.smallLoadingPicture.BorderStyle = BorderStyle.FixedSingle;
        this.smallLoadingPicture.Image = ImageResources.apj();
        this.smallLoadingPicture.Location = new Point(915, 50);
        this.smallLoadingPicture.Name = "awQuickStart";
        this.smallLoadingPicture.Size = new Size(10, 10);
        this.smallLoadingPicture.SizeMode = PictureBoxSizeMode.CenterImage;
        this.smallLoadingPicture.TabIndex = 55;
        this.smallLoadingPicture.TabStop = false;
        ////
        //// vfdGrid
        ////
        this.vfdGrid.AllowUserToAddRows = false;
        this.vfdGrid.AllowUserToDeleteRows = false;
        this.vfdGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.vfdGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.vfdGrid.BackgroundColor = Color.White;
        this.vfdGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle.BackColor = SystemColors.Window;
        dataGridViewCellStyle.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
        dataGridViewCellStyle.ForeColor = SystemColors.ControlText;
        dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
        this.vfdGrid.DefaultCellStyle = dataGridViewCellStyle;
        this.vfdGrid.Location = new Point(1, 0);
        this.vfdGrid.Name = "awVfdMaster";
        this.vfdGrid.ReadOnly = true;
        dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = SystemColors.Control;
        dataGridViewCellStyle2.Font = new Font("Segoe UI", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
        dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
        this.vfdGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
        this.vfdGrid.Size = new Size(1040, 323);
        this.vfdGrid.TabIndex = 60;
        this.vfdGrid.CellContentClick += this.OnGridCellContentClick;
        this.vfdGrid.CellMouseEnter += this.OnGridCellMouseEnter;
        this.vfdGrid.MouseMove += this.OnGridMouseMove;
        ////
        //// pagingPanel
        ////
        this.pagingPanel.BackColor = Color.FromArgb(198, 198, 198);
        this.pagingPanel.BackgroundImageLayout = ImageLayout.None;
        this.pagingPanel.Controls.Add(this.refreshButton);
        this.pagingPanel.Controls.Add(this.totalCountLabel);
        this.pagingPanel.Controls.Add(this.lastPageCaptionLabel);
        this.pagingPanel.Controls.Add(this.pageCountLabel);
        this.pagingPanel.Controls.Add(this.ofLabel);
        this.pagingPanel.Controls.Add(this.pageCaptionLabel);
        this.pagingPanel.Controls.Add(this.pageNumberTextBox);
        this.pagingPanel.Controls.Add(this.firstPageButton);
        this.pagingPanel.Controls.Add(this.lastPageButton);
        this.pagingPanel.Controls.Add(this.nextPageButton);
        this.pagingPanel.Controls.Add(this.previousPageButton);
        this.pagingPanel.Dock = DockStyle.Bottom;
        this.pagingPanel.Location = new Point(3, 384);
        this.pagingPanel.Name = "awPanel";
        this.pagingPanel.Size = new Size(1041, 31);
        this.pagingPanel.TabIndex = 61;
        ////
        //// totalCountLabel
        ////
        this.totalCountLabel.Anchor = AnchorStyles.None;
        this.totalCountLabel.AutoSize = true;
        this.totalCountLabel.Location = new Point(706, 9);
        this.totalCountLabel.Name = "awFirstpage";
        this.totalCountLabel.Size = new Size(13, 13);
        this.totalCountLabel.TabIndex = 10;
        this.totalCountLabel.Text = "1";
        ////
        //// lastPageCaptionLabel
        ////
        this.lastPageCaptionLabel.Anchor = AnchorStyles.None;
        this.lastPageCaptionLabel.AutoSize = true;
        this.lastPageCaptionLabel.Location = new Point(636, 9);
        this.lastPageCaptionLabel.Name = "awPageno";
        this.lastPageCaptionLabel.Size = new Size(72, 13);
        this.lastPageCaptionLabel.TabIndex = 9;
        this.lastPageCaptionLabel.Text = "|  Last Page";
        ////
        //// pageCountLabel
        ////
        this.pageCountLabel.Anchor = AnchorStyles.None;
        this.pageCountLabel.AutoSize = true;
        this.pageCountLabel.Location = new Point(537, 9);
        this.pageCountLabel.Name = "awpreviouspage";
        this.pageCountLabel.Size = new Size(13, 13);
        this.pageCountLabel.TabIndex = 8;
        this.pageCountLabel.Text = "1";
        ////
        //// ofLabel
        ////
        this.ofLabel.Anchor = AnchorStyles.None;
        this.ofLabel.AutoSize = true;
        this.ofLabel.Location = new Point(520, 9);
        this.ofLabel.Name = "awNumpages";
        this.ofLabel.Size = new Size(16, 13);
        this.ofLabel.TabIndex = 7;
        this.ofLabel.Text = "of ";
        ////
        //// pageCaptionLabel
        ////
        this.pageCaptionLabel.Anchor = AnchorStyles.None;
        this.pageCaptionLabel.AutoSize = true;
        this.pageCaptionLabel.Location = new Point(418, 8);
        this.pageCaptionLabel.Name = "awPageno";
        this.pageCaptionLabel.Size = new Size(32, 13);
        this.pageCaptionLabel.TabIndex = 6;
        this.pageCaptionLabel.Text = "| Page";
        ////
        //// pageNumberTextBox
        ////
        this.pageNumberTextBox.Anchor = AnchorStyles.None;
        this.pageNumberTextBox.Location = new Point(454, 5);
        this.pageNumberTextBox.Name = "awNumpages";
        this.pageNumberTextBox.Size = new Size(62, 20);
        this.pageNumberTextBox.TabIndex = 5;
        ////
        //// firstPageButton
        ////
        this.firstPageButton.Anchor = AnchorStyles.None;
        this.firstPageButton.BackColor = Color.FromArgb(2, 168, 243);
        this.firstPageButton.FlatAppearance.BorderSize = 0;
        this.firstPageButton.FlatStyle = FlatStyle.Flat;
        this.firstPageButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.firstPageButton.ForeColor = Color.White;
        this.firstPageButton.Location = new Point(345, 3);
        this.firstPageButton.Name = "awPagevalues";
        this.firstPageButton.Size = new Size(34, 23);
        this.firstPageButton.TabIndex = 1;
        this.firstPageButton.Text = "Last";
        this.firstPageButton.UseVisualStyleBackColor = false;
        this.firstPageButton.MouseEnter += this.OnFirstPageMouseEnter;
        this.firstPageButton.MouseLeave += this.OnFirstPageMouseLeave;
        ////
        //// lastPageButton
        ////
        this.lastPageButton.Anchor = AnchorStyles.None;
        this.lastPageButton.BackColor = Color.FromArgb(2, 168, 243);
        this.lastPageButton.FlatAppearance.BorderSize = 0;
        this.lastPageButton.FlatStyle = FlatStyle.Flat;
        this.lastPageButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.lastPageButton.ForeColor = Color.White;
        this.lastPageButton.Location = new Point(595, 3);
        this.lastPageButton.Name = "awnextpage";
        this.lastPageButton.Size = new Size(34, 23);
        this.lastPageButton.TabIndex = 4;
        this.lastPageButton.Text = "Next";
        this.lastPageButton.UseVisualStyleBackColor = false;
        this.lastPageButton.MouseEnter += this.OnLastPageMouseEnter;
        this.lastPageButton.MouseLeave += this.OnLastPageMouseLeave;
        ////
        //// nextPageButton
        ////
        this.nextPageButton.Anchor = AnchorStyles.None;
        this.nextPageButton.BackColor = Color.FromArgb(2, 168, 243);
        this.nextPageButton.FlatAppearance.BorderSize = 0;
        this.nextPageButton.FlatStyle = FlatStyle.Flat;
        this.nextPageButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.nextPageButton.ForeColor = Color.White;
        this.nextPageButton.Location = new Point(558, 3);
        this.nextPageButton.Name = "awPreviouspage";
        this.nextPageButton.Size = new Size(34, 23);
        this.nextPageButton.TabIndex = 2;
        this.nextPageButton.Text = "Prev";
        this.nextPageButton.UseVisualStyleBackColor = false;
        this.nextPageButton.MouseEnter += this.OnNextPageMouseEnter;
        this.nextPageButton.MouseLeave += this.OnNextPageMouseLeave;
        ////
        //// previousPageButton
        ////
        this.previousPageButton.Anchor = AnchorStyles.None;
        this.previousPageButton.BackColor = Color.FromArgb(2, 168, 243);
        this.previousPageButton.FlatAppearance.BorderSize = 0;
        this.previousPageButton.FlatStyle = FlatStyle.Flat;
        this.previousPageButton.Font = new Font("Segoe UI", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.previousPageButton.ForeColor = Color.White;
        this.previousPageButton.Location = new Point(382, 3);
        this.previousPageButton.Name = "awFirstpage";
        this.previousPageButton.Size = new Size(34, 23);
        this.previousPageButton.TabIndex = 3;
        this.previousPageButton.Text = "First";
        this.previousPageButton.UseVisualStyleBackColor = false;
        this.previousPageButton.MouseEnter += this.OnPreviousPageMouseEnter;
        this.previousPageButton.MouseLeave += this.OnPreviousPageMouseLeave;
        ////
        //// loadingPicture
        ////
        this.loadingPicture.BackColor = Color.FromArgb(198, 198, 198);
        this.loadingPicture.BorderStyle = BorderStyle.Fixed3D;
        this.loadingPicture.Image = ImageResources.apj();
        this.loadingPicture.Location = new Point(262, 132);
        this.loadingPicture.Name = "awPageprecent";
        this.loadingPicture.Size = new Size(111, 59);
        this.loadingPicture.SizeMode = PictureBoxSizeMode.StretchImage;
        this.loadingPicture.TabIndex = 12;
        this.loadingPicture.TabStop = false;
        ////
        //// actionPanel
        ////
        this.actionPanel.Controls.Add(this.activationButton);
        this.actionPanel.Controls.Add(this.settingsFormButton);
        this.actionPanel.Controls.Add(this.removeUpgradeNoticeButton);
        this.actionPanel.Controls.Add(this.expiredSessionsButton);
        this.actionPanel.Controls.Add(this.upgradeButton);
        this.actionPanel.Controls.Add(this.closeButton);
        this.actionPanel.Location = new Point(3, 3);
        this.actionPanel.Name = "awPanel";
        this.actionPanel.Size = new Size(1041, 43);
        this.actionPanel.TabIndex = 62;
        ////
        //// activationButton
        ////
        this.activationButton.BackColor = Color.FromArgb(2, 168, 243);
        this.activationButton.Cursor = Cursors.Hand;
        this.activationButton.FlatAppearance.BorderSize = 0;
        this.activationButton.FlatStyle = FlatStyle.Flat;
        this.activationButton.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.activationButton.ForeColor = Color.White;
        this.activationButton.Location = new Point(3, 3);
        this.activationButton.Name = "awServiceFile";
        this.activationButton.Size = new Size(121, 35);
        this.activationButton.TabIndex = 53;
        this.activationButton.Text = "Open Help";
        this.activationButton.UseVisualStyleBackColor = false;
        this.activationButton.Click += this.OnActivationButtonClick;
        ////
        //// settingsFormButton
        ////
        this.settingsFormButton.BackColor = Color.FromArgb(2, 168, 243);
        this.settingsFormButton.Cursor = Cursors.Hand;
        this.settingsFormButton.FlatAppearance.BorderSize = 0;
        this.settingsFormButton.FlatStyle = FlatStyle.Flat;
        this.settingsFormButton.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.settingsFormButton.ForeColor = Color.White;
        this.settingsFormButton.Location = new Point(130, 3);
        this.settingsFormButton.Name = "awVersionFile";
        this.settingsFormButton.Size = new Size(123, 35);
        this.settingsFormButton.TabIndex = 53;
        this.settingsFormButton.Text = "Open Log";
        this.settingsFormButton.UseVisualStyleBackColor = false;
        this.settingsFormButton.Click += this.OnSettingsFormButtonClick;
        ////
        //// removeUpgradeNoticeButton
        ////
        this.removeUpgradeNoticeButton.BackColor = Color.FromArgb(2, 168, 243);
        this.removeUpgradeNoticeButton.Cursor = Cursors.Hand;
        this.removeUpgradeNoticeButton.FlatAppearance.BorderSize = 0;
        this.removeUpgradeNoticeButton.FlatStyle = FlatStyle.Flat;
        this.removeUpgradeNoticeButton.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.removeUpgradeNoticeButton.ForeColor = Color.White;
        this.removeUpgradeNoticeButton.Location = new Point(259, 3);
        this.removeUpgradeNoticeButton.Name = "awClientkit";
        this.removeUpgradeNoticeButton.Size = new Size(176, 35);
        this.removeUpgradeNoticeButton.TabIndex = 53;
        this.removeUpgradeNoticeButton.Text = "Remove upgrade notice";
        this.removeUpgradeNoticeButton.UseVisualStyleBackColor = false;
        this.removeUpgradeNoticeButton.Click += this.OnRemoveUpgradeNoticeClick;
        ////
        //// expiredSessionsButton
        ////
        this.expiredSessionsButton.BackColor = Color.FromArgb(2, 168, 243);
        this.expiredSessionsButton.Cursor = Cursors.Hand;
        this.expiredSessionsButton.FlatAppearance.BorderSize = 0;
        this.expiredSessionsButton.FlatStyle = FlatStyle.Flat;
        this.expiredSessionsButton.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.expiredSessionsButton.ForeColor = Color.White;
        this.expiredSessionsButton.Location = new Point(441, 3);
        this.expiredSessionsButton.Name = "awCallcenterkit";
        this.expiredSessionsButton.Size = new Size(147, 35);
        this.expiredSessionsButton.TabIndex = 53;
        this.expiredSessionsButton.Text = "Open the client app";
        this.expiredSessionsButton.UseVisualStyleBackColor = false;
        this.expiredSessionsButton.Click += this.OnExpiredSessionsClick;
        ////
        //// upgradeButton
        ////
        this.upgradeButton.BackColor = Color.FromArgb(2, 168, 243);
        this.upgradeButton.Cursor = Cursors.Hand;
        this.upgradeButton.FlatAppearance.BorderSize = 0;
        this.upgradeButton.FlatStyle = FlatStyle.Flat;
        this.upgradeButton.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.upgradeButton.ForeColor = Color.White;
        this.upgradeButton.Location = new Point(594, 3);
        this.upgradeButton.Name = "awPicture7";
        this.upgradeButton.Size = new Size(190, 35);
        this.upgradeButton.TabIndex = 53;
        this.upgradeButton.Text = "Remove client upgrade software";
        this.upgradeButton.UseVisualStyleBackColor = false;
        this.upgradeButton.Click += this.OnUpgradeClick;
        ////
        //// closeButton
        ////
        this.closeButton.BackColor = Color.FromArgb(2, 168, 243);
        this.closeButton.Cursor = Cursors.Hand;
        this.closeButton.DialogResult = DialogResult.Cancel;
        this.closeButton.FlatAppearance.BorderSize = 0;
        this.closeButton.FlatStyle = FlatStyle.Flat;
        this.closeButton.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.closeButton.ForeColor = Color.White;
        this.closeButton.Location = new Point(790, 3);
        this.closeButton.Name = "awClose";
        this.closeButton.Size = new Size(111, 35);
        this.closeButton.TabIndex = 53;
        this.closeButton.Text = "Close";
        this.closeButton.UseVisualStyleBackColor = false;
        this.closeButton.Click += this.OnCloseClick;
        ////
        //// layoutPanel
        ////
        this.layoutPanel.ColumnCount = 1;
        this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
        this.layoutPanel.Controls.Add(this.actionPanel, 0, 0);
        this.layoutPanel.Controls.Add(this.pagingPanel, 0, 2);
        this.layoutPanel.Controls.Add(this.gridPanel, 0, 1);
        this.layoutPanel.Dock = DockStyle.Fill;
        this.layoutPanel.Location = new Point(0, 44);
        this.layoutPanel.Name = "awTableLayoutPanel";
        this.layoutPanel.RowCount = 3;
        this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 49F));
        this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        this.layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 37F));
        this.layoutPanel.Size = new Size(1047, 418);
        this.layoutPanel.TabIndex = 54;
        this.layoutPanel.Paint += this.OnLayoutPaint;
        ////
        //// gridPanel
        ////
        this.gridPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.gridPanel.Controls.Add(this.busyPicture);
        this.gridPanel.Controls.Add(this.vfdGrid);
        this.gridPanel.Location = new Point(3, 52);
        this.gridPanel.Name = "awpnlOuter";
        this.gridPanel.Size = new Size(1041, 326);
        this.gridPanel.TabIndex = 64;
        ////
        //// busyPicture
        ////
        this.busyPicture.BorderStyle = BorderStyle.FixedSingle;
        this.busyPicture.Image = ImageResources.apj();
        this.busyPicture.Location = new Point(360, 101);
        this.busyPicture.Name = "awpbRr";
        this.busyPicture.Size = new Size(290, 90);
        this.busyPicture.SizeMode = PictureBoxSizeMode.CenterImage;
        this.busyPicture.TabIndex = 61;
        this.busyPicture.TabStop = false;
        ////
        //// delinkWorker
        ////
        this.delinkWorker.DoWork += this.OnDelinkDoWork;
        this.delinkWorker.RunWorkerCompleted += this.OnDelinkCompleted;
        ////
        //// VfdListForm
        ////
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(198, 198, 198);
        this.CancelButton = this.closeButton;
        this.ClientSize = new Size(1047, 462);
        this.Controls.Add(this.settingsButton);
        this.Controls.Add(this.layoutPanel);
        this.Controls.Add(this.headerLabel);
        this.Controls.Add(this.loadingPicture);
        this.Controls.Add(this.smallLoadingPicture);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject("$this.Icon");
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "awMonitor";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "QUICK START";
        this.Load += this.OnFormLoad;

        ((ISupportInitialize)this.smallLoadingPicture).EndInit();
        ((ISupportInitialize)this.vfdGrid).EndInit();
        this.pagingPanel.ResumeLayout(false);
        this.pagingPanel.PerformLayout();
        ((ISupportInitialize)this.loadingPicture).EndInit();
        this.actionPanel.ResumeLayout(false);
        this.layoutPanel.ResumeLayout(false);
        this.gridPanel.ResumeLayout(false);
        ((ISupportInitialize)this.busyPicture).EndInit();
        this.ResumeLayout(false);
    }
}
