/*
 * Builds and fills a multi-page settings dialog whose pages are picked from a navigation tree. The
 * constructor does all setup in a fixed order: designer controls first, then localized strings and
 * tree captions, then list and dropdown data, then the saved configuration. After that, tree nodes
 * are removed according to the tenant flag and several configuration switches. Tax types are
 * loaded only when the configuration requires the merchant to set tax percentages. The
 * CustomString fields are shared between CreateCustomStrings and ApplyNodeTexts, and vfdOperations
 * is shared between LoadOperations and LoadTaxTypes, so each pair depends on call order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Common = Torvemex.VFDBox.Common;

public sealed partial class SettingsForm : Torvemex.VFDBox.Common.Multilang.BaseMap
{
    /// <summary>
    /// Stays false through the earliest constructor steps and is set to true just before
    /// LoadOperationModes and the remaining loading calls.
    /// </summary>
    bool initialized;
    /// <summary>
    /// Copied from the constructor's isTenant argument; when true, the constructor removes the
    /// pnlReferenceInvoice page from the navigation tree.
    /// </summary>
    bool isCompact;
    int retryCount;
    int maxRetries;
    int elapsedSeconds;
    public Dictionary<object, string> itemLabels;
    /// <summary>
    /// Each of these localized strings is created from a resource key in CreateCustomStrings; the
    /// ones used by ApplyNodeTexts supply tree node captions through their Name, so they must exist
    /// before that method runs.
    /// </summary>
    Common.CustomString companyNameText;
    Common.CustomString addressText;
    Common.CustomString taxSectionText;
    Common.CustomString printerText;
    Common.CustomString taxNumberText;
    Common.CustomString branchText;
    Common.CustomString dateText;
    Common.CustomString invoiceText;
    Common.CustomString amountText;
    Common.CustomString currencyText;
    Common.CustomString serialText;
    Common.CustomString sellerText;
    Common.CustomString receiptText;
    Common.CustomString labelText;
    Common.CustomString hintText;
    Common.CustomString warningText;
    Common.CustomString errorText;
    Common.CustomString appName;
    Common.CustomString amountFormatLabelOne;
    Common.CustomString amountFormatLabelTwo;
    Common.CustomString tooltipText;
    Common.CustomString titleText;
    Common.CustomString subtitleText;
    Common.CustomString noteText;
    Common.CustomString footnoteText;
    /// <summary>
    /// Read by the constructor only after LoadConfiguration has run; its Show and IsTaxPercentage
    /// flags decide which tree pages survive.
    /// </summary>
    Torvemex.VFDBox.Core.Configuration.Config config;
    /// <summary>
    /// Fixed sample moment, midnight on 1 January 1900, used only to render the preview text of the
    /// two date format choices below.
    /// </summary>
    DateTime loadedAt;
    /// <summary>
    /// Date-only format choice with value "D"; its text is the sample date in dd-MMM-yyyy form,
    /// e.g. 01-Jan-1900 under an English culture.
    /// </summary>
    ListItem dateItem;
    /// <summary>
    /// Date-and-time format choice with value "G"; with the sample moment it reads like 01-Jan-1900
    /// 12:00:00 AM under an English culture.
    /// </summary>
    ListItem timeItem;
    List<string> labelTexts = new List<string>
    {
        "NoDataAvailable",
        "Services",
        "RunningSuccessfully",
        "Installed",
        string.Empty
    };
    string authTokenSource = string.Empty;
    /// <summary>
    /// Pipe-separated list of set-up device serials, filled by GetVfdSerials near the end of the
    /// constructor.
    /// </summary>
    string serialNumbers;
    /// <summary>
    /// Assigned only by LoadOperations, which runs only when tax percentages are set by the
    /// merchant; otherwise it stays null, and LoadTaxTypes must not be called.
    /// </summary>
    VFD.DBManager.IOperations vfdOperations;

    /// <summary>
    /// The fields below are the form's controls and components, referenced by the constructor and
    /// helper methods once InitializeComponent has created them.
    /// </summary>
    IContainer components;
    Panel panel1;
    Panel panel2;
    Panel panel3;
    TreeView navigationTree;
    Button button1;
    Button button2;
    CheckBox checkBox1;
    Common.Multilang.BaseLabel baseLabel1;
    Common.Multilang.BaseComboBox baseComboBox1;
    Common.Multilang.BaseLabel baseLabel2;
    Common.Multilang.BaseComboBox baseComboBox2;
    TextBox textBox1;
    ComboBox comboBox1;
    Label label1;
    Label label2;
    Label label3;
    Label label4;
    Label label5;
    CheckBox checkBox2;
    Common.Multilang.BaseButton baseButton1;
    Common.Multilang.BaseTextBox baseTextBox1;
    Common.Multilang.BaseButton baseButton2;
    Common.Multilang.BaseTextBox baseTextBox2;
    Label label6;
    Label label7;
    Label label8;
    Label label9;
    Label label10;
    Panel panel4;
    RadioButton credentialsRadio;
    RadioButton priceIncludingTaxRadio;
    Label label11;
    Label label12;
    CheckBox checkBox3;
    Label label13;
    Panel panel5;
    Panel panel6;
    TextBox textBox3;
    ComboBox amountFormatComboBox;
    Label label14;
    Label label15;
    Label label16;
    Label label17;
    TextBox textBox4;
    Panel panel7;
    TextBox domainBox;
    TextBox passwordBox;
    Label label18;
    Label label19;
    Label label20;
    Label label21;
    Label label22;
    TextBox textBox7;
    Label label23;
    CheckBox checkBox4;
    Label label24;
    Label label25;
    Panel panel8;
    Label label26;
    ComboBox comboBox3;
    Label label27;
    Panel panel9;
    Panel panel10;
    Label label28;
    ComboBox comboBox4;
    Label label29;
    Panel panel11;
    TextBox header6TextBox;
    TextBox header5TextBox;
    TextBox header4TextBox;
    TextBox header3TextBox;
    TextBox header2TextBox;
    TextBox header1TextBox;
    Label label30;
    Label label31;
    Label label32;
    Label label33;
    Label label34;
    Label label35;
    Label label36;
    Button button3;
    Panel panel12;
    TextBox charToIgnoreTextBox;
    Label label37;
    Label label38;
    Panel panel13;
    Label label39;
    CheckBox checkBox5;
    CheckBox backupEnableCheckBox;
    TextBox proxyAddressTextBox;
    Label label40;
    Label label41;
    Panel panel14;
    Button button4;
    Label label42;
    Label label43;
    GroupBox groupBox1;
    ComboBox comboBox5;
    Label label44;
    Label label45;
    ComboBox comboBox6;
    Label label46;
    Label label47;
    ComboBox comboBox7;
    Label label48;
    RadioButton portPrintingRadio;
    RadioButton localPortRadio;
    TextBox baudRateBox;
    ComboBox comboBox8;
    ComboBox comboBox9;
    Label label49;
    Label label50;
    Panel panel15;
    Button button5;
    ComboBox comboBox10;
    Label label51;
    TextBox lptPortTextBox;
    RadioButton lptPrintingRadio;
    Label label52;
    PictureBox connectivityIndicator;
    BackgroundWorker backgroundWorker1;
    Label label53;
    CheckBox balloonMessageCheckBox;
    Panel panel16;
    CheckBox checkBox8;
    TextBox addressBox;
    Label label54;
    Common.Multilang.BaseLabel baseLabel3;
    CheckBox checkBox9;
    Panel panel17;
    Label label55;
    CheckedListBox checkedListBox1;
    Button button6;
    Button button7;
    TextBox itemGridRegexTextBox;
    Label label56;
    Label label57;
    TextBox digitsAfterDecimalTextBox;
    Label label58;
    Panel panel18;
    RadioButton radioButton6;
    RadioButton grandTotalDiscountRadio;
    Label label59;
    Panel panel19;
    TextBox accessKeyTextBox;
    TextBox posIdTextBox;
    TextBox clientIdTextBox;
    TextBox regIdTextBox;
    TextBox branchIdTextBox;
    TextBox taxIdTextBox;
    Label label60;
    Label label61;
    Label label62;
    Label label63;
    Label label64;
    Label label65;
    Label label66;
    Panel panel20;
    Label label67;
    TextBox masterHsnTextBox;
    Label label68;
    Label label69;
    Label label70;
    GroupBox groupBox2;
    Panel ipPanel;
    ComboBox comboBox11;
    ComboBox comboBox12;
    Button button8;
    Label label71;
    TextBox baudRateText;
    Label label72;
    Label label73;
    ComboBox comboBox13;
    Label label74;
    Label label75;
    ComboBox comboBox14;
    RadioButton listRadio;
    TextBox devicePortTextBox;
    Common.Multilang.BaseLabel baseLabel4;
    RadioButton directRadio;
    CheckBox checkBox10;
    Button button9;
    Button actionButton;
    Panel panel22;
    GroupBox groupBox3;
    Label label76;
    Panel panel23;
    GroupBox groupBox4;
    Label label77;
    Button button11;
    RadioButton hostRadio;
    TextBox localServerPortTextBox;
    Common.Multilang.BaseLabel baseLabel5;
    TextBox hostBox;
    Common.Multilang.BaseLabel baseLabel6;
    Button button12;
    TextBox posNameTextBox;
    TextBox clientTinTextBox;
    Label label78;
    Label label79;
    PictureBox pictureBox2;
    BackgroundWorker backgroundWorker2;
    Label label80;
    Label label81;
    GroupBox groupBox5;
    Label label82;
    TextBox currency7RateTextBox;
    Label label83;
    Label label84;
    TextBox currency7IdentifierTextBox;
    TextBox currency7NameTextBox;
    TextBox currency6RateTextBox;
    TextBox currency6IdentifierTextBox;
    TextBox currency6NameTextBox;
    TextBox currency5RateTextBox;
    TextBox currency5IdentifierTextBox;
    TextBox currency5NameTextBox;
    TextBox currency4RateTextBox;
    TextBox currency4IdentifierTextBox;
    TextBox currency4NameTextBox;
    TextBox currency3RateTextBox;
    TextBox currency3IdentifierTextBox;
    TextBox currency3NameTextBox;
    TextBox currency2RateTextBox;
    TextBox currency2IdentifierTextBox;
    TextBox currency2NameTextBox;
    TextBox textBox52;
    TextBox currency1IdentifierTextBox;
    TextBox currency1NameTextBox;
    BackgroundWorker backgroundWorker3;
    Panel panel24;
    TextBox customerInvoiceLabelTextBox;
    Label label85;
    TextBox customerSerialLabelTextBox;
    Label label86;
    Label label87;
    CheckBox checkBox11;
    Label label88;
    TextBox allowedCustomerTinTextBox;
    Button button13;
    TextBox daemonPortBox;
    Label label89;
    Label label90;
    Label label91;
    Label label92;
    Label label93;
    GroupBox groupBox6;
    Label label94;
    Label label95;
    Label label96;
    TextBox fileNameBox;
    Label label97;
    Label label98;
    RadioButton fileNameRadio;
    RadioButton outputFolderOption2Radio;
    RadioButton outputFolderOption1Radio;
    CheckBox checkBox12;
    CheckBox checkBox13;
    Label label99;
    Label label100;
    TextBox failedReceiptFolderTextBox;
    Label label101;
    GroupBox groupBox7;
    Button button14;
    RadioButton enableFolderRadio;
    RadioButton disableFolderRadio;
    TextBox folderPathBox;
    CheckBox checkBox14;
    Label credentialsLabel;
    CheckBox checkBox15;
    CheckBox checkBox16;
    GroupBox groupBox8;
    RadioButton primaryPanelRadio;
    RadioButton dateFormatLabelRadio;
    Panel panel25;
    TextBox dateFormatTextBox;
    Panel panel26;
    ComboBox comboBox15;
    Label label103;
    ComboBox comboBox16;
    Label label104;
    Label label105;
    ComboBox comboBox17;
    Label label106;
    ComboBox comboBox18;
    ComboBox comboBox19;
    Label label107;
    Label dateFormatLabel;
    Label label109;
    Label label110;
    Label label111;
    TextBox brandNameEngTextBox;
    TextBox brandNameArTextBox;
    Label label112;
    Label label113;
    TextBox sellerNameTextBox;
    Label label114;
    GroupBox groupBox9;
    Label label115;
    Label label116;
    GroupBox groupBox10;
    Button button15;
    Button button16;
    TextBox driverPathBox;
    Label label117;
    Label label118;
    Label label119;
    RadioButton directPrintingRadio;
    RadioButton driverNoneRadio;
    OpenFileDialog driverFileDialog;
    Panel panel27;
    TextBox footer5TextBox;
    TextBox footer4TextBox;
    Label label120;
    Label label121;
    TextBox footer3TextBox;
    TextBox footer2TextBox;
    TextBox footer1TextBox;
    Label label122;
    Label label123;
    Label label124;
    TextBox phone5TextBox;
    TextBox phone4TextBox;
    Label label125;
    Label label126;
    TextBox phone3TextBox;
    TextBox phone2TextBox;
    TextBox phone1TextBox;
    Label label127;
    Label label128;
    Label label129;
    Label label130;
    Label label131;
    ComboBox comboBox20;
    ComboBox comboBox21;
    CheckBox checkBox17;
    TextBox noVatReasonPart2TextBox;
    TextBox noVatReasonPart1TextBox;
    Label label132;
    Label label133;
    TextBox authTokenTextBox;
    Label label134;
    Button button17;
    Button button18;
    Label label135;
    TextBox textBox80;
    Label label136;
    CheckBox checkBox18;
    CheckBox checkBox19;
    Label label137;
    GroupBox groupBox11;
    RadioButton itemDiscountTypeOneRadio;
    RadioButton itemDiscountTypeZeroRadio;
    TextBox emailTextBox;
    Label label138;
    Label label139;
    Label label140;
    TextBox merchantServiceIdTextBox;
    Label label141;
    Label label142;
    TextBox certificateTextBox;
    TextBox publicKeyTextBox;
    Panel panel28;
    Panel panel29;
    Label label143;
    Button button19;
    Panel panel30;
    Button button20;
    Label label144;
    GroupBox groupBox12;
    TextBox taxRateBox;
    ComboBox comboBox22;
    Label label145;
    Label label146;

    /// <summary>
    /// showModes is passed on to LoadOperationModes, initialValue to LoadInitialValue, and isTenant
    /// is kept in isCompact to trim the tree.
    /// </summary>
    public SettingsForm(bool showModes, string initialValue, bool isTenant = false)
    {
        // Must run first, because every later step reads or writes controls such as
        // navigationTree, baseComboBox1 and checkedListBox1.
        InitializeComponent();

        this.isCompact = isTenant;

        this.LoadSerialPortNames();

        LoadSerialParityAndStopBits();

        // CreateCustomStrings has to come before ApplyNodeTexts; otherwise the CustomString fields
        // are still null and reading their Name throws.
        this.CreateCustomStrings();
        this.InitializeControls();

        this.LoadInitialValue(initialValue);
        // Runs before any node is removed, so every key it looks up, including pnlReferenceInvoice
        // and pnlLabel, is still present. A TreeNodeCollection returns null for a missing key, so
        // moving this call below the removals would make setting Text throw.
        this.ApplyNodeTexts();
        this.BindDropDowns();

        // Parsed with the current culture, but both day-first and month-first readings of
        // 01/01/1900 give 1 January, and 12:00:00 AM is midnight.
        this.loadedAt = Convert.ToDateTime("01/01/1900 12:00:00 AM");
        this.dateItem = new ListItem(this.loadedAt.ToString("dd-MMM-yyyy"), "D");
        this.timeItem = new ListItem(this.loadedAt.ToString("dd-MMM-yyyy hh:mm:ss tt"), "G");

        this.LoadDateSegments();
        this.LoadDateOrders();


        this.label13.Text += " version : ";

        // Set after the date lists are filled and before the operation modes, reason list,
        // printers and configuration are loaded.
        this.initialized = true;
        this.LoadOperationModes(showModes);
        this.FillReasonList();
        this.LoadPrinters();
        // The tree trimming below reads config, so it depends on this call having run first.
        this.LoadConfiguration();

        // Double buffering paints the form off-screen first, which reduces flicker when pages are
        // switched.
        DoubleBuffered = true;


        Global.SetDoubleBuffered(button1);
        Global.SetDoubleBuffered(button2);
        this.serialNumbers = this.GetVfdSerials();

        // Both picture boxes start hidden.
        this.connectivityIndicator.Hide();

        this.pictureBox2.Hide();

        // Each removal below looks a node up by key. These keys must still exist in the designer
        // tree, and one page may not be removed twice.
        if (this.isCompact == true)
        {
            System.Windows.Forms.TreeNode node = this.navigationTree.Nodes["pnlReferenceInvoice"];
            this.navigationTree.Nodes.Remove(node);
        }

        if (!config.ShowClientInfoPanel)
        {
            System.Windows.Forms.TreeNode node = this.navigationTree.Nodes["pnlClientInfo"];
            this.navigationTree.Nodes.Remove(node);
        }

        // The advanced page is removed every time, whatever the configuration says.
        System.Windows.Forms.TreeNode nodeadv = this.navigationTree.Nodes["pnlAdvanced"];
        this.navigationTree.Nodes.Remove(nodeadv);

        if (!config.ShowDeviceSettingPanel)
        {
            System.Windows.Forms.TreeNode node = this.navigationTree.Nodes["pnlA4Setting"];
            this.navigationTree.Nodes.Remove(node);
        }
        if (!config.ShowLabelPanel)
        {
            System.Windows.Forms.TreeNode node = this.navigationTree.Nodes["pnlLabel"];

            this.navigationTree.Nodes.Remove(node);
        }

        // Only shows the group; when the flag is off, the group keeps the visibility it got from
        // the designer.
        if (config.ShowTaxReasonPanel)
        {
            this.groupBox9.Show();
        }

        // Early exit: when merchants do not set tax percentages, the tax mapping page is dropped,
        // and LoadOperations and LoadTaxTypes never run, so comboBox22 stays unfilled and
        // vfdOperations stays null.
        if (!config.IsTaxPercentageNeedsToBeSetByMerchant)
        {
            System.Windows.Forms.TreeNode vatTaxTreeNode = this.navigationTree.Nodes["pnlTaxMapping"];
            this.navigationTree.Nodes.Remove(vatTaxTreeNode);
            return;
        }
        this.LoadOperations();
        this.LoadTaxTypes();
    }

    /// <summary>
    /// Gets the operations object from the static VfdOperations manager; LoadTaxTypes calls it to
    /// query taxes.
    /// </summary>
    private void LoadOperations()
    {
        vfdOperations = Torvemex.VFDBox.VFDOperationManager.VfdOperations.GetOperationClass();
    }

    /// <summary>
    /// Rebuilds comboBox22 as a placeholder entry followed by one entry per applicable tax. The
    /// placeholder is left selected so no tax is chosen until the user picks one.
    /// </summary>
    private void LoadTaxTypes()
    {
        try
        {
            comboBox22.Items.Clear();

            // Index 0 is the placeholder with an empty value, so a selection with an empty value
            // means no tax was picked.
            comboBox22.Items.Add(new ListItem("------Select Any----", string.Empty));


            // The total count returned through the out parameter is received here but not used.
            long count = 0;
            // Restricts the tax query to the store entity of the current device master record.
            Dictionary<string, string> dictionaty = new Dictionary<string, string>
                                                    {
                                                        {"StoreEntityId", Torvemex.VFDBox.VFDOperationManager.VfdOperations.VfDmaster.StoreEntityId.ToString() }
                                                    };
            List<Torvemex.VFDBox.Common.TaxTypeMaster> taxList = vfdOperations.GetApplicableTaxes(string.Empty, out count, dictionaty);
            // A null or empty result leaves only the placeholder in the list.
            if (taxList != null && taxList.Count > 0)
            {
                foreach (Torvemex.VFDBox.Common.TaxTypeMaster itTax in taxList)
                {
                    // Display text is TaxType(Name@Rate%) and the value is the TaxType; for
                    // example type A, name Standard and rate 18 show as A(Standard@18%) with value
                    // A.
                    comboBox22.Items.Add(new ListItem(itTax.TaxType + "(" + itTax.Name + "@" + itTax.TaxRate + "%)", itTax.TaxType));
                }
            }
            // Reached only when nothing above threw; after an exception the selection is left
            // unset.
            comboBox22.SelectedIndex = 0;
        }
        catch (Exception ex)
        {
            // Errors are logged and swallowed, so a failed tax lookup never stops the form from
            // opening.
            Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage("Error while getting applicable taxes:");
            Torvemex.VFDBox.Core.Logging.VFDLogger.HandleExceptions(ex);
        }
    }

    /// <summary>
    /// Replaces designer captions with localized names. The pnlLabel page has six child pages that
    /// are reached through its own Nodes collection, and each key must exist when this runs.
    /// </summary>
    private void ApplyNodeTexts()
    {
        this.navigationTree.Nodes["pnlOutlet"].Text = this.companyNameText.Name;
        this.navigationTree.Nodes["pnlInvoice"].Text = this.addressText.Name;
        this.navigationTree.Nodes["pnlCommunication"].Text = this.serialText.Name;
        this.navigationTree.Nodes["pnlEmail"].Text = this.sellerText.Name;
        this.navigationTree.Nodes["pnlLabel"].Text = this.taxSectionText.Name;
        this.navigationTree.Nodes["pnlLabel"].Nodes["pnlOrganization"].Text = this.taxNumberText.Name;
        this.navigationTree.Nodes["pnlLabel"].Nodes["pnlName"].Text = this.branchText.Name;
        this.navigationTree.Nodes["pnlLabel"].Nodes["pnlCity"].Text = this.dateText.Name;
        this.navigationTree.Nodes["pnlLabel"].Nodes["pnlState"].Text = this.invoiceText.Name;
        this.navigationTree.Nodes["pnlLabel"].Nodes["pnlZip"].Text = this.amountText.Name;
        this.navigationTree.Nodes["pnlLabel"].Nodes["pnlPhone"].Text = this.currencyText.Name;
        // The reference invoice page is captioned from printerText, which CreateCustomStrings
        // builds from the TaxDetails key.
        this.navigationTree.Nodes["pnlReferenceInvoice"].Text = this.printerText.Name;
    }

    private void AddTreeNodes()
    {
        this.navigationTree.Nodes.Add("pnlANDS", "Advanced Printing Settings");


        this.navigationTree.Nodes.Add("pnlInvoice", "Advanced");



    }

    /// <summary>
    /// Fills checkedListBox1 with nine named entries, each paired with a numeric code. Items are
    /// shown by their Name member.
    /// </summary>
    private void FillReasonList()
    {
        this.checkedListBox1.DisplayMember = "Name";
        this.checkedListBox1.ValueMember = "Value";

        NameCodePair item = new NameCodePair();
        item.SetName("Declaration");
        item.SetCode(44);
        // Inserting at rising positions 0 to 8 keeps the order written here, provided the list
        // starts empty; any existing items would be pushed after the first one.
        checkedListBox1.Items.Insert(0, item);

        item = new NameCodePair();
        item.SetName("DeviceMetaData");
        item.SetCode(40);
        checkedListBox1.Items.Insert(1, item);

        item = new NameCodePair();
        item.SetName("DeviceMetaDataNames");
        item.SetCode(41);
        checkedListBox1.Items.Insert(2, item);

        item = new NameCodePair();
        item.SetName("ClientMetaData");
        item.SetCode(53);
        checkedListBox1.Items.Insert(3, item);

        item = new NameCodePair();
        item.SetName("ClientMetaDataNames");
        item.SetCode(64);
        checkedListBox1.Items.Insert(4, item);

        item = new NameCodePair();
        item.SetName("ClientMetaDataValues");
        item.SetCode(65);
        checkedListBox1.Items.Insert(5, item);

        item = new NameCodePair();
        item.SetName("InvoiceMetaData");
        item.SetCode(42);
        checkedListBox1.Items.Insert(6, item);

        item = new NameCodePair();
        item.SetName("InvoiceMetaDataValues");
        item.SetCode(43);
        checkedListBox1.Items.Insert(7, item);

        item = new NameCodePair();
        item.SetName("DiscountInS");
        item.SetCode(52);
        checkedListBox1.Items.Insert(8, item);
    }

    /// <summary>
    /// Returns the serials of every device record whose IsSetup property equals 1, joined with a
    /// pipe and with no trailing separator. For example, A1, B2 and C3 give A1|B2|C3, a single
    /// serial gives just that serial, and no matches give an empty string.
    /// </summary>
    public string GetVfdSerials()
    {
        string result = string.Empty;
        VFD.DBManager.ManageVFDMaster master = new VFD.DBManager.ManageVFDMaster();
        List<string> serialList = new List<string>();
        // Receives the count reported by the query; the loop below uses the list's own Count
        // instead.
        int vfdCount;
        serialList = master.VFDSerialsByProperty("IsSetup", 1, out vfdCount);

        for (int i = 0; i < serialList.Count; i++)
        {
            result += serialList[i];
            // Adds the separator after every serial except the last.
            if (i != serialList.Count - 1)
            {
                result += "|";
            }
        }

        return result;
    }

    /// <summary>
    /// Creates each localized string from its resource key before ApplyNodeTexts reads their Names.
    /// It also locks the two multilingual combo boxes to DropDownList, so users can only pick
    /// listed entries and cannot type free text.
    /// </summary>
    private void CreateCustomStrings()
    {
        this.companyNameText = new Common.CustomString("Outlet");
        this.addressText = new Common.CustomString("Invoice");
        this.taxSectionText = new Common.CustomString("SetupDB");
        this.taxNumberText = new Common.CustomString("SetupDBOrganization");
        this.branchText = new Common.CustomString("SetupDBName");
        this.dateText = new Common.CustomString("SetupDBCity");
        this.invoiceText = new Common.CustomString("SetupDBState");
        this.amountText = new Common.CustomString("SetupDBZip");
        this.serialText = new Common.CustomString("Communication");
        this.currencyText = new Common.CustomString("SetupDBPhone");
        this.sellerText = new Common.CustomString("Email");
        this.receiptText = new Common.CustomString("CommunicationPorts");
        this.labelText = new Common.CustomString("ReferenceInvoice");
        this.hintText = new Common.CustomString("CustomerName");
        this.warningText = new Common.CustomString("CustomerAddress");
        this.errorText = new Common.CustomString("ReferenceNumber");
        this.appName = new Common.CustomString("CustomerCity");
        this.amountFormatLabelOne = new Common.CustomString("CustomerState");
        this.amountFormatLabelTwo = new Common.CustomString("CustomerZipCode");
        this.tooltipText = new Common.CustomString("CountryId");
        this.titleText = new Common.CustomString("ContactNumber");
        this.subtitleText = new Common.CustomString("CustomerDOB");
        this.noteText = new Common.CustomString("CustomerOrganizationName");
        this.footnoteText = new Common.CustomString("Gstn");
        // Built last, but like the others it must exist before ApplyNodeTexts, which uses it for
        // the pnlReferenceInvoice caption.
        this.printerText = new Common.CustomString("TaxDetails");

        this.baseComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
        this.baseComboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
    }
}
