/*
 * Builds a new DriverAFileConfiguration from the settings form's controls and writes it to that
 * object's FileName through DataManager, and fills the drop-downs and lists the form reads from.
 * SaveSettings walks nearly every control in turn. It turns check boxes and radio buttons into 0/1
 * flags, parses numeric text with int.TryParse, and hands the currency rows to BuildCurrencyList
 * and the checked grid columns to GetItemGridOrder. ApplyItemGridOrder does the reverse of
 * GetItemGridOrder, turning a bullet-separated code string back into a checked, reordered list.
 * The authTokenSource field is shared by OnAuthTokenEnter, ClearAuthToken and SaveSettings, so the
 * real token survives while the box shows a masked one. The Load and Bind methods set the data
 * sources whose SelectedValue SaveSettings later casts to int or string.
 */
using Torvemex.VFDBox;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Multilang;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;

public sealed partial class SettingsForm : BaseMap
{
    /// <summary>
    /// Reads the controls into the configuration object's Config, then writes it once at the end.
    /// Any write error is shown in a message box and not thrown to the caller.
    /// </summary>
    private void SaveSettings()
    {
        // A new configuration object is made on each save, and its FileName is the target of the
        // final write.
        DriverAFileConfiguration driverAFileConfiguration1 = new DriverAFileConfiguration();

        if (this.baseComboBox2.SelectedItem != null)
            driverAFileConfiguration1.Config.DefaultPrinter = this.baseComboBox2.SelectedItem.ToString();
        driverAFileConfiguration1.Config.IsPrinterDMP = this.checkBox3.Checked == true ? 1 : 0;
        driverAFileConfiguration1.Config.PrintMethod = this.checkBox1.Checked ? 1 : 0;
        driverAFileConfiguration1.Config.PdfInputFolder = this.baseTextBox2.Text;
        driverAFileConfiguration1.Config.PdfOutputFolder = this.baseTextBox1.Text;
        // NotStore is set first so that only a checked checkBox2 changes the option to Store.
        driverAFileConfiguration1.Config.PdfPrintStoreOption = PrintFileStoreOption.NotStore;

        if (this.checkBox2.Checked)
            driverAFileConfiguration1.Config.PdfPrintStoreOption = PrintFileStoreOption.Store;

        if (this.baseComboBox1.SelectedItem != null)
        {
            int result = 0;
            // The keys come from LoadOperationModes as strings ("1", "2", "3"), so SelectedValue
            // is read as string. A missing or unparsable value leaves result at 0, which is then
            // cast to DrvAOperationMode. For example, the entry with key "2" gives mode 2.
            int.TryParse(this.baseComboBox1.SelectedValue as string, out result);

            driverAFileConfiguration1.Config.OperationMode = (DrvAOperationMode)result;
        }

        // If neither radio button is checked, IsPriceTaxIncluding is not assigned here.
        if (this.priceIncludingTaxRadio.Checked)
            driverAFileConfiguration1.Config.IsPriceTaxIncluding = 1;
        else if (this.credentialsRadio.Checked)
            driverAFileConfiguration1.Config.IsPriceTaxIncluding = 0;

        if (this.checkBox14.Checked)
            driverAFileConfiguration1.Config.IsFullItemDiscountAppearAsSubtotalDiscount = 1;
        else
            driverAFileConfiguration1.Config.IsFullItemDiscountAppearAsSubtotalDiscount = 0;

        // These four flags are reset to their off values first. The checks below can then raise
        // each one to its on value without needing an else branch.
        driverAFileConfiguration1.Config.PrintLogo = "False";
        driverAFileConfiguration1.Config.IsForcedToThermal = 0;
        driverAFileConfiguration1.Config.IsBackupEnable = 0;
        driverAFileConfiguration1.Config.IsBalloonMsgEnabled = 0;

        if (this.checkBox11.Checked)
            driverAFileConfiguration1.Config.PrintLogo = "True";

        driverAFileConfiguration1.Config.OpenInterface = 0;
        if (this.checkBox8.Checked)
            driverAFileConfiguration1.Config.OpenInterface = 1;
        if (this.checkBox5.Checked)
            driverAFileConfiguration1.Config.IsForcedToThermal = 1;
        if (this.backupEnableCheckBox.Checked)
            driverAFileConfiguration1.Config.IsBackupEnable = 1;
        if (this.checkBox15.Checked)
            driverAFileConfiguration1.Config.IsReceiptValidationRequired = 1;
        if (this.checkBox16.Checked)
            driverAFileConfiguration1.Config.PrintBatch = 1;
        if (this.checkBox17.Checked)
            driverAFileConfiguration1.Config.GraphicBasedCapturing = 1;
        // Index 0 counts as no selection, so the reason code is assigned only for a later entry.
        // BindDropDowns puts both of these boxes at index 0.
        if (this.comboBox21.SelectedIndex > 0)
            driverAFileConfiguration1.Config.ExemptReasonCode = this.comboBox21.SelectedItem.ToString();
        if (this.comboBox20.SelectedIndex > 0)
            driverAFileConfiguration1.Config.ZeroRatedReasonCode = this.comboBox20.SelectedItem.ToString();
        // Both parts are joined with a dot, so two empty boxes store ".".
        driverAFileConfiguration1.Config.NoVatReasonCode = this.noVatReasonPart1TextBox.Text + "." + this.noVatReasonPart2TextBox.Text;

        if (this.balloonMessageCheckBox.Checked)
            driverAFileConfiguration1.Config.IsBalloonMsgEnabled = 1;
        if (this.dateFormatLabelRadio.Checked)
            driverAFileConfiguration1.Config.DateFormat = this.dateFormatLabel.Text;
        else
            driverAFileConfiguration1.Config.DateFormat = this.dateFormatTextBox.Text;
        driverAFileConfiguration1.Config.DevAdd = this.addressBox.Text;
        driverAFileConfiguration1.Config.DevPort = this.devicePortTextBox.Text;
        // The cast expects the selected value to be a string or null.
        driverAFileConfiguration1.Config.Language = (string)this.comboBox3.SelectedValue;
        driverAFileConfiguration1.Config.CharToIgnore = this.charToIgnoreTextBox.Text;
        driverAFileConfiguration1.Config.Header1 = this.header1TextBox.Text;
        driverAFileConfiguration1.Config.Header2 = this.header2TextBox.Text;
        driverAFileConfiguration1.Config.Header3 = this.header3TextBox.Text;
        driverAFileConfiguration1.Config.Header4 = this.header4TextBox.Text;
        driverAFileConfiguration1.Config.Header5 = this.header5TextBox.Text;
        driverAFileConfiguration1.Config.Header6 = this.header6TextBox.Text;
        driverAFileConfiguration1.Config.Ph1 = this.phone1TextBox.Text;
        driverAFileConfiguration1.Config.Ph2 = this.phone2TextBox.Text;
        driverAFileConfiguration1.Config.Ph3 = this.phone3TextBox.Text;
        driverAFileConfiguration1.Config.Ph4 = this.phone4TextBox.Text;
        driverAFileConfiguration1.Config.Ph5 = this.phone5TextBox.Text;
        driverAFileConfiguration1.Config.Pf1 = this.footer1TextBox.Text;
        driverAFileConfiguration1.Config.Pf2 = this.footer2TextBox.Text;
        driverAFileConfiguration1.Config.Pf3 = this.footer3TextBox.Text;
        driverAFileConfiguration1.Config.Pf4 = this.footer4TextBox.Text;
        driverAFileConfiguration1.Config.Pf5 = this.footer5TextBox.Text;

        if (this.directPrintingRadio.Checked)
            driverAFileConfiguration1.Config.IsDirectPrinting = 1;
        else
            driverAFileConfiguration1.Config.IsDirectPrinting = 0;

        // Stores the key string bound to comboBox1 in BindDropDowns, for example "109" for the
        // first entry, and not the displayed text.
        driverAFileConfiguration1.Config.DecimalSymbol = (string)this.comboBox1.SelectedValue;
        // The amount format keys are the ints 1 and 2 from BindDropDowns, so this unboxes directly
        // to int.
        driverAFileConfiguration1.Config.AmountFormat = (int)this.amountFormatComboBox.SelectedValue;

        if (this.checkBox4.Checked)
            driverAFileConfiguration1.Config.IsProxyEnable = 1;
        driverAFileConfiguration1.Config.ProxyAddress = this.proxyAddressTextBox.Text;
        driverAFileConfiguration1.Config.ProxyUserName = this.passwordBox.Text;
        driverAFileConfiguration1.Config.TimeFormat = this.textBox80.Text;

        // A non-empty value goes through Global.EncryptDecryptText with the flag true before it is
        // stored. An empty box stores the empty text as it is.
        if (!string.IsNullOrEmpty(this.domainBox.Text))
        {
            string str = Global.EncryptDecryptText(this.domainBox.Text, Global.SecurityKey, true);
            driverAFileConfiguration1.Config.ProxyPasscode = str;
        }
        else
            driverAFileConfiguration1.Config.ProxyPasscode = this.domainBox.Text;

        // Port printing and LPT printing are set from separate radio buttons, each to 1 or 0 on
        // its own.
        if (this.portPrintingRadio.Checked)
            driverAFileConfiguration1.Config.IsPortPrinting = 1;
        else
            driverAFileConfiguration1.Config.IsPortPrinting = 0;
        if (this.lptPrintingRadio.Checked)
            driverAFileConfiguration1.Config.IsLPTPrinting = 1;
        else
            driverAFileConfiguration1.Config.IsLPTPrinting = 0;

        driverAFileConfiguration1.Config.LPTPort = this.lptPortTextBox.Text;
        driverAFileConfiguration1.Config.ReceiptLogoPath = this.driverPathBox.Text;
        driverAFileConfiguration1.Config.SerialPort.Name = this.comboBox7.Text;
        // comboBox6 and comboBox5 are bound to the Parity and StopBits enum values, and a boxed
        // enum unboxes to its underlying int.
        driverAFileConfiguration1.Config.SerialPort.Parity = (int)this.comboBox6.SelectedValue;
        driverAFileConfiguration1.Config.SerialPort.StopBits = (int)this.comboBox5.SelectedValue;

        int result1;
        // Text that is not a number leaves result1 at 0, so a bad baud rate is stored as 0.
        int.TryParse(this.baudRateBox.Text, out result1);

        int result2;
        // comboBox10's keys are the numeric strings from BindDropDowns, for example "57600", which
        // parses to 57600.
        int.TryParse(this.comboBox10.SelectedValue.ToString(), out result2);

        driverAFileConfiguration1.Config.SerialPort.BaudRate = result1;
        driverAFileConfiguration1.Config.SerialPort.DataBits = result2;

        if (this.checkBox9.Checked)
            driverAFileConfiguration1.Config.IsTiffPrinting = 1;
        else
            driverAFileConfiguration1.Config.IsTiffPrinting = 0;

        // With no column checked, an empty string is stored. Otherwise the codes of the checked
        // columns are joined in their display order.
        if (this.checkedListBox1.CheckedItems.Count > 0)
            driverAFileConfiguration1.Config.ItemGridOrder = this.GetItemGridOrder();
        else
            driverAFileConfiguration1.Config.ItemGridOrder = string.Empty;

        if (!string.IsNullOrEmpty(this.itemGridRegexTextBox.Text))
            driverAFileConfiguration1.Config.ItemGridRegex = this.itemGridRegexTextBox.Text;
        else
            driverAFileConfiguration1.Config.ItemGridRegex = string.Empty;

        // A blank box defaults to 2 digits. Non-numeric text makes TryParse set result3 to 0, so
        // "3" gives 3, "" gives 2 and "abc" gives 0.
        int result3;
        if (!string.IsNullOrEmpty(this.digitsAfterDecimalTextBox.Text))
            int.TryParse(this.digitsAfterDecimalTextBox.Text, out result3);
        else
            result3 = 2;

        driverAFileConfiguration1.Config.DigitsAfterDecimal = result3;

        if (this.grandTotalDiscountRadio.Checked)
            driverAFileConfiguration1.Config.IsGrandTotalDiscount = 1;
        else
            driverAFileConfiguration1.Config.IsGrandTotalDiscount = 0;

        // With no master HSN entered, MasterHSN is not assigned and label67 shows the prompt, but
        // the save still goes ahead.
        if (!string.IsNullOrEmpty(this.masterHsnTextBox.Text))
            driverAFileConfiguration1.Config.MasterHSN = this.masterHsnTextBox.Text;
        else
            this.label67.Text = Resources.lb_shouldEnterMasterHSN;

        driverAFileConfiguration1.Config.BranchId = this.branchIdTextBox.Text;
        driverAFileConfiguration1.Config.POSId = this.posIdTextBox.Text;
        driverAFileConfiguration1.Config.RegId = this.regIdTextBox.Text;
        driverAFileConfiguration1.Config.ClinetId = this.clientIdTextBox.Text;
        driverAFileConfiguration1.Config.AccessKey = this.accessKeyTextBox.Text;
        driverAFileConfiguration1.Config.TaxId = this.taxIdTextBox.Text;
        driverAFileConfiguration1.Config.SellerName = this.sellerNameTextBox.Text;
        driverAFileConfiguration1.Config.BrandNameAr = this.brandNameArTextBox.Text;
        driverAFileConfiguration1.Config.BrandNameEng = this.brandNameEngTextBox.Text;
        driverAFileConfiguration1.Config.Email = this.emailTextBox.Text;
        driverAFileConfiguration1.Config.MerchantServiceID = this.merchantServiceIdTextBox.Text;
        driverAFileConfiguration1.Config.Certificate = this.certificateTextBox.Text;
        driverAFileConfiguration1.Config.PublicKey = this.publicKeyTextBox.Text;

        // The host radio takes priority. Otherwise the serial-port flag follows the direct or list
        // radio, and it stays unassigned if neither is checked.
        if (this.hostRadio.Checked)
        {
            driverAFileConfiguration1.Config.IsDeviceConnectedOnSerialPort = 0;
            driverAFileConfiguration1.Config.IsDeviceConnectedToLocalServer = 1;
        }
        else
        {
            driverAFileConfiguration1.Config.IsDeviceConnectedToLocalServer = 0;
            if (this.directRadio.Checked)
                driverAFileConfiguration1.Config.IsDeviceConnectedOnSerialPort = 0;
            if (this.listRadio.Checked)
                driverAFileConfiguration1.Config.IsDeviceConnectedOnSerialPort = 1;
        }

        driverAFileConfiguration1.Config.ClientTIN = this.clientTinTextBox.Text;
        driverAFileConfiguration1.Config.POSName = this.posNameTextBox.Text;
        driverAFileConfiguration1.Config.DeviceSerialPort.Name = this.comboBox12.Text;
        // comboBox14 and comboBox13 hold Parity and StopBits values, unboxed to int the same way
        // as for the printer serial port.
        driverAFileConfiguration1.Config.DeviceSerialPort.Parity = (int)this.comboBox14.SelectedValue;
        driverAFileConfiguration1.Config.DeviceSerialPort.StopBits = (int)this.comboBox13.SelectedValue;

        int result4;
        int.TryParse(this.baudRateText.Text, out result4);

        int result5;
        // comboBox11 ends up bound to the same numeric-string keys as comboBox10, so the selected
        // key parses to an int and a failed parse gives 0.
        int.TryParse(this.comboBox11.SelectedValue.ToString(), out result5);

        driverAFileConfiguration1.Config.DeviceSerialPort.BaudRate = result4;
        driverAFileConfiguration1.Config.DeviceSerialPort.DataBits = result5;

        if (this.checkBox10.Checked)
            driverAFileConfiguration1.Config.PrintHash = 1;
        else
            driverAFileConfiguration1.Config.PrintHash = 0;

        // This runs after the language and number fields above are filled and before
        // BuildCurrencyList. That method parses exchange rates with decimal.TryParse, which uses
        // the current thread culture.
        Global.SetThreadCulture(driverAFileConfiguration1.Config.GetEsdCulture());

        driverAFileConfiguration1.Config.CurrencyList = this.BuildCurrencyList();
        driverAFileConfiguration1.Config.LocalServerIP = this.hostBox.Text;
        driverAFileConfiguration1.Config.LocalServerPort = this.localServerPortTextBox.Text;

        // Labels that are blank or only whitespace are skipped, so the field is left unassigned
        // here.
        if (!string.IsNullOrWhiteSpace(this.customerSerialLabelTextBox.Text))
            driverAFileConfiguration1.Config.CUSerialLabel = this.customerSerialLabelTextBox.Text;
        if (!string.IsNullOrWhiteSpace(this.customerInvoiceLabelTextBox.Text))
            driverAFileConfiguration1.Config.CUInvoiceLabel = this.customerInvoiceLabelTextBox.Text;

        driverAFileConfiguration1.Config.AllowedCustomerTIN = this.allowedCustomerTinTextBox.Text;

        // The port is assigned only when something is typed. Text that is not a number stores 0.
        if (!string.IsNullOrWhiteSpace(this.daemonPortBox.Text))
        {
            int result6;
            int.TryParse(this.daemonPortBox.Text, out result6);
            driverAFileConfiguration1.Config.DaemonTcpPort = result6;
        }

        // The three radio buttons map to settings 1, 2 and 3. If none is checked, the setting is
        // not assigned.
        if (this.outputFolderOption1Radio.Checked)
            driverAFileConfiguration1.Config.OutputFolderPathSetting = 1;
        else if (this.outputFolderOption2Radio.Checked)
            driverAFileConfiguration1.Config.OutputFolderPathSetting = 2;
        else if (this.fileNameRadio.Checked)
            driverAFileConfiguration1.Config.OutputFolderPathSetting = 3;

        driverAFileConfiguration1.Config.OutputFolderCustomPath = this.fileNameBox.Text;

        if (this.checkBox12.Checked)
            driverAFileConfiguration1.Config.FailedReceiptPathSetting = 1;
        else
            driverAFileConfiguration1.Config.FailedReceiptPathSetting = 0;

        driverAFileConfiguration1.Config.FailedReceiptFolderName = this.failedReceiptFolderTextBox.Text;

        if (this.checkBox13.Checked)
            driverAFileConfiguration1.Config.OutputFileNameSetting = 1;
        else
            driverAFileConfiguration1.Config.OutputFileNameSetting = 0;

        if (this.enableFolderRadio.Checked)
            driverAFileConfiguration1.Config.ReceiptBackupPathSetting = 1;
        else if (this.disableFolderRadio.Checked)
            driverAFileConfiguration1.Config.ReceiptBackupPathSetting = 0;

        // An empty backup path leaves ReceiptBackupPath unassigned rather than clearing it.
        if (!string.IsNullOrEmpty(this.folderPathBox.Text))
            driverAFileConfiguration1.Config.ReceiptBackupPath = this.folderPathBox.Text;

        if (!string.IsNullOrEmpty(this.authTokenTextBox.Text))
        {
            // If the box still shows the masked form of authTokenSource, the real source token is
            // saved. Any other text counts as a newly typed token. For example, source "abcd1234"
            // with the box showing MaskSecret("abcd1234") saves "abcd1234".
            string tokenValue = !string.IsNullOrEmpty(this.authTokenSource) && this.authTokenTextBox.Text == this.MaskSecret(this.authTokenSource) ? this.authTokenSource : this.authTokenTextBox.Text;
            // The chosen token goes through Global.EncryptDecryptText with the flag true, the same
            // call used for the proxy passcode.
            string authToken = Global.EncryptDecryptText(tokenValue, Global.SecurityKey, true);
            driverAFileConfiguration1.Config.AuthToken = authToken;
        }
        else
            driverAFileConfiguration1.Config.AuthToken = string.Empty;

        if (this.checkBox19.Checked)
            driverAFileConfiguration1.Config.IgnoreNegativeAmountItem = 1;
        else
            driverAFileConfiguration1.Config.IgnoreNegativeAmountItem = 0;
        if (this.checkBox18.Checked)
            driverAFileConfiguration1.Config.IsNegetiveAmountItemPayment = 1;
        else
            driverAFileConfiguration1.Config.IsNegetiveAmountItemPayment = 0;

        // The two radio buttons set 0 or 1, and the field is not assigned when neither is checked.
        if (this.itemDiscountTypeZeroRadio.Checked)
            driverAFileConfiguration1.Config.ItemDiscountType = 0;
        if (this.itemDiscountTypeOneRadio.Checked)
            driverAFileConfiguration1.Config.ItemDiscountType = 1;

        try
        {
            // The whole Config is written in a single call to the file named by the configuration
            // object.
            DataManager dataManager = new DataManager();
            dataManager.WriteDataToFile(driverAFileConfiguration1.Config, driverAFileConfiguration1.FileName);
        }
        catch (CustomException ex)
        {
            // The update-error code shows only its description. Every other CustomException, and
            // any other exception, is prefixed with appName.Name.
            if (ex.Error_code == CustomExceptionCode.DriverconfigurationUpdateError)
                MessageBox.Show(ex.Error_description);
            else
                MessageBox.Show(this.appName.Name + "\n\n" + ex.Error_description);
        }
        catch (Exception ex)
        {
            MessageBox.Show(this.appName.Name + "\n\n" + ex.ToString());
        }
    }

