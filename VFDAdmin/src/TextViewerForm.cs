/*
 * A read-only text viewer in a fixed-size dialog. Callers set Content and Title, then call
 * ApplyContent to copy them into the caption and a rich text box that fills the form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class TextViewerForm : Form
{
    public string Content;
    public string Title;
    private IContainer components;
    private RichTextBox richTextBox;

    public TextViewerForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The fields are read only here, so later changes to them need another call.
    /// </summary>
    public void ApplyContent()
    {
        this.Text = Title;
        richTextBox.Text = Content;
    }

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
        richTextBox = new RichTextBox();
        this.SuspendLayout();
        richTextBox.Dock = DockStyle.Fill;
        richTextBox.Location = new Point(0, 0);
        richTextBox.Name = StringTable.bae(-1049055661);
        richTextBox.ReadOnly = true;
        richTextBox.Size = new Size(485, 405);
        richTextBox.TabIndex = 0;
        richTextBox.Text = string.Empty;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(485, 405);
        this.Controls.Add(richTextBox);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.Name = StringTable.bae(-1049055578);
        this.Text = StringTable.bae(-1049055578);
        this.ResumeLayout(false);
    }
}
