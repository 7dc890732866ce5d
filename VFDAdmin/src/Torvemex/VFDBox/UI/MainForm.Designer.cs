namespace Torvemex.VFDBox.UI
{
    sealed partial class MainForm
    {
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new global::System.Windows.Forms.DataGridViewCellStyle();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(global::Torvemex.VFDBox.UI.MainForm));
            this.contextMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextItemFirst = new global::System.Windows.Forms.ToolStripMenuItem();
            this.contextItemSecond = new global::System.Windows.Forms.ToolStripMenuItem();
            this.gridContextMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridItemFirst = new global::System.Windows.Forms.ToolStripMenuItem();
            this.gridItemSecond = new global::System.Windows.Forms.ToolStripMenuItem();
            this.topPanel = new global::System.Windows.Forms.Panel();
            this.btnApplyFix = new global::System.Windows.Forms.Button();
            this.btnRunCheck = new global::System.Windows.Forms.Button();
            this.btnAddRule = new global::System.Windows.Forms.Button();
            this.btnDeleteRule = new global::System.Windows.Forms.Button();
            this.btnOpenModel = new global::System.Windows.Forms.Button();
            this.btnSaveModel = new global::System.Windows.Forms.Button();
            this.btnCloseModel = new global::System.Windows.Forms.Button();
            this.btnNewModel = new global::System.Windows.Forms.Button();
            this.generalTab = new global::Torvemex.VFDBox.Common.Multilang.BaseTabPage();
            this.generalLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.generalLabel1 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.generalLabel2 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.generalLabel3 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.generalLabel4 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.generalComboBox = new global::Torvemex.VFDBox.Common.Multilang.BaseComboBox();
            this.generalButton = new global::Torvemex.VFDBox.Common.Multilang.BaseButton();
            this.generalCheckBox1 = new global::Torvemex.VFDBox.Common.Multilang.BaseCheckBox();
            this.generalCheckBox2 = new global::Torvemex.VFDBox.Common.Multilang.BaseCheckBox();
            this.generalCheckBox3 = new global::Torvemex.VFDBox.Common.Multilang.BaseCheckBox();
            this.generalCheckBox4 = new global::Torvemex.VFDBox.Common.Multilang.BaseCheckBox();
            this.generalMaskedBox = new global::Torvemex.VFDBox.Common.Multilang.BaseMaskedBox();
            this.gridTab = new global::Torvemex.VFDBox.Common.Multilang.BaseTabPage();
            this.gridLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.gridView = new global::Torvemex.VFDBox.Common.Multilang.BaseDataGridView();
            this.gridTextColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridTextColumn2 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.footerLabel3 = new global::System.Windows.Forms.Label();
            this.footerLabel4 = new global::System.Windows.Forms.Label();
            this.detailTab = new global::Torvemex.VFDBox.Common.Multilang.BaseTabPage();
            this.detailLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.footerPanel3 = new global::System.Windows.Forms.Panel();
            this.optionsGroup3 = new global::System.Windows.Forms.GroupBox();
            this.optionsRadio6 = new global::System.Windows.Forms.RadioButton();
            this.optionsRadio7 = new global::System.Windows.Forms.RadioButton();
            this.detailLabel3 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.detailNumeric1 = new global::System.Windows.Forms.NumericUpDown();
            this.detailLabel1 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.footerBaseLabel1 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.detailLabel2 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.cboSearchScope = new global::Torvemex.VFDBox.Common.Multilang.BaseComboBox();
            this.detailNumeric3 = new global::System.Windows.Forms.NumericUpDown();
            this.cboSearchTarget = new global::Torvemex.VFDBox.Common.Multilang.BaseComboBox();
            this.detailLabel5 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.detailNumeric2 = new global::System.Windows.Forms.NumericUpDown();
            this.detailLabel4 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.footerPanel4 = new global::System.Windows.Forms.Panel();
            this.exportTextBox24 = new global::System.Windows.Forms.TextBox();
            this.exportBaseLabel3 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.exportBaseLabel1 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.exportTextBox1 = new global::System.Windows.Forms.TextBox();
            this.exportBaseLabel2 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.exportTextBox2 = new global::System.Windows.Forms.TextBox();
            this.footerBaseLabel2 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.detailLabel6 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.cboRuleScope = new global::Torvemex.VFDBox.Common.Multilang.BaseComboBox();
            this.detailNumeric6 = new global::System.Windows.Forms.NumericUpDown();
            this.cboRuleTarget = new global::Torvemex.VFDBox.Common.Multilang.BaseComboBox();
            this.detailNumeric5 = new global::System.Windows.Forms.NumericUpDown();
            this.detailLabel7 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.detailLabel10 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.detailLabel8 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.detailNumeric4 = new global::System.Windows.Forms.NumericUpDown();
            this.detailLabel9 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.detailPanel1 = new global::System.Windows.Forms.Panel();
            this.detailLabel12 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.detailNumeric7 = new global::System.Windows.Forms.NumericUpDown();
            this.detailPanel2 = new global::System.Windows.Forms.Panel();
            this.detailGroup = new global::System.Windows.Forms.GroupBox();
            this.detailRadio1 = new global::System.Windows.Forms.RadioButton();
            this.detailTextBox1 = new global::System.Windows.Forms.TextBox();
            this.detailRadio2 = new global::System.Windows.Forms.RadioButton();
            this.detailLabel11 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.detailTitleLabel = new global::System.Windows.Forms.Label();
            this.detailPanel3 = new global::System.Windows.Forms.Panel();
            this.detailTextBox2 = new global::System.Windows.Forms.TextBox();
            this.detailLabel13 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.listTab = new global::System.Windows.Forms.TabPage();
            this.listView = new global::System.Windows.Forms.DataGridView();
            this.historyTab = new global::Torvemex.VFDBox.Common.Multilang.BaseTabPage();
            this.gridPanelLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.footerPanel2 = new global::System.Windows.Forms.Panel();
            this.exportGroup6 = new global::System.Windows.Forms.GroupBox();
            this.exportRadio9 = new global::System.Windows.Forms.RadioButton();
            this.exportRadio10 = new global::System.Windows.Forms.RadioButton();
            this.footerLabel2 = new global::System.Windows.Forms.Label();
            this.historyLabel1 = new global::System.Windows.Forms.Label();
            this.descriptionBox = new global::Torvemex.VFDBox.Common.Multilang.BaseTextBox();
            this.historyComboBox1 = new global::System.Windows.Forms.ComboBox();
            this.historyLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.historyTextBox1 = new global::Torvemex.VFDBox.Common.Multilang.BaseTextBox();
            this.historyTextBox2 = new global::Torvemex.VFDBox.Common.Multilang.BaseTextBox();
            this.codeBox = new global::Torvemex.VFDBox.Common.Multilang.BaseTextBox();
            this.historyComboBox2 = new global::Torvemex.VFDBox.Common.Multilang.BaseComboBox();
            this.historyLabel2 = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.historyButton1 = new global::Torvemex.VFDBox.Common.Multilang.BaseButton();
            this.flagCheckBox = new global::Torvemex.VFDBox.Common.Multilang.BaseCheckBox();
            this.mainTabs = new global::System.Windows.Forms.TabControl();
            this.settingsTab = new global::System.Windows.Forms.TabPage();
            this.settingsLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.settingsLabel5 = new global::System.Windows.Forms.Label();
            this.settingsLabel1 = new global::System.Windows.Forms.Label();
            this.settingsGroup1 = new global::System.Windows.Forms.GroupBox();
            this.exportTextBox3 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox4 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox5 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox6 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox7 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox8 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox9 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox10 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox11 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox12 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox13 = new global::System.Windows.Forms.TextBox();
            this.exportLabel8 = new global::System.Windows.Forms.Label();
            this.exportLabel9 = new global::System.Windows.Forms.Label();
            this.exportLabel10 = new global::System.Windows.Forms.Label();
            this.exportLabel11 = new global::System.Windows.Forms.Label();
            this.exportTextBox14 = new global::System.Windows.Forms.TextBox();
            this.exportLabel12 = new global::System.Windows.Forms.Label();
            this.exportTextBox15 = new global::System.Windows.Forms.TextBox();
            this.exportLabel13 = new global::System.Windows.Forms.Label();
            this.exportTextBox16 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox17 = new global::System.Windows.Forms.TextBox();
            this.exportLabel14 = new global::System.Windows.Forms.Label();
            this.exportTextBox18 = new global::System.Windows.Forms.TextBox();
            this.exportLabel15 = new global::System.Windows.Forms.Label();
            this.exportTextBox19 = new global::System.Windows.Forms.TextBox();
            this.exportLabel16 = new global::System.Windows.Forms.Label();
            this.exportTextBox20 = new global::System.Windows.Forms.TextBox();
            this.exportLabel17 = new global::System.Windows.Forms.Label();
            this.exportTextBox21 = new global::System.Windows.Forms.TextBox();
            this.exportLabel18 = new global::System.Windows.Forms.Label();
            this.exportTextBox22 = new global::System.Windows.Forms.TextBox();
            this.exportGroup4 = new global::System.Windows.Forms.GroupBox();
            this.settingsTextBox3 = new global::System.Windows.Forms.TextBox();
            this.settingsLabel4 = new global::System.Windows.Forms.Label();
            this.settingsLabel3 = new global::System.Windows.Forms.Label();
            this.settingsTextBox2 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox23 = new global::System.Windows.Forms.TextBox();
            this.settingsTextBox1 = new global::System.Windows.Forms.TextBox();
            this.settingsLabel2 = new global::System.Windows.Forms.Label();
            this.rulesTab = new global::System.Windows.Forms.TabPage();
            this.rulesLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.rulesGroup = new global::System.Windows.Forms.GroupBox();
            this.exportTextBox26 = new global::System.Windows.Forms.TextBox();
            this.exportTextBox25 = new global::System.Windows.Forms.TextBox();
            this.exportLabel20 = new global::System.Windows.Forms.Label();
            this.rulesTextBox9 = new global::System.Windows.Forms.TextBox();
            this.exportLabel19 = new global::System.Windows.Forms.Label();
            this.rulesLabel11 = new global::System.Windows.Forms.Label();
            this.rulesTextBox2 = new global::System.Windows.Forms.TextBox();
            this.rulesLabel4 = new global::System.Windows.Forms.Label();
            this.rulesTextBox3 = new global::System.Windows.Forms.TextBox();
            this.rulesLabel5 = new global::System.Windows.Forms.Label();
            this.rulesTextBox4 = new global::System.Windows.Forms.TextBox();
            this.rulesLabel6 = new global::System.Windows.Forms.Label();
            this.rulesTextBox5 = new global::System.Windows.Forms.TextBox();
            this.rulesLabel7 = new global::System.Windows.Forms.Label();
            this.rulesTextBox6 = new global::System.Windows.Forms.TextBox();
            this.rulesLabel8 = new global::System.Windows.Forms.Label();
            this.rulesTextBox7 = new global::System.Windows.Forms.TextBox();
            this.rulesLabel9 = new global::System.Windows.Forms.Label();
            this.rulesTextBox8 = new global::System.Windows.Forms.TextBox();
            this.rulesLabel10 = new global::System.Windows.Forms.Label();
            this.rulesTextBox1 = new global::System.Windows.Forms.TextBox();
            this.rulesLabel1 = new global::System.Windows.Forms.Label();
            this.rulesLabel2 = new global::System.Windows.Forms.Label();
            this.rulesLabel3 = new global::System.Windows.Forms.Label();
            this.optionsTab = new global::System.Windows.Forms.TabPage();
            this.optionsLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.optionsGroup1 = new global::System.Windows.Forms.GroupBox();
            this.optionsGroup2 = new global::System.Windows.Forms.GroupBox();
            this.optionsBaseLabel = new global::Torvemex.VFDBox.Common.Multilang.BaseLabel();
            this.optionsBaseComboBox = new global::Torvemex.VFDBox.Common.Multilang.BaseComboBox();
            this.optionsRadio3 = new global::System.Windows.Forms.RadioButton();
            this.optionsRadio2 = new global::System.Windows.Forms.RadioButton();
            this.optionsLabel2 = new global::System.Windows.Forms.Label();
            this.optionsPanel = new global::System.Windows.Forms.Panel();
            this.optionsComboBox1 = new global::System.Windows.Forms.ComboBox();
            this.optionsComboBox2 = new global::System.Windows.Forms.ComboBox();
            this.optionsLabel4 = new global::System.Windows.Forms.Label();
            this.optionsTextBox2 = new global::System.Windows.Forms.TextBox();
            this.optionsLabel5 = new global::System.Windows.Forms.Label();
            this.optionsLabel6 = new global::System.Windows.Forms.Label();
            this.optionsComboBox3 = new global::System.Windows.Forms.ComboBox();
            this.optionsLabel7 = new global::System.Windows.Forms.Label();
            this.optionsLabel8 = new global::System.Windows.Forms.Label();
            this.optionsComboBox4 = new global::System.Windows.Forms.ComboBox();
            this.optionsLabel3 = new global::System.Windows.Forms.Label();
            this.optionsRadio1 = new global::System.Windows.Forms.RadioButton();
            this.optionsTextBox1 = new global::System.Windows.Forms.TextBox();
            this.optionsRadio5 = new global::System.Windows.Forms.RadioButton();
            this.optionsLabel9 = new global::System.Windows.Forms.Label();
            this.optionsRadio4 = new global::System.Windows.Forms.RadioButton();
            this.optionsLabel1 = new global::System.Windows.Forms.Label();
            this.exportTab = new global::System.Windows.Forms.TabPage();
            this.exportLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.exportGroup1 = new global::System.Windows.Forms.GroupBox();
            this.exportGroup5 = new global::System.Windows.Forms.GroupBox();
            this.exportRadio7 = new global::System.Windows.Forms.RadioButton();
            this.exportRadio8 = new global::System.Windows.Forms.RadioButton();
            this.exportGroup2 = new global::System.Windows.Forms.GroupBox();
            this.exportRadio1 = new global::System.Windows.Forms.RadioButton();
            this.exportLabel1 = new global::System.Windows.Forms.Label();
            this.exportRadio2 = new global::System.Windows.Forms.RadioButton();
            this.exportLabel2 = new global::System.Windows.Forms.Label();
            this.exportGroup3 = new global::System.Windows.Forms.GroupBox();
            this.exportRadio6 = new global::System.Windows.Forms.RadioButton();
            this.exportLabel7 = new global::System.Windows.Forms.Label();
            this.exportRadio3 = new global::System.Windows.Forms.RadioButton();
            this.exportLabel3 = new global::System.Windows.Forms.Label();
            this.exportRadio4 = new global::System.Windows.Forms.RadioButton();
            this.exportLabel4 = new global::System.Windows.Forms.Label();
            this.exportRadio5 = new global::System.Windows.Forms.RadioButton();
            this.exportLabel5 = new global::System.Windows.Forms.Label();
            this.exportLabel6 = new global::System.Windows.Forms.Label();
            this.printTab = new global::System.Windows.Forms.TabPage();
            this.printLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.printGroup1 = new global::System.Windows.Forms.GroupBox();
            this.printGroup2 = new global::System.Windows.Forms.GroupBox();
            this.printCheckBox4 = new global::System.Windows.Forms.CheckBox();
            this.printTextBox3 = new global::System.Windows.Forms.TextBox();
            this.printLabel7 = new global::System.Windows.Forms.Label();
            this.printCheckBox5 = new global::System.Windows.Forms.CheckBox();
            this.printTextBox4 = new global::System.Windows.Forms.TextBox();
            this.printLabel8 = new global::System.Windows.Forms.Label();
            this.printCheckBox6 = new global::System.Windows.Forms.CheckBox();
            this.printTextBox5 = new global::System.Windows.Forms.TextBox();
            this.printLabel9 = new global::System.Windows.Forms.Label();
            this.printLabel1 = new global::System.Windows.Forms.Label();
            this.printLabel2 = new global::System.Windows.Forms.Label();
            this.printCheckBox1 = new global::System.Windows.Forms.CheckBox();
            this.printCheckBox2 = new global::System.Windows.Forms.CheckBox();
            this.printTextBox1 = new global::System.Windows.Forms.TextBox();
            this.printLabel3 = new global::System.Windows.Forms.Label();
            this.printTextBox2 = new global::System.Windows.Forms.TextBox();
            this.printLabel4 = new global::System.Windows.Forms.Label();
            this.printCheckBox3 = new global::System.Windows.Forms.CheckBox();
            this.printLabel5 = new global::System.Windows.Forms.Label();
            this.printLabel6 = new global::System.Windows.Forms.Label();
            this.headerLabel = new global::System.Windows.Forms.Label();
            this.editorLayout = new global::System.Windows.Forms.TableLayoutPanel();
            this.titleLabel = new global::System.Windows.Forms.Label();
            this.editPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.footerLabel5 = new global::System.Windows.Forms.Label();
            this.ruleComboBox = new global::System.Windows.Forms.ComboBox();
            this.footerTextBox1 = new global::System.Windows.Forms.TextBox();
            this.footerTextBox2 = new global::System.Windows.Forms.TextBox();
            this.rulesLabel12 = new global::System.Windows.Forms.Label();
            this.paymentTextBox1 = new global::System.Windows.Forms.TextBox();
            this.rulesLabel13 = new global::System.Windows.Forms.Label();
            this.rulesLabel14 = new global::System.Windows.Forms.Label();
            this.paymentTextBox2 = new global::System.Windows.Forms.TextBox();
            this.paymentTextBox3 = new global::System.Windows.Forms.TextBox();
            this.footerLabel6 = new global::System.Windows.Forms.Label();
            this.anchorCombo = new global::System.Windows.Forms.ComboBox();
            this.footerLabel7 = new global::System.Windows.Forms.Label();
            this.footerLabel8 = new global::System.Windows.Forms.Label();
            this.rulesLabel15 = new global::System.Windows.Forms.Label();
            this.editorPanel = new global::System.Windows.Forms.Panel();
            this.btnClearHighlight = new global::System.Windows.Forms.Button();
            this.btnHighlight = new global::System.Windows.Forms.Button();
            this.customGridView = new global::Torvemex.VFDBox.UI.CustomDataGridView();
            this.contextMenu.SuspendLayout();
            this.gridContextMenu.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.generalLayout.SuspendLayout();
            this.gridTab.SuspendLayout();
            this.gridLayout.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.detailTab.SuspendLayout();
            this.detailLayout.SuspendLayout();
            this.footerPanel3.SuspendLayout();
            this.optionsGroup3.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric3)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric2)).BeginInit();
            this.footerPanel4.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric6)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric5)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric4)).BeginInit();
            this.detailPanel1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric7)).BeginInit();
            this.detailGroup.SuspendLayout();
            this.detailPanel3.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.listView)).BeginInit();
            this.historyTab.SuspendLayout();
            this.gridPanelLayout.SuspendLayout();
            this.footerPanel2.SuspendLayout();
            this.exportGroup6.SuspendLayout();
            this.historyLayout.SuspendLayout();
            this.mainTabs.SuspendLayout();
            this.settingsTab.SuspendLayout();
            this.settingsLayout.SuspendLayout();
            this.settingsGroup1.SuspendLayout();
            this.exportGroup4.SuspendLayout();
            this.rulesTab.SuspendLayout();
            this.rulesLayout.SuspendLayout();
            this.rulesGroup.SuspendLayout();
            this.optionsTab.SuspendLayout();
            this.optionsLayout.SuspendLayout();
            this.optionsGroup1.SuspendLayout();
            this.optionsGroup2.SuspendLayout();
            this.optionsPanel.SuspendLayout();
            this.exportTab.SuspendLayout();
            this.exportLayout.SuspendLayout();
            this.exportGroup1.SuspendLayout();
            this.exportGroup5.SuspendLayout();
            this.exportGroup2.SuspendLayout();
            this.exportGroup3.SuspendLayout();
            this.printTab.SuspendLayout();
            this.printLayout.SuspendLayout();
            this.printGroup1.SuspendLayout();
            this.printGroup2.SuspendLayout();
            this.editorLayout.SuspendLayout();
            this.editPanel.SuspendLayout();
            this.editorPanel.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.customGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.contextItemFirst,
            this.contextItemSecond});
            this.contextMenu.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007479);
            this.contextMenu.Size = new global::System.Drawing.Size(206, 48);
            // 
            // contextItemFirst
            // 
            this.contextItemFirst.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007461);
            this.contextItemFirst.Size = new global::System.Drawing.Size(205, 22);
            this.contextItemFirst.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007362);
            this.contextItemFirst.Click += new global::System.EventHandler(this.OnApplyRegionClick);
            // 
            // contextItemSecond
            // 
            this.contextItemSecond.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007393);
            this.contextItemSecond.Size = new global::System.Drawing.Size(205, 22);
            this.contextItemSecond.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007306);
            this.contextItemSecond.Click += new global::System.EventHandler(this.OnCaptureClick);
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.gridItemFirst,
            this.gridItemSecond});
            this.gridContextMenu.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007344);
            this.gridContextMenu.Size = new global::System.Drawing.Size(108, 48);
            // 
            // gridItemFirst
            // 
            this.gridItemFirst.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007235);
            this.gridItemFirst.Size = new global::System.Drawing.Size(107, 22);
            this.gridItemFirst.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007272);
            this.gridItemFirst.Click += new global::System.EventHandler(this.OnLoadRowClick);
            // 
            // gridItemSecond
            // 
            this.gridItemSecond.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007275);
            this.gridItemSecond.Size = new global::System.Drawing.Size(107, 22);
            this.gridItemSecond.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007181);
            this.gridItemSecond.Click += new global::System.EventHandler(this.OnDeleteRowClick);
            // 
            // topPanel
            // 
            this.topPanel.BackColor = global::System.Drawing.Color.White;
            this.topPanel.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.topPanel.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.topPanel.Controls.Add(this.btnApplyFix);
            this.topPanel.Controls.Add(this.btnRunCheck);
            this.topPanel.Controls.Add(this.btnAddRule);
            this.topPanel.Controls.Add(this.btnDeleteRule);
            this.topPanel.Controls.Add(this.btnOpenModel);
            this.topPanel.Controls.Add(this.btnSaveModel);
            this.topPanel.Controls.Add(this.btnCloseModel);
            this.topPanel.Controls.Add(this.btnNewModel);
            this.topPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.topPanel.Location = new global::System.Drawing.Point(0, 48);
            this.topPanel.Margin = new global::System.Windows.Forms.Padding(0);
            this.topPanel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007218);
            this.topPanel.Size = new global::System.Drawing.Size(640, 42);
            this.topPanel.TabIndex = 2;
            // 
            // btnApplyFix
            // 
            this.btnApplyFix.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.btnApplyFix.FlatAppearance.BorderSize = 0;
            this.btnApplyFix.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnApplyFix.ForeColor = global::System.Drawing.Color.Black;
            this.btnApplyFix.Image = global::ImageResources.ApplyFixIcon();
            this.btnApplyFix.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnApplyFix.Location = new global::System.Drawing.Point(581, 4);
            this.btnApplyFix.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007202);
            this.btnApplyFix.Size = new global::System.Drawing.Size(100, 33);
            this.btnApplyFix.TabIndex = 7;
            this.btnApplyFix.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007131);
            this.btnApplyFix.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.btnApplyFix.UseVisualStyleBackColor = true;
            this.btnApplyFix.Visible = false;
            this.btnApplyFix.Click += new global::System.EventHandler(this.OnSendReportClicked);
            // 
            // btnRunCheck
            // 
            this.btnRunCheck.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.btnRunCheck.FlatAppearance.BorderSize = 0;
            this.btnRunCheck.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnRunCheck.ForeColor = global::System.Drawing.Color.Black;
            this.btnRunCheck.Image = global::ImageResources.RunCheckIcon();
            this.btnRunCheck.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRunCheck.Location = new global::System.Drawing.Point(235, 2);
            this.btnRunCheck.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007114);
            this.btnRunCheck.Size = new global::System.Drawing.Size(80, 33);
            this.btnRunCheck.TabIndex = 6;
            this.btnRunCheck.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007162);
            this.btnRunCheck.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.btnRunCheck.UseVisualStyleBackColor = true;
            this.btnRunCheck.Click += new global::System.EventHandler(this.OnSaveModelClicked);
            // 
            // btnAddRule
            // 
            this.btnAddRule.BackColor = global::System.Drawing.Color.White;
            this.btnAddRule.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.btnAddRule.FlatAppearance.BorderSize = 0;
            this.btnAddRule.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnAddRule.ForeColor = global::System.Drawing.Color.Black;
            this.btnAddRule.Image = global::ImageResources.AddRuleIcon();
            this.btnAddRule.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddRule.Location = new global::System.Drawing.Point(488, 2);
            this.btnAddRule.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007148);
            this.btnAddRule.Size = new global::System.Drawing.Size(87, 33);
            this.btnAddRule.TabIndex = 5;
            this.btnAddRule.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049008089);
            this.btnAddRule.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddRule.UseVisualStyleBackColor = false;
            this.btnAddRule.Click += new global::System.EventHandler(this.OnGridAddClicked);
            // 
            // btnDeleteRule
            // 
            this.btnDeleteRule.BackColor = global::System.Drawing.Color.White;
            this.btnDeleteRule.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.btnDeleteRule.FlatAppearance.BorderSize = 0;
            this.btnDeleteRule.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteRule.ForeColor = global::System.Drawing.Color.Black;
            this.btnDeleteRule.Image = global::ImageResources.DeleteRuleIcon();
            this.btnDeleteRule.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDeleteRule.Location = new global::System.Drawing.Point(399, 2);
            this.btnDeleteRule.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049008076);
            this.btnDeleteRule.Size = new global::System.Drawing.Size(83, 33);
            this.btnDeleteRule.TabIndex = 4;
            this.btnDeleteRule.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049008124);
            this.btnDeleteRule.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.btnDeleteRule.UseVisualStyleBackColor = false;
            this.btnDeleteRule.Click += new global::System.EventHandler(this.OnGridRemoveClicked);
            // 
            // btnOpenModel
            // 
            this.btnOpenModel.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.btnOpenModel.FlatAppearance.BorderSize = 0;
            this.btnOpenModel.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenModel.ForeColor = global::System.Drawing.Color.Black;
            this.btnOpenModel.Image = global::ImageResources.OpenModelIcon();
            this.btnOpenModel.ImageAlign = global::System.Drawing.ContentAlignment.TopLeft;
            this.btnOpenModel.Location = new global::System.Drawing.Point(321, 2);
            this.btnOpenModel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049008110);
            this.btnOpenModel.Size = new global::System.Drawing.Size(72, 33);
            this.btnOpenModel.TabIndex = 3;
            this.btnOpenModel.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007181);
            this.btnOpenModel.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.btnOpenModel.UseVisualStyleBackColor = true;
            this.btnOpenModel.Click += new global::System.EventHandler(this.OnCheckRulesClicked);
            // 
            // btnSaveModel
            // 
            this.btnSaveModel.BackColor = global::System.Drawing.Color.White;
            this.btnSaveModel.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.btnSaveModel.FlatAppearance.BorderSize = 0;
            this.btnSaveModel.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveModel.ForeColor = global::System.Drawing.Color.Black;
            this.btnSaveModel.Image = global::ImageResources.SaveModelIcon();
            this.btnSaveModel.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveModel.Location = new global::System.Drawing.Point(79, 2);
            this.btnSaveModel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049019458);
            this.btnSaveModel.Size = new global::System.Drawing.Size(72, 33);
            this.btnSaveModel.TabIndex = 2;
            this.btnSaveModel.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049019505);
            this.btnSaveModel.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.btnSaveModel.UseVisualStyleBackColor = false;
            this.btnSaveModel.Click += new global::System.EventHandler(this.OnOpenModelClicked);
            // 
            // btnCloseModel
            // 
            this.btnCloseModel.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.btnCloseModel.FlatAppearance.BorderSize = 0;
            this.btnCloseModel.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseModel.ForeColor = global::System.Drawing.Color.Black;
            this.btnCloseModel.Image = global::ImageResources.CloseModelIcon();
            this.btnCloseModel.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCloseModel.Location = new global::System.Drawing.Point(157, 2);
            this.btnCloseModel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049008030);
            this.btnCloseModel.Size = new global::System.Drawing.Size(72, 33);
            this.btnCloseModel.TabIndex = 1;
            this.btnCloseModel.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048985343);
            this.btnCloseModel.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.btnCloseModel.UseVisualStyleBackColor = true;
            this.btnCloseModel.Click += new global::System.EventHandler(this.OnCloseModelClicked);
            // 
            // btnNewModel
            // 
            this.btnNewModel.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.btnNewModel.FlatAppearance.BorderSize = 0;
            this.btnNewModel.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnNewModel.ForeColor = global::System.Drawing.Color.Black;
            this.btnNewModel.Image = global::ImageResources.NewModelIcon();
            this.btnNewModel.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNewModel.Location = new global::System.Drawing.Point(2, 2);
            this.btnNewModel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049008016);
            this.btnNewModel.Size = new global::System.Drawing.Size(72, 33);
            this.btnNewModel.TabIndex = 0;
            this.btnNewModel.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049008059);
            this.btnNewModel.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.btnNewModel.UseVisualStyleBackColor = true;
            this.btnNewModel.Click += new global::System.EventHandler(this.OnNewModelClicked);
            // 
            // generalTab
            // 
            this.generalTab.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.generalTab.Controls.Add(this.generalLayout);
            this.generalTab.Location = new global::System.Drawing.Point(4, 4);
            this.generalTab.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049008034);
            this.generalTab.Padding = new global::System.Windows.Forms.Padding(3);
            this.generalTab.Size = new global::System.Drawing.Size(380, 443);
            this.generalTab.TabIndex = 4;
            this.generalTab.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007953);
            this.generalTab.Translatable = true;
            // 
            // generalLayout
            // 
            this.generalLayout.ColumnCount = 6;
            this.generalLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 14.59144F));
            this.generalLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 15.36965F));
            this.generalLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 16.34241F));
            this.generalLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 13.03501F));
            this.generalLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 18.48249F));
            this.generalLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 22.17899F));
            this.generalLayout.Controls.Add(this.generalLabel1, 0, 0);
            this.generalLayout.Controls.Add(this.generalLabel2, 0, 1);
            this.generalLayout.Controls.Add(this.generalLabel3, 1, 1);
            this.generalLayout.Controls.Add(this.generalLabel4, 3, 1);
            this.generalLayout.Controls.Add(this.generalComboBox, 1, 0);
            this.generalLayout.Controls.Add(this.generalButton, 2, 0);
            this.generalLayout.Controls.Add(this.generalCheckBox1, 0, 2);
            this.generalLayout.Controls.Add(this.generalCheckBox2, 0, 3);
            this.generalLayout.Controls.Add(this.generalCheckBox3, 0, 4);
            this.generalLayout.Controls.Add(this.generalCheckBox4, 0, 5);
            this.generalLayout.Controls.Add(this.generalMaskedBox, 2, 1);
            this.generalLayout.Location = new global::System.Drawing.Point(3, 3);
            this.generalLayout.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007949);
            this.generalLayout.RowCount = 7;
            this.generalLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 40F));
            this.generalLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 40F));
            this.generalLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            this.generalLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            this.generalLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            this.generalLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 30F));
            this.generalLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.generalLayout.Size = new global::System.Drawing.Size(333, 420);
            this.generalLayout.TabIndex = 0;
            // 
            // generalLabel1
            // 
            this.generalLabel1.Anchor = global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.generalLabel1.AutoSize = true;
            this.generalLabel1.Location = new global::System.Drawing.Point(3, 7);
            this.generalLabel1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007984);
            this.generalLabel1.Size = new global::System.Drawing.Size(42, 26);
            this.generalLabel1.TabIndex = 5;
            this.generalLabel1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007877);
            this.generalLabel1.Translatable = true;
            // 
            // generalLabel2
            // 
            this.generalLabel2.Anchor = global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.generalLabel2.AutoSize = true;
            this.generalLabel2.Location = new global::System.Drawing.Point(3, 40);
            this.generalLabel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007924);
            this.generalLabel2.Size = new global::System.Drawing.Size(42, 39);
            this.generalLabel2.TabIndex = 6;
            this.generalLabel2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007913);
            this.generalLabel2.Translatable = true;
            // 
            // generalLabel3
            // 
            this.generalLabel3.Anchor = global::System.Windows.Forms.AnchorStyles.Right;
            this.generalLabel3.AutoSize = true;
            this.generalLabel3.Location = new global::System.Drawing.Point(67, 47);
            this.generalLabel3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048993949);
            this.generalLabel3.Size = new global::System.Drawing.Size(29, 26);
            this.generalLabel3.TabIndex = 25;
            this.generalLabel3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007811);
            this.generalLabel3.Translatable = true;
            this.generalLabel3.Visible = false;
            // 
            // generalLabel4
            // 
            this.generalLabel4.Anchor = global::System.Windows.Forms.AnchorStyles.Right;
            this.generalLabel4.AutoSize = true;
            this.generalLabel4.Location = new global::System.Drawing.Point(159, 40);
            this.generalLabel4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048994028);
            this.generalLabel4.Size = new global::System.Drawing.Size(34, 39);
            this.generalLabel4.TabIndex = 27;
            this.generalLabel4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007862);
            this.generalLabel4.Translatable = true;
            this.generalLabel4.Visible = false;
            // 
            // generalComboBox
            // 
            this.generalComboBox.Anchor = (global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right));
            this.generalComboBox.FormattingEnabled = true;
            this.generalComboBox.Location = new global::System.Drawing.Point(51, 9);
            this.generalComboBox.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007843);
            this.generalComboBox.Size = new global::System.Drawing.Size(45, 21);
            this.generalComboBox.TabIndex = 19;
            this.generalComboBox.Translatable = true;
            // 
            // generalButton
            // 
            this.generalButton.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.generalButton.Location = new global::System.Drawing.Point(102, 8);
            this.generalButton.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007760);
            this.generalButton.Size = new global::System.Drawing.Size(48, 23);
            this.generalButton.TabIndex = 20;
            this.generalButton.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007787);
            this.generalButton.Translatable = true;
            this.generalButton.UseVisualStyleBackColor = true;
            // 
            // generalCheckBox1
            // 
            this.generalCheckBox1.Anchor = (global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom));
            this.generalCheckBox1.AutoSize = true;
            this.generalCheckBox1.Location = new global::System.Drawing.Point(10, 83);
            this.generalCheckBox1.Margin = new global::System.Windows.Forms.Padding(10, 3, 3, 3);
            this.generalCheckBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007709);
            this.generalCheckBox1.Size = new global::System.Drawing.Size(35, 24);
            this.generalCheckBox1.TabIndex = 33;
            this.generalCheckBox1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007736);
            this.generalCheckBox1.Translatable = true;
            this.generalCheckBox1.UseVisualStyleBackColor = true;
            // 
            // generalCheckBox2
            // 
            this.generalCheckBox2.Anchor = (global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom));
            this.generalCheckBox2.AutoSize = true;
            this.generalCheckBox2.Location = new global::System.Drawing.Point(10, 113);
            this.generalCheckBox2.Margin = new global::System.Windows.Forms.Padding(10, 3, 3, 3);
            this.generalCheckBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007740);
            this.generalCheckBox2.Size = new global::System.Drawing.Size(35, 24);
            this.generalCheckBox2.TabIndex = 34;
            this.generalCheckBox2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007635);
            this.generalCheckBox2.Translatable = true;
            this.generalCheckBox2.UseVisualStyleBackColor = true;
            // 
            // generalCheckBox3
            // 
            this.generalCheckBox3.Anchor = (global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom));
            this.generalCheckBox3.AutoSize = true;
            this.generalCheckBox3.Location = new global::System.Drawing.Point(10, 143);
            this.generalCheckBox3.Margin = new global::System.Windows.Forms.Padding(10, 3, 3, 3);
            this.generalCheckBox3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007623);
            this.generalCheckBox3.Size = new global::System.Drawing.Size(35, 24);
            this.generalCheckBox3.TabIndex = 35;
            this.generalCheckBox3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007666);
            this.generalCheckBox3.Translatable = true;
            this.generalCheckBox3.UseVisualStyleBackColor = true;
            // 
            // generalCheckBox4
            // 
            this.generalCheckBox4.Anchor = (global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom));
            this.generalCheckBox4.AutoSize = true;
            this.generalCheckBox4.Location = new global::System.Drawing.Point(10, 173);
            this.generalCheckBox4.Margin = new global::System.Windows.Forms.Padding(10, 3, 3, 3);
            this.generalCheckBox4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007654);
            this.generalCheckBox4.Size = new global::System.Drawing.Size(35, 24);
            this.generalCheckBox4.TabIndex = 36;
            this.generalCheckBox4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006557);
            this.generalCheckBox4.Translatable = true;
            this.generalCheckBox4.UseVisualStyleBackColor = true;
            // 
            // generalMaskedBox
            // 
            this.generalMaskedBox.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.generalMaskedBox.Location = new global::System.Drawing.Point(102, 50);
            this.generalMaskedBox.Mask = global::Torvemex.VFDBox.UI.Strings.Get(-1049006529);
            this.generalMaskedBox.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006581);
            this.generalMaskedBox.PromptChar = ' ';
            this.generalMaskedBox.Size = new global::System.Drawing.Size(48, 20);
            this.generalMaskedBox.TabIndex = 26;
            this.generalMaskedBox.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048991206);
            this.generalMaskedBox.Translatable = true;
            this.generalMaskedBox.ValidatingType = typeof(int);
            this.generalMaskedBox.Visible = false;
            // 
            // gridTab
            // 
            this.gridTab.AutoScroll = true;
            this.gridTab.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.gridTab.Controls.Add(this.gridLayout);
            this.gridTab.Location = new global::System.Drawing.Point(4, 4);
            this.gridTab.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006495);
            this.gridTab.Padding = new global::System.Windows.Forms.Padding(3);
            this.gridTab.Size = new global::System.Drawing.Size(380, 443);
            this.gridTab.TabIndex = 3;
            this.gridTab.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006474);
            this.gridTab.Translatable = true;
            // 
            // gridLayout
            // 
            this.gridLayout.AutoScroll = true;
            this.gridLayout.ColumnCount = 1;
            this.gridLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.gridLayout.Controls.Add(this.gridView, 0, 2);
            this.gridLayout.Controls.Add(this.footerLabel3, 0, 0);
            this.gridLayout.Controls.Add(this.footerLabel4, 0, 1);
            this.gridLayout.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.gridLayout.Location = new global::System.Drawing.Point(3, 3);
            this.gridLayout.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006504);
            this.gridLayout.RowCount = 3;
            this.gridLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 96F));
            this.gridLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 25F));
            this.gridLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.gridLayout.Size = new global::System.Drawing.Size(374, 437);
            this.gridLayout.TabIndex = 0;
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.AutoSizeColumnsMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridView.BackgroundColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = global::System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = global::System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.gridTextColumn1,
            this.gridTextColumn2});
            this.gridLayout.SetColumnSpan(this.gridView, 2);
            dataGridViewCellStyle2.Alignment = global::System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = global::System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = global::System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = global::System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = global::System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = global::System.Windows.Forms.DataGridViewTriState.False;
            this.gridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridView.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.gridView.Location = new global::System.Drawing.Point(3, 124);
            this.gridView.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006407);
            this.gridView.RowHeadersVisible = false;
            this.gridView.Size = new global::System.Drawing.Size(368, 310);
            this.gridView.TabIndex = 1;
            this.gridView.Translatable = true;
            // 
            // gridTextColumn1
            // 
            this.gridTextColumn1.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.gridTextColumn1.FillWeight = 60.9137F;
            this.gridTextColumn1.HeaderText = global::Torvemex.VFDBox.UI.Strings.Get(-1049006451);
            this.gridTextColumn1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006458);
            this.gridTextColumn1.ReadOnly = true;
            this.gridTextColumn1.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gridTextColumn1.Width = 60;
            // 
            // gridTextColumn2
            // 
            this.gridTextColumn2.FillWeight = 139.0863F;
            this.gridTextColumn2.HeaderText = global::Torvemex.VFDBox.UI.Strings.Get(-1049001941);
            this.gridTextColumn2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006444);
            this.gridTextColumn2.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // footerLabel3
            // 
            this.gridLayout.SetColumnSpan(this.footerLabel3, 2);
            this.footerLabel3.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.footerLabel3.Location = new global::System.Drawing.Point(3, 0);
            this.footerLabel3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006366);
            this.footerLabel3.Size = new global::System.Drawing.Size(366, 94);
            this.footerLabel3.TabIndex = 2;
            this.footerLabel3.Text = resources.GetString(global::Torvemex.VFDBox.UI.Strings.Get(-1049006390));
            this.footerLabel3.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // footerLabel4
            // 
            this.footerLabel4.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.footerLabel4.AutoSize = true;
            this.footerLabel4.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.footerLabel4.Location = new global::System.Drawing.Point(148, 100);
            this.footerLabel4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006295);
            this.footerLabel4.Size = new global::System.Drawing.Size(77, 16);
            this.footerLabel4.TabIndex = 3;
            this.footerLabel4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006278);
            // 
            // detailTab
            // 
            this.detailTab.AutoScroll = true;
            this.detailTab.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.detailTab.Controls.Add(this.detailLayout);
            this.detailTab.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.detailTab.Location = new global::System.Drawing.Point(4, 4);
            this.detailTab.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006323);
            this.detailTab.Padding = new global::System.Windows.Forms.Padding(3);
            this.detailTab.Size = new global::System.Drawing.Size(380, 443);
            this.detailTab.TabIndex = 2;
            this.detailTab.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006316);
            this.detailTab.Translatable = true;
            // 
            // detailLayout
            // 
            this.detailLayout.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.detailLayout.ColumnCount = 5;
            this.detailLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 20F));
            this.detailLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 30.43478F));
            this.detailLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 15.07246F));
            this.detailLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 30.43478F));
            this.detailLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 3.768116F));
            this.detailLayout.Controls.Add(this.footerPanel3, 0, 5);
            this.detailLayout.Controls.Add(this.footerPanel4, 0, 2);
            this.detailLayout.Controls.Add(this.detailPanel1, 0, 1);
            this.detailLayout.Controls.Add(this.detailPanel2, 4, 1);
            this.detailLayout.Controls.Add(this.detailGroup, 0, 7);
            this.detailLayout.Controls.Add(this.detailTitleLabel, 0, 0);
            this.detailLayout.Controls.Add(this.detailPanel3, 2, 1);
            this.detailLayout.Location = new global::System.Drawing.Point(6, 8);
            this.detailLayout.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006216);
            this.detailLayout.RowCount = 8;
            this.detailLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 63F));
            this.detailLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 27F));
            this.detailLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 54F));
            this.detailLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 76F));
            this.detailLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8F));
            this.detailLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 116F));
            this.detailLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 90F));
            this.detailLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 86F));
            this.detailLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
            this.detailLayout.Size = new global::System.Drawing.Size(345, 438);
            this.detailLayout.TabIndex = 0;
            // 
            // footerPanel3
            // 
            this.detailLayout.SetColumnSpan(this.footerPanel3, 5);
            this.footerPanel3.Controls.Add(this.optionsGroup3);
            this.footerPanel3.Controls.Add(this.detailLabel3);
            this.footerPanel3.Controls.Add(this.detailNumeric1);
            this.footerPanel3.Controls.Add(this.detailLabel1);
            this.footerPanel3.Controls.Add(this.footerBaseLabel1);
            this.footerPanel3.Controls.Add(this.detailLabel2);
            this.footerPanel3.Controls.Add(this.cboSearchScope);
            this.footerPanel3.Controls.Add(this.detailNumeric3);
            this.footerPanel3.Controls.Add(this.cboSearchTarget);
            this.footerPanel3.Controls.Add(this.detailLabel5);
            this.footerPanel3.Controls.Add(this.detailNumeric2);
            this.footerPanel3.Controls.Add(this.detailLabel4);
            this.footerPanel3.Location = new global::System.Drawing.Point(3, 231);
            this.footerPanel3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006247);
            this.detailLayout.SetRowSpan(this.footerPanel3, 2);
            this.footerPanel3.Size = new global::System.Drawing.Size(339, 200);
            this.footerPanel3.TabIndex = 7;
            // 
            // optionsGroup3
            // 
            this.optionsGroup3.Controls.Add(this.optionsRadio6);
            this.optionsGroup3.Controls.Add(this.optionsRadio7);
            this.optionsGroup3.Location = new global::System.Drawing.Point(3, 130);
            this.optionsGroup3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048980713);
            this.optionsGroup3.Size = new global::System.Drawing.Size(333, 62);
            this.optionsGroup3.TabIndex = 36;
            this.optionsGroup3.TabStop = false;
            this.optionsGroup3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006166);
            // 
            // optionsRadio6
            // 
            this.optionsRadio6.AutoSize = true;
            this.optionsRadio6.Location = new global::System.Drawing.Point(117, 26);
            this.optionsRadio6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006155);
            this.optionsRadio6.Size = new global::System.Drawing.Size(61, 17);
            this.optionsRadio6.TabIndex = 30;
            this.optionsRadio6.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006206);
            this.optionsRadio6.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.optionsRadio6.UseVisualStyleBackColor = true;
            // 
            // optionsRadio7
            // 
            this.optionsRadio7.AutoSize = true;
            this.optionsRadio7.Checked = true;
            this.optionsRadio7.Location = new global::System.Drawing.Point(20, 26);
            this.optionsRadio7.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006191);
            this.optionsRadio7.Size = new global::System.Drawing.Size(58, 17);
            this.optionsRadio7.TabIndex = 30;
            this.optionsRadio7.TabStop = true;
            this.optionsRadio7.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006111);
            this.optionsRadio7.UseVisualStyleBackColor = true;
            // 
            // detailLabel3
            // 
            this.detailLabel3.AutoSize = true;
            this.detailLabel3.Location = new global::System.Drawing.Point(20, 101);
            this.detailLabel3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006081);
            this.detailLabel3.Size = new global::System.Drawing.Size(51, 13);
            this.detailLabel3.TabIndex = 25;
            this.detailLabel3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006141);
            this.detailLabel3.Translatable = true;
            // 
            // detailNumeric1
            // 
            this.detailNumeric1.Location = new global::System.Drawing.Point(81, 97);
            this.detailNumeric1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.detailNumeric1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006125);
            this.detailNumeric1.Size = new global::System.Drawing.Size(51, 20);
            this.detailNumeric1.TabIndex = 27;
            this.detailNumeric1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // detailLabel1
            // 
            this.detailLabel1.AutoSize = true;
            this.detailLabel1.Location = new global::System.Drawing.Point(19, 30);
            this.detailLabel1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007051);
            this.detailLabel1.Size = new global::System.Drawing.Size(58, 13);
            this.detailLabel1.TabIndex = 26;
            this.detailLabel1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007078);
            this.detailLabel1.Translatable = true;
            // 
            // footerBaseLabel1
            // 
            this.footerBaseLabel1.AutoSize = true;
            this.footerBaseLabel1.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.footerBaseLabel1.Location = new global::System.Drawing.Point(101, 5);
            this.footerBaseLabel1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006996);
            this.footerBaseLabel1.Size = new global::System.Drawing.Size(153, 16);
            this.footerBaseLabel1.TabIndex = 29;
            this.footerBaseLabel1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007029);
            this.footerBaseLabel1.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.footerBaseLabel1.Translatable = true;
            // 
            // detailLabel2
            // 
            this.detailLabel2.AutoSize = true;
            this.detailLabel2.Location = new global::System.Drawing.Point(18, 64);
            this.detailLabel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049007017);
            this.detailLabel2.Size = new global::System.Drawing.Size(53, 13);
            this.detailLabel2.TabIndex = 3;
            this.detailLabel2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006918);
            this.detailLabel2.Translatable = true;
            // 
            // cboSearchScope
            // 
            this.cboSearchScope.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSearchScope.FormattingEnabled = true;
            this.cboSearchScope.Location = new global::System.Drawing.Point(80, 27);
            this.cboSearchScope.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006966);
            this.cboSearchScope.Size = new global::System.Drawing.Size(144, 21);
            this.cboSearchScope.TabIndex = 29;
            this.cboSearchScope.Translatable = true;
            this.cboSearchScope.SelectedIndexChanged += new global::System.EventHandler(this.OnSearchScopeChanged);
            // 
            // detailNumeric3
            // 
            this.detailNumeric3.Location = new global::System.Drawing.Point(282, 61);
            this.detailNumeric3.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.detailNumeric3.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.detailNumeric3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006869);
            this.detailNumeric3.Size = new global::System.Drawing.Size(48, 20);
            this.detailNumeric3.TabIndex = 15;
            // 
            // cboSearchTarget
            // 
            this.cboSearchTarget.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSearchTarget.FormattingEnabled = true;
            this.cboSearchTarget.Location = new global::System.Drawing.Point(80, 61);
            this.cboSearchTarget.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006899);
            this.cboSearchTarget.Size = new global::System.Drawing.Size(144, 21);
            this.cboSearchTarget.TabIndex = 28;
            this.cboSearchTarget.Translatable = true;
            // 
            // detailLabel5
            // 
            this.detailLabel5.AutoSize = true;
            this.detailLabel5.Location = new global::System.Drawing.Point(230, 64);
            this.detailLabel5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006890);
            this.detailLabel5.Size = new global::System.Drawing.Size(45, 13);
            this.detailLabel5.TabIndex = 11;
            this.detailLabel5.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006789);
            this.detailLabel5.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
            this.detailLabel5.Translatable = true;
            // 
            // detailNumeric2
            // 
            this.detailNumeric2.Location = new global::System.Drawing.Point(280, 27);
            this.detailNumeric2.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.detailNumeric2.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.detailNumeric2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006840);
            this.detailNumeric2.Size = new global::System.Drawing.Size(49, 20);
            this.detailNumeric2.TabIndex = 13;
            // 
            // detailLabel4
            // 
            this.detailLabel4.AutoSize = true;
            this.detailLabel4.Location = new global::System.Drawing.Point(230, 30);
            this.detailLabel4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006742);
            this.detailLabel4.Size = new global::System.Drawing.Size(45, 13);
            this.detailLabel4.TabIndex = 10;
            this.detailLabel4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006721);
            this.detailLabel4.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
            this.detailLabel4.Translatable = true;
            // 
            // footerPanel4
            // 
            this.detailLayout.SetColumnSpan(this.footerPanel4, 5);
            this.footerPanel4.Controls.Add(this.exportTextBox24);
            this.footerPanel4.Controls.Add(this.exportBaseLabel3);
            this.footerPanel4.Controls.Add(this.exportBaseLabel1);
            this.footerPanel4.Controls.Add(this.exportTextBox1);
            this.footerPanel4.Controls.Add(this.exportBaseLabel2);
            this.footerPanel4.Controls.Add(this.exportTextBox2);
            this.footerPanel4.Controls.Add(this.footerBaseLabel2);
            this.footerPanel4.Controls.Add(this.detailLabel6);
            this.footerPanel4.Controls.Add(this.cboRuleScope);
            this.footerPanel4.Controls.Add(this.detailNumeric6);
            this.footerPanel4.Controls.Add(this.cboRuleTarget);
            this.footerPanel4.Controls.Add(this.detailNumeric5);
            this.footerPanel4.Controls.Add(this.detailLabel7);
            this.footerPanel4.Controls.Add(this.detailLabel10);
            this.footerPanel4.Controls.Add(this.detailLabel8);
            this.footerPanel4.Controls.Add(this.detailNumeric4);
            this.footerPanel4.Controls.Add(this.detailLabel9);
            this.footerPanel4.Location = new global::System.Drawing.Point(3, 93);
            this.footerPanel4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006772);
            this.detailLayout.SetRowSpan(this.footerPanel4, 2);
            this.footerPanel4.Size = new global::System.Drawing.Size(339, 124);
            this.footerPanel4.TabIndex = 6;
            // 
            // exportTextBox24
            // 
            this.exportTextBox24.Location = new global::System.Drawing.Point(285, 97);
            this.exportTextBox24.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006758);
            this.exportTextBox24.Size = new global::System.Drawing.Size(39, 20);
            this.exportTextBox24.TabIndex = 35;
            this.exportTextBox24.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006677);
            // 
            // exportBaseLabel3
            // 
            this.exportBaseLabel3.AutoSize = true;
            this.exportBaseLabel3.Location = new global::System.Drawing.Point(237, 101);
            this.exportBaseLabel3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006686);
            this.exportBaseLabel3.Size = new global::System.Drawing.Size(46, 13);
            this.exportBaseLabel3.TabIndex = 34;
            this.exportBaseLabel3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006670);
            this.exportBaseLabel3.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.exportBaseLabel3.Translatable = true;
            // 
            // exportBaseLabel1
            // 
            this.exportBaseLabel1.AutoSize = true;
            this.exportBaseLabel1.Location = new global::System.Drawing.Point(171, 101);
            this.exportBaseLabel1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048984182);
            this.exportBaseLabel1.Size = new global::System.Drawing.Size(33, 13);
            this.exportBaseLabel1.TabIndex = 33;
            this.exportBaseLabel1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006720);
            this.exportBaseLabel1.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.exportBaseLabel1.Translatable = true;
            // 
            // exportTextBox1
            // 
            this.exportTextBox1.Location = new global::System.Drawing.Point(206, 97);
            this.exportTextBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006691);
            this.exportTextBox1.Size = new global::System.Drawing.Size(28, 20);
            this.exportTextBox1.TabIndex = 32;
            this.exportTextBox1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048991206);
            // 
            // exportBaseLabel2
            // 
            this.exportBaseLabel2.AutoSize = true;
            this.exportBaseLabel2.Location = new global::System.Drawing.Point(106, 101);
            this.exportBaseLabel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048983641);
            this.exportBaseLabel2.Size = new global::System.Drawing.Size(33, 13);
            this.exportBaseLabel2.TabIndex = 31;
            this.exportBaseLabel2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006615);
            this.exportBaseLabel2.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.exportBaseLabel2.Translatable = true;
            // 
            // exportTextBox2
            // 
            this.exportTextBox2.Location = new global::System.Drawing.Point(141, 97);
            this.exportTextBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006622);
            this.exportTextBox2.Size = new global::System.Drawing.Size(27, 20);
            this.exportTextBox2.TabIndex = 30;
            this.exportTextBox2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048991206);
            // 
            // footerBaseLabel2
            // 
            this.footerBaseLabel2.AutoSize = true;
            this.footerBaseLabel2.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.footerBaseLabel2.Location = new global::System.Drawing.Point(117, 5);
            this.footerBaseLabel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049006594);
            this.footerBaseLabel2.Size = new global::System.Drawing.Size(120, 16);
            this.footerBaseLabel2.TabIndex = 29;
            this.footerBaseLabel2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006650);
            this.footerBaseLabel2.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.footerBaseLabel2.Translatable = true;
            // 
            // detailLabel6
            // 
            this.detailLabel6.AutoSize = true;
            this.detailLabel6.Location = new global::System.Drawing.Point(7, 31);
            this.detailLabel6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013716);
            this.detailLabel6.Size = new global::System.Drawing.Size(58, 13);
            this.detailLabel6.TabIndex = 23;
            this.detailLabel6.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049007078);
            this.detailLabel6.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.detailLabel6.Translatable = true;
            // 
            // cboRuleScope
            // 
            this.cboRuleScope.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRuleScope.FormattingEnabled = true;
            this.cboRuleScope.Location = new global::System.Drawing.Point(67, 27);
            this.cboRuleScope.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013705);
            this.cboRuleScope.Size = new global::System.Drawing.Size(152, 21);
            this.cboRuleScope.TabIndex = 28;
            this.cboRuleScope.Translatable = true;
            this.cboRuleScope.SelectedIndexChanged += new global::System.EventHandler(this.OnRuleScopeChanged);
            // 
            // detailNumeric6
            // 
            this.detailNumeric6.Location = new global::System.Drawing.Point(67, 98);
            this.detailNumeric6.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.detailNumeric6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013739);
            this.detailNumeric6.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            this.detailNumeric6.Size = new global::System.Drawing.Size(35, 20);
            this.detailNumeric6.TabIndex = 22;
            this.detailNumeric6.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // cboRuleTarget
            // 
            this.cboRuleTarget.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRuleTarget.FormattingEnabled = true;
            this.cboRuleTarget.Location = new global::System.Drawing.Point(67, 63);
            this.cboRuleTarget.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013644);
            this.cboRuleTarget.Size = new global::System.Drawing.Size(152, 21);
            this.cboRuleTarget.TabIndex = 28;
            this.cboRuleTarget.Translatable = true;
            // 
            // detailNumeric5
            // 
            this.detailNumeric5.Location = new global::System.Drawing.Point(276, 27);
            this.detailNumeric5.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.detailNumeric5.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.detailNumeric5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013670);
            this.detailNumeric5.Size = new global::System.Drawing.Size(49, 20);
            this.detailNumeric5.TabIndex = 12;
            // 
            // detailLabel7
            // 
            this.detailLabel7.AutoSize = true;
            this.detailLabel7.Location = new global::System.Drawing.Point(225, 65);
            this.detailLabel7.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013569);
            this.detailLabel7.Size = new global::System.Drawing.Size(45, 13);
            this.detailLabel7.TabIndex = 9;
            this.detailLabel7.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006789);
            this.detailLabel7.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.detailLabel7.Translatable = true;
            // 
            // detailLabel10
            // 
            this.detailLabel10.AutoSize = true;
            this.detailLabel10.Location = new global::System.Drawing.Point(8, 101);
            this.detailLabel10.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013630);
            this.detailLabel10.Size = new global::System.Drawing.Size(51, 13);
            this.detailLabel10.TabIndex = 21;
            this.detailLabel10.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006141);
            this.detailLabel10.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.detailLabel10.Translatable = true;
            // 
            // detailLabel8
            // 
            this.detailLabel8.AutoSize = true;
            this.detailLabel8.Location = new global::System.Drawing.Point(225, 31);
            this.detailLabel8.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013528);
            this.detailLabel8.Size = new global::System.Drawing.Size(45, 13);
            this.detailLabel8.TabIndex = 8;
            this.detailLabel8.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006721);
            this.detailLabel8.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.detailLabel8.Translatable = true;
            // 
            // detailNumeric4
            // 
            this.detailNumeric4.Location = new global::System.Drawing.Point(276, 63);
            this.detailNumeric4.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.detailNumeric4.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.detailNumeric4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013505);
            this.detailNumeric4.Size = new global::System.Drawing.Size(48, 20);
            this.detailNumeric4.TabIndex = 14;
            // 
            // detailLabel9
            // 
            this.detailLabel9.AutoSize = true;
            this.detailLabel9.Location = new global::System.Drawing.Point(7, 66);
            this.detailLabel9.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013552);
            this.detailLabel9.Size = new global::System.Drawing.Size(53, 13);
            this.detailLabel9.TabIndex = 1;
            this.detailLabel9.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049006918);
            this.detailLabel9.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.detailLabel9.Translatable = true;
            // 
            // detailPanel1
            // 
            this.detailLayout.SetColumnSpan(this.detailPanel1, 2);
            this.detailPanel1.Controls.Add(this.detailLabel12);
            this.detailPanel1.Controls.Add(this.detailNumeric7);
            this.detailPanel1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.detailPanel1.Location = new global::System.Drawing.Point(3, 66);
            this.detailPanel1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013467);
            this.detailPanel1.Size = new global::System.Drawing.Size(168, 21);
            this.detailPanel1.TabIndex = 36;
            // 
            // detailLabel12
            // 
            this.detailLabel12.AutoSize = true;
            this.detailLabel12.Location = new global::System.Drawing.Point(13, 3);
            this.detailLabel12.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013495);
            this.detailLabel12.Size = new global::System.Drawing.Size(90, 13);
            this.detailLabel12.TabIndex = 0;
            this.detailLabel12.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013476);
            this.detailLabel12.Translatable = true;
            // 
            // detailNumeric7
            // 
            this.detailNumeric7.Location = new global::System.Drawing.Point(120, 1);
            this.detailNumeric7.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.detailNumeric7.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.detailNumeric7.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013403);
            this.detailNumeric7.Size = new global::System.Drawing.Size(44, 20);
            this.detailNumeric7.TabIndex = 6;
            this.detailNumeric7.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.detailNumeric7.ValueChanged += new global::System.EventHandler(this.OnRowCountChanged);
            // 
            // detailPanel2
            // 
            this.detailPanel2.AutoScroll = true;
            this.detailPanel2.Location = new global::System.Drawing.Point(334, 66);
            this.detailPanel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048986957);
            this.detailPanel2.Size = new global::System.Drawing.Size(8, 21);
            this.detailPanel2.TabIndex = 37;
            this.detailPanel2.Visible = false;
            // 
            // detailGroup
            // 
            this.detailLayout.SetColumnSpan(this.detailGroup, 5);
            this.detailGroup.Controls.Add(this.detailRadio1);
            this.detailGroup.Controls.Add(this.detailTextBox1);
            this.detailGroup.Controls.Add(this.detailRadio2);
            this.detailGroup.Controls.Add(this.detailLabel11);
            this.detailGroup.Location = new global::System.Drawing.Point(3, 437);
            this.detailGroup.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048994155);
            this.detailGroup.Size = new global::System.Drawing.Size(339, 48);
            this.detailGroup.TabIndex = 35;
            this.detailGroup.TabStop = false;
            this.detailGroup.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013416);
            this.detailGroup.Visible = false;
            // 
            // detailRadio1
            // 
            this.detailRadio1.AutoSize = true;
            this.detailRadio1.Location = new global::System.Drawing.Point(67, 21);
            this.detailRadio1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013325);
            this.detailRadio1.Size = new global::System.Drawing.Size(14, 13);
            this.detailRadio1.TabIndex = 30;
            this.detailRadio1.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            this.detailRadio1.UseVisualStyleBackColor = true;
            this.detailRadio1.CheckedChanged += new global::System.EventHandler(this.OnFocusTextChecked);
            // 
            // detailTextBox1
            // 
            this.detailTextBox1.Location = new global::System.Drawing.Point(87, 18);
            this.detailTextBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013376);
            this.detailTextBox1.Size = new global::System.Drawing.Size(96, 20);
            this.detailTextBox1.TabIndex = 31;
            // 
            // detailRadio2
            // 
            this.detailRadio2.AutoSize = true;
            this.detailRadio2.Checked = true;
            this.detailRadio2.Location = new global::System.Drawing.Point(9, 19);
            this.detailRadio2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049029184);
            this.detailRadio2.Size = new global::System.Drawing.Size(36, 17);
            this.detailRadio2.TabIndex = 30;
            this.detailRadio2.TabStop = true;
            this.detailRadio2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013355);
            this.detailRadio2.UseVisualStyleBackColor = true;
            this.detailRadio2.CheckedChanged += new global::System.EventHandler(this.OnClearTextChecked);
            // 
            // detailLabel11
            // 
            this.detailLabel11.AutoSize = true;
            this.detailLabel11.Location = new global::System.Drawing.Point(189, 21);
            this.detailLabel11.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013265);
            this.detailLabel11.Size = new global::System.Drawing.Size(52, 13);
            this.detailLabel11.TabIndex = 24;
            this.detailLabel11.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013260);
            this.detailLabel11.Translatable = true;
            // 
            // detailTitleLabel
            // 
            this.detailLayout.SetColumnSpan(this.detailTitleLabel, 5);
            this.detailTitleLabel.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.detailTitleLabel.Location = new global::System.Drawing.Point(3, 0);
            this.detailTitleLabel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013305);
            this.detailTitleLabel.Size = new global::System.Drawing.Size(339, 63);
            this.detailTitleLabel.TabIndex = 39;
            this.detailTitleLabel.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049014225);
            // 
            // detailPanel3
            // 
            this.detailLayout.SetColumnSpan(this.detailPanel3, 2);
            this.detailPanel3.Controls.Add(this.detailTextBox2);
            this.detailPanel3.Controls.Add(this.detailLabel13);
            this.detailPanel3.Location = new global::System.Drawing.Point(177, 66);
            this.detailPanel3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049014046);
            this.detailPanel3.Size = new global::System.Drawing.Size(151, 21);
            this.detailPanel3.TabIndex = 38;
            this.detailPanel3.Visible = false;
            // 
            // detailTextBox2
            // 
            this.detailTextBox2.Location = new global::System.Drawing.Point(88, 0);
            this.detailTextBox2.MaxLength = 16;
            this.detailTextBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049014070);
            this.detailTextBox2.Size = new global::System.Drawing.Size(67, 20);
            this.detailTextBox2.TabIndex = 1;
            // 
            // detailLabel13
            // 
            this.detailLabel13.Location = new global::System.Drawing.Point(4, -3);
            this.detailLabel13.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049014062);
            this.detailLabel13.Size = new global::System.Drawing.Size(78, 25);
            this.detailLabel13.TabIndex = 0;
            this.detailLabel13.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013958);
            this.detailLabel13.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.detailLabel13.Translatable = true;
            // 
            // listTab
            // 
            this.listTab.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.listTab.Location = new global::System.Drawing.Point(4, 4);
            this.listTab.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049014016);
            this.listTab.Padding = new global::System.Windows.Forms.Padding(3);
            this.listTab.Size = new global::System.Drawing.Size(380, 443);
            this.listTab.TabIndex = 5;
            this.listTab.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013999);
            // 
            // listView
            // 
            this.listView.AllowUserToAddRows = false;
            this.listView.BackgroundColor = global::System.Drawing.Color.White;
            this.listView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridPanelLayout.SetColumnSpan(this.listView, 2);
            this.listView.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.listView.GridColor = global::System.Drawing.Color.DimGray;
            this.listView.Location = new global::System.Drawing.Point(3, 83);
            this.listView.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013919);
            this.listView.Size = new global::System.Drawing.Size(368, 351);
            this.listView.TabIndex = 0;
            this.listView.CellClick += new global::System.Windows.Forms.DataGridViewCellEventHandler(this.OnTagGridCellClick);
            this.listView.CellMouseUp += new global::System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnTagGridMouseDown);
            this.listView.DataError += new global::System.Windows.Forms.DataGridViewDataErrorEventHandler(this.OnDataGridError);
            // 
            // historyTab
            // 
            this.historyTab.AutoScroll = true;
            this.historyTab.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.historyTab.Controls.Add(this.gridPanelLayout);
            this.historyTab.Controls.Add(this.historyLayout);
            this.historyTab.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.historyTab.Location = new global::System.Drawing.Point(4, 4);
            this.historyTab.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049005726);
            this.historyTab.Padding = new global::System.Windows.Forms.Padding(3);
            this.historyTab.Size = new global::System.Drawing.Size(380, 443);
            this.historyTab.TabIndex = 0;
            this.historyTab.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013903);
            this.historyTab.Translatable = true;
            // 
            // gridPanelLayout
            // 
            this.gridPanelLayout.AutoScroll = true;
            this.gridPanelLayout.BackColor = global::System.Drawing.Color.Transparent;
            this.gridPanelLayout.ColumnCount = 2;
            this.gridPanelLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.gridPanelLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8F));
            this.gridPanelLayout.Controls.Add(this.footerPanel2, 0, 0);
            this.gridPanelLayout.Controls.Add(this.listView, 0, 1);
            this.gridPanelLayout.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.gridPanelLayout.Location = new global::System.Drawing.Point(3, 3);
            this.gridPanelLayout.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013940);
            this.gridPanelLayout.RowCount = 2;
            this.gridPanelLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 80F));
            this.gridPanelLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.gridPanelLayout.Size = new global::System.Drawing.Size(374, 437);
            this.gridPanelLayout.TabIndex = 1;
            // 
            // footerPanel2
            // 
            this.gridPanelLayout.SetColumnSpan(this.footerPanel2, 2);
            this.footerPanel2.Controls.Add(this.exportGroup6);
            this.footerPanel2.Controls.Add(this.footerLabel2);
            this.footerPanel2.Controls.Add(this.historyLabel1);
            this.footerPanel2.Controls.Add(this.descriptionBox);
            this.footerPanel2.Controls.Add(this.historyComboBox1);
            this.footerPanel2.Location = new global::System.Drawing.Point(3, 3);
            this.footerPanel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013932);
            this.footerPanel2.Size = new global::System.Drawing.Size(366, 74);
            this.footerPanel2.TabIndex = 6;
            // 
            // exportGroup6
            // 
            this.exportGroup6.Controls.Add(this.exportRadio9);
            this.exportGroup6.Controls.Add(this.exportRadio10);
            this.exportGroup6.Location = new global::System.Drawing.Point(259, 9);
            this.exportGroup6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013851);
            this.exportGroup6.Size = new global::System.Drawing.Size(104, 59);
            this.exportGroup6.TabIndex = 12;
            this.exportGroup6.TabStop = false;
            this.exportGroup6.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013836);
            // 
            // exportRadio9
            // 
            this.exportRadio9.AutoSize = true;
            this.exportRadio9.Location = new global::System.Drawing.Point(6, 39);
            this.exportRadio9.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013884);
            this.exportRadio9.Size = new global::System.Drawing.Size(56, 17);
            this.exportRadio9.TabIndex = 1;
            this.exportRadio9.TabStop = true;
            this.exportRadio9.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013867);
            this.exportRadio9.UseVisualStyleBackColor = true;
            // 
            // exportRadio10
            // 
            this.exportRadio10.AutoSize = true;
            this.exportRadio10.Location = new global::System.Drawing.Point(6, 17);
            this.exportRadio10.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013792);
            this.exportRadio10.Size = new global::System.Drawing.Size(38, 17);
            this.exportRadio10.TabIndex = 0;
            this.exportRadio10.TabStop = true;
            this.exportRadio10.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013763);
            this.exportRadio10.UseVisualStyleBackColor = true;
            // 
            // footerLabel2
            // 
            this.footerLabel2.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.footerLabel2.AutoSize = true;
            this.footerLabel2.Location = new global::System.Drawing.Point(4, 51);
            this.footerLabel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013772);
            this.footerLabel2.Size = new global::System.Drawing.Size(70, 13);
            this.footerLabel2.TabIndex = 11;
            this.footerLabel2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013795);
            this.footerLabel2.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // historyLabel1
            // 
            this.historyLabel1.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.historyLabel1.AutoSize = true;
            this.historyLabel1.Location = new global::System.Drawing.Point(20, 23);
            this.historyLabel1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012704);
            this.historyLabel1.Size = new global::System.Drawing.Size(54, 13);
            this.historyLabel1.TabIndex = 10;
            this.historyLabel1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012685);
            this.historyLabel1.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // descriptionBox
            // 
            this.descriptionBox.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.descriptionBox.Enabled = false;
            this.descriptionBox.Location = new global::System.Drawing.Point(80, 48);
            this.descriptionBox.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012736);
            this.descriptionBox.Size = new global::System.Drawing.Size(161, 20);
            this.descriptionBox.TabIndex = 2;
            this.descriptionBox.Translatable = true;
            // 
            // historyComboBox1
            // 
            this.historyComboBox1.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.historyComboBox1.AutoCompleteSource = global::System.Windows.Forms.AutoCompleteSource.ListItems;
            this.historyComboBox1.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.historyComboBox1.FormattingEnabled = true;
            this.historyComboBox1.Items.AddRange(new object[] {
            global::Torvemex.VFDBox.UI.Strings.Get(-1049012628),
            global::Torvemex.VFDBox.UI.Strings.Get(-1049027961),
            global::Torvemex.VFDBox.UI.Strings.Get(-1049012618),
            global::Torvemex.VFDBox.UI.Strings.Get(-1049027947),
            global::Torvemex.VFDBox.UI.Strings.Get(-1049027865)});
            this.historyComboBox1.Location = new global::System.Drawing.Point(80, 20);
            this.historyComboBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012668);
            this.historyComboBox1.Size = new global::System.Drawing.Size(161, 21);
            this.historyComboBox1.TabIndex = 9;
            // 
            // historyLayout
            // 
            this.historyLayout.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.historyLayout.AutoScroll = true;
            this.historyLayout.ColumnCount = 7;
            this.historyLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 19F));
            this.historyLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8F));
            this.historyLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 42F));
            this.historyLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 183F));
            this.historyLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 55F));
            this.historyLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 8F));
            this.historyLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 182F));
            this.historyLayout.Controls.Add(this.historyTextBox1, 6, 1);
            this.historyLayout.Controls.Add(this.historyTextBox2, 5, 1);
            this.historyLayout.Controls.Add(this.codeBox, 4, 1);
            this.historyLayout.Controls.Add(this.historyComboBox2, 3, 0);
            this.historyLayout.Controls.Add(this.historyLabel2, 3, 2);
            this.historyLayout.Controls.Add(this.historyButton1, 3, 1);
            this.historyLayout.Controls.Add(this.flagCheckBox, 0, 0);
            this.historyLayout.Location = new global::System.Drawing.Point(65, 308);
            this.historyLayout.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012649);
            this.historyLayout.RowCount = 4;
            this.historyLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 32F));
            this.historyLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 31F));
            this.historyLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 8F));
            this.historyLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 42F));
            this.historyLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
            this.historyLayout.Size = new global::System.Drawing.Size(256, 114);
            this.historyLayout.TabIndex = 0;
            this.historyLayout.Visible = false;
            // 
            // historyTextBox1
            // 
            this.historyTextBox1.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.historyTextBox1.Location = new global::System.Drawing.Point(405, 37);
            this.historyTextBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012556);
            this.historyTextBox1.ReadOnly = true;
            this.historyTextBox1.Size = new global::System.Drawing.Size(2, 20);
            this.historyTextBox1.TabIndex = 7;
            this.historyTextBox1.Translatable = true;
            // 
            // historyTextBox2
            // 
            this.historyTextBox2.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.historyTextBox2.Location = new global::System.Drawing.Point(310, 36);
            this.historyTextBox2.Multiline = true;
            this.historyTextBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012591);
            this.historyTextBox2.ReadOnly = true;
            this.historyTextBox2.ScrollBars = global::System.Windows.Forms.ScrollBars.Vertical;
            this.historyTextBox2.Size = new global::System.Drawing.Size(2, 22);
            this.historyTextBox2.TabIndex = 4;
            this.historyTextBox2.Translatable = true;
            // 
            // codeBox
            // 
            this.codeBox.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.codeBox.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.codeBox.Location = new global::System.Drawing.Point(278, 35);
            this.codeBox.Multiline = true;
            this.codeBox.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012496);
            this.codeBox.ReadOnly = true;
            this.codeBox.ScrollBars = global::System.Windows.Forms.ScrollBars.Vertical;
            this.codeBox.Size = new global::System.Drawing.Size(2, 24);
            this.codeBox.TabIndex = 3;
            this.codeBox.Translatable = true;
            // 
            // historyComboBox2
            // 
            this.historyComboBox2.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.historyComboBox2.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.historyComboBox2.FormattingEnabled = true;
            this.historyComboBox2.Items.AddRange(new object[] {
            global::Torvemex.VFDBox.UI.Strings.Get(-1049012528)});
            this.historyComboBox2.Location = new global::System.Drawing.Point(72, 5);
            this.historyComboBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012436);
            this.historyComboBox2.Size = new global::System.Drawing.Size(175, 21);
            this.historyComboBox2.TabIndex = 1;
            this.historyComboBox2.Translatable = true;
            this.historyComboBox2.Visible = false;
            // 
            // historyLabel2
            // 
            this.historyLabel2.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.historyLabel2.AutoSize = true;
            this.historyLabel2.Location = new global::System.Drawing.Point(125, 63);
            this.historyLabel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012425);
            this.historyLabel2.Size = new global::System.Drawing.Size(70, 8);
            this.historyLabel2.TabIndex = 0;
            this.historyLabel2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013795);
            this.historyLabel2.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.historyLabel2.Translatable = true;
            this.historyLabel2.Visible = false;
            // 
            // historyButton1
            // 
            this.historyButton1.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
            this.historyButton1.Location = new global::System.Drawing.Point(72, 35);
            this.historyButton1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012451);
            this.historyButton1.Size = new global::System.Drawing.Size(70, 24);
            this.historyButton1.TabIndex = 6;
            this.historyButton1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012382);
            this.historyButton1.Translatable = true;
            this.historyButton1.UseVisualStyleBackColor = true;
            this.historyButton1.Visible = false;
            this.historyButton1.Click += new global::System.EventHandler(this.OnClearClicked);
            // 
            // flagCheckBox
            // 
            this.flagCheckBox.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.flagCheckBox.AutoSize = true;
            this.flagCheckBox.Checked = true;
            this.flagCheckBox.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.flagCheckBox.Enabled = false;
            this.flagCheckBox.Location = new global::System.Drawing.Point(3, 7);
            this.flagCheckBox.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012354);
            this.flagCheckBox.Size = new global::System.Drawing.Size(13, 17);
            this.flagCheckBox.TabIndex = 5;
            this.flagCheckBox.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012391);
            this.flagCheckBox.TextAlign = global::System.Drawing.ContentAlignment.TopLeft;
            this.flagCheckBox.Translatable = true;
            this.flagCheckBox.UseVisualStyleBackColor = true;
            this.flagCheckBox.Visible = false;
            // 
            // mainTabs
            // 
            this.mainTabs.Alignment = global::System.Windows.Forms.TabAlignment.Bottom;
            this.mainTabs.Controls.Add(this.historyTab);
            this.mainTabs.Controls.Add(this.listTab);
            this.mainTabs.Controls.Add(this.detailTab);
            this.mainTabs.Controls.Add(this.gridTab);
            this.mainTabs.Controls.Add(this.generalTab);
            this.mainTabs.Controls.Add(this.settingsTab);
            this.mainTabs.Controls.Add(this.rulesTab);
            this.mainTabs.Controls.Add(this.optionsTab);
            this.mainTabs.Controls.Add(this.exportTab);
            this.mainTabs.Controls.Add(this.printTab);
            this.mainTabs.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.mainTabs.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainTabs.ItemSize = new global::System.Drawing.Size(64, 25);
            this.mainTabs.Location = new global::System.Drawing.Point(640, 90);
            this.mainTabs.Margin = new global::System.Windows.Forms.Padding(0);
            this.mainTabs.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012311);
            this.editorLayout.SetRowSpan(this.mainTabs, 3);
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new global::System.Drawing.Size(388, 476);
            this.mainTabs.TabIndex = 2;
            // 
            // settingsTab
            // 
            this.settingsTab.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.settingsTab.Controls.Add(this.settingsLayout);
            this.settingsTab.Location = new global::System.Drawing.Point(4, 4);
            this.settingsTab.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012292);
            this.settingsTab.Padding = new global::System.Windows.Forms.Padding(3);
            this.settingsTab.Size = new global::System.Drawing.Size(380, 443);
            this.settingsTab.TabIndex = 6;
            this.settingsTab.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012351);
            // 
            // settingsLayout
            // 
            this.settingsLayout.ColumnCount = 1;
            this.settingsLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.settingsLayout.Controls.Add(this.settingsLabel5, 0, 1);
            this.settingsLayout.Controls.Add(this.settingsLabel1, 0, 0);
            this.settingsLayout.Controls.Add(this.settingsGroup1, 0, 2);
            this.settingsLayout.Location = new global::System.Drawing.Point(5, 6);
            this.settingsLayout.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012330);
            this.settingsLayout.RowCount = 3;
            this.settingsLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 64.28571F));
            this.settingsLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 35.71429F));
            this.settingsLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 346F));
            this.settingsLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
            this.settingsLayout.Size = new global::System.Drawing.Size(369, 434);
            this.settingsLayout.TabIndex = 0;
            // 
            // settingsLabel5
            // 
            this.settingsLabel5.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.settingsLabel5.AutoSize = true;
            this.settingsLabel5.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 14.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingsLabel5.Location = new global::System.Drawing.Point(111, 59);
            this.settingsLabel5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048979490);
            this.settingsLabel5.Size = new global::System.Drawing.Size(147, 24);
            this.settingsLabel5.TabIndex = 1;
            this.settingsLabel5.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012351);
            // 
            // settingsLabel1
            // 
            this.settingsLabel1.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.settingsLabel1.Location = new global::System.Drawing.Point(3, 0);
            this.settingsLabel1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048974756);
            this.settingsLabel1.Size = new global::System.Drawing.Size(363, 51);
            this.settingsLabel1.TabIndex = 40;
            this.settingsLabel1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012228);
            this.settingsLabel1.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // settingsGroup1
            // 
            this.settingsGroup1.Controls.Add(this.exportTextBox3);
            this.settingsGroup1.Controls.Add(this.exportTextBox4);
            this.settingsGroup1.Controls.Add(this.exportTextBox5);
            this.settingsGroup1.Controls.Add(this.exportTextBox6);
            this.settingsGroup1.Controls.Add(this.exportTextBox7);
            this.settingsGroup1.Controls.Add(this.exportTextBox8);
            this.settingsGroup1.Controls.Add(this.exportTextBox9);
            this.settingsGroup1.Controls.Add(this.exportTextBox10);
            this.settingsGroup1.Controls.Add(this.exportTextBox11);
            this.settingsGroup1.Controls.Add(this.exportTextBox12);
            this.settingsGroup1.Controls.Add(this.exportTextBox13);
            this.settingsGroup1.Controls.Add(this.exportLabel8);
            this.settingsGroup1.Controls.Add(this.exportLabel9);
            this.settingsGroup1.Controls.Add(this.exportLabel10);
            this.settingsGroup1.Controls.Add(this.exportLabel11);
            this.settingsGroup1.Controls.Add(this.exportTextBox14);
            this.settingsGroup1.Controls.Add(this.exportLabel12);
            this.settingsGroup1.Controls.Add(this.exportTextBox15);
            this.settingsGroup1.Controls.Add(this.exportLabel13);
            this.settingsGroup1.Controls.Add(this.exportTextBox16);
            this.settingsGroup1.Controls.Add(this.exportTextBox17);
            this.settingsGroup1.Controls.Add(this.exportLabel14);
            this.settingsGroup1.Controls.Add(this.exportTextBox18);
            this.settingsGroup1.Controls.Add(this.exportLabel15);
            this.settingsGroup1.Controls.Add(this.exportTextBox19);
            this.settingsGroup1.Controls.Add(this.exportLabel16);
            this.settingsGroup1.Controls.Add(this.exportTextBox20);
            this.settingsGroup1.Controls.Add(this.exportLabel17);
            this.settingsGroup1.Controls.Add(this.exportTextBox21);
            this.settingsGroup1.Controls.Add(this.exportLabel18);
            this.settingsGroup1.Controls.Add(this.exportTextBox22);
            this.settingsGroup1.Controls.Add(this.exportGroup4);
            this.settingsGroup1.Controls.Add(this.exportTextBox23);
            this.settingsGroup1.Controls.Add(this.settingsTextBox1);
            this.settingsGroup1.Controls.Add(this.settingsLabel2);
            this.settingsGroup1.Location = new global::System.Drawing.Point(3, 90);
            this.settingsGroup1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048979236);
            this.settingsGroup1.Size = new global::System.Drawing.Size(363, 341);
            this.settingsGroup1.TabIndex = 0;
            this.settingsGroup1.TabStop = false;
            // 
            // exportTextBox3
            // 
            this.exportTextBox3.Location = new global::System.Drawing.Point(278, 285);
            this.exportTextBox3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013155);
            this.exportTextBox3.Size = new global::System.Drawing.Size(79, 20);
            this.exportTextBox3.TabIndex = 5;
            // 
            // exportTextBox4
            // 
            this.exportTextBox4.Location = new global::System.Drawing.Point(278, 259);
            this.exportTextBox4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013073);
            this.exportTextBox4.Size = new global::System.Drawing.Size(79, 20);
            this.exportTextBox4.TabIndex = 5;
            // 
            // exportTextBox5
            // 
            this.exportTextBox5.Location = new global::System.Drawing.Point(278, 232);
            this.exportTextBox5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013058);
            this.exportTextBox5.Size = new global::System.Drawing.Size(79, 20);
            this.exportTextBox5.TabIndex = 5;
            // 
            // exportTextBox6
            // 
            this.exportTextBox6.Location = new global::System.Drawing.Point(278, 206);
            this.exportTextBox6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013119);
            this.exportTextBox6.Size = new global::System.Drawing.Size(79, 20);
            this.exportTextBox6.TabIndex = 5;
            // 
            // exportTextBox7
            // 
            this.exportTextBox7.Location = new global::System.Drawing.Point(278, 180);
            this.exportTextBox7.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013104);
            this.exportTextBox7.Size = new global::System.Drawing.Size(79, 20);
            this.exportTextBox7.TabIndex = 5;
            // 
            // exportTextBox8
            // 
            this.exportTextBox8.Location = new global::System.Drawing.Point(278, 154);
            this.exportTextBox8.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013021);
            this.exportTextBox8.Size = new global::System.Drawing.Size(79, 20);
            this.exportTextBox8.TabIndex = 5;
            // 
            // exportTextBox9
            // 
            this.exportTextBox9.Location = new global::System.Drawing.Point(278, 128);
            this.exportTextBox9.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013006);
            this.exportTextBox9.Size = new global::System.Drawing.Size(79, 20);
            this.exportTextBox9.TabIndex = 5;
            // 
            // exportTextBox10
            // 
            this.exportTextBox10.Location = new global::System.Drawing.Point(278, 102);
            this.exportTextBox10.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013051);
            this.exportTextBox10.Size = new global::System.Drawing.Size(79, 20);
            this.exportTextBox10.TabIndex = 5;
            // 
            // exportTextBox11
            // 
            this.exportTextBox11.Location = new global::System.Drawing.Point(278, 76);
            this.exportTextBox11.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049013036);
            this.exportTextBox11.Size = new global::System.Drawing.Size(79, 20);
            this.exportTextBox11.TabIndex = 5;
            // 
            // exportTextBox12
            // 
            this.exportTextBox12.Location = new global::System.Drawing.Point(278, 50);
            this.exportTextBox12.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012953);
            this.exportTextBox12.Size = new global::System.Drawing.Size(79, 20);
            this.exportTextBox12.TabIndex = 5;
            // 
            // exportTextBox13
            // 
            this.exportTextBox13.Location = new global::System.Drawing.Point(278, 23);
            this.exportTextBox13.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012938);
            this.exportTextBox13.Size = new global::System.Drawing.Size(79, 20);
            this.exportTextBox13.TabIndex = 5;
            // 
            // exportLabel8
            // 
            this.exportLabel8.AutoSize = true;
            this.exportLabel8.Location = new global::System.Drawing.Point(275, 7);
            this.exportLabel8.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048978601);
            this.exportLabel8.Size = new global::System.Drawing.Size(85, 13);
            this.exportLabel8.TabIndex = 4;
            this.exportLabel8.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012968);
            // 
            // exportLabel9
            // 
            this.exportLabel9.AutoSize = true;
            this.exportLabel9.Location = new global::System.Drawing.Point(16, 288);
            this.exportLabel9.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012881);
            this.exportLabel9.Size = new global::System.Drawing.Size(67, 13);
            this.exportLabel9.TabIndex = 3;
            this.exportLabel9.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012865);
            // 
            // exportLabel10
            // 
            this.exportLabel10.AutoSize = true;
            this.exportLabel10.Location = new global::System.Drawing.Point(22, 262);
            this.exportLabel10.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012927);
            this.exportLabel10.Size = new global::System.Drawing.Size(61, 13);
            this.exportLabel10.TabIndex = 3;
            this.exportLabel10.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012898);
            // 
            // exportLabel11
            // 
            this.exportLabel11.AutoSize = true;
            this.exportLabel11.Location = new global::System.Drawing.Point(22, 235);
            this.exportLabel11.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012831);
            this.exportLabel11.Size = new global::System.Drawing.Size(61, 13);
            this.exportLabel11.TabIndex = 3;
            this.exportLabel11.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012802);
            // 
            // exportTextBox14
            // 
            this.exportTextBox14.Location = new global::System.Drawing.Point(89, 285);
            this.exportTextBox14.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012863);
            this.exportTextBox14.Size = new global::System.Drawing.Size(165, 20);
            this.exportTextBox14.TabIndex = 1;
            // 
            // exportLabel12
            // 
            this.exportLabel12.AutoSize = true;
            this.exportLabel12.Location = new global::System.Drawing.Point(22, 209);
            this.exportLabel12.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012834);
            this.exportLabel12.Size = new global::System.Drawing.Size(61, 13);
            this.exportLabel12.TabIndex = 3;
            this.exportLabel12.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012753);
            // 
            // exportTextBox15
            // 
            this.exportTextBox15.Location = new global::System.Drawing.Point(89, 259);
            this.exportTextBox15.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012738);
            this.exportTextBox15.Size = new global::System.Drawing.Size(165, 20);
            this.exportTextBox15.TabIndex = 1;
            // 
            // exportLabel13
            // 
            this.exportLabel13.AutoSize = true;
            this.exportLabel13.Location = new global::System.Drawing.Point(22, 183);
            this.exportLabel13.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012788);
            this.exportLabel13.Size = new global::System.Drawing.Size(61, 13);
            this.exportLabel13.TabIndex = 3;
            this.exportLabel13.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012771);
            // 
            // exportTextBox16
            // 
            this.exportTextBox16.Location = new global::System.Drawing.Point(89, 232);
            this.exportTextBox16.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011668);
            this.exportTextBox16.Size = new global::System.Drawing.Size(165, 20);
            this.exportTextBox16.TabIndex = 1;
            // 
            // exportTextBox17
            // 
            this.exportTextBox17.Location = new global::System.Drawing.Point(89, 206);
            this.exportTextBox17.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011654);
            this.exportTextBox17.Size = new global::System.Drawing.Size(165, 20);
            this.exportTextBox17.TabIndex = 1;
            // 
            // exportLabel14
            // 
            this.exportLabel14.AutoSize = true;
            this.exportLabel14.Location = new global::System.Drawing.Point(22, 157);
            this.exportLabel14.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011704);
            this.exportLabel14.Size = new global::System.Drawing.Size(61, 13);
            this.exportLabel14.TabIndex = 3;
            this.exportLabel14.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011687);
            // 
            // exportTextBox18
            // 
            this.exportTextBox18.Location = new global::System.Drawing.Point(89, 180);
            this.exportTextBox18.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011608);
            this.exportTextBox18.Size = new global::System.Drawing.Size(165, 20);
            this.exportTextBox18.TabIndex = 1;
            // 
            // exportLabel15
            // 
            this.exportLabel15.AutoSize = true;
            this.exportLabel15.Location = new global::System.Drawing.Point(22, 131);
            this.exportLabel15.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011610);
            this.exportLabel15.Size = new global::System.Drawing.Size(61, 13);
            this.exportLabel15.TabIndex = 3;
            this.exportLabel15.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011593);
            // 
            // exportTextBox19
            // 
            this.exportTextBox19.Location = new global::System.Drawing.Point(89, 154);
            this.exportTextBox19.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011642);
            this.exportTextBox19.Size = new global::System.Drawing.Size(165, 20);
            this.exportTextBox19.TabIndex = 1;
            // 
            // exportLabel16
            // 
            this.exportLabel16.AutoSize = true;
            this.exportLabel16.Location = new global::System.Drawing.Point(22, 105);
            this.exportLabel16.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011628);
            this.exportLabel16.Size = new global::System.Drawing.Size(61, 13);
            this.exportLabel16.TabIndex = 3;
            this.exportLabel16.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011547);
            // 
            // exportTextBox20
            // 
            this.exportTextBox20.Location = new global::System.Drawing.Point(89, 128);
            this.exportTextBox20.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011532);
            this.exportTextBox20.Size = new global::System.Drawing.Size(165, 20);
            this.exportTextBox20.TabIndex = 1;
            // 
            // exportLabel17
            // 
            this.exportLabel17.AutoSize = true;
            this.exportLabel17.Location = new global::System.Drawing.Point(22, 79);
            this.exportLabel17.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011582);
            this.exportLabel17.Size = new global::System.Drawing.Size(61, 13);
            this.exportLabel17.TabIndex = 3;
            this.exportLabel17.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011565);
            // 
            // exportTextBox21
            // 
            this.exportTextBox21.Location = new global::System.Drawing.Point(89, 102);
            this.exportTextBox21.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011486);
            this.exportTextBox21.Size = new global::System.Drawing.Size(165, 20);
            this.exportTextBox21.TabIndex = 1;
            // 
            // exportLabel18
            // 
            this.exportLabel18.AutoSize = true;
            this.exportLabel18.Location = new global::System.Drawing.Point(22, 53);
            this.exportLabel18.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011472);
            this.exportLabel18.Size = new global::System.Drawing.Size(61, 13);
            this.exportLabel18.TabIndex = 3;
            this.exportLabel18.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011519);
            // 
            // exportTextBox22
            // 
            this.exportTextBox22.Location = new global::System.Drawing.Point(89, 76);
            this.exportTextBox22.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011504);
            this.exportTextBox22.Size = new global::System.Drawing.Size(166, 20);
            this.exportTextBox22.TabIndex = 1;
            // 
            // exportGroup4
            // 
            this.exportGroup4.Controls.Add(this.settingsTextBox3);
            this.exportGroup4.Controls.Add(this.settingsLabel4);
            this.exportGroup4.Controls.Add(this.settingsLabel3);
            this.exportGroup4.Controls.Add(this.settingsTextBox2);
            this.exportGroup4.Location = new global::System.Drawing.Point(26, 315);
            this.exportGroup4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011410);
            this.exportGroup4.Size = new global::System.Drawing.Size(228, 10);
            this.exportGroup4.TabIndex = 2;
            this.exportGroup4.TabStop = false;
            this.exportGroup4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011410);
            this.exportGroup4.Visible = false;
            // 
            // settingsTextBox3
            // 
            this.settingsTextBox3.Location = new global::System.Drawing.Point(73, 20);
            this.settingsTextBox3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011407);
            this.settingsTextBox3.Size = new global::System.Drawing.Size(97, 20);
            this.settingsTextBox3.TabIndex = 1;
            this.settingsTextBox3.Visible = false;
            // 
            // settingsLabel4
            // 
            this.settingsLabel4.AutoSize = true;
            this.settingsLabel4.Location = new global::System.Drawing.Point(17, 23);
            this.settingsLabel4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969531);
            this.settingsLabel4.Size = new global::System.Drawing.Size(48, 13);
            this.settingsLabel4.TabIndex = 0;
            this.settingsLabel4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011456);
            this.settingsLabel4.Visible = false;
            // 
            // settingsLabel3
            // 
            this.settingsLabel3.AutoSize = true;
            this.settingsLabel3.Location = new global::System.Drawing.Point(6, 54);
            this.settingsLabel3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969874);
            this.settingsLabel3.Size = new global::System.Drawing.Size(67, 13);
            this.settingsLabel3.TabIndex = 0;
            this.settingsLabel3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011439);
            this.settingsLabel3.Visible = false;
            // 
            // settingsTextBox2
            // 
            this.settingsTextBox2.Location = new global::System.Drawing.Point(73, 51);
            this.settingsTextBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011357);
            this.settingsTextBox2.Size = new global::System.Drawing.Size(64, 20);
            this.settingsTextBox2.TabIndex = 1;
            this.settingsTextBox2.Visible = false;
            // 
            // exportTextBox23
            // 
            this.exportTextBox23.Location = new global::System.Drawing.Point(89, 50);
            this.exportTextBox23.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011343);
            this.exportTextBox23.Size = new global::System.Drawing.Size(166, 20);
            this.exportTextBox23.TabIndex = 1;
            // 
            // settingsTextBox1
            // 
            this.settingsTextBox1.Location = new global::System.Drawing.Point(89, 23);
            this.settingsTextBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011377);
            this.settingsTextBox1.Size = new global::System.Drawing.Size(166, 20);
            this.settingsTextBox1.TabIndex = 1;
            // 
            // settingsLabel2
            // 
            this.settingsLabel2.AutoSize = true;
            this.settingsLabel2.Location = new global::System.Drawing.Point(46, 26);
            this.settingsLabel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048980431);
            this.settingsLabel2.Size = new global::System.Drawing.Size(37, 13);
            this.settingsLabel2.TabIndex = 0;
            this.settingsLabel2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011364);
            // 
            // rulesTab
            // 
            this.rulesTab.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.rulesTab.Controls.Add(this.rulesLayout);
            this.rulesTab.Location = new global::System.Drawing.Point(4, 4);
            this.rulesTab.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011285);
            this.rulesTab.Padding = new global::System.Windows.Forms.Padding(3);
            this.rulesTab.Size = new global::System.Drawing.Size(380, 443);
            this.rulesTab.TabIndex = 7;
            this.rulesTab.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011276);
            // 
            // rulesLayout
            // 
            this.rulesLayout.ColumnCount = 1;
            this.rulesLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.rulesLayout.Controls.Add(this.rulesGroup, 0, 2);
            this.rulesLayout.Controls.Add(this.rulesLabel2, 0, 1);
            this.rulesLayout.Controls.Add(this.rulesLabel3, 0, 0);
            this.rulesLayout.Location = new global::System.Drawing.Point(6, 6);
            this.rulesLayout.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011298);
            this.rulesLayout.RowCount = 3;
            this.rulesLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 64.28571F));
            this.rulesLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 35.71429F));
            this.rulesLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 346F));
            this.rulesLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
            this.rulesLayout.Size = new global::System.Drawing.Size(369, 434);
            this.rulesLayout.TabIndex = 1;
            // 
            // rulesGroup
            // 
            this.rulesGroup.Controls.Add(this.exportTextBox26);
            this.rulesGroup.Controls.Add(this.exportTextBox25);
            this.rulesGroup.Controls.Add(this.exportLabel20);
            this.rulesGroup.Controls.Add(this.rulesTextBox9);
            this.rulesGroup.Controls.Add(this.exportLabel19);
            this.rulesGroup.Controls.Add(this.rulesLabel11);
            this.rulesGroup.Controls.Add(this.rulesTextBox2);
            this.rulesGroup.Controls.Add(this.rulesLabel4);
            this.rulesGroup.Controls.Add(this.rulesTextBox3);
            this.rulesGroup.Controls.Add(this.rulesLabel5);
            this.rulesGroup.Controls.Add(this.rulesTextBox4);
            this.rulesGroup.Controls.Add(this.rulesLabel6);
            this.rulesGroup.Controls.Add(this.rulesTextBox5);
            this.rulesGroup.Controls.Add(this.rulesLabel7);
            this.rulesGroup.Controls.Add(this.rulesTextBox6);
            this.rulesGroup.Controls.Add(this.rulesLabel8);
            this.rulesGroup.Controls.Add(this.rulesTextBox7);
            this.rulesGroup.Controls.Add(this.rulesLabel9);
            this.rulesGroup.Controls.Add(this.rulesTextBox8);
            this.rulesGroup.Controls.Add(this.rulesLabel10);
            this.rulesGroup.Controls.Add(this.rulesTextBox1);
            this.rulesGroup.Controls.Add(this.rulesLabel1);
            this.rulesGroup.Location = new global::System.Drawing.Point(3, 90);
            this.rulesGroup.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011226);
            this.rulesGroup.Size = new global::System.Drawing.Size(363, 331);
            this.rulesGroup.TabIndex = 0;
            this.rulesGroup.TabStop = false;
            // 
            // exportTextBox26
            // 
            this.exportTextBox26.Location = new global::System.Drawing.Point(108, 262);
            this.exportTextBox26.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011210);
            this.exportTextBox26.Size = new global::System.Drawing.Size(205, 20);
            this.exportTextBox26.TabIndex = 17;
            // 
            // exportTextBox25
            // 
            this.exportTextBox25.Location = new global::System.Drawing.Point(108, 237);
            this.exportTextBox25.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011233);
            this.exportTextBox25.Size = new global::System.Drawing.Size(205, 20);
            this.exportTextBox25.TabIndex = 17;
            // 
            // exportLabel20
            // 
            this.exportLabel20.AutoSize = true;
            this.exportLabel20.Location = new global::System.Drawing.Point(28, 265);
            this.exportLabel20.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048983115);
            this.exportLabel20.Size = new global::System.Drawing.Size(76, 13);
            this.exportLabel20.TabIndex = 16;
            this.exportLabel20.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012190);
            // 
            // rulesTextBox9
            // 
            this.rulesTextBox9.Location = new global::System.Drawing.Point(108, 288);
            this.rulesTextBox9.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012216);
            this.rulesTextBox9.Size = new global::System.Drawing.Size(205, 20);
            this.rulesTextBox9.TabIndex = 17;
            // 
            // exportLabel19
            // 
            this.exportLabel19.AutoSize = true;
            this.exportLabel19.Location = new global::System.Drawing.Point(28, 240);
            this.exportLabel19.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048978571);
            this.exportLabel19.Size = new global::System.Drawing.Size(74, 13);
            this.exportLabel19.TabIndex = 16;
            this.exportLabel19.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012218);
            // 
            // rulesLabel11
            // 
            this.rulesLabel11.AutoSize = true;
            this.rulesLabel11.Location = new global::System.Drawing.Point(64, 291);
            this.rulesLabel11.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969929);
            this.rulesLabel11.Size = new global::System.Drawing.Size(38, 13);
            this.rulesLabel11.TabIndex = 16;
            this.rulesLabel11.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049013867);
            // 
            // rulesTextBox2
            // 
            this.rulesTextBox2.Location = new global::System.Drawing.Point(108, 210);
            this.rulesTextBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012118);
            this.rulesTextBox2.Size = new global::System.Drawing.Size(205, 20);
            this.rulesTextBox2.TabIndex = 15;
            // 
            // rulesLabel4
            // 
            this.rulesLabel4.AutoSize = true;
            this.rulesLabel4.Location = new global::System.Drawing.Point(50, 213);
            this.rulesLabel4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048984049);
            this.rulesLabel4.Size = new global::System.Drawing.Size(52, 13);
            this.rulesLabel4.TabIndex = 14;
            this.rulesLabel4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012099);
            // 
            // rulesTextBox3
            // 
            this.rulesTextBox3.Location = new global::System.Drawing.Point(108, 184);
            this.rulesTextBox3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012147);
            this.rulesTextBox3.Size = new global::System.Drawing.Size(205, 20);
            this.rulesTextBox3.TabIndex = 13;
            // 
            // rulesLabel5
            // 
            this.rulesLabel5.AutoSize = true;
            this.rulesLabel5.Location = new global::System.Drawing.Point(43, 187);
            this.rulesLabel5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048983948);
            this.rulesLabel5.Size = new global::System.Drawing.Size(59, 13);
            this.rulesLabel5.TabIndex = 12;
            this.rulesLabel5.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012130);
            // 
            // rulesTextBox4
            // 
            this.rulesTextBox4.Location = new global::System.Drawing.Point(108, 158);
            this.rulesTextBox4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012063);
            this.rulesTextBox4.Size = new global::System.Drawing.Size(205, 20);
            this.rulesTextBox4.TabIndex = 11;
            // 
            // rulesLabel6
            // 
            this.rulesLabel6.AutoSize = true;
            this.rulesLabel6.Location = new global::System.Drawing.Point(30, 161);
            this.rulesLabel6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048974837);
            this.rulesLabel6.Size = new global::System.Drawing.Size(72, 13);
            this.rulesLabel6.TabIndex = 10;
            this.rulesLabel6.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012041);
            // 
            // rulesTextBox5
            // 
            this.rulesTextBox5.Location = new global::System.Drawing.Point(108, 132);
            this.rulesTextBox5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012070);
            this.rulesTextBox5.Size = new global::System.Drawing.Size(205, 20);
            this.rulesTextBox5.TabIndex = 9;
            // 
            // rulesLabel7
            // 
            this.rulesLabel7.AutoSize = true;
            this.rulesLabel7.Location = new global::System.Drawing.Point(50, 135);
            this.rulesLabel7.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048978301);
            this.rulesLabel7.Size = new global::System.Drawing.Size(52, 13);
            this.rulesLabel7.TabIndex = 8;
            this.rulesLabel7.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011987);
            // 
            // rulesTextBox6
            // 
            this.rulesTextBox6.Location = new global::System.Drawing.Point(108, 106);
            this.rulesTextBox6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011974);
            this.rulesTextBox6.Size = new global::System.Drawing.Size(205, 20);
            this.rulesTextBox6.TabIndex = 7;
            // 
            // rulesLabel8
            // 
            this.rulesLabel8.AutoSize = true;
            this.rulesLabel8.Location = new global::System.Drawing.Point(29, 109);
            this.rulesLabel8.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048980395);
            this.rulesLabel8.Size = new global::System.Drawing.Size(73, 13);
            this.rulesLabel8.TabIndex = 6;
            this.rulesLabel8.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049012018);
            // 
            // rulesTextBox7
            // 
            this.rulesTextBox7.Location = new global::System.Drawing.Point(108, 80);
            this.rulesTextBox7.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049012013);
            this.rulesTextBox7.Size = new global::System.Drawing.Size(205, 20);
            this.rulesTextBox7.TabIndex = 5;
            // 
            // rulesLabel9
            // 
            this.rulesLabel9.AutoSize = true;
            this.rulesLabel9.Location = new global::System.Drawing.Point(58, 83);
            this.rulesLabel9.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048980365);
            this.rulesLabel9.Size = new global::System.Drawing.Size(44, 13);
            this.rulesLabel9.TabIndex = 4;
            this.rulesLabel9.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011936);
            // 
            // rulesTextBox8
            // 
            this.rulesTextBox8.Location = new global::System.Drawing.Point(108, 54);
            this.rulesTextBox8.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011905);
            this.rulesTextBox8.Size = new global::System.Drawing.Size(205, 20);
            this.rulesTextBox8.TabIndex = 3;
            // 
            // rulesLabel10
            // 
            this.rulesLabel10.AutoSize = true;
            this.rulesLabel10.Location = new global::System.Drawing.Point(43, 57);
            this.rulesLabel10.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048980464);
            this.rulesLabel10.Size = new global::System.Drawing.Size(59, 13);
            this.rulesLabel10.TabIndex = 2;
            this.rulesLabel10.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011968);
            // 
            // rulesTextBox1
            // 
            this.rulesTextBox1.Location = new global::System.Drawing.Point(108, 28);
            this.rulesTextBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011950);
            this.rulesTextBox1.Size = new global::System.Drawing.Size(205, 20);
            this.rulesTextBox1.TabIndex = 1;
            // 
            // rulesLabel1
            // 
            this.rulesLabel1.AutoSize = true;
            this.rulesLabel1.Location = new global::System.Drawing.Point(71, 31);
            this.rulesLabel1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011871);
            this.rulesLabel1.Size = new global::System.Drawing.Size(31, 13);
            this.rulesLabel1.TabIndex = 0;
            this.rulesLabel1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011842);
            // 
            // rulesLabel2
            // 
            this.rulesLabel2.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.rulesLabel2.AutoSize = true;
            this.rulesLabel2.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 14.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rulesLabel2.Location = new global::System.Drawing.Point(91, 59);
            this.rulesLabel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048980297);
            this.rulesLabel2.Size = new global::System.Drawing.Size(186, 24);
            this.rulesLabel2.TabIndex = 1;
            this.rulesLabel2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011276);
            // 
            // rulesLabel3
            // 
            this.rulesLabel3.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rulesLabel3.Location = new global::System.Drawing.Point(3, 0);
            this.rulesLabel3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048974458);
            this.rulesLabel3.Size = new global::System.Drawing.Size(363, 51);
            this.rulesLabel3.TabIndex = 40;
            this.rulesLabel3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011893);
            this.rulesLabel3.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // optionsTab
            // 
            this.optionsTab.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.optionsTab.Controls.Add(this.optionsLayout);
            this.optionsTab.Location = new global::System.Drawing.Point(4, 4);
            this.optionsTab.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011835);
            this.optionsTab.Padding = new global::System.Windows.Forms.Padding(3);
            this.optionsTab.Size = new global::System.Drawing.Size(380, 443);
            this.optionsTab.TabIndex = 8;
            this.optionsTab.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011820);
            // 
            // optionsLayout
            // 
            this.optionsLayout.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.optionsLayout.ColumnCount = 1;
            this.optionsLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.optionsLayout.Controls.Add(this.optionsGroup1, 0, 1);
            this.optionsLayout.Controls.Add(this.optionsLabel1, 0, 0);
            this.optionsLayout.Location = new global::System.Drawing.Point(0, 0);
            this.optionsLayout.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011715);
            this.optionsLayout.RowCount = 2;
            this.optionsLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 11.96388F));
            this.optionsLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 88.03612F));
            this.optionsLayout.Size = new global::System.Drawing.Size(380, 443);
            this.optionsLayout.TabIndex = 0;
            // 
            // optionsGroup1
            // 
            this.optionsGroup1.Controls.Add(this.optionsGroup2);
            this.optionsGroup1.Controls.Add(this.optionsRadio5);
            this.optionsGroup1.Controls.Add(this.optionsLabel9);
            this.optionsGroup1.Controls.Add(this.optionsRadio4);
            this.optionsGroup1.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.optionsGroup1.Location = new global::System.Drawing.Point(3, 55);
            this.optionsGroup1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048970896);
            this.optionsGroup1.Size = new global::System.Drawing.Size(374, 385);
            this.optionsGroup1.TabIndex = 42;
            this.optionsGroup1.TabStop = false;
            this.optionsGroup1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048970937);
            // 
            // optionsGroup2
            // 
            this.optionsGroup2.Controls.Add(this.optionsBaseLabel);
            this.optionsGroup2.Controls.Add(this.optionsBaseComboBox);
            this.optionsGroup2.Controls.Add(this.optionsRadio3);
            this.optionsGroup2.Controls.Add(this.optionsRadio2);
            this.optionsGroup2.Controls.Add(this.optionsLabel2);
            this.optionsGroup2.Controls.Add(this.optionsPanel);
            this.optionsGroup2.Controls.Add(this.optionsLabel3);
            this.optionsGroup2.Controls.Add(this.optionsRadio1);
            this.optionsGroup2.Controls.Add(this.optionsTextBox1);
            this.optionsGroup2.Location = new global::System.Drawing.Point(26, 90);
            this.optionsGroup2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048978734);
            this.optionsGroup2.Size = new global::System.Drawing.Size(340, 289);
            this.optionsGroup2.TabIndex = 66;
            this.optionsGroup2.TabStop = false;
            // 
            // optionsBaseLabel
            // 
            this.optionsBaseLabel.Anchor = (global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right));
            this.optionsBaseLabel.AutoSize = true;
            this.optionsBaseLabel.Location = new global::System.Drawing.Point(45, 50);
            this.optionsBaseLabel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969303);
            this.optionsBaseLabel.Size = new global::System.Drawing.Size(72, 13);
            this.optionsBaseLabel.TabIndex = 27;
            this.optionsBaseLabel.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048969282);
            this.optionsBaseLabel.Translatable = true;
            // 
            // optionsBaseComboBox
            // 
            this.optionsBaseComboBox.Anchor = (global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right));
            this.optionsBaseComboBox.FormattingEnabled = true;
            this.optionsBaseComboBox.Location = new global::System.Drawing.Point(126, 47);
            this.optionsBaseComboBox.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969339);
            this.optionsBaseComboBox.Size = new global::System.Drawing.Size(205, 21);
            this.optionsBaseComboBox.TabIndex = 31;
            this.optionsBaseComboBox.Translatable = true;
            // 
            // optionsRadio3
            // 
            this.optionsRadio3.AutoSize = true;
            this.optionsRadio3.Location = new global::System.Drawing.Point(11, 19);
            this.optionsRadio3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969370);
            this.optionsRadio3.Size = new global::System.Drawing.Size(106, 17);
            this.optionsRadio3.TabIndex = 30;
            this.optionsRadio3.TabStop = true;
            this.optionsRadio3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048969407);
            this.optionsRadio3.UseVisualStyleBackColor = true;
            // 
            // optionsRadio2
            // 
            this.optionsRadio2.AutoSize = true;
            this.optionsRadio2.Location = new global::System.Drawing.Point(12, 79);
            this.optionsRadio2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969458);
            this.optionsRadio2.Size = new global::System.Drawing.Size(87, 17);
            this.optionsRadio2.TabIndex = 32;
            this.optionsRadio2.TabStop = true;
            this.optionsRadio2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048969451);
            this.optionsRadio2.UseVisualStyleBackColor = true;
            // 
            // optionsLabel2
            // 
            this.optionsLabel2.AutoSize = true;
            this.optionsLabel2.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsLabel2.Location = new global::System.Drawing.Point(157, 261);
            this.optionsLabel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048970833);
            this.optionsLabel2.Size = new global::System.Drawing.Size(81, 13);
            this.optionsLabel2.TabIndex = 62;
            this.optionsLabel2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048970819);
            // 
            // optionsPanel
            // 
            this.optionsPanel.Controls.Add(this.optionsComboBox1);
            this.optionsPanel.Controls.Add(this.optionsComboBox2);
            this.optionsPanel.Controls.Add(this.optionsLabel4);
            this.optionsPanel.Controls.Add(this.optionsTextBox2);
            this.optionsPanel.Controls.Add(this.optionsLabel5);
            this.optionsPanel.Controls.Add(this.optionsLabel6);
            this.optionsPanel.Controls.Add(this.optionsComboBox3);
            this.optionsPanel.Controls.Add(this.optionsLabel7);
            this.optionsPanel.Controls.Add(this.optionsLabel8);
            this.optionsPanel.Controls.Add(this.optionsComboBox4);
            this.optionsPanel.Location = new global::System.Drawing.Point(26, 102);
            this.optionsPanel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969714);
            this.optionsPanel.Size = new global::System.Drawing.Size(306, 98);
            this.optionsPanel.TabIndex = 58;
            // 
            // optionsComboBox1
            // 
            this.optionsComboBox1.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optionsComboBox1.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsComboBox1.FormattingEnabled = true;
            this.optionsComboBox1.Location = new global::System.Drawing.Point(210, 7);
            this.optionsComboBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969708);
            this.optionsComboBox1.Size = new global::System.Drawing.Size(80, 21);
            this.optionsComboBox1.TabIndex = 34;
            // 
            // optionsComboBox2
            // 
            this.optionsComboBox2.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsComboBox2.FormattingEnabled = true;
            this.optionsComboBox2.Location = new global::System.Drawing.Point(70, 8);
            this.optionsComboBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969625);
            this.optionsComboBox2.Size = new global::System.Drawing.Size(81, 21);
            this.optionsComboBox2.TabIndex = 33;
            // 
            // optionsLabel4
            // 
            this.optionsLabel4.AutoSize = true;
            this.optionsLabel4.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsLabel4.Location = new global::System.Drawing.Point(11, 12);
            this.optionsLabel4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969564);
            this.optionsLabel4.Size = new global::System.Drawing.Size(53, 13);
            this.optionsLabel4.TabIndex = 49;
            this.optionsLabel4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048969592);
            // 
            // optionsTextBox2
            // 
            this.optionsTextBox2.Location = new global::System.Drawing.Point(70, 39);
            this.optionsTextBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969575);
            this.optionsTextBox2.Size = new global::System.Drawing.Size(81, 20);
            this.optionsTextBox2.TabIndex = 35;
            // 
            // optionsLabel5
            // 
            this.optionsLabel5.AutoSize = true;
            this.optionsLabel5.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsLabel5.Location = new global::System.Drawing.Point(159, 12);
            this.optionsLabel5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048980212);
            this.optionsLabel5.Size = new global::System.Drawing.Size(45, 13);
            this.optionsLabel5.TabIndex = 51;
            this.optionsLabel5.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048969496);
            // 
            // optionsLabel6
            // 
            this.optionsLabel6.AutoSize = true;
            this.optionsLabel6.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsLabel6.Location = new global::System.Drawing.Point(171, 43);
            this.optionsLabel6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048984085);
            this.optionsLabel6.Size = new global::System.Drawing.Size(33, 13);
            this.optionsLabel6.TabIndex = 53;
            this.optionsLabel6.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048969477);
            // 
            // optionsComboBox3
            // 
            this.optionsComboBox3.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optionsComboBox3.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsComboBox3.FormattingEnabled = true;
            this.optionsComboBox3.Location = new global::System.Drawing.Point(70, 70);
            this.optionsComboBox3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969482);
            this.optionsComboBox3.Size = new global::System.Drawing.Size(80, 21);
            this.optionsComboBox3.TabIndex = 37;
            // 
            // optionsLabel7
            // 
            this.optionsLabel7.AutoSize = true;
            this.optionsLabel7.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsLabel7.Location = new global::System.Drawing.Point(21, 74);
            this.optionsLabel7.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048976156);
            this.optionsLabel7.Size = new global::System.Drawing.Size(44, 13);
            this.optionsLabel7.TabIndex = 57;
            this.optionsLabel7.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048969520);
            // 
            // optionsLabel8
            // 
            this.optionsLabel8.AutoSize = true;
            this.optionsLabel8.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsLabel8.Location = new global::System.Drawing.Point(6, 42);
            this.optionsLabel8.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048983497);
            this.optionsLabel8.Size = new global::System.Drawing.Size(58, 13);
            this.optionsLabel8.TabIndex = 55;
            this.optionsLabel8.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048969439);
            // 
            // optionsComboBox4
            // 
            this.optionsComboBox4.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optionsComboBox4.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsComboBox4.FormattingEnabled = true;
            this.optionsComboBox4.Location = new global::System.Drawing.Point(210, 38);
            this.optionsComboBox4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969423);
            this.optionsComboBox4.Size = new global::System.Drawing.Size(80, 21);
            this.optionsComboBox4.TabIndex = 36;
            // 
            // optionsLabel3
            // 
            this.optionsLabel3.AutoSize = true;
            this.optionsLabel3.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsLabel3.Location = new global::System.Drawing.Point(50, 239);
            this.optionsLabel3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048970880);
            this.optionsLabel3.Size = new global::System.Drawing.Size(49, 13);
            this.optionsLabel3.TabIndex = 61;
            this.optionsLabel3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048970850);
            // 
            // optionsRadio1
            // 
            this.optionsRadio1.AutoSize = true;
            this.optionsRadio1.Location = new global::System.Drawing.Point(14, 213);
            this.optionsRadio1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969687);
            this.optionsRadio1.Size = new global::System.Drawing.Size(83, 17);
            this.optionsRadio1.TabIndex = 59;
            this.optionsRadio1.TabStop = true;
            this.optionsRadio1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048969667);
            this.optionsRadio1.UseVisualStyleBackColor = true;
            // 
            // optionsTextBox1
            // 
            this.optionsTextBox1.Location = new global::System.Drawing.Point(108, 236);
            this.optionsTextBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048970791);
            this.optionsTextBox1.Size = new global::System.Drawing.Size(128, 20);
            this.optionsTextBox1.TabIndex = 60;
            // 
            // optionsRadio5
            // 
            this.optionsRadio5.AutoSize = true;
            this.optionsRadio5.Location = new global::System.Drawing.Point(15, 70);
            this.optionsRadio5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011771);
            this.optionsRadio5.Size = new global::System.Drawing.Size(98, 17);
            this.optionsRadio5.TabIndex = 65;
            this.optionsRadio5.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010646);
            this.optionsRadio5.UseVisualStyleBackColor = true;
            // 
            // optionsLabel9
            // 
            this.optionsLabel9.AutoSize = true;
            this.optionsLabel9.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 6.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsLabel9.Location = new global::System.Drawing.Point(36, 47);
            this.optionsLabel9.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048996557);
            this.optionsLabel9.Size = new global::System.Drawing.Size(309, 12);
            this.optionsLabel9.TabIndex = 64;
            this.optionsLabel9.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010640);
            // 
            // optionsRadio4
            // 
            this.optionsRadio4.AutoSize = true;
            this.optionsRadio4.Checked = true;
            this.optionsRadio4.Location = new global::System.Drawing.Point(15, 29);
            this.optionsRadio4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049010620);
            this.optionsRadio4.Size = new global::System.Drawing.Size(97, 17);
            this.optionsRadio4.TabIndex = 63;
            this.optionsRadio4.TabStop = true;
            this.optionsRadio4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010516);
            this.optionsRadio4.UseVisualStyleBackColor = true;
            // 
            // optionsLabel1
            // 
            this.optionsLabel1.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.optionsLabel1.Location = new global::System.Drawing.Point(3, 0);
            this.optionsLabel1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048969979);
            this.optionsLabel1.Size = new global::System.Drawing.Size(374, 52);
            this.optionsLabel1.TabIndex = 41;
            this.optionsLabel1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010507);
            this.optionsLabel1.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // exportTab
            // 
            this.exportTab.Controls.Add(this.exportLayout);
            this.exportTab.Location = new global::System.Drawing.Point(4, 4);
            this.exportTab.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048998849);
            this.exportTab.Padding = new global::System.Windows.Forms.Padding(3);
            this.exportTab.Size = new global::System.Drawing.Size(380, 443);
            this.exportTab.TabIndex = 10;
            this.exportTab.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048971241);
            // 
            // exportLayout
            // 
            this.exportLayout.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.exportLayout.ColumnCount = 1;
            this.exportLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.exportLayout.Controls.Add(this.exportGroup1, 0, 1);
            this.exportLayout.Controls.Add(this.exportLabel6, 0, 0);
            this.exportLayout.Location = new global::System.Drawing.Point(8, 8);
            this.exportLayout.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049010388);
            this.exportLayout.RowCount = 2;
            this.exportLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 11.96388F));
            this.exportLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 88.03612F));
            this.exportLayout.Size = new global::System.Drawing.Size(380, 443);
            this.exportLayout.TabIndex = 1;
            // 
            // exportGroup1
            // 
            this.exportGroup1.Controls.Add(this.exportGroup5);
            this.exportGroup1.Controls.Add(this.exportGroup2);
            this.exportGroup1.Controls.Add(this.exportGroup3);
            this.exportGroup1.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.exportGroup1.Location = new global::System.Drawing.Point(3, 55);
            this.exportGroup1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048978900);
            this.exportGroup1.Size = new global::System.Drawing.Size(374, 385);
            this.exportGroup1.TabIndex = 42;
            this.exportGroup1.TabStop = false;
            this.exportGroup1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048971241);
            // 
            // exportGroup5
            // 
            this.exportGroup5.Controls.Add(this.exportRadio7);
            this.exportGroup5.Controls.Add(this.exportRadio8);
            this.exportGroup5.Location = new global::System.Drawing.Point(7, 309);
            this.exportGroup5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049010380);
            this.exportGroup5.Size = new global::System.Drawing.Size(359, 56);
            this.exportGroup5.TabIndex = 68;
            this.exportGroup5.TabStop = false;
            this.exportGroup5.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010425);
            // 
            // exportRadio7
            // 
            this.exportRadio7.AutoSize = true;
            this.exportRadio7.Location = new global::System.Drawing.Point(120, 24);
            this.exportRadio7.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049010335);
            this.exportRadio7.Size = new global::System.Drawing.Size(46, 17);
            this.exportRadio7.TabIndex = 0;
            this.exportRadio7.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049001941);
            this.exportRadio7.UseVisualStyleBackColor = true;
            // 
            // exportRadio8
            // 
            this.exportRadio8.AutoSize = true;
            this.exportRadio8.Checked = true;
            this.exportRadio8.Location = new global::System.Drawing.Point(10, 24);
            this.exportRadio8.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049010308);
            this.exportRadio8.Size = new global::System.Drawing.Size(67, 17);
            this.exportRadio8.TabIndex = 0;
            this.exportRadio8.TabStop = true;
            this.exportRadio8.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010353);
            this.exportRadio8.UseVisualStyleBackColor = true;
            // 
            // exportGroup2
            // 
            this.exportGroup2.Controls.Add(this.exportRadio1);
            this.exportGroup2.Controls.Add(this.exportLabel1);
            this.exportGroup2.Controls.Add(this.exportRadio2);
            this.exportGroup2.Controls.Add(this.exportLabel2);
            this.exportGroup2.Location = new global::System.Drawing.Point(7, 202);
            this.exportGroup2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049010340);
            this.exportGroup2.Size = new global::System.Drawing.Size(360, 99);
            this.exportGroup2.TabIndex = 67;
            this.exportGroup2.TabStop = false;
            this.exportGroup2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010266);
            // 
            // exportRadio1
            // 
            this.exportRadio1.AutoSize = true;
            this.exportRadio1.Location = new global::System.Drawing.Point(10, 55);
            this.exportRadio1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049010292);
            this.exportRadio1.Size = new global::System.Drawing.Size(137, 17);
            this.exportRadio1.TabIndex = 63;
            this.exportRadio1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010208);
            this.exportRadio1.UseVisualStyleBackColor = true;
            // 
            // exportLabel1
            // 
            this.exportLabel1.AutoSize = true;
            this.exportLabel1.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 6.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportLabel1.Location = new global::System.Drawing.Point(29, 72);
            this.exportLabel1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048983332);
            this.exportLabel1.Size = new global::System.Drawing.Size(216, 12);
            this.exportLabel1.TabIndex = 64;
            this.exportLabel1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010225);
            // 
            // exportRadio2
            // 
            this.exportRadio2.AutoSize = true;
            this.exportRadio2.Checked = true;
            this.exportRadio2.Location = new global::System.Drawing.Point(10, 23);
            this.exportRadio2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011192);
            this.exportRadio2.Size = new global::System.Drawing.Size(117, 17);
            this.exportRadio2.TabIndex = 63;
            this.exportRadio2.TabStop = true;
            this.exportRadio2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011169);
            this.exportRadio2.UseVisualStyleBackColor = true;
            // 
            // exportLabel2
            // 
            this.exportLabel2.AutoSize = true;
            this.exportLabel2.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 6.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportLabel2.Location = new global::System.Drawing.Point(28, 39);
            this.exportLabel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048979120);
            this.exportLabel2.Size = new global::System.Drawing.Size(187, 12);
            this.exportLabel2.TabIndex = 64;
            this.exportLabel2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011098);
            // 
            // exportGroup3
            // 
            this.exportGroup3.Controls.Add(this.exportRadio6);
            this.exportGroup3.Controls.Add(this.exportLabel7);
            this.exportGroup3.Controls.Add(this.exportRadio3);
            this.exportGroup3.Controls.Add(this.exportLabel3);
            this.exportGroup3.Controls.Add(this.exportRadio4);
            this.exportGroup3.Controls.Add(this.exportLabel4);
            this.exportGroup3.Controls.Add(this.exportRadio5);
            this.exportGroup3.Controls.Add(this.exportLabel5);
            this.exportGroup3.Location = new global::System.Drawing.Point(6, 21);
            this.exportGroup3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011030);
            this.exportGroup3.Size = new global::System.Drawing.Size(360, 174);
            this.exportGroup3.TabIndex = 66;
            this.exportGroup3.TabStop = false;
            this.exportGroup3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049011014);
            // 
            // exportRadio6
            // 
            this.exportRadio6.AutoSize = true;
            this.exportRadio6.Location = new global::System.Drawing.Point(10, 124);
            this.exportRadio6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049011066);
            this.exportRadio6.Size = new global::System.Drawing.Size(236, 17);
            this.exportRadio6.TabIndex = 63;
            this.exportRadio6.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010950);
            this.exportRadio6.UseVisualStyleBackColor = true;
            // 
            // exportLabel7
            // 
            this.exportLabel7.AutoSize = true;
            this.exportLabel7.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 6.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportLabel7.Location = new global::System.Drawing.Point(29, 143);
            this.exportLabel7.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048984349);
            this.exportLabel7.Size = new global::System.Drawing.Size(319, 12);
            this.exportLabel7.TabIndex = 64;
            this.exportLabel7.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010911);
            // 
            // exportRadio3
            // 
            this.exportRadio3.AutoSize = true;
            this.exportRadio3.Location = new global::System.Drawing.Point(10, 89);
            this.exportRadio3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049010829);
            this.exportRadio3.Size = new global::System.Drawing.Size(243, 17);
            this.exportRadio3.TabIndex = 63;
            this.exportRadio3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010851);
            this.exportRadio3.UseVisualStyleBackColor = true;
            // 
            // exportLabel3
            // 
            this.exportLabel3.AutoSize = true;
            this.exportLabel3.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 6.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportLabel3.Location = new global::System.Drawing.Point(29, 108);
            this.exportLabel3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048982640);
            this.exportLabel3.Size = new global::System.Drawing.Size(327, 12);
            this.exportLabel3.TabIndex = 64;
            this.exportLabel3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049010813);
            // 
            // exportRadio4
            // 
            this.exportRadio4.AutoSize = true;
            this.exportRadio4.Location = new global::System.Drawing.Point(10, 55);
            this.exportRadio4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049010732);
            this.exportRadio4.Size = new global::System.Drawing.Size(235, 17);
            this.exportRadio4.TabIndex = 63;
            this.exportRadio4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049017845);
            this.exportRadio4.UseVisualStyleBackColor = true;
            // 
            // exportLabel4
            // 
            this.exportLabel4.AutoSize = true;
            this.exportLabel4.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 6.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportLabel4.Location = new global::System.Drawing.Point(29, 72);
            this.exportLabel4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048982576);
            this.exportLabel4.Size = new global::System.Drawing.Size(317, 12);
            this.exportLabel4.TabIndex = 64;
            this.exportLabel4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049017743);
            // 
            // exportRadio5
            // 
            this.exportRadio5.AutoSize = true;
            this.exportRadio5.Checked = true;
            this.exportRadio5.Location = new global::System.Drawing.Point(10, 23);
            this.exportRadio5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049017726);
            this.exportRadio5.Size = new global::System.Drawing.Size(58, 17);
            this.exportRadio5.TabIndex = 63;
            this.exportRadio5.TabStop = true;
            this.exportRadio5.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049017705);
            this.exportRadio5.UseVisualStyleBackColor = true;
            // 
            // exportLabel5
            // 
            this.exportLabel5.AutoSize = true;
            this.exportLabel5.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 6.75F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportLabel5.Location = new global::System.Drawing.Point(28, 39);
            this.exportLabel5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048978685);
            this.exportLabel5.Size = new global::System.Drawing.Size(160, 12);
            this.exportLabel5.TabIndex = 64;
            this.exportLabel5.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049017630);
            // 
            // exportLabel6
            // 
            this.exportLabel6.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportLabel6.Location = new global::System.Drawing.Point(3, 0);
            this.exportLabel6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049017645);
            this.exportLabel6.Size = new global::System.Drawing.Size(369, 52);
            this.exportLabel6.TabIndex = 41;
            this.exportLabel6.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049017567);
            this.exportLabel6.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // printTab
            // 
            this.printTab.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.printTab.Controls.Add(this.printLayout);
            this.printTab.Location = new global::System.Drawing.Point(4, 4);
            this.printTab.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049017436);
            this.printTab.Padding = new global::System.Windows.Forms.Padding(3);
            this.printTab.Size = new global::System.Drawing.Size(380, 443);
            this.printTab.TabIndex = 9;
            this.printTab.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049000920);
            // 
            // printLayout
            // 
            this.printLayout.BackColor = global::System.Drawing.Color.FromArgb(234, 234, 236);
            this.printLayout.ColumnCount = 1;
            this.printLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.printLayout.Controls.Add(this.printGroup1, 0, 2);
            this.printLayout.Controls.Add(this.printLabel5, 0, 1);
            this.printLayout.Controls.Add(this.printLabel6, 0, 0);
            this.printLayout.Location = new global::System.Drawing.Point(6, 4);
            this.printLayout.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049017459);
            this.printLayout.RowCount = 3;
            this.printLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 64.28571F));
            this.printLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 35.71429F));
            this.printLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 346F));
            this.printLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20F));
            this.printLayout.Size = new global::System.Drawing.Size(369, 434);
            this.printLayout.TabIndex = 2;
            // 
            // printGroup1
            // 
            this.printGroup1.Controls.Add(this.printGroup2);
            this.printGroup1.Controls.Add(this.printCheckBox3);
            this.printGroup1.Location = new global::System.Drawing.Point(3, 90);
            this.printGroup1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048978998);
            this.printGroup1.Size = new global::System.Drawing.Size(363, 331);
            this.printGroup1.TabIndex = 0;
            this.printGroup1.TabStop = false;
            // 
            // printGroup2
            // 
            this.printGroup2.Controls.Add(this.printCheckBox4);
            this.printGroup2.Controls.Add(this.printTextBox3);
            this.printGroup2.Controls.Add(this.printLabel7);
            this.printGroup2.Controls.Add(this.printCheckBox5);
            this.printGroup2.Controls.Add(this.printTextBox4);
            this.printGroup2.Controls.Add(this.printLabel8);
            this.printGroup2.Controls.Add(this.printCheckBox6);
            this.printGroup2.Controls.Add(this.printTextBox5);
            this.printGroup2.Controls.Add(this.printLabel9);
            this.printGroup2.Controls.Add(this.printLabel1);
            this.printGroup2.Controls.Add(this.printLabel2);
            this.printGroup2.Controls.Add(this.printCheckBox1);
            this.printGroup2.Controls.Add(this.printCheckBox2);
            this.printGroup2.Controls.Add(this.printTextBox1);
            this.printGroup2.Controls.Add(this.printLabel3);
            this.printGroup2.Controls.Add(this.printTextBox2);
            this.printGroup2.Controls.Add(this.printLabel4);
            this.printGroup2.Location = new global::System.Drawing.Point(22, 76);
            this.printGroup2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048978063);
            this.printGroup2.Size = new global::System.Drawing.Size(317, 220);
            this.printGroup2.TabIndex = 5;
            this.printGroup2.TabStop = false;
            this.printGroup2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049017451);
            // 
            // printCheckBox4
            // 
            this.printCheckBox4.AutoSize = true;
            this.printCheckBox4.Location = new global::System.Drawing.Point(49, 155);
            this.printCheckBox4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049017401);
            this.printCheckBox4.Size = new global::System.Drawing.Size(15, 14);
            this.printCheckBox4.TabIndex = 15;
            this.printCheckBox4.UseVisualStyleBackColor = true;
            // 
            // printTextBox3
            // 
            this.printTextBox3.Location = new global::System.Drawing.Point(148, 152);
            this.printTextBox3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049017390);
            this.printTextBox3.Size = new global::System.Drawing.Size(103, 20);
            this.printTextBox3.TabIndex = 14;
            this.printTextBox3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049004406);
            // 
            // printLabel7
            // 
            this.printLabel7.AutoSize = true;
            this.printLabel7.Location = new global::System.Drawing.Point(70, 155);
            this.printLabel7.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048982541);
            this.printLabel7.Size = new global::System.Drawing.Size(31, 13);
            this.printLabel7.TabIndex = 13;
            this.printLabel7.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049018330);
            // 
            // printCheckBox5
            // 
            this.printCheckBox5.AutoSize = true;
            this.printCheckBox5.Location = new global::System.Drawing.Point(49, 126);
            this.printCheckBox5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049018317);
            this.printCheckBox5.Size = new global::System.Drawing.Size(15, 14);
            this.printCheckBox5.TabIndex = 12;
            this.printCheckBox5.UseVisualStyleBackColor = true;
            // 
            // printTextBox4
            // 
            this.printTextBox4.Location = new global::System.Drawing.Point(148, 126);
            this.printTextBox4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049018354);
            this.printTextBox4.Size = new global::System.Drawing.Size(103, 20);
            this.printTextBox4.TabIndex = 11;
            this.printTextBox4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049004406);
            // 
            // printLabel8
            // 
            this.printLabel8.AutoSize = true;
            this.printLabel8.Location = new global::System.Drawing.Point(70, 129);
            this.printLabel8.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048984413);
            this.printLabel8.Size = new global::System.Drawing.Size(31, 13);
            this.printLabel8.TabIndex = 10;
            this.printLabel8.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049018350);
            // 
            // printCheckBox6
            // 
            this.printCheckBox6.AutoSize = true;
            this.printCheckBox6.Location = new global::System.Drawing.Point(49, 100);
            this.printCheckBox6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049018257);
            this.printCheckBox6.Size = new global::System.Drawing.Size(15, 14);
            this.printCheckBox6.TabIndex = 9;
            this.printCheckBox6.UseVisualStyleBackColor = true;
            // 
            // printTextBox5
            // 
            this.printTextBox5.Location = new global::System.Drawing.Point(148, 100);
            this.printTextBox5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049018246);
            this.printTextBox5.Size = new global::System.Drawing.Size(103, 20);
            this.printTextBox5.TabIndex = 8;
            this.printTextBox5.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049004406);
            // 
            // printLabel9
            // 
            this.printLabel9.AutoSize = true;
            this.printLabel9.Location = new global::System.Drawing.Point(70, 103);
            this.printLabel9.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048983411);
            this.printLabel9.Size = new global::System.Drawing.Size(31, 13);
            this.printLabel9.TabIndex = 7;
            this.printLabel9.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049018290);
            // 
            // printLabel1
            // 
            this.printLabel1.AutoSize = true;
            this.printLabel1.Location = new global::System.Drawing.Point(168, 25);
            this.printLabel1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048984500);
            this.printLabel1.Size = new global::System.Drawing.Size(83, 13);
            this.printLabel1.TabIndex = 6;
            this.printLabel1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049018277);
            // 
            // printLabel2
            // 
            this.printLabel2.AutoSize = true;
            this.printLabel2.Location = new global::System.Drawing.Point(45, 25);
            this.printLabel2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048983428);
            this.printLabel2.Size = new global::System.Drawing.Size(56, 13);
            this.printLabel2.TabIndex = 6;
            this.printLabel2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049018194);
            // 
            // printCheckBox1
            // 
            this.printCheckBox1.AutoSize = true;
            this.printCheckBox1.Location = new global::System.Drawing.Point(49, 74);
            this.printCheckBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049018177);
            this.printCheckBox1.Size = new global::System.Drawing.Size(15, 14);
            this.printCheckBox1.TabIndex = 5;
            this.printCheckBox1.UseVisualStyleBackColor = true;
            // 
            // printCheckBox2
            // 
            this.printCheckBox2.AutoSize = true;
            this.printCheckBox2.Location = new global::System.Drawing.Point(49, 46);
            this.printCheckBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049018230);
            this.printCheckBox2.Size = new global::System.Drawing.Size(15, 14);
            this.printCheckBox2.TabIndex = 4;
            this.printCheckBox2.UseVisualStyleBackColor = true;
            // 
            // printTextBox1
            // 
            this.printTextBox1.Location = new global::System.Drawing.Point(148, 72);
            this.printTextBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049018215);
            this.printTextBox1.Size = new global::System.Drawing.Size(103, 20);
            this.printTextBox1.TabIndex = 3;
            this.printTextBox1.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049004406);
            // 
            // printLabel3
            // 
            this.printLabel3.AutoSize = true;
            this.printLabel3.Location = new global::System.Drawing.Point(70, 46);
            this.printLabel3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048984427);
            this.printLabel3.Size = new global::System.Drawing.Size(31, 13);
            this.printLabel3.TabIndex = 0;
            this.printLabel3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049018131);
            // 
            // printTextBox2
            // 
            this.printTextBox2.Location = new global::System.Drawing.Point(148, 43);
            this.printTextBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049018138);
            this.printTextBox2.Size = new global::System.Drawing.Size(103, 20);
            this.printTextBox2.TabIndex = 1;
            this.printTextBox2.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049004406);
            // 
            // printLabel4
            // 
            this.printLabel4.AutoSize = true;
            this.printLabel4.Location = new global::System.Drawing.Point(70, 75);
            this.printLabel4.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048984399);
            this.printLabel4.Size = new global::System.Drawing.Size(31, 13);
            this.printLabel4.TabIndex = 2;
            this.printLabel4.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049018166);
            // 
            // printCheckBox3
            // 
            this.printCheckBox3.AutoSize = true;
            this.printCheckBox3.Location = new global::System.Drawing.Point(22, 40);
            this.printCheckBox3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049018169);
            this.printCheckBox3.Size = new global::System.Drawing.Size(282, 17);
            this.printCheckBox3.TabIndex = 4;
            this.printCheckBox3.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049018072);
            this.printCheckBox3.UseVisualStyleBackColor = true;
            this.printCheckBox3.CheckedChanged += new global::System.EventHandler(this.HandleNoOp);
            // 
            // printLabel5
            // 
            this.printLabel5.Anchor = global::System.Windows.Forms.AnchorStyles.None;
            this.printLabel5.AutoSize = true;
            this.printLabel5.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 14.25F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.printLabel5.Location = new global::System.Drawing.Point(122, 59);
            this.printLabel5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048983239);
            this.printLabel5.Size = new global::System.Drawing.Size(125, 24);
            this.printLabel5.TabIndex = 1;
            this.printLabel5.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049018089);
            // 
            // printLabel6
            // 
            this.printLabel6.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.printLabel6.Location = new global::System.Drawing.Point(3, 0);
            this.printLabel6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048983219);
            this.printLabel6.Size = new global::System.Drawing.Size(363, 51);
            this.printLabel6.TabIndex = 40;
            this.printLabel6.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049017991);
            this.printLabel6.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // headerLabel
            // 
            this.headerLabel.BackColor = global::System.Drawing.Color.FromArgb(198, 198, 198);
            this.headerLabel.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.headerLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.headerLabel.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 14.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerLabel.Location = new global::System.Drawing.Point(640, 48);
            this.headerLabel.Margin = new global::System.Windows.Forms.Padding(0);
            this.headerLabel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049017949);
            this.headerLabel.Size = new global::System.Drawing.Size(388, 42);
            this.headerLabel.TabIndex = 3;
            this.headerLabel.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049017976);
            this.headerLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // editorLayout
            // 
            this.editorLayout.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.editorLayout.BackColor = global::System.Drawing.Color.FromArgb(198, 198, 198);
            this.editorLayout.ColumnCount = 2;
            this.editorLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.editorLayout.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 388F));
            this.editorLayout.Controls.Add(this.titleLabel, 0, 0);
            this.editorLayout.Controls.Add(this.mainTabs, 1, 2);
            this.editorLayout.Controls.Add(this.editPanel, 0, 4);
            this.editorLayout.Controls.Add(this.editorPanel, 0, 3);
            this.editorLayout.Controls.Add(this.customGridView, 0, 2);
            this.editorLayout.Controls.Add(this.topPanel, 0, 1);
            this.editorLayout.Controls.Add(this.headerLabel, 1, 1);
            this.editorLayout.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.editorLayout.Location = new global::System.Drawing.Point(0, 0);
            this.editorLayout.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049017966);
            this.editorLayout.RowCount = 5;
            this.editorLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 48F));
            this.editorLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 42F));
            this.editorLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.editorLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 33F));
            this.editorLayout.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 77F));
            this.editorLayout.Size = new global::System.Drawing.Size(1028, 566);
            this.editorLayout.TabIndex = 5;
            // 
            // titleLabel
            // 
            this.titleLabel.BackColor = global::System.Drawing.Color.Black;
            this.editorLayout.SetColumnSpan(this.titleLabel, 2);
            this.titleLabel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.titleLabel.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 12F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = global::System.Drawing.Color.White;
            this.titleLabel.Location = new global::System.Drawing.Point(0, 0);
            this.titleLabel.Margin = new global::System.Windows.Forms.Padding(0);
            this.titleLabel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049017857);
            this.titleLabel.Size = new global::System.Drawing.Size(1028, 48);
            this.titleLabel.TabIndex = 9;
            this.titleLabel.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049017907);
            this.titleLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // editPanel
            // 
            this.editPanel.AutoScroll = true;
            this.editPanel.BackColor = global::System.Drawing.Color.White;
            this.editPanel.ColumnCount = 8;
            this.editPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 10.04127F));
            this.editPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 17.19395F));
            this.editPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 10.04127F));
            this.editPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 15.54333F));
            this.editPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 7.152682F));
            this.editPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 14.03026F));
            this.editPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 10.17882F));
            this.editPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 15.68088F));
            this.editPanel.Controls.Add(this.footerLabel5, 0, 0);
            this.editPanel.Controls.Add(this.ruleComboBox, 1, 0);
            this.editPanel.Controls.Add(this.footerTextBox1, 3, 0);
            this.editPanel.Controls.Add(this.footerTextBox2, 7, 0);
            this.editPanel.Controls.Add(this.rulesLabel12, 0, 1);
            this.editPanel.Controls.Add(this.paymentTextBox1, 1, 1);
            this.editPanel.Controls.Add(this.rulesLabel13, 2, 1);
            this.editPanel.Controls.Add(this.rulesLabel14, 6, 1);
            this.editPanel.Controls.Add(this.paymentTextBox2, 3, 1);
            this.editPanel.Controls.Add(this.paymentTextBox3, 7, 1);
            this.editPanel.Controls.Add(this.footerLabel6, 4, 0);
            this.editPanel.Controls.Add(this.anchorCombo, 5, 0);
            this.editPanel.Controls.Add(this.footerLabel7, 2, 0);
            this.editPanel.Controls.Add(this.footerLabel8, 6, 0);
            this.editPanel.Controls.Add(this.rulesLabel15, 3, 2);
            this.editPanel.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.editPanel.Location = new global::System.Drawing.Point(3, 492);
            this.editPanel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016790);
            this.editPanel.RowCount = 3;
            this.editPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 42.25352F));
            this.editPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 36.61972F));
            this.editPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 19.71831F));
            this.editPanel.Size = new global::System.Drawing.Size(634, 71);
            this.editPanel.TabIndex = 2;
            // 
            // footerLabel5
            // 
            this.footerLabel5.Location = new global::System.Drawing.Point(3, 0);
            this.footerLabel5.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016782);
            this.footerLabel5.Size = new global::System.Drawing.Size(57, 24);
            this.footerLabel5.TabIndex = 0;
            this.footerLabel5.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049023667);
            this.footerLabel5.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ruleComboBox
            // 
            this.ruleComboBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.ruleComboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ruleComboBox.FormattingEnabled = true;
            this.ruleComboBox.Location = new global::System.Drawing.Point(66, 3);
            this.ruleComboBox.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016825);
            this.ruleComboBox.Size = new global::System.Drawing.Size(103, 21);
            this.ruleComboBox.TabIndex = 1;
            this.ruleComboBox.DropDown += new global::System.EventHandler(this.AdjustDropDownWidth);
            this.ruleComboBox.SelectedIndexChanged += new global::System.EventHandler(this.OnRuleChanged);
            // 
            // footerTextBox1
            // 
            this.footerTextBox1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.footerTextBox1.Location = new global::System.Drawing.Point(238, 3);
            this.footerTextBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016728);
            this.footerTextBox1.ReadOnly = true;
            this.footerTextBox1.Size = new global::System.Drawing.Size(92, 20);
            this.footerTextBox1.TabIndex = 3;
            // 
            // footerTextBox2
            // 
            this.footerTextBox2.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.footerTextBox2.Location = new global::System.Drawing.Point(534, 3);
            this.footerTextBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016707);
            this.footerTextBox2.ReadOnly = true;
            this.footerTextBox2.Size = new global::System.Drawing.Size(97, 20);
            this.footerTextBox2.TabIndex = 5;
            // 
            // rulesLabel12
            // 
            this.rulesLabel12.Location = new global::System.Drawing.Point(3, 30);
            this.rulesLabel12.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016767);
            this.rulesLabel12.Size = new global::System.Drawing.Size(57, 26);
            this.rulesLabel12.TabIndex = 6;
            this.rulesLabel12.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049016737);
            this.rulesLabel12.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.rulesLabel12.Visible = false;
            // 
            // paymentTextBox1
            // 
            this.paymentTextBox1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.paymentTextBox1.Location = new global::System.Drawing.Point(66, 33);
            this.paymentTextBox1.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016667);
            this.paymentTextBox1.Size = new global::System.Drawing.Size(103, 20);
            this.paymentTextBox1.TabIndex = 7;
            this.paymentTextBox1.Visible = false;
            // 
            // rulesLabel13
            // 
            this.rulesLabel13.Location = new global::System.Drawing.Point(175, 30);
            this.rulesLabel13.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016651);
            this.rulesLabel13.Size = new global::System.Drawing.Size(57, 26);
            this.rulesLabel13.TabIndex = 8;
            this.rulesLabel13.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049016699);
            this.rulesLabel13.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rulesLabel14
            // 
            this.rulesLabel14.AutoSize = true;
            this.rulesLabel14.Location = new global::System.Drawing.Point(470, 30);
            this.rulesLabel14.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016595);
            this.rulesLabel14.Size = new global::System.Drawing.Size(52, 26);
            this.rulesLabel14.TabIndex = 9;
            this.rulesLabel14.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049016581);
            this.rulesLabel14.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.rulesLabel14.Visible = false;
            // 
            // paymentTextBox2
            // 
            this.paymentTextBox2.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.paymentTextBox2.Location = new global::System.Drawing.Point(238, 33);
            this.paymentTextBox2.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016639);
            this.paymentTextBox2.Size = new global::System.Drawing.Size(92, 20);
            this.paymentTextBox2.TabIndex = 10;
            this.paymentTextBox2.Visible = false;
            // 
            // paymentTextBox3
            // 
            this.paymentTextBox3.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.paymentTextBox3.Location = new global::System.Drawing.Point(534, 33);
            this.paymentTextBox3.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016621);
            this.paymentTextBox3.Size = new global::System.Drawing.Size(97, 20);
            this.paymentTextBox3.TabIndex = 11;
            this.paymentTextBox3.Visible = false;
            // 
            // footerLabel6
            // 
            this.footerLabel6.AutoSize = true;
            this.footerLabel6.Location = new global::System.Drawing.Point(336, 0);
            this.footerLabel6.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048994097);
            this.footerLabel6.Size = new global::System.Drawing.Size(38, 30);
            this.footerLabel6.TabIndex = 12;
            this.footerLabel6.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049016541);
            this.footerLabel6.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // anchorCombo
            // 
            this.anchorCombo.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.anchorCombo.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.anchorCombo.FormattingEnabled = true;
            this.anchorCombo.Location = new global::System.Drawing.Point(381, 3);
            this.anchorCombo.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016524);
            this.anchorCombo.Size = new global::System.Drawing.Size(83, 21);
            this.anchorCombo.TabIndex = 13;
            this.anchorCombo.SelectedIndexChanged += new global::System.EventHandler(this.OnCaptureModeChanged);
            // 
            // footerLabel7
            // 
            this.footerLabel7.Location = new global::System.Drawing.Point(175, 0);
            this.footerLabel7.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016549);
            this.footerLabel7.Size = new global::System.Drawing.Size(57, 24);
            this.footerLabel7.TabIndex = 2;
            this.footerLabel7.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049001941);
            this.footerLabel7.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // footerLabel8
            // 
            this.footerLabel8.Location = new global::System.Drawing.Point(470, 0);
            this.footerLabel8.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016468);
            this.footerLabel8.Size = new global::System.Drawing.Size(58, 26);
            this.footerLabel8.TabIndex = 4;
            this.footerLabel8.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049001948);
            this.footerLabel8.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rulesLabel15
            // 
            this.editPanel.SetColumnSpan(this.rulesLabel15, 4);
            this.rulesLabel15.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.rulesLabel15.Font = new global::System.Drawing.Font(global::Torvemex.VFDBox.UI.Strings.Get(-1048987010), 10F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rulesLabel15.ForeColor = global::System.Drawing.Color.Blue;
            this.rulesLabel15.Location = new global::System.Drawing.Point(238, 56);
            this.rulesLabel15.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016464);
            this.rulesLabel15.Size = new global::System.Drawing.Size(290, 15);
            this.rulesLabel15.TabIndex = 14;
            this.rulesLabel15.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049016487);
            this.rulesLabel15.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.rulesLabel15.Visible = false;
            // 
            // editorPanel
            // 
            this.editorPanel.BackColor = global::System.Drawing.Color.White;
            this.editorPanel.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.editorPanel.Controls.Add(this.btnClearHighlight);
            this.editorPanel.Controls.Add(this.btnHighlight);
            this.editorPanel.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.editorPanel.Location = new global::System.Drawing.Point(0, 456);
            this.editorPanel.Margin = new global::System.Windows.Forms.Padding(0);
            this.editorPanel.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016398);
            this.editorPanel.Size = new global::System.Drawing.Size(640, 33);
            this.editorPanel.TabIndex = 3;
            // 
            // btnClearHighlight
            // 
            this.btnClearHighlight.BackColor = global::System.Drawing.Color.FromArgb(2, 168, 243);
            this.btnClearHighlight.FlatAppearance.BorderSize = 0;
            this.btnClearHighlight.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnClearHighlight.ForeColor = global::System.Drawing.Color.White;
            this.btnClearHighlight.Location = new global::System.Drawing.Point(157, 4);
            this.btnClearHighlight.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1048986994);
            this.btnClearHighlight.Size = new global::System.Drawing.Size(75, 23);
            this.btnClearHighlight.TabIndex = 1;
            this.btnClearHighlight.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1048986978);
            this.btnClearHighlight.UseVisualStyleBackColor = false;
            this.btnClearHighlight.Click += new global::System.EventHandler(this.OnCancelEditClick);
            this.btnClearHighlight.MouseEnter += new global::System.EventHandler(this.OnClearButtonEnter);
            this.btnClearHighlight.MouseLeave += new global::System.EventHandler(this.OnClearButtonLeave);
            // 
            // btnHighlight
            // 
            this.btnHighlight.BackColor = global::System.Drawing.Color.FromArgb(2, 168, 243);
            this.btnHighlight.FlatAppearance.BorderSize = 0;
            this.btnHighlight.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.btnHighlight.ForeColor = global::System.Drawing.Color.White;
            this.btnHighlight.Location = new global::System.Drawing.Point(8, 4);
            this.btnHighlight.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016421);
            this.btnHighlight.Size = new global::System.Drawing.Size(130, 23);
            this.btnHighlight.TabIndex = 0;
            this.btnHighlight.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049026830);
            this.btnHighlight.UseVisualStyleBackColor = false;
            this.btnHighlight.Click += new global::System.EventHandler(this.OnConfirmClick);
            this.btnHighlight.MouseEnter += new global::System.EventHandler(this.OnHighlightButtonEnter);
            this.btnHighlight.MouseLeave += new global::System.EventHandler(this.OnHighlightButtonLeave);
            // 
            // customGridView
            // 
            this.customGridView.AllowUserToAddRows = false;
            this.customGridView.AllowUserToDeleteRows = false;
            this.customGridView.AllowUserToResizeColumns = false;
            this.customGridView.AllowUserToResizeRows = false;
            this.customGridView.BackgroundColor = global::System.Drawing.Color.White;
            this.customGridView.CellBorderStyle = global::System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.customGridView.ColumnHeadersHeight = 20;
            this.customGridView.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.customGridView.ColumnHeadersVisible = false;
            this.customGridView.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.customGridView.SummaryCellColor(global::System.Drawing.Color.Empty);
            this.customGridView.GridColor = global::System.Drawing.Color.White;
            this.customGridView.EmptyCellColor(global::System.Drawing.Color.Empty);
            this.customGridView.Location = new global::System.Drawing.Point(0, 90);
            this.customGridView.Margin = new global::System.Windows.Forms.Padding(0);
            this.customGridView.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016426);
            this.customGridView.ReadOnly = true;
            this.customGridView.RowHeadersVisible = false;
            this.customGridView.RowHeadersWidth = 20;
            this.customGridView.RowHeadersWidthSizeMode = global::System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.customGridView.RowTemplate.Height = 20;
            this.customGridView.SelectionMode = global::System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.customGridView.Size = new global::System.Drawing.Size(640, 366);
            this.customGridView.TabIndex = 1;
            this.customGridView.FilledCellColor(global::System.Drawing.Color.Empty);
            this.customGridView.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(this.OnGridMouseUp);
            this.customGridView.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.OnGridRightClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = global::System.Drawing.Color.Black;
            this.ClientSize = new global::System.Drawing.Size(1028, 566);
            this.Controls.Add(this.editorLayout);
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject(global::Torvemex.VFDBox.UI.Strings.Get(-1048986018))));
            this.Name = global::Torvemex.VFDBox.UI.Strings.Get(-1049016325);
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = global::Torvemex.VFDBox.UI.Strings.Get(-1049016376);
            this.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Load += new global::System.EventHandler(this.RunCapture);
            this.contextMenu.ResumeLayout(false);
            this.gridContextMenu.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.generalLayout.ResumeLayout(false);
            this.generalLayout.PerformLayout();
            this.gridTab.ResumeLayout(false);
            this.gridLayout.ResumeLayout(false);
            this.gridLayout.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.detailTab.ResumeLayout(false);
            this.detailLayout.ResumeLayout(false);
            this.footerPanel3.ResumeLayout(false);
            this.footerPanel3.PerformLayout();
            this.optionsGroup3.ResumeLayout(false);
            this.optionsGroup3.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric3)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric2)).EndInit();
            this.footerPanel4.ResumeLayout(false);
            this.footerPanel4.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric6)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric5)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric4)).EndInit();
            this.detailPanel1.ResumeLayout(false);
            this.detailPanel1.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.detailNumeric7)).EndInit();
            this.detailGroup.ResumeLayout(false);
            this.detailGroup.PerformLayout();
            this.detailPanel3.ResumeLayout(false);
            this.detailPanel3.PerformLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.listView)).EndInit();
            this.historyTab.ResumeLayout(false);
            this.gridPanelLayout.ResumeLayout(false);
            this.footerPanel2.ResumeLayout(false);
            this.footerPanel2.PerformLayout();
            this.exportGroup6.ResumeLayout(false);
            this.exportGroup6.PerformLayout();
            this.historyLayout.ResumeLayout(false);
            this.historyLayout.PerformLayout();
            this.mainTabs.ResumeLayout(false);
            this.settingsTab.ResumeLayout(false);
            this.settingsLayout.ResumeLayout(false);
            this.settingsLayout.PerformLayout();
            this.settingsGroup1.ResumeLayout(false);
            this.settingsGroup1.PerformLayout();
            this.exportGroup4.ResumeLayout(false);
            this.exportGroup4.PerformLayout();
            this.rulesTab.ResumeLayout(false);
            this.rulesLayout.ResumeLayout(false);
            this.rulesLayout.PerformLayout();
            this.rulesGroup.ResumeLayout(false);
            this.rulesGroup.PerformLayout();
            this.optionsTab.ResumeLayout(false);
            this.optionsLayout.ResumeLayout(false);
            this.optionsGroup1.ResumeLayout(false);
            this.optionsGroup1.PerformLayout();
            this.optionsGroup2.ResumeLayout(false);
            this.optionsGroup2.PerformLayout();
            this.optionsPanel.ResumeLayout(false);
            this.optionsPanel.PerformLayout();
            this.exportTab.ResumeLayout(false);
            this.exportLayout.ResumeLayout(false);
            this.exportGroup1.ResumeLayout(false);
            this.exportGroup5.ResumeLayout(false);
            this.exportGroup5.PerformLayout();
            this.exportGroup2.ResumeLayout(false);
            this.exportGroup2.PerformLayout();
            this.exportGroup3.ResumeLayout(false);
            this.exportGroup3.PerformLayout();
            this.printTab.ResumeLayout(false);
            this.printLayout.ResumeLayout(false);
            this.printLayout.PerformLayout();
            this.printGroup1.ResumeLayout(false);
            this.printGroup1.PerformLayout();
            this.printGroup2.ResumeLayout(false);
            this.printGroup2.PerformLayout();
            this.editorLayout.ResumeLayout(false);
            this.editPanel.ResumeLayout(false);
            this.editPanel.PerformLayout();
            this.editorPanel.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.customGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