    /// <summary>
    /// When the box gets focus with an enabled, non-empty value, the real text is kept in
    /// authTokenSource and the box shows the masked form. SaveSettings compares the box against
    /// that masked form.
    /// </summary>
    private void OnAuthTokenEnter(object sender, EventArgs e)
    {
        if (this.authTokenTextBox.Enabled && !string.IsNullOrEmpty(this.authTokenTextBox.Text))
        {
            this.authTokenSource = this.authTokenTextBox.Text;
            this.authTokenTextBox.Text = this.MaskSecret(this.authTokenTextBox.Text);
        }
    }

    /// <summary>
    /// Clears the shown token and the kept source together, so SaveSettings cannot save an old
    /// source, then enables the box for new input.
    /// </summary>
    private void ClearAuthToken(object sender, EventArgs e)
    {
        this.authTokenTextBox.Text = this.authTokenSource = string.Empty;
        this.authTokenTextBox.Enabled = true;
    }

    /// <summary>
    /// Makes one CurrDetails entry for each of seven name boxes that is not blank, in row order.
    /// Row 1 is the base entry, with IBC 1 and a rate of exactly 1. Rows 2 to 7 get IBC 0 and the
    /// rate parsed from their rate box. Identifiers are stored in lower case. Any exception is
    /// logged, and the rows added so far are still returned.
    /// </summary>
    private List<CurrDetails> BuildCurrencyList()
    {
        List<CurrDetails> currDetailsList = new List<CurrDetails>();

        try
        {
            // The first entry's object is created even when its name is blank, but it is added
            // only inside the check.
            CurrDetails currDetails1 = new CurrDetails();
            if (!string.IsNullOrWhiteSpace(this.currency1NameTextBox.Text))
            {
                currDetails1.Name = this.currency1NameTextBox.Text;
                currDetails1.IBC = 1;
                currDetails1.ExchangeRate = Decimal.One;
                if (!string.IsNullOrWhiteSpace(this.currency1IdentifierTextBox.Text))
                    currDetails1.Identifiers = this.currency1IdentifierTextBox.Text.ToLower();
                currDetailsList.Add(currDetails1);
            }

            if (!string.IsNullOrWhiteSpace(this.currency2NameTextBox.Text))
            {
                CurrDetails currDetails2 = new CurrDetails();
                currDetails2.Name = this.currency2NameTextBox.Text;
                currDetails2.IBC = 0;
                Decimal aDecimal;
                // decimal.TryParse uses the current culture and sets aDecimal to 0 on failure. So
                // "3.75" gives 3.75 where '.' is the decimal separator, and a blank or bad rate
                // gives 0.
                Decimal.TryParse(this.currency2RateTextBox.Text, out aDecimal);
                currDetails2.ExchangeRate = aDecimal;
                if (!string.IsNullOrWhiteSpace(this.currency2IdentifierTextBox.Text))
                    currDetails2.Identifiers = this.currency2IdentifierTextBox.Text.ToLower();
                currDetailsList.Add(currDetails2);
            }

            if (!string.IsNullOrWhiteSpace(this.currency3NameTextBox.Text))
            {
                CurrDetails currDetails2 = new CurrDetails();
                currDetails2.Name = this.currency3NameTextBox.Text;
                currDetails2.IBC = 0;
                Decimal aDecimal;
                Decimal.TryParse(this.currency3RateTextBox.Text, out aDecimal);
                currDetails2.ExchangeRate = aDecimal;
                if (!string.IsNullOrWhiteSpace(this.currency3IdentifierTextBox.Text))
                    currDetails2.Identifiers = this.currency3IdentifierTextBox.Text.ToLower();
                currDetailsList.Add(currDetails2);
            }

            if (!string.IsNullOrWhiteSpace(this.currency4NameTextBox.Text))
            {
                CurrDetails currDetails2 = new CurrDetails();
                currDetails2.Name = this.currency4NameTextBox.Text;
                currDetails2.IBC = 0;
                Decimal aDecimal;
                Decimal.TryParse(this.currency4RateTextBox.Text, out aDecimal);
                currDetails2.ExchangeRate = aDecimal;
                if (!string.IsNullOrWhiteSpace(this.currency4IdentifierTextBox.Text))
                    currDetails2.Identifiers = this.currency4IdentifierTextBox.Text.ToLower();
                currDetailsList.Add(currDetails2);
            }

            if (!string.IsNullOrWhiteSpace(this.currency5NameTextBox.Text))
            {
                CurrDetails currDetails2 = new CurrDetails();
                currDetails2.Name = this.currency5NameTextBox.Text;
                currDetails2.IBC = 0;
                Decimal aDecimal;
                Decimal.TryParse(this.currency5RateTextBox.Text, out aDecimal);
                currDetails2.ExchangeRate = aDecimal;
                if (!string.IsNullOrWhiteSpace(this.currency5IdentifierTextBox.Text))
                    currDetails2.Identifiers = this.currency5IdentifierTextBox.Text.ToLower();
                currDetailsList.Add(currDetails2);
            }

            if (!string.IsNullOrWhiteSpace(this.currency6NameTextBox.Text))
            {
                CurrDetails currDetails2 = new CurrDetails();
                currDetails2.Name = this.currency6NameTextBox.Text;
                currDetails2.IBC = 0;
                Decimal aDecimal;
                Decimal.TryParse(this.currency6RateTextBox.Text, out aDecimal);
                currDetails2.ExchangeRate = aDecimal;
                if (!string.IsNullOrWhiteSpace(this.currency6IdentifierTextBox.Text))
                    currDetails2.Identifiers = this.currency6IdentifierTextBox.Text.ToLower();
                currDetailsList.Add(currDetails2);
            }

            if (!string.IsNullOrWhiteSpace(this.currency7NameTextBox.Text))
            {
                CurrDetails currDetails2 = new CurrDetails();
                currDetails2.Name = this.currency7NameTextBox.Text;
                currDetails2.IBC = 0;
                Decimal aDecimal;
                Decimal.TryParse(this.currency7RateTextBox.Text, out aDecimal);
                currDetails2.ExchangeRate = aDecimal;
                if (!string.IsNullOrWhiteSpace(this.currency7IdentifierTextBox.Text))
                    currDetails2.Identifiers = this.currency7IdentifierTextBox.Text.ToLower();
                currDetailsList.Add(currDetails2);
            }
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage(Resources.lb_err_onCur);
            VFDLogger.HandleExceptions(ex);
        }

        return currDetailsList;
    }

