/*
 * Layout of the information form (an icon, a title, a message and an OK button), the keys of its
 * texts in the language resources, and the call that fills it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class InformationForm
{
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(InformationForm));
        buttonOk = new Button();
        labelTitle = new Label();
        panelMain = new Panel();
        labelMessage = new Label();
        pictureBoxIcon = new PictureBox();
        ((ISupportInitialize)pictureBoxIcon).BeginInit();
        panelMain.SuspendLayout();
        SuspendLayout();
        pictureBoxIcon.Image = (Image)resources.GetObject("pictureBoxIcon.Image");
        pictureBoxIcon.Location = new Point(12, 12);
        pictureBoxIcon.Name = "pictureBoxIcon";
        pictureBoxIcon.Size = new Size(32, 32);
        pictureBoxIcon.SizeMode = PictureBoxSizeMode.Zoom;
        labelTitle.Font = new Font(Font, FontStyle.Bold);
        labelTitle.Location = new Point(56, 12);
        labelTitle.Name = "labelTitle";
        labelTitle.Size = new Size(300, 20);
        labelMessage.Location = new Point(56, 36);
        labelMessage.Name = "labelMessage";
        labelMessage.Size = new Size(300, 60);
        panelMain.Controls.Add(pictureBoxIcon);
        panelMain.Controls.Add(labelTitle);
        panelMain.Controls.Add(labelMessage);
        panelMain.Dock = DockStyle.Fill;
        panelMain.Name = "panelMain";
        buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonOk.Location = new Point(281, 105);
        buttonOk.Name = "buttonOk";
        buttonOk.Size = new Size(75, 23);
        buttonOk.Text = "OK";
        buttonOk.Click += (sender, e) => Close();
        ClientSize = new Size(368, 140);
        Controls.Add(buttonOk);
        Controls.Add(panelMain);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "InformationForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Information";
        ((ISupportInitialize)pictureBoxIcon).EndInit();
        panelMain.ResumeLayout(false);
        ResumeLayout(false);
    }

    private void InitializeLocalizedTexts()
    {
        localizedTexts = new Dictionary<object, string>();
        localizedTexts.Add(this, "InformationForm");
        localizedTexts.Add(buttonOk, "BtnOk");
    }

    public void SetInformation(string title, string message)
    {
        labelTitle.Text = title;
        labelMessage.Text = message;
    }
}
