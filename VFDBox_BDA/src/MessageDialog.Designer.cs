/*
 * Layout of the message dialog: an icon, the message and an OK button.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed partial class MessageDialog
{
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageDialog));
        pictureBoxIcon = new PictureBox();
        panelButtons = new Panel();
        buttonOk = new Button();
        labelMessage = new Label();
        ((ISupportInitialize)pictureBoxIcon).BeginInit();
        panelButtons.SuspendLayout();
        SuspendLayout();
        pictureBoxIcon.Image = (Image)resources.GetObject("pictureBoxIcon.Image");
        pictureBoxIcon.Location = new Point(12, 12);
        pictureBoxIcon.Name = "pictureBoxIcon";
        pictureBoxIcon.Size = new Size(32, 32);
        pictureBoxIcon.SizeMode = PictureBoxSizeMode.Zoom;
        labelMessage.Location = new Point(56, 12);
        labelMessage.Name = "labelMessage";
        labelMessage.Size = new Size(300, 60);
        buttonOk.DialogResult = DialogResult.OK;
        buttonOk.Location = new Point(281, 8);
        buttonOk.Name = "buttonOk";
        buttonOk.Size = new Size(75, 23);
        buttonOk.Text = "OK";
        buttonOk.Click += (sender, e) => { _confirmed = true; };
        panelButtons.Controls.Add(buttonOk);
        panelButtons.Dock = DockStyle.Bottom;
        panelButtons.Name = "panelButtons";
        panelButtons.Size = new Size(368, 40);
        AcceptButton = buttonOk;
        ClientSize = new Size(368, 120);
        Controls.Add(labelMessage);
        Controls.Add(pictureBoxIcon);
        Controls.Add(panelButtons);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "MessageDialog";
        StartPosition = FormStartPosition.CenterScreen;
        ((ISupportInitialize)pictureBoxIcon).EndInit();
        panelButtons.ResumeLayout(false);
        ResumeLayout(false);
    }
}
