/*
 * Sets up and drives the main editor window. InitializeForm builds the form's text objects, maps
 * controls to language keys, applies a culture, fills the rule and search combo boxes, the list
 * grid columns and the serial-port and printer choices, and loads the driver configuration, which
 * is re-read whenever its file changes. Currency data comes from the configuration's currency
 * list, or from a single base currency in the application settings when that list is empty. The
 * sign-request type decides which panels, numerics and tabs can be used. Two detail text boxes are
 * checked on every edit, with results shown through a shared error provider.
 */
namespace Torvemex.VFDBox.UI
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Printing;

    using System.Text.RegularExpressions;
    using System.Reflection;
    using System.IO.Ports;

    using Torvemex.VFDBox.Kernel;
    using Torvemex.VFDBox.Common;
    using Torvemex.VFDBox.Common.Xml;
    using Torvemex.VFDBox.Common.Multilang;

    using Torvemex.VFDBox.Core.Configuration;

    using Torvemex.VFDBox.Core.Logging;

    using VFD.DBManager;
    using GuiRulesType = Torvemex.VFDBox.Common.Xml.GuiRulesType;
    using CandidateData = Torvemex.VFDBox.UI.MatchCandidate;

    #endregion

    /// <summary>
    /// The All purpose Main container class. Acts as the main form loader and Coordinator
    /// </summary>
    public sealed partial class MainForm : BaseMap
    {
        /// <summary>
        /// Creates the text objects used by the language map, combo boxes, grid headers and
        /// messages. InitializeForm calls this before BuildLanguageMap because that map uses these
        /// objects as dictionary keys, and a key still null at that point would make Dictionary.Add
        /// throw.
        /// </summary>
        private void InitializeCustomStrings() {
            this.customText01 = new CustomString(StringTable.bae(-1049023667));
            // Looks up the same table entry that AddGridColumns passes as the data property name
            // of the second text column.
            this.customText02 = new CustomString(StringTable.bae(-1049001941));
            // The third grid column header starts as a fixed literal, not a table lookup.
            this.customText03 = new CustomString("Value");
            this.customText04 = new CustomString(StringTable.bae(-1049026850));
            this.customText05 = new CustomString(StringTable.bae(-1049026784));
            this.customText06 = new CustomString(StringTable.bae(-1049026799));
            this.customText07 = new CustomString(StringTable.bae(-1049026698));
            this.customText08 = new CustomString(StringTable.bae(-1049026628));
            this.customText09 = new CustomString(StringTable.bae(-1049026592));
            this.customText10 = new CustomString(StringTable.bae(-1049027576));
            this.customText11 = new CustomString(StringTable.bae(-1049027473));
            this.customText12 = new CustomString(StringTable.bae(-1049027499));
            this.customText13 = new CustomString(StringTable.bae(-1049027453));
            this.customText14 = new CustomString(StringTable.bae(-1049027439));
            this.customText15 = new CustomString(StringTable.bae(-1049027354));
            this.customText16 = new CustomString(StringTable.bae(-1049027372));
            this.customText17 = new CustomString(StringTable.bae(-1049027281));
            this.customText19 = new CustomString(StringTable.bae(-1049027297));
            this.customText20 = new CustomString(StringTable.bae(-1049027209));
            this.customText21 = new CustomString(StringTable.bae(-1049027195));
            this.customText22 = new CustomString(StringTable.bae(-1049027107));
            this.customText23 = new CustomString(StringTable.bae(-1049034184));
            this.currencyNotFoundMessage = new CustomString(StringTable.bae(-1049034231));
            this.customText24 = new CustomString(StringTable.bae(-1049034174));
            this.customText25 = new CustomString(StringTable.bae(-1049034079));
            this.customText26 = new CustomString(StringTable.bae(-1049034096));
            this.customText27 = new CustomString(StringTable.bae(-1049033997));
            this.customText28 = new CustomString(StringTable.bae(-1049033950));
            this.customText29 = new CustomString(StringTable.bae(-1049033965));
            this.customText30 = new CustomString(StringTable.bae(-1049033905));
            this.customText31 = new CustomString(StringTable.bae(-1049033738));
            this.customText32 = new CustomString(StringTable.bae(-1049034680));
            this.customText33 = new CustomString(StringTable.bae(-1049034586));
            this.customText34 = new CustomString(StringTable.bae(-1049034605));
            this.customText35 = new CustomString(StringTable.bae(-1049034555));
            this.customText36 = new CustomString(StringTable.bae(-1049034446));
            this.customText37 = new CustomString(StringTable.bae(-1049034381));
            this.customText38 = new CustomString(StringTable.bae(-1049034272));
            this.customText39 = new CustomString(StringTable.bae(-1049033171));
            this.customText40 = new CustomString(StringTable.bae(-1049033210));
            this.customText41 = new CustomString(StringTable.bae(-1049033098));
            this.customText42 = new CustomString(StringTable.bae(-1049033054));
            this.customText43 = new CustomString(StringTable.bae(-1049032978));
            this.customText44 = new CustomString(StringTable.bae(-1049033007));
            this.customText45 = new CustomString(StringTable.bae(-1049032945));
            this.customText46 = new CustomString(StringTable.bae(-1049032874));
            this.customText47 = new CustomString(StringTable.bae(-1049032705));
            this.customText48 = new CustomString(StringTable.bae(-1049033727));
            this.customText49 = new CustomString(StringTable.bae(-1049033615));
            this.cellNameText = new CustomString(StringTable.bae(-1049033561));
            this.customText51 = new CustomString(StringTable.bae(-1049033569));
            this.customText52 = new CustomString(StringTable.bae(-1049033517));
            this.customText53 = new CustomString(StringTable.bae(-1049033380));
            this.customText54 = new CustomString(StringTable.bae(-1049033297));
            this.customText55 = new CustomString(StringTable.bae(-1049033332));
            this.customText56 = new CustomString(StringTable.bae(-1049032179));
            this.customText57 = new CustomString(StringTable.bae(-1049032083));
            this.customText58 = new CustomString(StringTable.bae(-1049032004));
            this.customText59 = new CustomString(StringTable.bae(-1049032051));
            this.customText60 = new CustomString(StringTable.bae(-1049032036));
            this.customText61 = new CustomString(StringTable.bae(-1049031955));
            this.customText62 = new CustomString(StringTable.bae(-1049031940));
            this.customText63 = new CustomString(StringTable.bae(-1049031988));
            this.customText64 = new CustomString(StringTable.bae(-1049031970));
            this.customText65 = new CustomString(StringTable.bae(-1049031902));
            this.customText66 = new CustomString(StringTable.bae(-1049031881));
        }

        /// <summary>
        /// Rebuilds currencyMasters from scratch on each call, so repeated calls do not pile up
        /// duplicate entries. It reads masterManager, so it must run after InitializeForm has
        /// created that manager.
        /// </summary>
        private void LoadCurrencyList() {
            
            this.allowBlankTokens = this.masterManager.CheckAttribute("btnApply");

            this.currencyMasters = new List<CurrencyMaster>();
            CurrencyMaster newCurr;
            // When the configuration lists currencies, each entry's name, identifiers, IBC and
            // exchange rate are copied into a new CurrencyMaster in list order, and
            // currenciesLoaded is then set.
            if ((this.driverFileConfig.Config.CurrencyList != null) && (this.driverFileConfig.Config.CurrencyList.Count > 0)) {
                    for (int i = 0; i < this.driverFileConfig.Config.CurrencyList.Count; i++) {
                        newCurr = new CurrencyMaster();
                        newCurr.CurrencyCode = this.driverFileConfig.Config.CurrencyList[i].Name;
                        newCurr.CurrencyIdentifiers = this.driverFileConfig.Config.CurrencyList[i].lstIdentifiers;
                        newCurr.IBC = this.driverFileConfig.Config.CurrencyList[i].IBC;
                        newCurr.ExcRate = this.driverFileConfig.Config.CurrencyList[i].ExchangeRate;
                        currencyMasters.Add(newCurr);
                    }

                this.currenciesLoaded = true;
            }
            else {
                // With no configured currencies, one entry for the application's base currency is
                // used, with exchange rate 1 and IBC 1. currenciesLoaded stays false in this case,
                // so the next BuildCurrencyDetails call runs LoadCurrencyList again.
                CurrencyMaster newCurr_2 = new CurrencyMaster() { CurrencyCode = appConfig.BaseCurrency, CurrencyIdentifiers = appConfig.CurrencyIdentifiers, ExcRate = 1, IBC = 1 };
                currencyMasters.Add(newCurr_2);
            }
        }

        /// <summary>
        /// Calls LoadCurrencyList first when currenciesLoaded is unset, so currencyMasters is
        /// filled before it is read. The details list is local to this call and is not stored on
        /// the form.
        /// </summary>
        private void BuildCurrencyDetails() {
            List<CurrencyDetails> lstKCurrDetails = new List<CurrencyDetails>();
            if(!currenciesLoaded)
                LoadCurrencyList();

            if (currencyMasters != null && currencyMasters.Count > 0 && lstKCurrDetails == null) {
                lstKCurrDetails = new List<CurrencyDetails>();
                foreach (var item in currencyMasters) {
                    CurrencyDetails newCurr = new CurrencyDetails();
                    newCurr.AsOnDate = item.AsOnDate;
                    newCurr.CurrencyCode = item.CurrencyCode;
                    newCurr.ExcRate = item.ExcRate;
                    newCurr.IBC = item.IBC;
                    newCurr.Identifiers = item.CurrencyIdentifiers;
                    lstKCurrDetails.Add(newCurr);
                }
            }
        }

        /// <summary>
        /// Initialize CheckBoxes array and the mode and alignment combo boxes
        /// </summary>
        public void InitializeComboBoxes()
        {
            // Gathers the four general check boxes into an array so other code can handle them by
            // index 0 to 3.
            checkBoxes = new CheckBox[4];
            checkBoxes[0] = generalCheckBox1;
            checkBoxes[1] = generalCheckBox2;
            checkBoxes[2] = generalCheckBox3;
            checkBoxes[3] = generalCheckBox4;

            // Clearing first lets this method run again without doubling the two scope entries.
            cboRuleScope.Items.Clear();
            cboRuleScope.Items.Add(customText58.Name);
            cboRuleScope.Items.Add(customText59.Name);


            // Index 1 selects the second entry added, the customText59 text.
            cboRuleScope.SelectedIndex = 1;


            // Both target combos are bound with isTwoList true, so each starts on the fifth
            // alignment item.
            this.BindAlignmentCombo(cboRuleTarget, true, false);

            cboSearchScope.Items.Clear();
            cboSearchScope.Items.Add(customText58.Name);
            cboSearchScope.Items.Add(customText59.Name);


            cboSearchScope.SelectedIndex = 1;

            this.BindAlignmentCombo(cboSearchTarget, true, true);
        }

        /// <summary>
        /// Binds the alignment positions to the given combo box.
        /// </summary>
        /// <param name="cmbPos"></param>
        public void BindAlignmentCombo(ComboBox cmbPos, bool isTwoList, bool isVoidCase)
        {
            // Each key pairs a horizontal and a vertical position. The six keys cover positions 1,
            // 2 and 3 across, combined with 1 or 3 down.
            Dictionary<AlignmentKey, String>
                        positionList;

            int pos = 0;
            // Both branches build the same six entries. The flag only changes the starting
            // selection: index 4, the fifth item, when true, and index 1, the second item, when
            // false.
            if (isTwoList)
            {
                positionList = new Dictionary<AlignmentKey, String>
                {
                   { new AlignmentKey(1, 1), customText60.Name },
                   { new AlignmentKey(2, 1), customText61.Name },
                   { new AlignmentKey(3, 1),  customText62.Name },
                   { new AlignmentKey(1, 3), customText63.Name },
                   { new AlignmentKey(2, 3), customText64.Name },
                   { new AlignmentKey(3, 3), customText65.Name }
                };


                pos = 4;
            }
            else
            {

                positionList = new Dictionary<AlignmentKey, String>
                {
                   { new AlignmentKey(1, 1), customText60.Name },
                   { new AlignmentKey(2, 1), customText61.Name },
                   { new AlignmentKey(3, 1),  customText62.Name },
                   { new AlignmentKey(1, 3), customText63.Name },
                   { new AlignmentKey(2, 3), customText64.Name },
                   { new AlignmentKey(3, 3), customText65.Name }
                };



                pos = 1;
            }

            // Binding a dictionary through a BindingSource exposes its KeyValuePair items.
            // DisplayMember "Value" shows the text, and ValueMember "Key" makes SelectedValue the
            // AlignmentKey.
            cmbPos.DataSource = new BindingSource(positionList, null);
            cmbPos.DisplayMember = "Value";
            cmbPos.ValueMember = "Key";

            // The selection is set after binding. The index must be below the six bound items, or
            // the setter throws ArgumentOutOfRangeException.
            cmbPos.SelectedIndex = pos;

        }

        /// <summary>
        /// This method loads the AmountFormat and DecimalSymbol related information to 
        /// the variables AmountMode and CultureName .
        /// </summary>
        public void LoadDriverConfig()
        {
            // Reads a fresh driver configuration through DataManager. Read errors are logged, not
            // rethrown, and a null result is replaced with a default ConfigDrvA, so AmountMode and
            // CultureName are assigned in every case.
            DriverAFileConfiguration fileDriverAConfiguration = new DriverAFileConfiguration();
            try
            {
                DataManager obgDataManager = new DataManager();
                fileDriverAConfiguration.Config = obgDataManager.GetDatafromConfig(fileDriverAConfiguration.FileName);
            }
            catch (CustomException ex)
            {
                if (ex.Error_code == CustomExceptionCode.FILE_DOES_NOT_EXISTS)
                {
                    VFDLogger.LogErrorMessage(ex.Error_description);
                }
                else
                {
                    VFDLogger.LogErrorMessage(ex.Error_description);
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("InitilaizeAmountFormatAndDecimalSymbol Error >>>>>>>>>>" + ex.ToString());
            }

            // if the deserialized object is null use a default configuration.
            if (fileDriverAConfiguration.Config == null)
            {
                fileDriverAConfiguration.Config = new ConfigDrvA();
            }

            // Post Processing AmountFormat and DecimalSymbol
            AmountMode = fileDriverAConfiguration.Config.AmountFormat;
            CultureName = fileDriverAConfiguration.Config.DecimalSymbol;
        }

        /// <summary>
        /// Reset the editor layout
        /// </summary>
        public void ResetLayout()
        {
           
            btnHighlight.Text = cancelButtonText;

            // Records the edit panel's height before any editor rows are hidden, so the stored
            // collapsed height is the panel's size at reset time.
            collapsedRowHeight = editPanel.Height;
            
            SetModelLoaded(false);
            
            SetEditorVisible(false);

            // Hides only the controls placed in firstEditorRow of editorLayout; controls in other
            // rows keep their visibility.
            foreach (Control c in editPanel.Controls)
            {
                if (editorLayout.GetRow(c) == firstEditorRow)
                    c.Visible = false;
            }

           
            // Collapses the fifth row of editorLayout to zero height. The layout needs at least
            // five row styles, or this index throws.
            editorLayout.RowStyles[4].Height = 0f;
        }

        /// <summary>
        /// The DataPropertyName ties the column to a property of the bound items. Because automatic
        /// columns are turned off, this name is the only link between the data and the column.
        /// </summary>
        private DataGridViewTextBoxColumn CreateTextColumn(string colName, string colHeadName, string colDPName)
        {
             DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn
            {
                Name = colName,
                HeaderText = colHeadName,
                DataPropertyName = colDPName
            };
             return col;
        }

        /// <summary>
        /// A null stream, which GetManifestResourceStream returns for a missing resource, leaves
        /// the column without an image and at width 16.
        /// </summary>
        public DataGridViewImageColumn CreateImageColumn(Stream imgStream, string colName, string colHeadName, string tt)
        {
            DataGridViewImageColumn imgCol = new DataGridViewImageColumn();
            imgCol.Width = 16;
            if (imgStream != null)
            {
                Image img = Image.FromStream(imgStream);
                imgCol.Image = img;
                // The minimum width is the image width plus 2 pixels, one per side: a 16-pixel
                // image gives 18.
                imgCol.MinimumWidth = img.Width + (1 * 2); ;
            }
            imgCol.Name = colName;
            imgCol.HeaderText = colHeadName;
            imgCol.ToolTipText = tt;
            imgCol.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            return imgCol;
        }

        /// <summary>
        /// Parses every file ending in .dbmodel directly inside the model folder; subfolders are
        /// not searched. A missing folder gives an empty list. A file whose parsing throws is left
        /// out while the others still load.
        /// </summary>
        public List<Model> LoadModelList(bool isInitial)
        {
            List<Model> models = new List<Model>();
            if (Directory.Exists(driverFileConfig.DirPathDbModels))
            {
                string[] strFiles = Directory.GetFiles(driverFileConfig.DirPathDbModels, "*.dbmodel");
                foreach (string str in strFiles)
                {
                    try
                    {
                        DataManager manager = new DataManager();
                        Model memodel = manager.GetDatafromModel(str);
                        // Stores the path returned by GetFiles, which includes the folder, so the
                        // model's file can be located again later.
                        memodel.ModelFileName = str;
                        models.Add(memodel);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return models;
        }

           /// <summary>
        /// This method creates the Image Columns and Text Columns of the list grid.
        /// </summary>
        private void AddGridColumns()
        {
            // Adds the edit and delete image columns first, from resources embedded in this
            // assembly, then three text columns. It reads editColumnName and deleteColumnName, so
            // InitializeForm must set those before calling it.
            Assembly asm = Assembly.GetExecutingAssembly();
            Stream logoMemoryStream = asm.GetManifestResourceStream(StringTable.bae(-1049031914));
            listView.Columns.Add(
                this.CreateImageColumn(logoMemoryStream, editColumnName, string.Empty, StringTable.bae(-1049031869)));

            logoMemoryStream =
                asm.GetManifestResourceStream(StringTable.bae(-1049031776));
            listView.Columns.Add(
                 this.CreateImageColumn(logoMemoryStream, deleteColumnName, string.Empty, StringTable.bae(-1049031777)));


            listView.Columns.Add(this.CreateTextColumn(StringTable.bae(-1049031682), customText01.Name, StringTable.bae(-1049031730)));
            listView.Columns.Add(this.CreateTextColumn(StringTable.bae(-1049031728), customText02.Name, StringTable.bae(-1049001941)));
            listView.Columns.Add(this.CreateTextColumn(StringTable.bae(-1049032672), customText03.Name, StringTable.bae(-1049032653)));
            // With automatic columns off, a later DataSource binds rows to these five columns
            // only, instead of adding a column for every property.
            listView.AutoGenerateColumns = false;
        }

   
        /// <summary>
        /// Clear the list grid.
        /// </summary>
        private void ClearGrid()
        {
            // Unbinding removes the rows. The columns added by AddGridColumns stay because they
            // were created by hand.
            listView.DataSource = null;
            listView.Refresh();
        }


        /// <summary>
        /// Initialize the form Controls and data member.
        /// </summary>
        public void InitializeForm(string cultureName)
        {
            // Designer controls must exist first, because the custom strings, language map and
            // culture steps all refer to them.
            InitializeComponent();
            InitializeCustomStrings();
            BuildLanguageMap();
            // ApplyCulture reads the map that BuildLanguageMap has just built, so these two calls
            // keep this order.
            ApplyCulture(cultureName);

            appConfig = new Config();
            // The bootstrap map is initialized and loaded before the window title is translated
            // through MessageTextMap below.
            MessageTextMap bootStrapper = new MessageTextMap(null);
            bootStrapper.Initialize();
            bootStrapper.OnLoad();
               
            this.DoubleBuffered = true;

            ResetLayout();
            this.Text = MessageTextMap.Translate(ResourceKey.ApplicationTitle);
            // Replaces every "Tags." in the translated title with the product short name from
            // appConfig, which is created above for this reason.
            this.Text = this.Text.Replace("Tags.", appConfig.ProductShortName);
            deleteColumnName = StringTable.bae(-1049032699);
            editColumnName = StringTable.bae(-1049032682);

            // Double buffering on these grids, layouts and buttons works with the composited
            // window style in CreateParams to reduce flicker while the layout changes.
            Global.SetDoubleBuffered(this.customGridView);  
            Global.SetDoubleBuffered(this.editorLayout);
            Global.SetDoubleBuffered(this.mainTabs);
            Global.SetDoubleBuffered(this.gridPanelLayout);
            Global.SetDoubleBuffered(this.historyLayout);
            Global.SetDoubleBuffered(this.detailLayout);
            Global.SetDoubleBuffered(this.gridLayout);
            Global.SetDoubleBuffered(this.generalLayout);
            Global.SetDoubleBuffered(this.listView);
            Global.SetDoubleBuffered(this.editPanel);
            Global.SetDoubleBuffered(this.editorPanel);
            Global.SetDoubleBuffered(this.btnHighlight);
            Global.SetDoubleBuffered(this.btnClearHighlight);
            
            // The combo boxes copy each text object's Name when they are filled, so they show the
            // text as it stands after ApplyCulture.
            this.InitializeComboBoxes();

            
            // Creates sixteen candidate slots; every element starts as null.
            lineBuffers = new CandidateData[16];

            this.SetGridRowCount(1);

            
            this.LoadInstalledPrinters();

            // The loaded configuration is used right away for the operation mode and the thread
            // culture. The mode is applied only when both the wrapper and its Config are present.
            driverFileConfig = LoadDriverConfiguration(isLoading);
            if (driverFileConfig != null && driverFileConfig.Config != null)
            {
                ApplyOperationMode(driverFileConfig.Config.OperationMode);
            }

            this.ReadCommandLineArgs();

            Global.SetThreadCulture(this.driverFileConfig.Config.GetEsdCulture());
            
            this.detailTextBox1.GotFocus += new EventHandler(OnEnableTextChecked);

            // Validates the name and email boxes on every text change, so an error icon appears
            // while typing rather than only on save.
            detailTextBox1.TextChanged += new EventHandler(OnNameChanged);
            detailTextBox2.TextChanged += new EventHandler(OnEmailChanged);

            errorProvider = new ErrorProvider();
            // Needs editColumnName and deleteColumnName, which are set above.
            AddGridColumns();
            // Takes the general and list tabs off the tab control at start. gridTab is added or
            // removed later by UpdateSignControls.
            mainTabs.TabPages.Remove(generalTab);
            mainTabs.TabPages.Remove(listTab);

            // Turns on file watching and subscribes ReloadConfiguration, so a later change to the
            // driver configuration file replaces driverFileConfig and resets the thread culture.
            driverFileConfig.MonitorConfigurationChanges(true);
            driverFileConfig.ConfigChangedEvent += new DriverAFileConfiguration.ConfigurationChangedDelegate(ReloadConfiguration);

            masterManager = new ManageVFDMaster();
            // When the count of active entries is zero, the advanced view is switched on.
            int activeVFDCount = masterManager.CountActivedVFD(out int countError);
            if (activeVFDCount == 0)
            {
                ShowAdvanced = true;
            }
            // Runs after the tab pages are set up, because it may add or remove gridTab.
            UpdateSignControls();
            PopulateComPorts();
            PopulateSerialDataBits();
            PopulatePrinters();
        }

        /// <summary>
        /// Fills the printer combo box with the installed printers that are not restricted.
        /// </summary>
        private void PopulatePrinters()
        {
            // Clearing first prevents duplicates on repeated calls. Installed printers are read
            // from the system at call time, and any name Global.IsRestrictedPrinter flags is left
            // out.
            optionsBaseComboBox.Items.Clear();
            for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
            {
                string printerName = PrinterSettings.InstalledPrinters[i];
                if (!Global.IsRestrictedPrinter(printerName))
                {
                    optionsBaseComboBox.Items.Add(printerName);
                }
            }
        }

        /// <summary>
        /// Fills the parity, stop bits and data bits combo boxes.
        /// </summary>
        private void PopulateSerialDataBits()
        {
            try
            {
                // Parity and stop bits are bound straight to their enum values, so each combo
                // lists every member of its enum.
                optionsComboBox4.DataSource = Enum.GetValues(typeof(Parity));
                optionsComboBox3.DataSource = Enum.GetValues(typeof(StopBits));
                Dictionary<string, string> dataBits = Global.GetSerialPortDataBits();
                // The data bits combo is bound only when the dictionary has entries, and then
                // starts on the first entry. An exception anywhere in this block is logged with
                // its message, and combos not yet reached stay as they were.
                if (dataBits != null && dataBits.Count > 0)
                {
                    optionsComboBox1.DataSource = new BindingSource(dataBits, null);
                    optionsComboBox1.DisplayMember = "Value";
                    optionsComboBox1.ValueMember = "Key";
                    optionsComboBox1.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(StringTable.bae(-1048973068) + ex.Message);
            }
        }

        /// <summary>
        /// Fills the COM port combo box.
        /// </summary>
        private void PopulateComPorts()
        {
            try
            {
                // With no COM ports found, optionsComboBox2 stays unbound with nothing selected.
                // Otherwise it shows each port's value text and starts on the first port.
                Dictionary<string, string> comPorts = Global.GetCOMPorts();
                if (comPorts != null && comPorts.Count > 0)
                {
                    optionsComboBox2.DataSource = new BindingSource(comPorts, null);
                    optionsComboBox2.DisplayMember = "Value";
                    optionsComboBox2.ValueMember = "Key";
                    optionsComboBox2.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(StringTable.bae(-1049032582) + ex.Message);
            }
        }

        /// <summary>
        /// Maps the controls and texts of the form to their language keys.
        /// </summary>
        private void BuildLanguageMap()
        {
            // Keys are the controls and text objects themselves, and values are language keys.
            // Dictionary.Add throws on a duplicate or null key, so each object may appear only
            // once and must already exist.
            GuiLabels = new Dictionary<object, string>();
            GuiLabels.Add(this, StringTable.bae(-1049032628));
            GuiLabels.Add(btnNewModel, StringTable.bae(-1049032623));
            GuiLabels.Add(btnSaveModel, StringTable.bae(-1049032540));
            GuiLabels.Add(btnCloseModel, StringTable.bae(-1049032566));
            GuiLabels.Add(btnRunCheck, StringTable.bae(-1049032559));
            GuiLabels.Add(btnOpenModel, StringTable.bae(-1049032455));
            GuiLabels.Add(btnDeleteRule, StringTable.bae(-1049032500));
            GuiLabels.Add(btnAddRule, StringTable.bae(-1049032496));
            GuiLabels.Add(btnClearHighlight, StringTable.bae(-1049032409));
            GuiLabels.Add(footerLabel9, StringTable.bae(-1049032439));
            GuiLabels.Add(footerLabel5, StringTable.bae(-1049032421));
            GuiLabels.Add(footerLabel7, StringTable.bae(-1049032349));
            GuiLabels.Add(footerLabel8, StringTable.bae(-1049032376));
            GuiLabels.Add(gridPanelLabel, StringTable.bae(-1049032367));
            GuiLabels.Add(gridTab, StringTable.bae(-1049032281));
            GuiLabels.Add(footerLabel3, StringTable.bae(-1049032305));
            GuiLabels.Add(footerLabel4, StringTable.bae(-1049032215));
            GuiLabels.Add(detailTab, StringTable.bae(-1049032193));
            GuiLabels.Add(footerLabel1, StringTable.bae(-1049032249));
            GuiLabels.Add(detailLabel12, StringTable.bae(-1049031122));
            GuiLabels.Add(detailLabel13, StringTable.bae(-1049031157));
            GuiLabels.Add(footerBaseLabel2, StringTable.bae(-1049031152));
            GuiLabels.Add(detailLabel6, StringTable.bae(-1049031047));
            GuiLabels.Add(detailLabel8, StringTable.bae(-1049031104));
            GuiLabels.Add(detailLabel7, StringTable.bae(-1049031086));
            GuiLabels.Add(detailLabel9, StringTable.bae(-1049031004));
            GuiLabels.Add(detailLabel10, StringTable.bae(-1049031031));
            GuiLabels.Add(footerBaseLabel1, StringTable.bae(-1049031013));
            // These five labels reuse the language keys given to detailLabel6, detailLabel9,
            // detailLabel8, detailLabel7 and detailLabel10, so each pair shows the same text.
            GuiLabels.Add(detailLabel1, StringTable.bae(-1049031047));
            GuiLabels.Add(detailLabel2, StringTable.bae(-1049031004));
            GuiLabels.Add(detailLabel4, StringTable.bae(-1049031104));
            GuiLabels.Add(detailLabel5, StringTable.bae(-1049031086));
            GuiLabels.Add(detailLabel3, StringTable.bae(-1049031031));
            GuiLabels.Add(historyTab, StringTable.bae(-1049030940));
            GuiLabels.Add(historyLabel, StringTable.bae(-1049030968));
            GuiLabels.Add(footerLabel2, StringTable.bae(-1049030946));
            GuiLabels.Add(customText01, StringTable.bae(-1049030876));
            GuiLabels.Add(customText02, StringTable.bae(-1049030901));
            GuiLabels.Add(customText03, StringTable.bae(-1049030882));
            GuiLabels.Add(customText04, StringTable.bae(-1049030811));
            GuiLabels.Add(customText14, StringTable.bae(-1049030833));
            GuiLabels.Add(customText15, StringTable.bae(-1049030827));
            GuiLabels.Add(customText16, StringTable.bae(-1049030725));
            GuiLabels.Add(customText17, StringTable.bae(-1049030783));
            GuiLabels.Add(customText19, StringTable.bae(-1049030764));
            GuiLabels.Add(customText20, StringTable.bae(-1049030658));
            GuiLabels.Add(customText21, StringTable.bae(-1049030718));
            GuiLabels.Add(customText22, StringTable.bae(-1049030698));
            GuiLabels.Add(customText23, StringTable.bae(-1049031632));
            GuiLabels.Add(currencyNotFoundMessage, StringTable.bae(-1049031654));
            GuiLabels.Add(customText24, StringTable.bae(-1049031582));
            GuiLabels.Add(customText25, StringTable.bae(-1049031604));
            GuiLabels.Add(customText26, StringTable.bae(-1049031594));
            GuiLabels.Add(customText27, StringTable.bae(-1049031494));
            GuiLabels.Add(customText28, StringTable.bae(-1049031538));
            GuiLabels.Add(customText29, StringTable.bae(-1049031533));
            GuiLabels.Add(customText30, StringTable.bae(-1049031452));
            GuiLabels.Add(customText31, StringTable.bae(-1049031474));
            GuiLabels.Add(customText32, StringTable.bae(-1049031381));
            GuiLabels.Add(customText33, StringTable.bae(-1049031362));
            GuiLabels.Add(customText34, StringTable.bae(-1049031417));
            GuiLabels.Add(customText35, StringTable.bae(-1049031313));
            GuiLabels.Add(customText36, StringTable.bae(-1049031308));
            GuiLabels.Add(customText37, StringTable.bae(-1049031331));
            GuiLabels.Add(customText38, StringTable.bae(-1049031239));
            GuiLabels.Add(customText39, StringTable.bae(-1049031283));
            GuiLabels.Add(customText40, StringTable.bae(-1049031280));
            GuiLabels.Add(customText41, StringTable.bae(-1049031196));
            GuiLabels.Add(customText42, StringTable.bae(-1049031220));
            GuiLabels.Add(customText43, StringTable.bae(-1049031211));
            GuiLabels.Add(customText44, StringTable.bae(-1049005510));
            GuiLabels.Add(customText45, StringTable.bae(-1049005564));
            GuiLabels.Add(customText46, StringTable.bae(-1049005459));
            GuiLabels.Add(customText47, StringTable.bae(-1049005455));
            GuiLabels.Add(customText48, StringTable.bae(-1049005479));
            GuiLabels.Add(customText49, StringTable.bae(-1049005405));
            GuiLabels.Add(cellNameText, StringTable.bae(-1049005427));
            GuiLabels.Add(customText51, StringTable.bae(-1049005421));
            GuiLabels.Add(customText52, StringTable.bae(-1049005317));
            GuiLabels.Add(customText53, StringTable.bae(-1049005369));
            GuiLabels.Add(customText54, StringTable.bae(-1049005277));
            GuiLabels.Add(customText55, StringTable.bae(-1049005311));
            GuiLabels.Add(customText56, StringTable.bae(-1049005201));
            GuiLabels.Add(customText57, StringTable.bae(-1049005240));
            GuiLabels.Add(customText58, StringTable.bae(-1049005227));
            GuiLabels.Add(customText59, StringTable.bae(-1049005145));
            GuiLabels.Add(customText60, StringTable.bae(-1049005175));
            GuiLabels.Add(customText61, StringTable.bae(-1049005155));
            GuiLabels.Add(customText62, StringTable.bae(-1049005074));
            GuiLabels.Add(customText63, StringTable.bae(-1049005067));
            GuiLabels.Add(customText64, StringTable.bae(-1049005095));
            GuiLabels.Add(customText65, StringTable.bae(-1049006038));
            GuiLabels.Add(customText66, StringTable.bae(-1049006031));
        }

        /// <summary>
        /// Applies the given culture to the mapped controls and texts.
        /// </summary>
        private void ApplyCulture(string cultureName)
        {
            // Hands the map and the culture name to Global.LoadCulture. GuiLabels must already be
            // built by BuildLanguageMap.
            Global.LoadCulture(GuiLabels, cultureName);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // WS_EX_COMPOSITED makes Windows paint the window and all its child controls
                // bottom-to-top with double buffering, which cuts flicker from the nested layouts.
                // The flag is OR-ed in so the base styles are kept.
                CreateParams cp = base.CreateParams;
                cp.ExStyle = cp.ExStyle | 0x02000000; // WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Enables or disables the sign related controls according to the sign request type.
        /// </summary>
        public void UpdateSignControls()
        {
            // Manual and Automatic both set isAutoSign to true, so in either case footerPanel3
            // ends up disabled and gridTab is removed. Any other type leaves it false, which
            // enables footerPanel3 and puts gridTab back if it is absent.
            bool isAutoSign = false;
            if (signRequestType == SignRequestIncomingType.Manual)
            {
                // In manual mode detailPanel3 is shown, while detailPanel1 and footerPanel4 are
                // disabled.
                isAutoSign = true;
                detailPanel3.Visible = isAutoSign;
                detailPanel1.Enabled = !isAutoSign;
                footerPanel4.Enabled = false;
            }
            else if (signRequestType == SignRequestIncomingType.Automatic)
            {
                // In automatic mode the rule scope combo and three numerics are locked. The rule
                // target combo follows the model's invoice sign alignment, but only when a model
                // is in use and neither alignment is None.
                isAutoSign = true;
                detailPanel3.Visible = false;
                detailPanel1.Enabled = true;
                footerPanel4.Enabled = true;
                cboRuleScope.Enabled = !isAutoSign;
                detailNumeric6.Enabled = !isAutoSign;
                detailNumeric5.Enabled = !isAutoSign;
                detailNumeric4.Enabled = !isAutoSign;
                if (modelInUse != null
                    && modelInUse.Model.InvoiceSign.HorizontalAlignement != HorizontalAlignementType.None
                    && modelInUse.Model.InvoiceSign.VerticalAlignement != VerticalAlignementType.None)
                {
                    // Casts the enum values to int to build the same kind of key the combo was
                    // bound with; horizontal 2 and vertical 3 give the key (2, 3).
                    cboRuleTarget.SelectedValue = new AlignmentKey((int)modelInUse.Model.InvoiceSign.HorizontalAlignement, (int)modelInUse.Model.InvoiceSign.VerticalAlignement);
                }
            }
            else
            {
                // Other types re-enable every control the automatic branch locks and hide
                // detailPanel3.
                footerPanel3.Enabled = true;
                cboRuleScope.Enabled = !isAutoSign;
                detailNumeric6.Enabled = !isAutoSign;
                detailNumeric5.Enabled = !isAutoSign;
                detailNumeric4.Enabled = !isAutoSign;
                detailPanel3.Visible = false;
                detailPanel1.Enabled = true;
            }
            // Runs after the branches, so it overrides the value set in the last branch; with
            // isAutoSign false both values are true.
            footerPanel3.Enabled = !isAutoSign;
            if (isAutoSign)
            {
                // The Contains checks keep the tab from being removed or added twice.
                if (mainTabs.TabPages.Contains(gridTab))
                {
                    mainTabs.TabPages.Remove(gridTab);
                }
            }
            else if (!mainTabs.TabPages.Contains(gridTab))
            {
                mainTabs.TabPages.Add(gridTab);
            }
        }

        private void ConfigureErrorIcon(Control control)
        {
            // Places the icon to the right of the control, 2 pixels away, with no blinking.
            // BlinkStyle belongs to the provider, so it applies to every control the provider
            // marks.
            errorProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleRight);
            errorProvider.SetIconPadding(control, 2);
            errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        /// <summary>
        /// Reloads the driver configuration after the configuration file changed.
        /// </summary>
        public void ReloadConfiguration()
        {
            // Reloads the configuration and resets the thread culture. Any exception is logged
            // with its message and not rethrown, so a failed reload from the file watcher does not
            // stop the form.
            try
            {
                VFDLogger.LogInfoMessage(StringTable.bae(-1049006080));
                new DataManager();
                driverFileConfig = LoadDriverConfiguration(isLoading);
                Global.SetThreadCulture(driverFileConfig.Config.GetEsdCulture());
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage(StringTable.bae(-1049005972) + ex.Message);
            }
        }

        public void OnNameChanged(object sender, EventArgs e)
        {
            if (!IsNameValid(false))
            {
                // A non-empty error string shows the provider's icon beside the name box, and the
                // empty string below clears it.
                errorProvider.SetError(detailTextBox1, StringTable.bae(-1049006000));
                return;
            }
            errorProvider.SetError(detailTextBox1, string.Empty);
        }

        public void OnEmailChanged(object sender, EventArgs e)
        {
            if (!IsEmailValid(false))
            {
                errorProvider.SetError(detailTextBox2, StringTable.bae(-1049005891));
                this.ConfigureErrorIcon(detailTextBox2);
                return;
            }
            errorProvider.SetError(detailTextBox2, string.Empty);
        }

        /// <summary>
        /// Empty or whitespace text counts as valid. Otherwise a fixed substring is removed and the
        /// rest must contain a match for the pattern; Regex.Match succeeds on a match anywhere in
        /// the text unless the pattern itself is anchored.
        /// </summary>
        public bool IsNameValid(bool showMessage)
        {
            string text = detailTextBox1.Text;
            bool isValid = true;
            if (!string.IsNullOrWhiteSpace(text))
            {
                text = text.Replace(StringTable.bae(-1048985956), string.Empty);
                Regex regex = new Regex(StringTable.bae(-1049005931));
                if (!regex.Match(text).Success)
                {
                    isValid = false;
                }
            }
            // With showMessage set, an invalid name also opens a modal message box. The change
            // handlers pass false, so typing never opens one.
            if (showMessage && !isValid)
            {
                MessageBox.Show(customText49.Name, MessageTextMap.Translate(ResourceKey.ValidationErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return isValid;
        }

        public bool IsEmailValid(bool showMessage)
        {
            string text = detailTextBox2.Text;
            bool isValid = true;
            // The && short-circuits, so the pattern is built and run only for non-blank text, and
            // a blank email is accepted.
            if (!string.IsNullOrWhiteSpace(text) && !new Regex(StringTable.bae(-1049005822)).Match(text).Success)
            {
                isValid = false;
            }
            if (showMessage && !isValid)
            {
                MessageBox.Show(customText48.Name, MessageTextMap.Translate(ResourceKey.ValidationErrorTitle), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return isValid;
        }
    }
}