    /// <summary>
    /// Reorders checkedListBox1 to match a saved order, the kind of string GetItemGridOrder
    /// produces. Each code in the string is moved to the position of its index in the parsed list
    /// and checked. For example, "3•1" puts the item with code 3 at index 0 and the item with code
    /// 1 at index 1, both checked. An empty order leaves the list unchanged.
    /// </summary>
    private void ApplyItemGridOrder(string order)
    {
        if (string.IsNullOrEmpty(order))
            return;
        List<int> intList = new List<int>();
        // Empty pieces are dropped. Pieces that are non-numeric, zero or negative parse to a value
        // that is not positive and are skipped.
        foreach (string str in order.Split(new string[1] { "•" }, StringSplitOptions.RemoveEmptyEntries))
        {
            int result;
            int.TryParse(str, out result);
            if (result > 0)
                intList.Add(result);
        }

        for (int index1 = 0; index1 < intList.Count; ++index1)
        {
            int num1 = -1;
            NameCodePair pair = null;
            // This is a linear search by code over the current item order. pair is used only when
            // a match sets num1.
            for (int index2 = 0; index2 < this.checkedListBox1.Items.Count; ++index2)
            {
                pair = (NameCodePair)this.checkedListBox1.Items[index2];
                if (pair.GetCode() == intList[index1])
                {
                    num1 = index2;
                    break;
                }
            }

            if (num1 >= 0)
            {
                // The item is removed first and then inserted at the target index, so it ends up
                // there with no duplicate left in the list.
                this.checkedListBox1.Items.RemoveAt(num1);
                this.checkedListBox1.Items.Insert(index1, (object)pair);
                this.checkedListBox1.SetItemChecked(index1, true);
            }
        }

        this.checkedListBox1.Refresh();
    }

