/*
 * Shows a paged list of Z reports for one currency, 20 rows per page, read from
 * ManageZReportDetails. LoadPage fetches one slice by row offset, fills the display text fields of
 * each record and binds the grid. UpdatePager then turns the row total into a page count and
 * button states. The paging buttons and the page textbox change currentPage and reload at offset
 * (currentPage-1)*pageSize. Two BackgroundWorkers keep the report processing off the UI thread,
 * while ShowBusy and HideBusy disable navigation around each run.
 */
using Torvemex.VFDBox.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VFD.DBManager;

public sealed class ZReportForm : Form
{
    /// <summary>
    /// ChangePage only switches on these names and never compares their numeric values.
    /// </summary>
    private enum PagingCommand
    {
        First = 0,
        Previous = 1,
        Next = 3,
        Last = 4
    }

    /// <summary>
    /// 1-based page shown in txtPage. The row offset for LoadPage is (currentPage-1)*pageSize, so
    /// page 3 starts at row 40.
    /// </summary>
    int currentPage = 1;
    int pageSize = 20;
    /// <summary>
    /// Maps the form, its controls and the CustomString texts to resource keys. _SetLanguage builds
    /// it, and the constructor passes it to Global.LoadCulture.
    /// </summary>
    public Dictionary<object, string> captionByControl;
    /// <summary>
    /// LoadPage first stores the row total here. When the total is non-zero, UpdatePager replaces
    /// it with the page count, e.g. 45 rows gives ceil(45/20) = 3. A total of 0 leaves 0.
    /// </summary>
    int pageCount;

    CustomString colSerialNo;
    CustomString colBusinessDateTime;
    CustomString colNetSale;
    CustomString colGrossSale;
    CustomString colTax;
    CustomString colSendStatus;
    CustomString colVoid;
    CustomString colSentDateTime;
    CustomString colResponse;

    /// <summary>
    /// Texts written into each record by LoadPage. The cell-click handler also compares against
    /// resendText to decide whether a row can be resent.
    /// </summary>
    CustomString uploadedText;
    CustomString noResponseText;
    CustomString resendText;
    CustomString printText;

    string currency;
    string shortMerchName;
    string machineSerial;
    string filterFrom;
    string filterTo;

    /// <summary>
    /// Z number of the clicked row. It is set on the UI thread before resendWorker starts and is
    /// read by resendWorker_DoWork.
    /// </summary>
    int resendNo = 0;
    string filterText = string.Empty;

    private IContainer components;
    private Label lblTitle;
    private Label lblTotalCount;
    private Label lblFound;
    private Label lblTotalPages;
    private Label lblOf;
    private Label lblPage;
    private TextBox txtPage;
    private Panel pnlPaging;
    private Button btnFirst;
    private Button btnLast;
    private Button btnNext;
    private Button btnPrevious;
    private DataGridView gridZReports;
    private Panel pnlActions;
    private Button btnPrint;
    private Button btnResend;
    private BackgroundWorker zReportWorker;
    private PictureBox picLoading;
    private BackgroundWorker resendWorker;
    private Label lblNoRecords;

    /// <summary>
    /// Order matters here. _SetLanguage creates the CustomString objects and the caption map that
    /// LoadCulture receives, and ConfigureGridColumns then reads their Name for headers. The
    /// columns must exist before LoadPage binds data.
    /// </summary>
    public ZReportForm(string Currency, string ShortMerchName, string MachineSerial)
    {
        this.InitializeComponent();
        currency = Currency;
        shortMerchName = ShortMerchName;
        machineSerial = MachineSerial;

        this.DoubleBuffered = true;
        Global.SetDoubleBuffered(btnPrevious);
        Global.SetDoubleBuffered(btnPrint);
        Global.SetDoubleBuffered(btnResend);
        Global.SetDoubleBuffered(btnFirst);
        Global.SetDoubleBuffered(btnLast);
        Global.SetDoubleBuffered(btnNext);
        Global.SetDoubleBuffered(pnlPaging);

        _SetLanguage();
        Global.LoadCulture((Dictionary<object, string>)captionByControl, MachineSerial);

        ConfigureGridColumns();
        lblNoRecords.Hide();
        // First page at row offset 0, matching currentPage's starting value of 1.
        LoadPage(0, pageSize);
        picLoading.Hide();
        // Appended after LoadCulture, so the merchant name follows whatever title text that call
        // set.
        lblTitle.Text += " : " + ShortMerchName + " )";
    }

