using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using VFD.DBManager;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;

namespace Torvemex.VFDBox.UI
{

    public sealed partial class AddItems : Form
    {

        #region Declaraions

        #region CustomStringDeclarations

        public Dictionary<object, string> ControlResourceKeys;

        private CustomString AddItems_Title;
        private CustomString AddItems_Title1;
        private CustomString AddItems_Title2;
        private CustomString AddItems_Title3;
        private CustomString AddItems_Title4;
        private CustomString AddItems_Title5;
        private CustomString AddItems_Title6;
        private CustomString AddItems_Title7;
        private CustomString AddItems_Title8;
        private CustomString AddItems_Title9;
        private CustomString AddItems_Title10;
        private CustomString AddItems_Title11;
        private CustomString AddItems_Title12;
        private CustomString AddItems_Title13;
        private CustomString AddItems_Title14;
        private CustomString AddItems_Title15;
        private CustomString AddItems_Title16;
        private CustomString AddItems_Title17;
        private CustomString AddItems_Title18;
        private CustomString AddItems_Title19;
        private CustomString AddItems_Title20;
        private CustomString AddItems_Title21;
        private CustomString AddItems_Title22;
        private CustomString AddItems_Title23;
        private CustomString AddItems_Title24;
        private CustomString AddItems_Title25;
        private CustomString AddItems_Title26;

        #endregion

        #region Variables

        private Dictionary<Control, string> BlankValidationDict = new Dictionary<Control, string>();
        private int selectedHsnId;
        private static List<HSNMaster> hsnList = new List<HSNMaster>();
        private VFD.DBManager.Mode mode = VFD.DBManager.Mode.Add;
        private PLUMaster pluItem;
        private string currentUser;
        private bool isFromOffline;
        private string itemFlag;

        #endregion

        #region Constructor

        /// <summary>
        /// OnStart Add Items
        /// </summary>
        public AddItems(string user, string flag, bool isFromOffline, string SC)
        {
            InitializeComponent();
            declarations();
            intializeText();
            intializeText(SC);
            this.isFromOffline = isFromOffline;
            addCurrency();
            RegisterFieldNames();
            currentUser = user;
            itemFlag = flag;
            if (!string.IsNullOrEmpty(flag))
            {
                lblTitle.Text = lblTitle.Text + Torvemex.VFDBox.UI.Strings.bae(-1048989796) + flag + Torvemex.VFDBox.UI.Strings.bae(-1048989801);
            }
        }

        /// <summary>
        /// OnUpdate Add Items
        /// </summary>
        public AddItems(PLUMaster pluMaster, VFD.DBManager.Mode mode, string user, string flag, bool isFromOffline, string SC)
        {
            InitializeComponent();
            declarations();
            intializeText();
            intializeText(SC);
            this.isFromOffline = isFromOffline;
            addCurrency();
            RegisterFieldNames();
            this.mode = mode;
            pluItem = new PLUMaster();
            pluItem = pluMaster;
            lblTitle.Text = AddItems_Title.Name;
            this.Text = AddItems_Title.Name;
            btnAddNew.Hide();
            int btnsize = btnAddNew.Size.Width / 2;
            Point loc = new Point(btnAdd.Location.X + btnsize, btnAdd.Location.Y);
            Point loc2 = new Point(btnCancel.Location.X - btnsize, btnCancel.Location.Y);
            btnAdd.Location = loc;
            btnCancel.Location = loc2;
            if (pluItem.HSNCode != Torvemex.VFDBox.UI.Strings.bae(-1048989713) && !string.IsNullOrEmpty(pluItem.HSNCode))
            {
                txtHSN.Text = pluItem.HSNCode + Torvemex.VFDBox.UI.Strings.bae(-1048989711) + pluItem.HSNName + Torvemex.VFDBox.UI.Strings.bae(-1048989751) + pluItem.TaxName + Torvemex.VFDBox.UI.Strings.bae(-1048989751) + pluItem.TaxRate + Torvemex.VFDBox.UI.Strings.bae(-1048989757);
                lblINFO.Text = pluItem.TaxRate.ToString() + Torvemex.VFDBox.UI.Strings.bae(-1048989757);
            }
            txtSKU.Text = pluItem.ItemCode;
            txtItemName.Text = pluItem.ItemName;
            txtPrice.Text = pluItem.UnitPrice.ToString();
            txtUOM.Text = pluItem.UnitOfMeasurement.ToString();
            if (cbCurr.FindStringExact(pluItem.Currency) > 0)
            {
                cbCurr.SelectedIndex = cbCurr.FindStringExact(pluItem.Currency);
            }
            else
            {
                cbCurr.SelectedIndex = 0;
            }
            selectedHsnId = (int)pluItem.HSNId;
            currentUser = user;
            itemFlag = flag;
            lblTitle.Text = lblTitle.Text + Torvemex.VFDBox.UI.Strings.bae(-1048989796) + flag + Torvemex.VFDBox.UI.Strings.bae(-1048989801);
            if (pluItem.IsEnabled == 1)
            {
                chkEnable.Checked = true;
            }
            else
            {
                chkEnable.Checked = false;
            }
            listHSN.Hide();
        }

