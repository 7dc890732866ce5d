/*
 * Shows a small dialog that stores two integer settings for the token passed to the constructor.
 * Clicking Apply runs IsValid to check that both boxes are non-empty. It then parses each box as
 * an int and writes the first as INVENTORY_SYNC_INTERVAL and the second as INVENTORY_SYNCED_MONTHS
 * through ManageDriverMetaBase. It stops at the first failure with a message, and shows the
 * success message only after both writes return true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VFD.DBManager;

    public sealed class DriverMetaForm : Form
    {
        #region Private Section

        private string indexId = string.Empty;
        private System.ComponentModel.IContainer components;
        private Label label2;
        private Label label1;
        private TextBox timeout;
        private TextBox receiptSync;
        private Button btnApply;

        #endregion

        #region Constructor

        public DriverMetaForm(string aggregatorToken)
        {
            InitializeComponent();
            // The token passed in is kept here and used as the key for both writes in
            // btnApply_Click.
            indexId = aggregatorToken;
        }

        #endregion

        #region General

        private void btnApply_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {
                int days;
                int mmonths = 0;
                // Text is trimmed before parsing, so " 30 " is accepted; "abc", "3.5" or a value
                // outside the int range fails, and nothing is written.
                if (!int.TryParse(timeout.Text.Trim(), out days))
                {
					MessageBox.Show(Messages.EnterNumeric);
                    return;
                }
                if (!int.TryParse(receiptSync.Text.Trim(), out mmonths))
                {
					MessageBox.Show(Messages.EnterNumeric);
                    return;
                }

                ManageDriverMetaBase objManageDriverMetaBase = new ManageDriverMetaBase();
                long rowId = 0;
                // The second write is attempted only if this one returns true.
                if(!objManageDriverMetaBase.SetValuesForDriverMeta(indexId, "INVENTORY_SYNC_INTERVAL", days.ToString(), out rowId))
                {
					MessageBox.Show(Messages.TimeoutInfoError);
                    return;
                }
                // If this write fails, the interval already written above stays stored, because
                // nothing here reverts it.
                if (!objManageDriverMetaBase.SetValuesForDriverMeta(indexId, "INVENTORY_SYNCED_MONTHS", mmonths.ToString(), out rowId))
                {
					MessageBox.Show(Messages.SyncedMonthsInfoError);
                    return;
                }
				MessageBox.Show(Messages.Success);
            }
        }

        private bool IsValid()
        {
            bool valid = true;
            // IsNullOrEmpty does not treat whitespace as empty, so "  " passes here and is
            // rejected later by TryParse with the numeric-entry message.
            if (string.IsNullOrEmpty(timeout.Text))
            {
				MessageBox.Show(Messages.InvalidTimeout);
                return false;
            }
            if (string.IsNullOrEmpty(receiptSync.Text))
            {
				MessageBox.Show(Messages.InvalidMonths);
                return false;
            }
            return valid;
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

        #region Designer

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DriverMetaForm));
            this.label2 = new Label();
            this.label1 = new Label();
            this.timeout = new TextBox();
            this.receiptSync = new TextBox();
            this.btnApply = new Button();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(26, 66);
            this.label2.Name = "label2";
            this.label2.Size = new Size(22, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "INVENTORY_SYNCED_MONTHS";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(26, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(22, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "INVENTORY_SYNC_INTERVAL";
            // 
            // timeout
            // 
            this.timeout.Location = new Point(54, 25);
            this.timeout.Name = "timeout";
            this.timeout.Size = new Size(85, 20);
            this.timeout.TabIndex = 27;
            // 
            // receiptSync
            // 
            this.receiptSync.Location = new Point(54, 63);
            this.receiptSync.Name = "receiptSync";
            this.receiptSync.Size = new Size(85, 20);
            this.receiptSync.TabIndex = 27;
            // 
            // btnApply
            // 
            this.btnApply.BackColor = Color.FromArgb(2, 168, 243);
            this.btnApply.FlatAppearance.BorderSize = 0;
            this.btnApply.FlatStyle = FlatStyle.Flat;
            this.btnApply.Font = new Font(FontFamily.GenericSansSerif, 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.ForeColor = Color.White;
            this.btnApply.Location = new Point(31, 93);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new Size(110, 35);
            this.btnApply.TabIndex = 28;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // DriverMetaForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(198, 198, 198);
            this.ClientSize = new Size(158, 155);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.receiptSync);
            this.Controls.Add(this.timeout);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DriverMetaForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DriverMetaForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
