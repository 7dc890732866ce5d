/*
 * Edits an IPv4 address as four three-character text boxes separated by dot labels inside one
 * bordered panel. Text joins and splits the four boxes, IsValid checks each box for 0 to 255, and
 * the tooltip methods apply one text to every child. Per-box key handlers let through only digits,
 * backspace and, in the first three boxes, the dot. They move focus forward on a dot or a valid
 * third digit, and they cross box edges on backspace and the arrow keys. Only the first box is a
 * tab stop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

public sealed class IpAddressBox : UserControl
{
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.TextBox textboxone;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textboxtwo;
    private System.Windows.Forms.TextBox textboxthree;
    private System.Windows.Forms.TextBox textboxfour;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ToolTip toolTip;
    private System.ComponentModel.IContainer components;

    public IpAddressBox()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Reads the tooltip of the first box only. SetToolTipText keeps all seven children equal, so
    /// that box stands for the whole control.
    /// </summary>
    public string GetToolTipText()
    {
        return toolTip.GetToolTip(textboxone);
    }

    /// <summary>
    /// Applies the text to every box and dot label so that hovering anywhere over the address shows
    /// it.
    /// </summary>
    public void SetToolTipText(string value)
    {
        toolTip.SetToolTip(textboxone, value);
        toolTip.SetToolTip(textboxtwo, value);
        toolTip.SetToolTip(textboxthree, value);
        toolTip.SetToolTip(textboxfour, value);
        toolTip.SetToolTip(label1, value);
        toolTip.SetToolTip(label2, value);
        toolTip.SetToolTip(label3, value);
    }

    [EditorBrowsable(EditorBrowsableState.Always)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Browsable(true)]
    [Description("This Property Used To Get or Set the Ip Adress")]
    public override string Text
    {
        // Joins the boxes with dots even when some are empty, so a blank control reads as "...".
        get
        {
            return textboxone.Text + "." + textboxtwo.Text + "." + textboxthree.Text + "." + textboxfour.Text;
        }
        set
        {
            // Null and empty input both clear all four boxes.
            if (value != string.Empty && value != null)
            {
                string[] ipadd = new string[4];
                // A split count of 4 keeps any extra dots in the last part, so "10.0.0.1.5" puts
                // "1.5" in the fourth box. Array.Resize pads a shorter split with nulls, so "10.0"
                // fills two boxes and assigns null to the other two.
                ipadd = value.ToString().Split(".".ToCharArray(), 4);
                Array.Resize(ref ipadd, 4);
                textboxone.Text = ipadd[0];
                textboxtwo.Text = ipadd[1];
                textboxthree.Text = ipadd[2];
                textboxfour.Text = ipadd[3];
            }
            else
            {
                textboxone.Text = string.Empty;
                textboxtwo.Text = string.Empty;
                textboxthree.Text = string.Empty;
                textboxfour.Text = string.Empty;
            }
        }
    }
    /// <summary>
    /// Validates the IP Entries in IP Address Textbox
    /// </summary>
    /// <returns>Returns true if Valid Else False</returns>
    public bool IsValid()
    {
        try
        {
            int Iip = int.Parse(textboxone.Text);
            if (Iip < 0 || Iip > 255)
            {
                return false;
            }
            Iip = int.Parse(textboxtwo.Text);
            if (Iip < 0 || Iip > 255)
            {
                return false;
            }
            Iip = int.Parse(textboxthree.Text);
            if (Iip < 0 || Iip > 255)
            {
                return false;
            }
            Iip = int.Parse(textboxfour.Text);
            if (Iip < 0 || Iip > 255)
            {
                return false;
            }
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// components owns the tooltip, so disposing it also disposes the tooltip.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: boxes sit at x 4, 32, 64 and 100 with dot labels between them, and each is
    /// limited to three characters. All four boxes share TextboxEnter and
    /// Textboxone_PreviewKeyDown, and the panel and labels recolour themselves on EnabledChanged.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.panel1 = new System.Windows.Forms.Panel();
        this.label3 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.textboxfour = new System.Windows.Forms.TextBox();
        this.textboxthree = new System.Windows.Forms.TextBox();
        this.textboxtwo = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.textboxone = new System.Windows.Forms.TextBox();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.SystemColors.Window;
        this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.panel1.Controls.Add(this.label3);
        this.panel1.Controls.Add(this.label2);
        this.panel1.Controls.Add(this.textboxfour);
        this.panel1.Controls.Add(this.textboxthree);
        this.panel1.Controls.Add(this.textboxtwo);
        this.panel1.Controls.Add(this.label1);
        this.panel1.Controls.Add(this.textboxone);
        this.panel1.Location = new System.Drawing.Point(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(128, 18);
        this.panel1.TabIndex = 0;
        this.panel1.EnabledChanged += new System.EventHandler(this.IPControlEnableBackColor);
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(24, 0);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(8, 13);
        this.label3.TabIndex = 6;
        this.label3.Text = ".";
        this.label3.EnabledChanged += new System.EventHandler(this.LabelEnableBackColor);
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(88, 0);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(8, 13);
        this.label2.TabIndex = 5;
        this.label2.Text = ".";
        this.label2.EnabledChanged += new System.EventHandler(this.LabelEnableBackColor);
        // 
        // textboxfour
        // 
        this.textboxfour.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.textboxfour.Location = new System.Drawing.Point(100, 0);
        this.textboxfour.MaxLength = 3;
        this.textboxfour.Name = "textboxfour";
        this.textboxfour.Size = new System.Drawing.Size(20, 13);
        this.textboxfour.TabIndex = 4;
        this.textboxfour.TabStop = false;
        this.textboxfour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.textboxfour.Enter += new System.EventHandler(this.TextboxEnter);
        this.textboxfour.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Textboxfour_KeyDown);
        this.textboxfour.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextboxFourKeyPress);
        this.textboxfour.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Textboxone_PreviewKeyDown);
        // 
        // textboxthree
        // 
        this.textboxthree.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.textboxthree.Location = new System.Drawing.Point(64, 0);
        this.textboxthree.MaxLength = 3;
        this.textboxthree.Name = "textboxthree";
        this.textboxthree.Size = new System.Drawing.Size(20, 13);
        this.textboxthree.TabIndex = 3;
        this.textboxthree.TabStop = false;
        this.textboxthree.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.textboxthree.Enter += new System.EventHandler(this.TextboxEnter);
        this.textboxthree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Textboxthree_KeyDown);
        this.textboxthree.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextboxThreeKeyPress);
        this.textboxthree.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Textboxone_PreviewKeyDown);
        // 
        // textboxtwo
        // 
        this.textboxtwo.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.textboxtwo.Location = new System.Drawing.Point(32, 0);
        this.textboxtwo.MaxLength = 3;
        this.textboxtwo.Name = "textboxtwo";
        this.textboxtwo.Size = new System.Drawing.Size(20, 13);
        this.textboxtwo.TabIndex = 2;
        this.textboxtwo.TabStop = false;
        this.textboxtwo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.textboxtwo.Enter += new System.EventHandler(this.TextboxEnter);
        this.textboxtwo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Textboxtwo_KeyDown);
        this.textboxtwo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextboxTwoKeyPress);
        this.textboxtwo.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Textboxone_PreviewKeyDown);
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(56, 0);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(8, 13);
        this.label1.TabIndex = 1;
        this.label1.Text = ".";
        this.label1.EnabledChanged += new System.EventHandler(this.LabelEnableBackColor);
        // 
        // textboxone
        // 
        this.textboxone.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.textboxone.Location = new System.Drawing.Point(4, 0);
        this.textboxone.MaxLength = 3;
        this.textboxone.Name = "textboxone";
        this.textboxone.Size = new System.Drawing.Size(20, 13);
        this.textboxone.TabIndex = 1;
        this.textboxone.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.textboxone.Enter += new System.EventHandler(this.TextboxEnter);
        this.textboxone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Textboxone_KeyDown);
        this.textboxone.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextboxEnterKeyPress);
        this.textboxone.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Textboxone_PreviewKeyDown);
        // 
        // IpAddressBox
        // 
        this.Controls.Add(this.panel1);
        this.Name = "IpAddressBox";
        this.Size = new System.Drawing.Size(128, 18);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Validates the IP Entries Value between 0 and 255 Only Else show Message
    /// </summary>
    private bool ValidateIpEntries(string txtBox)
    {
        // Used while typing: a number outside 0 to 255 shows a message and returns false, while
        // unparsable text returns false silently.
        try
        {
            int Iip = int.Parse(txtBox);
            if (Iip >= 0 && Iip <= 255)
            {
                return true;
            }
            else
            {
                MessageBox.Show("Please Enter the values Between 0 and 255 Only", "VFD Box");
                return false;
            }
        }
        catch
        {
            return false;
        }
       
    }

    /// <summary>
    /// Key filter of the first box: only digits, the dot and backspace (char 8) pass, and anything
    /// else is marked handled and dropped.
    /// </summary>
    private void TextboxEnterKeyPress(object sender, KeyPressEventArgs e)
    {

        if (e.KeyChar.ToString() == "." || char.IsDigit(e.KeyChar) || e.KeyChar == 8)
        {
            // A dot is never inserted. It moves focus to the second box when the first box has
            // text that is not fully selected and is in range; an out-of-range value is selected
            // for retyping.
            if (e.KeyChar.ToString() == ".")
            {
                if (textboxone.Text != string.Empty)
                    if (textboxone.Text.Length != textboxone.SelectionLength)
                        if (ValidateIpEntries(textboxone.Text))
                            textboxtwo.Focus();
                        else
                            textboxone.SelectAll();
                e.Handled = true;
                return;
            }
            else
                if (textboxone.SelectionLength != textboxone.Text.Length)
                    if (textboxone.Text.Length == 2)
                        if (e.KeyChar == 8)
                        {
                            // Reached only when the box holds two unselected characters, so the
                            // key would add a third. Backspace returns unhandled and the box
                            // applies it. For "25" plus "6", 256 fails: the message shows, the box
                            // is reselected and the digit is dropped. For "25" plus "5", focus
                            // moves to the second box.
                            textboxone.Text.Remove(textboxone.Text.Length - 1, 1);
                            return;
                        }
                        else if (!ValidateIpEntries(textboxone.Text + e.KeyChar.ToString()))
                        {
                            textboxone.SelectAll();
                            e.Handled = true;
                            return;
                        }
                        else
                            textboxtwo.Focus();
        }
        else
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// Follows the same rules as the first box, moving on to the third box. A backspace in an empty
    /// second box also moves focus back to the first box, with the caret after its text.
    /// </summary>
    private void TextboxTwoKeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar.ToString() == "." || char.IsDigit(e.KeyChar) || e.KeyChar == 8)
        {
            if (e.KeyChar.ToString() == ".")
            {
                if (textboxtwo.Text != string.Empty)
                    if (textboxtwo.Text.Length != textboxtwo.SelectionLength)
                        if (ValidateIpEntries(textboxtwo.Text))
                            textboxthree.Focus();
                        else
                            textboxtwo.SelectAll();
                e.Handled = true;
                return;
            }
            else
                if (textboxtwo.SelectionLength != textboxtwo.Text.Length)
                {
                    if (textboxtwo.Text.Length == 2)
                        if (e.KeyChar == 8)
                        {
                            textboxtwo.Text.Remove(textboxtwo.Text.Length - 1, 1);
                            return;
                        }
                        else if (!ValidateIpEntries(textboxtwo.Text + e.KeyChar.ToString()))
                        {
                            textboxtwo.SelectAll();
                            e.Handled = true;
                            return;
                        }
                        else
                            textboxthree.Focus();
                }
                else if (textboxtwo.Text.Length == 0)
                    if (e.KeyChar == 8)
                    {
                        // This branch is reached only when the selection covers the whole text,
                        // which an empty box satisfies because 0 equals 0.
                        textboxone.Focus();
                        textboxone.SelectionStart = textboxone.Text.Length;
                        return;
                    }
        }
        else
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// Follows the same rules as the second box, one position later: forward to the fourth box,
    /// back to the second.
    /// </summary>
    private void TextboxThreeKeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar.ToString() == "." || char.IsDigit(e.KeyChar) || e.KeyChar == 8)
        {
            if (e.KeyChar.ToString() == ".")
            {
                if (textboxthree.Text != string.Empty)
                    if (textboxthree.SelectionLength != textboxthree.Text.Length)
                        if (ValidateIpEntries(textboxthree.Text))
                            textboxfour.Focus();
                        else
                            textboxthree.SelectAll();
                e.Handled = true;
                return;
            }
            else
                if (textboxthree.SelectionLength != textboxthree.Text.Length)
                {
                    if (textboxthree.Text.Length == 2)
                        if (e.KeyChar == 8)
                        {
                            textboxthree.Text.Remove(textboxthree.Text.Length - 1, 1);
                            return;
                        }
                        else if (!ValidateIpEntries(textboxthree.Text + e.KeyChar.ToString()))
                        {
                            textboxthree.SelectAll();
                            e.Handled = true;
                            return;
                        }
                        else
                            textboxfour.Focus();
                }
                else if (textboxthree.Text.Length == 0)
                    if (e.KeyChar == 8)
                    {
                        textboxtwo.Focus();
                        textboxtwo.SelectionStart = textboxtwo.Text.Length;
                        return;
                    }
        }
        else
        {
            e.Handled = true;
        }
    }

    /// <summary>
    /// The last box accepts only digits and backspace, so a typed dot is dropped. A valid third
    /// digit stays in this box without moving focus, and backspace in an empty box returns to the
    /// third box.
    /// </summary>
    private void TextboxFourKeyPress(object sender, KeyPressEventArgs e)
    {
        if (char.IsDigit(e.KeyChar) || e.KeyChar == 8)
        {
            if (textboxfour.SelectionLength != textboxfour.Text.Length)
                if (textboxfour.Text.Length == 2)
                    if (e.KeyChar == 8)
                    {
                        textboxfour.Text.Remove(textboxfour.Text.Length - 1, 1);
                        return;
                    }
                    else if (!ValidateIpEntries(textboxfour.Text + e.KeyChar.ToString()))
                    {
                        textboxfour.SelectAll();
                        e.Handled = true;
                        return;
                    }
                    else
                        return;
                else
                    return;
            else if (textboxfour.Text.Length == 0)
                if (e.KeyChar == 8)
                {
                    textboxthree.Focus();
                    textboxthree.SelectionStart = textboxthree.Text.Length;
                    return;
                }
        }
        else
        {
            e.Handled = true;
        }

    }

    /// <summary>
    /// Selecting all on entry lets the next digit replace the octet. The key handlers'
    /// whole-selection check then skips the three-digit test.
    /// </summary>
    private void TextboxEnter(object sender, EventArgs e)
    {
        ((TextBox)sender).SelectAll();
    }

    /// <summary>
    /// Labels take the window colour when enabled and the control colour when disabled, matching
    /// the panel behind them.
    /// </summary>
    private void LabelEnableBackColor(object sender, EventArgs e)
    {
        System.Windows.Forms.Label label = (System.Windows.Forms.Label)sender;
        if (label.Enabled)
            label.BackColor = System.Drawing.SystemColors.Window;
        else
            label.BackColor = System.Drawing.SystemColors.Control;
    }

    /// <summary>
    /// Gives the panel the same enabled and disabled colours as the labels.
    /// </summary>
    private void IPControlEnableBackColor(object sender, EventArgs e)
    {
        Panel ipControl = (Panel)sender;
        if (ipControl.Enabled)
            ipControl.BackColor = System.Drawing.SystemColors.Window;
        else
            ipControl.BackColor = System.Drawing.SystemColors.Control;
    }

    /// <summary>
    /// Shared by all four boxes: marking Left and Right as input keys stops them being used for
    /// focus navigation, so the KeyDown handlers below receive them.
    /// </summary>
    private void Textboxone_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        Keys keydata = e.KeyCode;
        if (keydata == Keys.Left || keydata == Keys.Right)
        {
            e.IsInputKey = true;
        }
    }

    /// <summary>
    /// Right at the end of the first box moves to the start of the second. Left is not handled,
    /// since no box lies before this one.
    /// </summary>
    private void Textboxone_KeyDown(object sender, KeyEventArgs e)
    {
        Keys keydata = e.KeyCode;
        switch (keydata)
        {
            case Keys.Right:
                if (textboxone.SelectionStart >= textboxone.Text.Length)
                {
                    textboxtwo.Focus();
                    textboxtwo.SelectionStart = 0;

                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Left at the start moves to the end of the first box, and Right at the end moves to the start
    /// of the third.
    /// </summary>
    private void Textboxtwo_KeyDown(object sender, KeyEventArgs e)
    {
        Keys keydata = e.KeyCode;
        switch (keydata)
        {
            case Keys.Left:
                if (textboxtwo.SelectionStart == 0)
                {
                    textboxone.Focus();
                    textboxone.SelectionStart = textboxone.Text.Length;                      
                }
                break;
            case Keys.Right:
                if (textboxtwo.SelectionStart >= textboxtwo.Text.Length)
                {
                    textboxthree.Focus();
                    textboxthree.SelectionStart = 0;                        
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Left at the start moves to the end of the second box, and Right at the end moves to the
    /// start of the fourth.
    /// </summary>
    private void Textboxthree_KeyDown(object sender, KeyEventArgs e)
    {
        Keys keydata = e.KeyCode;
        switch (keydata)
        {
            case Keys.Left:
                if (textboxthree.SelectionStart == 0)
                {
                    textboxtwo.Focus();
                    textboxtwo.SelectionStart = textboxtwo.Text.Length;                       
                }
                break;
            case Keys.Right:
                if (textboxthree.SelectionStart >= textboxthree.Text.Length)
                {
                    textboxfour.Focus();
                    textboxfour.SelectionStart = 0;                       
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only Left is handled, since no box follows the fourth.
    /// </summary>
    private void Textboxfour_KeyDown(object sender, KeyEventArgs e)
    {
        Keys keydata = e.KeyCode;
        switch (keydata)
        {
            case Keys.Left:
                if (textboxfour.SelectionStart == 0)
                {
                    textboxthree.Focus();
                    textboxthree.SelectionStart = textboxthree.Text.Length;                        
                }
                break;               
            default:
                break;
        }
    }
}
