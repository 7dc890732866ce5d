/*
 * SettingsForm's members that the designer and the other parts call but that are not in them: the
 * start-up helpers (culture texts, date segment and order lists), the tree navigation, the Save
 * button, the master HS code hint and the serial settings check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Multilang;

public sealed partial class SettingsForm : BaseMap
{
    private void InitializeControls()
    {
        this.itemLabels = new Dictionary<object, string>();
        this.config = new Torvemex.VFDBox.Core.Configuration.Config();
    }

    private void LoadInitialValue(string initialValue)
    {
        Global.LoadCulture(this.itemLabels, initialValue);
    }

    /// <summary>
    /// Year, month and day formats of the date template (comboBox18, comboBox16, comboBox19).
    /// </summary>
    private void LoadDateSegments()
    {
        foreach (string format in new[] { "yyyy", "yy" })
            this.comboBox18.Items.Add(new ListItem(format, format));
        foreach (string format in new[] { "MM", "M", "MMM" })
            this.comboBox16.Items.Add(new ListItem(format, format));
        foreach (string format in new[] { "dd", "d" })
            this.comboBox19.Items.Add(new ListItem(format, format));
    }

    /// <summary>
    /// Segment orders 1 to 4 in the order SetDateFormat gives their indexes 0 to 3.
    /// </summary>
    private void LoadDateOrders()
    {
        string[] orders = { "D-M-Y", "Y-M-D", "M-Y-D", "D-Y-M" };
        for (int i = 0; i < orders.Length; i++)
            this.comboBox15.Items.Add(new ListItem(orders[i], i + 1));
    }

    /// <summary>
    /// Shows the page whose name the selected node carries and hides the other pages.
    /// </summary>
    private void OnNavigationNodeSelected(object sender, TreeViewEventArgs e)
    {
        foreach (Control control in this.Controls)
        {
            if (control is Panel)
                control.Visible = control.Name == e.Node.Name;
        }
    }

    private void OnSaveClicked(object sender, EventArgs e)
    {
        this.SaveSettings();
    }

    /// <summary>
    /// Puts the name of the master HS code under the pointer of its box.
    /// </summary>
    private void FillPopupData(string masterHsn)
    {
        int error;
        HSNMaster hsn = new VFD.DBManager.ManageHSNMaster().GetHSNByCode(masterHsn, out error);
        if (hsn != null)
            new ToolTip().SetToolTip(this.masterHsnTextBox, hsn.HSNName);
    }

    /// <summary>
    /// The serial settings can be tried once a port is chosen and the baud rate is a number.
    /// </summary>
    private bool SerialSettingsChosen()
    {
        int baudRate;
        return !string.IsNullOrEmpty(this.comboBox7.Text) && int.TryParse(this.baudRateBox.Text, out baudRate) && this.comboBox10.SelectedValue != null;
    }
}
