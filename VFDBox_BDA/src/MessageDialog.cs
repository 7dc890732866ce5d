/*
 * Shows a given message in a simple dialog. The constructor puts the text in the label and gives
 * the OK button focus so Enter acts on it at once, and Dispose releases the designer components.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class MessageDialog : Form
{
    private bool _confirmed;
    private IContainer components;
    private PictureBox pictureBoxIcon;
    private Panel panelButtons;
    private Button buttonOk;
    private Label labelMessage;

    public MessageDialog(string message)
    {
        InitializeComponent();
        labelMessage.Text = message;
        ActiveControl = buttonOk;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