    /// <summary>
    /// Joins the codes of the checked items in display order, with "•" between them and none after
    /// the last. Codes 3 and 1 give "3•1", and with nothing checked the result is an empty string.
    /// </summary>
    private string GetItemGridOrder()
    {
        string str1 = string.Empty;
        int num = 0;
        foreach (NameCodePair pair in this.checkedListBox1.CheckedItems)
        {
            string str2 = pair.GetCode().ToString();
            // num counts the items already written, so the separator is left off only for the last
            // checked item.
            str1 = num >= this.checkedListBox1.CheckedItems.Count - 1 ? str1 + str2 : str1 + str2 + "•";
            ++num;
        }

        return str1;
    }

    /// <summary>
    /// Binds each combo box to a dictionary through its own BindingSource, with Value as the text
    /// shown and Key as SelectedValue, and selects the first entry. SaveSettings later reads those
    /// keys.
    /// </summary>
    public void BindDropDowns()
    {
        Dictionary<string, string> Dict1 = new Dictionary<string, string>()
        {
            {
                "109",
                "English"
            },
            {
                "121",
                "Arabic"
            }
        };
        // comboBox1's keys are strings, and SaveSettings casts its SelectedValue to string for
        // DecimalSymbol.
        this.comboBox1.DataSource = (object)new BindingSource((object)Dict1, (string)null);
        this.comboBox1.DisplayMember = "Value";
        this.comboBox1.ValueMember = "Key";
        this.comboBox1.SelectedIndex = 0;
        // The keys are ints and the display text is the Name of the two amount-format labels, so
        // SelectedValue unboxes to int in SaveSettings.
        Dictionary<int, string> Dict2 = new Dictionary<int, string>()
        {
            {
                1,
                this.amountFormatLabelOne.Name
            },
            {
                2,
                this.amountFormatLabelTwo.Name
            }
        };
        this.amountFormatComboBox.DataSource = (object)new BindingSource((object)Dict2, (string)null);
        this.amountFormatComboBox.DisplayMember = "Value";
        this.amountFormatComboBox.ValueMember = "Key";
        this.amountFormatComboBox.SelectedIndex = 0;
        Dictionary<string, string> Dict3 = new Dictionary<string, string>()
        {
            {
                "0",
                "0"
            }
        };

        this.comboBox9.DataSource = (object)new BindingSource((object)Dict3, (string)null);
        this.comboBox9.DisplayMember = "Value";
        this.comboBox9.ValueMember = "Key";
        this.comboBox9.SelectedIndex = 0;
        // comboBox11 is bound to Dict4 again further down, and that later binding is the one that
        // stays.
        this.comboBox11.DataSource = (object)new BindingSource((object)Dict3, (string)null);
        this.comboBox11.DisplayMember = "Value";
        this.comboBox11.ValueMember = "Key";
        this.comboBox11.SelectedIndex = 0;
        Dictionary<string, string> Dict4 = new Dictionary<string, string>()
        {
            {
                "0",
                "0"
            },
            {
                "57600",
                "57600"
            },
            {
                "115200",
                "115200"
            },
            {
                "230400",
                "230400"
            }
        };

        // These numeric-string keys are what SaveSettings parses for the DataBits of both serial
        // ports.
        this.comboBox10.DataSource = (object)new BindingSource((object)Dict4, (string)null);
        this.comboBox10.DisplayMember = "Value";
        this.comboBox10.ValueMember = "Key";
        this.comboBox10.SelectedIndex = 0;
        this.comboBox11.DataSource = (object)new BindingSource((object)Dict4, (string)null);
        this.comboBox11.DisplayMember = "Value";
        this.comboBox11.ValueMember = "Key";
        this.comboBox11.SelectedIndex = 0;
        Dictionary<string, string> Dict5 = new Dictionary<string, string>()
        {
            {
                "None",
                "None"
            }
        };

        this.comboBox8.DataSource = (object)new BindingSource((object)Dict5, (string)null);
        this.comboBox8.DisplayMember = "Value";
        this.comboBox8.ValueMember = "Key";
        this.comboBox8.SelectedIndex = 0;
        Dictionary<string, string> Dict6 = new Dictionary<string, string>()
        {
            {
                "Jpeg",
                "Jpeg"
            }
        };
        this.comboBox4.DataSource = (object)new BindingSource((object)Dict6, (string)null);
        this.comboBox4.DisplayMember = "Value";
        this.comboBox4.ValueMember = "Key";
        this.comboBox4.SelectedIndex = 0;
        // These two boxes get no data source here, so setting index 0 needs items already present
        // in them.
        this.comboBox21.SelectedIndex = 0;
        this.comboBox20.SelectedIndex = 0;
    }