        #endregion

        #region Methods

        #region GetCultureText

        private void declarations()
        {
            AddItems_Title = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048989733));
            AddItems_Title1 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990673));
            AddItems_Title2 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990708));
            AddItems_Title3 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990622));
            AddItems_Title4 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990651));
            AddItems_Title5 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990547));
            AddItems_Title6 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990577));
            AddItems_Title7 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990563));
            AddItems_Title8 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990491));
            AddItems_Title9 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990418));
            AddItems_Title10 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048986425));
            AddItems_Title11 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048986334));
            AddItems_Title12 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990462));
            AddItems_Title13 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990343));
            AddItems_Title14 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990394));
            AddItems_Title15 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990377));
            AddItems_Title16 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990297));
            AddItems_Title17 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990281));
            AddItems_Title18 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990330));
            AddItems_Title19 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990240));
            AddItems_Title20 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048990250));
            AddItems_Title21 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048997323));
            AddItems_Title22 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048997254));
            AddItems_Title23 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048997287));
            AddItems_Title24 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048997248));
            AddItems_Title25 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048997138));
            AddItems_Title26 = new CustomString(Torvemex.VFDBox.UI.Strings.bae(-1048997087));
        }

        #endregion


        #region ApplyCultureText

        /// <summary>
        /// Apply Culture Text
        /// </summary>
        private void intializeText()
        {
            ControlResourceKeys = new Dictionary<object, string>();
            ControlResourceKeys.Add((object)this, Torvemex.VFDBox.UI.Strings.bae(-1048997114));
            ControlResourceKeys.Add((object)btnAdd, Torvemex.VFDBox.UI.Strings.bae(-1048997013));
            ControlResourceKeys.Add((object)btnAddNew, Torvemex.VFDBox.UI.Strings.bae(-1048997005));
            ControlResourceKeys.Add((object)btnCancel, Torvemex.VFDBox.UI.Strings.bae(-1048997031));
            ControlResourceKeys.Add((object)lblCurrency, Torvemex.VFDBox.UI.Strings.bae(-1048996947));
            ControlResourceKeys.Add((object)lblHSN, Torvemex.VFDBox.UI.Strings.bae(-1048996929));
            ControlResourceKeys.Add((object)lblHint, Torvemex.VFDBox.UI.Strings.bae(-1048996978));
            ControlResourceKeys.Add((object)lblTitle, Torvemex.VFDBox.UI.Strings.bae(-1048996972));
            ControlResourceKeys.Add((object)lblEnable, Torvemex.VFDBox.UI.Strings.bae(-1048996890));
            ControlResourceKeys.Add((object)lblSKU, Torvemex.VFDBox.UI.Strings.bae(-1048996914));
            ControlResourceKeys.Add((object)lblItemName, Torvemex.VFDBox.UI.Strings.bae(-1048996905));
            ControlResourceKeys.Add((object)lblPrice, Torvemex.VFDBox.UI.Strings.bae(-1048997828));
            ControlResourceKeys.Add((object)lblUOM, Torvemex.VFDBox.UI.Strings.bae(-1048997884));
            ControlResourceKeys.Add((object)AddItems_Title, Torvemex.VFDBox.UI.Strings.bae(-1048997865));
            ControlResourceKeys.Add((object)AddItems_Title1, Torvemex.VFDBox.UI.Strings.bae(-1048997766));
            ControlResourceKeys.Add((object)AddItems_Title2, Torvemex.VFDBox.UI.Strings.bae(-1048997824));
            ControlResourceKeys.Add((object)AddItems_Title3, Torvemex.VFDBox.UI.Strings.bae(-1048997715));
            ControlResourceKeys.Add((object)AddItems_Title4, Torvemex.VFDBox.UI.Strings.bae(-1048997749));
            ControlResourceKeys.Add((object)AddItems_Title5, Torvemex.VFDBox.UI.Strings.bae(-1048997737));
            ControlResourceKeys.Add((object)AddItems_Title6, Torvemex.VFDBox.UI.Strings.bae(-1048997646));
            ControlResourceKeys.Add((object)AddItems_Title7, Torvemex.VFDBox.UI.Strings.bae(-1048997690));
            ControlResourceKeys.Add((object)AddItems_Title8, Torvemex.VFDBox.UI.Strings.bae(-1048997585));
            ControlResourceKeys.Add((object)AddItems_Title9, Torvemex.VFDBox.UI.Strings.bae(-1048997580));
            ControlResourceKeys.Add((object)AddItems_Title10, Torvemex.VFDBox.UI.Strings.bae(-1048997603));
            ControlResourceKeys.Add((object)AddItems_Title11, Torvemex.VFDBox.UI.Strings.bae(-1048997522));
            ControlResourceKeys.Add((object)AddItems_Title12, Torvemex.VFDBox.UI.Strings.bae(-1048997517));
            ControlResourceKeys.Add((object)AddItems_Title13, Torvemex.VFDBox.UI.Strings.bae(-1048997542));
            ControlResourceKeys.Add((object)AddItems_Title14, Torvemex.VFDBox.UI.Strings.bae(-1048997467));
            ControlResourceKeys.Add((object)AddItems_Title15, Torvemex.VFDBox.UI.Strings.bae(-1048997496));
            ControlResourceKeys.Add((object)AddItems_Title16, Torvemex.VFDBox.UI.Strings.bae(-1048997474));
            ControlResourceKeys.Add((object)AddItems_Title17, Torvemex.VFDBox.UI.Strings.bae(-1048997404));
            ControlResourceKeys.Add((object)AddItems_Title18, Torvemex.VFDBox.UI.Strings.bae(-1048997427));
            ControlResourceKeys.Add((object)AddItems_Title19, Torvemex.VFDBox.UI.Strings.bae(-1048996307));
            ControlResourceKeys.Add((object)AddItems_Title20, Torvemex.VFDBox.UI.Strings.bae(-1048996298));
            ControlResourceKeys.Add((object)AddItems_Title21, Torvemex.VFDBox.UI.Strings.bae(-1048996333));
            ControlResourceKeys.Add((object)AddItems_Title22, Torvemex.VFDBox.UI.Strings.bae(-1048996228));
            ControlResourceKeys.Add((object)AddItems_Title23, Torvemex.VFDBox.UI.Strings.bae(-1048996263));
            ControlResourceKeys.Add((object)AddItems_Title24, Torvemex.VFDBox.UI.Strings.bae(-1048996187));
            ControlResourceKeys.Add((object)AddItems_Title25, Torvemex.VFDBox.UI.Strings.bae(-1048996223));
            ControlResourceKeys.Add((object)AddItems_Title26, Torvemex.VFDBox.UI.Strings.bae(-1048996117));
        }

        private void intializeText(string user)
        {
            Global.LoadCulture(ControlResourceKeys, user);
        }

        #endregion

        #region iCloseClick

        private void iClose_Click(object sender, EventArgs e)
        {
            if (SaveItem())
            {
                if (mode == VFD.DBManager.Mode.Add)
                {
                    MessageBox.Show(AddItems_Title4.Name, AddItems_Title6.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Close();
                }
                else if (mode == VFD.DBManager.Mode.Edit)
                {
                    MessageBox.Show(AddItems_Title5.Name, AddItems_Title6.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Comobox

        /// <summary>
        /// Add Currency ComboBox
        /// </summary>
        private void addCurrency()
        {
            cbCurr.Items.Add(new ListItem(AddItems_Title1.Name, AddItems_Title1.Name));
            DriverAFileConfiguration DriverAFileConfiguration = new DriverAFileConfiguration();
            DriverAFileConfiguration = Global.ReadConfigSettings();
            if ((DriverAFileConfiguration.Config.CurrencyList != null) &&
                (DriverAFileConfiguration.Config.CurrencyList.Count > 0))
            {
                foreach (CurrDetails item in DriverAFileConfiguration.Config.CurrencyList)
                {
                    cbCurr.Items.Add(new ListItem(item.Name, item.Name));
                }
            }

            cbCurr.SelectedIndex = 0;
        }

        #endregion

        #region btnCreateClick

        /// <summary>
        /// Add data in Database when click add
        /// </summary>
        public bool SaveItem()
        {
            bool isDone = false;
            PLUMaster pluMaster = new PLUMaster();
            if (ValidateInputs())
            {
                if (mode == VFD.DBManager.Mode.Edit)
                {
                    pluMaster.Id = pluItem.Id;
                }

                if (selectedHsnId > 0)
                {
                    pluMaster.HSNId = selectedHsnId;

                    pluMaster.ItemCode = txtSKU.Text.Trim();
                    if (ManagePLUMaster.CheckDuplicateItemCode(pluMaster.ItemCode,
                        (int)mode, (int)pluMaster.Id, currentUser))
                    {
                        pluMaster.ItemName = txtItemName.Text.Trim();
                        pluMaster.UnitOfMeasurement = txtUOM.Text.Trim();
                        if (chkEnable.Checked)
                        {
                            pluMaster.IsEnabled = 1;
                        }
                        else
                        {
                            pluMaster.IsEnabled = 0;
                        }

                        pluMaster.Currency = cbCurr.SelectedItem.ToString();
                        decimal unitPrice;
                        if (!decimal.TryParse(txtPrice.Text.Trim(), out unitPrice) || unitPrice < 0)
                        {
                            MessageBox.Show(AddItems_Title2.Name, AddItems_Title3.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            txtPrice.Clear();
                            txtPrice.Focus();
                            return false;
                        }
                        else
                        {
                            pluMaster.UnitPrice = unitPrice;
                        }

                        if (mode == VFD.DBManager.Mode.Add)
                        {
                            if (ManagePLUMaster.InsertItem(pluMaster, currentUser))
                            {
                                isDone = true;
                            }
                        }
                        else if (mode == VFD.DBManager.Mode.Edit)
                        {
                            if (ManagePLUMaster.UpdateItem(pluMaster, currentUser))
                            {
                                isDone = true;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(AddItems_Title7.Name + pluMaster.ItemCode + AddItems_Title8.Name,
                            AddItems_Title9.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        txtSKU.Clear();
                        txtSKU.Focus();
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show(Torvemex.VFDBox.UI.Strings.bae(-1048996107),
                        Torvemex.VFDBox.UI.Strings.bae(-1048996094), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            else
            {
                isDone = false;
            }

            return isDone;
        }

        #endregion

        #region Validation

        #region Blank Validation

        /// <summary>
        /// FillBlankValidationDict
        /// </summary>
        public void RegisterFieldNames()
        {
            BlankValidationDict.Add((Control)txtHSN, AddItems_Title14.Name);
            BlankValidationDict.Add((Control)txtSKU, AddItems_Title15.Name);
            BlankValidationDict.Add((Control)txtItemName, AddItems_Title16.Name);
            BlankValidationDict.Add((Control)txtPrice, AddItems_Title17.Name);
            BlankValidationDict.Add((Control)txtUOM, AddItems_Title18.Name);
        }

        /// <summary>
        /// GetValidationAlert
        /// </summary>
        public string GetFieldName(Control ctrl)
        {
            string alert = string.Empty;
            if (BlankValidationDict.ContainsKey(ctrl))
            {
                alert = BlankValidationDict[ctrl];
            }

            return alert;
        }

        /// <summary>
        /// BlankValidation
        /// </summary>
        public bool ValidateField(Control ctrl)
        {
            bool valid = false;
            string alert = GetFieldName(ctrl);
            if (string.IsNullOrWhiteSpace(ctrl.Text))
            {
                MessageBox.Show(alert + AddItems_Title10.Name, AddItems_Title11.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return valid;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// IfAllMendatoryFilled
        /// </summary>
        public bool ValidateInputs()
        {
            bool valid = true;
            if (!ValidateField(txtHSN))
            {
                txtHSN.Focus();
                return false;
            }

            if (!ValidateField(txtSKU))
            {
                txtSKU.Focus();
                return false;
            }

            if (!ValidateField(txtItemName))
            {
                txtItemName.Focus();
                return false;
            }

            if (!ValidateField(txtPrice))
            {
                txtPrice.Focus();
                return false;
            }

            if (!ValidateField(txtUOM))
            {
                txtUOM.Focus();
                return false;
            }

            if (cbCurr.SelectedIndex < 1)
            {
                MessageBox.Show(AddItems_Title12.Name, AddItems_Title13.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            return valid;
        }

        #endregion

        #region Price Validation

        /// <summary>
        /// Price Validation
        /// </summary>
        private void iPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) && e.KeyChar != '.';
            var hasDecimalSeparator = Regex.IsMatch(txtPrice.Text, Torvemex.VFDBox.UI.Strings.bae(-1048996076));

            if (hasDecimalSeparator && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        #endregion

        #region Clear

        /// <summary>
        /// Save Item and Clear Data
        /// </summary>
        private void iAdd_Click(object sender, EventArgs e)
        {
            if (SaveItem())
            {
                ClearInputs();
                txtHSN.Focus();
            }
        }

        /// <summary>
        /// Clear Data
        /// </summary>
        public void ClearInputs()
        {
            txtHSN.Clear();
            txtSKU.Clear();
            txtItemName.Clear();
            txtPrice.Clear();
            txtUOM.Clear();
            lblINFO.Text = string.Empty;
            cbCurr.SelectedIndex = 0;
            selectedHsnId = 0;
        }

        #endregion

        #region HSNMaster

        /// <summary>
        /// Get HSN List from Database and Binded to ListBox
        /// </summary>
        private void BindHSN(string text)
        {
            if (!string.IsNullOrEmpty(txtHSN.Text.Trim()))
            {
                listHSN.DataSource = null;
                listHSN.Items.Clear();
                hsnList = ManageHSNMaster.HSNPattrenWise(text);
                listHSN.DataSource = new BindingSource(hsnList, null);
                listHSN.DisplayMember = Torvemex.VFDBox.UI.Strings.bae(-1048995997);
                listHSN.ValueMember = Torvemex.VFDBox.UI.Strings.bae(-1048995979);
            }
        }

        private void iHSN_TextChanged(object sender, EventArgs e)
        {
            if (txtHSN.Text.Length > 2)
            {
                BindHSN(txtHSN.Text.Trim());
                listHSN.Show();
            }

            if (txtHSN.Text.Length < 2)
            {
                listHSN.Hide();
            }
        }

        #endregion

        #region ItemListSelectItem

        /// <summary>
        /// Hide ListBox on BackGround Actions
        /// </summary>
        private void AddItems_Click(object sender, EventArgs e)
        {
            listHSN.Hide();
        }

        private void iHSN_KeyDown(object sender, KeyEventArgs e)
        {
            if (listHSN.Visible && e.KeyData == Keys.Down && listHSN.Items.Count > 0)
            {
                listHSN.Focus();
                listHSN.SelectedIndex = 0;
            }
        }

        private void listHSN_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                FormListSelectedItemClick();
            }

            if (e.KeyChar == (char)Keys.Escape)
            {
                listHSN.Hide();
                txtHSN.Focus();
            }
        }

        private void FormListSelectedItemClick()
        {
            HSNMaster sendValues = new HSNMaster();
            sendValues = (HSNMaster)listHSN.SelectedItem;
            if (sendValues == null)
            {
                return;
            }
            txtHSN.Text = sendValues.HSNCodeName;
            selectedHsnId = (int)sendValues.Id;
            lblINFO.Text = sendValues.Taxrate.ToString() + Torvemex.VFDBox.UI.Strings.bae(-1048989757);
            listHSN.Hide();
        }

        private void pnlDetails_Click(object sender, EventArgs e)
        {
            listHSN.Hide();
        }

        private void listHSN_MouseClick(object sender, MouseEventArgs e)
        {
            FormListSelectedItemClick();
        }

        #endregion

        #region White Space Validation

        /// <summary>
        /// White Space Not Allowed in SKU
        /// </summary>
        private void iSKU_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = char.IsWhiteSpace(e.KeyChar);
        }


        private void listHSN_MouseMove(object sender, MouseEventArgs e)
        {
            int index = listHSN.IndexFromPoint(e.Location);

            if ((index >= 0) && (index < listHSN.Items.Count))
            {
                HSNMaster HSN = new HSNMaster();
                HSN = (HSNMaster)listHSN.Items[index];
                string toolTip = GetToolTip(HSN.HSNCodeName);
                if (toolTipForm.GetToolTip(listHSN) != toolTip)
                {
                    toolTipForm.SetToolTip(listHSN, toolTip);
                }
            }
            else
            {
                toolTipForm.Hide(listHSN);
            }
        }

        private string GetToolTip(string txt)
        {
            return string.Join(Environment.NewLine,
                txt.Split(new char[0]).Select((s, i) => Tuple.Create(s, i))
                    .GroupBy(si => si.Item2 / 10).Select(g => string.Join(Torvemex.VFDBox.UI.Strings.bae(-1048985956), g.Select(si => si.Item1))));
        }

        #endregion

        #region MaxLength

        private void txtSKU_Leave(object sender, EventArgs e)
        {
            if (txtSKU.Text.Length > 20)
            {
                MessageBox.Show(AddItems_Title19.Name, AddItems_Title20.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtSKU.Text = string.Empty;
                txtSKU.Focus();
            }
        }

        private void txtItemName_Leave(object sender, EventArgs e)
        {
            if (txtItemName.Text.Length > 255)
            {
                MessageBox.Show(AddItems_Title21.Name, AddItems_Title22.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtItemName.Text = string.Empty;
                txtItemName.Focus();
            }
        }

        private void txtPrice_Leave(object sender, EventArgs e)
        {
            if (txtPrice.Text.Length > 20)
            {
                MessageBox.Show(AddItems_Title23.Name, AddItems_Title24.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtPrice.Text = string.Empty;
                txtPrice.Focus();
            }
        }

        private void txtUOM_Leave(object sender, EventArgs e)
        {
            if (txtUOM.Text.Length > 15)
            {
                MessageBox.Show(AddItems_Title25.Name, AddItems_Title26.Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                txtUOM.Text = string.Empty;
                txtUOM.Focus();
            }
        }

        #endregion


        public sealed partial class IdTextPair
        {
            private int Hsn_id;
            private string Hsn_code;

            public IdTextPair(int Hsn_id, string Hsn_code)
            {
                this.Hsn_id = Hsn_id;
                this.Hsn_code = Hsn_code;
            }
            public IdTextPair() { }
        }
        #endregion

        #endregion

        #endregion

        #region Windows Form Designer generated code

        private IContainer components;
        private Button btnAdd;
        private Label lblTitle;
        private Panel pnlDetails;
        private MaskedTextBox txtPrice;
        private CheckBox chkEnable;
        private Label lblEnable;
        private TextBox txtUOM;
        private Label lblItemName;
        private Label lblUOM;
        private TextBox txtItemName;
        private Label lblPrice;
        private TextBox txtSKU;
        private Button btnAddNew;
        private Button btnCancel;
        private Label lblHint;
        private TextBox txtHSN;
        private Label lblSKU;
        private ListBox listHSN;
        private ToolTip toolTipForm;
        private Label lblHSN;
        private ComboBox cbCurr;
        private Label lblCurrency;
        private Label lblINFO;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddItems));
            this.btnAdd = new Button();
            this.lblTitle = new Label();
            this.pnlDetails = new Panel();
            this.cbCurr = new ComboBox();
            this.lblCurrency = new Label();
            this.lblHSN = new Label();
            this.listHSN = new ListBox();
            this.txtPrice = new MaskedTextBox();
            this.chkEnable = new CheckBox();
            this.lblEnable = new Label();
            this.txtUOM = new TextBox();
            this.lblItemName = new Label();
            this.lblUOM = new Label();
            this.txtItemName = new TextBox();
            this.lblPrice = new Label();
            this.txtSKU = new TextBox();
            this.btnAddNew = new Button();
            this.btnCancel = new Button();
            this.lblHint = new Label();
            this.txtHSN = new TextBox();
            this.lblSKU = new Label();
            this.toolTipForm = new ToolTip(this.components);
            this.lblINFO = new Label();
            this.pnlDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = Color.FromArgb(2, 168, 243);
            this.btnAdd.FlatAppearance.BorderSize = 0;
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Font = new Font(Strings.bae(-1048987010), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnAdd.ForeColor = Color.White;
            this.btnAdd.Location = new Point(12, 265);
            this.btnAdd.Name = Strings.bae(-1048996020);
            this.btnAdd.Size = new Size(115, 35);
            this.btnAdd.TabIndex = 8;
            this.btnAdd.Text = Strings.bae(-1048996015);
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.iClose_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = SystemColors.ActiveCaptionText;
            this.lblTitle.Cursor = Cursors.Default;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.FlatStyle = FlatStyle.Flat;
            this.lblTitle.Font = new Font(Strings.bae(-1048987010), 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = Strings.bae(-1048987045);
            this.lblTitle.Size = new Size(487, 47);
            this.lblTitle.TabIndex = 51;
            this.lblTitle.Text = Strings.bae(-1048995929);
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.lblINFO);
            this.pnlDetails.Controls.Add(this.cbCurr);
            this.pnlDetails.Controls.Add(this.lblCurrency);
            this.pnlDetails.Controls.Add(this.lblHSN);
            this.pnlDetails.Controls.Add(this.listHSN);
            this.pnlDetails.Controls.Add(this.txtPrice);
            this.pnlDetails.Controls.Add(this.chkEnable);
            this.pnlDetails.Controls.Add(this.lblEnable);
            this.pnlDetails.Controls.Add(this.txtUOM);
            this.pnlDetails.Controls.Add(this.lblItemName);
            this.pnlDetails.Controls.Add(this.lblUOM);
            this.pnlDetails.Controls.Add(this.txtItemName);
            this.pnlDetails.Controls.Add(this.lblPrice);
            this.pnlDetails.Controls.Add(this.txtSKU);
            this.pnlDetails.Controls.Add(this.btnAddNew);
            this.pnlDetails.Controls.Add(this.btnCancel);
            this.pnlDetails.Controls.Add(this.lblHint);
            this.pnlDetails.Controls.Add(this.txtHSN);
            this.pnlDetails.Controls.Add(this.lblSKU);
            this.pnlDetails.Controls.Add(this.btnAdd);
            this.pnlDetails.Location = new Point(12, 71);
            this.pnlDetails.Name = Strings.bae(-1048986957);
            this.pnlDetails.Size = new Size(459, 331);
            this.pnlDetails.TabIndex = 53;
            this.pnlDetails.Click += new EventHandler(this.pnlDetails_Click);
            // 
            // cbCurr
            // 
            this.cbCurr.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCurr.FormattingEnabled = true;
            this.cbCurr.Location = new Point(143, 217);
            this.cbCurr.Name = Strings.bae(-1048995967);
            this.cbCurr.Size = new Size(146, 21);
            this.cbCurr.TabIndex = 7;
            // 
            // lblCurrency
            // 
            this.lblCurrency.AutoSize = true;
            this.lblCurrency.Location = new Point(76, 220);
            this.lblCurrency.Name = Strings.bae(-1048995952);
            this.lblCurrency.Size = new Size(53, 13);
            this.lblCurrency.TabIndex = 60;
            this.lblCurrency.Text = Strings.bae(-1048995858);
            // 
            // lblHSN
            // 
            this.lblHSN.AutoSize = true;
            this.lblHSN.Location = new Point(80, 11);
            this.lblHSN.Name = Strings.bae(-1048995842);
            this.lblHSN.Size = new Size(54, 13);
            this.lblHSN.TabIndex = 59;
            this.lblHSN.Text = Strings.bae(-1048995891);
            // 
            // listHSN
            // 
            this.listHSN.FormattingEnabled = true;
            this.listHSN.IntegralHeight = false;
            this.listHSN.Location = new Point(143, 29);
            this.listHSN.Name = Strings.bae(-1048995878);
            this.listHSN.Size = new Size(232, 108);
            this.listHSN.TabIndex = 58;
            this.listHSN.Visible = false;
            this.listHSN.MouseClick += new MouseEventHandler(this.listHSN_MouseClick);
            this.listHSN.KeyPress += new KeyPressEventHandler(this.listHSN_KeyPress);
            this.listHSN.MouseMove += new MouseEventHandler(this.listHSN_MouseMove);
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new Point(143, 114);
            this.txtPrice.Name = Strings.bae(-1048996819);
            this.txtPrice.Size = new Size(100, 20);
            this.txtPrice.TabIndex = 3;
            this.txtPrice.KeyPress += new KeyPressEventHandler(this.iPrice_KeyPress);
            this.txtPrice.Leave += new EventHandler(this.txtPrice_Leave);
            // 
            // chkEnable
            // 
            this.chkEnable.AutoSize = true;
            this.chkEnable.Checked = true;
            this.chkEnable.CheckState = CheckState.Checked;
            this.chkEnable.Location = new Point(143, 188);
            this.chkEnable.Name = Strings.bae(-1048996801);
            this.chkEnable.Size = new Size(15, 14);
            this.chkEnable.TabIndex = 6;
            this.chkEnable.UseVisualStyleBackColor = true;
            // 
            // lblEnable
            // 
            this.lblEnable.AutoSize = true;
            this.lblEnable.Location = new Point(67, 189);
            this.lblEnable.Name = Strings.bae(-1048996859);
            this.lblEnable.Size = new Size(63, 13);
            this.lblEnable.TabIndex = 57;
            this.lblEnable.Text = Strings.bae(-1048996842);
            // 
            // txtUOM
            // 
            this.txtUOM.Location = new Point(143, 149);
            this.txtUOM.Name = Strings.bae(-1048996744);
            this.txtUOM.Size = new Size(100, 20);
            this.txtUOM.TabIndex = 4;
            this.txtUOM.Leave += new EventHandler(this.txtUOM_Leave);
            // 
            // lblItemName
            // 
            this.lblItemName.AutoSize = true;
            this.lblItemName.Location = new Point(72, 83);
            this.lblItemName.Name = Strings.bae(-1048996748);
            this.lblItemName.Size = new Size(62, 13);
            this.lblItemName.TabIndex = 55;
            this.lblItemName.Text = Strings.bae(-1048996794);
            // 
            // lblUOM
            // 
            this.lblUOM.AutoSize = true;
            this.lblUOM.Location = new Point(25, 152);
            this.lblUOM.Name = Strings.bae(-1048996695);
            this.lblUOM.Size = new Size(109, 13);
            this.lblUOM.TabIndex = 56;
            this.lblUOM.Text = Strings.bae(-1048996700);
            // 
            // txtItemName
            // 
            this.txtItemName.Location = new Point(143, 80);
            this.txtItemName.Name = Strings.bae(-1048996735);
            this.txtItemName.Size = new Size(181, 20);
            this.txtItemName.TabIndex = 2;
            this.txtItemName.Leave += new EventHandler(this.txtItemName_Leave);
            // 
            // lblPrice
            // 
            this.lblPrice.AutoSize = true;
            this.lblPrice.Location = new Point(77, 117);
            this.lblPrice.Name = Strings.bae(-1048996720);
            this.lblPrice.Size = new Size(57, 13);
            this.lblPrice.TabIndex = 56;
            this.lblPrice.Text = Strings.bae(-1048996635);
            // 
            // txtSKU
            // 
            this.txtSKU.Location = new Point(143, 47);
            this.txtSKU.Name = Strings.bae(-1048996617);
            this.txtSKU.Size = new Size(100, 20);
            this.txtSKU.TabIndex = 1;
            this.txtSKU.KeyPress += new KeyPressEventHandler(this.iSKU_KeyPress);
            this.txtSKU.Leave += new EventHandler(this.txtSKU_Leave);
            // 
            // btnAddNew
            // 
            this.btnAddNew.BackColor = Color.FromArgb(2, 168, 243);
            this.btnAddNew.FlatAppearance.BorderSize = 0;
            this.btnAddNew.FlatStyle = FlatStyle.Flat;
            this.btnAddNew.Font = new Font(Strings.bae(-1048987010), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnAddNew.ForeColor = Color.White;
            this.btnAddNew.Location = new Point(156, 265);
            this.btnAddNew.Name = Strings.bae(-1048996666);
            this.btnAddNew.Size = new Size(156, 35);
            this.btnAddNew.TabIndex = 9;
            this.btnAddNew.Text = Strings.bae(-1048996567);
            this.btnAddNew.UseVisualStyleBackColor = false;
            this.btnAddNew.Click += new EventHandler(this.iAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(2, 168, 243);
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font(Strings.bae(-1048987010), 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(341, 265);
            this.btnCancel.Name = Strings.bae(-1048986994);
            this.btnCancel.Size = new Size(104, 35);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = Strings.bae(-1048986978);
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblHint
            // 
            this.lblHint.AutoSize = true;
            this.lblHint.Font = new Font(Strings.bae(-1048987010), 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblHint.Location = new Point(198, 30);
            this.lblHint.Name = Strings.bae(-1048996557);
            this.lblHint.Size = new Size(177, 12);
            this.lblHint.TabIndex = 3;
            this.lblHint.Text = Strings.bae(-1048996606);
            // 
            // txtHSN
            // 
            this.txtHSN.Location = new Point(143, 8);
            this.txtHSN.Name = Strings.bae(-1048996495);
            this.txtHSN.Size = new Size(232, 20);
            this.txtHSN.TabIndex = 0;
            this.txtHSN.TextChanged += new EventHandler(this.iHSN_TextChanged);
            this.txtHSN.KeyDown += new KeyEventHandler(this.iHSN_KeyDown);
            // 
            // lblSKU
            // 
            this.lblSKU.AutoSize = true;
            this.lblSKU.Location = new Point(76, 50);
            this.lblSKU.Name = Strings.bae(-1048996543);
            this.lblSKU.Size = new Size(59, 13);
            this.lblSKU.TabIndex = 4;
            this.lblSKU.Text = Strings.bae(-1048996525);
            // 
            // lblINFO
            // 
            this.lblINFO.AutoSize = true;
            this.lblINFO.Location = new Point(391, 11);
            this.lblINFO.Name = Strings.bae(-1048996446);
            this.lblINFO.Size = new Size(0, 13);
            this.lblINFO.TabIndex = 61;
            // 
            // AddItems
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(198, 198, 198);
            this.ClientSize = new Size(487, 432);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject(Strings.bae(-1048986018))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Strings.bae(-1048996427);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Strings.bae(-1048996478);
            this.Click += new EventHandler(this.AddItems_Click);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
