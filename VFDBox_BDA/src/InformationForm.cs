/*
 * Defines a localized information window. The constructor builds the designer controls, fills
 * localizedTexts and applies the given language to them, and Dispose frees the designer component
 * container along with the form.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GlobalData = Torvemex.VFDBox.Common.Global;

public sealed partial class InformationForm : Form
{
    public Dictionary<object, string> localizedTexts;
    private IContainer components;
    private Button buttonOk;
    private Label labelTitle;
    private Panel panelMain;
    private Label labelMessage;
    private PictureBox pictureBoxIcon;

    public InformationForm(string language)
    {
        InitializeComponent();
        InitializeLocalizedTexts();
        GlobalData.LoadCulture(localizedTexts, language);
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
