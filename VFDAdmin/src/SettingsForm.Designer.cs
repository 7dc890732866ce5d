using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

public sealed partial class SettingsForm : Torvemex.VFDBox.Common.Multilang.BaseMap
{
    #region  Windows Form Designer generated code

    private void InitializeComponent()
    {
        //Required method for Designer support - do not modify
        //the contents of this method with the code editor.
        this.navigationTree = new System.Windows.Forms.TreeView();
        System.Windows.Forms.TreeNode TreeNode1 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049001845));
        System.Windows.Forms.TreeNode TreeNode2 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049001840));
        System.Windows.Forms.TreeNode TreeNode3 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049001778));
        System.Windows.Forms.TreeNode TreeNode4 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049001774));
        System.Windows.Forms.TreeNode TreeNode5 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049001669));
        System.Windows.Forms.TreeNode TreeNode6 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048971249));
        System.Windows.Forms.TreeNode TreeNode7 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049001716));
        System.Windows.Forms.TreeNode TreeNode8 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049001622));
        System.Windows.Forms.TreeNode TreeNode9 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048971241));
        System.Windows.Forms.TreeNode TreeNode10 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049001657));
        System.Windows.Forms.TreeNode TreeNode11 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049001735), new System.Windows.Forms.TreeNode[] {
			TreeNode3,
			TreeNode4,
			TreeNode5,
			TreeNode6,
			TreeNode7,
			TreeNode8,
			TreeNode9,
			TreeNode10
		});
        System.Windows.Forms.TreeNode TreeNode12 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049001616));
        System.Windows.Forms.TreeNode TreeNode13 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049001566));
        System.Windows.Forms.TreeNode TreeNode14 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048971138));
        System.Windows.Forms.TreeNode TreeNode15 = new System.Windows.Forms.TreeNode(StringTable.bae(-1049000920));
        System.Windows.Forms.TreeNode TreeNode16 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048971196));
        System.Windows.Forms.TreeNode TreeNode17 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048971101), new System.Windows.Forms.TreeNode[] {
			TreeNode16
		});
        System.Windows.Forms.TreeNode TreeNode18 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048971083));
        System.Windows.Forms.TreeNode TreeNode19 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048971130));
        System.Windows.Forms.TreeNode TreeNode20 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048971026));
        System.Windows.Forms.TreeNode TreeNode21 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048971064));
        System.Windows.Forms.TreeNode TreeNode22 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048971041));
        System.Windows.Forms.TreeNode TreeNode23 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048970973));
        System.Windows.Forms.TreeNode TreeNode24 = new System.Windows.Forms.TreeNode(StringTable.bae(-1048971000));

        ComponentResourceManager resources = new ComponentResourceManager(typeof(SettingsForm));
        this.panel1 = new System.Windows.Forms.Panel();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.label52 = new System.Windows.Forms.Label();
        this.label51 = new System.Windows.Forms.Label();
        this.checkBox3 = new System.Windows.Forms.CheckBox();
        this.lptPortTextBox = new System.Windows.Forms.TextBox();
        this.lptPrintingRadio = new System.Windows.Forms.RadioButton();
        this.panel15 = new System.Windows.Forms.Panel();
        this.comboBox10 = new System.Windows.Forms.ComboBox();
        this.comboBox7 = new System.Windows.Forms.ComboBox();
        this.button5 = new System.Windows.Forms.Button();
        this.label48 = new System.Windows.Forms.Label();
        this.baudRateBox = new System.Windows.Forms.TextBox();
        this.label47 = new System.Windows.Forms.Label();
        this.label46 = new System.Windows.Forms.Label();
        this.comboBox5 = new System.Windows.Forms.ComboBox();
        this.label44 = new System.Windows.Forms.Label();
        this.label45 = new System.Windows.Forms.Label();
        this.comboBox6 = new System.Windows.Forms.ComboBox();
        this.portPrintingRadio = new System.Windows.Forms.RadioButton();
        this.localPortRadio = new System.Windows.Forms.RadioButton();

        this.baseLabel2 = new Torvemex.VFDBox.Common.Multilang.BaseLabel();
        this.baseComboBox2 = new Torvemex.VFDBox.Common.Multilang.BaseComboBox();
        this.label8 = new System.Windows.Forms.Label();
        this.label12 = new System.Windows.Forms.Label();
        this.baseLabel1 = new Torvemex.VFDBox.Common.Multilang.BaseLabel();
        this.checkBox1 = new System.Windows.Forms.CheckBox();
        this.baseComboBox1 = new Torvemex.VFDBox.Common.Multilang.BaseComboBox();
        this.panel10 = new System.Windows.Forms.Panel();
        this.comboBox8 = new System.Windows.Forms.ComboBox();
        this.comboBox9 = new System.Windows.Forms.ComboBox();
        this.label49 = new System.Windows.Forms.Label();
        this.label50 = new System.Windows.Forms.Label();
        this.comboBox4 = new System.Windows.Forms.ComboBox();
        this.label29 = new System.Windows.Forms.Label();
        this.label28 = new System.Windows.Forms.Label();
        this.panel6 = new System.Windows.Forms.Panel();
        this.label17 = new System.Windows.Forms.Label();
        this.textBox4 = new System.Windows.Forms.TextBox();
        this.textBox3 = new System.Windows.Forms.TextBox();
        this.amountFormatComboBox = new System.Windows.Forms.ComboBox();
        this.label14 = new System.Windows.Forms.Label();
        this.label15 = new System.Windows.Forms.Label();
        this.label16 = new System.Windows.Forms.Label();
        this.panel3 = new System.Windows.Forms.Panel();
        this.checkBox16 = new System.Windows.Forms.CheckBox();
        this.label101 = new System.Windows.Forms.Label();
        this.checkBox13 = new System.Windows.Forms.CheckBox();
        this.label99 = new System.Windows.Forms.Label();
        this.label100 = new System.Windows.Forms.Label();
        this.failedReceiptFolderTextBox = new System.Windows.Forms.TextBox();
        this.checkBox12 = new System.Windows.Forms.CheckBox();
        this.groupBox6 = new System.Windows.Forms.GroupBox();
        this.label94 = new System.Windows.Forms.Label();
        this.label95 = new System.Windows.Forms.Label();
        this.label96 = new System.Windows.Forms.Label();
        this.fileNameBox = new System.Windows.Forms.TextBox();
        this.label97 = new System.Windows.Forms.Label();
        this.label98 = new System.Windows.Forms.Label();
        this.fileNameRadio = new System.Windows.Forms.RadioButton();
        this.outputFolderOption2Radio = new System.Windows.Forms.RadioButton();
        this.outputFolderOption1Radio = new System.Windows.Forms.RadioButton();
        this.label24 = new System.Windows.Forms.Label();
        this.label25 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.checkBox2 = new System.Windows.Forms.CheckBox();
        this.baseButton1 = new Torvemex.VFDBox.Common.Multilang.BaseButton();
        this.baseTextBox1 = new Torvemex.VFDBox.Common.Multilang.BaseTextBox();
        this.baseButton2 = new Torvemex.VFDBox.Common.Multilang.BaseButton();
        this.baseTextBox2 = new Torvemex.VFDBox.Common.Multilang.BaseTextBox();
        this.label6 = new System.Windows.Forms.Label();
        this.label7 = new System.Windows.Forms.Label();
        this.panel2 = new System.Windows.Forms.Panel();
        this.digitsAfterDecimalTextBox = new System.Windows.Forms.TextBox();
        this.label58 = new System.Windows.Forms.Label();
        this.label9 = new System.Windows.Forms.Label();
        this.label10 = new System.Windows.Forms.Label();
        this.textBox1 = new System.Windows.Forms.TextBox();
        this.comboBox1 = new System.Windows.Forms.ComboBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.panel7 = new System.Windows.Forms.Panel();
        this.label41 = new System.Windows.Forms.Label();
        this.proxyAddressTextBox = new System.Windows.Forms.TextBox();
        this.label40 = new System.Windows.Forms.Label();
        this.checkBox4 = new System.Windows.Forms.CheckBox();
        this.textBox7 = new System.Windows.Forms.TextBox();
        this.domainBox = new System.Windows.Forms.TextBox();
        this.passwordBox = new System.Windows.Forms.TextBox();
        this.label18 = new System.Windows.Forms.Label();
        this.label19 = new System.Windows.Forms.Label();
        this.label23 = new System.Windows.Forms.Label();
        this.label20 = new System.Windows.Forms.Label();
        this.label21 = new System.Windows.Forms.Label();
        this.label22 = new System.Windows.Forms.Label();
        this.button1 = new System.Windows.Forms.Button();
        this.button2 = new System.Windows.Forms.Button();
        this.panel4 = new System.Windows.Forms.Panel();
        this.groupBox9 = new System.Windows.Forms.GroupBox();
        this.label133 = new System.Windows.Forms.Label();
        this.noVatReasonPart2TextBox = new System.Windows.Forms.TextBox();
        this.noVatReasonPart1TextBox = new System.Windows.Forms.TextBox();
        this.label132 = new System.Windows.Forms.Label();
        this.comboBox20 = new System.Windows.Forms.ComboBox();
        this.comboBox21 = new System.Windows.Forms.ComboBox();
        this.label115 = new System.Windows.Forms.Label();
        this.label116 = new System.Windows.Forms.Label();
        this.credentialsLabel = new System.Windows.Forms.Label();
        this.checkBox14 = new System.Windows.Forms.CheckBox();
        this.credentialsRadio = new System.Windows.Forms.RadioButton();
        this.priceIncludingTaxRadio = new System.Windows.Forms.RadioButton();
        this.label11 = new System.Windows.Forms.Label();
        this.panel8 = new System.Windows.Forms.Panel();
        this.groupBox8 = new System.Windows.Forms.GroupBox();
        this.label135 = new System.Windows.Forms.Label();
        this.textBox80 = new System.Windows.Forms.TextBox();
        this.label136 = new System.Windows.Forms.Label();
        this.primaryPanelRadio = new System.Windows.Forms.RadioButton();
        this.dateFormatLabelRadio = new System.Windows.Forms.RadioButton();
        this.panel25 = new System.Windows.Forms.Panel();
        this.dateFormatTextBox = new System.Windows.Forms.TextBox();
        this.panel26 = new System.Windows.Forms.Panel();
        this.comboBox15 = new System.Windows.Forms.ComboBox();
        this.label103 = new System.Windows.Forms.Label();
        this.comboBox16 = new System.Windows.Forms.ComboBox();
        this.label104 = new System.Windows.Forms.Label();
        this.label105 = new System.Windows.Forms.Label();
        this.comboBox17 = new System.Windows.Forms.ComboBox();
        this.label106 = new System.Windows.Forms.Label();
        this.comboBox18 = new System.Windows.Forms.ComboBox();
        this.comboBox19 = new System.Windows.Forms.ComboBox();
        this.label107 = new System.Windows.Forms.Label();
        this.dateFormatLabel = new System.Windows.Forms.Label();
        this.label109 = new System.Windows.Forms.Label();
        this.label110 = new System.Windows.Forms.Label();
        this.label111 = new System.Windows.Forms.Label();
        this.label13 = new System.Windows.Forms.Label();
        this.panel5 = new System.Windows.Forms.Panel();
        this.label26 = new System.Windows.Forms.Label();
        this.comboBox3 = new System.Windows.Forms.ComboBox();
        this.label27 = new System.Windows.Forms.Label();
        this.panel9 = new System.Windows.Forms.Panel();
        this.panel11 = new System.Windows.Forms.Panel();
        this.button3 = new System.Windows.Forms.Button();
        this.header6TextBox = new System.Windows.Forms.TextBox();
        this.header5TextBox = new System.Windows.Forms.TextBox();
        this.header4TextBox = new System.Windows.Forms.TextBox();
        this.header3TextBox = new System.Windows.Forms.TextBox();
        this.header2TextBox = new System.Windows.Forms.TextBox();
        this.header1TextBox = new System.Windows.Forms.TextBox();
        this.label30 = new System.Windows.Forms.Label();
        this.label31 = new System.Windows.Forms.Label();
        this.label32 = new System.Windows.Forms.Label();
        this.label33 = new System.Windows.Forms.Label();
        this.label34 = new System.Windows.Forms.Label();
        this.label35 = new System.Windows.Forms.Label();
        this.label36 = new System.Windows.Forms.Label();
        this.panel12 = new System.Windows.Forms.Panel();
        this.allowedCustomerTinTextBox = new System.Windows.Forms.TextBox();
        this.label88 = new System.Windows.Forms.Label();
        this.label53 = new System.Windows.Forms.Label();
        this.charToIgnoreTextBox = new System.Windows.Forms.TextBox();
        this.label37 = new System.Windows.Forms.Label();
        this.label38 = new System.Windows.Forms.Label();
        this.panel30 = new System.Windows.Forms.Panel();
        this.groupBox12 = new System.Windows.Forms.GroupBox();
        this.taxRateBox = new System.Windows.Forms.TextBox();
        this.comboBox22 = new System.Windows.Forms.ComboBox();
        this.button20 = new System.Windows.Forms.Button();
        this.label145 = new System.Windows.Forms.Label();
        this.label146 = new System.Windows.Forms.Label();
        this.label144 = new System.Windows.Forms.Label();
        this.panel22 = new System.Windows.Forms.Panel();
        this.label81 = new System.Windows.Forms.Label();
        this.groupBox5 = new System.Windows.Forms.GroupBox();
        this.label82 = new System.Windows.Forms.Label();
        this.currency7RateTextBox = new System.Windows.Forms.TextBox();
        this.label83 = new System.Windows.Forms.Label();
        this.label84 = new System.Windows.Forms.Label();
        this.currency7IdentifierTextBox = new System.Windows.Forms.TextBox();
        this.currency7NameTextBox = new System.Windows.Forms.TextBox();
        this.currency6RateTextBox = new System.Windows.Forms.TextBox();
        this.currency6IdentifierTextBox = new System.Windows.Forms.TextBox();
        this.currency6NameTextBox = new System.Windows.Forms.TextBox();
        this.currency5RateTextBox = new System.Windows.Forms.TextBox();
        this.currency5IdentifierTextBox = new System.Windows.Forms.TextBox();
        this.currency5NameTextBox = new System.Windows.Forms.TextBox();
        this.currency4RateTextBox = new System.Windows.Forms.TextBox();
        this.currency4IdentifierTextBox = new System.Windows.Forms.TextBox();
        this.currency4NameTextBox = new System.Windows.Forms.TextBox();
        this.currency3RateTextBox = new System.Windows.Forms.TextBox();
        this.currency3IdentifierTextBox = new System.Windows.Forms.TextBox();
        this.currency3NameTextBox = new System.Windows.Forms.TextBox();
        this.currency2RateTextBox = new System.Windows.Forms.TextBox();
        this.currency2IdentifierTextBox = new System.Windows.Forms.TextBox();
        this.currency2NameTextBox = new System.Windows.Forms.TextBox();
        this.textBox52 = new System.Windows.Forms.TextBox();
        this.currency1IdentifierTextBox = new System.Windows.Forms.TextBox();
        this.currency1NameTextBox = new System.Windows.Forms.TextBox();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.button12 = new System.Windows.Forms.Button();
        this.posNameTextBox = new System.Windows.Forms.TextBox();
        this.clientTinTextBox = new System.Windows.Forms.TextBox();
        this.label80 = new System.Windows.Forms.Label();
        this.label76 = new System.Windows.Forms.Label();
        this.panel13 = new System.Windows.Forms.Panel();
        this.checkBox17 = new System.Windows.Forms.CheckBox();
        this.groupBox10 = new System.Windows.Forms.GroupBox();
        this.button15 = new System.Windows.Forms.Button();
        this.button16 = new System.Windows.Forms.Button();
        this.driverPathBox = new System.Windows.Forms.TextBox();
        this.label117 = new System.Windows.Forms.Label();
        this.label118 = new System.Windows.Forms.Label();
        this.label119 = new System.Windows.Forms.Label();
        this.directPrintingRadio = new System.Windows.Forms.RadioButton();
        this.driverNoneRadio = new System.Windows.Forms.RadioButton();
        this.checkBox15 = new System.Windows.Forms.CheckBox();
        this.groupBox7 = new System.Windows.Forms.GroupBox();
        this.button14 = new System.Windows.Forms.Button();
        this.enableFolderRadio = new System.Windows.Forms.RadioButton();
        this.disableFolderRadio = new System.Windows.Forms.RadioButton();
        this.folderPathBox = new System.Windows.Forms.TextBox();
        this.checkBox11 = new System.Windows.Forms.CheckBox();
        this.backupEnableCheckBox = new System.Windows.Forms.CheckBox();
        this.label39 = new System.Windows.Forms.Label();
        this.checkBox10 = new System.Windows.Forms.CheckBox();
        this.checkBox9 = new System.Windows.Forms.CheckBox();
        this.checkBox5 = new System.Windows.Forms.CheckBox();
        this.panel17 = new System.Windows.Forms.Panel();
        this.groupBox11 = new System.Windows.Forms.GroupBox();
        this.itemDiscountTypeOneRadio = new System.Windows.Forms.RadioButton();
        this.itemDiscountTypeZeroRadio = new System.Windows.Forms.RadioButton();
        this.checkBox18 = new System.Windows.Forms.CheckBox();
        this.checkBox19 = new System.Windows.Forms.CheckBox();
        this.label55 = new System.Windows.Forms.Label();
        this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
        this.button6 = new System.Windows.Forms.Button();
        this.button7 = new System.Windows.Forms.Button();
        this.itemGridRegexTextBox = new System.Windows.Forms.TextBox();
        this.label56 = new System.Windows.Forms.Label();
        this.label57 = new System.Windows.Forms.Label();
        this.panel14 = new System.Windows.Forms.Panel();
        this.label90 = new System.Windows.Forms.Label();
        this.label91 = new System.Windows.Forms.Label();
        this.label92 = new System.Windows.Forms.Label();
        this.label93 = new System.Windows.Forms.Label();
        this.button18 = new System.Windows.Forms.Button();
        this.button17 = new System.Windows.Forms.Button();
        this.button13 = new System.Windows.Forms.Button();
        this.authTokenTextBox = new System.Windows.Forms.TextBox();
        this.label134 = new System.Windows.Forms.Label();
        this.daemonPortBox = new System.Windows.Forms.TextBox();
        this.label89 = new System.Windows.Forms.Label();
        this.balloonMessageCheckBox = new System.Windows.Forms.CheckBox();
        this.connectivityIndicator = new System.Windows.Forms.PictureBox();
        this.button4 = new System.Windows.Forms.Button();
        this.label42 = new System.Windows.Forms.Label();
        this.label43 = new System.Windows.Forms.Label();
        this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
        this.panel16 = new System.Windows.Forms.Panel();
        this.actionButton = new System.Windows.Forms.Button();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.label137 = new System.Windows.Forms.Label();
        this.pictureBox2 = new System.Windows.Forms.PictureBox();
        this.button11 = new System.Windows.Forms.Button();
        this.hostRadio = new System.Windows.Forms.RadioButton();
        this.localServerPortTextBox = new System.Windows.Forms.TextBox();
        this.devicePortTextBox = new System.Windows.Forms.TextBox();
        this.baseLabel4 = new Torvemex.VFDBox.Common.Multilang.BaseLabel();
        this.button9 = new System.Windows.Forms.Button();
        this.baseLabel5 = new Torvemex.VFDBox.Common.Multilang.BaseLabel();
        this.directRadio = new System.Windows.Forms.RadioButton();
        this.ipPanel = new System.Windows.Forms.Panel();
        this.comboBox11 = new System.Windows.Forms.ComboBox();
        this.comboBox12 = new System.Windows.Forms.ComboBox();
        this.button8 = new System.Windows.Forms.Button();
        this.label71 = new System.Windows.Forms.Label();
        this.baudRateText = new System.Windows.Forms.TextBox();
        this.label72 = new System.Windows.Forms.Label();
        this.label73 = new System.Windows.Forms.Label();
        this.comboBox13 = new System.Windows.Forms.ComboBox();
        this.label74 = new System.Windows.Forms.Label();
        this.label75 = new System.Windows.Forms.Label();
        this.comboBox14 = new System.Windows.Forms.ComboBox();
        this.hostBox = new System.Windows.Forms.TextBox();
        this.baseLabel6 = new Torvemex.VFDBox.Common.Multilang.BaseLabel();
        this.checkBox8 = new System.Windows.Forms.CheckBox();
        this.listRadio = new System.Windows.Forms.RadioButton();
        this.addressBox = new System.Windows.Forms.TextBox();
        this.baseLabel3 = new Torvemex.VFDBox.Common.Multilang.BaseLabel();
        this.label54 = new System.Windows.Forms.Label();
        this.panel18 = new System.Windows.Forms.Panel();
        this.radioButton6 = new System.Windows.Forms.RadioButton();
        this.grandTotalDiscountRadio = new System.Windows.Forms.RadioButton();
        this.label59 = new System.Windows.Forms.Label();
        this.panel19 = new System.Windows.Forms.Panel();
        this.brandNameEngTextBox = new System.Windows.Forms.TextBox();
        this.brandNameArTextBox = new System.Windows.Forms.TextBox();
        this.label112 = new System.Windows.Forms.Label();
        this.label113 = new System.Windows.Forms.Label();
        this.sellerNameTextBox = new System.Windows.Forms.TextBox();
        this.label114 = new System.Windows.Forms.Label();
        this.accessKeyTextBox = new System.Windows.Forms.TextBox();
        this.posIdTextBox = new System.Windows.Forms.TextBox();
        this.clientIdTextBox = new System.Windows.Forms.TextBox();
        this.regIdTextBox = new System.Windows.Forms.TextBox();
        this.branchIdTextBox = new System.Windows.Forms.TextBox();
        this.emailTextBox = new System.Windows.Forms.TextBox();
        this.taxIdTextBox = new System.Windows.Forms.TextBox();
        this.label60 = new System.Windows.Forms.Label();
        this.label61 = new System.Windows.Forms.Label();
        this.label62 = new System.Windows.Forms.Label();
        this.label63 = new System.Windows.Forms.Label();
        this.label138 = new System.Windows.Forms.Label();
        this.label64 = new System.Windows.Forms.Label();
        this.label65 = new System.Windows.Forms.Label();
        this.label66 = new System.Windows.Forms.Label();
        this.panel20 = new System.Windows.Forms.Panel();
        this.label67 = new System.Windows.Forms.Label();
        this.masterHsnTextBox = new System.Windows.Forms.TextBox();
        this.label68 = new System.Windows.Forms.Label();
        this.label69 = new System.Windows.Forms.Label();
        this.label70 = new System.Windows.Forms.Label();
        this.panel23 = new System.Windows.Forms.Panel();
        this.label77 = new System.Windows.Forms.Label();
        this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
        this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
        this.panel24 = new System.Windows.Forms.Panel();
        this.customerInvoiceLabelTextBox = new System.Windows.Forms.TextBox();
        this.label85 = new System.Windows.Forms.Label();
        this.customerSerialLabelTextBox = new System.Windows.Forms.TextBox();
        this.label86 = new System.Windows.Forms.Label();
        this.label87 = new System.Windows.Forms.Label();
        this.driverFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.panel27 = new System.Windows.Forms.Panel();
        this.footer5TextBox = new System.Windows.Forms.TextBox();
        this.footer4TextBox = new System.Windows.Forms.TextBox();
        this.label120 = new System.Windows.Forms.Label();
        this.label121 = new System.Windows.Forms.Label();
        this.footer3TextBox = new System.Windows.Forms.TextBox();
        this.footer2TextBox = new System.Windows.Forms.TextBox();
        this.footer1TextBox = new System.Windows.Forms.TextBox();
        this.label122 = new System.Windows.Forms.Label();
        this.label123 = new System.Windows.Forms.Label();
        this.label124 = new System.Windows.Forms.Label();
        this.phone5TextBox = new System.Windows.Forms.TextBox();
        this.phone4TextBox = new System.Windows.Forms.TextBox();
        this.label125 = new System.Windows.Forms.Label();
        this.label126 = new System.Windows.Forms.Label();
        this.phone3TextBox = new System.Windows.Forms.TextBox();
        this.phone2TextBox = new System.Windows.Forms.TextBox();
        this.phone1TextBox = new System.Windows.Forms.TextBox();
        this.label127 = new System.Windows.Forms.Label();
        this.label128 = new System.Windows.Forms.Label();
        this.label129 = new System.Windows.Forms.Label();
        this.label130 = new System.Windows.Forms.Label();
        this.label131 = new System.Windows.Forms.Label();
        this.label139 = new System.Windows.Forms.Label();
        this.label140 = new System.Windows.Forms.Label();
        this.merchantServiceIdTextBox = new System.Windows.Forms.TextBox();
        this.label141 = new System.Windows.Forms.Label();
        this.label142 = new System.Windows.Forms.Label();
        this.certificateTextBox = new System.Windows.Forms.TextBox();
        this.publicKeyTextBox = new System.Windows.Forms.TextBox();
        this.panel28 = new System.Windows.Forms.Panel();
        this.panel29 = new System.Windows.Forms.Panel();
        this.button19 = new System.Windows.Forms.Button();
        this.label143 = new System.Windows.Forms.Label();
        this.panel1.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.panel15.SuspendLayout();
        this.panel10.SuspendLayout();
        this.panel6.SuspendLayout();
        this.panel3.SuspendLayout();
        this.groupBox6.SuspendLayout();
        this.panel2.SuspendLayout();
        this.panel7.SuspendLayout();
        this.panel4.SuspendLayout();
        this.groupBox9.SuspendLayout();
        this.panel8.SuspendLayout();
        this.groupBox8.SuspendLayout();
        this.panel25.SuspendLayout();
        this.panel26.SuspendLayout();
        this.panel5.SuspendLayout();
        this.panel9.SuspendLayout();
        this.panel11.SuspendLayout();
        this.panel12.SuspendLayout();
        this.panel30.SuspendLayout();
        this.groupBox12.SuspendLayout();
        this.panel22.SuspendLayout();
        this.groupBox5.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.panel13.SuspendLayout();
        this.groupBox10.SuspendLayout();
        this.groupBox7.SuspendLayout();
        this.panel17.SuspendLayout();
        this.groupBox11.SuspendLayout();
        this.panel14.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.connectivityIndicator).BeginInit();
        this.panel16.SuspendLayout();
        this.groupBox2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.pictureBox2).BeginInit();
        this.ipPanel.SuspendLayout();
        this.panel18.SuspendLayout();
        this.panel19.SuspendLayout();
        this.panel20.SuspendLayout();
        this.panel23.SuspendLayout();
        this.panel24.SuspendLayout();
        this.panel27.SuspendLayout();
        this.panel28.SuspendLayout();
        this.panel29.SuspendLayout();
        this.SuspendLayout();
        // 
        //navigationTree
        // 
        this.navigationTree.BackColor = System.Drawing.Color.White;
        this.navigationTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.navigationTree.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.navigationTree.ItemHeight = 30;
        this.navigationTree.LineColor = System.Drawing.Color.LightGray;
        this.navigationTree.Location = new System.Drawing.Point(-1, 40);
        this.navigationTree.Name = StringTable.bae(-1048970977);
        TreeNode1.Name = StringTable.bae(-1049001323);
        TreeNode1.Text = StringTable.bae(-1049001845);
        TreeNode2.Name = StringTable.bae(-1049001221);
        TreeNode2.Text = StringTable.bae(-1049001840);
        TreeNode3.Name = StringTable.bae(-1049001216);
        TreeNode3.Text = StringTable.bae(-1049001778);
        TreeNode4.Name = StringTable.bae(-1049001195);
        TreeNode4.Text = StringTable.bae(-1049001774);
        TreeNode5.Name = StringTable.bae(-1049001093);
        TreeNode5.Text = StringTable.bae(-1049001669);
        TreeNode6.Name = StringTable.bae(-1048998908);
        TreeNode6.Text = StringTable.bae(-1048971249);
        TreeNode7.Name = StringTable.bae(-1049001137);
        TreeNode7.Text = StringTable.bae(-1049001716);
        TreeNode8.Name = StringTable.bae(-1049001134);
        TreeNode8.Text = StringTable.bae(-1049001622);
        TreeNode9.Name = StringTable.bae(-1048998849);
        TreeNode9.Text = StringTable.bae(-1048971241);
        TreeNode9.ToolTipText = StringTable.bae(-1048971241);
        TreeNode10.Name = StringTable.bae(-1049001031);
        TreeNode10.Text = StringTable.bae(-1049001657);
        TreeNode11.Name = StringTable.bae(-1049001158);
        TreeNode11.Text = StringTable.bae(-1049001735);
        TreeNode12.Name = StringTable.bae(-1049001279);
        TreeNode12.Text = StringTable.bae(-1049001616);
        TreeNode13.Name = StringTable.bae(-1049001259);
        TreeNode13.Text = StringTable.bae(-1049001566);
        TreeNode14.Name = StringTable.bae(-1049001435);
        TreeNode14.Text = StringTable.bae(-1048971138);
        TreeNode15.Name = StringTable.bae(-1048994331);
        TreeNode15.Text = StringTable.bae(-1049000920);
        TreeNode16.Name = StringTable.bae(-1048998803);
        TreeNode16.Text = StringTable.bae(-1048971196);
        TreeNode17.Name = StringTable.bae(-1048994359);
        TreeNode17.Text = StringTable.bae(-1048971101);
        TreeNode18.Name = StringTable.bae(-1048998794);
        TreeNode18.Text = StringTable.bae(-1048971083);
        TreeNode19.Name = StringTable.bae(-1048998824);
        TreeNode19.Text = StringTable.bae(-1048971130);
        TreeNode20.Name = StringTable.bae(-1048994344);
        TreeNode20.Text = StringTable.bae(-1048971026);
        TreeNode21.Name = StringTable.bae(-1049001464);
        TreeNode21.Text = StringTable.bae(-1048971064);
        TreeNode22.Name = StringTable.bae(-1048998751);
        TreeNode22.Text = StringTable.bae(-1048971041);
        TreeNode23.Name = StringTable.bae(-1048998734);
        TreeNode23.Text = StringTable.bae(-1048970973);
        TreeNode24.Name = StringTable.bae(-1049001444);
        TreeNode24.Text = StringTable.bae(-1048971000);
        this.navigationTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
			TreeNode1,
			TreeNode2,
			TreeNode11,
			TreeNode12,
			TreeNode13,
			TreeNode14,
			TreeNode15,
			TreeNode17,
			TreeNode18,
			TreeNode19,
			TreeNode20,
			TreeNode21,
			TreeNode22,
			TreeNode23,
			TreeNode24});
        this.navigationTree.RightToLeft = System.Windows.Forms.RightToLeft.No;
        this.navigationTree.ShowNodeToolTips = true;
        this.navigationTree.Size = new System.Drawing.Size(214, 325);
        this.navigationTree.TabIndex = 0;
        this.navigationTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnNavigationNodeSelected);
        // 
        //panel1
        // 
        this.panel1.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel1.Controls.Add(this.groupBox1);
        this.panel1.Controls.Add(this.label8);
        this.panel1.Controls.Add(this.label12);
        this.panel1.Controls.Add(this.baseLabel1);
        this.panel1.Controls.Add(this.checkBox1);
        this.panel1.Controls.Add(this.baseComboBox1);
        this.panel1.Location = new System.Drawing.Point(216, 40);
        this.panel1.Name = StringTable.bae(-1048970897);
        this.panel1.Size = new System.Drawing.Size(470, 325);
        this.panel1.TabIndex = 1;
        // 
        //groupBox1
        // 
        this.groupBox1.Controls.Add(this.label52);
        this.groupBox1.Controls.Add(this.label51);
        this.groupBox1.Controls.Add(this.checkBox3);
        this.groupBox1.Controls.Add(this.lptPortTextBox);
        this.groupBox1.Controls.Add(this.lptPrintingRadio);
        this.groupBox1.Controls.Add(this.panel15);
        this.groupBox1.Controls.Add(this.portPrintingRadio);
        this.groupBox1.Controls.Add(this.localPortRadio);
        this.groupBox1.Controls.Add(this.baseLabel2);
        this.groupBox1.Controls.Add(this.baseComboBox2);
        this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.groupBox1.Location = new System.Drawing.Point(3, 74);
        this.groupBox1.Name = StringTable.bae(-1048970896);
        this.groupBox1.Size = new System.Drawing.Size(464, 246);
        this.groupBox1.TabIndex = 37;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = StringTable.bae(-1048970937);
        // 
        //label52
        // 
        this.label52.AutoSize = true;
        this.label52.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label52.Location = new System.Drawing.Point(93, 221);
        this.label52.Name = StringTable.bae(-1048970833);
        this.label52.Size = new System.Drawing.Size(81, 13);
        this.label52.TabIndex = 62;
        this.label52.Text = StringTable.bae(-1048970819);
        // 
        //label51
        // 
        this.label51.AutoSize = true;
        this.label51.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label51.Location = new System.Drawing.Point(35, 201);
        this.label51.Name = StringTable.bae(-1048970880);
        this.label51.Size = new System.Drawing.Size(49, 13);
        this.label51.TabIndex = 61;
        this.label51.Text = StringTable.bae(-1048970850);
        // 
        //checkBox3
        // 
        this.checkBox3.AutoSize = true;
        this.checkBox3.Location = new System.Drawing.Point(370, 52);
        this.checkBox3.Name = StringTable.bae(-1048970769);
        this.checkBox3.Size = new System.Drawing.Size(85, 17);
        this.checkBox3.TabIndex = 36;
        this.checkBox3.Text = StringTable.bae(-1048970763);
        this.checkBox3.UseVisualStyleBackColor = true;
        // 
        //lptPortTextBox
        // 
        this.lptPortTextBox.Location = new System.Drawing.Point(94, 198);
        this.lptPortTextBox.Name = StringTable.bae(-1048970791);
        this.lptPortTextBox.Size = new System.Drawing.Size(128, 20);
        this.lptPortTextBox.TabIndex = 60;
        // 
        //lptPrintingRadio
        // 
        this.lptPrintingRadio.AutoSize = true;
        this.lptPrintingRadio.Location = new System.Drawing.Point(13, 175);
        this.lptPrintingRadio.Name = StringTable.bae(-1048969687);
        this.lptPrintingRadio.Size = new System.Drawing.Size(83, 17);
        this.lptPrintingRadio.TabIndex = 59;
        this.lptPrintingRadio.TabStop = true;
        this.lptPrintingRadio.Text = StringTable.bae(-1048969667);
        this.lptPrintingRadio.UseVisualStyleBackColor = true;
        this.lptPrintingRadio.CheckedChanged += new System.EventHandler(this.OnTcpChecked);
        // 
        //panel15
        // 
        this.panel15.Controls.Add(this.comboBox10);
        this.panel15.Controls.Add(this.comboBox7);
        this.panel15.Controls.Add(this.button5);
        this.panel15.Controls.Add(this.label48);
        this.panel15.Controls.Add(this.baudRateBox);
        this.panel15.Controls.Add(this.label47);
        this.panel15.Controls.Add(this.label46);
        this.panel15.Controls.Add(this.comboBox5);
        this.panel15.Controls.Add(this.label44);
        this.panel15.Controls.Add(this.label45);
        this.panel15.Controls.Add(this.comboBox6);
        this.panel15.Location = new System.Drawing.Point(6, 97);
        this.panel15.Name = StringTable.bae(-1048969714);
        this.panel15.Size = new System.Drawing.Size(452, 67);
        this.panel15.TabIndex = 58;
        // 
        //comboBox10
        // 
        this.comboBox10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox10.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox10.FormattingEnabled = true;
        this.comboBox10.Location = new System.Drawing.Point(225, 9);
        this.comboBox10.Name = StringTable.bae(-1048969708);
        this.comboBox10.Size = new System.Drawing.Size(80, 21);
        this.comboBox10.TabIndex = 34;
        // 
        //comboBox7
        // 
        this.comboBox7.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox7.FormattingEnabled = true;
        this.comboBox7.Location = new System.Drawing.Point(85, 9);
        this.comboBox7.Name = StringTable.bae(-1048969625);
        this.comboBox7.Size = new System.Drawing.Size(81, 21);
        this.comboBox7.TabIndex = 33;
        // 
        //button5
        // 
        this.button5.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button5.FlatAppearance.BorderSize = 0;
        this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button5.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button5.ForeColor = System.Drawing.Color.White;
        this.button5.Location = new System.Drawing.Point(334, 37);
        this.button5.Name = StringTable.bae(-1048969652);
        this.button5.Size = new System.Drawing.Size(111, 26);
        this.button5.TabIndex = 38;
        this.button5.Text = StringTable.bae(-1048969634);
        this.button5.UseVisualStyleBackColor = false;
        this.button5.Click += new System.EventHandler(this.SaveSerialSettings);
        // 
        //label48
        // 
        this.label48.AutoSize = true;
        this.label48.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label48.Location = new System.Drawing.Point(29, 13);
        this.label48.Name = StringTable.bae(-1048969564);
        this.label48.Size = new System.Drawing.Size(53, 13);
        this.label48.TabIndex = 49;
        this.label48.Text = StringTable.bae(-1048969592);
        // 
        //baudRateBox
        // 
        this.baudRateBox.Location = new System.Drawing.Point(374, 9);
        this.baudRateBox.Name = StringTable.bae(-1048969575);
        this.baudRateBox.Size = new System.Drawing.Size(71, 20);
        this.baudRateBox.TabIndex = 35;
        this.baudRateBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ValidatePortNumber);
        // 
        //label47
        // 
        this.label47.AutoSize = true;
        this.label47.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label47.Location = new System.Drawing.Point(178, 13);
        this.label47.Name = StringTable.bae(-1048993949);
        this.label47.Size = new System.Drawing.Size(45, 13);
        this.label47.TabIndex = 51;
        this.label47.Text = StringTable.bae(-1048969496);
        // 
        //label46
        // 
        this.label46.AutoSize = true;
        this.label46.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label46.Location = new System.Drawing.Point(50, 45);
        this.label46.Name = StringTable.bae(-1048994028);
        this.label46.Size = new System.Drawing.Size(33, 13);
        this.label46.TabIndex = 53;
        this.label46.Text = StringTable.bae(-1048969477);
        // 
        //comboBox5
        // 
        this.comboBox5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox5.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox5.FormattingEnabled = true;
        this.comboBox5.Location = new System.Drawing.Point(225, 42);
        this.comboBox5.Name = StringTable.bae(-1048969482);
        this.comboBox5.Size = new System.Drawing.Size(80, 21);
        this.comboBox5.TabIndex = 37;
        // 
        //label44
        // 
        this.label44.AutoSize = true;
        this.label44.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label44.Location = new System.Drawing.Point(178, 45);
        this.label44.Name = StringTable.bae(-1048969531);
        this.label44.Size = new System.Drawing.Size(44, 13);
        this.label44.TabIndex = 57;
        this.label44.Text = StringTable.bae(-1048969520);
        // 
        //label45
        // 
        this.label45.AutoSize = true;
        this.label45.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label45.Location = new System.Drawing.Point(314, 13);
        this.label45.Name = StringTable.bae(-1048994097);
        this.label45.Size = new System.Drawing.Size(58, 13);
        this.label45.TabIndex = 55;
        this.label45.Text = StringTable.bae(-1048969439);
        // 
        //comboBox6
        // 
        this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox6.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox6.FormattingEnabled = true;
        this.comboBox6.Location = new System.Drawing.Point(85, 41);
        this.comboBox6.Name = StringTable.bae(-1048969423);
        this.comboBox6.Size = new System.Drawing.Size(80, 21);
        this.comboBox6.TabIndex = 36;
        // 
        //portPrintingRadio
        // 
        this.portPrintingRadio.AutoSize = true;
        this.portPrintingRadio.Location = new System.Drawing.Point(12, 74);
        this.portPrintingRadio.Name = StringTable.bae(-1048969458);
        this.portPrintingRadio.Size = new System.Drawing.Size(87, 17);
        this.portPrintingRadio.TabIndex = 32;
        this.portPrintingRadio.TabStop = true;
        this.portPrintingRadio.Text = StringTable.bae(-1048969451);
        this.portPrintingRadio.UseVisualStyleBackColor = true;
        this.portPrintingRadio.CheckedChanged += new System.EventHandler(this.OnSerialChecked);
        // 
        //localPortRadio
        // 
        this.localPortRadio.AutoSize = true;
        this.localPortRadio.Location = new System.Drawing.Point(11, 23);
        this.localPortRadio.Name = StringTable.bae(-1048969370);
        this.localPortRadio.Size = new System.Drawing.Size(106, 17);
        this.localPortRadio.TabIndex = 30;
        this.localPortRadio.TabStop = true;
        this.localPortRadio.Text = StringTable.bae(-1048969407);
        this.localPortRadio.UseVisualStyleBackColor = true;
        this.localPortRadio.CheckedChanged += new System.EventHandler(this.OnLocalPortChecked);
        // 
        //baseLabel2
        // 
        this.baseLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.baseLabel2.AutoSize = true;
        this.baseLabel2.Location = new System.Drawing.Point(33, 51);
        this.baseLabel2.Name = StringTable.bae(-1048969303);
        this.baseLabel2.Size = new System.Drawing.Size(72, 13);
        this.baseLabel2.TabIndex = 27;
        this.baseLabel2.Text = StringTable.bae(-1048969282);
        this.baseLabel2.Translatable = true;
        // 
        //baseComboBox2
        // 
        this.baseComboBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.baseComboBox2.FormattingEnabled = true;
        this.baseComboBox2.Location = new System.Drawing.Point(107, 48);
        this.baseComboBox2.Name = StringTable.bae(-1048969339);
        this.baseComboBox2.Size = new System.Drawing.Size(259, 21);
        this.baseComboBox2.TabIndex = 31;
        this.baseComboBox2.Translatable = true;
        // 
        //label8
        // 
        this.label8.AutoSize = true;
        this.label8.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label8.Location = new System.Drawing.Point(8, 10);
        this.label8.Name = StringTable.bae(-1048969223);
        this.label8.Size = new System.Drawing.Size(267, 20);
        this.label8.TabIndex = 34;
        this.label8.Text = StringTable.bae(-1048969273);
        // 
        //label12
        // 
        this.label12.AutoSize = true;
        this.label12.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label12.Location = new System.Drawing.Point(103, 99);
        this.label12.Name = StringTable.bae(-1048970191);
        this.label12.Size = new System.Drawing.Size(204, 12);
        this.label12.TabIndex = 35;
        this.label12.Text = StringTable.bae(-1048970239);
        this.label12.Visible = false;
        // 
        //baseLabel1
        // 
        this.baseLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.baseLabel1.AutoSize = true;
        this.baseLabel1.Location = new System.Drawing.Point(9, 48);
        this.baseLabel1.Name = StringTable.bae(-1048970165);
        this.baseLabel1.Size = new System.Drawing.Size(83, 13);
        this.baseLabel1.TabIndex = 28;
        this.baseLabel1.Text = StringTable.bae(-1048970160);
        this.baseLabel1.Translatable = true;
        // 
        //checkBox1
        // 
        this.checkBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.checkBox1.AutoSize = true;
        this.checkBox1.Location = new System.Drawing.Point(145, 152);
        this.checkBox1.Name = StringTable.bae(-1048970073);
        this.checkBox1.Size = new System.Drawing.Size(101, 17);
        this.checkBox1.TabIndex = 31;
        this.checkBox1.Text = StringTable.bae(-1048970105);
        this.checkBox1.UseVisualStyleBackColor = true;
        this.checkBox1.Visible = false;
        // 
        //baseComboBox1
        // 
        this.baseComboBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.baseComboBox1.FormattingEnabled = true;
        this.baseComboBox1.Items.AddRange(new object[] {
			StringTable.bae(-1048972995),
			StringTable.bae(-1048973049),
			StringTable.bae(-1048973046)});
        this.baseComboBox1.Location = new System.Drawing.Point(94, 43);
        this.baseComboBox1.Name = StringTable.bae(-1048970004);
        this.baseComboBox1.Size = new System.Drawing.Size(215, 21);
        this.baseComboBox1.TabIndex = 29;
        this.baseComboBox1.Translatable = true;
        // 
        //panel10
        // 
        this.panel10.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel10.Controls.Add(this.comboBox8);
        this.panel10.Controls.Add(this.comboBox9);
        this.panel10.Controls.Add(this.label49);
        this.panel10.Controls.Add(this.label50);
        this.panel10.Controls.Add(this.comboBox4);
        this.panel10.Controls.Add(this.label29);
        this.panel10.Controls.Add(this.label28);
        this.panel10.Location = new System.Drawing.Point(216, 40);
        this.panel10.Name = StringTable.bae(-1048970047);
        this.panel10.Size = new System.Drawing.Size(470, 325);
        this.panel10.TabIndex = 33;
        // 
        //comboBox8
        // 
        this.comboBox8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox8.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox8.FormattingEnabled = true;
        this.comboBox8.Location = new System.Drawing.Point(266, 142);
        this.comboBox8.Name = StringTable.bae(-1048969944);
        this.comboBox8.Size = new System.Drawing.Size(45, 21);
        this.comboBox8.TabIndex = 61;
        this.comboBox8.Visible = false;
        // 
        //comboBox9
        // 
        this.comboBox9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox9.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox9.FormattingEnabled = true;
        this.comboBox9.Location = new System.Drawing.Point(146, 144);
        this.comboBox9.Name = StringTable.bae(-1048969945);
        this.comboBox9.Size = new System.Drawing.Size(48, 21);
        this.comboBox9.TabIndex = 60;
        this.comboBox9.Visible = false;
        // 
        //label49
        // 
        this.label49.AutoSize = true;
        this.label49.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label49.Location = new System.Drawing.Point(234, 150);
        this.label49.Name = StringTable.bae(-1048969929);
        this.label49.Size = new System.Drawing.Size(58, 13);
        this.label49.TabIndex = 59;
        this.label49.Text = StringTable.bae(-1048969439);
        this.label49.Visible = false;
        // 
        //label50
        // 
        this.label50.AutoSize = true;
        this.label50.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label50.Location = new System.Drawing.Point(91, 147);
        this.label50.Name = StringTable.bae(-1048969979);
        this.label50.Size = new System.Drawing.Size(45, 13);
        this.label50.TabIndex = 57;
        this.label50.Text = StringTable.bae(-1048969496);
        this.label50.Visible = false;
        // 
        //comboBox4
        // 
        this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox4.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox4.FormattingEnabled = true;
        this.comboBox4.Location = new System.Drawing.Point(103, 231);
        this.comboBox4.Name = StringTable.bae(-1048969965);
        this.comboBox4.Size = new System.Drawing.Size(181, 21);
        this.comboBox4.TabIndex = 50;
        this.comboBox4.Visible = false;
        // 
        //label29
        // 
        this.label29.AutoSize = true;
        this.label29.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label29.Location = new System.Drawing.Point(22, 235);
        this.label29.Name = StringTable.bae(-1048969874);
        this.label29.Size = new System.Drawing.Size(65, 13);
        this.label29.TabIndex = 49;
        this.label29.Text = StringTable.bae(-1048969859);
        this.label29.Visible = false;
        // 
        //label28
        // 
        this.label28.AutoSize = true;
        this.label28.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label28.Location = new System.Drawing.Point(22, 9);
        this.label28.Name = StringTable.bae(-1048969906);
        this.label28.Size = new System.Drawing.Size(183, 20);
        this.label28.TabIndex = 18;
        this.label28.Text = StringTable.bae(-1048969902);
        // 
        //panel6
        // 
        this.panel6.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel6.Controls.Add(this.label17);
        this.panel6.Controls.Add(this.textBox4);
        this.panel6.Controls.Add(this.textBox3);
        this.panel6.Controls.Add(this.amountFormatComboBox);
        this.panel6.Controls.Add(this.label14);
        this.panel6.Controls.Add(this.label15);
        this.panel6.Controls.Add(this.label16);
        this.panel6.Location = new System.Drawing.Point(216, 40);
        this.panel6.Name = StringTable.bae(-1048969808);
        this.panel6.Size = new System.Drawing.Size(470, 325);
        this.panel6.TabIndex = 19;
        // 
        //label17
        // 
        this.label17.AutoSize = true;
        this.label17.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label17.Location = new System.Drawing.Point(240, 111);
        this.label17.Name = StringTable.bae(-1048969829);
        this.label17.Size = new System.Drawing.Size(16, 13);
        this.label17.TabIndex = 19;
        this.label17.Text = StringTable.bae(-1048969751);
        this.label17.Visible = false;
        // 
        //textBox4
        // 
        this.textBox4.Font = new System.Drawing.Font(StringTable.bae(-1048969760), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.textBox4.Location = new System.Drawing.Point(266, 103);
        this.textBox4.Name = StringTable.bae(-1048969780);
        this.textBox4.ReadOnly = true;
        this.textBox4.Size = new System.Drawing.Size(123, 26);
        this.textBox4.TabIndex = 18;
        this.textBox4.Visible = false;
        // 
        //textBox3
        // 
        this.textBox3.Font = new System.Drawing.Font(StringTable.bae(-1048969760), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.textBox3.Location = new System.Drawing.Point(109, 103);
        this.textBox3.Name = StringTable.bae(-1048969761);
        this.textBox3.ReadOnly = true;
        this.textBox3.Size = new System.Drawing.Size(123, 26);
        this.textBox3.TabIndex = 18;
        // 
        //amountFormatComboBox
        // 
        this.amountFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.amountFormatComboBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.amountFormatComboBox.FormattingEnabled = true;
        this.amountFormatComboBox.Location = new System.Drawing.Point(108, 64);
        this.amountFormatComboBox.Name = StringTable.bae(-1048976849);
        this.amountFormatComboBox.Size = new System.Drawing.Size(279, 21);
        this.amountFormatComboBox.TabIndex = 17;
        this.amountFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.OnAmountFormatChanged);
        // 
        //label14
        // 
        this.label14.AutoSize = true;
        this.label14.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label14.Location = new System.Drawing.Point(20, 111);
        this.label14.Name = StringTable.bae(-1048976841);
        this.label14.Size = new System.Drawing.Size(56, 13);
        this.label14.TabIndex = 16;
        this.label14.Text = StringTable.bae(-1048976866);
        // 
        //label15
        // 
        this.label15.AutoSize = true;
        this.label15.Location = new System.Drawing.Point(19, 67);
        this.label15.Name = StringTable.bae(-1048976799);
        this.label15.Size = new System.Drawing.Size(69, 13);
        this.label15.TabIndex = 1;
        this.label15.Text = StringTable.bae(-1048976777);
        // 
        //label16
        // 
        this.label16.AutoSize = true;
        this.label16.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label16.Location = new System.Drawing.Point(5, 9);
        this.label16.Name = StringTable.bae(-1048976808);
        this.label16.Size = new System.Drawing.Size(396, 20);
        this.label16.TabIndex = 0;
        this.label16.Text = StringTable.bae(-1048976735);
        // 
        //panel3
        // 
        this.panel3.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel3.Controls.Add(this.checkBox16);
        this.panel3.Controls.Add(this.label101);
        this.panel3.Controls.Add(this.checkBox13);
        this.panel3.Controls.Add(this.label99);
        this.panel3.Controls.Add(this.label100);
        this.panel3.Controls.Add(this.failedReceiptFolderTextBox);
        this.panel3.Controls.Add(this.checkBox12);
        this.panel3.Controls.Add(this.groupBox6);
        this.panel3.Controls.Add(this.label24);
        this.panel3.Controls.Add(this.label25);
        this.panel3.Controls.Add(this.label4);
        this.panel3.Controls.Add(this.label5);
        this.panel3.Controls.Add(this.checkBox2);
        this.panel3.Controls.Add(this.baseButton1);
        this.panel3.Controls.Add(this.baseTextBox1);
        this.panel3.Controls.Add(this.baseButton2);
        this.panel3.Controls.Add(this.baseTextBox2);
        this.panel3.Controls.Add(this.label6);
        this.panel3.Controls.Add(this.label7);
        this.panel3.Location = new System.Drawing.Point(216, 40);
        this.panel3.Name = StringTable.bae(-1048976659);
        this.panel3.Size = new System.Drawing.Size(471, 325);
        this.panel3.TabIndex = 3;
        // 
        //checkBox16
        // 
        this.checkBox16.AutoSize = true;
        this.checkBox16.Location = new System.Drawing.Point(326, 189);
        this.checkBox16.Name = StringTable.bae(-1048976650);
        this.checkBox16.Size = new System.Drawing.Size(101, 17);
        this.checkBox16.TabIndex = 37;
        this.checkBox16.Text = StringTable.bae(-1048976677);
        this.checkBox16.UseVisualStyleBackColor = true;
        // 
        //label101
        // 
        this.label101.AutoSize = true;
        this.label101.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label101.Location = new System.Drawing.Point(201, 259);
        this.label101.Name = StringTable.bae(-1048976605);
        this.label101.Size = new System.Drawing.Size(246, 12);
        this.label101.TabIndex = 36;
        this.label101.Text = StringTable.bae(-1048976591);
        // 
        //checkBox13
        // 
        this.checkBox13.AutoSize = true;
        this.checkBox13.Location = new System.Drawing.Point(17, 245);
        this.checkBox13.Name = StringTable.bae(-1048976526);
        this.checkBox13.Size = new System.Drawing.Size(257, 17);
        this.checkBox13.TabIndex = 35;
        this.checkBox13.Text = StringTable.bae(-1048976549);
        this.checkBox13.UseVisualStyleBackColor = true;
        // 
        //label99
        // 
        this.label99.AutoSize = true;
        this.label99.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label99.Location = new System.Drawing.Point(42, 226);
        this.label99.Name = StringTable.bae(-1048976497);
        this.label99.Size = new System.Drawing.Size(36, 13);
        this.label99.TabIndex = 34;
        this.label99.Text = StringTable.bae(-1048976483);
        // 
        //label100
        // 
        this.label100.AutoSize = true;
        this.label100.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label100.Location = new System.Drawing.Point(209, 228);
        this.label100.Name = StringTable.bae(-1048976408);
        this.label100.Size = new System.Drawing.Size(172, 12);
        this.label100.TabIndex = 33;
        this.label100.Text = StringTable.bae(-1048976410);
        // 
        //failedReceiptFolderTextBox
        // 
        this.failedReceiptFolderTextBox.Location = new System.Drawing.Point(83, 224);
        this.failedReceiptFolderTextBox.Name = StringTable.bae(-1048977367);
        this.failedReceiptFolderTextBox.Size = new System.Drawing.Size(122, 20);
        this.failedReceiptFolderTextBox.TabIndex = 32;
        this.failedReceiptFolderTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterIpKeyPressAlt);
        // 
        //checkBox12
        // 
        this.checkBox12.AutoSize = true;
        this.checkBox12.Location = new System.Drawing.Point(17, 208);
        this.checkBox12.Name = StringTable.bae(-1048977348);
        this.checkBox12.Size = new System.Drawing.Size(211, 17);
        this.checkBox12.TabIndex = 31;
        this.checkBox12.Text = StringTable.bae(-1048977406);
        this.checkBox12.UseVisualStyleBackColor = true;
        this.checkBox12.CheckedChanged += new System.EventHandler(this.ToggleHeaderBox);
        // 
        //groupBox6
        // 
        this.groupBox6.Controls.Add(this.label94);
        this.groupBox6.Controls.Add(this.label95);
        this.groupBox6.Controls.Add(this.label96);
        this.groupBox6.Controls.Add(this.fileNameBox);
        this.groupBox6.Controls.Add(this.label97);
        this.groupBox6.Controls.Add(this.label98);
        this.groupBox6.Controls.Add(this.fileNameRadio);
        this.groupBox6.Controls.Add(this.outputFolderOption2Radio);
        this.groupBox6.Controls.Add(this.outputFolderOption1Radio);
        this.groupBox6.Location = new System.Drawing.Point(10, 77);
        this.groupBox6.Name = StringTable.bae(-1048977295);
        this.groupBox6.Size = new System.Drawing.Size(449, 109);
        this.groupBox6.TabIndex = 30;
        this.groupBox6.TabStop = false;
        this.groupBox6.Text = StringTable.bae(-1048977339);
        // 
        //label94
        // 
        this.label94.AutoSize = true;
        this.label94.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label94.Location = new System.Drawing.Point(237, 95);
        this.label94.Name = StringTable.bae(-1048977241);
        this.label94.Size = new System.Drawing.Size(119, 12);
        this.label94.TabIndex = 6;
        this.label94.Text = StringTable.bae(-1048977227);
        // 
        //label95
        // 
        this.label95.AutoSize = true;
        this.label95.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label95.Location = new System.Drawing.Point(237, 83);
        this.label95.Name = StringTable.bae(-1048977258);
        this.label95.Size = new System.Drawing.Size(111, 12);
        this.label95.TabIndex = 6;
        this.label95.Text = StringTable.bae(-1048977180);
        // 
        //label96
        // 
        this.label96.AutoSize = true;
        this.label96.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label96.Location = new System.Drawing.Point(236, 71);
        this.label96.Name = StringTable.bae(-1048977189);
        this.label96.Size = new System.Drawing.Size(207, 12);
        this.label96.TabIndex = 6;
        this.label96.Text = StringTable.bae(-1048977111);
        // 
        //fileNameBox
        // 
        this.fileNameBox.Location = new System.Drawing.Point(73, 80);
        this.fileNameBox.Name = StringTable.bae(-1048977121);
        this.fileNameBox.Size = new System.Drawing.Size(163, 20);
        this.fileNameBox.TabIndex = 5;
        this.fileNameBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterIpKeyPress);
        // 
        //label97
        // 
        this.label97.AutoSize = true;
        this.label97.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label97.Location = new System.Drawing.Point(54, 29);
        this.label97.Name = StringTable.bae(-1048977050);
        this.label97.Size = new System.Drawing.Size(263, 12);
        this.label97.TabIndex = 4;
        this.label97.Text = StringTable.bae(-1048977036);
        // 
        //label98
        // 
        this.label98.AutoSize = true;
        this.label98.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label98.Location = new System.Drawing.Point(54, 53);
        this.label98.Name = StringTable.bae(-1048977014);
        this.label98.Size = new System.Drawing.Size(240, 12);
        this.label98.TabIndex = 3;
        this.label98.Text = StringTable.bae(-1048977000);
        // 
        //fileNameRadio
        // 
        this.fileNameRadio.AutoSize = true;
        this.fileNameRadio.Location = new System.Drawing.Point(18, 65);
        this.fileNameRadio.Name = StringTable.bae(-1048976931);
        this.fileNameRadio.Size = new System.Drawing.Size(60, 17);
        this.fileNameRadio.TabIndex = 2;
        this.fileNameRadio.TabStop = true;
        this.fileNameRadio.Text = StringTable.bae(-1048975815);
        this.fileNameRadio.UseVisualStyleBackColor = true;
        this.fileNameRadio.CheckedChanged += new System.EventHandler(this.ToggleFileNameBox);
        // 
        //outputFolderOption2Radio
        // 
        this.outputFolderOption2Radio.AutoSize = true;
        this.outputFolderOption2Radio.Location = new System.Drawing.Point(18, 40);
        this.outputFolderOption2Radio.Name = StringTable.bae(-1048975820);
        this.outputFolderOption2Radio.Size = new System.Drawing.Size(42, 17);
        this.outputFolderOption2Radio.TabIndex = 1;
        this.outputFolderOption2Radio.TabStop = true;
        this.outputFolderOption2Radio.Text = StringTable.bae(-1048975842);
        this.outputFolderOption2Radio.UseVisualStyleBackColor = true;
        // 
        //outputFolderOption1Radio
        // 
        this.outputFolderOption1Radio.AutoSize = true;
        this.outputFolderOption1Radio.Location = new System.Drawing.Point(18, 15);
        this.outputFolderOption1Radio.Name = StringTable.bae(-1048975765);
        this.outputFolderOption1Radio.Size = new System.Drawing.Size(59, 17);
        this.outputFolderOption1Radio.TabIndex = 0;
        this.outputFolderOption1Radio.TabStop = true;
        this.outputFolderOption1Radio.Text = StringTable.bae(-1048975754);
        this.outputFolderOption1Radio.UseVisualStyleBackColor = true;
        // 
        //label24
        // 
        this.label24.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label24.Location = new System.Drawing.Point(9, 285);
        this.label24.Name = StringTable.bae(-1048975804);
        this.label24.Size = new System.Drawing.Size(452, 40);
        this.label24.TabIndex = 29;
        this.label24.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        //label25
        // 
        this.label25.AutoSize = true;
        this.label25.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label25.Location = new System.Drawing.Point(3, 273);
        this.label25.Name = StringTable.bae(-1048975704);
        this.label25.Size = new System.Drawing.Size(267, 12);
        this.label25.TabIndex = 29;
        this.label25.Text = StringTable.bae(-1048975696);
        this.label25.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        //label4
        // 
        this.label4.AutoSize = true;
        this.label4.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label4.ForeColor = System.Drawing.Color.Black;
        this.label4.Location = new System.Drawing.Point(320, 15);
        this.label4.Name = StringTable.bae(-1048975620);
        this.label4.Size = new System.Drawing.Size(116, 12);
        this.label4.TabIndex = 28;
        this.label4.Text = StringTable.bae(-1048975653);
        // 
        //label5
        // 
        this.label5.AutoSize = true;
        this.label5.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label5.Location = new System.Drawing.Point(4, 4);
        this.label5.Name = StringTable.bae(-1048975555);
        this.label5.Size = new System.Drawing.Size(275, 20);
        this.label5.TabIndex = 27;
        this.label5.Text = StringTable.bae(-1048975590);
        // 
        //checkBox2
        // 
        this.checkBox2.AutoSize = true;
        this.checkBox2.Location = new System.Drawing.Point(17, 189);
        this.checkBox2.Name = StringTable.bae(-1048975498);
        this.checkBox2.Size = new System.Drawing.Size(281, 17);
        this.checkBox2.TabIndex = 26;
        this.checkBox2.Text = StringTable.bae(-1048975523);
        this.checkBox2.UseVisualStyleBackColor = true;
        // 
        //baseButton1
        // 
        this.baseButton1.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.baseButton1.Location = new System.Drawing.Point(402, 55);
        this.baseButton1.Name = StringTable.bae(-1048975463);
        this.baseButton1.Size = new System.Drawing.Size(38, 20);
        this.baseButton1.TabIndex = 25;
        this.baseButton1.Text = StringTable.bae(-1048975366);
        this.baseButton1.Translatable = true;
        this.baseButton1.UseVisualStyleBackColor = true;
        this.baseButton1.Click += new System.EventHandler(this.BrowsePdfOutputFolder);
        // 
        //baseTextBox1
        // 
        this.baseTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
        this.baseTextBox1.Location = new System.Drawing.Point(83, 55);
        this.baseTextBox1.Name = StringTable.bae(-1048975372);
        this.baseTextBox1.Size = new System.Drawing.Size(314, 20);
        this.baseTextBox1.TabIndex = 24;
        this.baseTextBox1.Translatable = true;
        // 
        //baseButton2
        // 
        this.baseButton2.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.baseButton2.Location = new System.Drawing.Point(402, 30);
        this.baseButton2.Name = StringTable.bae(-1048976344);
        this.baseButton2.Size = new System.Drawing.Size(38, 20);
        this.baseButton2.TabIndex = 23;
        this.baseButton2.Text = StringTable.bae(-1048975366);
        this.baseButton2.Translatable = true;
        this.baseButton2.UseVisualStyleBackColor = true;
        this.baseButton2.Click += new System.EventHandler(this.BrowsePdfInputFolder);
        // 
        //baseTextBox2
        // 
        this.baseTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
        this.baseTextBox2.Location = new System.Drawing.Point(83, 30);
        this.baseTextBox2.Name = StringTable.bae(-1048976374);
        this.baseTextBox2.Size = new System.Drawing.Size(314, 20);
        this.baseTextBox2.TabIndex = 22;
        this.baseTextBox2.Translatable = true;
        // 
        //label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(9, 59);
        this.label6.Name = StringTable.bae(-1048976273);
        this.label6.Size = new System.Drawing.Size(71, 13);
        this.label6.TabIndex = 21;
        this.label6.Text = StringTable.bae(-1048976267);
        // 
        //label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(16, 33);
        this.label7.Name = StringTable.bae(-1048976295);
        this.label7.Size = new System.Drawing.Size(63, 13);
        this.label7.TabIndex = 20;
        this.label7.Text = StringTable.bae(-1048976212);
        // 
        //panel2
        // 
        this.panel2.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel2.Controls.Add(this.digitsAfterDecimalTextBox);
        this.panel2.Controls.Add(this.label58);
        this.panel2.Controls.Add(this.label9);
        this.panel2.Controls.Add(this.label10);
        this.panel2.Controls.Add(this.textBox1);
        this.panel2.Controls.Add(this.comboBox1);
        this.panel2.Controls.Add(this.label1);
        this.panel2.Controls.Add(this.label2);
        this.panel2.Controls.Add(this.label3);
        this.panel2.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel2.Location = new System.Drawing.Point(216, 40);
        this.panel2.Name = StringTable.bae(-1048976207);
        this.panel2.Size = new System.Drawing.Size(470, 325);
        this.panel2.TabIndex = 2;
        // 
        //digitsAfterDecimalTextBox
        // 
        this.digitsAfterDecimalTextBox.Location = new System.Drawing.Point(123, 142);
        this.digitsAfterDecimalTextBox.Name = StringTable.bae(-1048976232);
        this.digitsAfterDecimalTextBox.Size = new System.Drawing.Size(31, 26);
        this.digitsAfterDecimalTextBox.TabIndex = 22;
        this.digitsAfterDecimalTextBox.Text = StringTable.bae(-1048997985);
        this.digitsAfterDecimalTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterNumericKeys);
        // 
        //label58
        // 
        this.label58.AutoSize = true;
        this.label58.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label58.Location = new System.Drawing.Point(13, 146);
        this.label58.Name = StringTable.bae(-1048976156);
        this.label58.Size = new System.Drawing.Size(105, 13);
        this.label58.TabIndex = 21;
        this.label58.Text = StringTable.bae(-1048976142);
        // 
        //label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new System.Drawing.Point(12, 29);
        this.label9.Name = StringTable.bae(-1048976175);
        this.label9.Size = new System.Drawing.Size(154, 20);
        this.label9.TabIndex = 18;
        this.label9.Text = StringTable.bae(-1048976066);
        // 
        //label10
        // 
        this.label10.AutoSize = true;
        this.label10.Location = new System.Drawing.Point(12, 9);
        this.label10.Name = StringTable.bae(-1048976102);
        this.label10.Size = new System.Drawing.Size(332, 20);
        this.label10.TabIndex = 17;
        this.label10.Text = StringTable.bae(-1048976005);
        // 
        //textBox1
        // 
        this.textBox1.Font = new System.Drawing.Font(StringTable.bae(-1048969760), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.textBox1.Location = new System.Drawing.Point(123, 103);
        this.textBox1.Name = StringTable.bae(-1048975968);
        this.textBox1.ReadOnly = true;
        this.textBox1.Size = new System.Drawing.Size(121, 26);
        this.textBox1.TabIndex = 15;
        // 
        //comboBox1
        // 
        this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox1.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox1.FormattingEnabled = true;
        this.comboBox1.Items.AddRange(new object[] {
			StringTable.bae(-1048994473),
			StringTable.bae(-1048973186)});
        this.comboBox1.Location = new System.Drawing.Point(123, 68);
        this.comboBox1.Name = StringTable.bae(-1048975945);
        this.comboBox1.Size = new System.Drawing.Size(121, 21);
        this.comboBox1.TabIndex = 13;
        this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.OnDecimalSymbolChanged);
        // 
        //label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label1.Location = new System.Drawing.Point(340, 122);
        this.label1.Name = StringTable.bae(-1048975972);
        this.label1.Size = new System.Drawing.Size(0, 15);
        this.label1.TabIndex = 10;
        this.label1.Visible = false;
        // 
        //label2
        // 
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label2.Location = new System.Drawing.Point(13, 106);
        this.label2.Name = StringTable.bae(-1048975889);
        this.label2.Size = new System.Drawing.Size(56, 13);
        this.label2.TabIndex = 11;
        this.label2.Text = StringTable.bae(-1048976866);
        // 
        //label3
        // 
        this.label3.AutoSize = true;
        this.label3.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label3.Location = new System.Drawing.Point(13, 71);
        this.label3.Name = StringTable.bae(-1048975886);
        this.label3.Size = new System.Drawing.Size(89, 13);
        this.label3.TabIndex = 7;
        this.label3.Text = StringTable.bae(-1048975912);
        // 
        //panel7
        // 
        this.panel7.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel7.Controls.Add(this.label41);
        this.panel7.Controls.Add(this.proxyAddressTextBox);
        this.panel7.Controls.Add(this.label40);
        this.panel7.Controls.Add(this.checkBox4);
        this.panel7.Controls.Add(this.textBox7);
        this.panel7.Controls.Add(this.domainBox);
        this.panel7.Controls.Add(this.passwordBox);
        this.panel7.Controls.Add(this.label18);
        this.panel7.Controls.Add(this.label19);
        this.panel7.Controls.Add(this.label23);
        this.panel7.Controls.Add(this.label20);
        this.panel7.Controls.Add(this.label21);
        this.panel7.Controls.Add(this.label22);
        this.panel7.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel7.Location = new System.Drawing.Point(216, 40);
        this.panel7.Name = StringTable.bae(-1048974816);
        this.panel7.Size = new System.Drawing.Size(470, 325);
        this.panel7.TabIndex = 19;
        // 
        //label41
        // 
        this.label41.AutoSize = true;
        this.label41.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label41.Location = new System.Drawing.Point(108, 135);
        this.label41.Name = StringTable.bae(-1048974837);
        this.label41.Size = new System.Drawing.Size(211, 13);
        this.label41.TabIndex = 23;
        this.label41.Text = StringTable.bae(-1048974823);
        // 
        //proxyAddressTextBox
        // 
        this.proxyAddressTextBox.Enabled = false;
        this.proxyAddressTextBox.Location = new System.Drawing.Point(115, 104);
        this.proxyAddressTextBox.Name = StringTable.bae(-1048974775);
        this.proxyAddressTextBox.Size = new System.Drawing.Size(170, 26);
        this.proxyAddressTextBox.TabIndex = 19;
        // 
        //label40
        // 
        this.label40.AutoSize = true;
        this.label40.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label40.Location = new System.Drawing.Point(32, 111);
        this.label40.Name = StringTable.bae(-1048974756);
        this.label40.Size = new System.Drawing.Size(80, 13);
        this.label40.TabIndex = 21;
        this.label40.Text = StringTable.bae(-1048974677);
        // 
        //checkBox4
        // 
        this.checkBox4.AutoSize = true;
        this.checkBox4.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.checkBox4.Location = new System.Drawing.Point(24, 62);
        this.checkBox4.Name = StringTable.bae(-1048974671);
        this.checkBox4.Size = new System.Drawing.Size(213, 20);
        this.checkBox4.TabIndex = 20;
        this.checkBox4.Text = StringTable.bae(-1048974705);
        this.checkBox4.UseVisualStyleBackColor = true;
        this.checkBox4.CheckedChanged += new System.EventHandler(this.ToggleProxyFields);
        // 
        //textBox7
        // 
        this.textBox7.Enabled = false;
        this.textBox7.Location = new System.Drawing.Point(116, 235);
        this.textBox7.Name = StringTable.bae(-1048974620);
        this.textBox7.PasswordChar = '*';
        this.textBox7.Size = new System.Drawing.Size(169, 26);
        this.textBox7.TabIndex = 22;
        this.textBox7.Enter += new System.EventHandler(this.ValidateProxyCredentials);
        // 
        //domainBox
        // 
        this.domainBox.Enabled = false;
        this.domainBox.Location = new System.Drawing.Point(116, 196);
        this.domainBox.Name = StringTable.bae(-1048990947);
        this.domainBox.PasswordChar = '*';
        this.domainBox.Size = new System.Drawing.Size(169, 26);
        this.domainBox.TabIndex = 21;
        this.domainBox.Enter += new System.EventHandler(this.ValidateProxyUserName);
        // 
        //passwordBox
        // 
        this.passwordBox.Enabled = false;
        this.passwordBox.Location = new System.Drawing.Point(116, 157);
        this.passwordBox.Name = StringTable.bae(-1048974644);
        this.passwordBox.Size = new System.Drawing.Size(169, 26);
        this.passwordBox.TabIndex = 20;
        // 
        //label18
        // 
        this.label18.AutoSize = true;
        this.label18.Location = new System.Drawing.Point(12, 29);
        this.label18.Name = StringTable.bae(-1048974625);
        this.label18.Size = new System.Drawing.Size(153, 20);
        this.label18.TabIndex = 18;
        this.label18.Text = StringTable.bae(-1048974557);
        // 
        //label19
        // 
        this.label19.AutoSize = true;
        this.label19.Location = new System.Drawing.Point(12, 9);
        this.label19.Name = StringTable.bae(-1048974580);
        this.label19.Size = new System.Drawing.Size(404, 40);
        this.label19.TabIndex = 17;
        this.label19.Text = StringTable.bae(-1048974571);
        // 
        //label23
        // 
        this.label23.AutoSize = true;
        this.label23.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label23.Location = new System.Drawing.Point(8, 241);
        this.label23.Name = StringTable.bae(-1048974424);
        this.label23.Size = new System.Drawing.Size(101, 13);
        this.label23.TabIndex = 11;
        this.label23.Text = StringTable.bae(-1048974404);
        // 
        //label20
        // 
        this.label20.AutoSize = true;
        this.label20.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label20.Location = new System.Drawing.Point(340, 122);
        this.label20.Name = StringTable.bae(-1048974458);
        this.label20.Size = new System.Drawing.Size(0, 15);
        this.label20.TabIndex = 10;
        this.label20.Visible = false;
        // 
        //label21
        // 
        this.label21.AutoSize = true;
        this.label21.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label21.Location = new System.Drawing.Point(46, 202);
        this.label21.Name = StringTable.bae(-1048974444);
        this.label21.Size = new System.Drawing.Size(63, 13);
        this.label21.TabIndex = 11;
        this.label21.Text = StringTable.bae(-1048974362);
        // 
        //label22
        // 
        this.label22.AutoSize = true;
        this.label22.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label22.Location = new System.Drawing.Point(40, 162);
        this.label22.Name = StringTable.bae(-1048974392);
        this.label22.Size = new System.Drawing.Size(66, 13);
        this.label22.TabIndex = 7;
        this.label22.Text = StringTable.bae(-1048974373);
        // 
        //button1
        // 
        this.button1.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button1.FlatAppearance.BorderSize = 0;
        this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button1.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button1.ForeColor = System.Drawing.Color.White;
        this.button1.Location = new System.Drawing.Point(432, 8);
        this.button1.Name = StringTable.bae(-1048975315);
        this.button1.Size = new System.Drawing.Size(105, 35);
        this.button1.TabIndex = 4;
        this.button1.Text = StringTable.bae(-1048975303);
        this.button1.UseVisualStyleBackColor = false;
        this.button1.Click += new System.EventHandler(this.OnSaveClicked);
        this.button1.MouseEnter += new System.EventHandler(this.OnPrimaryMjClicked);
        this.button1.MouseLeave += new System.EventHandler(this.OnHighlightMjClicked);
        // 
        //button2
        // 
        this.button2.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button2.FlatAppearance.BorderSize = 0;
        this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button2.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button2.ForeColor = System.Drawing.Color.White;
        this.button2.Location = new System.Drawing.Point(562, 8);
        this.button2.Name = StringTable.bae(-1048986994);
        this.button2.Size = new System.Drawing.Size(105, 35);
        this.button2.TabIndex = 5;
        this.button2.Text = StringTable.bae(-1048986978);
        this.button2.UseVisualStyleBackColor = false;
        this.button2.Click += new System.EventHandler(this.CloseForm);
        this.button2.MouseEnter += new System.EventHandler(this.OnPrimaryStyleRequested);
        this.button2.MouseLeave += new System.EventHandler(this.OnHighlightStyleRequested);
        // 
        //panel4
        // 
        this.panel4.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel4.Controls.Add(this.groupBox9);
        this.panel4.Controls.Add(this.credentialsLabel);
        this.panel4.Controls.Add(this.checkBox14);
        this.panel4.Controls.Add(this.credentialsRadio);
        this.panel4.Controls.Add(this.priceIncludingTaxRadio);
        this.panel4.Controls.Add(this.label11);
        this.panel4.Location = new System.Drawing.Point(216, 40);
        this.panel4.Name = StringTable.bae(-1048975347);
        this.panel4.Size = new System.Drawing.Size(470, 325);
        this.panel4.TabIndex = 6;
        // 
        //groupBox9
        // 
        this.groupBox9.Controls.Add(this.label133);
        this.groupBox9.Controls.Add(this.noVatReasonPart2TextBox);
        this.groupBox9.Controls.Add(this.noVatReasonPart1TextBox);
        this.groupBox9.Controls.Add(this.label132);
        this.groupBox9.Controls.Add(this.comboBox20);
        this.groupBox9.Controls.Add(this.comboBox21);
        this.groupBox9.Controls.Add(this.label115);
        this.groupBox9.Controls.Add(this.label116);
        this.groupBox9.Location = new System.Drawing.Point(5, 150);
        this.groupBox9.Name = StringTable.bae(-1048975339);
        this.groupBox9.Size = new System.Drawing.Size(454, 166);
        this.groupBox9.TabIndex = 43;
        this.groupBox9.TabStop = false;
        this.groupBox9.Text = StringTable.bae(-1048975240);
        this.groupBox9.Visible = false;
        // 
        //label133
        // 
        this.label133.AutoSize = true;
        this.label133.Location = new System.Drawing.Point(119, 115);
        this.label133.Name = StringTable.bae(-1048975285);
        this.label133.Size = new System.Drawing.Size(283, 13);
        this.label133.TabIndex = 6;
        this.label133.Text = StringTable.bae(-1048975271);
        // 
        //noVatReasonPart2TextBox
        // 
        this.noVatReasonPart2TextBox.Location = new System.Drawing.Point(117, 131);
        this.noVatReasonPart2TextBox.Name = StringTable.bae(-1048975208);
        this.noVatReasonPart2TextBox.Size = new System.Drawing.Size(325, 20);
        this.noVatReasonPart2TextBox.TabIndex = 5;
        // 
        //noVatReasonPart1TextBox
        // 
        this.noVatReasonPart1TextBox.Location = new System.Drawing.Point(18, 131);
        this.noVatReasonPart1TextBox.Name = StringTable.bae(-1048975136);
        this.noVatReasonPart1TextBox.Size = new System.Drawing.Size(86, 20);
        this.noVatReasonPart1TextBox.TabIndex = 4;
        this.noVatReasonPart1TextBox.Text = StringTable.bae(-1048975160);
        // 
        //label132
        // 
        this.label132.AutoSize = true;
        this.label132.Location = new System.Drawing.Point(15, 115);
        this.label132.Name = StringTable.bae(-1048975140);
        this.label132.Size = new System.Drawing.Size(85, 13);
        this.label132.TabIndex = 3;
        this.label132.Text = StringTable.bae(-1048975062);
        // 
        //comboBox20
        // 
        this.comboBox20.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox20.FormattingEnabled = true;
        this.comboBox20.Items.AddRange(new object[] {
			StringTable.bae(-1048975042),
			StringTable.bae(-1048974996),
			StringTable.bae(-1048975026),
			StringTable.bae(-1048974939),
			StringTable.bae(-1048974868),
			StringTable.bae(-1048974890),
			StringTable.bae(-1048973754),
			StringTable.bae(-1048973692),
			StringTable.bae(-1048973539),
			StringTable.bae(-1048973489),
			StringTable.bae(-1048973405),
			StringTable.bae(-1048973421)});
        this.comboBox20.Location = new System.Drawing.Point(18, 83);
        this.comboBox20.Name = StringTable.bae(-1048973374);
        this.comboBox20.Size = new System.Drawing.Size(424, 21);
        this.comboBox20.TabIndex = 2;
        // 
        //comboBox21
        // 
        this.comboBox21.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox21.FormattingEnabled = true;
        this.comboBox21.Items.AddRange(new object[] {
			StringTable.bae(-1048974289),
			StringTable.bae(-1048974311),
			StringTable.bae(-1048974163),
			StringTable.bae(-1048974090)});
        this.comboBox21.Location = new System.Drawing.Point(19, 37);
        this.comboBox21.Name = StringTable.bae(-1048974064);
        this.comboBox21.Size = new System.Drawing.Size(424, 21);
        this.comboBox21.TabIndex = 1;
        // 
        //label115
        // 
        this.label115.AutoSize = true;
        this.label115.Location = new System.Drawing.Point(15, 65);
        this.label115.Name = StringTable.bae(-1048973960);
        this.label115.Size = new System.Drawing.Size(104, 13);
        this.label115.TabIndex = 0;
        this.label115.Text = StringTable.bae(-1048973962);
        // 
        //label116
        // 
        this.label116.AutoSize = true;
        this.label116.Location = new System.Drawing.Point(15, 20);
        this.label116.Name = StringTable.bae(-1048973999);
        this.label116.Size = new System.Drawing.Size(103, 13);
        this.label116.TabIndex = 0;
        this.label116.Text = StringTable.bae(-1048973905);
        // 
        //credentialsLabel
        // 
        this.credentialsLabel.AutoSize = true;
        this.credentialsLabel.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.credentialsLabel.Location = new System.Drawing.Point(97, 123);
        this.credentialsLabel.Name = StringTable.bae(-1048973897);
        this.credentialsLabel.Size = new System.Drawing.Size(229, 12);
        this.credentialsLabel.TabIndex = 23;
        this.credentialsLabel.Text = StringTable.bae(-1048973841);
        // 
        //checkBox14
        // 
        this.checkBox14.AutoSize = true;
        this.checkBox14.Location = new System.Drawing.Point(66, 106);
        this.checkBox14.Name = StringTable.bae(-1048980959);
        this.checkBox14.Size = new System.Drawing.Size(265, 17);
        this.checkBox14.TabIndex = 22;
        this.checkBox14.Text = StringTable.bae(-1048980986);
        this.checkBox14.UseVisualStyleBackColor = true;
        // 
        //credentialsRadio
        // 
        this.credentialsRadio.AutoSize = true;
        this.credentialsRadio.Location = new System.Drawing.Point(12, 83);
        this.credentialsRadio.Name = StringTable.bae(-1048980927);
        this.credentialsRadio.Size = new System.Drawing.Size(172, 17);
        this.credentialsRadio.TabIndex = 21;
        this.credentialsRadio.Text = StringTable.bae(-1048980908);
        this.credentialsRadio.UseVisualStyleBackColor = true;
        this.credentialsRadio.CheckedChanged += new System.EventHandler(this.ToggleCredentials);
        // 
        //priceIncludingTaxRadio
        // 
        this.priceIncludingTaxRadio.AutoSize = true;
        this.priceIncludingTaxRadio.Checked = true;
        this.priceIncludingTaxRadio.Location = new System.Drawing.Point(12, 54);
        this.priceIncludingTaxRadio.Name = StringTable.bae(-1048980852);
        this.priceIncludingTaxRadio.Size = new System.Drawing.Size(169, 17);
        this.priceIncludingTaxRadio.TabIndex = 20;
        this.priceIncludingTaxRadio.TabStop = true;
        this.priceIncludingTaxRadio.Text = StringTable.bae(-1048980845);
        this.priceIncludingTaxRadio.UseVisualStyleBackColor = true;
        // 
        //label11
        // 
        this.label11.AutoSize = true;
        this.label11.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label11.Location = new System.Drawing.Point(8, 10);
        this.label11.Name = StringTable.bae(-1048980789);
        this.label11.Size = new System.Drawing.Size(293, 20);
        this.label11.TabIndex = 19;
        this.label11.Text = StringTable.bae(-1048980777);
        // 
        //panel8
        // 
        this.panel8.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel8.Controls.Add(this.groupBox8);
        this.panel8.Controls.Add(this.label111);
        this.panel8.Location = new System.Drawing.Point(216, 40);
        this.panel8.Name = StringTable.bae(-1048980729);
        this.panel8.Size = new System.Drawing.Size(470, 325);
        this.panel8.TabIndex = 7;
        // 
        //groupBox8
        // 
        this.groupBox8.Controls.Add(this.label135);
        this.groupBox8.Controls.Add(this.textBox80);
        this.groupBox8.Controls.Add(this.label136);
        this.groupBox8.Controls.Add(this.primaryPanelRadio);
        this.groupBox8.Controls.Add(this.dateFormatLabelRadio);
        this.groupBox8.Controls.Add(this.panel25);
        this.groupBox8.Controls.Add(this.panel26);
        this.groupBox8.Controls.Add(this.dateFormatLabel);
        this.groupBox8.Controls.Add(this.label109);
        this.groupBox8.Controls.Add(this.label110);
        this.groupBox8.Location = new System.Drawing.Point(2, 27);
        this.groupBox8.Name = StringTable.bae(-1048980713);
        this.groupBox8.Size = new System.Drawing.Size(465, 299);
        this.groupBox8.TabIndex = 0;
        this.groupBox8.TabStop = false;
        // 
        //label135
        // 
        this.label135.AutoSize = true;
        this.label135.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label135.Location = new System.Drawing.Point(82, 211);
        this.label135.Name = StringTable.bae(-1048980633);
        this.label135.Size = new System.Drawing.Size(265, 12);
        this.label135.TabIndex = 54;
        this.label135.Text = StringTable.bae(-1048980663);
        // 
        //textBox80
        // 
        this.textBox80.Location = new System.Drawing.Point(41, 226);
        this.textBox80.Name = StringTable.bae(-1048980598);
        this.textBox80.Size = new System.Drawing.Size(170, 20);
        this.textBox80.TabIndex = 53;
        // 
        //label136
        // 
        this.label136.AutoSize = true;
        this.label136.Location = new System.Drawing.Point(17, 210);
        this.label136.Name = StringTable.bae(-1048980577);
        this.label136.Size = new System.Drawing.Size(65, 13);
        this.label136.TabIndex = 52;
        this.label136.Text = StringTable.bae(-1048980509);
        // 
        //primaryPanelRadio
        // 
        this.primaryPanelRadio.AutoSize = true;
        this.primaryPanelRadio.Location = new System.Drawing.Point(3, 141);
        this.primaryPanelRadio.Name = StringTable.bae(-1048980491);
        this.primaryPanelRadio.Size = new System.Drawing.Size(121, 17);
        this.primaryPanelRadio.TabIndex = 51;
        this.primaryPanelRadio.TabStop = true;
        this.primaryPanelRadio.Text = StringTable.bae(-1048980538);
        this.primaryPanelRadio.UseVisualStyleBackColor = true;
        this.primaryPanelRadio.CheckedChanged += new System.EventHandler(this.ShowPrimaryPanel);
        // 
        //dateFormatLabelRadio
        // 
        this.dateFormatLabelRadio.AutoSize = true;
        this.dateFormatLabelRadio.Location = new System.Drawing.Point(3, 8);
        this.dateFormatLabelRadio.Name = StringTable.bae(-1048981471);
        this.dateFormatLabelRadio.Size = new System.Drawing.Size(134, 17);
        this.dateFormatLabelRadio.TabIndex = 50;
        this.dateFormatLabelRadio.TabStop = true;
        this.dateFormatLabelRadio.Text = StringTable.bae(-1048981452);
        this.dateFormatLabelRadio.UseVisualStyleBackColor = true;
        this.dateFormatLabelRadio.CheckedChanged += new System.EventHandler(this.ShowSecondaryPanel);
        // 
        //panel25
        // 
        this.panel25.Controls.Add(this.dateFormatTextBox);
        this.panel25.Location = new System.Drawing.Point(15, 160);
        this.panel25.Name = StringTable.bae(-1048981488);
        this.panel25.Size = new System.Drawing.Size(441, 39);
        this.panel25.TabIndex = 49;
        // 
        //dateFormatTextBox
        // 
        this.dateFormatTextBox.Location = new System.Drawing.Point(25, 10);
        this.dateFormatTextBox.Name = StringTable.bae(-1048981404);
        this.dateFormatTextBox.Size = new System.Drawing.Size(316, 20);
        this.dateFormatTextBox.TabIndex = 34;
        // 
        //panel26
        // 
        this.panel26.Controls.Add(this.comboBox15);
        this.panel26.Controls.Add(this.label103);
        this.panel26.Controls.Add(this.comboBox16);
        this.panel26.Controls.Add(this.label104);
        this.panel26.Controls.Add(this.label105);
        this.panel26.Controls.Add(this.comboBox17);
        this.panel26.Controls.Add(this.label106);
        this.panel26.Controls.Add(this.comboBox18);
        this.panel26.Controls.Add(this.comboBox19);
        this.panel26.Controls.Add(this.label107);
        this.panel26.Location = new System.Drawing.Point(14, 29);
        this.panel26.Name = StringTable.bae(-1048981425);
        this.panel26.Size = new System.Drawing.Size(442, 104);
        this.panel26.TabIndex = 47;
        // 
        //comboBox15
        // 
        this.comboBox15.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox15.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox15.FormattingEnabled = true;
        this.comboBox15.Location = new System.Drawing.Point(24, 21);
        this.comboBox15.Name = StringTable.bae(-1048981419);
        this.comboBox15.Size = new System.Drawing.Size(124, 21);
        this.comboBox15.TabIndex = 42;
        this.comboBox15.SelectedIndexChanged += new System.EventHandler(this.OnLocalServerChecked);
        // 
        //label103
        // 
        this.label103.AutoSize = true;
        this.label103.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label103.Location = new System.Drawing.Point(22, 3);
        this.label103.Name = StringTable.bae(-1048981337);
        this.label103.Size = new System.Drawing.Size(59, 13);
        this.label103.TabIndex = 40;
        this.label103.Text = StringTable.bae(-1048981368);
        // 
        //comboBox16
        // 
        this.comboBox16.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox16.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox16.FormattingEnabled = true;
        this.comboBox16.Location = new System.Drawing.Point(274, 21);
        this.comboBox16.Name = StringTable.bae(-1048981349);
        this.comboBox16.Size = new System.Drawing.Size(86, 21);
        this.comboBox16.TabIndex = 36;
        this.comboBox16.SelectedIndexChanged += new System.EventHandler(this.OnLptPortChecked);
        // 
        //label104
        // 
        this.label104.AutoSize = true;
        this.label104.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label104.Location = new System.Drawing.Point(272, 3);
        this.label104.Name = StringTable.bae(-1048981265);
        this.label104.Size = new System.Drawing.Size(72, 13);
        this.label104.TabIndex = 35;
        this.label104.Text = StringTable.bae(-1048981262);
        // 
        //label105
        // 
        this.label105.AutoSize = true;
        this.label105.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label105.Location = new System.Drawing.Point(163, 3);
        this.label105.Name = StringTable.bae(-1048981305);
        this.label105.Size = new System.Drawing.Size(64, 13);
        this.label105.TabIndex = 37;
        this.label105.Text = StringTable.bae(-1048981205);
        // 
        //comboBox17
        // 
        this.comboBox17.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox17.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox17.FormattingEnabled = true;
        this.comboBox17.Location = new System.Drawing.Point(25, 61);
        this.comboBox17.Name = StringTable.bae(-1048981187);
        this.comboBox17.Size = new System.Drawing.Size(317, 28);
        this.comboBox17.TabIndex = 41;
        this.comboBox17.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
        // 
        //label106
        // 
        this.label106.AutoSize = true;
        this.label106.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label106.Location = new System.Drawing.Point(25, 47);
        this.label106.Name = StringTable.bae(-1048981247);
        this.label106.Size = new System.Drawing.Size(90, 13);
        this.label106.TabIndex = 39;
        this.label106.Text = StringTable.bae(-1048981144);
        // 
        //comboBox18
        // 
        this.comboBox18.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox18.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox18.FormattingEnabled = true;
        this.comboBox18.Location = new System.Drawing.Point(374, 21);
        this.comboBox18.Name = StringTable.bae(-1048981136);
        this.comboBox18.Size = new System.Drawing.Size(59, 21);
        this.comboBox18.TabIndex = 34;
        this.comboBox18.SelectedIndexChanged += new System.EventHandler(this.OnPortModeChecked);
        // 
        //comboBox19
        // 
        this.comboBox19.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox19.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox19.FormattingEnabled = true;
        this.comboBox19.Location = new System.Drawing.Point(166, 21);
        this.comboBox19.Name = StringTable.bae(-1048981182);
        this.comboBox19.Size = new System.Drawing.Size(89, 21);
        this.comboBox19.TabIndex = 38;
        this.comboBox19.SelectedIndexChanged += new System.EventHandler(this.OnSerialPortChecked);
        // 
        //label107
        // 
        this.label107.AutoSize = true;
        this.label107.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label107.Location = new System.Drawing.Point(374, 3);
        this.label107.Name = StringTable.bae(-1048981161);
        this.label107.Size = new System.Drawing.Size(61, 13);
        this.label107.TabIndex = 33;
        this.label107.Text = StringTable.bae(-1048981064);
        // 
        //dateFormatLabel
        // 
        this.dateFormatLabel.AutoSize = true;
        this.dateFormatLabel.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.dateFormatLabel.Location = new System.Drawing.Point(165, 272);
        this.dateFormatLabel.Name = StringTable.bae(-1048981109);
        this.dateFormatLabel.Size = new System.Drawing.Size(98, 18);
        this.dateFormatLabel.TabIndex = 45;
        this.dateFormatLabel.Text = StringTable.bae(-1048981089);
        // 
        //label109
        // 
        this.label109.AutoSize = true;
        this.label109.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label109.Location = new System.Drawing.Point(72, 253);
        this.label109.Name = StringTable.bae(-1048981010);
        this.label109.Size = new System.Drawing.Size(125, 13);
        this.label109.TabIndex = 44;
        this.label109.Text = StringTable.bae(-1048981045);
        // 
        //label110
        // 
        this.label110.AutoSize = true;
        this.label110.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label110.Location = new System.Drawing.Point(200, 250);
        this.label110.Name = StringTable.bae(-1048981036);
        this.label110.Size = new System.Drawing.Size(172, 18);
        this.label110.TabIndex = 43;
        this.label110.Text = StringTable.bae(-1048979932);
        this.label110.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        //label111
        // 
        this.label111.AutoSize = true;
        this.label111.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label111.Location = new System.Drawing.Point(13, 4);
        this.label111.Name = StringTable.bae(-1048979968);
        this.label111.Size = new System.Drawing.Size(326, 20);
        this.label111.TabIndex = 32;
        this.label111.Text = StringTable.bae(-1048979862);
        // 
        //label13
        // 
        this.label13.BackColor = System.Drawing.Color.Black;
        this.label13.Dock = System.Windows.Forms.DockStyle.Top;
        this.label13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.label13.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label13.ForeColor = System.Drawing.Color.White;
        this.label13.Location = new System.Drawing.Point(0, 0);
        this.label13.Name = StringTable.bae(-1048987045);
        this.label13.Size = new System.Drawing.Size(688, 40);
        this.label13.TabIndex = 9;
        this.label13.Text = StringTable.bae(-1048979874);
        this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        //panel5
        // 
        this.panel5.BackColor = System.Drawing.Color.White;
        this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.panel5.Controls.Add(this.button1);
        this.panel5.Controls.Add(this.button2);
        this.panel5.ForeColor = System.Drawing.SystemColors.ControlLight;
        this.panel5.Location = new System.Drawing.Point(-4, 366);
        this.panel5.Name = StringTable.bae(-1048979779);
        this.panel5.Size = new System.Drawing.Size(692, 52);
        this.panel5.TabIndex = 10;
        // 
        //label26
        // 
        this.label26.AutoSize = true;
        this.label26.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label26.Location = new System.Drawing.Point(28, 61);
        this.label26.Name = StringTable.bae(-1048979830);
        this.label26.Size = new System.Drawing.Size(88, 13);
        this.label26.TabIndex = 27;
        this.label26.Text = StringTable.bae(-1048979812);
        // 
        //comboBox3
        // 
        this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox3.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox3.FormattingEnabled = true;
        this.comboBox3.Location = new System.Drawing.Point(122, 58);
        this.comboBox3.Name = StringTable.bae(-1048979742);
        this.comboBox3.Size = new System.Drawing.Size(181, 21);
        this.comboBox3.TabIndex = 28;
        // 
        //label27
        // 
        this.label27.AutoSize = true;
        this.label27.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label27.Location = new System.Drawing.Point(15, 9);
        this.label27.Name = StringTable.bae(-1048979724);
        this.label27.Size = new System.Drawing.Size(231, 20);
        this.label27.TabIndex = 18;
        this.label27.Text = StringTable.bae(-1048979745);
        // 
        //panel9
        // 
        this.panel9.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel9.Controls.Add(this.label27);
        this.panel9.Controls.Add(this.comboBox3);
        this.panel9.Controls.Add(this.label26);
        this.panel9.Location = new System.Drawing.Point(216, 40);
        this.panel9.Name = StringTable.bae(-1048979661);
        this.panel9.Size = new System.Drawing.Size(470, 325);
        this.panel9.TabIndex = 32;
        // 
        //panel11
        // 
        this.panel11.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel11.Controls.Add(this.button3);
        this.panel11.Controls.Add(this.header6TextBox);
        this.panel11.Controls.Add(this.header5TextBox);
        this.panel11.Controls.Add(this.header4TextBox);
        this.panel11.Controls.Add(this.header3TextBox);
        this.panel11.Controls.Add(this.header2TextBox);
        this.panel11.Controls.Add(this.header1TextBox);
        this.panel11.Controls.Add(this.label30);
        this.panel11.Controls.Add(this.label31);
        this.panel11.Controls.Add(this.label32);
        this.panel11.Controls.Add(this.label33);
        this.panel11.Controls.Add(this.label34);
        this.panel11.Controls.Add(this.label35);
        this.panel11.Controls.Add(this.label36);
        this.panel11.Location = new System.Drawing.Point(216, 40);
        this.panel11.Name = StringTable.bae(-1048979705);
        this.panel11.Size = new System.Drawing.Size(470, 325);
        this.panel11.TabIndex = 51;
        // 
        //button3
        // 
        this.button3.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button3.FlatAppearance.BorderSize = 0;
        this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button3.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button3.ForeColor = System.Drawing.Color.White;
        this.button3.Location = new System.Drawing.Point(114, 262);
        this.button3.Name = StringTable.bae(-1048979615);
        this.button3.Size = new System.Drawing.Size(156, 35);
        this.button3.TabIndex = 56;
        this.button3.Text = StringTable.bae(-1048979585);
        this.button3.UseVisualStyleBackColor = false;
        this.button3.Click += new System.EventHandler(this.SendHeaders);
        // 
        //header6TextBox
        // 
        this.header6TextBox.Location = new System.Drawing.Point(108, 228);
        this.header6TextBox.Name = StringTable.bae(-1048979621);
        this.header6TextBox.Size = new System.Drawing.Size(206, 20);
        this.header6TextBox.TabIndex = 55;
        // 
        //header5TextBox
        // 
        this.header5TextBox.Location = new System.Drawing.Point(108, 192);
        this.header5TextBox.Name = StringTable.bae(-1048979541);
        this.header5TextBox.Size = new System.Drawing.Size(206, 20);
        this.header5TextBox.TabIndex = 54;
        // 
        //header4TextBox
        // 
        this.header4TextBox.Location = new System.Drawing.Point(108, 157);
        this.header4TextBox.Name = StringTable.bae(-1048979525);
        this.header4TextBox.Size = new System.Drawing.Size(206, 20);
        this.header4TextBox.TabIndex = 53;
        // 
        //header3TextBox
        // 
        this.header3TextBox.Location = new System.Drawing.Point(108, 122);
        this.header3TextBox.Name = StringTable.bae(-1048979573);
        this.header3TextBox.Size = new System.Drawing.Size(206, 20);
        this.header3TextBox.TabIndex = 52;
        // 
        //header2TextBox
        // 
        this.header2TextBox.Location = new System.Drawing.Point(108, 87);
        this.header2TextBox.Name = StringTable.bae(-1048979557);
        this.header2TextBox.Size = new System.Drawing.Size(206, 20);
        this.header2TextBox.TabIndex = 51;
        // 
        //header1TextBox
        // 
        this.header1TextBox.Location = new System.Drawing.Point(108, 55);
        this.header1TextBox.Name = StringTable.bae(-1048979477);
        this.header1TextBox.Size = new System.Drawing.Size(206, 20);
        this.header1TextBox.TabIndex = 50;
        // 
        //label30
        // 
        this.label30.AutoSize = true;
        this.label30.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label30.Location = new System.Drawing.Point(28, 231);
        this.label30.Name = StringTable.bae(-1048979461);
        this.label30.Size = new System.Drawing.Size(74, 13);
        this.label30.TabIndex = 49;
        this.label30.Text = StringTable.bae(-1048979510);
        // 
        //label31
        // 
        this.label31.AutoSize = true;
        this.label31.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label31.Location = new System.Drawing.Point(28, 196);
        this.label31.Name = StringTable.bae(-1048979490);
        this.label31.Size = new System.Drawing.Size(74, 13);
        this.label31.TabIndex = 47;
        this.label31.Text = StringTable.bae(-1048980435);
        // 
        //label32
        // 
        this.label32.AutoSize = true;
        this.label32.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label32.Location = new System.Drawing.Point(28, 161);
        this.label32.Name = StringTable.bae(-1048980431);
        this.label32.Size = new System.Drawing.Size(74, 13);
        this.label32.TabIndex = 45;
        this.label32.Text = StringTable.bae(-1048980468);
        // 
        //label33
        // 
        this.label33.AutoSize = true;
        this.label33.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label33.Location = new System.Drawing.Point(28, 125);
        this.label33.Name = StringTable.bae(-1048980464);
        this.label33.Size = new System.Drawing.Size(74, 13);
        this.label33.TabIndex = 43;
        this.label33.Text = StringTable.bae(-1048980369);
        // 
        //label34
        // 
        this.label34.AutoSize = true;
        this.label34.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label34.Location = new System.Drawing.Point(28, 90);
        this.label34.Name = StringTable.bae(-1048980365);
        this.label34.Size = new System.Drawing.Size(74, 13);
        this.label34.TabIndex = 41;
        this.label34.Text = StringTable.bae(-1048980415);
        // 
        //label35
        // 
        this.label35.AutoSize = true;
        this.label35.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label35.Location = new System.Drawing.Point(28, 58);
        this.label35.Name = StringTable.bae(-1048980395);
        this.label35.Size = new System.Drawing.Size(74, 13);
        this.label35.TabIndex = 39;
        this.label35.Text = StringTable.bae(-1048980317);
        // 
        //label36
        // 
        this.label36.AutoSize = true;
        this.label36.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label36.Location = new System.Drawing.Point(15, 9);
        this.label36.Name = StringTable.bae(-1048980297);
        this.label36.Size = new System.Drawing.Size(187, 20);
        this.label36.TabIndex = 18;
        this.label36.Text = StringTable.bae(-1048980347);
        // 
        //panel12
        // 
        this.panel12.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel12.Controls.Add(this.allowedCustomerTinTextBox);
        this.panel12.Controls.Add(this.label88);
        this.panel12.Controls.Add(this.label53);
        this.panel12.Controls.Add(this.charToIgnoreTextBox);
        this.panel12.Controls.Add(this.label37);
        this.panel12.Controls.Add(this.label38);
        this.panel12.Location = new System.Drawing.Point(216, 40);
        this.panel12.Name = StringTable.bae(-1048980256);
        this.panel12.Size = new System.Drawing.Size(470, 325);
        this.panel12.TabIndex = 52;
        // 
        //allowedCustomerTinTextBox
        // 
        this.allowedCustomerTinTextBox.Location = new System.Drawing.Point(64, 157);
        this.allowedCustomerTinTextBox.Name = StringTable.bae(-1048980277);
        this.allowedCustomerTinTextBox.Size = new System.Drawing.Size(378, 20);
        this.allowedCustomerTinTextBox.TabIndex = 31;
        // 
        //label88
        // 
        this.label88.AutoSize = true;
        this.label88.Location = new System.Drawing.Point(16, 136);
        this.label88.Name = StringTable.bae(-1048980257);
        this.label88.Size = new System.Drawing.Size(112, 13);
        this.label88.TabIndex = 30;
        this.label88.Text = StringTable.bae(-1048980189);
        // 
        //label53
        // 
        this.label53.AutoSize = true;
        this.label53.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label53.Location = new System.Drawing.Point(65, 91);
        this.label53.Name = StringTable.bae(-1048980212);
        this.label53.Size = new System.Drawing.Size(309, 13);
        this.label53.TabIndex = 29;
        this.label53.Text = StringTable.bae(-1048980198);
        this.label53.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        // 
        //charToIgnoreTextBox
        // 
        this.charToIgnoreTextBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.charToIgnoreTextBox.Location = new System.Drawing.Point(66, 66);
        this.charToIgnoreTextBox.MaxLength = 1;
        this.charToIgnoreTextBox.Name = StringTable.bae(-1048980136);
        this.charToIgnoreTextBox.Size = new System.Drawing.Size(108, 22);
        this.charToIgnoreTextBox.TabIndex = 28;
        this.charToIgnoreTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.BlockLeadingSpace);
        // 
        //label37
        // 
        this.label37.AutoSize = true;
        this.label37.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label37.Location = new System.Drawing.Point(18, 17);
        this.label37.Name = StringTable.bae(-1048980055);
        this.label37.Size = new System.Drawing.Size(247, 40);
        this.label37.TabIndex = 18;
        this.label37.Text = StringTable.bae(-1048980088);
        // 
        //label38
        // 
        this.label38.AutoSize = true;
        this.label38.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label38.Location = new System.Drawing.Point(19, 71);
        this.label38.Name = StringTable.bae(-1048979994);
        this.label38.Size = new System.Drawing.Size(41, 13);
        this.label38.TabIndex = 27;
        this.label38.Text = StringTable.bae(-1048979978);
        // 
        //panel30
        // 
        this.panel30.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel30.Controls.Add(this.groupBox12);
        this.panel30.Controls.Add(this.label144);
        this.panel30.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel30.Location = new System.Drawing.Point(216, 40);
        this.panel30.Name = StringTable.bae(-1048980027);
        this.panel30.Size = new System.Drawing.Size(470, 325);
        this.panel30.TabIndex = 58;
        // 
        //groupBox12
        // 
        this.groupBox12.Controls.Add(this.taxRateBox);
        this.groupBox12.Controls.Add(this.comboBox22);
        this.groupBox12.Controls.Add(this.button20);
        this.groupBox12.Controls.Add(this.label145);
        this.groupBox12.Controls.Add(this.label146);
        this.groupBox12.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.groupBox12.Location = new System.Drawing.Point(3, 62);
        this.groupBox12.Name = StringTable.bae(-1048978900);
        this.groupBox12.Size = new System.Drawing.Size(464, 179);
        this.groupBox12.TabIndex = 20;
        this.groupBox12.TabStop = false;
        this.groupBox12.Text = StringTable.bae(-1048978884);
        // 
        //taxRateBox
        // 
        this.taxRateBox.Location = new System.Drawing.Point(83, 65);
        this.taxRateBox.Name = StringTable.bae(-1048978922);
        this.taxRateBox.Size = new System.Drawing.Size(78, 22);
        this.taxRateBox.TabIndex = 28;
        this.taxRateBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterDecimalKeys);
        // 
        //comboBox22
        // 
        this.comboBox22.FormattingEnabled = true;
        this.comboBox22.Location = new System.Drawing.Point(83, 32);
        this.comboBox22.Name = StringTable.bae(-1048978820);
        this.comboBox22.Size = new System.Drawing.Size(365, 24);
        this.comboBox22.TabIndex = 27;
        // 
        //button20
        // 
        this.button20.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button20.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button20.FlatAppearance.BorderSize = 0;
        this.button20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button20.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button20.ForeColor = System.Drawing.Color.White;
        this.button20.Location = new System.Drawing.Point(157, 101);
        this.button20.Name = StringTable.bae(-1048978868);
        this.button20.Size = new System.Drawing.Size(105, 35);
        this.button20.TabIndex = 18;
        this.button20.Text = StringTable.bae(-1048978776);
        this.button20.UseVisualStyleBackColor = false;
        this.button20.Click += new System.EventHandler(this.SaveTaxRate);
        // 
        //label145
        // 
        this.label145.AutoSize = true;
        this.label145.Location = new System.Drawing.Point(4, 67);
        this.label145.Name = StringTable.bae(-1048978780);
        this.label145.Size = new System.Drawing.Size(78, 16);
        this.label145.TabIndex = 26;
        this.label145.Text = StringTable.bae(-1048978766);
        // 
        //label146
        // 
        this.label146.AutoSize = true;
        this.label146.Location = new System.Drawing.Point(8, 34);
        this.label146.Name = StringTable.bae(-1048978811);
        this.label146.Size = new System.Drawing.Size(72, 16);
        this.label146.TabIndex = 26;
        this.label146.Text = StringTable.bae(-1048978797);
        // 
        //label144
        // 
        this.label144.AutoSize = true;
        this.label144.Location = new System.Drawing.Point(5, 11);
        this.label144.Name = StringTable.bae(-1048978718);
        this.label144.Size = new System.Drawing.Size(114, 20);
        this.label144.TabIndex = 17;
        this.label144.Text = StringTable.bae(-1048971000);
        // 
        //panel22
        // 
        this.panel22.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel22.Controls.Add(this.label81);
        this.panel22.Controls.Add(this.groupBox5);
        this.panel22.Location = new System.Drawing.Point(216, 40);
        this.panel22.Name = StringTable.bae(-1048978704);
        this.panel22.Size = new System.Drawing.Size(472, 325);
        this.panel22.TabIndex = 57;
        // 
        //label81
        // 
        this.label81.AutoSize = true;
        this.label81.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label81.Location = new System.Drawing.Point(11, 11);
        this.label81.Name = StringTable.bae(-1048978748);
        this.label81.Size = new System.Drawing.Size(135, 20);
        this.label81.TabIndex = 35;
        this.label81.Text = StringTable.bae(-1048971130);
        // 
        //groupBox5
        // 
        this.groupBox5.Controls.Add(this.label82);
        this.groupBox5.Controls.Add(this.currency7RateTextBox);
        this.groupBox5.Controls.Add(this.label83);
        this.groupBox5.Controls.Add(this.label84);
        this.groupBox5.Controls.Add(this.currency7IdentifierTextBox);
        this.groupBox5.Controls.Add(this.currency7NameTextBox);
        this.groupBox5.Controls.Add(this.currency6RateTextBox);
        this.groupBox5.Controls.Add(this.currency6IdentifierTextBox);
        this.groupBox5.Controls.Add(this.currency6NameTextBox);
        this.groupBox5.Controls.Add(this.currency5RateTextBox);
        this.groupBox5.Controls.Add(this.currency5IdentifierTextBox);
        this.groupBox5.Controls.Add(this.currency5NameTextBox);
        this.groupBox5.Controls.Add(this.currency4RateTextBox);
        this.groupBox5.Controls.Add(this.currency4IdentifierTextBox);
        this.groupBox5.Controls.Add(this.currency4NameTextBox);
        this.groupBox5.Controls.Add(this.currency3RateTextBox);
        this.groupBox5.Controls.Add(this.currency3IdentifierTextBox);
        this.groupBox5.Controls.Add(this.currency3NameTextBox);
        this.groupBox5.Controls.Add(this.currency2RateTextBox);
        this.groupBox5.Controls.Add(this.currency2IdentifierTextBox);
        this.groupBox5.Controls.Add(this.currency2NameTextBox);
        this.groupBox5.Controls.Add(this.textBox52);
        this.groupBox5.Controls.Add(this.currency1IdentifierTextBox);
        this.groupBox5.Controls.Add(this.currency1NameTextBox);
        this.groupBox5.Location = new System.Drawing.Point(5, 46);
        this.groupBox5.Name = StringTable.bae(-1048978734);
        this.groupBox5.Size = new System.Drawing.Size(459, 268);
        this.groupBox5.TabIndex = 0;
        this.groupBox5.TabStop = false;
        this.groupBox5.Text = StringTable.bae(-1048978654);
        // 
        //label82
        // 
        this.label82.AutoSize = true;
        this.label82.Location = new System.Drawing.Point(368, 30);
        this.label82.Name = StringTable.bae(-1048978685);
        this.label82.Size = new System.Drawing.Size(81, 13);
        this.label82.TabIndex = 45;
        this.label82.Text = StringTable.bae(-1048978671);
        // 
        //currency7RateTextBox
        // 
        this.currency7RateTextBox.Location = new System.Drawing.Point(368, 239);
        this.currency7RateTextBox.Name = StringTable.bae(-1048978587);
        this.currency7RateTextBox.Size = new System.Drawing.Size(81, 20);
        this.currency7RateTextBox.TabIndex = 64;
        // 
        //label83
        // 
        this.label83.AutoSize = true;
        this.label83.Location = new System.Drawing.Point(9, 26);
        this.label83.Name = StringTable.bae(-1048978571);
        this.label83.Size = new System.Drawing.Size(77, 13);
        this.label83.TabIndex = 44;
        this.label83.Text = StringTable.bae(-1048978621);
        // 
        //label84
        // 
        this.label84.AutoSize = true;
        this.label84.Location = new System.Drawing.Point(171, 26);
        this.label84.Name = StringTable.bae(-1048978601);
        this.label84.Size = new System.Drawing.Size(97, 13);
        this.label84.TabIndex = 43;
        this.label84.Text = StringTable.bae(-1048978523);
        // 
        //currency7IdentifierTextBox
        // 
        this.currency7IdentifierTextBox.Location = new System.Drawing.Point(81, 239);
        this.currency7IdentifierTextBox.Name = StringTable.bae(-1048978546);
        this.currency7IdentifierTextBox.Size = new System.Drawing.Size(274, 20);
        this.currency7IdentifierTextBox.TabIndex = 65;
        // 
        //currency7NameTextBox
        // 
        this.currency7NameTextBox.Location = new System.Drawing.Point(12, 239);
        this.currency7NameTextBox.Name = StringTable.bae(-1048978543);
        this.currency7NameTextBox.Size = new System.Drawing.Size(58, 20);
        this.currency7NameTextBox.TabIndex = 66;
        // 
        //currency6RateTextBox
        // 
        this.currency6RateTextBox.Location = new System.Drawing.Point(368, 208);
        this.currency6RateTextBox.Name = StringTable.bae(-1048978464);
        this.currency6RateTextBox.Size = new System.Drawing.Size(81, 20);
        this.currency6RateTextBox.TabIndex = 61;
        // 
        //currency6IdentifierTextBox
        // 
        this.currency6IdentifierTextBox.Location = new System.Drawing.Point(81, 208);
        this.currency6IdentifierTextBox.Name = StringTable.bae(-1048978448);
        this.currency6IdentifierTextBox.Size = new System.Drawing.Size(274, 20);
        this.currency6IdentifierTextBox.TabIndex = 62;
        // 
        //currency6NameTextBox
        // 
        this.currency6NameTextBox.Location = new System.Drawing.Point(12, 208);
        this.currency6NameTextBox.Name = StringTable.bae(-1048978493);
        this.currency6NameTextBox.Size = new System.Drawing.Size(58, 20);
        this.currency6NameTextBox.TabIndex = 63;
        // 
        //currency5RateTextBox
        // 
        this.currency5RateTextBox.Location = new System.Drawing.Point(368, 176);
        this.currency5RateTextBox.Name = StringTable.bae(-1048978478);
        this.currency5RateTextBox.Size = new System.Drawing.Size(81, 20);
        this.currency5RateTextBox.TabIndex = 58;
        // 
        //currency5IdentifierTextBox
        // 
        this.currency5IdentifierTextBox.Location = new System.Drawing.Point(81, 176);
        this.currency5IdentifierTextBox.Name = StringTable.bae(-1048979422);
        this.currency5IdentifierTextBox.Size = new System.Drawing.Size(274, 20);
        this.currency5IdentifierTextBox.TabIndex = 59;
        // 
        //currency5NameTextBox
        // 
        this.currency5NameTextBox.Location = new System.Drawing.Point(12, 176);
        this.currency5NameTextBox.Name = StringTable.bae(-1048979403);
        this.currency5NameTextBox.Size = new System.Drawing.Size(58, 20);
        this.currency5NameTextBox.TabIndex = 60;
        // 
        //currency4RateTextBox
        // 
        this.currency4RateTextBox.Location = new System.Drawing.Point(368, 144);
        this.currency4RateTextBox.Name = StringTable.bae(-1048979452);
        this.currency4RateTextBox.Size = new System.Drawing.Size(81, 20);
        this.currency4RateTextBox.TabIndex = 55;
        // 
        //currency4IdentifierTextBox
        // 
        this.currency4IdentifierTextBox.Location = new System.Drawing.Point(81, 144);
        this.currency4IdentifierTextBox.Name = StringTable.bae(-1048979436);
        this.currency4IdentifierTextBox.Size = new System.Drawing.Size(274, 20);
        this.currency4IdentifierTextBox.TabIndex = 56;
        // 
        //currency4NameTextBox
        // 
        this.currency4NameTextBox.Location = new System.Drawing.Point(12, 144);
        this.currency4NameTextBox.Name = StringTable.bae(-1048979353);
        this.currency4NameTextBox.Size = new System.Drawing.Size(58, 20);
        this.currency4NameTextBox.TabIndex = 57;
        // 
        //currency3RateTextBox
        // 
        this.currency3RateTextBox.Location = new System.Drawing.Point(368, 113);
        this.currency3RateTextBox.Name = StringTable.bae(-1048979338);
        this.currency3RateTextBox.Size = new System.Drawing.Size(81, 20);
        this.currency3RateTextBox.TabIndex = 52;
        // 
        //currency3IdentifierTextBox
        // 
        this.currency3IdentifierTextBox.Location = new System.Drawing.Point(81, 113);
        this.currency3IdentifierTextBox.Name = StringTable.bae(-1048979386);
        this.currency3IdentifierTextBox.Size = new System.Drawing.Size(274, 20);
        this.currency3IdentifierTextBox.TabIndex = 53;
        // 
        //currency3NameTextBox
        // 
        this.currency3NameTextBox.Location = new System.Drawing.Point(12, 113);
        this.currency3NameTextBox.Name = StringTable.bae(-1048979287);
        this.currency3NameTextBox.Size = new System.Drawing.Size(58, 20);
        this.currency3NameTextBox.TabIndex = 54;
        // 
        //currency2RateTextBox
        // 
        this.currency2RateTextBox.Location = new System.Drawing.Point(368, 82);
        this.currency2RateTextBox.Name = StringTable.bae(-1048979272);
        this.currency2RateTextBox.Size = new System.Drawing.Size(81, 20);
        this.currency2RateTextBox.TabIndex = 49;
        // 
        //currency2IdentifierTextBox
        // 
        this.currency2IdentifierTextBox.Location = new System.Drawing.Point(81, 82);
        this.currency2IdentifierTextBox.Name = StringTable.bae(-1048979320);
        this.currency2IdentifierTextBox.Size = new System.Drawing.Size(274, 20);
        this.currency2IdentifierTextBox.TabIndex = 50;
        // 
        //currency2NameTextBox
        // 
        this.currency2NameTextBox.Location = new System.Drawing.Point(12, 82);
        this.currency2NameTextBox.Name = StringTable.bae(-1048979301);
        this.currency2NameTextBox.Size = new System.Drawing.Size(58, 20);
        this.currency2NameTextBox.TabIndex = 51;
        // 
        //textBox52
        // 
        this.textBox52.Enabled = false;
        this.textBox52.Location = new System.Drawing.Point(368, 53);
        this.textBox52.Name = StringTable.bae(-1048979222);
        this.textBox52.Size = new System.Drawing.Size(81, 20);
        this.textBox52.TabIndex = 47;
        // 
        //currency1IdentifierTextBox
        // 
        this.currency1IdentifierTextBox.Location = new System.Drawing.Point(81, 53);
        this.currency1IdentifierTextBox.Name = StringTable.bae(-1048979206);
        this.currency1IdentifierTextBox.Size = new System.Drawing.Size(274, 20);
        this.currency1IdentifierTextBox.TabIndex = 48;
        // 
        //currency1NameTextBox
        // 
        this.currency1NameTextBox.Enabled = false;
        this.currency1NameTextBox.Location = new System.Drawing.Point(12, 53);
        this.currency1NameTextBox.Name = StringTable.bae(-1048979251);
        this.currency1NameTextBox.Size = new System.Drawing.Size(58, 20);
        this.currency1NameTextBox.TabIndex = 46;
        // 
        //groupBox3
        // 
        this.groupBox3.Controls.Add(this.button12);
        this.groupBox3.Controls.Add(this.posNameTextBox);
        this.groupBox3.Controls.Add(this.clientTinTextBox);
        this.groupBox3.Controls.Add(this.label80);
        this.groupBox3.Controls.Add(this.label76);
        this.groupBox3.Location = new System.Drawing.Point(3, 40);
        this.groupBox3.Name = StringTable.bae(-1048979236);
        this.groupBox3.Size = new System.Drawing.Size(464, 286);
        this.groupBox3.TabIndex = 37;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = StringTable.bae(-1048979156);
        // 
        //button12
        // 
        this.button12.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button12.FlatAppearance.BorderSize = 0;
        this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button12.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button12.ForeColor = System.Drawing.Color.White;
        this.button12.Location = new System.Drawing.Point(133, 115);
        this.button12.Name = StringTable.bae(-1048979150);
        this.button12.Size = new System.Drawing.Size(105, 26);
        this.button12.TabIndex = 5;
        this.button12.Text = StringTable.bae(-1048979200);
        this.button12.UseVisualStyleBackColor = false;
        this.button12.Click += new System.EventHandler(this.OnHostTabEntered);
        // 
        //posNameTextBox
        // 
        this.posNameTextBox.Location = new System.Drawing.Point(133, 84);
        this.posNameTextBox.Name = StringTable.bae(-1048979183);
        this.posNameTextBox.Size = new System.Drawing.Size(153, 20);
        this.posNameTextBox.TabIndex = 1;
        // 
        //clientTinTextBox
        // 
        this.clientTinTextBox.Location = new System.Drawing.Point(133, 48);
        this.clientTinTextBox.Name = StringTable.bae(-1048979091);
        this.clientTinTextBox.Size = new System.Drawing.Size(153, 20);
        this.clientTinTextBox.TabIndex = 1;
        // 
        //label80
        // 
        this.label80.AutoSize = true;
        this.label80.Location = new System.Drawing.Point(49, 51);
        this.label80.Name = StringTable.bae(-1048979087);
        this.label80.Size = new System.Drawing.Size(73, 13);
        this.label80.TabIndex = 0;
        this.label80.Text = StringTable.bae(-1048979121);
        // 
        //label76
        // 
        this.label76.AutoSize = true;
        this.label76.Location = new System.Drawing.Point(79, 87);
        this.label76.Name = StringTable.bae(-1048979120);
        this.label76.Size = new System.Drawing.Size(41, 13);
        this.label76.TabIndex = 0;
        this.label76.Text = StringTable.bae(-1048986691);
        // 
        //panel13
        // 
        this.panel13.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel13.Controls.Add(this.checkBox17);
        this.panel13.Controls.Add(this.groupBox10);
        this.panel13.Controls.Add(this.checkBox15);
        this.panel13.Controls.Add(this.groupBox7);
        this.panel13.Controls.Add(this.checkBox11);
        this.panel13.Controls.Add(this.backupEnableCheckBox);
        this.panel13.Controls.Add(this.label39);
        this.panel13.Controls.Add(this.checkBox10);
        this.panel13.Controls.Add(this.checkBox9);
        this.panel13.Controls.Add(this.checkBox5);
        this.panel13.Location = new System.Drawing.Point(216, 40);
        this.panel13.Name = StringTable.bae(-1048979026);
        this.panel13.Size = new System.Drawing.Size(470, 325);
        this.panel13.TabIndex = 37;
        // 
        //checkBox17
        // 
        this.checkBox17.AutoSize = true;
        this.checkBox17.Location = new System.Drawing.Point(298, 226);
        this.checkBox17.Name = StringTable.bae(-1048979058);
        this.checkBox17.Size = new System.Drawing.Size(144, 17);
        this.checkBox17.TabIndex = 44;
        this.checkBox17.Text = StringTable.bae(-1048978964);
        this.checkBox17.UseVisualStyleBackColor = true;
        // 
        //groupBox10
        // 
        this.groupBox10.Controls.Add(this.button15);
        this.groupBox10.Controls.Add(this.button16);
        this.groupBox10.Controls.Add(this.driverPathBox);
        this.groupBox10.Controls.Add(this.label117);
        this.groupBox10.Controls.Add(this.label118);
        this.groupBox10.Controls.Add(this.label119);
        this.groupBox10.Controls.Add(this.directPrintingRadio);
        this.groupBox10.Controls.Add(this.driverNoneRadio);
        this.groupBox10.Location = new System.Drawing.Point(28, 103);
        this.groupBox10.Name = StringTable.bae(-1048978998);
        this.groupBox10.Size = new System.Drawing.Size(412, 120);
        this.groupBox10.TabIndex = 41;
        this.groupBox10.TabStop = false;
        this.groupBox10.Text = StringTable.bae(-1048978982);
        // 
        //button15
        // 
        this.button15.Location = new System.Drawing.Point(50, 93);
        this.button15.Name = StringTable.bae(-1048977887);
        this.button15.Size = new System.Drawing.Size(75, 23);
        this.button15.TabIndex = 7;
        this.button15.Text = StringTable.bae(-1048977871);
        this.button15.UseVisualStyleBackColor = true;
        this.button15.Click += new System.EventHandler(this.OnDriverTabEntered);
        // 
        //button16
        // 
        this.button16.Location = new System.Drawing.Point(303, 71);
        this.button16.Name = StringTable.bae(-1048977908);
        this.button16.Size = new System.Drawing.Size(96, 23);
        this.button16.TabIndex = 6;
        this.button16.Text = StringTable.bae(-1048993885);
        this.button16.UseVisualStyleBackColor = true;
        this.button16.Click += new System.EventHandler(this.CopyDriverFile);
        // 
        //driverPathBox
        // 
        this.driverPathBox.Location = new System.Drawing.Point(51, 72);
        this.driverPathBox.Name = StringTable.bae(-1048977892);
        this.driverPathBox.Size = new System.Drawing.Size(246, 20);
        this.driverPathBox.TabIndex = 5;
        // 
        //label117
        // 
        this.label117.AutoSize = true;
        this.label117.Location = new System.Drawing.Point(14, 75);
        this.label117.Name = StringTable.bae(-1048977809);
        this.label117.Size = new System.Drawing.Size(31, 13);
        this.label117.TabIndex = 4;
        this.label117.Text = StringTable.bae(-1048977795);
        // 
        //label118
        // 
        this.label118.AutoSize = true;
        this.label118.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label118.Location = new System.Drawing.Point(36, 58);
        this.label118.Name = StringTable.bae(-1048977802);
        this.label118.Size = new System.Drawing.Size(208, 12);
        this.label118.TabIndex = 3;
        this.label118.Text = StringTable.bae(-1048977852);
        // 
        //label119
        // 
        this.label119.AutoSize = true;
        this.label119.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label119.Location = new System.Drawing.Point(36, 30);
        this.label119.Name = StringTable.bae(-1048977791);
        this.label119.Size = new System.Drawing.Size(202, 12);
        this.label119.TabIndex = 2;
        this.label119.Text = StringTable.bae(-1048977761);
        // 
        //directPrintingRadio
        // 
        this.directPrintingRadio.AutoSize = true;
        this.directPrintingRadio.Location = new System.Drawing.Point(12, 43);
        this.directPrintingRadio.Name = StringTable.bae(-1048977703);
        this.directPrintingRadio.Size = new System.Drawing.Size(91, 17);
        this.directPrintingRadio.TabIndex = 1;
        this.directPrintingRadio.Text = StringTable.bae(-1048977618);
        this.directPrintingRadio.UseVisualStyleBackColor = true;
        this.directPrintingRadio.CheckedChanged += new System.EventHandler(this.OnDriverFileChecked);
        // 
        //driverNoneRadio
        // 
        this.driverNoneRadio.AutoSize = true;
        this.driverNoneRadio.Location = new System.Drawing.Point(12, 15);
        this.driverNoneRadio.Name = StringTable.bae(-1048977612);
        this.driverNoneRadio.Size = new System.Drawing.Size(93, 17);
        this.driverNoneRadio.TabIndex = 0;
        this.driverNoneRadio.Text = StringTable.bae(-1048977635);
        this.driverNoneRadio.UseVisualStyleBackColor = true;
        this.driverNoneRadio.CheckedChanged += new System.EventHandler(this.OnNoDriverFileChecked);
        // 
        //checkBox15
        // 
        this.checkBox15.AutoSize = true;
        this.checkBox15.Location = new System.Drawing.Point(15, 305);
        this.checkBox15.Name = StringTable.bae(-1048977567);
        this.checkBox15.Size = new System.Drawing.Size(112, 17);
        this.checkBox15.TabIndex = 40;
        this.checkBox15.Text = StringTable.bae(-1048977589);
        this.checkBox15.UseVisualStyleBackColor = true;
        // 
        //groupBox7
        // 
        this.groupBox7.Controls.Add(this.button14);
        this.groupBox7.Controls.Add(this.enableFolderRadio);
        this.groupBox7.Controls.Add(this.disableFolderRadio);
        this.groupBox7.Controls.Add(this.folderPathBox);
        this.groupBox7.Location = new System.Drawing.Point(28, 56);
        this.groupBox7.Name = StringTable.bae(-1048977582);
        this.groupBox7.Size = new System.Drawing.Size(412, 48);
        this.groupBox7.TabIndex = 39;
        this.groupBox7.TabStop = false;
        this.groupBox7.Text = StringTable.bae(-1048977487);
        // 
        //button14
        // 
        this.button14.Location = new System.Drawing.Point(303, 17);
        this.button14.Name = StringTable.bae(-1048977505);
        this.button14.Size = new System.Drawing.Size(96, 23);
        this.button14.TabIndex = 38;
        this.button14.Text = StringTable.bae(-1048977412);
        this.button14.UseVisualStyleBackColor = true;
        this.button14.Click += new System.EventHandler(this.BrowseFolder);
        // 
        //enableFolderRadio
        // 
        this.enableFolderRadio.AutoSize = true;
        this.enableFolderRadio.Location = new System.Drawing.Point(73, 20);
        this.enableFolderRadio.Name = StringTable.bae(-1048977472);
        this.enableFolderRadio.Size = new System.Drawing.Size(60, 17);
        this.enableFolderRadio.TabIndex = 1;
        this.enableFolderRadio.TabStop = true;
        this.enableFolderRadio.Text = StringTable.bae(-1048975815);
        this.enableFolderRadio.UseVisualStyleBackColor = true;
        this.enableFolderRadio.CheckedChanged += new System.EventHandler(this.OnEnableFolderChecked);
        // 
        //disableFolderRadio
        // 
        this.disableFolderRadio.AutoSize = true;
        this.disableFolderRadio.Location = new System.Drawing.Point(12, 20);
        this.disableFolderRadio.Name = StringTable.bae(-1048978388);
        this.disableFolderRadio.Size = new System.Drawing.Size(59, 17);
        this.disableFolderRadio.TabIndex = 0;
        this.disableFolderRadio.TabStop = true;
        this.disableFolderRadio.Text = StringTable.bae(-1048975754);
        this.disableFolderRadio.UseVisualStyleBackColor = true;
        this.disableFolderRadio.CheckedChanged += new System.EventHandler(this.OnDisableFolderChecked);
        // 
        //folderPathBox
        // 
        this.folderPathBox.Enabled = false;
        this.folderPathBox.Location = new System.Drawing.Point(138, 19);
        this.folderPathBox.Name = StringTable.bae(-1048978421);
        this.folderPathBox.Size = new System.Drawing.Size(159, 20);
        this.folderPathBox.TabIndex = 37;
        // 
        //checkBox11
        // 
        this.checkBox11.Location = new System.Drawing.Point(15, 282);
        this.checkBox11.Name = StringTable.bae(-1048978414);
        this.checkBox11.Size = new System.Drawing.Size(168, 23);
        this.checkBox11.TabIndex = 36;
        this.checkBox11.Text = StringTable.bae(-1048978329);
        this.checkBox11.UseVisualStyleBackColor = true;
        // 
        //backupEnableCheckBox
        // 
        this.backupEnableCheckBox.Location = new System.Drawing.Point(14, 36);
        this.backupEnableCheckBox.Name = StringTable.bae(-1048978341);
        this.backupEnableCheckBox.Size = new System.Drawing.Size(244, 24);
        this.backupEnableCheckBox.TabIndex = 35;
        this.backupEnableCheckBox.Text = StringTable.bae(-1048978260);
        this.backupEnableCheckBox.UseVisualStyleBackColor = true;
        this.backupEnableCheckBox.CheckedChanged += new System.EventHandler(this.OnSettingsShown);
        // 
        //label39
        // 
        this.label39.AutoSize = true;
        this.label39.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label39.Location = new System.Drawing.Point(11, 11);
        this.label39.Name = StringTable.bae(-1048978301);
        this.label39.Size = new System.Drawing.Size(166, 20);
        this.label39.TabIndex = 34;
        this.label39.Text = StringTable.bae(-1049001657);
        // 
        //checkBox10
        // 
        this.checkBox10.Location = new System.Drawing.Point(15, 261);
        this.checkBox10.Name = StringTable.bae(-1048978287);
        this.checkBox10.Size = new System.Drawing.Size(106, 24);
        this.checkBox10.TabIndex = 33;
        this.checkBox10.Text = StringTable.bae(-1048978205);
        this.checkBox10.UseVisualStyleBackColor = true;
        // 
        //checkBox9
        // 
        this.checkBox9.Location = new System.Drawing.Point(15, 240);
        this.checkBox9.Name = StringTable.bae(-1048978190);
        this.checkBox9.Size = new System.Drawing.Size(100, 24);
        this.checkBox9.TabIndex = 33;
        this.checkBox9.Text = StringTable.bae(-1048978215);
        this.checkBox9.UseVisualStyleBackColor = true;
        // 
        //checkBox5
        // 
        this.checkBox5.Location = new System.Drawing.Point(15, 220);
        this.checkBox5.Name = StringTable.bae(-1048978131);
        this.checkBox5.Size = new System.Drawing.Size(178, 24);
        this.checkBox5.TabIndex = 33;
        this.checkBox5.Text = StringTable.bae(-1048978115);
        this.checkBox5.UseVisualStyleBackColor = true;
        // 
        //panel17
        // 
        this.panel17.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel17.Controls.Add(this.groupBox11);
        this.panel17.Controls.Add(this.checkBox18);
        this.panel17.Controls.Add(this.checkBox19);
        this.panel17.Controls.Add(this.label55);
        this.panel17.Controls.Add(this.checkedListBox1);
        this.panel17.Controls.Add(this.button6);
        this.panel17.Controls.Add(this.button7);
        this.panel17.Controls.Add(this.itemGridRegexTextBox);
        this.panel17.Controls.Add(this.label56);
        this.panel17.Controls.Add(this.label57);
        this.panel17.Location = new System.Drawing.Point(216, 40);
        this.panel17.Name = StringTable.bae(-1048978155);
        this.panel17.Size = new System.Drawing.Size(470, 325);
        this.panel17.TabIndex = 36;
        // 
        //groupBox11
        // 
        this.groupBox11.Controls.Add(this.itemDiscountTypeOneRadio);
        this.groupBox11.Controls.Add(this.itemDiscountTypeZeroRadio);
        this.groupBox11.Location = new System.Drawing.Point(301, 250);
        this.groupBox11.Name = StringTable.bae(-1048978063);
        this.groupBox11.Size = new System.Drawing.Size(161, 66);
        this.groupBox11.TabIndex = 30;
        this.groupBox11.TabStop = false;
        this.groupBox11.Text = StringTable.bae(-1048978111);
        // 
        //itemDiscountTypeOneRadio
        // 
        this.itemDiscountTypeOneRadio.AutoSize = true;
        this.itemDiscountTypeOneRadio.Location = new System.Drawing.Point(9, 44);
        this.itemDiscountTypeOneRadio.Name = StringTable.bae(-1048978008);
        this.itemDiscountTypeOneRadio.Size = new System.Drawing.Size(144, 17);
        this.itemDiscountTypeOneRadio.TabIndex = 1;
        this.itemDiscountTypeOneRadio.TabStop = true;
        this.itemDiscountTypeOneRadio.Text = StringTable.bae(-1048977995);
        this.itemDiscountTypeOneRadio.UseVisualStyleBackColor = true;
        // 
        //itemDiscountTypeZeroRadio
        // 
        this.itemDiscountTypeZeroRadio.AutoSize = true;
        this.itemDiscountTypeZeroRadio.Location = new System.Drawing.Point(9, 21);
        this.itemDiscountTypeZeroRadio.Name = StringTable.bae(-1048978029);
        this.itemDiscountTypeZeroRadio.Size = new System.Drawing.Size(132, 17);
        this.itemDiscountTypeZeroRadio.TabIndex = 0;
        this.itemDiscountTypeZeroRadio.TabStop = true;
        this.itemDiscountTypeZeroRadio.Text = StringTable.bae(-1048977923);
        this.itemDiscountTypeZeroRadio.UseVisualStyleBackColor = true;
        // 
        //checkBox18
        // 
        this.checkBox18.AutoSize = true;
        this.checkBox18.Location = new System.Drawing.Point(27, 292);
        this.checkBox18.Name = StringTable.bae(-1048977960);
        this.checkBox18.Size = new System.Drawing.Size(200, 17);
        this.checkBox18.TabIndex = 28;
        this.checkBox18.Text = StringTable.bae(-1048985029);
        this.checkBox18.UseVisualStyleBackColor = true;
        // 
        //checkBox19
        // 
        this.checkBox19.AutoSize = true;
        this.checkBox19.Location = new System.Drawing.Point(27, 271);
        this.checkBox19.Name = StringTable.bae(-1048985069);
        this.checkBox19.Size = new System.Drawing.Size(251, 17);
        this.checkBox19.TabIndex = 29;
        this.checkBox19.Text = StringTable.bae(-1048984964);
        this.checkBox19.UseVisualStyleBackColor = true;
        // 
        //label55
        // 
        this.label55.AutoSize = true;
        this.label55.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label55.Location = new System.Drawing.Point(12, 77);
        this.label55.Name = StringTable.bae(-1048984924);
        this.label55.Size = new System.Drawing.Size(430, 20);
        this.label55.TabIndex = 26;
        this.label55.Text = StringTable.bae(-1048984910);
        // 
        //checkedListBox1
        // 
        this.checkedListBox1.FormattingEnabled = true;
        this.checkedListBox1.Location = new System.Drawing.Point(28, 108);
        this.checkedListBox1.Name = StringTable.bae(-1048984841);
        this.checkedListBox1.Size = new System.Drawing.Size(182, 154);
        this.checkedListBox1.TabIndex = 25;
        // 
        //button6
        // 
        this.button6.Location = new System.Drawing.Point(226, 143);
        this.button6.Name = StringTable.bae(-1048984865);
        this.button6.Size = new System.Drawing.Size(46, 23);
        this.button6.TabIndex = 24;
        this.button6.Text = StringTable.bae(-1048984787);
        this.button6.UseVisualStyleBackColor = true;
        this.button6.Click += new System.EventHandler(this.OnMoveDownClick);
        // 
        //button7
        // 
        this.button7.Location = new System.Drawing.Point(225, 115);
        this.button7.Name = StringTable.bae(-1048984794);
        this.button7.Size = new System.Drawing.Size(46, 23);
        this.button7.TabIndex = 23;
        this.button7.Text = StringTable.bae(-1048984782);
        this.button7.UseVisualStyleBackColor = true;
        this.button7.Click += new System.EventHandler(this.OnMoveUpClick);
        // 
        //itemGridRegexTextBox
        // 
        this.itemGridRegexTextBox.Location = new System.Drawing.Point(61, 46);
        this.itemGridRegexTextBox.Name = StringTable.bae(-1048984819);
        this.itemGridRegexTextBox.Size = new System.Drawing.Size(393, 20);
        this.itemGridRegexTextBox.TabIndex = 21;
        // 
        //label56
        // 
        this.label56.AutoSize = true;
        this.label56.Location = new System.Drawing.Point(2, 49);
        this.label56.Name = StringTable.bae(-1048984805);
        this.label56.Size = new System.Drawing.Size(58, 13);
        this.label56.TabIndex = 20;
        this.label56.Text = StringTable.bae(-1048984727);
        // 
        //label57
        // 
        this.label57.AutoSize = true;
        this.label57.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label57.Location = new System.Drawing.Point(8, 10);
        this.label57.Name = StringTable.bae(-1048984712);
        this.label57.Size = new System.Drawing.Size(327, 20);
        this.label57.TabIndex = 19;
        this.label57.Text = StringTable.bae(-1048984714);
        // 
        //panel14
        // 
        this.panel14.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel14.Controls.Add(this.label90);
        this.panel14.Controls.Add(this.label91);
        this.panel14.Controls.Add(this.label92);
        this.panel14.Controls.Add(this.label93);
        this.panel14.Controls.Add(this.button18);
        this.panel14.Controls.Add(this.button17);
        this.panel14.Controls.Add(this.button13);
        this.panel14.Controls.Add(this.authTokenTextBox);
        this.panel14.Controls.Add(this.label134);
        this.panel14.Controls.Add(this.daemonPortBox);
        this.panel14.Controls.Add(this.label89);
        this.panel14.Controls.Add(this.balloonMessageCheckBox);
        this.panel14.Controls.Add(this.connectivityIndicator);
        this.panel14.Controls.Add(this.button4);
        this.panel14.Controls.Add(this.label42);
        this.panel14.Controls.Add(this.label43);
        this.panel14.Location = new System.Drawing.Point(216, 40);
        this.panel14.Name = StringTable.bae(-1048984646);
        this.panel14.Size = new System.Drawing.Size(471, 325);
        this.panel14.TabIndex = 38;
        // 
        //label90
        // 
        this.label90.AutoSize = true;
        this.label90.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label90.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.label90.Location = new System.Drawing.Point(93, 143);
        this.label90.Name = StringTable.bae(-1048984699);
        this.label90.Size = new System.Drawing.Size(237, 12);
        this.label90.TabIndex = 42;
        this.label90.Text = StringTable.bae(-1048984685);
        // 
        //label91
        // 
        this.label91.AutoSize = true;
        this.label91.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label91.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.label91.Location = new System.Drawing.Point(93, 129);
        this.label91.Name = StringTable.bae(-1048984621);
        this.label91.Size = new System.Drawing.Size(210, 12);
        this.label91.TabIndex = 42;
        this.label91.Text = StringTable.bae(-1048985567);
        // 
        //label92
        // 
        this.label92.AutoSize = true;
        this.label92.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label92.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.label92.Location = new System.Drawing.Point(93, 114);
        this.label92.Name = StringTable.bae(-1048985493);
        this.label92.Size = new System.Drawing.Size(254, 12);
        this.label92.TabIndex = 42;
        this.label92.Text = StringTable.bae(-1048985479);
        // 
        //label93
        // 
        this.label93.AutoSize = true;
        this.label93.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label93.Location = new System.Drawing.Point(88, 101);
        this.label93.Name = StringTable.bae(-1048985411);
        this.label93.Size = new System.Drawing.Size(305, 12);
        this.label93.TabIndex = 42;
        this.label93.Text = StringTable.bae(-1048985461);
        // 
        //button18
        // 
        this.button18.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button18.FlatAppearance.BorderSize = 0;
        this.button18.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button18.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button18.ForeColor = System.Drawing.Color.White;
        this.button18.Location = new System.Drawing.Point(242, 198);
        this.button18.Name = StringTable.bae(-1048985380);
        this.button18.Size = new System.Drawing.Size(128, 23);
        this.button18.TabIndex = 41;
        this.button18.Text = StringTable.bae(-1048985298);
        this.button18.UseVisualStyleBackColor = false;
        this.button18.Click += new System.EventHandler(this.ClearAuthToken);
        // 
        //button17
        // 
        this.button17.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button17.FlatAppearance.BorderSize = 0;
        this.button17.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button17.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button17.ForeColor = System.Drawing.Color.White;
        this.button17.Location = new System.Drawing.Point(104, 198);
        this.button17.Name = StringTable.bae(-1048985284);
        this.button17.Size = new System.Drawing.Size(128, 23);
        this.button17.TabIndex = 41;
        this.button17.Text = StringTable.bae(-1048985343);
        this.button17.UseVisualStyleBackColor = false;
        this.button17.Click += new System.EventHandler(this.OnAuthTokenEnter);
        // 
        //button13
        // 
        this.button13.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button13.FlatAppearance.BorderSize = 0;
        this.button13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button13.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button13.ForeColor = System.Drawing.Color.White;
        this.button13.Location = new System.Drawing.Point(249, 272);
        this.button13.Name = StringTable.bae(-1048985318);
        this.button13.Size = new System.Drawing.Size(128, 23);
        this.button13.TabIndex = 41;
        this.button13.Text = StringTable.bae(-1048985223);
        this.button13.UseVisualStyleBackColor = false;
        this.button13.Visible = false;
        this.button13.Click += new System.EventHandler(this.ChangeDaemonPort);
        // 
        //authTokenTextBox
        // 
        this.authTokenTextBox.Location = new System.Drawing.Point(90, 171);
        this.authTokenTextBox.Name = StringTable.bae(-1048985272);
        this.authTokenTextBox.Size = new System.Drawing.Size(293, 20);
        this.authTokenTextBox.TabIndex = 40;
        // 
        //label134
        // 
        this.label134.AutoSize = true;
        this.label134.Location = new System.Drawing.Point(21, 175);
        this.label134.Name = StringTable.bae(-1048985254);
        this.label134.Size = new System.Drawing.Size(63, 13);
        this.label134.TabIndex = 39;
        this.label134.Text = StringTable.bae(-1048985176);
        // 
        //daemonPortBox
        // 
        this.daemonPortBox.Location = new System.Drawing.Point(88, 79);
        this.daemonPortBox.Name = StringTable.bae(-1048985157);
        this.daemonPortBox.Size = new System.Drawing.Size(293, 20);
        this.daemonPortBox.TabIndex = 40;
        // 
        //label89
        // 
        this.label89.AutoSize = true;
        this.label89.Location = new System.Drawing.Point(24, 83);
        this.label89.Name = StringTable.bae(-1048985204);
        this.label89.Size = new System.Drawing.Size(55, 13);
        this.label89.TabIndex = 39;
        this.label89.Text = StringTable.bae(-1048985200);
        // 
        //balloonMessageCheckBox
        // 
        this.balloonMessageCheckBox.AutoSize = true;
        this.balloonMessageCheckBox.Location = new System.Drawing.Point(24, 273);
        this.balloonMessageCheckBox.Name = StringTable.bae(-1048985118);
        this.balloonMessageCheckBox.Size = new System.Drawing.Size(172, 17);
        this.balloonMessageCheckBox.TabIndex = 38;
        this.balloonMessageCheckBox.Text = StringTable.bae(-1048985097);
        this.balloonMessageCheckBox.UseVisualStyleBackColor = true;
        this.balloonMessageCheckBox.Visible = false;
        // 
        //connectivityIndicator
        // 
        this.connectivityIndicator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.connectivityIndicator.Image = ImageResources.apj();
        this.connectivityIndicator.Location = new System.Drawing.Point(151, 102);
        this.connectivityIndicator.Name = StringTable.bae(-1048987479);
        this.connectivityIndicator.Size = new System.Drawing.Size(150, 84);
        this.connectivityIndicator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.connectivityIndicator.TabIndex = 37;
        this.connectivityIndicator.TabStop = false;
        // 
        //button4
        // 
        this.button4.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button4.FlatAppearance.BorderSize = 0;
        this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button4.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button4.ForeColor = System.Drawing.Color.White;
        this.button4.Location = new System.Drawing.Point(206, 41);
        this.button4.Name = StringTable.bae(-1048984024);
        this.button4.Size = new System.Drawing.Size(175, 23);
        this.button4.TabIndex = 36;
        this.button4.Text = StringTable.bae(-1048984026);
        this.button4.UseVisualStyleBackColor = false;
        this.button4.Click += new System.EventHandler(this.StartConnectivityTest);
        // 
        //label42
        // 
        this.label42.AutoSize = true;
        this.label42.Location = new System.Drawing.Point(20, 46);
        this.label42.Name = StringTable.bae(-1048984049);
        this.label42.Size = new System.Drawing.Size(174, 13);
        this.label42.TabIndex = 35;
        this.label42.Text = StringTable.bae(-1048984035);
        // 
        //label43
        // 
        this.label43.AutoSize = true;
        this.label43.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label43.Location = new System.Drawing.Point(11, 11);
        this.label43.Name = StringTable.bae(-1048983948);
        this.label43.Size = new System.Drawing.Size(112, 20);
        this.label43.TabIndex = 34;
        this.label43.Text = StringTable.bae(-1049000920);
        // 
        //backgroundWorker1
        // 
        this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RunConnectivityTest);
        this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnConnectivityTestCompleted);
        // 
        //panel16
        // 
        this.panel16.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel16.Controls.Add(this.actionButton);
        this.panel16.Controls.Add(this.groupBox2);
        this.panel16.Controls.Add(this.label54);
        this.panel16.Location = new System.Drawing.Point(216, 40);
        this.panel16.Name = StringTable.bae(-1048983998);
        this.panel16.Size = new System.Drawing.Size(470, 325);
        this.panel16.TabIndex = 54;
        // 
        //actionButton
        // 
        this.actionButton.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.actionButton.FlatAppearance.BorderSize = 0;
        this.actionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.actionButton.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.actionButton.ForeColor = System.Drawing.Color.White;
        this.actionButton.Location = new System.Drawing.Point(317, 288);
        this.actionButton.Name = StringTable.bae(-1048983980);
        this.actionButton.Size = new System.Drawing.Size(147, 26);
        this.actionButton.TabIndex = 39;
        this.actionButton.Text = StringTable.bae(-1048983875);
        this.actionButton.UseVisualStyleBackColor = false;
        this.actionButton.Click += new System.EventHandler(this.SendCancelCommand);
        // 
        //groupBox2
        // 
        this.groupBox2.Controls.Add(this.label137);
        this.groupBox2.Controls.Add(this.pictureBox2);
        this.groupBox2.Controls.Add(this.button11);
        this.groupBox2.Controls.Add(this.hostRadio);
        this.groupBox2.Controls.Add(this.localServerPortTextBox);
        this.groupBox2.Controls.Add(this.devicePortTextBox);
        this.groupBox2.Controls.Add(this.baseLabel4);
        this.groupBox2.Controls.Add(this.button9);
        this.groupBox2.Controls.Add(this.baseLabel5);
        this.groupBox2.Controls.Add(this.directRadio);
        this.groupBox2.Controls.Add(this.ipPanel);
        this.groupBox2.Controls.Add(this.hostBox);
        this.groupBox2.Controls.Add(this.baseLabel6);
        this.groupBox2.Controls.Add(this.checkBox8);
        this.groupBox2.Controls.Add(this.listRadio);
        this.groupBox2.Controls.Add(this.addressBox);
        this.groupBox2.Controls.Add(this.baseLabel3);
        this.groupBox2.Location = new System.Drawing.Point(3, 35);
        this.groupBox2.Name = StringTable.bae(-1048994155);
        this.groupBox2.Size = new System.Drawing.Size(464, 237);
        this.groupBox2.TabIndex = 37;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = StringTable.bae(-1048983929);
        // 
        //label137
        // 
        this.label137.AutoSize = true;
        this.label137.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label137.Location = new System.Drawing.Point(102, 217);
        this.label137.Name = StringTable.bae(-1048983838);
        this.label137.Size = new System.Drawing.Size(168, 12);
        this.label137.TabIndex = 71;
        this.label137.Text = StringTable.bae(-1048983824);
        // 
        //pictureBox2
        // 
        this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.pictureBox2.Image = ImageResources.apj();
        this.pictureBox2.Location = new System.Drawing.Point(143, 85);
        this.pictureBox2.Name = StringTable.bae(-1048983771);
        this.pictureBox2.Size = new System.Drawing.Size(150, 84);
        this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        this.pictureBox2.TabIndex = 70;
        this.pictureBox2.TabStop = false;
        // 
        //button11
        // 
        this.button11.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button11.FlatAppearance.BorderSize = 0;
        this.button11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button11.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button11.ForeColor = System.Drawing.Color.White;
        this.button11.Location = new System.Drawing.Point(340, 196);
        this.button11.Name = StringTable.bae(-1048983753);
        this.button11.Size = new System.Drawing.Size(111, 26);
        this.button11.TabIndex = 69;
        this.button11.Text = StringTable.bae(-1048969634);
        this.button11.UseVisualStyleBackColor = false;
        this.button11.Click += new System.EventHandler(this.StartHostTest);
        // 
        //hostRadio
        // 
        this.hostRadio.AutoSize = true;
        this.hostRadio.Location = new System.Drawing.Point(9, 178);
        this.hostRadio.Name = StringTable.bae(-1048983780);
        this.hostRadio.Size = new System.Drawing.Size(113, 17);
        this.hostRadio.TabIndex = 68;
        this.hostRadio.TabStop = true;
        this.hostRadio.Text = StringTable.bae(-1048983705);
        this.hostRadio.UseVisualStyleBackColor = true;
        this.hostRadio.CheckedChanged += new System.EventHandler(this.OnHostModeChecked);
        // 
        //localServerPortTextBox
        // 
        this.localServerPortTextBox.Location = new System.Drawing.Point(267, 197);
        this.localServerPortTextBox.Name = StringTable.bae(-1048983729);
        this.localServerPortTextBox.Size = new System.Drawing.Size(58, 20);
        this.localServerPortTextBox.TabIndex = 66;
        // 
        //devicePortTextBox
        // 
        this.devicePortTextBox.Location = new System.Drawing.Point(267, 36);
        this.devicePortTextBox.Name = StringTable.bae(-1048983721);
        this.devicePortTextBox.Size = new System.Drawing.Size(58, 20);
        this.devicePortTextBox.TabIndex = 63;
        // 
        //baseLabel4
        // 
        this.baseLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.baseLabel4.AutoSize = true;
        this.baseLabel4.Location = new System.Drawing.Point(235, 40);
        this.baseLabel4.Name = StringTable.bae(-1048983641);
        this.baseLabel4.Size = new System.Drawing.Size(26, 13);
        this.baseLabel4.TabIndex = 62;
        this.baseLabel4.Text = StringTable.bae(-1048983626);
        this.baseLabel4.Translatable = true;
        // 
        //button9
        // 
        this.button9.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button9.FlatAppearance.BorderSize = 0;
        this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button9.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button9.ForeColor = System.Drawing.Color.White;
        this.button9.Location = new System.Drawing.Point(340, 32);
        this.button9.Name = StringTable.bae(-1048983677);
        this.button9.Size = new System.Drawing.Size(111, 26);
        this.button9.TabIndex = 38;
        this.button9.Text = StringTable.bae(-1048969634);
        this.button9.UseVisualStyleBackColor = false;
        this.button9.Click += new System.EventHandler(this.StartAddressPing);
        // 
        //baseLabel5
        // 
        this.baseLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.baseLabel5.AutoSize = true;
        this.baseLabel5.Location = new System.Drawing.Point(241, 201);
        this.baseLabel5.Name = StringTable.bae(-1048983573);
        this.baseLabel5.Size = new System.Drawing.Size(26, 13);
        this.baseLabel5.TabIndex = 64;
        this.baseLabel5.Text = StringTable.bae(-1048983626);
        this.baseLabel5.Translatable = true;
        // 
        //directRadio
        // 
        this.directRadio.AutoSize = true;
        this.directRadio.Location = new System.Drawing.Point(10, 16);
        this.directRadio.Name = StringTable.bae(-1048983558);
        this.directRadio.Size = new System.Drawing.Size(122, 17);
        this.directRadio.TabIndex = 61;
        this.directRadio.TabStop = true;
        this.directRadio.Text = StringTable.bae(-1048983612);
        this.directRadio.UseVisualStyleBackColor = true;
        this.directRadio.CheckedChanged += new System.EventHandler(this.OnDirectModeChecked);
        // 
        //ipPanel
        // 
        this.ipPanel.Controls.Add(this.comboBox11);
        this.ipPanel.Controls.Add(this.comboBox12);
        this.ipPanel.Controls.Add(this.button8);
        this.ipPanel.Controls.Add(this.label71);
        this.ipPanel.Controls.Add(this.baudRateText);
        this.ipPanel.Controls.Add(this.label72);
        this.ipPanel.Controls.Add(this.label73);
        this.ipPanel.Controls.Add(this.comboBox13);
        this.ipPanel.Controls.Add(this.label74);
        this.ipPanel.Controls.Add(this.label75);
        this.ipPanel.Controls.Add(this.comboBox14);
        this.ipPanel.Location = new System.Drawing.Point(6, 100);
        this.ipPanel.Name = StringTable.bae(-1048984529);
        this.ipPanel.Size = new System.Drawing.Size(455, 72);
        this.ipPanel.TabIndex = 60;
        // 
        //comboBox11
        // 
        this.comboBox11.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox11.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox11.FormattingEnabled = true;
        this.comboBox11.Location = new System.Drawing.Point(218, 7);
        this.comboBox11.Name = StringTable.bae(-1048984524);
        this.comboBox11.Size = new System.Drawing.Size(80, 21);
        this.comboBox11.TabIndex = 34;
        // 
        //comboBox12
        // 
        this.comboBox12.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox12.FormattingEnabled = true;
        this.comboBox12.Location = new System.Drawing.Point(74, 7);
        this.comboBox12.Name = StringTable.bae(-1048984547);
        this.comboBox12.Size = new System.Drawing.Size(81, 21);
        this.comboBox12.TabIndex = 33;
        // 
        //button8
        // 
        this.button8.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button8.FlatAppearance.BorderSize = 0;
        this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button8.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button8.ForeColor = System.Drawing.Color.White;
        this.button8.Location = new System.Drawing.Point(334, 41);
        this.button8.Name = StringTable.bae(-1048984456);
        this.button8.Size = new System.Drawing.Size(111, 26);
        this.button8.TabIndex = 38;
        this.button8.Text = StringTable.bae(-1048969634);
        this.button8.UseVisualStyleBackColor = false;
        this.button8.Click += new System.EventHandler(this.OnTabChanged);
        // 
        //label71
        // 
        this.label71.AutoSize = true;
        this.label71.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label71.Location = new System.Drawing.Point(15, 12);
        this.label71.Name = StringTable.bae(-1048984500);
        this.label71.Size = new System.Drawing.Size(53, 13);
        this.label71.TabIndex = 49;
        this.label71.Text = StringTable.bae(-1048969592);
        // 
        //baudRateText
        // 
        this.baudRateText.Location = new System.Drawing.Point(374, 9);
        this.baudRateText.Name = StringTable.bae(-1048984486);
        this.baudRateText.Size = new System.Drawing.Size(71, 20);
        this.baudRateText.TabIndex = 35;
        // 
        //label72
        // 
        this.label72.AutoSize = true;
        this.label72.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label72.Location = new System.Drawing.Point(171, 12);
        this.label72.Name = StringTable.bae(-1048984413);
        this.label72.Size = new System.Drawing.Size(45, 13);
        this.label72.TabIndex = 51;
        this.label72.Text = StringTable.bae(-1048969496);
        // 
        //label73
        // 
        this.label73.AutoSize = true;
        this.label73.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label73.Location = new System.Drawing.Point(33, 45);
        this.label73.Name = StringTable.bae(-1048984399);
        this.label73.Size = new System.Drawing.Size(33, 13);
        this.label73.TabIndex = 53;
        this.label73.Text = StringTable.bae(-1048969477);
        // 
        //comboBox13
        // 
        this.comboBox13.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox13.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox13.FormattingEnabled = true;
        this.comboBox13.Location = new System.Drawing.Point(218, 42);
        this.comboBox13.Name = StringTable.bae(-1048984433);
        this.comboBox13.Size = new System.Drawing.Size(80, 21);
        this.comboBox13.TabIndex = 37;
        // 
        //label74
        // 
        this.label74.AutoSize = true;
        this.label74.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label74.Location = new System.Drawing.Point(172, 45);
        this.label74.Name = StringTable.bae(-1048984427);
        this.label74.Size = new System.Drawing.Size(44, 13);
        this.label74.TabIndex = 57;
        this.label74.Text = StringTable.bae(-1048969520);
        // 
        //label75
        // 
        this.label75.AutoSize = true;
        this.label75.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label75.Location = new System.Drawing.Point(310, 12);
        this.label75.Name = StringTable.bae(-1048984349);
        this.label75.Size = new System.Drawing.Size(58, 13);
        this.label75.TabIndex = 55;
        this.label75.Text = StringTable.bae(-1048969439);
        // 
        //comboBox14
        // 
        this.comboBox14.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox14.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.comboBox14.FormattingEnabled = true;
        this.comboBox14.Location = new System.Drawing.Point(75, 41);
        this.comboBox14.Name = StringTable.bae(-1048984335);
        this.comboBox14.Size = new System.Drawing.Size(80, 21);
        this.comboBox14.TabIndex = 36;
        // 
        //hostBox
        // 
        this.hostBox.Location = new System.Drawing.Point(104, 197);
        this.hostBox.Name = StringTable.bae(-1048984380);
        this.hostBox.Size = new System.Drawing.Size(137, 20);
        this.hostBox.TabIndex = 67;
        // 
        //baseLabel6
        // 
        this.baseLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.baseLabel6.AutoSize = true;
        this.baseLabel6.Location = new System.Drawing.Point(19, 200);
        this.baseLabel6.Name = StringTable.bae(-1048984285);
        this.baseLabel6.Size = new System.Drawing.Size(79, 13);
        this.baseLabel6.TabIndex = 65;
        this.baseLabel6.Text = StringTable.bae(-1048984270);
        this.baseLabel6.Translatable = true;
        // 
        //checkBox8
        // 
        this.checkBox8.AutoSize = true;
        this.checkBox8.Location = new System.Drawing.Point(83, 58);
        this.checkBox8.Name = StringTable.bae(-1048984295);
        this.checkBox8.Size = new System.Drawing.Size(167, 17);
        this.checkBox8.TabIndex = 36;
        this.checkBox8.Text = StringTable.bae(-1048984209);
        this.checkBox8.UseVisualStyleBackColor = true;
        // 
        //listRadio
        // 
        this.listRadio.AutoSize = true;
        this.listRadio.Location = new System.Drawing.Point(10, 81);
        this.listRadio.Name = StringTable.bae(-1048984256);
        this.listRadio.Size = new System.Drawing.Size(106, 17);
        this.listRadio.TabIndex = 59;
        this.listRadio.TabStop = true;
        this.listRadio.Text = StringTable.bae(-1048984234);
        this.listRadio.UseVisualStyleBackColor = true;
        this.listRadio.CheckedChanged += new System.EventHandler(this.OnListModeChecked);
        // 
        //addressBox
        // 
        this.addressBox.Location = new System.Drawing.Point(80, 35);
        this.addressBox.Name = StringTable.bae(-1048984131);
        this.addressBox.Size = new System.Drawing.Size(147, 20);
        this.addressBox.TabIndex = 35;
        // 
        //baseLabel3
        // 
        this.baseLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.baseLabel3.AutoSize = true;
        this.baseLabel3.Location = new System.Drawing.Point(29, 38);
        this.baseLabel3.Name = StringTable.bae(-1048984182);
        this.baseLabel3.Size = new System.Drawing.Size(45, 13);
        this.baseLabel3.TabIndex = 27;
        this.baseLabel3.Text = StringTable.bae(-1048984163);
        this.baseLabel3.Translatable = true;
        // 
        //label54
        // 
        this.label54.AutoSize = true;
        this.label54.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label54.Location = new System.Drawing.Point(11, 11);
        this.label54.Name = StringTable.bae(-1048984085);
        this.label54.Size = new System.Drawing.Size(178, 20);
        this.label54.TabIndex = 34;
        this.label54.Text = StringTable.bae(-1048984071);
        // 
        //panel18
        // 
        this.panel18.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel18.Controls.Add(this.radioButton6);
        this.panel18.Controls.Add(this.grandTotalDiscountRadio);
        this.panel18.Controls.Add(this.label59);
        this.panel18.Location = new System.Drawing.Point(216, 40);
        this.panel18.Name = StringTable.bae(-1048984121);
        this.panel18.Size = new System.Drawing.Size(470, 325);
        this.panel18.TabIndex = 23;
        // 
        //radioButton6
        // 
        this.radioButton6.AutoSize = true;
        this.radioButton6.Location = new System.Drawing.Point(19, 52);
        this.radioButton6.Name = StringTable.bae(-1048983008);
        this.radioButton6.Size = new System.Drawing.Size(109, 17);
        this.radioButton6.TabIndex = 21;
        this.radioButton6.Text = StringTable.bae(-1048983029);
        this.radioButton6.UseVisualStyleBackColor = true;
        // 
        //grandTotalDiscountRadio
        // 
        this.grandTotalDiscountRadio.AutoSize = true;
        this.grandTotalDiscountRadio.Location = new System.Drawing.Point(19, 79);
        this.grandTotalDiscountRadio.Name = StringTable.bae(-1048983021);
        this.grandTotalDiscountRadio.Size = new System.Drawing.Size(126, 17);
        this.grandTotalDiscountRadio.TabIndex = 20;
        this.grandTotalDiscountRadio.Text = StringTable.bae(-1048982916);
        this.grandTotalDiscountRadio.UseVisualStyleBackColor = true;
        // 
        //label59
        // 
        this.label59.AutoSize = true;
        this.label59.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label59.Location = new System.Drawing.Point(8, 10);
        this.label59.Name = StringTable.bae(-1048982951);
        this.label59.Size = new System.Drawing.Size(262, 20);
        this.label59.TabIndex = 19;
        this.label59.Text = StringTable.bae(-1048982953);
        // 
        //panel19
        // 
        this.panel19.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel19.Controls.Add(this.brandNameEngTextBox);
        this.panel19.Controls.Add(this.brandNameArTextBox);
        this.panel19.Controls.Add(this.label112);
        this.panel19.Controls.Add(this.label113);
        this.panel19.Controls.Add(this.sellerNameTextBox);
        this.panel19.Controls.Add(this.label114);
        this.panel19.Controls.Add(this.accessKeyTextBox);
        this.panel19.Controls.Add(this.posIdTextBox);
        this.panel19.Controls.Add(this.clientIdTextBox);
        this.panel19.Controls.Add(this.regIdTextBox);
        this.panel19.Controls.Add(this.branchIdTextBox);
        this.panel19.Controls.Add(this.emailTextBox);
        this.panel19.Controls.Add(this.taxIdTextBox);
        this.panel19.Controls.Add(this.label60);
        this.panel19.Controls.Add(this.label61);
        this.panel19.Controls.Add(this.label62);
        this.panel19.Controls.Add(this.label63);
        this.panel19.Controls.Add(this.label138);
        this.panel19.Controls.Add(this.label64);
        this.panel19.Controls.Add(this.label65);
        this.panel19.Controls.Add(this.label66);
        this.panel19.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel19.Location = new System.Drawing.Point(215, 40);
        this.panel19.Name = StringTable.bae(-1048994359);
        this.panel19.Size = new System.Drawing.Size(470, 325);
        this.panel19.TabIndex = 55;
        // 
        //brandNameEngTextBox
        // 
        this.brandNameEngTextBox.Location = new System.Drawing.Point(134, 101);
        this.brandNameEngTextBox.Name = StringTable.bae(-1048982912);
        this.brandNameEngTextBox.Size = new System.Drawing.Size(282, 26);
        this.brandNameEngTextBox.TabIndex = 34;
        // 
        //brandNameArTextBox
        // 
        this.brandNameArTextBox.Location = new System.Drawing.Point(134, 69);
        this.brandNameArTextBox.Name = StringTable.bae(-1048982893);
        this.brandNameArTextBox.Size = new System.Drawing.Size(282, 26);
        this.brandNameArTextBox.TabIndex = 33;
        // 
        //label112
        // 
        this.label112.AutoSize = true;
        this.label112.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label112.Location = new System.Drawing.Point(57, 109);
        this.label112.Name = StringTable.bae(-1048982813);
        this.label112.Size = new System.Drawing.Size(61, 13);
        this.label112.TabIndex = 32;
        this.label112.Text = StringTable.bae(-1048982799);
        // 
        //label113
        // 
        this.label113.AutoSize = true;
        this.label113.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label113.Location = new System.Drawing.Point(10, 76);
        this.label113.Name = StringTable.bae(-1048982848);
        this.label113.Size = new System.Drawing.Size(108, 13);
        this.label113.TabIndex = 32;
        this.label113.Text = StringTable.bae(-1048982818);
        // 
        //sellerNameTextBox
        // 
        this.sellerNameTextBox.Location = new System.Drawing.Point(134, 35);
        this.sellerNameTextBox.Name = StringTable.bae(-1048982726);
        this.sellerNameTextBox.Size = new System.Drawing.Size(282, 26);
        this.sellerNameTextBox.TabIndex = 31;
        // 
        //label114
        // 
        this.label114.AutoSize = true;
        this.label114.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label114.Location = new System.Drawing.Point(14, 41);
        this.label114.Name = StringTable.bae(-1048982769);
        this.label114.Size = new System.Drawing.Size(104, 13);
        this.label114.TabIndex = 30;
        this.label114.Text = StringTable.bae(-1048982755);
        // 
        //accessKeyTextBox
        // 
        this.accessKeyTextBox.Location = new System.Drawing.Point(134, 294);
        this.accessKeyTextBox.Name = StringTable.bae(-1048982684);
        this.accessKeyTextBox.PasswordChar = '*';
        this.accessKeyTextBox.Size = new System.Drawing.Size(282, 26);
        this.accessKeyTextBox.TabIndex = 29;
        // 
        //posIdTextBox
        // 
        this.posIdTextBox.Location = new System.Drawing.Point(134, 196);
        this.posIdTextBox.Name = StringTable.bae(-1048982666);
        this.posIdTextBox.Size = new System.Drawing.Size(119, 26);
        this.posIdTextBox.TabIndex = 26;
        // 
        //clientIdTextBox
        // 
        this.clientIdTextBox.Location = new System.Drawing.Point(134, 262);
        this.clientIdTextBox.Name = StringTable.bae(-1048982716);
        this.clientIdTextBox.Size = new System.Drawing.Size(282, 26);
        this.clientIdTextBox.TabIndex = 28;
        // 
        //regIdTextBox
        // 
        this.regIdTextBox.Location = new System.Drawing.Point(134, 230);
        this.regIdTextBox.Name = StringTable.bae(-1048982697);
        this.regIdTextBox.Size = new System.Drawing.Size(282, 26);
        this.regIdTextBox.TabIndex = 27;
        // 
        //branchIdTextBox
        // 
        this.branchIdTextBox.Location = new System.Drawing.Point(320, 196);
        this.branchIdTextBox.Name = StringTable.bae(-1048982619);
        this.branchIdTextBox.Size = new System.Drawing.Size(96, 26);
        this.branchIdTextBox.TabIndex = 25;
        // 
        //emailTextBox
        // 
        this.emailTextBox.Location = new System.Drawing.Point(134, 164);
        this.emailTextBox.Name = StringTable.bae(-1048982604);
        this.emailTextBox.Size = new System.Drawing.Size(282, 26);
        this.emailTextBox.TabIndex = 24;
        // 
        //taxIdTextBox
        // 
        this.taxIdTextBox.Location = new System.Drawing.Point(134, 132);
        this.taxIdTextBox.Name = StringTable.bae(-1048982654);
        this.taxIdTextBox.Size = new System.Drawing.Size(282, 26);
        this.taxIdTextBox.TabIndex = 24;
        // 
        //label60
        // 
        this.label60.AutoSize = true;
        this.label60.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label60.Location = new System.Drawing.Point(49, 302);
        this.label60.Name = StringTable.bae(-1048982640);
        this.label60.Size = new System.Drawing.Size(71, 13);
        this.label60.TabIndex = 20;
        this.label60.Text = StringTable.bae(-1048982546);
        // 
        //label61
        // 
        this.label61.AutoSize = true;
        this.label61.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label61.Location = new System.Drawing.Point(70, 270);
        this.label61.Name = StringTable.bae(-1048982541);
        this.label61.Size = new System.Drawing.Size(48, 13);
        this.label61.TabIndex = 20;
        this.label61.Text = StringTable.bae(-1048982591);
        // 
        //label62
        // 
        this.label62.AutoSize = true;
        this.label62.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label62.Location = new System.Drawing.Point(40, 238);
        this.label62.Name = StringTable.bae(-1048982576);
        this.label62.Size = new System.Drawing.Size(78, 13);
        this.label62.TabIndex = 20;
        this.label62.Text = StringTable.bae(-1048983506);
        // 
        //label63
        // 
        this.label63.AutoSize = true;
        this.label63.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label63.Location = new System.Drawing.Point(74, 203);
        this.label63.Name = StringTable.bae(-1048983497);
        this.label63.Size = new System.Drawing.Size(44, 13);
        this.label63.TabIndex = 19;
        this.label63.Text = StringTable.bae(-1048983547);
        // 
        //label138
        // 
        this.label138.AutoSize = true;
        this.label138.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label138.Location = new System.Drawing.Point(84, 172);
        this.label138.Name = StringTable.bae(-1048983533);
        this.label138.Size = new System.Drawing.Size(35, 13);
        this.label138.TabIndex = 7;
        this.label138.Text = StringTable.bae(-1048983455);
        // 
        //label64
        // 
        this.label64.AutoSize = true;
        this.label64.Location = new System.Drawing.Point(7, 4);
        this.label64.Name = StringTable.bae(-1048983428);
        this.label64.Size = new System.Drawing.Size(217, 20);
        this.label64.TabIndex = 17;
        this.label64.Text = StringTable.bae(-1048983478);
        // 
        //label65
        // 
        this.label65.AutoSize = true;
        this.label65.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label65.Location = new System.Drawing.Point(78, 140);
        this.label65.Name = StringTable.bae(-1048983391);
        this.label65.Size = new System.Drawing.Size(40, 13);
        this.label65.TabIndex = 7;
        this.label65.Text = StringTable.bae(-1048983361);
        // 
        //label66
        // 
        this.label66.AutoSize = true;
        this.label66.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label66.Location = new System.Drawing.Point(264, 205);
        this.label66.Name = StringTable.bae(-1048983411);
        this.label66.Size = new System.Drawing.Size(56, 13);
        this.label66.TabIndex = 11;
        this.label66.Text = StringTable.bae(-1048983397);
        // 
        //panel20
        // 
        this.panel20.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel20.Controls.Add(this.label67);
        this.panel20.Controls.Add(this.masterHsnTextBox);
        this.panel20.Controls.Add(this.label68);
        this.panel20.Controls.Add(this.label69);
        this.panel20.Controls.Add(this.label70);
        this.panel20.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel20.Location = new System.Drawing.Point(216, 40);
        this.panel20.Name = StringTable.bae(-1048983318);
        this.panel20.Size = new System.Drawing.Size(470, 325);
        this.panel20.TabIndex = 56;
        // 
        //label67
        // 
        this.label67.AutoSize = true;
        this.label67.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label67.Location = new System.Drawing.Point(249, 73);
        this.label67.Name = StringTable.bae(-1048983301);
        this.label67.Size = new System.Drawing.Size(10, 13);
        this.label67.TabIndex = 38;
        this.label67.Text = StringTable.bae(-1048989711);
        // 
        //masterHsnTextBox
        // 
        this.masterHsnTextBox.Location = new System.Drawing.Point(92, 66);
        this.masterHsnTextBox.Name = StringTable.bae(-1048983360);
        this.masterHsnTextBox.Size = new System.Drawing.Size(154, 26);
        this.masterHsnTextBox.TabIndex = 24;
        // 
        //label68
        // 
        this.label68.AutoSize = true;
        this.label68.Location = new System.Drawing.Point(13, 37);
        this.label68.Name = StringTable.bae(-1048983332);
        this.label68.Size = new System.Drawing.Size(56, 20);
        this.label68.TabIndex = 17;
        this.label68.Text = StringTable.bae(-1048983254);
        // 
        //label69
        // 
        this.label69.AutoSize = true;
        this.label69.Location = new System.Drawing.Point(10, 13);
        this.label69.Name = StringTable.bae(-1048983239);
        this.label69.Size = new System.Drawing.Size(438, 20);
        this.label69.TabIndex = 17;
        this.label69.Text = StringTable.bae(-1048983241);
        // 
        //label70
        // 
        this.label70.AutoSize = true;
        this.label70.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label70.Location = new System.Drawing.Point(56, 74);
        this.label70.Name = StringTable.bae(-1048983219);
        this.label70.Size = new System.Drawing.Size(30, 13);
        this.label70.TabIndex = 7;
        this.label70.Text = StringTable.bae(-1048983205);
        // 
        //panel23
        // 
        this.panel23.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel23.Controls.Add(this.groupBox3);
        this.panel23.Controls.Add(this.label77);
        this.panel23.Location = new System.Drawing.Point(216, 40);
        this.panel23.Name = StringTable.bae(-1048983211);
        this.panel23.Size = new System.Drawing.Size(470, 325);
        this.panel23.TabIndex = 55;
        // 
        //label77
        // 
        this.label77.AutoSize = true;
        this.label77.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label77.Location = new System.Drawing.Point(11, 11);
        this.label77.Name = StringTable.bae(-1048983115);
        this.label77.Size = new System.Drawing.Size(202, 20);
        this.label77.TabIndex = 34;
        this.label77.Text = StringTable.bae(-1048983165);
        // 
        //backgroundWorker2
        // 
        this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.TestHostConnectivity);
        this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnHostTestCompleted);
        // 
        //backgroundWorker3
        // 
        this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.PingAddress);
        this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnPingCompleted);
        // 
        //panel24
        // 
        this.panel24.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel24.Controls.Add(this.customerInvoiceLabelTextBox);
        this.panel24.Controls.Add(this.label85);
        this.panel24.Controls.Add(this.customerSerialLabelTextBox);
        this.panel24.Controls.Add(this.label86);
        this.panel24.Controls.Add(this.label87);
        this.panel24.Location = new System.Drawing.Point(216, 40);
        this.panel24.Name = StringTable.bae(-1048983068);
        this.panel24.Size = new System.Drawing.Size(471, 325);
        this.panel24.TabIndex = 39;
        // 
        //customerInvoiceLabelTextBox
        // 
        this.customerInvoiceLabelTextBox.Location = new System.Drawing.Point(134, 89);
        this.customerInvoiceLabelTextBox.Name = StringTable.bae(-1048983092);
        this.customerInvoiceLabelTextBox.Size = new System.Drawing.Size(122, 20);
        this.customerInvoiceLabelTextBox.TabIndex = 36;
        // 
        //label85
        // 
        this.label85.AutoSize = true;
        this.label85.Location = new System.Drawing.Point(42, 92);
        this.label85.Name = StringTable.bae(-1048983074);
        this.label85.Size = new System.Drawing.Size(89, 13);
        this.label85.TabIndex = 35;
        this.label85.Text = StringTable.bae(-1048981981);
        // 
        //customerSerialLabelTextBox
        // 
        this.customerSerialLabelTextBox.Location = new System.Drawing.Point(134, 54);
        this.customerSerialLabelTextBox.Name = StringTable.bae(-1048982008);
        this.customerSerialLabelTextBox.Size = new System.Drawing.Size(122, 20);
        this.customerSerialLabelTextBox.TabIndex = 36;
        // 
        //label86
        // 
        this.label86.AutoSize = true;
        this.label86.Location = new System.Drawing.Point(52, 59);
        this.label86.Name = StringTable.bae(-1048981989);
        this.label86.Size = new System.Drawing.Size(80, 13);
        this.label86.TabIndex = 35;
        this.label86.Text = StringTable.bae(-1048981907);
        // 
        //label87
        // 
        this.label87.AutoSize = true;
        this.label87.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label87.Location = new System.Drawing.Point(11, 11);
        this.label87.Name = StringTable.bae(-1048981901);
        this.label87.Size = new System.Drawing.Size(111, 20);
        this.label87.TabIndex = 34;
        this.label87.Text = StringTable.bae(-1048971064);
        // 
        //driverFileDialog
        // 
        this.driverFileDialog.FileName = StringTable.bae(-1048981951);
        // 
        //panel27
        // 
        this.panel27.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel27.Controls.Add(this.footer5TextBox);
        this.panel27.Controls.Add(this.footer4TextBox);
        this.panel27.Controls.Add(this.label120);
        this.panel27.Controls.Add(this.label121);
        this.panel27.Controls.Add(this.footer3TextBox);
        this.panel27.Controls.Add(this.footer2TextBox);
        this.panel27.Controls.Add(this.footer1TextBox);
        this.panel27.Controls.Add(this.label122);
        this.panel27.Controls.Add(this.label123);
        this.panel27.Controls.Add(this.label124);
        this.panel27.Controls.Add(this.phone5TextBox);
        this.panel27.Controls.Add(this.phone4TextBox);
        this.panel27.Controls.Add(this.label125);
        this.panel27.Controls.Add(this.label126);
        this.panel27.Controls.Add(this.phone3TextBox);
        this.panel27.Controls.Add(this.phone2TextBox);
        this.panel27.Controls.Add(this.phone1TextBox);
        this.panel27.Controls.Add(this.label127);
        this.panel27.Controls.Add(this.label128);
        this.panel27.Controls.Add(this.label129);
        this.panel27.Controls.Add(this.label130);
        this.panel27.Controls.Add(this.label131);
        this.panel27.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel27.Location = new System.Drawing.Point(216, 40);
        this.panel27.Name = StringTable.bae(-1048998751);
        this.panel27.Size = new System.Drawing.Size(470, 325);
        this.panel27.TabIndex = 42;
        // 
        //footer5TextBox
        // 
        this.footer5TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.footer5TextBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.footer5TextBox.Location = new System.Drawing.Point(86, 279);
        this.footer5TextBox.Name = StringTable.bae(-1048981929);
        this.footer5TextBox.Size = new System.Drawing.Size(280, 19);
        this.footer5TextBox.TabIndex = 30;
        // 
        //footer4TextBox
        // 
        this.footer4TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.footer4TextBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.footer4TextBox.Location = new System.Drawing.Point(86, 253);
        this.footer4TextBox.Name = StringTable.bae(-1048981853);
        this.footer4TextBox.Size = new System.Drawing.Size(280, 19);
        this.footer4TextBox.TabIndex = 29;
        // 
        //label120
        // 
        this.label120.AutoSize = true;
        this.label120.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label120.Location = new System.Drawing.Point(32, 283);
        this.label120.Name = StringTable.bae(-1048981825);
        this.label120.Size = new System.Drawing.Size(49, 13);
        this.label120.TabIndex = 38;
        this.label120.Text = StringTable.bae(-1048981875);
        // 
        //label121
        // 
        this.label121.AutoSize = true;
        this.label121.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label121.Location = new System.Drawing.Point(32, 256);
        this.label121.Name = StringTable.bae(-1048981859);
        this.label121.Size = new System.Drawing.Size(49, 13);
        this.label121.TabIndex = 37;
        this.label121.Text = StringTable.bae(-1048981781);
        // 
        //footer3TextBox
        // 
        this.footer3TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.footer3TextBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.footer3TextBox.Location = new System.Drawing.Point(86, 226);
        this.footer3TextBox.Name = StringTable.bae(-1048981765);
        this.footer3TextBox.Size = new System.Drawing.Size(280, 19);
        this.footer3TextBox.TabIndex = 28;
        // 
        //footer2TextBox
        // 
        this.footer2TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.footer2TextBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.footer2TextBox.Location = new System.Drawing.Point(86, 200);
        this.footer2TextBox.Name = StringTable.bae(-1048981769);
        this.footer2TextBox.Size = new System.Drawing.Size(280, 19);
        this.footer2TextBox.TabIndex = 27;
        // 
        //footer1TextBox
        // 
        this.footer1TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.footer1TextBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.footer1TextBox.Location = new System.Drawing.Point(86, 175);
        this.footer1TextBox.Name = StringTable.bae(-1048981821);
        this.footer1TextBox.Size = new System.Drawing.Size(280, 19);
        this.footer1TextBox.TabIndex = 26;
        // 
        //label122
        // 
        this.label122.AutoSize = true;
        this.label122.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label122.Location = new System.Drawing.Point(32, 231);
        this.label122.Name = StringTable.bae(-1048981793);
        this.label122.Size = new System.Drawing.Size(49, 13);
        this.label122.TabIndex = 33;
        this.label122.Text = StringTable.bae(-1048981715);
        // 
        //label123
        // 
        this.label123.AutoSize = true;
        this.label123.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label123.Location = new System.Drawing.Point(31, 204);
        this.label123.Name = StringTable.bae(-1048981699);
        this.label123.Size = new System.Drawing.Size(49, 13);
        this.label123.TabIndex = 31;
        this.label123.Text = StringTable.bae(-1048981749);
        // 
        //label124
        // 
        this.label124.AutoSize = true;
        this.label124.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label124.Location = new System.Drawing.Point(32, 179);
        this.label124.Name = StringTable.bae(-1048981733);
        this.label124.Size = new System.Drawing.Size(49, 13);
        this.label124.TabIndex = 31;
        this.label124.Text = StringTable.bae(-1048981655);
        // 
        //phone5TextBox
        // 
        this.phone5TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.phone5TextBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.phone5TextBox.Location = new System.Drawing.Point(86, 148);
        this.phone5TextBox.Name = StringTable.bae(-1048981639);
        this.phone5TextBox.Size = new System.Drawing.Size(280, 19);
        this.phone5TextBox.TabIndex = 25;
        // 
        //phone4TextBox
        // 
        this.phone4TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.phone4TextBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.phone4TextBox.Location = new System.Drawing.Point(86, 123);
        this.phone4TextBox.Name = StringTable.bae(-1048981643);
        this.phone4TextBox.Size = new System.Drawing.Size(280, 19);
        this.phone4TextBox.TabIndex = 24;
        // 
        //label125
        // 
        this.label125.AutoSize = true;
        this.label125.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label125.Location = new System.Drawing.Point(27, 153);
        this.label125.Name = StringTable.bae(-1048981695);
        this.label125.Size = new System.Drawing.Size(54, 13);
        this.label125.TabIndex = 28;
        this.label125.Text = StringTable.bae(-1048981665);
        // 
        //label126
        // 
        this.label126.AutoSize = true;
        this.label126.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label126.Location = new System.Drawing.Point(27, 126);
        this.label126.Name = StringTable.bae(-1048981585);
        this.label126.Size = new System.Drawing.Size(54, 13);
        this.label126.TabIndex = 27;
        this.label126.Text = StringTable.bae(-1048981571);
        // 
        //phone3TextBox
        // 
        this.phone3TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.phone3TextBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.phone3TextBox.Location = new System.Drawing.Point(86, 96);
        this.phone3TextBox.Name = StringTable.bae(-1048981619);
        this.phone3TextBox.Size = new System.Drawing.Size(280, 19);
        this.phone3TextBox.TabIndex = 23;
        // 
        //phone2TextBox
        // 
        this.phone2TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.phone2TextBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.phone2TextBox.Location = new System.Drawing.Point(86, 70);
        this.phone2TextBox.Name = StringTable.bae(-1048981607);
        this.phone2TextBox.Size = new System.Drawing.Size(280, 19);
        this.phone2TextBox.TabIndex = 22;
        // 
        //phone1TextBox
        // 
        this.phone1TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.phone1TextBox.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.phone1TextBox.Location = new System.Drawing.Point(86, 45);
        this.phone1TextBox.Name = StringTable.bae(-1048981611);
        this.phone1TextBox.Size = new System.Drawing.Size(280, 19);
        this.phone1TextBox.TabIndex = 21;
        // 
        //label127
        // 
        this.label127.AutoSize = true;
        this.label127.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label127.Location = new System.Drawing.Point(27, 100);
        this.label127.Name = StringTable.bae(-1048981535);
        this.label127.Size = new System.Drawing.Size(54, 13);
        this.label127.TabIndex = 19;
        this.label127.Text = StringTable.bae(-1048981505);
        // 
        //label128
        // 
        this.label128.AutoSize = true;
        this.label128.Location = new System.Drawing.Point(12, 9);
        this.label128.Name = StringTable.bae(-1048981553);
        this.label128.Size = new System.Drawing.Size(440, 20);
        this.label128.TabIndex = 17;
        this.label128.Text = StringTable.bae(-1048981539);
        // 
        //label129
        // 
        this.label129.AutoSize = true;
        this.label129.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label129.Location = new System.Drawing.Point(340, 122);
        this.label129.Name = StringTable.bae(-1048982509);
        this.label129.Size = new System.Drawing.Size(0, 15);
        this.label129.TabIndex = 10;
        this.label129.Visible = false;
        // 
        //label130
        // 
        this.label130.AutoSize = true;
        this.label130.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label130.Location = new System.Drawing.Point(27, 74);
        this.label130.Name = StringTable.bae(-1048982431);
        this.label130.Size = new System.Drawing.Size(54, 13);
        this.label130.TabIndex = 11;
        this.label130.Text = StringTable.bae(-1048982401);
        // 
        //label131
        // 
        this.label131.AutoSize = true;
        this.label131.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label131.Location = new System.Drawing.Point(27, 49);
        this.label131.Name = StringTable.bae(-1048982449);
        this.label131.Size = new System.Drawing.Size(54, 13);
        this.label131.TabIndex = 7;
        this.label131.Text = StringTable.bae(-1048982435);
        // 
        //label139
        // 
        this.label139.AutoSize = true;
        this.label139.Location = new System.Drawing.Point(7, 4);
        this.label139.Name = StringTable.bae(-1048982355);
        this.label139.Size = new System.Drawing.Size(264, 20);
        this.label139.TabIndex = 17;
        this.label139.Text = StringTable.bae(-1048982341);
        // 
        //label140
        // 
        this.label140.AutoSize = true;
        this.label140.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label140.Location = new System.Drawing.Point(18, 61);
        this.label140.Name = StringTable.bae(-1048982377);
        this.label140.Size = new System.Drawing.Size(108, 13);
        this.label140.TabIndex = 30;
        this.label140.Text = StringTable.bae(-1048982299);
        // 
        //merchantServiceIdTextBox
        // 
        this.merchantServiceIdTextBox.Location = new System.Drawing.Point(138, 55);
        this.merchantServiceIdTextBox.Name = StringTable.bae(-1048982322);
        this.merchantServiceIdTextBox.Size = new System.Drawing.Size(282, 26);
        this.merchantServiceIdTextBox.TabIndex = 31;
        // 
        //label141
        // 
        this.label141.AutoSize = true;
        this.label141.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label141.Location = new System.Drawing.Point(67, 96);
        this.label141.Name = StringTable.bae(-1048982232);
        this.label141.Size = new System.Drawing.Size(57, 13);
        this.label141.TabIndex = 32;
        this.label141.Text = StringTable.bae(-1048982234);
        // 
        //label142
        // 
        this.label142.AutoSize = true;
        this.label142.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.label142.Location = new System.Drawing.Point(63, 129);
        this.label142.Name = StringTable.bae(-1048982261);
        this.label142.Size = new System.Drawing.Size(60, 13);
        this.label142.TabIndex = 32;
        this.label142.Text = StringTable.bae(-1048982247);
        // 
        //certificateTextBox
        // 
        this.certificateTextBox.Location = new System.Drawing.Point(138, 89);
        this.certificateTextBox.Name = StringTable.bae(-1048982165);
        this.certificateTextBox.Size = new System.Drawing.Size(282, 26);
        this.certificateTextBox.TabIndex = 33;
        // 
        //publicKeyTextBox
        // 
        this.publicKeyTextBox.Location = new System.Drawing.Point(138, 121);
        this.publicKeyTextBox.Name = StringTable.bae(-1048982145);
        this.publicKeyTextBox.Size = new System.Drawing.Size(282, 26);
        this.publicKeyTextBox.TabIndex = 34;
        // 
        //panel28
        // 
        this.panel28.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel28.Controls.Add(this.publicKeyTextBox);
        this.panel28.Controls.Add(this.certificateTextBox);
        this.panel28.Controls.Add(this.label142);
        this.panel28.Controls.Add(this.label141);
        this.panel28.Controls.Add(this.merchantServiceIdTextBox);
        this.panel28.Controls.Add(this.label140);
        this.panel28.Controls.Add(this.label139);
        this.panel28.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel28.Location = new System.Drawing.Point(215, 40);
        this.panel28.Name = StringTable.bae(-1048982207);
        this.panel28.Size = new System.Drawing.Size(470, 325);
        this.panel28.TabIndex = 56;
        // 
        //panel29
        // 
        this.panel29.BackColor = System.Drawing.Color.FromArgb(198, 198, 198);
        this.panel29.Controls.Add(this.button19);
        this.panel29.Controls.Add(this.label143);
        this.panel29.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.panel29.Location = new System.Drawing.Point(215, 40);
        this.panel29.Name = StringTable.bae(-1048982097);
        this.panel29.Size = new System.Drawing.Size(470, 325);
        this.panel29.TabIndex = 57;
        // 
        //button19
        // 
        this.button19.BackColor = System.Drawing.Color.FromArgb(2, 168, 243);
        this.button19.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button19.FlatAppearance.BorderSize = 0;
        this.button19.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.button19.Font = new System.Drawing.Font(StringTable.bae(-1048987010), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.button19.ForeColor = System.Drawing.Color.White;
        this.button19.Location = new System.Drawing.Point(157, 69);
        this.button19.Name = StringTable.bae(-1048994135);
        this.button19.Size = new System.Drawing.Size(151, 35);
        this.button19.TabIndex = 18;
        this.button19.Text = StringTable.bae(-1048982090);
        this.button19.UseVisualStyleBackColor = false;
        this.button19.Click += new System.EventHandler(this.OpenInfoDialog);
        // 
        //label143
        // 
        this.label143.AutoSize = true;
        this.label143.Location = new System.Drawing.Point(5, 11);
        this.label143.Name = StringTable.bae(-1048982125);
        this.label143.Size = new System.Drawing.Size(155, 20);
        this.label143.TabIndex = 17;
        this.label143.Text = StringTable.bae(-1048982047);
        // 
        //SettingsForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
        this.CancelButton = this.button2;
        this.ClientSize = new System.Drawing.Size(688, 419);
        this.Controls.Add(this.panel30);
        this.Controls.Add(this.panel29);
        this.Controls.Add(this.panel12);
        this.Controls.Add(this.panel10);
        this.Controls.Add(this.panel7);
        this.Controls.Add(this.panel28);
        this.Controls.Add(this.panel19);
        this.Controls.Add(this.panel17);
        this.Controls.Add(this.panel16);
        this.Controls.Add(this.panel8);
        this.Controls.Add(this.panel22);
        this.Controls.Add(this.panel3);
        this.Controls.Add(this.panel14);
        this.Controls.Add(this.panel4);
        this.Controls.Add(this.panel13);
        this.Controls.Add(this.panel27);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.panel24);
        this.Controls.Add(this.panel23);
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.panel20);
        this.Controls.Add(this.panel18);
        this.Controls.Add(this.panel6);
        this.Controls.Add(this.panel9);
        this.Controls.Add(this.panel11);
        this.Controls.Add(this.panel5);
        this.Controls.Add(this.label13);
        this.Controls.Add(this.navigationTree);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Icon = (System.Drawing.Icon)resources.GetObject(StringTable.bae(-1048986018));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.bae(-1048982072);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringTable.bae(-1048982075);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.panel15.ResumeLayout(false);
        this.panel15.PerformLayout();
        this.panel10.ResumeLayout(false);
        this.panel10.PerformLayout();
        this.panel6.ResumeLayout(false);
        this.panel6.PerformLayout();
        this.panel3.ResumeLayout(false);
        this.panel3.PerformLayout();
        this.groupBox6.ResumeLayout(false);
        this.groupBox6.PerformLayout();
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.panel7.ResumeLayout(false);
        this.panel7.PerformLayout();
        this.panel4.ResumeLayout(false);
        this.panel4.PerformLayout();
        this.groupBox9.ResumeLayout(false);
        this.groupBox9.PerformLayout();
        this.panel8.ResumeLayout(false);
        this.panel8.PerformLayout();
        this.groupBox8.ResumeLayout(false);
        this.groupBox8.PerformLayout();
        this.panel25.ResumeLayout(false);
        this.panel25.PerformLayout();
        this.panel26.ResumeLayout(false);
        this.panel26.PerformLayout();
        this.panel5.ResumeLayout(false);
        this.panel9.ResumeLayout(false);
        this.panel9.PerformLayout();
        this.panel11.ResumeLayout(false);
        this.panel11.PerformLayout();
        this.panel12.ResumeLayout(false);
        this.panel12.PerformLayout();
        this.panel30.ResumeLayout(false);
        this.panel30.PerformLayout();
        this.groupBox12.ResumeLayout(false);
        this.groupBox12.PerformLayout();
        this.panel22.ResumeLayout(false);
        this.panel22.PerformLayout();
        this.groupBox5.ResumeLayout(false);
        this.groupBox5.PerformLayout();
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.panel13.ResumeLayout(false);
        this.panel13.PerformLayout();
        this.groupBox10.ResumeLayout(false);
        this.groupBox10.PerformLayout();
        this.groupBox7.ResumeLayout(false);
        this.groupBox7.PerformLayout();
        this.panel17.ResumeLayout(false);
        this.panel17.PerformLayout();
        this.groupBox11.ResumeLayout(false);
        this.groupBox11.PerformLayout();
        this.panel14.ResumeLayout(false);
        this.panel14.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.connectivityIndicator).EndInit();
        this.panel16.ResumeLayout(false);
        this.panel16.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.pictureBox2).EndInit();
        this.ipPanel.ResumeLayout(false);
        this.ipPanel.PerformLayout();
        this.panel18.ResumeLayout(false);
        this.panel18.PerformLayout();
        this.panel19.ResumeLayout(false);
        this.panel19.PerformLayout();
        this.panel20.ResumeLayout(false);
        this.panel20.PerformLayout();
        this.panel23.ResumeLayout(false);
        this.panel23.PerformLayout();
        this.panel24.ResumeLayout(false);
        this.panel24.PerformLayout();
        this.panel27.ResumeLayout(false);
        this.panel27.PerformLayout();
        this.panel28.ResumeLayout(false);
        this.panel28.PerformLayout();
        this.panel29.ResumeLayout(false);
        this.panel29.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion
}
