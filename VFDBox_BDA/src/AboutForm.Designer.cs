/*
 * Layout of the About box (the RA logo, the RA name, the product and its version) and the keys of
 * its texts in the language resources.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GlobalData = Torvemex.VFDBox.Common.Global;

public sealed partial class AboutForm
{
    private void InitializeComponent()
    {
        components = new Container();
        panelMain = new Panel();
        labelName = new Label();
        labelVersion = new Label();
        raLogoPictureBox = new PictureBox();
        labelTitle = new Label();
        labelDescription = new Label();
        groupBoxInfo = new GroupBox();
        menuStrip = new MenuStrip();
        menuItemClose = new ToolStripMenuItem();
        ((ISupportInitialize)raLogoPictureBox).BeginInit();
        panelMain.SuspendLayout();
        groupBoxInfo.SuspendLayout();
        menuStrip.SuspendLayout();
        SuspendLayout();
        menuItemClose.Name = "menuItemClose";
        menuItemClose.Text = "Close";
        menuItemClose.Click += (sender, e) => Close();
        menuStrip.Items.Add(menuItemClose);
        menuStrip.Name = "menuStrip";
        labelTitle.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
        labelTitle.Location = new Point(12, 10);
        labelTitle.Name = "labelTitle";
        labelTitle.Size = new Size(360, 24);
        labelTitle.Text = "About";
        raLogoPictureBox.Location = new Point(12, 44);
        raLogoPictureBox.Name = "raLogoPictureBox";
        raLogoPictureBox.Size = new Size(96, 96);
        raLogoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
        labelName.Location = new Point(10, 20);
        labelName.Name = "labelName";
        labelName.Size = new Size(240, 20);
        labelVersion.Location = new Point(10, 44);
        labelVersion.Name = "labelVersion";
        labelVersion.Size = new Size(240, 20);
        labelVersion.Text = "AnchorProductName " + GlobalData.App_Version;
        labelDescription.Location = new Point(10, 68);
        labelDescription.Name = "labelDescription";
        labelDescription.Size = new Size(240, 20);
        labelDescription.Text = "Virtual fiscal device";
        groupBoxInfo.Controls.Add(labelName);
        groupBoxInfo.Controls.Add(labelVersion);
        groupBoxInfo.Controls.Add(labelDescription);
        groupBoxInfo.Location = new Point(118, 40);
        groupBoxInfo.Name = "groupBoxInfo";
        groupBoxInfo.Size = new Size(260, 100);
        panelMain.Controls.Add(labelTitle);
        panelMain.Controls.Add(raLogoPictureBox);
        panelMain.Controls.Add(groupBoxInfo);
        panelMain.Dock = DockStyle.Fill;
        panelMain.Name = "panelMain";
        ClientSize = new Size(390, 180);
        Controls.Add(panelMain);
        Controls.Add(menuStrip);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MainMenuStrip = menuStrip;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "AboutForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "About";
        ((ISupportInitialize)raLogoPictureBox).EndInit();
        groupBoxInfo.ResumeLayout(false);
        panelMain.ResumeLayout(false);
        menuStrip.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    private void InitializeLocalizedTexts()
    {
        localizedTexts = new Dictionary<object, string>();
        localizedTexts.Add(this, "AboutForm");
        localizedTexts.Add(labelTitle, "LblAbout");
    }
}
