/*
 * Shows a dialog that maps a token to a tax type under the session's aggregator token. The
 * constructor fills the tax-type combo with a placeholder followed by the results of
 * GetApplicableTaxes. It binds the token combo to the caller's dictionary, showing each name with
 * its int id as the value. Apply rejects index 0 in either combo, builds a TaxTokenMapping from
 * the chosen id and tax-type code, and saves it through AddTokenTaxMapping. On success it resets
 * both combos. The "..." button opens DriverMetaForm modally with the same token.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using System.Collections.Generic;

    public sealed class TaxTokenMappingForm : Form
    {
        #region Private Section

        private string indexId = string.Empty;
        /// <summary>
        /// Maps a display name to an id, and becomes the token combo's data source, so the
        /// dictionary's first entry sits at index 0.
        /// </summary>
        private Dictionary<string, int> Tokens;
        private Torvemex.VFDBox.Core.Configuration.Config config = new Torvemex.VFDBox.Core.Configuration.Config();
        private VFD.DBManager.IOperations objOperations;
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private ComboBox txtToken;
        private ComboBox txtTaxType;
        private Label label2;
        private Label label1;
        private Button btnApply;
        private Button btnCancel;
        private Label lblTitle;
        private Button btnLog;
        private Label lblStatus;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run before Bind because Bind fills the combos, and
        /// objOperations must be assigned first because Bind calls it.
        /// </summary>
        public TaxTokenMappingForm(SessionContext username, VFD.DBManager.IOperations objOperations, Dictionary<string, int> tokens)
        {
            InitializeComponent();
            this.objOperations = objOperations;
            indexId = username.AggregatorToken;
            Tokens = tokens;
            this.Bind();
        }

        #endregion

        #region General

        private void Bind()
        {
            try
            {
                txtTaxType.Items.Add(new ListItem("--Select Tax Type--", string.Empty));
                long rowId = 0;
                // A null or empty list leaves only the placeholder, and an exception is logged,
                // leaving whatever items were already added.
                List<TaxTypeMaster> taxTypes = objOperations.GetApplicableTaxes(indexId, out rowId, null);
                if (taxTypes != null && taxTypes.Count > 0)
                {
                    foreach (TaxTypeMaster tax in taxTypes)
                    {
                        // For TaxType "A", Name "Std" and rate 18 the text reads "A-Std-18%"; the
                        // value kept is the TaxType code that btnAdd_Click saves.
                        txtTaxType.Items.Add(new ListItem(tax.TaxType + "-" + tax.Name + "-" + tax.TaxRate.ToString() + "%", tax.TaxType));
                    }
                }
                txtTaxType.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                Torvemex.VFDBox.Core.Logging.VFDLogger.LogErrorMessage("Unable to get applicable taxes");
                Torvemex.VFDBox.Core.Logging.VFDLogger.HandleExceptions(ex);
            }
            // Binding the dictionary yields KeyValuePair<string, int> items, which is why
            // btnAdd_Click casts SelectedItem to that type.
            txtToken.DataSource = new System.Windows.Forms.BindingSource(Tokens, null);
            txtToken.DisplayMember = "Key";
            txtToken.ValueMember = "Value";
            this.txtToken.SelectedIndex = 0;
        }

        #endregion

        #region Events

        private void btnAdd_Click(object sender, EventArgs e)
        {
            bool valid = this.IsValid();
            if (valid)
            {
                ListItem taxTypeKeyValue = ((ListItem)this.txtTaxType.SelectedItem);
                string taxType = taxTypeKeyValue.GetValue().ToString();


                // Value is the int id from the Tokens dictionary and Key is its display name,
                // which is used in the success message.
                KeyValuePair<string, int> tokenTypeMapping = ((KeyValuePair<string, int>)this.txtToken.SelectedItem);
                int receiptMappedId = tokenTypeMapping.Value;
                TaxTokenMapping mapping = new TaxTokenMapping();
                mapping.TaxToken = receiptMappedId;
                mapping.TaxType = taxType;
                long rowId = 0;
                bool status = objOperations.AddTokenTaxMapping(indexId, mapping, out rowId);

                if (status)
                {
                    MessageBox.Show(tokenTypeMapping.Key + Messages.TaxForTokenSuccess +  taxTypeKeyValue.GetText());
                    // The chained assignment sets the token combo to 0 and then the tax-type combo
                    // to 0, ready for the next mapping.
                    this.txtTaxType.SelectedIndex = this.txtToken.SelectedIndex = 0;
                }
                else
                {
                    MessageBox.Show(Messages.TaxForTokenError);
                }
            }
        }

        private bool IsValid()
        {
            // Index 0 counts as no choice in both combos; in txtTaxType it is the placeholder, and
            // in txtToken it is the first entry of Tokens.
            if (txtToken.SelectedIndex == 0)
            {
                MessageBox.Show(Messages.InvalidToken);
                return false;
            }
            if (txtTaxType.SelectedIndex == 0)
            {
                MessageBox.Show(Messages.InvalidTaxType);
                return false;
            }
            return true;
        }

        private void InventoryApply_KeyUp(object sender, KeyEventArgs e)
        {
        }

       #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void btnLog_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after ShowDialog returns, because a form shown
            // modally is only hidden when it closes.
            using (DriverMetaForm log = new DriverMetaForm(this.indexId))
            {
                log.ShowDialog();
            }
        }

        #region Designer

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaxTokenMappingForm));
            this.groupBox1 = new GroupBox();
            this.txtToken = new ComboBox();
            this.txtTaxType = new ComboBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.btnApply = new Button();
            this.btnCancel = new Button();
            this.lblTitle = new Label();
            this.btnLog = new Button();
            this.lblStatus = new Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtToken);
            this.groupBox1.Controls.Add(this.txtTaxType);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnApply);
            this.groupBox1.Controls.Add(this.btnCancel);
            this.groupBox1.Location = new Point(4, 47);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(442, 170);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Token Mapping";
            // 
            // txtToken
            // 
            this.txtToken.FormattingEnabled = true;
            this.txtToken.Location = new Point(135, 32);
            this.txtToken.Name = "txtToken";
            this.txtToken.Size = new Size(280, 21);
            this.txtToken.TabIndex = 26;
            // 
            // txtTaxType
            // 
            this.txtTaxType.FormattingEnabled = true;
            this.txtTaxType.Location = new Point(135, 70);
            this.txtTaxType.Name = "txtTaxType";
            this.txtTaxType.Size = new Size(280, 21);
            this.txtTaxType.TabIndex = 25;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(19, 73);
            this.label2.Name = "label2";
            this.label2.Size = new Size(110, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "Tax Type :";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(71, 35);
            this.label1.Name = "label1";
            this.label1.Size = new Size(59, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Token :";
            // 
            // btnApply
            // 
            this.btnApply.BackColor = Color.FromArgb(2, 168, 243);
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.FlatStyle = FlatStyle.Flat;
            this.btnApply.Font = new Font(FontFamily.GenericSansSerif, 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.ForeColor = Color.White;
            this.btnApply.Location = new Point(94, 114);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(110, 35);
            this.btnApply.TabIndex = 20;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(2, 168, 243);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font(FontFamily.GenericSansSerif, 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(241, 114);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(116, 35);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Black;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.FlatStyle = FlatStyle.Flat;
            this.lblTitle.Font = new Font(FontFamily.GenericSansSerif, 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(446, 44);
            this.lblTitle.TabIndex = 24;
            this.lblTitle.Text = "Tax Token Mapping";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnLog
            // 
            this.btnLog.BackColor = Color.Black;
            this.btnLog.BackgroundImageLayout = ImageLayout.None;
            this.btnLog.Cursor = Cursors.Default;
            this.btnLog.FlatStyle = FlatStyle.Flat;
            this.btnLog.Location = new Point(4, 12);
            this.btnLog.Name = "btnLog";
            this.btnLog.Size = new Size(20, 23);
            this.btnLog.TabIndex = 26;
            this.btnLog.Text = "...";
            this.btnLog.UseVisualStyleBackColor = false;
            this.btnLog.Click += new EventHandler(this.btnLog_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = Color.Black;
            this.lblStatus.Location = new Point(334, 22);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(0, 13);
            this.lblStatus.TabIndex = 27;
            // 
            // TaxTokenMappingForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(198, 198, 198);
            this.ClientSize = new Size(446, 217);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnLog);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaxTokenMappingForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TaxTokenMappingForm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
     }