    private void _SetLanguage()
    {
        colSerialNo = new CustomString("@ColS.No");
        colBusinessDateTime = new CustomString("@ColTitle.BusinessDateTime");
        colNetSale = new CustomString("@ColTitle.NetSale");
        colGrossSale = new CustomString("@ColTitle.GrossSale");
        colTax = new CustomString("@ColTitle.Tax");
        colSendStatus = new CustomString("@ColTitle.SendStatus");
        colVoid = new CustomString("@ColTitle.Void");
        colSentDateTime = new CustomString("@ColTitle.SentDateTime");
        colResponse = new CustomString("@ColTitle.Response");

        uploadedText = new CustomString("ReceiptRes");
        noResponseText = new CustomString("NotReceipt");
        resendText = new CustomString("Resend");
        printText = new CustomString("@ColTitle.Response");

        // Keys are object references. Dictionary.Add throws on a repeat, so each control or
        // CustomString may appear only once.
        captionByControl = new Dictionary<object, string>();
        captionByControl.Add((object)this, "frame1_TITLE"); // set language ID for form
        captionByControl.Add((object)btnPrint, "print_btn");
        captionByControl.Add((object)btnResend, "resend_btn");
        captionByControl.Add((object)lblTitle, "ztitle");
        captionByControl.Add((object)lblOf, "lblContPg");
        captionByControl.Add((object)lblPage, "lblPg");
        captionByControl.Add((object)lblFound, "lblFound");
        captionByControl.Add((object)colSerialNo, "ColumnS");
        captionByControl.Add((object)colBusinessDateTime, "ColumnZReport");
        captionByControl.Add((object)colNetSale, "ColumnNetSales");
        captionByControl.Add((object)colGrossSale, "ColumnGSales");
        captionByControl.Add((object)colTax, "ColumnTax");
        captionByControl.Add((object)colSendStatus, "ColumnSend");
        captionByControl.Add((object)colVoid, "ColumnVoid");
        captionByControl.Add((object)colSentDateTime, "ColumnSendReceipt");
        captionByControl.Add((object)colResponse, "ColumnResMessage");

        captionByControl.Add((object)uploadedText, "ReceiptRes_col");
        captionByControl.Add((object)noResponseText, "MessageNoReceipt");
        captionByControl.Add((object)resendText, "Resend_col");
        captionByControl.Add((object)printText, "MessageNoZRepot");
    }

    /// <summary>
    /// Get Z Report Details
    /// </summary>
    /// <param name="pageNum">row offset for pagination</param>
    /// <param name="rowCount">count row </param>
    public void LoadPage(int pageNum, int rowCount)
    {
        // pageNum is a row offset, not a page number: callers pass (currentPage-1)*pageSize.
        // TotalCount returns the number of all matching rows, not only this slice.
        ManageZReportDetails objManageZRepoDet = new ManageZReportDetails();
        int TotalCount = 0;

        // Detaching first makes the grid rebind to the new list, even if the same list instance
        // came back.
        gridZReports.DataSource = null;
        List<ZReportDetails> _ZReportDetails = null;

        _ZReportDetails = objManageZRepoDet.ListZReports(currency, pageNum, rowCount, out TotalCount, filterFrom, filterTo, filterText);

        if (_ZReportDetails != null && _ZReportDetails.Count > 0)
        {
            foreach (ZReportDetails ZRD in _ZReportDetails)
            {
                // IsUploaded 0 gets the resend text, which makes the status cell clickable in
                // gridZReports_CellContentClick. Any other value gets the uploaded text.
                if (ZRD.IsUploaded == 0)
                {
                    ZRD.strResend = resendText.Name;
                }
                else
                {
                    ZRD.strResend = uploadedText.Name;
                }

                // ResponseCode -1 shows the no-response text. Every other code is turned into text
                // by Global.GetValueofError.
                if (ZRD.ResponseCode == -1)
                {
                    ZRD.strResMessage = noResponseText.Name;
                }
                else
                {
                    ZRD.strResMessage = Global.GetValueofError(ZRD.ResponseCode);
                }

                // Only rows that are uploaded with response code 0 get print text. Column 8, which
                // shows it, is hidden.
                if (ZRD.IsUploaded == 1 && ZRD.ResponseCode == 0)
                {
                    ZRD.strPrint = printText.Name;
                }
            }
        }

        // Bound even when the list is null or empty. The visibility branch below then hides the
        // grid when the total is 0.
        gridZReports.DataSource = _ZReportDetails;

        pageCount = TotalCount;
        if (TotalCount > 0)
        {
            gridZReports.Visible = true;
            gridZReports.ReadOnly = true;
            pnlPaging.Visible = true;
            lblNoRecords.Visible = false;
        }
        else
        {
            gridZReports.Visible = false;
            pnlPaging.Visible = false;
            lblNoRecords.Visible = true;
        }

        UpdatePager(TotalCount);
    }

