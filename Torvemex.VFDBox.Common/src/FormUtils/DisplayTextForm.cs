/*
 * Shows the last lines of a text file in an editable multiline box with a close button. The path
 * is stored at construction but only read in OnLoad, so MaxLines must be set before the form is
 * shown to take effect.
 */
namespace Torvemex.VFDBox.Common.FormUtils
{
    using Torvemex.VFDBox.Common.Multilang;
    using System;
    using System.IO;
    using System.Windows.Forms;

    public class DisplayTextForm : BaseMap
    {
        private string filePath;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private Button btnClose;
        private TextBox textBox;
        private int maxLines = 0x3e8;

        public DisplayTextForm(string filename)
        {
            this.InitializeComponent();
            this.filePath = filename;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (File.Exists(this.filePath))
            {
                // Any exception while reading is swallowed and leaves textLines null, so an
                // unreadable file shows an empty box, just like a missing one.
                string[] textLines = null;
                try
                {
                    textLines = File.ReadAllLines(this.filePath);
                }
                catch
                {
                }
                if (textLines != null)
                {
                    int start = 0;
                    int maxLines = this.MaxLines;
                    if (textLines.Length > maxLines)
                    {
                        start = textLines.Length - maxLines;
                    }
                    for (int i = start; i < textLines.Length; i++)
                    {
                        // The separator from StringResources goes between lines only, so no
                        // trailing separator follows the last line.
                        if (i != start)
                        {
                            this.textBox.AppendText(StringResources.Get(-208693548));
                        }
                        this.textBox.AppendText(textLines[i]);
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.textBox = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel
            //
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            this.tableLayoutPanel.Controls.Add(this.btnClose, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.textBox, 0, 0);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = StringResources.Get(-208693553);
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 50f));
            this.tableLayoutPanel.Size = new System.Drawing.Size(503, 262);
            this.tableLayoutPanel.TabIndex = 0;
            //
            // btnClose
            //
            this.btnClose.Anchor = AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(425, 225);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "ZatvoriÅ¥";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // textBox
            //
            this.tableLayoutPanel.SetColumnSpan(this.textBox, 2);
            this.textBox.Dock = DockStyle.Fill;
            this.textBox.Location = new System.Drawing.Point(3, 3);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ScrollBars = ScrollBars.Both;
            this.textBox.Size = new System.Drawing.Size(497, 206);
            this.textBox.TabIndex = 1;
            //
            // DisplayTextForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(503, 262);
            Controls.Add(tableLayoutPanel);
            Name = "DisplayTextForm";
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        public int MaxLines
        {
            get { return maxLines; }
            set { maxLines = value; }
        }
    }
}
