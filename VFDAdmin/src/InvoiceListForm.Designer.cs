using System.Windows.Forms;

sealed partial class InvoiceListForm {
    private System.ComponentModel.IContainer components = null;
    private DataGridView dataGridViewResult;
    private System.Windows.Forms.Button buttonlastpage;
    private System.Windows.Forms.Button buttonForward;
    private System.Windows.Forms.Button buttonFirstPage;
    private System.Windows.Forms.Button buttonBackward;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblTotalPage;
    private System.Windows.Forms.Label labelTotalLabel;
    private System.Windows.Forms.Label labelOf;
    private System.Windows.Forms.Label labelPages;
    private System.Windows.Forms.Label labelPage;
    private System.Windows.Forms.TextBox textBoxPageNumber;
    private System.Windows.Forms.Label lblResult;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Label lblCriteria;
    private System.Windows.Forms.Label lblTo;
    private System.Windows.Forms.DateTimePicker toDate;
    private System.Windows.Forms.DateTimePicker fromDate;
    private System.Windows.Forms.Panel panelSearchFilter;
    private System.Windows.Forms.Label lblFilter;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.RadioButton radioNoFilter;
    private System.Windows.Forms.RadioButton radioOfflineSales;
    private System.Windows.Forms.RadioButton radioOnlineSales;
    private System.Windows.Forms.Button searchbutton;
    private System.Windows.Forms.Button clearbutton;
    private System.Windows.Forms.Button exportDailySale;
    private System.Windows.Forms.Button exportDetailSale;
    private System.Windows.Forms.Label toLbl;
    private System.Windows.Forms.FolderBrowserDialog FolderBrowserdialog;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing){
        if (disposing && (components != null)){
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceListForm));
		this.dataGridViewResult = new System.Windows.Forms.DataGridView();
		this.buttonlastpage = new System.Windows.Forms.Button();
		this.buttonForward = new System.Windows.Forms.Button();
		this.buttonFirstPage = new System.Windows.Forms.Button();
		this.buttonBackward = new System.Windows.Forms.Button();
		this.panel1 = new System.Windows.Forms.Panel();
		this.labelPage = new System.Windows.Forms.Label();
		this.lblTotalPage = new System.Windows.Forms.Label();
		this.labelOf = new System.Windows.Forms.Label();
		this.labelTotalLabel = new System.Windows.Forms.Label();
		this.labelPages = new System.Windows.Forms.Label();
		this.textBoxPageNumber = new System.Windows.Forms.TextBox();
		this.lblResult = new System.Windows.Forms.Label();
		this.panel2 = new System.Windows.Forms.Panel();
		this.panel3 = new System.Windows.Forms.Panel();
		this.searchbutton = new System.Windows.Forms.Button();
		this.clearbutton = new System.Windows.Forms.Button();
		this.exportDailySale = new System.Windows.Forms.Button();
		this.exportDetailSale = new System.Windows.Forms.Button();
		this.toLbl = new System.Windows.Forms.Label();
		this.radioNoFilter = new System.Windows.Forms.RadioButton();
		this.radioOfflineSales = new System.Windows.Forms.RadioButton();
		this.radioOnlineSales = new System.Windows.Forms.RadioButton();
		this.lblFilter = new System.Windows.Forms.Label();
		this.panelSearchFilter = new System.Windows.Forms.Panel();
		this.toDate = new System.Windows.Forms.DateTimePicker();
		this.lblTo = new System.Windows.Forms.Label();
		this.fromDate = new System.Windows.Forms.DateTimePicker();
		this.lblCriteria = new System.Windows.Forms.Label();
		this.FolderBrowserdialog = new System.Windows.Forms.FolderBrowserDialog();
		((System.ComponentModel.ISupportInitialize)(this.dataGridViewResult)).BeginInit();
		this.panel1.SuspendLayout();
		this.panel2.SuspendLayout();
		this.panel3.SuspendLayout();
		this.panelSearchFilter.SuspendLayout();
		this.SuspendLayout();
		// 
		// dataGridViewResult
		// 
		this.dataGridViewResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.dataGridViewResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
		this.dataGridViewResult.BackgroundColor = System.Drawing.Color.White;
		this.dataGridViewResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.dataGridViewResult.Location = new System.Drawing.Point(0, 160);
		this.dataGridViewResult.Name = "dataGridViewResult";
		this.dataGridViewResult.ReadOnly = true;
		this.dataGridViewResult.Size = new System.Drawing.Size(1068, 304);
		this.dataGridViewResult.TabIndex = 0;
		this.dataGridViewResult.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSearchResult_CellContentClick);
		this.dataGridViewResult.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewResult_CellFormatting);
		this.dataGridViewResult.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewResult_ColumnHeaderMouseClick);
		this.dataGridViewResult.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewResult_RowsAdded);
		// 
		// buttonlastpage
		// 
		this.buttonlastpage.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.buttonlastpage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
		this.buttonlastpage.FlatAppearance.BorderSize = 0;
		this.buttonlastpage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.buttonlastpage.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonlastpage.ForeColor = System.Drawing.Color.White;
		this.buttonlastpage.Location = new System.Drawing.Point(612, 6);
		this.buttonlastpage.Name = "buttonlastpage";
		this.buttonlastpage.Size = new System.Drawing.Size(34, 23);
		this.buttonlastpage.TabIndex = 4;
		this.buttonlastpage.Text = ">>";
		this.buttonlastpage.UseVisualStyleBackColor = false;
		this.buttonlastpage.Click += new System.EventHandler(this.buttonlastpage_Click);
		this.buttonlastpage.MouseEnter += new System.EventHandler(this.buttonlastpage_MouseEnter);
		this.buttonlastpage.MouseLeave += new System.EventHandler(this.buttonlastpage_MouseLeave);
		// 
		// buttonForward
		// 
		this.buttonForward.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.buttonForward.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
		this.buttonForward.FlatAppearance.BorderSize = 0;
		this.buttonForward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.buttonForward.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonForward.ForeColor = System.Drawing.Color.White;
		this.buttonForward.Location = new System.Drawing.Point(572, 6);
		this.buttonForward.Name = "buttonForward";
		this.buttonForward.Size = new System.Drawing.Size(34, 23);
		this.buttonForward.TabIndex = 2;
		this.buttonForward.Text = ">";
		this.buttonForward.UseVisualStyleBackColor = false;
		this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
		this.buttonForward.MouseEnter += new System.EventHandler(this.buttonForward_MouseEnter);
		this.buttonForward.MouseLeave += new System.EventHandler(this.buttonForward_MouseLeave);
		// 
		// buttonFirstPage
		// 
		this.buttonFirstPage.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.buttonFirstPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
		this.buttonFirstPage.FlatAppearance.BorderSize = 0;
		this.buttonFirstPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.buttonFirstPage.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonFirstPage.ForeColor = System.Drawing.Color.White;
		this.buttonFirstPage.Location = new System.Drawing.Point(359, 6);
		this.buttonFirstPage.Name = "buttonFirstPage";
		this.buttonFirstPage.Size = new System.Drawing.Size(34, 23);
		this.buttonFirstPage.TabIndex = 1;
		this.buttonFirstPage.Text = "<<";
		this.buttonFirstPage.UseVisualStyleBackColor = false;
		this.buttonFirstPage.Click += new System.EventHandler(this.buttonfirstpage_Click);
		this.buttonFirstPage.MouseEnter += new System.EventHandler(this.buttonfirstpage_MouseEnter);
		this.buttonFirstPage.MouseLeave += new System.EventHandler(this.buttonfirstpage_MouseLeave);
		// 
		// buttonBackward
		// 
		this.buttonBackward.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.buttonBackward.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
		this.buttonBackward.FlatAppearance.BorderSize = 0;
		this.buttonBackward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.buttonBackward.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.buttonBackward.ForeColor = System.Drawing.Color.White;
		this.buttonBackward.Location = new System.Drawing.Point(396, 6);
		this.buttonBackward.Name = "buttonBackward";
		this.buttonBackward.Size = new System.Drawing.Size(34, 23);
		this.buttonBackward.TabIndex = 3;
		this.buttonBackward.Text = "<";
		this.buttonBackward.UseVisualStyleBackColor = false;
		this.buttonBackward.Click += new System.EventHandler(this.buttonBackward_Click);
		this.buttonBackward.MouseEnter += new System.EventHandler(this.buttonBackward_MouseEnter);
		this.buttonBackward.MouseLeave += new System.EventHandler(this.buttonBackward_MouseLeave);
		// 
		// panel1
		// 
        this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
		this.panel1.Controls.Add(this.labelPage);
		this.panel1.Controls.Add(this.lblTotalPage);
		this.panel1.Controls.Add(this.labelOf);
		this.panel1.Controls.Add(this.labelTotalLabel);
		this.panel1.Controls.Add(this.labelPages);
		this.panel1.Controls.Add(this.textBoxPageNumber);
		this.panel1.Controls.Add(this.buttonFirstPage);
		this.panel1.Controls.Add(this.buttonlastpage);
		this.panel1.Controls.Add(this.buttonForward);
		this.panel1.Controls.Add(this.buttonBackward);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel1.Location = new System.Drawing.Point(0, 462);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(1068, 37);
		this.panel1.TabIndex = 5;
		// 
		// labelPage
		// 
		this.labelPage.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.labelPage.AutoSize = true;
		this.labelPage.Location = new System.Drawing.Point(720, 12);
		this.labelPage.Name = "labelPage";
		this.labelPage.Size = new System.Drawing.Size(13, 13);
		this.labelPage.TabIndex = 10;
		this.labelPage.Text = "0";
		// 
		// lblTotalPage
		// 
		this.lblTotalPage.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.lblTotalPage.AutoSize = true;
		this.lblTotalPage.Location = new System.Drawing.Point(650, 12);
		this.lblTotalPage.Name = "lblTotalPage";
		this.lblTotalPage.Size = new System.Drawing.Size(72, 13);
		this.lblTotalPage.TabIndex = 9;
		this.lblTotalPage.Text = "Total Pages: ";
		// 
		// labelOf
		// 
		this.labelOf.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.labelOf.AutoSize = true;
		this.labelOf.Location = new System.Drawing.Point(551, 12);
		this.labelOf.Name = "labelOf";
		this.labelOf.Size = new System.Drawing.Size(13, 13);
		this.labelOf.TabIndex = 8;
		this.labelOf.Text = "0";
		// 
		// labelTotalLabel
		// 
		this.labelTotalLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.labelTotalLabel.AutoSize = true;
		this.labelTotalLabel.Location = new System.Drawing.Point(534, 12);
		this.labelTotalLabel.Name = "labelTotalLabel";
		this.labelTotalLabel.Size = new System.Drawing.Size(16, 13);
		this.labelTotalLabel.TabIndex = 7;
		this.labelTotalLabel.Text = "of";
		// 
		// labelPages
		// 
		this.labelPages.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.labelPages.AutoSize = true;
		this.labelPages.Location = new System.Drawing.Point(432, 11);
		this.labelPages.Name = "lblPage";
		this.labelPages.Size = new System.Drawing.Size(32, 13);
		this.labelPages.TabIndex = 6;
		this.labelPages.Text = "Page";
		// 
		// textBoxPageNumber
		// 
		this.textBoxPageNumber.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.textBoxPageNumber.Location = new System.Drawing.Point(468, 8);
		this.textBoxPageNumber.Name = "textBoxPageNumber";
		this.textBoxPageNumber.Size = new System.Drawing.Size(62, 20);
		this.textBoxPageNumber.TabIndex = 5;
		this.textBoxPageNumber.TextChanged += new System.EventHandler(this.textBoxPageNumber_TextChanged);
		// 
		// lblResult
		// 
		this.lblResult.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.lblResult.AutoSize = true;
		this.lblResult.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblResult.Location = new System.Drawing.Point(459, 302);
		this.lblResult.Name = "lblResult";
		this.lblResult.Size = new System.Drawing.Size(135, 20);
		this.lblResult.TabIndex = 6;
		this.lblResult.Text = "No Records Found";
		this.lblResult.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		// 
		// panel2
		// 
		this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
		this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.panel2.Controls.Add(this.fromDate);
		this.panel2.Controls.Add(this.panel3);
		this.panel2.Controls.Add(this.toLbl);
		this.panel2.Controls.Add(this.toDate);
		this.panel2.Controls.Add(this.lblTo);
		this.panel2.Controls.Add(this.panelSearchFilter);
		this.panel2.Controls.Add(this.lblFilter);
		this.panel2.Location = new System.Drawing.Point(-1, 48);
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(1074, 113);
		this.panel2.TabIndex = 7;
		// 
		// panel3
		// 
		this.panel3.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
		this.panel3.Controls.Add(this.clearbutton);
		this.panel3.Controls.Add(this.exportDetailSale);
		this.panel3.Controls.Add(this.exportDailySale);
		this.panel3.Controls.Add(this.searchbutton);
		this.panel3.Location = new System.Drawing.Point(229, 70);
		this.panel3.Name = "panel3";
		this.panel3.Size = new System.Drawing.Size(533, 36);
		this.panel3.TabIndex = 3;
		// 
		// searchbutton
		// 
		this.searchbutton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
		this.searchbutton.FlatAppearance.BorderSize = 0;
		this.searchbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.searchbutton.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.searchbutton.ForeColor = System.Drawing.Color.White;
		this.searchbutton.Location = new System.Drawing.Point(8, 2);
		this.searchbutton.Name = "searchbutton";
		this.searchbutton.Size = new System.Drawing.Size(116, 31);
		this.searchbutton.TabIndex = 2;
		this.searchbutton.Text = "Search";
		this.searchbutton.UseVisualStyleBackColor = false;
		this.searchbutton.Click += new System.EventHandler(this.searchbutton_Click);
		this.searchbutton.MouseEnter += new System.EventHandler(this.searchbutton_MouseEnter);
		this.searchbutton.MouseLeave += new System.EventHandler(this.searchbutton_MouseLeave);
		// 
		// clearbutton
		// 
		this.clearbutton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
		this.clearbutton.FlatAppearance.BorderSize = 0;
		this.clearbutton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.clearbutton.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.clearbutton.ForeColor = System.Drawing.Color.White;
		this.clearbutton.Location = new System.Drawing.Point(142, 2);
		this.clearbutton.Name = "clearbutton";
		this.clearbutton.Size = new System.Drawing.Size(116, 31);
		this.clearbutton.TabIndex = 5;
		this.clearbutton.Text = "Clear Search";
		this.clearbutton.UseVisualStyleBackColor = false;
		this.clearbutton.Click += new System.EventHandler(this.clearbutton_Click);
		this.clearbutton.MouseEnter += new System.EventHandler(this.clearbutton_MouseEnter);
		this.clearbutton.MouseLeave += new System.EventHandler(this.clearbutton_MouseLeave);
		// 
		//exportDailySale
		// 
		this.exportDailySale.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
		this.exportDailySale.FlatAppearance.BorderSize = 0;
		this.exportDailySale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.exportDailySale.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.exportDailySale.ForeColor = System.Drawing.Color.White;
		this.exportDailySale.Location = new System.Drawing.Point(274, 2);
		this.exportDailySale.Name = "exportDailySale";
		this.exportDailySale.Size = new System.Drawing.Size(116, 31);
		this.exportDailySale.TabIndex = 4;
		this.exportDailySale.Text = "Export Daily Sale";
		this.exportDailySale.UseVisualStyleBackColor = false;
		this.exportDailySale.Click += new System.EventHandler(this.exportDailySale_Click);
		this.exportDailySale.MouseEnter += new System.EventHandler(this.exportDailySale_MouseEnter);
		this.exportDailySale.MouseLeave += new System.EventHandler(this.exportDailySale_MouseLeave);          
		// 
		// exportDetailSale
		// 
		this.exportDetailSale.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(168)))), ((int)(((byte)(243)))));
		this.exportDetailSale.FlatAppearance.BorderSize = 0;
		this.exportDetailSale.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.exportDetailSale.Font = new System.Drawing.Font("微软雅黑", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.exportDetailSale.ForeColor = System.Drawing.Color.White;
		this.exportDetailSale.Location = new System.Drawing.Point(408, 2);
		this.exportDetailSale.Name = "exportDetailSale";
		this.exportDetailSale.Size = new System.Drawing.Size(116, 31);
		this.exportDetailSale.TabIndex = 4;
		this.exportDetailSale.Text = "Export Invoice Sale";
		this.exportDetailSale.UseVisualStyleBackColor = false;
		this.exportDetailSale.Click += new System.EventHandler(this.exportDetailSale_Click);
		this.exportDetailSale.MouseEnter += new System.EventHandler(this.exportDetailSale_MouseEnter);
		this.exportDetailSale.MouseLeave += new System.EventHandler(this.exportDetailSale_MouseLeave);
		// 
		// toLbl
		// 
		this.toLbl.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.toLbl.Location = new System.Drawing.Point(149, -1);
		this.toLbl.Name = "toLbl";
		this.toLbl.Size = new System.Drawing.Size(78, 27);
		this.toLbl.TabIndex = 0;
		this.toLbl.Text = "To:";
        this.toLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// lblTo
		// 
		this.lblTo.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.lblTo.AutoSize = true;
		this.lblTo.Location = new System.Drawing.Point(545, 7);
		this.lblTo.Name = "lblTo";
		this.lblTo.Size = new System.Drawing.Size(52, 13);
		this.lblTo.TabIndex = 0;
		this.lblTo.Text = "To Date:";
		this.lblTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// toDate
		// 
		this.toDate.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.toDate.Checked = false;
		this.toDate.Location = new System.Drawing.Point(613, 3);
		this.toDate.Name = "toDate";
		this.toDate.ShowCheckBox = true;
		this.toDate.Size = new System.Drawing.Size(282, 20);
		this.toDate.TabIndex = 1;
		// 
		// fromDate
		// 
		this.fromDate.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.fromDate.Checked = false;
		this.fromDate.Location = new System.Drawing.Point(229, 3);
		this.fromDate.Name = "fromDate";
		this.fromDate.ShowCheckBox = true;
		this.fromDate.Size = new System.Drawing.Size(282, 20);
		this.fromDate.TabIndex = 1;
		// 
		// panelSearchFilter
		// 
		this.panelSearchFilter.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.panelSearchFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
		this.panelSearchFilter.Controls.Add(this.radioOnlineSales);
		this.panelSearchFilter.Controls.Add(this.radioOfflineSales);
		this.panelSearchFilter.Controls.Add(this.radioNoFilter);
		this.panelSearchFilter.Location = new System.Drawing.Point(458, 32);
		this.panelSearchFilter.Name = "panelSearchFilter";
		this.panelSearchFilter.Size = new System.Drawing.Size(231, 27);
		this.panelSearchFilter.TabIndex = 5;
		// 
		// lblFilter
		// 
		this.lblFilter.Anchor = System.Windows.Forms.AnchorStyles.None;
		this.lblFilter.AutoSize = true;
		this.lblFilter.Location = new System.Drawing.Point(382, 39);
		this.lblFilter.Name = "lblFilter";
		this.lblFilter.Size = new System.Drawing.Size(72, 13);
		this.lblFilter.TabIndex = 4;
		this.lblFilter.Text = "Filters:";
		this.lblFilter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// radioOnlineSales
		// 
		this.radioOnlineSales.AutoSize = true;
		this.radioOnlineSales.Location = new System.Drawing.Point(53, 3);
		this.radioOnlineSales.Name = "radioOnlineSales";
		this.radioOnlineSales.Size = new System.Drawing.Size(84, 17);
		this.radioOnlineSales.TabIndex = 2;
		this.radioOnlineSales.Text = "Online Sales";
		this.radioOnlineSales.UseVisualStyleBackColor = true;
		// 
		// radioOfflineSales
		// 
		this.radioOfflineSales.AutoSize = true;
		this.radioOfflineSales.Location = new System.Drawing.Point(137, 3);
		this.radioOfflineSales.Name = "radioOfflineSales";
		this.radioOfflineSales.Size = new System.Drawing.Size(83, 17);
		this.radioOfflineSales.TabIndex = 1;
		this.radioOfflineSales.Text = "Offline Sales";
		this.radioOfflineSales.UseVisualStyleBackColor = true;
		// 
		// radioNoFilter
		// 
		this.radioNoFilter.AutoSize = true;
		this.radioNoFilter.Checked = true;
		this.radioNoFilter.Location = new System.Drawing.Point(8, 3);
		this.radioNoFilter.Name = "radioNoFilter";
		this.radioNoFilter.Size = new System.Drawing.Size(44, 17);
		this.radioNoFilter.TabIndex = 0;
		this.radioNoFilter.TabStop = true;
		this.radioNoFilter.Text = "All";
		this.radioNoFilter.UseVisualStyleBackColor = true;
		// 
		// lblCriteria
		// 
		this.lblCriteria.BackColor = System.Drawing.Color.Black;
		this.lblCriteria.Dock = System.Windows.Forms.DockStyle.Top;
		this.lblCriteria.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.lblCriteria.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblCriteria.ForeColor = System.Drawing.Color.White;
		this.lblCriteria.Location = new System.Drawing.Point(0, 0);
		this.lblCriteria.Name = "lblCriteria";
		this.lblCriteria.Size = new System.Drawing.Size(1068, 48);
		this.lblCriteria.TabIndex = 8;
		this.lblCriteria.Text = "Search Criteria";
		this.lblCriteria.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// InvoiceListForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.White;
		this.ClientSize = new System.Drawing.Size(1068, 499);
		this.Controls.Add(this.lblCriteria);
		this.Controls.Add(this.panel2);
		this.Controls.Add(this.lblResult);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.dataGridViewResult);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.Name = "InvoiceListForm";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "VFD Print Out";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InvoiceListForm_FormClosing);
		((System.ComponentModel.ISupportInitialize)(this.dataGridViewResult)).EndInit();
		this.panel1.ResumeLayout(false);
		this.panel1.PerformLayout();
		this.panel2.ResumeLayout(false);
		this.panel2.PerformLayout();
		this.panel3.ResumeLayout(false);
		this.panelSearchFilter.ResumeLayout(false);
		this.panelSearchFilter.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
	#endregion
}