    /// <summary>
    /// Z Report table structures
    /// </summary>
    public void ConfigureGridColumns()
    {
        // Without auto-generation, only these ten columns appear, each tied by DataPropertyName to
        // a property of the bound records. Setting ColumnCount creates text box columns 0..9.
        gridZReports.AutoGenerateColumns = false;
        gridZReports.ColumnCount = 10; // Column Count

        //Column Index 0
        gridZReports.Columns[0].HeaderText = colSerialNo.Name;
        // Column 0 holds ZNumber. The click handler reads it by this Name as the Z number to
        // resend.
        gridZReports.Columns[0].Name = "dataGridViewTextBoxColumn";
        gridZReports.Columns[0].DataPropertyName = "ZNumber";
        gridZReports.Columns[0].Width = 45;

        //Column index 1
        gridZReports.Columns[1].HeaderText = colBusinessDateTime.Name;
        gridZReports.Columns[1].Name = "ColumnZDateTime";
        gridZReports.Columns[1].DataPropertyName = "ZDate";
        gridZReports.Columns[1].Width = 100;
        gridZReports.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

        //Column Index 2
        gridZReports.Columns[2].HeaderText = colNetSale.Name;
        gridZReports.Columns[2].Name = "ColumnNetSales";
        gridZReports.Columns[2].DataPropertyName = "Tax1Net";
        gridZReports.Columns[2].Width = 100;
        gridZReports.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        gridZReports.Columns[2].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

        //Column Index 3
        gridZReports.Columns[3].HeaderText = colTax.Name;
        gridZReports.Columns[3].Name = "ColumnTax";
        gridZReports.Columns[3].DataPropertyName = "Tax1";
        gridZReports.Columns[3].Width = 100;
        gridZReports.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        gridZReports.Columns[3].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

        //Column index 4
        gridZReports.Columns[4].HeaderText = colGrossSale.Name;
        gridZReports.Columns[4].Name = "ColumnGrossSales";
        gridZReports.Columns[4].DataPropertyName = "Gross";
        gridZReports.Columns[4].Width = 100;
        gridZReports.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        gridZReports.Columns[4].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

        //Column index 5
        gridZReports.Columns[5].HeaderText = colVoid.Name;
        gridZReports.Columns[5].Name = "ColumnVoid";
        gridZReports.Columns[5].DataPropertyName = "Correction";
        gridZReports.Columns[5].Width = 50;
        gridZReports.Columns[5].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;

        //Column index 6
        gridZReports.Columns[6].HeaderText = colSentDateTime.Name;
        gridZReports.Columns[6].Name = StringTable.bae(-1049025885);
        gridZReports.Columns[6].DataPropertyName = StringTable.bae(-1049025885);
        gridZReports.Columns[6].Width = 220;
        gridZReports.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        gridZReports.Columns[6].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

        //Column index 7
        gridZReports.Columns[7].HeaderText = colSendStatus.Name;
        // Both index 7 and this Name are relied on by gridZReports_CellContentClick, so moving or
        // renaming the column means changing that check.
        gridZReports.Columns[7].Name = "ColumnResend";
        gridZReports.Columns[7].DataPropertyName = "strResend";
        gridZReports.Columns[7].Width = 90;
        gridZReports.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        gridZReports.Columns[7].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        gridZReports.Columns[7].CellTemplate.Style.ForeColor = Color.Blue;

        //Column index 8
        gridZReports.Columns[8].HeaderText = colResponse.Name;
        gridZReports.Columns[8].Name = "ColumnPrint";
        gridZReports.Columns[8].DataPropertyName = "strPrint";
        gridZReports.Columns[8].Width = 50;
        gridZReports.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        gridZReports.Columns[8].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        gridZReports.Columns[8].CellTemplate.Style.ForeColor = Color.Blue;

        //Column index 9
        gridZReports.Columns[9].HeaderText = string.Empty;
        // Hidden column carrying Checksum with each row.
        gridZReports.Columns[9].Name = "ColZGuid";
        gridZReports.Columns[9].DataPropertyName = "Checksum";
        gridZReports.Columns[9].Width = 10;
        gridZReports.Columns[9].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
        gridZReports.Columns[9].Visible = false;

        gridZReports.Columns[8].Visible = false; // Hide Print

        // Without this the grid would add an empty entry row whose cell values are null.
        gridZReports.AllowUserToAddRows = false;
    }

