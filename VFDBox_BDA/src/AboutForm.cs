/*
 * Shows an about window. The constructor builds the designer controls, applies the chosen language
 * to them through the localized-text table, and creates a data manager from the first two stored
 * database credentials. It then fills the logo, name, version and title from global settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.Core.Logging;
using GlobalData = Torvemex.VFDBox.Common.Global;


public sealed partial class AboutForm : Form
{
    #region PUBLIC_MEMBERS
    public Dictionary<object, string> localizedTexts;
    #endregion
    #region PRIVATE_MEMBERS
    private DataManager _dataManager;
    /// <summary>
    /// Static, so one configuration object is shared by every instance of the form.
    /// </summary>
    private static Config _config = new Config();
    private IContainer components;
    private Panel panelMain;
    private Label labelName;
    private Label labelVersion;
    private PictureBox raLogoPictureBox;
    private Label labelTitle;
    private Label labelDescription;
    private GroupBox groupBoxInfo;
    private MenuStrip menuStrip;
    private ToolStripMenuItem menuItemClose;
    #endregion
    #region GENERATED_CODE
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    #endregion
    #region CONSTRUCTORS

    public AboutForm(string _lang)
    {
        InitializeComponent();
        InitializeLocalizedTexts();
        // Must follow InitializeComponent and InitializeLocalizedTexts, since the culture is
        // applied to the controls and texts those calls set up.
        GlobalData.LoadCulture(localizedTexts, _lang);
        if (_dataManager == null)
        {
            _dataManager = new DataManager(GlobalData.GetDatabaseCredentials()[0].Value, GlobalData.GetDatabaseCredentials()[1].Value);
        }
        byte[] array = GlobalData.GetLogoArr(false);
        if (array != null)
        {
            // The stream stays open because an image made by Image.FromStream needs its stream for
            // the image's whole lifetime.
            var ms = new MemoryStream(array);
            raLogoPictureBox.Image = Image.FromStream(ms);
        }
        else
        {
            VFDLogger.LogErrorMessage("GlobalData.GetLogoArr returned null");
        }
        string raName = GlobalData.GetRAName(false);
        labelName.Text = raName;
        // The product name appears only if the label text holds the AnchorProductName placeholder;
        // otherwise the text is left as it is.
        labelVersion.Text = labelVersion.Text.Replace("AnchorProductName", _config.ProductShortName);
        labelTitle.Text += " - " + raName;

    }
    #endregion CONSTRUCTORS
}