    /// <summary>
    /// Fills both port combo boxes with the port names found, each name used as both key and text.
    /// If no port is found, the method returns before any binding. Errors are logged and not
    /// rethrown.
    /// </summary>
    private void LoadSerialPortNames()
    {
        try
        {
            string[] portNames = SerialPort.GetPortNames();
            if (portNames.Length <= 0)
                return;
            Dictionary<string, string> Dict = new Dictionary<string, string>();
            foreach (string str in portNames)
                Dict.Add(str, str);
            // Each combo box gets its own BindingSource over the shared dictionary, so its
            // selected port can change without changing the other's.
            this.comboBox7.DataSource = (object)new BindingSource((object)Dict, (string)null);
            this.comboBox7.DisplayMember = "Value";
            this.comboBox7.ValueMember = "Key";
            this.comboBox7.SelectedIndex = 0;
            this.comboBox12.DataSource = (object)new BindingSource((object)Dict, (string)null);
            this.comboBox12.DisplayMember = "Value";
            this.comboBox12.ValueMember = "Key";
            this.comboBox12.SelectedIndex = 0;
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("Error while accessing serial port in Driver A configuration UI." + ex.Message);
        }
    }

    /// <summary>
    /// Binds the printer and device port combo boxes to the Parity and StopBits enum values. Each
    /// box gets its own array from Enum.GetValues, so each keeps its own selection. Failures are
    /// only logged.
    /// </summary>
    private void LoadSerialParityAndStopBits()
    {
        try
        {
            this.comboBox6.DataSource = (object)Enum.GetValues(typeof(Parity));
            this.comboBox14.DataSource = (object)Enum.GetValues(typeof(Parity));
            this.comboBox5.DataSource = (object)Enum.GetValues(typeof(StopBits));
            this.comboBox13.DataSource = (object)Enum.GetValues(typeof(StopBits));
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("ERROR while getting the serial port parity and stop bits. " + ex.Message);
        }
    }