    /// <summary>
    /// ShowBusy disables this button, so a second click cannot start the worker while it is
    /// running.
    /// </summary>
    private void btnResend_Click(object sender, EventArgs e)
    {
        this.ShowBusy();
        zReportWorker.RunWorkerAsync();
    }

    private void gridZReports_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        // RowIndex >= 0 skips header clicks. The IsBusy check avoids calling RunWorkerAsync on a
        // running worker, which would throw.
        if (e.RowIndex >= 0 && e.ColumnIndex == 7 && !resendWorker.IsBusy)
        {
            DataGridViewRow row = gridZReports.Rows[e.RowIndex];

            // Only rows not yet uploaded carry the resend text, so clicking an uploaded row does
            // nothing.
            if (row.Cells["ColumnResend"].Value.ToString() == resendText.Name)
            {
                resendNo = Convert.ToInt32(row.Cells["dataGridViewTextBoxColumn"].Value.ToString());
                ShowBusy();
                resendWorker.RunWorkerAsync();
            }
        }
    }

    private void btnPrint_Click(object sender, EventArgs e)
    {
        MessageBox.Show("NoReport");
    }

    /// <summary>
    /// Runs on a pool thread, so it must not touch controls. Exceptions reach RunWorkerCompleted as
    /// e.Error.
    /// </summary>
    private void zReportWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        new ZReportProcessing().ZReportOpertion(this.currency);
    }

    private void ShowBusy()
    {
        picLoading.Show();
        btnPrint.Enabled = false;
        btnResend.Enabled = false;
        btnFirst.Enabled = false;
        btnLast.Enabled = false;
        btnNext.Enabled = false;
        btnPrevious.Enabled = false;
    }

    private void HideBusy()
    {
        picLoading.Hide();
        btnPrint.Enabled = true;
        btnResend.Enabled = true;
        btnFirst.Enabled = true;
        btnLast.Enabled = true;
        btnNext.Enabled = true;
        btnPrevious.Enabled = true;
    }

    /// <summary>
    /// Back on the UI thread. After a full run, the list restarts at page 1.
    /// </summary>
    private void zReportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        HideBusy();
        if (e.Error != null)
            MessageBox.Show(e.Error.Message);
        this.currentPage = 1;
        LoadPage(0, pageSize);
    }

    private void resendWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        new ZReportProcessing().SendPendingZReports(this.currency, this.resendNo);
    }

    /// <summary>
    /// Reloads the page the user was on, so a single resend keeps the position.
    /// </summary>
    private void resendWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        HideBusy();
        if (e.Error != null)
            MessageBox.Show(e.Error.Message);
        LoadPage((this.currentPage - 1) * this.pageSize, pageSize);
    }

    /// <summary>
    /// Turns the row total into a page count and enables or disables the paging buttons. With a
    /// total of 0, nothing is changed. Example: 45 rows on page 3 gives pageCount 3, First and
    /// Previous enabled, Next and Last disabled.
    /// </summary>
    private void UpdatePager(long totalcount)
    {
        int val = (int)totalcount;
        if (val != 0)
        {
            pageCount = 0;
            if (val > 0)
            {
                if (pageCount == 0 && this.currentPage == 0)
                {
                    this.currentPage = 1;
                    btnFirst.Enabled = true;
                    btnPrevious.Enabled = false;
                    btnNext.Enabled = true;
                    btnLast.Enabled = true;
                }
                // Decimal division before Ceiling counts a partial last page, e.g. 41 rows gives 3
                // pages.
                pageCount = (int)Math.Ceiling((Decimal)val / (Decimal)this.pageSize);
                if (this.currentPage == 1 || pageCount == 1)
                {
                    btnPrevious.Enabled = false;
                    btnFirst.Enabled = false;
                }
                else
                {
                    btnPrevious.Enabled = true;
                    btnFirst.Enabled = true;
                }
                if (this.currentPage >= pageCount)
                {
                    btnNext.Enabled = false;
                    btnLast.Enabled = false;
                }
                else
                {
                    btnNext.Enabled = true;
                    btnLast.Enabled = true;
                }
                // Clamps currentPage when the total shrank, so the textbox shows an existing page.
                if (this.currentPage > pageCount)
                    this.currentPage = pageCount;
            }
            lblTotalCount.Text = val.ToString();
            lblTotalPages.Text = pageCount.ToString();
            // Setting the text fires TextChanged and so ChangeTextbox. That call reloads nothing
            // here, because the number already equals currentPage.
            txtPage.Text = this.currentPage.ToString();
        }
    }

    private void b_tPage_TextChanged(object sender, EventArgs e)
    {
        this.ChangeTextbox((object)this.txtPage.Text);
    }

    /// <summary>
    /// Text that does not parse yields 0 and is ignored, as are values equal to currentPage or any
    /// input before pages exist. A number above pageCount is clamped: with 3 pages, typing 7 loads
    /// page 3.
    /// </summary>
    private void ChangeTextbox(object sender)
    {
        int num = 0;
        int.TryParse(sender as string, out num);
        if (this.currentPage != num && this.pageCount > 0 && num > 0)
        {
            if (num >= 1 && num <= pageCount)
            {
                this.currentPage = num;
            }
            else if (num <= 1)
            {
                this.currentPage = 1;
            }
            else if (num >= pageCount)
            {
                this.currentPage = pageCount;
            }
            // Rewriting the text re-enters through TextChanged, but the value now equals
            // currentPage, so the nested call returns without loading.
            this.txtPage.Text = this.currentPage.ToString();
            this.LoadPage((this.currentPage - 1) * this.pageSize, this.pageSize);
        }
    }

    #region Pagination Button Events
    private void First_btn_Click(object sender, EventArgs e)
    {
        this.ChangePage(PagingCommand.First);
    }

    private void Last_btn_Click(object sender, EventArgs e)
    {
        this.ChangePage(PagingCommand.Last);
    }

    private void Previous_btn_Click(object sender, EventArgs e)
    {
        this.ChangePage(PagingCommand.Previous);
    }

    private void Next_btn_Click(object sender, EventArgs e)
    {
        this.ChangePage(PagingCommand.Next);
    }

    /// <summary>
    /// An out-of-range currentPage forces First or Last. First and Last return without a reload
    /// when already there. Previous and Next do not bound-check, and rely on UpdatePager having
    /// disabled them at the ends.
    /// </summary>
    private void ChangePage(PagingCommand option)
    {
        if (this.currentPage > this.pageCount)
            option = PagingCommand.Last;
        if (this.currentPage < 1)
            option = PagingCommand.First;
        switch (option)
        {
            case PagingCommand.First:
                this.btnPrevious.Enabled = false;
                this.btnFirst.Enabled = false;
                if (this.pageCount != 1)
                {
                    this.btnNext.Enabled = true;
                    this.btnLast.Enabled = true;
                }
                if (this.currentPage == 1)
                    return;
                this.currentPage = 1;
                break;
            case PagingCommand.Previous:
                --this.currentPage;
                if (this.currentPage <= 1)
                {
                    this.btnPrevious.Enabled = false;
                    this.btnFirst.Enabled = false;
                }
                this.btnNext.Enabled = true;
                this.btnLast.Enabled = true;
                break;
            case PagingCommand.Next:
                ++this.currentPage;
                if (this.currentPage >= this.pageCount)
                {
                    this.btnNext.Enabled = false;
                    this.btnLast.Enabled = false;
                }
                this.btnPrevious.Enabled = true;
                this.btnFirst.Enabled = true;
                break;
            case PagingCommand.Last:
                this.btnNext.Enabled = false;
                this.btnLast.Enabled = false;
                if (this.pageCount != 1)
                {
                    this.btnPrevious.Enabled = true;
                    this.btnFirst.Enabled = true;
                }
                if (this.currentPage == this.pageCount)
                    return;
                this.currentPage = this.pageCount;
                break;
        }
        // Example: moving to page 2 loads from row 20. LoadPage then runs UpdatePager, which
        // recomputes the button states set above.
        int num = (this.currentPage - 1) * this.pageSize;
        this.LoadPage(num, this.pageSize);
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out the controls and wires every event handler. Controls added earlier sit
    /// in front, so picLoading is drawn over the grid. The Suspend and BeginInit calls are balanced
    /// by the Resume and EndInit calls at the end.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ZReportForm));
        this.lblTitle = new Label();
        this.lblTotalCount = new Label();
        this.lblFound = new Label();
        this.lblTotalPages = new Label();
        this.lblOf = new Label();
        this.lblPage = new Label();
        this.txtPage = new TextBox();
        this.pnlPaging = new Panel();
        this.btnFirst = new Button();
        this.btnLast = new Button();
        this.btnNext = new Button();
        this.btnPrevious = new Button();
        this.gridZReports = new DataGridView();
        this.pnlActions = new Panel();
        this.btnPrint = new Button();
        this.btnResend = new Button();
        this.zReportWorker = new BackgroundWorker();
        this.picLoading = new PictureBox();
        this.resendWorker = new BackgroundWorker();
        this.lblNoRecords = new Label();
        this.pnlPaging.SuspendLayout();
        ((ISupportInitialize)(this.gridZReports)).BeginInit();
        this.pnlActions.SuspendLayout();
        ((ISupportInitialize)(this.picLoading)).BeginInit();
        this.SuspendLayout();
        // 
        // lblTitle
        // 
        this.lblTitle.BackColor = Color.Black;
        this.lblTitle.Dock = DockStyle.Top;
        this.lblTitle.FlatStyle = FlatStyle.Flat;
        this.lblTitle.Font = new Font(StringTable.bae(-1048987010), 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.lblTitle.ForeColor = Color.White;
        this.lblTitle.Location = new Point(0, 0);
        this.lblTitle.Name = StringTable.bae(-1048987045);
        this.lblTitle.Size = new Size(997, 48);
        this.lblTitle.TabIndex = 13;
        this.lblTitle.Text = StringTable.bae(-1049025831);
        this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // lblTotalCount
        // 
        this.lblTotalCount.Anchor = AnchorStyles.None;
        this.lblTotalCount.AutoSize = true;
        this.lblTotalCount.Location = new Point(684, 12);
        this.lblTotalCount.Name = StringTable.bae(-1049025755);
        this.lblTotalCount.Size = new Size(13, 13);
        this.lblTotalCount.TabIndex = 10;
        this.lblTotalCount.Text = StringTable.bae(-1048991206);
        // 
        // lblFound
        // 
        this.lblFound.Anchor = AnchorStyles.None;
        this.lblFound.AutoSize = true;
        this.lblFound.Location = new Point(614, 12);
        this.lblFound.Name = StringTable.bae(-1049025784);
        this.lblFound.Size = new Size(72, 13);
        this.lblFound.TabIndex = 9;
        this.lblFound.Text = StringTable.bae(-1049025763);
        // 
        // lblTotalPages
        // 
        this.lblTotalPages.Anchor = AnchorStyles.None;
        this.lblTotalPages.AutoSize = true;
        this.lblTotalPages.Location = new Point(515, 12);
        this.lblTotalPages.Name = StringTable.bae(-1049025695);
        this.lblTotalPages.Size = new Size(13, 13);
        this.lblTotalPages.TabIndex = 8;
        this.lblTotalPages.Text = StringTable.bae(-1048991206);
        // 
        // lblOf
        // 
        this.lblOf.Anchor = AnchorStyles.None;
        this.lblOf.AutoSize = true;
        this.lblOf.Location = new Point(498, 12);
        this.lblOf.Name = StringTable.bae(-1049025719);
        this.lblOf.Size = new Size(16, 13);
        this.lblOf.TabIndex = 7;
        this.lblOf.Text = StringTable.bae(-1049025723);
        // 
        // lblPage
        // 
        this.lblPage.Anchor = AnchorStyles.None;
        this.lblPage.AutoSize = true;
        this.lblPage.Location = new Point(396, 11);
        this.lblPage.Name = StringTable.bae(-1049025700);
        this.lblPage.Size = new Size(32, 13);
        this.lblPage.TabIndex = 6;
        this.lblPage.Text = StringTable.bae(-1049025622);
        // 
        // txtPage
        // 
        this.txtPage.Anchor = AnchorStyles.None;
        this.txtPage.Location = new Point(432, 8);
        this.txtPage.Name = StringTable.bae(-1049025625);
        this.txtPage.Size = new Size(62, 20);
        this.txtPage.TabIndex = 5;
        this.txtPage.TextChanged += new EventHandler(this.b_tPage_TextChanged);
        // 
        // pnlPaging
        // 
        this.pnlPaging.BackColor = Color.FromArgb(198, 198, 198);
        this.pnlPaging.Controls.Add(this.lblTotalCount);
        this.pnlPaging.Controls.Add(this.lblFound);
        this.pnlPaging.Controls.Add(this.lblTotalPages);
        this.pnlPaging.Controls.Add(this.lblOf);
        this.pnlPaging.Controls.Add(this.lblPage);
        this.pnlPaging.Controls.Add(this.txtPage);
        this.pnlPaging.Controls.Add(this.btnFirst);
        this.pnlPaging.Controls.Add(this.btnLast);
        this.pnlPaging.Controls.Add(this.btnNext);
        this.pnlPaging.Controls.Add(this.btnPrevious);
        this.pnlPaging.Dock = DockStyle.Bottom;
        this.pnlPaging.Location = new Point(0, 434);
        this.pnlPaging.Name = StringTable.bae(-1049025651);
        this.pnlPaging.Size = new Size(997, 37);
        this.pnlPaging.TabIndex = 10;
        // 
        // btnFirst
        // 
        this.btnFirst.Anchor = AnchorStyles.None;
        this.btnFirst.BackColor = Color.FromArgb(2, 168, 243);
        this.btnFirst.FlatAppearance.BorderSize = 0;
        this.btnFirst.FlatStyle = FlatStyle.Flat;
        this.btnFirst.Font = new Font(StringTable.bae(-1048987010), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.btnFirst.ForeColor = Color.White;
        this.btnFirst.Location = new Point(323, 6);
        this.btnFirst.Name = StringTable.bae(-1049025633);
        this.btnFirst.Size = new Size(34, 23);
        this.btnFirst.TabIndex = 1;
        this.btnFirst.Text = StringTable.bae(-1049025568);
        this.btnFirst.UseVisualStyleBackColor = false;
        this.btnFirst.Click += new EventHandler(this.First_btn_Click);
        // 
        // btnLast
        // 
        this.btnLast.Anchor = AnchorStyles.None;
        this.btnLast.BackColor = Color.FromArgb(2, 168, 243);
        this.btnLast.FlatAppearance.BorderSize = 0;
        this.btnLast.FlatStyle = FlatStyle.Flat;
        this.btnLast.Font = new Font(StringTable.bae(-1048987010), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.btnLast.ForeColor = Color.White;
        this.btnLast.Location = new Point(576, 6);
        this.btnLast.Name = StringTable.bae(-1049025541);
        this.btnLast.Size = new Size(34, 23);
        this.btnLast.TabIndex = 4;
        this.btnLast.Text = StringTable.bae(-1049025587);
        this.btnLast.UseVisualStyleBackColor = false;
        this.btnLast.Click += new EventHandler(this.Last_btn_Click);
        // 
        // btnNext
        // 
        this.btnNext.Anchor = AnchorStyles.None;
        this.btnNext.BackColor = Color.FromArgb(2, 168, 243);
        this.btnNext.FlatAppearance.BorderSize = 0;
        this.btnNext.FlatStyle = FlatStyle.Flat;
        this.btnNext.Font = new Font(StringTable.bae(-1048987010), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.btnNext.ForeColor = Color.White;
        this.btnNext.Location = new Point(536, 6);
        this.btnNext.Name = StringTable.bae(-1049025596);
        this.btnNext.Size = new Size(34, 23);
        this.btnNext.TabIndex = 2;
        this.btnNext.Text = StringTable.bae(-1049025578);
        this.btnNext.UseVisualStyleBackColor = false;
        this.btnNext.Click += new EventHandler(this.Next_btn_Click);
        // 
        // btnPrevious
        // 
        this.btnPrevious.Anchor = AnchorStyles.None;
        this.btnPrevious.BackColor = Color.FromArgb(2, 168, 243);
        this.btnPrevious.FlatAppearance.BorderSize = 0;
        this.btnPrevious.FlatStyle = FlatStyle.Flat;
        this.btnPrevious.Font = new Font(StringTable.bae(-1048987010), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.btnPrevious.ForeColor = Color.White;
        this.btnPrevious.Location = new Point(360, 6);
        this.btnPrevious.Name = StringTable.bae(-1049026514);
        this.btnPrevious.Size = new Size(34, 23);
        this.btnPrevious.TabIndex = 3;
        this.btnPrevious.Text = StringTable.bae(-1049026508);
        this.btnPrevious.UseVisualStyleBackColor = false;
        this.btnPrevious.Click += new EventHandler(this.Previous_btn_Click);
        // 
        // gridZReports
        // 
        this.gridZReports.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.gridZReports.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        this.gridZReports.BackgroundColor = Color.White;
        this.gridZReports.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.gridZReports.Location = new Point(0, 93);
        this.gridZReports.Name = StringTable.bae(-1049026548);
        this.gridZReports.Size = new Size(997, 341);
        this.gridZReports.TabIndex = 9;
        this.gridZReports.CellContentClick += new DataGridViewCellEventHandler(this.gridZReports_CellContentClick);
        // 
        // pnlActions
        // 
        this.pnlActions.BackColor = Color.FromArgb(198, 198, 198);
        this.pnlActions.Controls.Add(this.btnPrint);
        this.pnlActions.Controls.Add(this.btnResend);
        this.pnlActions.Location = new Point(0, 51);
        this.pnlActions.Name = StringTable.bae(-1048990898);
        this.pnlActions.Size = new Size(253, 36);
        this.pnlActions.TabIndex = 14;
        // 
        // btnPrint
        // 
        this.btnPrint.BackColor = Color.FromArgb(2, 168, 243);
        this.btnPrint.FlatAppearance.BorderSize = 0;
        this.btnPrint.FlatStyle = FlatStyle.Flat;
        this.btnPrint.Font = new Font(StringTable.bae(-1048987010), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.btnPrint.ForeColor = Color.White;
        this.btnPrint.Location = new Point(129, 2);
        this.btnPrint.Name = StringTable.bae(-1049026530);
        this.btnPrint.Size = new Size(116, 31);
        this.btnPrint.TabIndex = 5;
        this.btnPrint.Text = StringTable.bae(-1049026452);
        this.btnPrint.UseVisualStyleBackColor = false;
        this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
        // 
        // btnResend
        // 
        this.btnResend.BackColor = Color.FromArgb(2, 168, 243);
        this.btnResend.FlatAppearance.BorderSize = 0;
        this.btnResend.FlatStyle = FlatStyle.Flat;
        this.btnResend.Font = new Font(StringTable.bae(-1048987010), 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.btnResend.ForeColor = Color.White;
        this.btnResend.Location = new Point(5, 2);
        this.btnResend.Name = StringTable.bae(-1049026438);
        this.btnResend.Size = new Size(116, 31);
        this.btnResend.TabIndex = 2;
        this.btnResend.Text = StringTable.bae(-1049026488);
        this.btnResend.UseVisualStyleBackColor = false;
        this.btnResend.Click += new EventHandler(this.btnResend_Click);
        // 
        // zReportWorker
        // 
        this.zReportWorker.DoWork += new DoWorkEventHandler(this.zReportWorker_DoWork);
        this.zReportWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.zReportWorker_RunWorkerCompleted);
        // 
        // picLoading
        // 
        this.picLoading.BorderStyle = BorderStyle.FixedSingle;
        this.picLoading.Image = ImageResources.apj();
        this.picLoading.Location = new Point(432, 224);
        this.picLoading.Name = StringTable.bae(-1048987479);
        this.picLoading.Size = new Size(111, 84);
        this.picLoading.SizeMode = PictureBoxSizeMode.CenterImage;
        this.picLoading.TabIndex = 15;
        this.picLoading.TabStop = false;
        // 
        // resendWorker
        // 
        this.resendWorker.DoWork += new DoWorkEventHandler(this.resendWorker_DoWork);
        this.resendWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.resendWorker_RunWorkerCompleted);
        // 
        // lblNoRecords
        // 
        this.lblNoRecords.Anchor = AnchorStyles.None;
        this.lblNoRecords.AutoSize = true;
        this.lblNoRecords.Font = new Font(StringTable.bae(-1048987010), 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.lblNoRecords.Location = new Point(419, 311);
        this.lblNoRecords.Name = StringTable.bae(-1049026466);
        this.lblNoRecords.Size = new Size(135, 20);
        this.lblNoRecords.TabIndex = 11;
        this.lblNoRecords.Text = StringTable.bae(-1049026393);
        this.lblNoRecords.TextAlign = ContentAlignment.TopCenter;
        // 
        // ZReportForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(198, 198, 198);
        this.ClientSize = new Size(997, 471);
        this.Controls.Add(this.picLoading);
        this.Controls.Add(this.pnlActions);
        this.Controls.Add(this.lblTitle);
        this.Controls.Add(this.pnlPaging);
        this.Controls.Add(this.gridZReports);
        this.Controls.Add(this.lblNoRecords);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.Icon = (Icon)resources.GetObject(StringTable.bae(-1048986018));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.bae(-1049026419);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringTable.bae(-1049026412);
        this.pnlPaging.ResumeLayout(false);
        this.pnlPaging.PerformLayout();
        ((ISupportInitialize)(this.gridZReports)).EndInit();
        this.pnlActions.ResumeLayout(false);
        ((ISupportInitialize)(this.picLoading)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
