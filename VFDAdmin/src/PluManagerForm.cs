/*
 * Shows a paged, searchable grid of item (PLU) records for one device key and lets permitted users
 * add, edit, import, export and sync items. Both constructors call Initialize, which builds the
 * controls, applies permission and config flags to the buttons, localises texts and loads the
 * first page. LoadPage fetches one page from the operations object and passes the record count to
 * CalPagination. The navigation buttons go through checkGoaction, which moves _intPageNo and
 * reloads. Slow jobs run on BackgroundWorkers whose completion handlers unlock the layout and
 * reload page 1; import messages collect in _lstErrorMsg and end up in a text log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.UI;
using Torvemex.VFDBox.VFDOperationManager;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using BorderStyle = System.Windows.Forms.BorderStyle;
using VFD.DBManager;

/// <summary>
///     To handle the item (PLU) master
/// </summary>
public sealed class PluManagerForm : Form
{
    /// <summary>
    /// Requests handled by checkGoaction. Go has no case there, so it only goes through the bounds
    /// fallback and then reloads the current page.
    /// </summary>
    private enum PageAction
    {
        First = 0,
        Previous = 1,
        Go = 2,
        Next = 3,
        Last = 4
    }

    #region Variable
    private bool _isAdmin;
    private bool _isPowerUser;
    private int _intRowId;
    /// <summary>
    /// Current page, 1-based once data has loaded. It stays 0 until CalPagination first sees
    /// records, and most actions set it back to 1 before reloading.
    /// </summary>
    private int _intPageNo;
    /// <summary>
    /// LoadPage briefly stores the raw record count here, then CalPagination overwrites it with the
    /// page count. With zero records it simply stays 0.
    /// </summary>
    private int _intTotalPages;
    /// <summary>
    /// Rows per page. The same value is the fetch size and the divisor in the page math, so
    /// changing it keeps both consistent.
    /// </summary>
    private int intPageSize = 20;
    private PLUMaster _pluMaster;
    private DriverAFileConfiguration _driverAConfig;
    /// <summary>
    /// Device key passed to every list, refresh, sync, import and export call; the export also uses
    /// it as the file name.
    /// </summary>
    private string _JIGIGN;
    private string _RedirectUrl;
    private bool handlebutton;
    public Dictionary<object, string> LocalizedTexts;
    private CustomString csnHsnIdAction;
    private CustomString csnHsnIdItemStatus;
    private CustomString csnHsnIdHSNCode;
    private CustomString csnHsnIdItemCode;
    private CustomString csnHsnIdDescription;
    private CustomString csnHsnIdPrice;
    private CustomString csnHsnColumnUOM;
    private CustomString csnHsnColumnCurrency;
    private CustomString csnIdExportToLocalMsg;
    private CustomString csnIdExportToLocalCaption;
    private CustomString csnIdImportExportedItems;
    private CustomString csnImorterMsg;
    private CustomString csnImporterCaption;
    private CustomString csMsgNotaValidFile;
    private CustomString csMsgImportPLUHSN;
    private CustomString csnImportError;
    private CustomString csnMSGLogFile;
    private CustomString csnMsgImportAtDesktop;
    private CustomString csnMSGIfyouExportPLU;
    private CustomString csnIdExportPLU;
    private CustomString csnMessageExportSuccess;
    private CustomString csNMessagetoExportat;
    private CustomString csnIdExportCaption;
    private CustomString csMessageExportFailure;
    private CustomString csMsgNothingtoExport;
    private string _strCulture;
    private bool threadflag;
    private CultureInfo _cultureInfo;
    /// <summary>
    /// Filter text built by the operations object from the search box. Empty means no filtering.
    /// </summary>
    private string _PLUFilterString = string.Empty;
    private string _sortColumn = string.Empty;
    private string _sortOrder = string.Empty;
    private string _importFileName = string.Empty;
    /// <summary>
    /// Collects import progress and error lines, which WriteActivityLog writes to a file. It is
    /// replaced only when an import file yields data rows, so on other paths new lines are appended
    /// to earlier content.
    /// </summary>
    private List<string> _lstErrorMsg = new List<string>();
    /// <summary>
    /// The three proxy fields are filled only when the driver A config enables a proxy. Otherwise
    /// they stay empty or keep values from an earlier call.
    /// </summary>
    private string _strProxyAddress = string.Empty;
    private string _strProxyUserName = string.Empty;
    private string _strProxyPassCode = string.Empty;
    /// <summary>
    /// Source of the edit permission, the HSN-mapping and sync-button flags, the refresh button
    /// text and the trial expiry sent with server requests.
    /// </summary>
    private Config _DriverBInstance = new Config();
    /// <summary>
    /// The session constructor replaces this with the caller's session. Otherwise it stays a fresh
    /// instance, and btnSettings_Click passes whichever it holds to the settings dialog.
    /// </summary>
    private SessionContext _session = new SessionContext();
    #endregion
    /// <summary>
    /// Provides item pages, filter strings and server refresh/sync. Initialize substitutes the
    /// VfdOperations default when the caller passes null.
    /// </summary>
    private IOperations _operationClass;

    private IContainer components;
    private Label lblTitle;
    private TableLayoutPanel tableLayoutPanel1;
    private Panel panelSearch;
    private Label lblLabelSearch;
    private TextBox txtSearch;
    private DataGridView dataGridView1;
    private Panel panelPagination;
    private Label lblTotal;
    private Label lblTotLength;
    private Label lblTotalPage;
    private Label lblPageOf;
    private Label lblPageNo;
    private TextBox txtGoPage;
    private Button btnFirst;
    private Button btnLast;
    private Button btnNext;
    private Button btnPrevious;
    private Button btnRefresh;
    private Button btnAddItem;
    private BackgroundWorker bw;
    private PictureBox picLoader;
    private Button btnImportItem;
    private BackgroundWorker bwImportItem;
    private Button btnExport;
    private BackgroundWorker bwExport;
    private Button btnAddServiceCode;
    private FlowLayoutPanel flowLayoutPanelButtons;
    private BackgroundWorker bwSyncServiceCode;
    private Button btnHsnMapping;
    private Button btnSettings;
    private Button btnHSNServiceCodMapping;
    private BackgroundWorker bwServiceCodeMapping;

    /// <summary>
    /// Takes culture, TIN (used as the device key) and redirect URL from the session, and keeps the
    /// session for the settings dialog.
    /// </summary>
    public PluManagerForm(IOperations _operation, SessionContext session, bool isAdmin, bool isPowerUser, bool handlebutton = false)
    {
        _session = session;
        Initialize(_operation, session.Culture, isAdmin, isPowerUser, session.TIN, session.CURedirectUrl, handlebutton);
    }
    /// <summary>
    /// Variant without a session: the key, URL and culture are given directly, and _session stays a
    /// default instance.
    /// </summary>
    public PluManagerForm(string jigign, IOperations _operation, string RedirectUrl, bool isAdmin, bool isPowerUser, string strCulture, bool handlebutton = false)
    {
        Initialize(_operation, strCulture, isAdmin, isPowerUser, jigign, RedirectUrl, handlebutton);
    }
    /// <summary>
    /// Call order matters. InitializeComponent must create the controls before their visibility is
    /// set. LoadCulture() must create the CustomString objects that SetControlsValue uses as
    /// dictionary keys, because a null key makes Dictionary.Add throw. LoadCulture(strCulture) then
    /// translates the filled dictionary, and ConfigureGridColumns reads those names for the column
    /// headers.
    /// </summary>
    public void Initialize(IOperations _operation, string strCulture, bool isAdmin, bool isPowerUser, string jigign, string RedirectUrl, bool handlebutton)
    {
        InitializeComponent();
        _strCulture = strCulture;
        this.handlebutton = handlebutton;

        // Keeps the current thread culture in _cultureInfo, then switches the thread to the driver
        // B culture.
        _cultureInfo = Thread.CurrentThread.CurrentCulture;
        Global.SetThreadCulture(Global.GetDriverBCulture());
        this._isAdmin = isAdmin;
        this._isPowerUser = isPowerUser;
        if (_operation == null)
        {
            // No operations object was supplied, so the default from VfdOperations is used.
            _operation = VfdOperations.GetOperationClass();
        }
        this._operationClass = _operation;
        // Non-admins lose add, import and export. For admins, import and export are shown while
        // btnAddItem keeps its initial visibility.
        if (!isAdmin)
        {
            btnAddItem.Visible = false;
            btnImportItem.Visible = false;
            btnExport.Visible = false;
        }
        else
        {
            btnImportItem.Visible = true;
            btnExport.Visible = true;
        }
        // The config permission overrides the admin choice above: without it, add, export and
        // import stay hidden even for admins.
        if (_DriverBInstance.AddEditItemPermission == false)
        {
            btnAddItem.Visible = false;
            btnExport.Visible = false;
            btnImportItem.Visible = false;
        }
        if(!_DriverBInstance.IsHSNTaxMappingManual)
        {
            btnHsnMapping.Hide();
        }
        if(!_DriverBInstance.ShowServiceCodeSyncButton)
        {
            btnHSNServiceCodMapping.Hide();
        }
        // btnAddServiceCode is always hidden here, and its click is the only route to
        // SyncPriceBook.
        btnAddServiceCode.Visible = false;
        LoadCulture();
        SetControlsValue();//initialize the controls
        LoadCulture(strCulture);
        ConfigureGridColumns(_isAdmin);
        btnFirst.Enabled = false;
        btnPrevious.Enabled = false;
        btnNext.Enabled = false;
        btnLast.Enabled = false;
        // The key and URL are stored before LoadPage below, because the fetch reads _JIGIGN.
        _JIGIGN = jigign;
        _RedirectUrl = RedirectUrl;
        if (!string.IsNullOrEmpty(_RedirectUrl))
        {
            // The title gets the redirect URL appended, with two spaces on each side.
            lblTitle.Text = lblTitle.Text + @"  " + RedirectUrl + @"  ";
        }
        picLoader.Visible = false;
        // First load: start row 0, one page of rows.
        LoadPage(0, intPageSize);
        this.DoubleBuffered = true;
        Global.SetDoubleBuffered(btnPrevious);
        Global.SetDoubleBuffered(btnAddItem);
        Global.SetDoubleBuffered(btnFirst);
        Global.SetDoubleBuffered(btnLast);
        Global.SetDoubleBuffered(btnNext);
        Global.SetDoubleBuffered(panelPagination);
        Global.SetDoubleBuffered(txtSearch);
        Global.SetDoubleBuffered(tableLayoutPanel1);
        this.btnFirst.Click += new System.EventHandler(BtnFirst_Click);
        // Last, Next and Previous get their click handlers only here, not in InitializeComponent.
        this.btnLast.Click += new System.EventHandler(BtnLast_Click);
        this.btnNext.Click += new System.EventHandler(BtnNext_Click);
        this.btnPrevious.Click += new System.EventHandler(BtnPrevious_Click);
        // Set after localisation, so the config text replaces any translated refresh label.
        btnRefresh.Text = _DriverBInstance.RefreshPLUButtonText;
    }
    #region Control Create
    /// <summary>
    /// To Create controls
    /// </summary>
    private void SetControlsValue()
    {
        // Pairs each control or CustomString with a resource key; Global.LoadCulture later uses
        // these pairs to apply translated text. Keys must be non-null and unique, which is why
        // LoadCulture() runs first.
        LocalizedTexts = new Dictionary<object, string>();
        LocalizedTexts.Add(this, "PLUMaster");
        LocalizedTexts.Add(lblTitle, "PLUMasterTitle");
        LocalizedTexts.Add(btnAddItem, "BtnAddItem");
        LocalizedTexts.Add(btnExport, "BtnExport");
        LocalizedTexts.Add(btnImportItem, "BtnImportItem");
        // Admins and other users see the refresh button under different resource keys.
        if (_isAdmin == true)
        {
            LocalizedTexts.Add(btnRefresh, "partialInvoiceRefresh");

        }
        else
        {
            LocalizedTexts.Add(btnRefresh, "BtnRefreshPLU");
        }
        //Create Master table search
        LocalizedTexts.Add(lblLabelSearch, "LblSearch");

        //Create Master table pagination
        LocalizedTexts.Add(lblPageOf, StringTable.Get(-1049019195));
        LocalizedTexts.Add(lblPageNo, StringTable.Get(-1049019180));
        LocalizedTexts.Add(lblTotLength, StringTable.Get(-1049019097));

        // Message and header holders are registered the same way as controls, so their Name
        // becomes the translated text once the culture loads.
        LocalizedTexts.Add(csnHsnIdAction, StringTable.Get(-1049017161));
        LocalizedTexts.Add(csnHsnIdItemStatus, StringTable.Get(-1049017191));
        LocalizedTexts.Add(csnHsnIdHSNCode, StringTable.Get(-1049017105));
        LocalizedTexts.Add(csnHsnIdItemCode, StringTable.Get(-1049017101));
        LocalizedTexts.Add(csnHsnIdDescription, StringTable.Get(-1049017146));
        LocalizedTexts.Add(csnHsnIdPrice, StringTable.Get(-1049017043));
        LocalizedTexts.Add(csnHsnColumnUOM, StringTable.Get(-1049017026));
        LocalizedTexts.Add(csnHsnColumnCurrency, StringTable.Get(-1049017088));
        LocalizedTexts.Add(csnIdExportToLocalMsg, StringTable.Get(-1049017070));
        LocalizedTexts.Add(csnIdExportToLocalCaption, StringTable.Get(-1049016961));
        LocalizedTexts.Add(csnIdImportExportedItems, StringTable.Get(-1049016996));
        LocalizedTexts.Add(csnImorterMsg, StringTable.Get(-1049016925));
        LocalizedTexts.Add(csnImporterCaption, StringTable.Get(-1049016948));
        LocalizedTexts.Add(csMsgNotaValidFile, StringTable.Get(-1049016851));
        LocalizedTexts.Add(csMsgImportPLUHSN, StringTable.Get(-1049016848));
        LocalizedTexts.Add(csnImportError, StringTable.Get(-1049016890));
        LocalizedTexts.Add(csnMSGLogFile, StringTable.Get(-1049015776));
        LocalizedTexts.Add(csnMsgImportAtDesktop, StringTable.Get(-1049015753));
        LocalizedTexts.Add(csnMessageExportSuccess, StringTable.Get(-1049015782));
        LocalizedTexts.Add(csNMessagetoExportat, StringTable.Get(-1049015711));
        LocalizedTexts.Add(csnIdExportCaption, StringTable.Get(-1049015692));
        LocalizedTexts.Add(csMessageExportFailure, StringTable.Get(-1049015720));
        LocalizedTexts.Add(csMsgNothingtoExport, StringTable.Get(-1049015633));
        LocalizedTexts.Add(csnMSGIfyouExportPLU, StringTable.Get(-1049015628));
        LocalizedTexts.Add(csnIdExportPLU, StringTable.Get(-1049015655));
    }
    /// <summary>
    /// To load culture
    /// </summary>
    /// <param name="strCulture"></param>
    private void LoadCulture(string strCulture)
    {
        // Applies the given culture's translations to every entry registered in LocalizedTexts.
        Global.LoadCulture(this.LocalizedTexts, strCulture);
    }
    /// <summary>
    /// Creates the CustomString holders with default names. Each call makes new instances, so it
    /// must run before SetControlsValue registers them as keys.
    /// </summary>
    private void LoadCulture()
    {
        csnHsnIdAction = new CustomString("csnHsnIdAction");
        csnHsnIdItemStatus = new CustomString(StringTable.Get(-1049015570));
        csnHsnIdHSNCode = new CustomString("csnHsnIdHSNCode");
        csnHsnIdItemCode = new CustomString("csnHsnIdItemCode");
        csnHsnIdDescription = new CustomString("csnHsnIdDescription");
        csnHsnIdPrice = new CustomString("csnHsnIdPrice");
        csnHsnColumnUOM = new CustomString("csnHsnColumnUOM");
        csnHsnColumnCurrency = new CustomString("Currency");
        csnIdExportToLocalMsg = new CustomString("csnIdExportToLocalMsg");
        csnIdExportToLocalCaption = new CustomString("csnIdExportToLocalCaption");
        csnIdImportExportedItems = new CustomString("csnIdImportExportedItems");
        csnImorterMsg = new CustomString("csnImorterMsg");
        csnImporterCaption = new CustomString("csnImporterCaption");
        csMsgNotaValidFile= new CustomString("csMsgNotaValidFile");
        csMsgImportPLUHSN = new CustomString("csMsgImportPLUHSN");
        csnImportError = new CustomString(StringTable.Get(-1049016019));
        csnMSGLogFile = new CustomString(StringTable.Get(-1049016014));
        csnMsgImportAtDesktop = new CustomString(StringTable.Get(-1049015975));
        csnMessageExportSuccess = new CustomString(StringTable.Get(-1049015900));
        csNMessagetoExportat = new CustomString(StringTable.Get(-1049015835));
        csnIdExportCaption = new CustomString(StringTable.Get(-1049015868));
        csMessageExportFailure = new CustomString(StringTable.Get(-1049014751));
        csMsgNothingtoExport = new CustomString(StringTable.Get(-1049014681));
        csnMSGIfyouExportPLU = new CustomString(StringTable.Get(-1049014717));
        csnIdExportPLU = new CustomString(StringTable.Get(-1049014427));
    }
    #endregion
    #region Function
    /// <summary>
    /// Reads the driver A configuration
    /// </summary>
    private void LoadDriverAConfig()
    {
        // Starts from a default DriverAFileConfiguration and replaces it with the saved settings
        // only when its file exists.
        new DataManager();
        _driverAConfig = new DriverAFileConfiguration();
        if (File.Exists(_driverAConfig.FileName))
        {
            _driverAConfig = Global.ReadConfigSettings();
        }
    }
    /// <summary>
    /// To create gride view
    /// </summary>
    public void ConfigureGridColumns(bool isPowerUser)
    {

        // Columns are defined by hand and bound by DataPropertyName, so turning off
        // auto-generation stops the data source from adding its own columns.
        dataGridView1.AutoGenerateColumns = false;
        // Creates 13 plain text columns, indexes 0 to 12, before the link column is inserted at
        // position 0.
        dataGridView1.ColumnCount = 13;//to create columns
        dataGridView1.Columns[0].HeaderText = csnHsnIdItemStatus.Name;
        dataGridView1.Columns[0].Name = "ItemStatus";
        dataGridView1.Columns[0].DataPropertyName = "ItemStatus";

        dataGridView1.Columns[1].HeaderText = csnHsnIdHSNCode.Name;
        dataGridView1.Columns[1].Name = "HSNCode";
        dataGridView1.Columns[1].DataPropertyName = "HSNCode";
        dataGridView1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

        dataGridView1.Columns[2].HeaderText = csnHsnIdItemCode.Name;
        dataGridView1.Columns[2].Name = "ItemCode";
        dataGridView1.Columns[2].DataPropertyName = "ItemCode";
        dataGridView1.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

        dataGridView1.Columns[3].HeaderText = csnHsnIdDescription.Name;
        dataGridView1.Columns[3].Name = "ItemName";
        dataGridView1.Columns[3].DataPropertyName = "ItemName";
        dataGridView1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


        dataGridView1.Columns[4].HeaderText = csnHsnIdPrice.Name;
        dataGridView1.Columns[4].Name = "UnitPrice";
        dataGridView1.Columns[4].DataPropertyName = "UnitPrice";
        dataGridView1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        dataGridView1.Columns[4].DefaultCellStyle.Format = "0.00";

        dataGridView1.Columns[5].HeaderText = csnHsnColumnUOM.Name;
        // Named Description but bound to UnitOfMeasurement. The edit handler reads the unit from
        // the cell named Description, so a rename must change both places.
        dataGridView1.Columns[5].Name = "Description";
        dataGridView1.Columns[5].DataPropertyName = "UnitOfMeasurement";
        dataGridView1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

        // The id, HSN id, enabled flag and HSN name columns are hidden but kept, so the edit
        // handler can read them from the clicked row.
        dataGridView1.Columns[6].HeaderText = StringTable.Get(-1049014387);
        dataGridView1.Columns[6].Name = "Pid";
        dataGridView1.Columns[6].DataPropertyName = "Id";
        dataGridView1.Columns[6].Visible = false;

        dataGridView1.Columns[7].HeaderText = StringTable.Get(-1049014378);
        dataGridView1.Columns[7].Name = "HSNId";
        dataGridView1.Columns[7].DataPropertyName = "HSNId";
        dataGridView1.Columns[7].Visible = false;

        dataGridView1.Columns[8].HeaderText = StringTable.Get(-1049014287);
        dataGridView1.Columns[8].Name = "IsEnabled";
        dataGridView1.Columns[8].DataPropertyName = "IsEnabled";
        dataGridView1.Columns[8].Visible = false;

        dataGridView1.Columns[9].HeaderText = StringTable.Get(-1049014320);
        dataGridView1.Columns[9].Name = "HSNName";
        dataGridView1.Columns[9].DataPropertyName = "HSNName";
        dataGridView1.Columns[9].Visible = false;

        dataGridView1.Columns[10].HeaderText = csnHsnColumnCurrency.Name;
        dataGridView1.Columns[10].Name = "Currency";
        dataGridView1.Columns[10].DataPropertyName = "Currency";
        dataGridView1.Columns[10].Visible = true;

        dataGridView1.Columns[11].HeaderText = StringTable.Get(-1049018194);
        dataGridView1.Columns[11].Name = "TaxName";
        dataGridView1.Columns[11].DataPropertyName = "TaxName";
        dataGridView1.Columns[11].Visible = true;
        dataGridView1.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

        dataGridView1.Columns[12].HeaderText = StringTable.Get(-1049015286);
        dataGridView1.Columns[12].Name = "HSNGSTRate";
        dataGridView1.Columns[12].DataPropertyName = "HSNGSTRate";
        dataGridView1.Columns[12].Visible = true;
        dataGridView1.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        dataGridView1.Columns[12].Width = 60;

        // Clickable action column. DataGridView1_CellContentClick treats clicks in column 0 as
        // edit requests.
        DataGridViewLinkColumn column = new DataGridViewLinkColumn();
        column.Width = 25;
        column.DataPropertyName = "csnHsnIdAction";
        column.Name = "csnHsnIdAction";
        column.HeaderText = csnHsnIdAction.Name;
        column.ToolTipText = "csnHsnIdAction";
        // This second DataPropertyName assignment replaces the first, so the column binds to
        // LinkColumn.
        column.DataPropertyName = "LinkColumn";
        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        // Inserting at 0 shifts every earlier column up by one: ItemStatus becomes 1, Currency 11,
        // TaxName 12 and HSNGSTRate 13.
        dataGridView1.Columns.Insert(0, column);

        // The flag passed in (Initialize passes the admin flag) decides whether the action column
        // is shown.
        if (!isPowerUser)
        {
            dataGridView1.Columns[0].Visible = false;
        }
        // Without edit permission, the action column and index 11 are hidden; after the shift,
        // index 11 holds Currency.
        if (_DriverBInstance.AddEditItemPermission == false)
        {
            dataGridView1.Columns[0].Visible = false;
            dataGridView1.Columns[11].Visible = false;
        }
        this.dataGridView1.AllowUserToAddRows = false;
    }
    /// <summary>
    /// To load the item list page
    /// </summary>
    /// <param name="intStrow"></param>
    /// <param name="intEndRow"></param>
    public void LoadPage(int intStrow, int intEndRow)
    {
        // Replaces the grid data with one page from the operations object, then lets CalPagination
        // update the buttons and labels. GetItemList receives intStrow as the start row, the
        // intPageSize field as the row count, and the current filter and sort.
        ManagePLUMaster mPLUManager = new ManagePLUMaster();
        int intTotalRecord = 0;
        // Cleared first, so a null operations object leaves an empty grid rather than the previous
        // page.
        dataGridView1.DataSource = null;
        if (_operationClass != null)
        {
            dataGridView1.DataSource = _operationClass.GetItemList(_JIGIGN, intStrow, intPageSize, out intTotalRecord, _PLUFilterString, _sortColumn, _sortOrder);
        }
  
        // Holds the record count only until CalPagination converts it to a page count, which
        // happens only for a non-zero count.
        _intTotalPages = intTotalRecord;
        // The pagination panel is shown only when at least one record exists.
        if (intTotalRecord > 0)
        {
            
            dataGridView1.Visible =  true;
            dataGridView1.ReadOnly = true;
            panelPagination.Visible = true;
        }
        else
        {
            dataGridView1.Visible =  false;
            panelPagination.Visible = false;
            dataGridView1.Visible =  true;
        }
        CalPagination(intTotalRecord);
    }
    /// <summary>
    /// // To calculate the pagination
    /// </summary>
    /// <param name="lngDate"></param>
    private void CalPagination(long lngDate)
    {
        // Converts the record count into a page count and sets the navigation buttons. Example: 45
        // records at 20 per page gives 3 pages; on page 1, First and Previous are disabled while
        // Next and Last are enabled. A count of 0 skips everything, so the labels keep their last
        // values.
        int intData = Convert.ToInt32(lngDate);
        if (intData != 0)
        {
            // _intTotalPages is zeroed just before this check, so the block below fires whenever
            // _intPageNo is still 0, which means the first load that finds data.
            _intTotalPages = 0;
            if (intData > 0)
            {

                if (_intTotalPages == 0 && _intPageNo == 0)
                {
                    _intPageNo = 1;
                    btnFirst.Enabled = true;
                    btnPrevious.Enabled = false;
                    btnNext.Enabled = true;
                    btnLast.Enabled = true;

                }
                // Decimal division keeps the fraction so Ceiling rounds a partial page up: 41
                // records gives 2.05, which rounds to 3 pages.
                _intTotalPages = Convert.ToInt32(Math.Ceiling((decimal)intData / (decimal)intPageSize));//To calculate the pagination
                // Backward buttons are off on page 1 or when there is a single page.
                if (_intPageNo == 1 || _intTotalPages == 1)
                {
                    btnPrevious.Enabled = false;
                    btnFirst.Enabled = false;

                }
                else
                {
                    btnPrevious.Enabled = true;
                    btnFirst.Enabled = true;

                }
                // On the last page or beyond it, forward navigation is off.
                if (_intPageNo >= _intTotalPages)
                {
                    btnNext.Enabled = false;
                    btnLast.Enabled = false;

                }
                else
                {
                    btnNext.Enabled = true;
                    btnLast.Enabled = true;

                }
                // Clamps a page past the end to the last page, e.g. page 4 with 3 pages becomes 3.
                // This happens after the button states above were set.
                if (_intPageNo > _intTotalPages)
                {
                    _intPageNo = _intTotalPages;
                }
            }
            // The labels show total records, total pages and the current page in the go-to box.
            lblTotal.Text = intData.ToString();
            lblTotalPage.Text = _intTotalPages.ToString();
            txtGoPage.Text = _intPageNo.ToString();
        }
    }

    private void BtnFirst_Click(object sender, EventArgs e)
    {
        checkGoaction(PageAction.First);
    }

    private void BtnNext_Click(object sender, EventArgs e)
    {
        checkGoaction(PageAction.Next);
    }

    private void BtnPrevious_Click(object sender, EventArgs e)
    {
        checkGoaction(PageAction.Previous);
    }

    private void BtnLast_Click(object sender, EventArgs e)
    {
        checkGoaction(PageAction.Last);
    }

    /// <summary>
    /// To handle navigation
    /// </summary>
    /// <param name="strFunction"></param>
    private void checkGoaction(PageAction strFunction)
    {
        //Check the bounds on click Excceed chk

        if (_intPageNo > _intTotalPages)
        {
            // An out-of-range current page overrides the request: a page past the end becomes
            // Last, and a page below 1 becomes First.
            strFunction = PageAction.Last;
        }
        if (_intPageNo < 1)
        {
            strFunction = PageAction.First;
        }
        // Each case updates _intPageNo and the buttons. First and Last return without reloading
        // when already at that edge.
        switch (strFunction)
        {
            case PageAction.First://First
                {
                    btnFirst.Enabled = false;
                    btnPrevious.Enabled = false;
                    if (_intTotalPages != 1)
                    {
                        btnNext.Enabled = true;
                        btnLast.Enabled = true;
                    }
                    if (_intPageNo == 1)
                    {//LIMIT reached
                        return;
                    }
                    _intPageNo = 1;
                    break;
                }
            case PageAction.Previous://Previous
                {
                    // Moves back one page; reaching page 1 disables First and Previous, so no
                    // further step back can be clicked.
                    _intPageNo--;
                    if (_intPageNo <= 1)
                    {
                        btnFirst.Enabled = false;
                        btnPrevious.Enabled = false;
                    }
                    btnNext.Enabled = true;
                    btnLast.Enabled = true;
                    break;
                }
            case PageAction.Next://Next
                {
                    // Example: page 2 of 3 becomes 3, which equals the total, so Next and Last are
                    // disabled.
                    _intPageNo++;
                    if (_intPageNo >= _intTotalPages)
                    {
                        btnNext.Enabled = false;
                        btnLast.Enabled = false;
                    }
                    btnFirst.Enabled = true;
                    btnPrevious.Enabled = true;

                    break;
                }
            case PageAction.Last://Last
                {
                    btnLast.Enabled = false;
                    btnNext.Enabled = false;
                    if (_intTotalPages != 1)
                    {
                        btnFirst.Enabled = true;
                        btnPrevious.Enabled = true;
                    }
                    if (_intPageNo == _intTotalPages)
                    {//LIMIT reached
                        return;
                    }
                    _intPageNo = _intTotalPages;
                    break;
                }
        }

        // Converts the 1-based page to a zero-based start row: page 3 at 20 rows per page starts
        // at row 40.
        int intStartRow = (_intPageNo - 1) * intPageSize;
        LoadPage(intStartRow, intPageSize);
    }
    #endregion
    #region EventHandler
    /// <summary>
    /// Every keystroke rebuilds the filter and reloads from page 1. Failures are only logged and
    /// leave the previous grid in place.
    /// </summary>
    private void TxtSearch_TextChanged(object sender, EventArgs e)
    {
        try
        {
            // Trimmed, so leading or trailing spaces do not change the filter.
            _PLUFilterString = _operationClass.GetPLUFilterString(txtSearch.Text.Trim());
            _intPageNo = 1;
            LoadPage(0, intPageSize);
            dataGridView1.Refresh();
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("txtSearch_TextChanged:" + ex.Message);
        }

    }

    /// <summary>
    /// Edit flow: a click in the action column on a data row, with edit permission, copies that row
    /// into a new PLUMaster, opens AddItems in edit mode, then reloads page 1. Header clicks have
    /// RowIndex -1 and are ignored.
    /// </summary>
    private void DataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex == 0 && _DriverBInstance.AddEditItemPermission && e.RowIndex >= 0)
        {
            DataGridViewRow row = dataGridView1.Rows[e.RowIndex];
            _pluMaster = new PLUMaster();

            _pluMaster.HSNCode = row.Cells["HSNCode"].Value.ToString();
            // This HSN code is treated as having no HSN: the name is cleared, the id is set to -1,
            // and the tax rate and HSN id cells are not read.
            if(_pluMaster.HSNCode == "BED-10000")
            {
                _pluMaster.HSNName = string.Empty; 
                _pluMaster.HSNId = -1;
            }
            else
            {
                _pluMaster.HSNName = row.Cells["HSNName"].Value.ToString();
                decimal _intGST = 0;
                // Numeric cells go through TryParse, so text that does not parse leaves the
                // property at its default instead of throwing.
                if(decimal.TryParse(row.Cells["HSNGSTRate"].Value.ToString(), out _intGST))
                {
                    _pluMaster.TaxRate = _intGST;
                }

                int _intHSNId = 0;
                if (int.TryParse(row.Cells["HSNId"].Value.ToString(), out _intHSNId))
                {
                    _pluMaster.HSNId = _intHSNId;
                }
            }

            int _intProductId = 0;
            if (int.TryParse(row.Cells["Pid"].Value.ToString(), out _intProductId))
            {
                _pluMaster.Id = _intProductId;
            }
            
            _pluMaster.ItemCode = row.Cells["ItemCode"].Value.ToString();
            _pluMaster.ItemName = row.Cells["ItemName"].Value.ToString();
            int _intIsEnabled = 0;
            if (int.TryParse(row.Cells["IsEnabled"].Value.ToString(), out _intIsEnabled))
            {
                _pluMaster.IsEnabled = _intIsEnabled;
            }
            _pluMaster.ItemStatus = row.Cells["ItemStatus"].Value.ToString();
            // The unit comes from the column named Description, which is bound to
            // UnitOfMeasurement.
            _pluMaster.UnitOfMeasurement = row.Cells["Description"].Value.ToString();
            _pluMaster.Currency = row.Cells["Currency"].Value.ToString();
            _pluMaster.TaxName = row.Cells["TaxName"].Value.ToString();

            decimal _intRate = 0;
            if (decimal.TryParse(row.Cells["UnitPrice"].Value.ToString(), out _intRate))
            {
                _pluMaster.UnitPrice = _intRate;

            }
            // ShowDialog blocks, so the reload below runs only after the edit dialog closes.
            using (AddItems frmAddShow = new AddItems(_pluMaster, Mode.Edit, _JIGIGN, _RedirectUrl, _isPowerUser, _strCulture))
            {
                frmAddShow.ShowDialog();
            }
            _intPageNo = 1;
            LoadPage(0, intPageSize);
            dataGridView1.Refresh();
        }
    }

    /// <summary>
    /// Show Reload button and handle
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BtnRefresh_Click(object sender, EventArgs e)
    {
        // Disabling the layout, which contains every button, and the grid stops a second start
        // while the worker runs. Calling RunWorkerAsync on a busy worker throws
        // InvalidOperationException.
        tableLayoutPanel1.Enabled = false;
        dataGridView1.Enabled = false;
        picLoader.Visible = true;
        bw.RunWorkerAsync();

    }

    private void Bw_DoWork(object sender, DoWorkEventArgs e)
    {
        // Runs on a worker thread, not the UI thread.
        RefreshPlu();
    }

    private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // Back on the UI thread: restores the controls and shows page 1 with the refreshed data.
        picLoader.Visible = false;
        dataGridView1.Enabled = true;
        tableLayoutPanel1.Enabled = true;
        _intPageNo = 1;
        LoadPage(0, intPageSize);
    }

    /// <summary>
    /// Builds request parameters from the driver A config and asks the operations object to refresh
    /// this device's items from the server, then reports the result in a message box. A nonzero
    /// code from GetVFDDetails skips the request, and any exception is only logged.
    /// </summary>
    internal void RefreshPlu()
    {
        var _preparePLUDetailsForInvoice = new List<PLUMaster>();
        var manageVFDMaster = new ManageVFDMaster();
        var vfdOperations = new VfdOperations();
        var vfdvalue = new VFDMaster();
        try
        {
            LoadDriverAConfig();

            // Proxy values are taken only when the flag is exactly 1.
            if (_driverAConfig.Config.IsProxyEnable == 1)
            {
                _strProxyAddress = _driverAConfig.Config.ProxyAddress;
                _strProxyPassCode = _driverAConfig.Config.ProxyPasscode;
                _strProxyUserName = _driverAConfig.Config.ProxyUserName;
            }
            long returnvalue;
            //Get VFD device details
            vfdvalue = manageVFDMaster.GetVFDDetails(_JIGIGN, out returnvalue);
            // 0 from GetVFDDetails means the device details were retrieved; any other code skips
            // the refresh without a message.
            if (returnvalue == 0)
            {
                string strMessage = string.Empty;

                // The local server address is the configured IP and port joined by a colon.
                string LocalServer = _driverAConfig.Config.LocalServerIP + @":" + _driverAConfig.Config.LocalServerPort;
                OperationInputParams objOperationInputParams = new OperationInputParams
                {
                    LocalServerAPIAddress = LocalServer,
                    ProxyAddress = _strProxyAddress,
                    ProxyUserName = _strProxyUserName,
                    ProxyPasscode = _strProxyPassCode,
                    AccessKey = _driverAConfig.Config.AccessKey,
                    ClientId = _driverAConfig.Config.ClinetId,
                    LicenseExpiryDate = _DriverBInstance.TrialExpiryDate
                };
                // On failure, strMessage carries the text shown in the error box.
                if (_operationClass.RefreshPLU(vfdvalue, objOperationInputParams, out strMessage))
                {
                    MessageBox.Show(StringTable.Get(-1049015215), StringTable.Get(-1049015116), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(strMessage, StringTable.Get(-1049015064), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage(@"SyncServiceCodes:" + ex.Message);
        }
    }
    /// <summary>
    /// Same flow as RefreshPlu, but calls SyncServiceCodes on the operations object. It runs from
    /// bwServiceCodeMapping on a worker thread.
    /// </summary>
    internal void SyncServiceCodes()
    {
        var _preparePLUDetailsForInvoice = new List<PLUMaster>();
        var manageVFDMaster = new ManageVFDMaster();
        var vfdOperations = new VfdOperations();
        var vfdvalue = new VFDMaster();
        try
        {
            LoadDriverAConfig();

            if (_driverAConfig.Config.IsProxyEnable == 1)
            {
                _strProxyAddress = _driverAConfig.Config.ProxyAddress;
                _strProxyPassCode = _driverAConfig.Config.ProxyPasscode;
                _strProxyUserName = _driverAConfig.Config.ProxyUserName;
            }
            long returnvalue;
            //Get VFD device details
            vfdvalue = manageVFDMaster.GetVFDDetails(_JIGIGN, out returnvalue);
            if (returnvalue == 0)
            {
                string strMessage = string.Empty;

                string LocalServer = _driverAConfig.Config.LocalServerIP + @":" + _driverAConfig.Config.LocalServerPort;
                OperationInputParams objOperationInputParams = new OperationInputParams
                {
                    LocalServerAPIAddress = LocalServer,
                    ProxyAddress = _strProxyAddress,
                    ProxyUserName = _strProxyUserName,
                    ProxyPasscode = _strProxyPassCode,
                    AccessKey = _driverAConfig.Config.AccessKey,
                    ClientId = _driverAConfig.Config.ClinetId,
                    LicenseExpiryDate = _DriverBInstance.TrialExpiryDate
                };
                // A true result shows a success box; otherwise the returned message is shown with
                // a stop icon.
                if (_operationClass.SyncServiceCodes(vfdvalue, objOperationInputParams, out strMessage))
                {
                    MessageBox.Show(StringTable.Get(-1049015215), @"Successfully Synchronized", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show(strMessage, @"Failed to synchronized", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage(@"SyncServiceCodes:" + ex.Message);
        }
    }
    /// <summary>
    /// Runs on the UI thread from btnAddServiceCode_Click. It loads config and device details and
    /// calls VfdOperations.SyncPLU directly, passing the proxy values and whether the device is
    /// connected to a local server; exceptions are logged.
    /// </summary>
    private void SyncPriceBook()
    {
        var _preparePLUDetailsForInvoice = new List<PLUMaster>();
        var manageVFDMaster = new ManageVFDMaster();
        var vfdOperations = new VfdOperations();
        var vfdvalue = new VFDMaster();
        try
        {
            LoadDriverAConfig();

            if (_driverAConfig.Config.IsProxyEnable == 1)
            {
                _strProxyAddress = _driverAConfig.Config.ProxyAddress;
                _strProxyPassCode = _driverAConfig.Config.ProxyPasscode;
                _strProxyUserName = _driverAConfig.Config.ProxyUserName;
            }
            long returnvalue;
            //Get VFD device details
            vfdvalue = manageVFDMaster.GetVFDDetails(_JIGIGN, out returnvalue);
            // Convert the Base64 representation to the Byte Array.
            var bytes = Convert.FromBase64String(vfdvalue.ServerKey);
            long retValue = 0;
            string strMessage = string.Empty;
            //To handle the message communication from the API
            VfdOperations.SyncPLU(vfdvalue, _strProxyAddress, _strProxyUserName, _strProxyPassCode, _driverAConfig.Config.IsDeviceConnectedToLocalServer, out retValue, out strMessage);
            // A nonzero retValue is logged and shown with the text from Global.GetValueofError
            // followed by the returned message.
            if (retValue != 0)
            {
                VFDLogger.LogErrorMessage("SyncPriceBook:Failed to synchronized the service code from the server");
                MessageBox.Show(Global.GetValueofError(retValue) + @"." + strMessage);
            }
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("SyncPriceBook:" + ex.Message);
        }
    }
    /// <summary>
    /// Opens the add dialog modally, then reloads page 1 so any new item is listed.
    /// </summary>
    private void BtnAddItem_Click(object sender, EventArgs e)
    {
        using (AddItems frmAddShow = new AddItems(_JIGIGN, _RedirectUrl, _isPowerUser, _strCulture))//calling add item class
        {
            frmAddShow.ShowDialog();
        }
        _intPageNo = 1;
        LoadPage(0, intPageSize);
        dataGridView1.Refresh();
    }

    /// <summary>
    /// The hover handlers below all work alike: each Enter/Leave pair passes one button to Global's
    /// mouse-enter or mouse-leave styling helper.
    /// </summary>
    private void BtnImportItem_Enter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnImportItem);
    }

    private void BtnImportItem_Leave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnImportItem);
    }

    private void BtnAddPLU_Enter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnAddItem);
    }

    private void BtnAddPLU_Leave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnAddItem);
    }

    private void BtnNext_Enter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnNext);
    }

    private void BtnNext_Leave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnNext);
    }

    private void BtnLast_Enter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnLast);
    }

    private void BtnLast_Leave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnLast);
    }

    private void BtnPrevious_Enter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnPrevious);
    }

    private void BtnPrevious_Leave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnPrevious);
    }

    private void BtnFirst_Enter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnFirst);
    }

    private void BtnFirst_Leave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnFirst);
    }

    private void BtnRefresh_Enter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnRefresh);
    }

    private void BtnRefresh_Leave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnRefresh);
    }

    private void BtnExport_Enter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnExport);
    }

    private void BtnExport_Leave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnExport);
    }

    private void BtnHsnMapping_Enter(object sender, EventArgs e)
    {
        Global.ButtonMouseEnter(btnHsnMapping);
    }

    private void BtnHsnMapping_Leave(object sender, EventArgs e)
    {
        Global.ButtonMouseLeave(btnHsnMapping);
    }

    private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
        int rIndex = e.RowIndex;
    }


    /// <summary>
    /// OK on the first prompt opens the template dialog and ends without importing; Cancel goes on
    /// to file selection. After a file is picked and the import confirmed, only .xls or .xlsx
    /// starts bwImportItem; any other extension shows the invalid-file message.
    /// </summary>
    private void BtnImportItem_Click(object sender, EventArgs e)
    {
        if (MessageBox.Show(csnIdExportToLocalMsg.Name, csnIdExportToLocalCaption.Name, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
        {
            using (TemplateDialog templateDialog = new TemplateDialog(_strCulture))
            {
                templateDialog.ShowDialog();
            }
            return;
        }
        bool isexportfiletype = false;
        using (OpenFileDialog fileDialog = new OpenFileDialog())
        {
            fileDialog.Title = csnIdImportExportedItems.Name;
            fileDialog.Filter = StringTable.Get(-1049015002);
            fileDialog.Multiselect = false;
            // Cleared first, so a cancelled dialog leaves no stale path and the empty check below
            // ends the handler.
            _importFileName = string.Empty;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                if (MessageBox.Show(csnImorterMsg.Name, csnImporterCaption.Name, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    _importFileName = fileDialog.FileName;
                }
                else
                {
                    return;
                }
            }
        }

        if (!string.IsNullOrEmpty(_importFileName))
        {
            string extension = Path.GetExtension(_importFileName);
            // Lower-casing makes the check case-insensitive, so Items.XLSX is accepted.
            if (extension.ToLower() == ".xls" || extension.ToLower() == ".xlsx")
            {
                isexportfiletype = true;
            }
        }
        else
        {
            return;
        }

        if (isexportfiletype)
        {
            // The layout stays disabled while the worker reads _importFileName;
            // bwImportItem_RunWorkerCompleted re-enables it.
            tableLayoutPanel1.Enabled = false;
            picLoader.BringToFront();
            picLoader.Show();

            bwImportItem.RunWorkerAsync();
            return;
        }
        MessageBox.Show(csMsgNotaValidFile.Name);
    }
    #region HSNEvents
    /// <summary>
    /// To read the items of an Excel file and validate them
    /// </summary>
    /// <param name="filePath"></param>
    public List<PLUMaster> ReadItemsFromFile(string filePath)
    {
        // Reads the first sheet, skipping the header row, into PLUMaster objects in the column
        // order HSN code, item code, name, price, unit, currency, which is the layout
        // ExportHSNAsCsv writes. Each item then needs a known HSN code and an allowed currency;
        // valid items are returned and every problem goes into _lstErrorMsg. An exception returns
        // what was validated so far, which is nothing if it happens while parsing, for example on
        // a non-numeric price.
        var _PluFromCsv = new List<PLUMaster>();
        List<PLUMaster> returnvalue = new List<PLUMaster>();
        IWorkbook workbook = null;
        try
        {
            string extension = Path.GetExtension(filePath).ToLower();
            // The workbook type follows the extension: HSSF for .xls, XSSF for .xlsx. The stream
            // closes once the workbook is built; the caller only passes those two extensions.
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                if (extension == ".xls")
                {
                    workbook = new HSSFWorkbook(fs);
                }
                else if (extension == ".xlsx")
                {
                    workbook = new XSSFWorkbook(fs);
                }

            }
            var sheet = workbook.GetSheetAt(0);
            int _intCount = 0;

            foreach (IRow row in sheet)   // Walk the Excel and convert it into entity
            {
                // The post-increment skips only the first row: the counter is 0 for the header,
                // then 1, 2 and so on for data rows.
                if (_intCount++ != 0)
                {
                    _PluFromCsv.Add(new PLUMaster
                    {
                        HSNCode = row.Cells[0].ToString(),
                        ItemCode = row.Cells[1].ToString(),
                        ItemName = row.Cells[2].ToString(),
                        UnitPrice = Convert.ToDecimal(row.Cells[3].ToString()),
                        UnitOfMeasurement = row.Cells[4].ToString(),
                        Currency = row.Cells[5].ToString(),
                        IsEnabled = 1
                    });
                }


            }
            if (_PluFromCsv.Count > 0)
            {
                _lstErrorMsg = new List<string>();
                _lstErrorMsg.Add(StringTable.Get(-1049015024) + _PluFromCsv.Count.ToString());
                _lstErrorMsg.Add(@"-------------------");
                ManageVFDMaster mvfdMaster = new ManageVFDMaster();
                var vfdDetails = new List<CurrencyMaster>();
                vfdDetails = ManageCurrencyMaster.ValidCurrencies();
                // The counter is reused as the error-code output here; any nonzero code stops the
                // import with an empty result.
                bool checkExportorIBC = mvfdMaster.CheckKeyCredentails(StringTable.Get(-1049031936), _JIGIGN, out _intCount);
                //Error while getting DriverA file details
                if (_intCount != 0)
                {
                    // -406 gets its mapped error text; any other nonzero code gets a generic
                    // logged message.
                    if (_intCount == -406)
                    {
                        _lstErrorMsg.Add(Global.GetValueofError(_intCount));
                        return returnvalue;
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage(StringTable.Get(-1049014973));
                        _lstErrorMsg.Add(StringTable.Get(-1049014973));

                        return returnvalue;
                    }
                }
                ManageHSNMaster mManageHSNMaster = new ManageHSNMaster();
                // The flag decides which currencies are allowed and which header line is written
                // to the log.
                if (checkExportorIBC)
                {
                    _lstErrorMsg.Add(StringTable.Get(-1049014861));
                }
                else
                {
                    _lstErrorMsg.Add(StringTable.Get(-1049014790));
                }
                foreach (PLUMaster _PluFromCsv1 in _PluFromCsv)
                {
                    _intCount = 0;
                    bool checkcorrectcurrency = false;
                    // The lookup's error code and id are checked separately: error 0 with id 0 is
                    // reported as an unknown HSN code for that item.
                    int _intHSNID = (mManageHSNMaster.GetHsIdbyHsCode(_PluFromCsv1.HSNCode, out _intCount));
                    if (_intCount == 0)
                    {
                        if (_intHSNID != 0)
                        {
                            _PluFromCsv1.HSNId = _intHSNID;
                            // When the flag is true, any currency from ValidCurrencies is allowed;
                            // otherwise only those with IBC equal to 1. Matching ignores case and
                            // rewrites the item's currency to the stored spelling, so usd becomes
                            // USD when USD is the stored code.
                            if (checkExportorIBC)
                            {
                                foreach (var vfdval in vfdDetails)
                                {
                                    if (vfdval.CurrencyCode.ToLower() == _PluFromCsv1.Currency.ToLower())
                                    {
                                        _PluFromCsv1.Currency = vfdval.CurrencyCode;
                                        checkcorrectcurrency = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                foreach (var vfdval in vfdDetails)
                                {
                                    if (vfdval.IBC == 1 && vfdval.CurrencyCode.ToLower() == _PluFromCsv1.Currency.ToLower())
                                    {
                                        _PluFromCsv1.Currency = vfdval.CurrencyCode;
                                        checkcorrectcurrency = true;
                                        break;
                                    }
                                }

                            }
                            // Only items that pass both the HSN and currency checks are returned
                            // for saving.
                            if (checkcorrectcurrency == true)
                            {
                                returnvalue.Add(_PluFromCsv1);
                            }
                            else
                            {
                                _lstErrorMsg.Add(StringTable.Get(-1049014831) + _PluFromCsv1.ItemCode + StringTable.Get(-1049054675) + _PluFromCsv1.Currency);
                                _lstErrorMsg.Add(StringTable.Get(-1049054697));
                                VFDLogger.LogErrorMessage(StringTable.Get(-1049014831) + _PluFromCsv1.ItemCode + StringTable.Get(-1049054675) + _PluFromCsv1.Currency);
                            }

                        }
                        else
                        {
                            _lstErrorMsg.Add(StringTable.Get(-1049054529) + _PluFromCsv1.ItemCode + StringTable.Get(-1049054582) + _PluFromCsv1.HSNCode);
                            VFDLogger.LogErrorMessage(StringTable.Get(-1049014831) + _PluFromCsv1.ItemCode + StringTable.Get(-1049054675) + _PluFromCsv1.Currency);
                        }
                    }
                    else
                    {
                        _lstErrorMsg.Add(StringTable.Get(-1049054477) + _PluFromCsv1.HSNCode);
                        VFDLogger.LogErrorMessage(StringTable.Get(-1049054477) + _PluFromCsv1.HSNCode);
                    }
                }
            }
            else
            {
                // With no data rows, the user is told directly in addition to the log lines.
                MessageBox.Show(csMsgImportPLUHSN.Name, csnImportError.Name, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                _lstErrorMsg.Add(StringTable.Get(-1049054410));
                VFDLogger.LogInfoMessage(StringTable.Get(-1049054391));
            }
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage(StringTable.Get(-1049054382) + ex.Message);
            _lstErrorMsg.Add(StringTable.Get(-1049054382) + ex.Message);
            return returnvalue;
        }
        return returnvalue;
    }
    /// <summary>
    /// Writes each validated item: when CheckDuplicateItemCode returns true the item is inserted,
    /// otherwise it is updated. Inserts are only logged; successful and failed updates also go into
    /// _lstErrorMsg, a failure with the mapped text for retVal.
    /// </summary>
    public void SaveItems(List<PLUMaster> _pLUList, string _intJIGIGN)
    {
        if (_pLUList.Count > 0)
        {
            _lstErrorMsg.Add(StringTable.Get(-1049054305) + _pLUList.Count.ToString());
            long retVal;
            foreach (PLUMaster _pLU in _pLUList)
            {
                // The id passed is the item's Id, which ReadItemsFromFile does not set.
                if (ManagePLUMaster.CheckDuplicateItemCode(_pLU.ItemCode, 2, (int)_pLU.Id, _JIGIGN))
                {
                    if (ManagePLUMaster.InsertItem(_pLU, _intJIGIGN))
                    {
                        VFDLogger.LogInfoMessage(StringTable.Get(-1049054264) + _pLU.ItemCode);
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage(StringTable.Get(-1049055188) + _pLU.ItemCode);
                    }
                }

                else
                {
                    if (ManagePLUMaster.UpdateItem(_pLU, _intJIGIGN, out retVal))
                    {
                        VFDLogger.LogInfoMessage(StringTable.Get(-1049055130) + _pLU.ItemCode);
                        _lstErrorMsg.Add(StringTable.Get(-1049055140) + _pLU.ItemCode);
                    }
                    else
                    {
                        _lstErrorMsg.Add(StringTable.Get(-1049055208) + _pLU.ItemName);
                        _lstErrorMsg.Add(Global.GetValueofError(retVal));
                    }
                }

            }
        }
        else
        {
            VFDLogger.LogInfoMessage(StringTable.Get(-1049055093));
        }
    }
    /// <summary>
    /// Pipeline on the worker thread: read and validate, save when anything passed, and write the
    /// activity log in both cases.
    /// </summary>
    private void BwImportItem_DoWork(object sender, DoWorkEventArgs e)
    {
        List<PLUMaster> PlUFromCSV = new List<PLUMaster>();
        PlUFromCSV = ReadItemsFromFile(_importFileName);
        if (PlUFromCSV.Count > 0)
        {
            SaveItems(PlUFromCSV, _JIGIGN);
            WriteActivityLog();
        }
        else
        {
            _lstErrorMsg.Add(StringTable.Get(-1049054984));
            WriteActivityLog();
        }
    }

    /// <summary>
    /// Back on the UI thread: unlocks the layout, hides the loader and reloads page 1 to show the
    /// imported items.
    /// </summary>
    private void bwImportItem_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        tableLayoutPanel1.Enabled = true;
        picLoader.Hide();
        _intPageNo = 1;
        LoadPage(0, intPageSize);
    }

    /// <summary>
    /// Writes every line in _lstErrorMsg to a new text file in a subfolder of driver A's log
    /// directory. The file is named from the current time via Global.FormatDateTimeForRequest, and
    /// a message box then shows the path.
    /// </summary>
    public void WriteActivityLog()
    {
        string deskTopFolderPath = Path.Combine(new DriverAFileConfiguration().DirPathLog, StringTable.Get(-1049055018));
        // The folder is created only when missing.
        if (!Directory.Exists(deskTopFolderPath))
        {
            Directory.CreateDirectory(deskTopFolderPath);
        }
        string _format = Global.FormatDateTimeForRequest(DateTime.Now);

        // StreamWriter creates or overwrites the file, and using closes it before the message box
        // appears.
        using (TextWriter tw = new StreamWriter(deskTopFolderPath + @"\" + _format + ".txt"))
        {
            foreach (String s in _lstErrorMsg)
            {
                tw.WriteLine(s);
            }
        }
        MessageBox.Show(csnMSGLogFile.Name + deskTopFolderPath + @"\" + _format + csnMsgImportAtDesktop.Name);
    }

    /// <summary>
    /// To export the items in .xls format
    /// </summary>
    /// <param name="plus"></param>
    /// <param name="fileName"></param>
    /// <param name="exportedFilePath"></param>
    /// <returns></returns>
    private bool ExportHSNAsCsv(List<PLUMaster> plus, string fileName, out string exportedFilePath)
    {
        // Writes items to Desktop\PLUExports\<fileName>.xls as an HSSF workbook: a header in row
        // 0, then one row per item from row 1, in the column order ReadItemsFromFile expects.
        // Returns true only after the write finishes, and exportedFilePath receives the folder,
        // not the file. Empty input returns false with an empty path; exceptions are logged and
        // return false.
        exportedFilePath = string.Empty;
        bool result = false;
        try
        {
            if (plus.Count > 0)
            {
                string deskTopFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\PLUExports";
                exportedFilePath = deskTopFolderPath;
                if (!Directory.Exists(deskTopFolderPath))
                {
                    Directory.CreateDirectory(deskTopFolderPath);
                }

                string filePath = deskTopFolderPath + @"\" + fileName + ".xls";

                HSSFWorkbook workbook = new HSSFWorkbook();
                // Replaces the workbook from the line above with one built on a newly created
                // internal workbook.
                workbook = HSSFWorkbook.Create(NPOI.HSSF.Model.InternalWorkbook.CreateWorkbook());

                ISheet sheet1 = workbook.CreateSheet("Sheet1");

                IRow rowHeader = sheet1.CreateRow(0);

                ICell cell1 = rowHeader.CreateCell(0);
                string _cell = "HSNCode";
                cell1.SetCellValue(_cell);

                ICell cell2 = rowHeader.CreateCell(1);
                string _cell1 = "ItemCode";
                cell2.SetCellValue(_cell1);

                ICell cell3 = rowHeader.CreateCell(2);
                string _cell2 = "ItemName";
                cell3.SetCellValue(_cell2);

                ICell cell4 = rowHeader.CreateCell(3);
                string _cell4 = "csnHsnIdPrice";
                cell4.SetCellValue(_cell4);

                ICell cell5 = rowHeader.CreateCell(4);
                string _cell5 = "Description";
                cell5.SetCellValue(_cell5);

                ICell cell6 = rowHeader.CreateCell(5);
                string _cell6 = "Currency";
                cell6.SetCellValue(_cell6);
                int i = 0;
                foreach (PLUMaster item in plus)
                {
                    IRow row = sheet1.CreateRow(i + 1);
                    row.CreateCell(0).SetCellValue(item.HSNCode);
                    row.CreateCell(1).SetCellValue(item.ItemCode);
                    row.CreateCell(2).SetCellValue(item.ItemName);
                    // The price is written as text; on import it is read back with
                    // Convert.ToDecimal on the cell text.
                    row.CreateCell(3).SetCellValue(item.UnitPrice.ToString());
                    row.CreateCell(4).SetCellValue(item.UnitOfMeasurement);
                    row.CreateCell(5).SetCellValue(item.Currency);
                    i++;

                }

                // FileMode.Create overwrites an earlier export with the same name, so re-exporting
                // the same key replaces the file.
                using (var exportData =
                    new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    workbook.Write(exportData);
                    result = true;
                }
            }
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage(StringTable.Get(-1049054945) + ex.Message);
        }

        return result;

    }

    /// <summary>
    /// To Fetch all item records from the database
    /// </summary>
    /// <returns></returns>
    private List<PLUMaster> FetchAllRecords(string _jigign)
    {
        // Reads the key's items through ManagePLUMaster.List with start 0, size 0, and an empty
        // filter and sort.
        List<PLUMaster> entities = new List<PLUMaster>();
        int intErrCode;
        entities = new ManagePLUMaster().List(_jigign,0,0,out intErrCode, string.Empty, string.Empty, string.Empty);
        return entities;
    }

    /// <summary>
    /// To export the items.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BwExport_DoWork(object sender, DoWorkEventArgs e)
    {
        ExportForPLU();
    }

    /// <summary>
    /// UI thread: unlocks the layout, hides the loader and reloads page 1.
    /// </summary>
    private void BwExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        tableLayoutPanel1.Enabled = true;
        picLoader.Hide();
        _intPageNo = 1;
        LoadPage(0, intPageSize);
    }
    /// <summary>
    /// Fetches all items for the key and exports them with the key as the file name. Success shows
    /// the key and the folder; otherwise the failure or nothing-to-export text is shown.
    /// </summary>
    private void ExportForPLU()
    {
        List<PLUMaster> plus = new List<PLUMaster>();
        plus = FetchAllRecords(_JIGIGN);
        if (plus.Count > 0)
        {
            if (ExportHSNAsCsv(plus, _JIGIGN, out string _exportedFilePath))
            {
                MessageBox.Show(csnMessageExportSuccess.Name + _JIGIGN + csNMessagetoExportat.Name + _exportedFilePath, csnIdExportCaption.Name + StringTable.Get(-1049054912), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(csMessageExportFailure.Name);
            }
        }
        else
        {
            MessageBox.Show(csMsgNothingtoExport.Name);
        }
    }

    /// <summary>
    /// Asks for confirmation first; only OK locks the UI and starts bwExport.
    /// </summary>
    private void btnExport_Click(object sender, EventArgs e)
    {
        if (MessageBox.Show(csnMSGIfyouExportPLU.Name, csnIdExportCaption.Name, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
        {
            tableLayoutPanel1.Enabled = false;
            picLoader.BringToFront();
            picLoader.Show();
            bwExport.RunWorkerAsync();

        }
    }
    #endregion
    /// <summary>
    /// Runs SyncPriceBook directly on the UI thread, without the loader or a UI lock.
    /// </summary>
    private void btnAddServiceCode_Click(object sender, EventArgs e)
    {
        SyncPriceBook();
    }
    #endregion
    private void bwSyncServiceCode_DoWork(object sender, DoWorkEventArgs e)
    {
    }
    private void bwSyncServiceCode_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
    }

    /// <summary>
    /// Modal HSN mapping dialog; the grid is not reloaded afterwards.
    /// </summary>
    private void btnHsnMapping_Click(object sender, EventArgs e)
    {
        using (HsnMappingDialog hsnMappingDialog = new HsnMappingDialog())
        {
            hsnMappingDialog.ShowDialog();
        }
    }

    /// <summary>
    /// Opens settings with the form's _session, which is the caller's session when built through
    /// the session constructor.
    /// </summary>
    private void btnSettings_Click(object sender, EventArgs e)
    {
        new SessionContext();
        using (SettingsDialog settingsDialog = new SettingsDialog(_session))
        {
            settingsDialog.ShowDialog();
        }
    }

    /// <summary>
    /// Locks the UI in the same way as refresh, then runs the service-code sync on
    /// bwServiceCodeMapping.
    /// </summary>
    private void btnHSNSeviceCodeMapping_Click(object sender, EventArgs e)
    {
        tableLayoutPanel1.Enabled = false;
        dataGridView1.Enabled = false;
        picLoader.Visible = true;
        bwServiceCodeMapping.RunWorkerAsync();
    }

    private void bwServiceCodeMapping_DoWork(object sender, DoWorkEventArgs e)
    {
        SyncServiceCodes();
    }

    /// <summary>
    /// UI thread: restores the controls and reloads page 1 after the sync.
    /// </summary>
    private void bwServiceCodeMapping_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        picLoader.Visible = false;
        dataGridView1.Enabled = true;
        tableLayoutPanel1.Enabled = true;
        _intPageNo = 1;
        LoadPage(0, intPageSize);
    }

    /// <summary>
    /// Disposes the component container when disposing; the base class then disposes the form and
    /// its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds every control and places them in a two-column table: buttons and search on top, the
    /// grid in the middle, pagination at the bottom. picLoader is added to the form itself and
    /// covers the table while background work runs. Of the navigation buttons, only btnFirst gets
    /// its click handler here; the others are wired in Initialize.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(PluManagerForm));
        this.lblTitle = new Label();
        this.tableLayoutPanel1 = new TableLayoutPanel();
        this.panelPagination = new Panel();
        this.lblTotal = new Label();
        this.lblTotLength = new Label();
        this.lblTotalPage = new Label();
        this.lblPageOf = new Label();
        this.lblPageNo = new Label();
        this.txtGoPage = new TextBox();
        this.btnFirst = new Button();
        this.btnLast = new Button();
        this.btnNext = new Button();
        this.btnPrevious = new Button();
        this.panelSearch = new Panel();
        this.lblLabelSearch = new Label();
        this.txtSearch = new TextBox();
        this.dataGridView1 = new DataGridView();
        this.flowLayoutPanelButtons = new FlowLayoutPanel();
        this.btnAddItem = new Button();
        this.btnRefresh = new Button();
        this.btnAddServiceCode = new Button();
        this.btnHSNServiceCodMapping = new Button();
        this.btnImportItem = new Button();
        this.btnExport = new Button();
        this.btnHsnMapping = new Button();
        this.btnSettings = new Button();
        this.bw = new BackgroundWorker();
        this.picLoader = new PictureBox();
        this.bwImportItem = new BackgroundWorker();
        this.bwExport = new BackgroundWorker();
        this.bwSyncServiceCode = new BackgroundWorker();
        this.bwServiceCodeMapping = new BackgroundWorker();
        this.tableLayoutPanel1.SuspendLayout();
        this.panelPagination.SuspendLayout();
        this.panelSearch.SuspendLayout();
        ((ISupportInitialize)this.dataGridView1).BeginInit();
        this.flowLayoutPanelButtons.SuspendLayout();
        ((ISupportInitialize)this.picLoader).BeginInit();
        this.SuspendLayout();
        // 
        // lblTitle
        // 
        this.lblTitle.BackColor = SystemColors.ActiveCaptionText;
        this.lblTitle.Cursor = Cursors.Default;
        this.lblTitle.Dock = DockStyle.Top;
        this.lblTitle.FlatStyle = FlatStyle.Flat;
        this.lblTitle.Font = new Font(StringTable.Get(-1048987010), 14.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.lblTitle.ForeColor = Color.White;
        this.lblTitle.Location = new Point(0, 0);
        this.lblTitle.Name = StringTable.Get(-1049026989);
        this.lblTitle.Size = new Size(1212, 47);
        this.lblTitle.TabIndex = 52;
        this.lblTitle.Text = StringTable.Get(-1049053691);
        this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 2;
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 163f));
        this.tableLayoutPanel1.Controls.Add(this.panelPagination, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.panelSearch, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.dataGridView1, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanelButtons, 0, 0);
        this.tableLayoutPanel1.Dock = DockStyle.Fill;
        this.tableLayoutPanel1.Location = new Point(0, 47);
        this.tableLayoutPanel1.Name = StringTable.Get(-1049053673);
        this.tableLayoutPanel1.RowCount = 3;
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 46f));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 37f));
        this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.tableLayoutPanel1.Size = new Size(1212, 341);
        this.tableLayoutPanel1.TabIndex = 53;
        // 
        // panelPagination
        // 
        this.panelPagination.BackColor = Color.FromArgb(198, 198, 198);
        this.tableLayoutPanel1.SetColumnSpan(this.panelPagination, 2);
        this.panelPagination.Controls.Add(this.lblTotal);
        this.panelPagination.Controls.Add(this.lblTotLength);
        this.panelPagination.Controls.Add(this.lblTotalPage);
        this.panelPagination.Controls.Add(this.lblPageOf);
        this.panelPagination.Controls.Add(this.lblPageNo);
        this.panelPagination.Controls.Add(this.txtGoPage);
        this.panelPagination.Controls.Add(this.btnFirst);
        this.panelPagination.Controls.Add(this.btnLast);
        this.panelPagination.Controls.Add(this.btnNext);
        this.panelPagination.Controls.Add(this.btnPrevious);
        this.panelPagination.Dock = DockStyle.Bottom;
        this.panelPagination.Location = new Point(3, 307);
        this.panelPagination.Name = StringTable.Get(-1049025651);
        this.panelPagination.Size = new Size(1206, 31);
        this.panelPagination.TabIndex = 61;
        // 
        // lblTotal
        // 
        this.lblTotal.Anchor = AnchorStyles.None;
        this.lblTotal.AutoSize = true;
        this.lblTotal.Location = new Point(789, 9);
        this.lblTotal.Name = StringTable.Get(-1049025755);
        this.lblTotal.Size = new Size(13, 13);
        this.lblTotal.TabIndex = 10;
        this.lblTotal.Text = StringTable.Get(-1048991206);
        // 
        // lblTotLength
        // 
        this.lblTotLength.Anchor = AnchorStyles.None;
        this.lblTotLength.AutoSize = true;
        this.lblTotLength.Location = new Point(719, 9);
        this.lblTotLength.Name = StringTable.Get(-1049053575);
        this.lblTotLength.Size = new Size(72, 13);
        this.lblTotLength.TabIndex = 9;
        this.lblTotLength.Text = StringTable.Get(-1049025763);
        // 
        // lblTotalPage
        // 
        this.lblTotalPage.Anchor = AnchorStyles.None;
        this.lblTotalPage.AutoSize = true;
        this.lblTotalPage.Location = new Point(620, 9);
        this.lblTotalPage.Name = StringTable.Get(-1049025695);
        this.lblTotalPage.Size = new Size(13, 13);
        this.lblTotalPage.TabIndex = 8;
        this.lblTotalPage.Text = StringTable.Get(-1048991206);
        // 
        // lblPageOf
        // 
        this.lblPageOf.Anchor = AnchorStyles.None;
        this.lblPageOf.AutoSize = true;
        this.lblPageOf.Location = new Point(603, 9);
        this.lblPageOf.Name = StringTable.Get(-1049025719);
        this.lblPageOf.Size = new Size(16, 13);
        this.lblPageOf.TabIndex = 7;
        this.lblPageOf.Text = StringTable.Get(-1049025723);
        // 
        // lblPageNo
        // 
        this.lblPageNo.Anchor = AnchorStyles.None;
        this.lblPageNo.AutoSize = true;
        this.lblPageNo.Location = new Point(501, 8);
        this.lblPageNo.Name = StringTable.Get(-1049025700);
        this.lblPageNo.Size = new Size(32, 13);
        this.lblPageNo.TabIndex = 6;
        this.lblPageNo.Text = StringTable.Get(-1049025622);
        // 
        // txtGoPage
        // 
        this.txtGoPage.Anchor = AnchorStyles.None;
        this.txtGoPage.Location = new Point(537, 5);
        this.txtGoPage.Name = StringTable.Get(-1049025625);
        this.txtGoPage.Size = new Size(62, 20);
        this.txtGoPage.TabIndex = 5;
        // 
        // btnFirst
        // 
        this.btnFirst.Anchor = AnchorStyles.None;
        this.btnFirst.BackColor = Color.FromArgb(2, 168, 243);
        this.btnFirst.Cursor = Cursors.Hand;
        this.btnFirst.FlatAppearance.BorderSize = 0;
        this.btnFirst.FlatStyle = FlatStyle.Flat;
        this.btnFirst.Font = new Font(StringTable.Get(-1048987010), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnFirst.ForeColor = Color.White;
        this.btnFirst.Location = new Point(428, 3);
        this.btnFirst.Name = StringTable.Get(-1049025633);
        this.btnFirst.Size = new Size(34, 23);
        this.btnFirst.TabIndex = 1;
        this.btnFirst.Text = StringTable.Get(-1049025568);
        this.btnFirst.UseVisualStyleBackColor = false;
        this.btnFirst.Click += new EventHandler(this.BtnFirst_Click);
        this.btnFirst.MouseEnter += new EventHandler(this.BtnFirst_Enter);
        this.btnFirst.MouseLeave += new EventHandler(this.BtnFirst_Leave);
        // 
        // btnLast
        // 
        this.btnLast.Anchor = AnchorStyles.None;
        this.btnLast.BackColor = Color.FromArgb(2, 168, 243);
        this.btnLast.Cursor = Cursors.Hand;
        this.btnLast.FlatAppearance.BorderSize = 0;
        this.btnLast.FlatStyle = FlatStyle.Flat;
        this.btnLast.Font = new Font(StringTable.Get(-1048987010), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnLast.ForeColor = Color.White;
        this.btnLast.Location = new Point(681, 3);
        this.btnLast.Name = StringTable.Get(-1049025541);
        this.btnLast.Size = new Size(34, 23);
        this.btnLast.TabIndex = 4;
        this.btnLast.Text = StringTable.Get(-1049025587);
        this.btnLast.UseVisualStyleBackColor = false;
        this.btnLast.MouseEnter += new EventHandler(this.BtnLast_Enter);
        this.btnLast.MouseLeave += new EventHandler(this.BtnLast_Leave);
        // 
        // btnNext
        // 
        this.btnNext.Anchor = AnchorStyles.None;
        this.btnNext.BackColor = Color.FromArgb(2, 168, 243);
        this.btnNext.Cursor = Cursors.Hand;
        this.btnNext.FlatAppearance.BorderSize = 0;
        this.btnNext.FlatStyle = FlatStyle.Flat;
        this.btnNext.Font = new Font(StringTable.Get(-1048987010), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnNext.ForeColor = Color.White;
        this.btnNext.Location = new Point(641, 3);
        this.btnNext.Name = StringTable.Get(-1049025596);
        this.btnNext.Size = new Size(34, 23);
        this.btnNext.TabIndex = 2;
        this.btnNext.Text = StringTable.Get(-1049025578);
        this.btnNext.UseVisualStyleBackColor = false;
        this.btnNext.MouseEnter += new EventHandler(this.BtnNext_Enter);
        this.btnNext.MouseLeave += new EventHandler(this.BtnNext_Leave);
        // 
        // btnPrevious
        // 
        this.btnPrevious.Anchor = AnchorStyles.None;
        this.btnPrevious.BackColor = Color.FromArgb(2, 168, 243);
        this.btnPrevious.Cursor = Cursors.Hand;
        this.btnPrevious.FlatAppearance.BorderSize = 0;
        this.btnPrevious.FlatStyle = FlatStyle.Flat;
        this.btnPrevious.Font = new Font(StringTable.Get(-1048987010), 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnPrevious.ForeColor = Color.White;
        this.btnPrevious.Location = new Point(465, 3);
        this.btnPrevious.Name = StringTable.Get(-1049026514);
        this.btnPrevious.Size = new Size(34, 23);
        this.btnPrevious.TabIndex = 3;
        this.btnPrevious.Text = StringTable.Get(-1049026508);
        this.btnPrevious.UseVisualStyleBackColor = false;
        this.btnPrevious.MouseEnter += new EventHandler(this.BtnPrevious_Enter);
        this.btnPrevious.MouseLeave += new EventHandler(this.BtnPrevious_Leave);
        // 
        // panelSearch
        // 
        this.panelSearch.Controls.Add(this.lblLabelSearch);
        this.panelSearch.Controls.Add(this.txtSearch);
        this.panelSearch.Location = new Point(1052, 3);
        this.panelSearch.Name = StringTable.Get(-1049053620);
        this.panelSearch.Size = new Size(157, 40);
        this.panelSearch.TabIndex = 59;
        // 
        // lblLabelSearch
        // 
        this.lblLabelSearch.AutoSize = true;
        this.lblLabelSearch.Location = new Point(3, 3);
        this.lblLabelSearch.Name = StringTable.Get(-1049053604);
        this.lblLabelSearch.Size = new Size(149, 13);
        this.lblLabelSearch.TabIndex = 58;
        this.lblLabelSearch.Text = StringTable.Get(-1049053524);
        // 
        // txtSearch
        // 
        this.txtSearch.Location = new Point(3, 17);
        this.txtSearch.Name = StringTable.Get(-1049053554);
        this.txtSearch.Size = new Size(149, 20);
        this.txtSearch.TabIndex = 57;
        this.txtSearch.TextChanged += new EventHandler(this.TxtSearch_TextChanged);
        // 
        // dataGridView1
        // 
        this.dataGridView1.AllowUserToAddRows = false;
        this.dataGridView1.AllowUserToDeleteRows = false;
        this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView1.BackgroundColor = Color.White;
        this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.tableLayoutPanel1.SetColumnSpan(this.dataGridView1, 2);
        this.dataGridView1.Location = new Point(3, 49);
        this.dataGridView1.Name = StringTable.Get(-1049053537);
        this.dataGridView1.ReadOnly = true;
        this.dataGridView1.Size = new Size(1206, 252);
        this.dataGridView1.TabIndex = 60;
        this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.DataGridView1_CellContentClick);
        this.dataGridView1.RowsAdded += new DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
        // 
        // flowLayoutPanelButtons
        // 
        this.flowLayoutPanelButtons.Controls.Add(this.btnAddItem);
        this.flowLayoutPanelButtons.Controls.Add(this.btnRefresh);
        this.flowLayoutPanelButtons.Controls.Add(this.btnAddServiceCode);
        this.flowLayoutPanelButtons.Controls.Add(this.btnHSNServiceCodMapping);
        this.flowLayoutPanelButtons.Controls.Add(this.btnImportItem);
        this.flowLayoutPanelButtons.Controls.Add(this.btnExport);
        this.flowLayoutPanelButtons.Controls.Add(this.btnHsnMapping);
        this.flowLayoutPanelButtons.Controls.Add(this.btnSettings);
        this.flowLayoutPanelButtons.Location = new Point(3, 3);
        this.flowLayoutPanelButtons.Name = StringTable.Get(-1049053460);
        this.flowLayoutPanelButtons.Size = new Size(1043, 40);
        this.flowLayoutPanelButtons.TabIndex = 62;
        // 
        // btnAddItem
        // 
        this.btnAddItem.BackColor = Color.FromArgb(2, 168, 243);
        this.btnAddItem.Cursor = Cursors.Hand;
        this.btnAddItem.FlatAppearance.BorderSize = 0;
        this.btnAddItem.FlatStyle = FlatStyle.Flat;
        this.btnAddItem.Font = new Font(StringTable.Get(-1048987010), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnAddItem.ForeColor = Color.White;
        this.btnAddItem.Location = new Point(3, 3);
        this.btnAddItem.Name = StringTable.Get(-1049053451);
        this.btnAddItem.Size = new Size(97, 35);
        this.btnAddItem.TabIndex = 53;
        this.btnAddItem.Text = StringTable.Get(-1048996478);
        this.btnAddItem.UseVisualStyleBackColor = false;
        this.btnAddItem.Click += new EventHandler(this.BtnAddItem_Click);
        this.btnAddItem.MouseEnter += new EventHandler(this.BtnAddPLU_Enter);
        this.btnAddItem.MouseLeave += new EventHandler(this.BtnAddPLU_Leave);
        // 
        // btnRefresh
        // 
        this.btnRefresh.BackColor = Color.FromArgb(2, 168, 243);
        this.btnRefresh.Cursor = Cursors.Hand;
        this.btnRefresh.FlatAppearance.BorderSize = 0;
        this.btnRefresh.FlatStyle = FlatStyle.Flat;
        this.btnRefresh.Font = new Font(StringTable.Get(-1048987010), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnRefresh.ForeColor = Color.White;
        this.btnRefresh.Location = new Point(106, 3);
        this.btnRefresh.Name = StringTable.Get(-1049053500);
        this.btnRefresh.Size = new Size(114, 35);
        this.btnRefresh.TabIndex = 55;
        this.btnRefresh.Text = StringTable.Get(-1049053400);
        this.btnRefresh.UseVisualStyleBackColor = false;
        this.btnRefresh.Click += new EventHandler(this.BtnRefresh_Click);
        this.btnRefresh.MouseEnter += new EventHandler(this.BtnRefresh_Enter);
        this.btnRefresh.MouseLeave += new EventHandler(this.BtnRefresh_Leave);
        // 
        // btnAddServiceCode
        // 
        this.btnAddServiceCode.BackColor = Color.FromArgb(2, 168, 243);
        this.btnAddServiceCode.Cursor = Cursors.Hand;
        this.btnAddServiceCode.FlatAppearance.BorderSize = 0;
        this.btnAddServiceCode.FlatStyle = FlatStyle.Flat;
        this.btnAddServiceCode.Font = new Font(StringTable.Get(-1048987010), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnAddServiceCode.ForeColor = Color.White;
        this.btnAddServiceCode.Location = new Point(226, 3);
        this.btnAddServiceCode.Name = StringTable.Get(-1049053382);
        this.btnAddServiceCode.Size = new Size(114, 35);
        this.btnAddServiceCode.TabIndex = 55;
        this.btnAddServiceCode.Text = StringTable.Get(-1049053427);
        this.btnAddServiceCode.UseVisualStyleBackColor = false;
        this.btnAddServiceCode.Click += new EventHandler(this.btnAddServiceCode_Click);
        this.btnAddServiceCode.MouseEnter += new EventHandler(this.BtnRefresh_Enter);
        this.btnAddServiceCode.MouseLeave += new EventHandler(this.BtnRefresh_Leave);
        // 
        // btnHSNServiceCodMapping
        // 
        this.btnHSNServiceCodMapping.BackColor = Color.FromArgb(2, 168, 243);
        this.btnHSNServiceCodMapping.Cursor = Cursors.Hand;
        this.btnHSNServiceCodMapping.FlatAppearance.BorderSize = 0;
        this.btnHSNServiceCodMapping.FlatStyle = FlatStyle.Flat;
        this.btnHSNServiceCodMapping.Font = new Font(StringTable.Get(-1048987010), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnHSNServiceCodMapping.ForeColor = Color.White;
        this.btnHSNServiceCodMapping.Location = new Point(346, 3);
        this.btnHSNServiceCodMapping.Name = StringTable.Get(-1049053413);
        this.btnHSNServiceCodMapping.Size = new Size(159, 35);
        this.btnHSNServiceCodMapping.TabIndex = 60;
        this.btnHSNServiceCodMapping.Text = StringTable.Get(-1049053339);
        this.btnHSNServiceCodMapping.UseVisualStyleBackColor = false;
        this.btnHSNServiceCodMapping.Click += new EventHandler(this.btnHSNSeviceCodeMapping_Click);
        // 
        // btnImportItem
        // 
        this.btnImportItem.BackColor = Color.FromArgb(2, 168, 243);
        this.btnImportItem.Cursor = Cursors.Hand;
        this.btnImportItem.FlatAppearance.BorderSize = 0;
        this.btnImportItem.FlatStyle = FlatStyle.Flat;
        this.btnImportItem.Font = new Font(StringTable.Get(-1048987010), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnImportItem.ForeColor = Color.White;
        this.btnImportItem.Location = new Point(511, 3);
        this.btnImportItem.Name = StringTable.Get(-1049053364);
        this.btnImportItem.Size = new Size(108, 35);
        this.btnImportItem.TabIndex = 55;
        this.btnImportItem.Text = StringTable.Get(-1049053357);
        this.btnImportItem.UseVisualStyleBackColor = false;
        this.btnImportItem.Click += new EventHandler(this.BtnImportItem_Click);
        this.btnImportItem.MouseEnter += new EventHandler(this.BtnImportItem_Enter);
        this.btnImportItem.MouseLeave += new EventHandler(this.BtnImportItem_Leave);
        // 
        // btnExport
        // 
        this.btnExport.BackColor = Color.FromArgb(2, 168, 243);
        this.btnExport.Cursor = Cursors.Hand;
        this.btnExport.FlatAppearance.BorderSize = 0;
        this.btnExport.FlatStyle = FlatStyle.Flat;
        this.btnExport.Font = new Font(StringTable.Get(-1048987010), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnExport.ForeColor = Color.White;
        this.btnExport.Location = new Point(625, 3);
        this.btnExport.Name = StringTable.Get(-1049053276);
        this.btnExport.Size = new Size(108, 35);
        this.btnExport.TabIndex = 55;
        this.btnExport.Text = StringTable.Get(-1049053301);
        this.btnExport.UseVisualStyleBackColor = false;
        this.btnExport.Click += new EventHandler(this.btnExport_Click);
        this.btnExport.MouseEnter += new EventHandler(this.BtnExport_Enter);
        this.btnExport.MouseLeave += new EventHandler(this.BtnExport_Leave);
        // 
        // btnHsnMapping
        // 
        this.btnHsnMapping.BackColor = Color.FromArgb(2, 168, 243);
        this.btnHsnMapping.Cursor = Cursors.Hand;
        this.btnHsnMapping.FlatAppearance.BorderSize = 0;
        this.btnHsnMapping.FlatStyle = FlatStyle.Flat;
        this.btnHsnMapping.Font = new Font(StringTable.Get(-1048987010), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnHsnMapping.ForeColor = Color.White;
        this.btnHsnMapping.Location = new Point(739, 3);
        this.btnHsnMapping.Name = StringTable.Get(-1049053284);
        this.btnHsnMapping.Size = new Size(124, 35);
        this.btnHsnMapping.TabIndex = 55;
        this.btnHsnMapping.Text = StringTable.Get(-1049053216);
        this.btnHsnMapping.UseVisualStyleBackColor = false;
        this.btnHsnMapping.Click += new EventHandler(this.btnHsnMapping_Click);
        this.btnHsnMapping.MouseEnter += new EventHandler(this.BtnHsnMapping_Enter);
        this.btnHsnMapping.MouseLeave += new EventHandler(this.BtnHsnMapping_Leave);
        // 
        // btnSettings
        // 
        this.btnSettings.BackColor = Color.FromArgb(2, 168, 243);
        this.btnSettings.Cursor = Cursors.Hand;
        this.btnSettings.FlatAppearance.BorderSize = 0;
        this.btnSettings.FlatStyle = FlatStyle.Flat;
        this.btnSettings.Font = new Font(StringTable.Get(-1048987010), 9.75f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.btnSettings.ForeColor = Color.White;
        this.btnSettings.Location = new Point(869, 3);
        this.btnSettings.Name = StringTable.Get(-1049019400);
        this.btnSettings.Size = new Size(156, 35);
        this.btnSettings.TabIndex = 59;
        this.btnSettings.Text = StringTable.Get(-1049019453);
        this.btnSettings.UseVisualStyleBackColor = false;
        this.btnSettings.Click += new EventHandler(this.btnSettings_Click);
        // 
        // bw
        // 
        this.bw.DoWork += new DoWorkEventHandler(this.Bw_DoWork);
        this.bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bw_RunWorkerCompleted);
        // 
        // picLoader
        // 
        this.picLoader.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        this.picLoader.BorderStyle = BorderStyle.FixedSingle;
        this.picLoader.Image = ImageResources.GetLoaderImage();
        this.picLoader.Location = new Point(270, 170);
        this.picLoader.Name = StringTable.Get(-1048987479);
        this.picLoader.Size = new Size(675, 77);
        this.picLoader.SizeMode = PictureBoxSizeMode.CenterImage;
        this.picLoader.TabIndex = 54;
        this.picLoader.TabStop = false;
        // 
        // bwImportItem
        // 
        this.bwImportItem.DoWork += new DoWorkEventHandler(this.BwImportItem_DoWork);
        this.bwImportItem.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwImportItem_RunWorkerCompleted);
        // 
        // bwExport
        // 
        this.bwExport.DoWork += new DoWorkEventHandler(this.BwExport_DoWork);
        this.bwExport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BwExport_RunWorkerCompleted);
        // 
        // bwSyncServiceCode
        // 
        this.bwSyncServiceCode.DoWork += new DoWorkEventHandler(this.bwSyncServiceCode_DoWork);
        this.bwSyncServiceCode.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwSyncServiceCode_RunWorkerCompleted);
        // 
        // bwServiceCodeMapping
        // 
        this.bwServiceCodeMapping.DoWork += new DoWorkEventHandler(this.bwServiceCodeMapping_DoWork);
        this.bwServiceCodeMapping.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwServiceCodeMapping_RunWorkerCompleted);
        // 
        // PluManagerForm
        // 
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(198, 198, 198);
        this.ClientSize = new Size(1212, 388);
        this.Controls.Add(this.picLoader);
        this.Controls.Add(this.tableLayoutPanel1);
        this.Controls.Add(this.lblTitle);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject(StringTable.Get(-1048986018));
        this.Name = StringTable.Get(-1049053198);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringTable.Get(-1049053246);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.panelPagination.ResumeLayout(false);
        this.panelPagination.PerformLayout();
        this.panelSearch.ResumeLayout(false);
        this.panelSearch.PerformLayout();
        ((ISupportInitialize)this.dataGridView1).EndInit();
        this.flowLayoutPanelButtons.ResumeLayout(false);
        ((ISupportInitialize)this.picLoader).EndInit();
        this.ResumeLayout(false);
    }
}