    /// <summary>
    /// The offline entry "1" is always offered. The test-mode entry "3" is added only when
    /// config.IsTestModeRequired is set, and the online entry "2" only when hideOnlineMode is
    /// false. SaveSettings parses these keys into DrvAOperationMode.
    /// </summary>
    private void LoadOperationModes(bool hideOnlineMode)
    {
        this.baseComboBox1.Items.Clear();
        Dictionary<string, string> Dict = new Dictionary<string, string>();
        Dict.Add("1", Resources.lb_offlineInv);
        if (this.config.IsTestModeRequired)
            Dict.Add("3", Resources.lb_TestModeSale);
        if (!hideOnlineMode)
            Dict.Add("2", Resources.lb_onlineInv);
        this.baseComboBox1.DataSource = (object)new BindingSource((object)Dict, (string)null);
        this.baseComboBox1.ValueMember = "Key";
        this.baseComboBox1.DisplayMember = "Value";
    }

    /// <summary>
    /// Adds the name of each installed printer to baseComboBox2 as a plain string, except those
    /// that Global.IsRestrictedPrinter rejects. SaveSettings stores the selected string as
    /// DefaultPrinter.
    /// </summary>
    private void LoadPrinters()
    {
        this.baseComboBox2.Items.Clear();
        for (int index = 0; index < PrinterSettings.InstalledPrinters.Count; ++index)
        {
            string installedPrinter = PrinterSettings.InstalledPrinters[index];
            if (!Global.IsRestrictedPrinter(installedPrinter))
                this.baseComboBox2.Items.Add((object)installedPrinter);
        }
    }
}
