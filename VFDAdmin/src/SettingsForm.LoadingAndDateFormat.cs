/*
 * Fills the settings form from the saved driver configuration and manages the date-format pickers.
 * LoadConfiguration reads the configuration through DataManager. If that read fails or yields
 * nothing, it falls back to a default ConfigDrvA. It then writes each setting into its control,
 * and ends by refreshing the decimal and amount previews and calling SetDateFormat. SetDateFormat
 * uses SplitDateFormat to cut a pattern into three letter runs, works out their order, and selects
 * the order and segment combos. Whenever the order, a segment or a port radio changes,
 * RebuildTemplateRows builds a new list of candidate patterns for comboBox17 through
 * BuildFormatVariants and the ConvertToListItems overloads. The code also uses the fields config,
 * authTokenSource, labelTexts and loadedAt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Globalization;

using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Common.Multilang;
using Torvemex.VFDBox.Core.Logging;

public sealed partial class SettingsForm : BaseMap
{
    /// <summary>
    /// Loading runs in a fixed order: read the file, fall back to a default, fill the controls, and
    /// finally refresh the previews and date pickers that depend on the values already set.
    /// </summary>
    private void LoadConfiguration()
    {
        // The file name comes from this object, and the loaded settings are stored back on its
        // Config property.
        DriverAFileConfiguration drvafc = new DriverAFileConfiguration();

        try
        {
            DataManager dmanager = new DataManager();
            drvafc.Config = dmanager.GetDatafromConfig(drvafc.FileName);
            // When the stored decimal symbol differs from StringTable.Value, the thread culture is
            // switched to the one the configuration names, and the file is read a second time. The
            // second read therefore runs under that culture.
            if (drvafc.Config.DecimalSymbol != StringTable.Value)
            {
                Global.SetThreadCulture(drvafc.Config.GetEsdCulture());
                drvafc.Config = dmanager.GetDatafromConfig(drvafc.FileName);
            }
        }
        catch (CustomException ex)
        {
            // Both branches log only the exception's description; other exceptions log the full
            // ToString text. In every case loading goes on, and the null check below supplies
            // defaults.
            if (ex.Error_code == CustomExceptionCode.ReadFileError)
            {
                VFDLogger.LogErrorMessage(ex.Error_description);
            }
            else
            {
                VFDLogger.LogErrorMessage(ex.Error_description);
            }
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("Exception - LoadConfiguration : " + ex.ToString());
        }

        // A failed first read leaves Config null, so a fresh ConfigDrvA is used; every control
        // below can then read properties without a null check on Config itself.
        if (drvafc.Config == null)
        {
            drvafc.Config = new ConfigDrvA();
        }

        //Printer
        for (int i = 0; i < ((ComboBox)baseComboBox2).Items.Count; i++)
        {
            // Match is by exact string equality; if no printer name matches, the combo keeps
            // whatever selection it already had.
            if ((string)((ComboBox)baseComboBox2).Items[i] == drvafc.Config.DefaultPrinter)
            {
                ((ListControl)baseComboBox2).SelectedIndex = i;
                break;
            }
        }
        // Only the value 1 counts as checked; 0 and any other number give false.
        checkBox3.Checked = (drvafc.Config.IsPrinterDMP == 1 ? true : false);

        //Folder
        ((Control)this.baseTextBox2).Text = drvafc.Config.PdfInputFolder;
        ((Control)this.baseTextBox1).Text = drvafc.Config.PdfOutputFolder;

        //Mode
        checkBox2.Checked = true;
        // The enum is turned into its number and then into a string, so a match needs the combo's
        // values to be those numeric strings; for example, mode 2 selects the entry whose value is
        // "2".
        int opmode = (int)drvafc.Config.OperationMode;
        ((ListControl)baseComboBox1).SelectedValue = opmode.ToString();

        //Proxy
        checkBox4.Checked = (drvafc.Config.IsProxyEnable == 1 ? true : false);
        // The proxy user name goes into passwordBox, and the passcode below goes into domainBox
        // and textBox7; the later validators check these same boxes.
        passwordBox.Text = drvafc.Config.ProxyUserName;
        proxyAddressTextBox.Text = drvafc.Config.ProxyAddress;

        if (!string.IsNullOrEmpty(drvafc.Config.ProxyPasscode))
        {
            // A stored passcode is passed through Global.EncryptDecryptText with StringTable.Key
            // and false, and the result is shown in both boxes. An empty or null passcode is
            // copied as it is.
            string pp = Global.EncryptDecryptText(drvafc.Config.ProxyPasscode, StringTable.Key, false);
            domainBox.Text = pp;
            textBox7.Text = pp;
        }
        else
        {
            domainBox.Text = drvafc.Config.ProxyPasscode;
            textBox7.Text = drvafc.Config.ProxyPasscode;
        }

        // A stored token is decoded into authTokenSource, which keeps the full value. The box
        // shows only the masked form and is disabled, so the masked text cannot be edited. With no
        // token, the box is cleared and left editable.
        if (!string.IsNullOrEmpty(drvafc.Config.AuthToken))
        {
            this.authTokenSource = Global.EncryptDecryptText(drvafc.Config.AuthToken, StringTable.Key, false);
            authTokenTextBox.Text = MaskSecret(authTokenSource);
            authTokenTextBox.Enabled = false;
        }
        else
        {
            authTokenTextBox.Text = string.Empty;
            authTokenTextBox.Enabled = true;
        }

        //Receipt Print Logo
        if (drvafc.Config.PrintLogo == StringTable.ExChangeRateOne)
        {
            // Like several flags below, this only ever sets the box to checked; when the value is
            // anything else, the control keeps its designer state rather than being cleared.
            checkBox11.Checked = true;
        }

        // Values other than 0 or 1 select neither radio, so both keep their current state.
        if (drvafc.Config.IsPriceTaxIncluding == 1)
        {
            priceIncludingTaxRadio.Checked = true;
        }
        else if (drvafc.Config.IsPriceTaxIncluding == 0)
        {
            credentialsRadio.Checked = true;
        }

        // Unlike the one-way flags nearby, this flag clears the box explicitly when it is not 1.
        if (drvafc.Config.IsFullItemDiscountAppearAsSubtotalDiscount == 1)
        {
            checkBox14.Checked = true;
        }
        else
        {
            checkBox14.Checked = false;
        }

        //OpenInterface
        if (drvafc.Config.OpenInterface == 1)
        {
            checkBox8.Checked = true;
        }

        // Device address and port are copied as raw strings, with no parsing.
        addressBox.Text = drvafc.Config.DevAdd;
        this.devicePortTextBox.Text = drvafc.Config.DevPort;

        // These flags only turn their check boxes on when the value is 1; other values leave them
        // unchanged.
        if (drvafc.Config.IsForcedToThermal == 1)
        {
            checkBox5.Checked = true;
        }

        if (drvafc.Config.IsBackupEnable == 1)
        {
            backupEnableCheckBox.Checked = true;
        }

        if (drvafc.Config.IsBalloonMsgEnabled == 1)
        {
            balloonMessageCheckBox.Checked = true;
        }

        if (drvafc.Config.IsTiffPrinting == 1)
        {
            checkBox9.Checked = true;
        }

        if (drvafc.Config.IsReceiptValidationRequired == 1)
        {
            checkBox15.Checked = true;
        }

        if (drvafc.Config.PrintBatch == 1)
        {
            checkBox16.Checked = true;
        }

        if (drvafc.Config.GraphicBasedCapturing == 1)
        {
            checkBox17.Checked = true;
        }

        //Direct Printing
        if (drvafc.Config.IsDirectPrinting == 1)
        {
            // Any value other than 1 selects driverNoneRadio, so one of the two radios is always
            // chosen.
            directPrintingRadio.Checked = true;
        }
        else
        {
            driverNoneRadio.Checked = true;
        }

        driverPathBox.Text = drvafc.Config.ReceiptLogoPath;

        //Exempt Reason Code
        if (!string.IsNullOrEmpty(drvafc.Config.ExemptReasonCode))
        {
            // The reason-code combos are matched by exact string; when there is no match, or the
            // code is empty, the selection is left unchanged.
            for (int i = 0; i < comboBox21.Items.Count; i++)
            {
                if ((string)comboBox21.Items[i] == drvafc.Config.ExemptReasonCode)
                {
                    comboBox21.SelectedIndex = i;
                    break;
                }
            }
        }
        //Zero Rate Reason Code
        if (!string.IsNullOrEmpty(drvafc.Config.ZeroRatedReasonCode))
        {
            for (int i = 0; i < comboBox20.Items.Count; i++)
            {
                if ((string)comboBox20.Items[i] == drvafc.Config.ZeroRatedReasonCode)
                {
                    comboBox20.SelectedIndex = i;
                    break;
                }
            }
        }
        //No Vat Reason Code
        if (!string.IsNullOrEmpty(drvafc.Config.NoVatReasonCode))
        {
            // Only the text after the first StringTable.NoVatReasonCodeSplit is shown. If the
            // separator is missing, IndexOf returns -1, Substring(0) returns the whole code, and
            // the whole code is shown.
            int indexOf = drvafc.Config.NoVatReasonCode.IndexOf(StringTable.NoVatReasonCodeSplit);
            string txtVal = drvafc.Config.NoVatReasonCode.Substring(indexOf + 1);
            if (!string.IsNullOrEmpty(txtVal))
            {
                this.noVatReasonPart2TextBox.Text = txtVal;
            }
        }

        // These combos are set by value, so the stored decimal symbol, amount format and language
        // must equal one of each combo's item values to be selected.
        this.comboBox1.SelectedValue = drvafc.Config.DecimalSymbol;
        this.amountFormatComboBox.SelectedValue = drvafc.Config.AmountFormat;
        this.comboBox3.SelectedValue = drvafc.Config.Language;
        this.digitsAfterDecimalTextBox.Text = drvafc.Config.DigitsAfterDecimal.ToString();
        this.charToIgnoreTextBox.Text = drvafc.Config.CharToIgnore;

        //Device
        if (drvafc.Config.IsDeviceConnectedToLocalServer == 1)
        {
            // A local-server connection takes priority over the serial flag. The other two device
            // radios are cleared, and the action button is hidden only in this case.
            hostRadio.Checked = true;
            listRadio.Checked = false;
            directRadio.Checked = false;
            this.actionButton.Hide();
        }
        else
        {
            this.hostRadio.Checked = false;
            this.actionButton.Show();

            // Without a local server, the serial-port flag chooses between listRadio and
            // directRadio, and exactly one of them is checked.
            if (drvafc.Config.IsDeviceConnectedOnSerialPort == 1)
            {
                listRadio.Checked = true;
                directRadio.Checked = false;
            }
            else
            {
                listRadio.Checked = false;
                directRadio.Checked = true;
            }
        }

        this.clientTinTextBox.Text = drvafc.Config.ClientTIN;
        this.posNameTextBox.Text = drvafc.Config.POSName;

        //local
        bool found = false;
        int mindex = 0;
        // The items are walked as KeyValuePair<string,string>, and mindex counts the entries
        // before the match. For example, a saved port equal to the third item's value stops the
        // loop with mindex 2.
        foreach (KeyValuePair<string, string> item in comboBox12.Items)
        {
            if (item.Value.ToString() == drvafc.Config.DeviceSerialPort.Name)
            {
                found = true;
                break;
            }
            mindex++;
        }
        if (found)
        {
            comboBox12.SelectedIndex = mindex;
        }
        else
        {
            // When the saved port is not in the list, the selection is cleared and the name is
            // written as free text, so an unlisted port name still appears in the box.
            comboBox12.SelectedIndex = -1;
            comboBox12.Text = drvafc.Config.DeviceSerialPort.Name;
        }

        baudRateText.Text = drvafc.Config.DeviceSerialPort.BaudRate.ToString();

        mindex = 0;
        found = false;
        foreach (KeyValuePair<string, string> item in comboBox11.Items)
        {
            string dataBit = item.Value.ToString();
            // Data bits are compared as strings, so the stored number 8 matches an item whose
            // value is "8"; with no match, the first entry is selected.
            if (dataBit == drvafc.Config.DeviceSerialPort.DataBits.ToString())
            {
                found = true;
                break;
            }
            mindex++;
        }
        comboBox11.SelectedIndex = (found ? mindex : 0);

        // Parity and stop bits are cast from the stored numbers to the System.IO.Ports enums, so
        // the combos must hold enum values for SelectedItem to match.
        comboBox14.SelectedItem = (Parity)(drvafc.Config.DeviceSerialPort.Parity);
        comboBox13.SelectedItem = (StopBits)(drvafc.Config.DeviceSerialPort.StopBits);

        // Port printing takes priority over LPT printing; when neither flag is 1, the local port
        // radio is chosen, so exactly one of the three is checked.
        if (drvafc.Config.IsPortPrinting == 1)
        {
            portPrintingRadio.Checked = true;
            lptPrintingRadio.Checked = false;
            localPortRadio.Checked = false;
        }
        else if (drvafc.Config.IsLPTPrinting == 1)
        {
            lptPrintingRadio.Checked = true;
            portPrintingRadio.Checked = false;
            localPortRadio.Checked = false;
        }
        else
        {
            localPortRadio.Checked = true;
            lptPrintingRadio.Checked = false;
            portPrintingRadio.Checked = false;
        }

        lptPortTextBox.Text = drvafc.Config.LPTPort;
        mindex = 0;
        found = false;
        // The printer's serial port uses the same lookup as the device port above, with comboBox7
        // and comboBox10 in place of comboBox12 and comboBox11.
        foreach (KeyValuePair<string, string> item in comboBox7.Items)
        {
            if (item.Value.ToString() == drvafc.Config.SerialPort.Name)
            {
                found = true;
                break;
            }
            mindex++;
        }
        if (found)
        {
            comboBox7.SelectedIndex = mindex;
        }
        else
        {
            comboBox7.SelectedIndex = -1;
            comboBox7.Text = drvafc.Config.SerialPort.Name;
        }

        baudRateBox.Text = drvafc.Config.SerialPort.BaudRate.ToString();

        mindex = 0;
        found = false;
        foreach (KeyValuePair<string, string> item in comboBox10.Items)
        {
            string dataBit = item.Value.ToString();
            if (dataBit == drvafc.Config.SerialPort.DataBits.ToString())
            {
                found = true;
                break;
            }
            mindex++;
        }
        comboBox10.SelectedIndex = (found ? mindex : 0);

        comboBox6.SelectedItem = (Parity)(drvafc.Config.SerialPort.Parity);
        comboBox5.SelectedItem = (StopBits)(drvafc.Config.SerialPort.StopBits);

        header1TextBox.Text = drvafc.Config.Header1;
        header2TextBox.Text = drvafc.Config.Header2;
        header3TextBox.Text = drvafc.Config.Header3;
        header4TextBox.Text = drvafc.Config.Header4;
        header5TextBox.Text = drvafc.Config.Header5;
        header6TextBox.Text = drvafc.Config.Header6;

        phone1TextBox.Text = drvafc.Config.Ph1;
        phone2TextBox.Text = drvafc.Config.Ph2;
        phone3TextBox.Text = drvafc.Config.Ph3;
        phone4TextBox.Text = drvafc.Config.Ph4;
        phone5TextBox.Text = drvafc.Config.Ph5;

        footer1TextBox.Text = drvafc.Config.Pf1;
        footer2TextBox.Text = drvafc.Config.Pf2;
        footer3TextBox.Text = drvafc.Config.Pf3;
        footer4TextBox.Text = drvafc.Config.Pf4;
        footer5TextBox.Text = drvafc.Config.Pf5;
        itemGridRegexTextBox.Text = drvafc.Config.ItemGridRegex;

        // The item grid order string is handed over as stored; how it is applied is handled by
        // ApplyItemGridOrder.
        this.ApplyItemGridOrder(drvafc.Config.ItemGridOrder);

        if (drvafc.Config.IsGrandTotalDiscount == 1)
        {
            grandTotalDiscountRadio.Checked = true;
        }
        else
        {
            radioButton6.Checked = true;
        }
        accessKeyTextBox.Text = drvafc.Config.AccessKey;
        taxIdTextBox.Text = drvafc.Config.TaxId;
        branchIdTextBox.Text = drvafc.Config.BranchId;
        posIdTextBox.Text = drvafc.Config.POSId;
        regIdTextBox.Text = drvafc.Config.RegId;
        clientIdTextBox.Text = drvafc.Config.ClinetId;
        sellerNameTextBox.Text = drvafc.Config.SellerName;
        brandNameEngTextBox.Text = drvafc.Config.BrandNameEng;
        brandNameArTextBox.Text = drvafc.Config.BrandNameAr;
        textBox80.Text = drvafc.Config.TimeFormat;
        emailTextBox.Text = drvafc.Config.Email;

        merchantServiceIdTextBox.Text = drvafc.Config.MerchantServiceID;
        certificateTextBox.Text = drvafc.Config.Certificate;
        publicKeyTextBox.Text = drvafc.Config.PublicKey;

        // The popup data is filled only when a master HSN value exists; an empty value leaves the
        // text box and the popup untouched.
        if (!string.IsNullOrEmpty(drvafc.Config.MasterHSN))
        {
            masterHsnTextBox.Text = drvafc.Config.MasterHSN;
            FillPopupData(drvafc.Config.MasterHSN);
        }

        // A saved currency list fills the currency slots. Without one, the first slot gets the
        // base currency from the form's config field, the rate StringTable.ExChangeRate, and that
        // config's identifiers joined by StringTable.Comma.
        if (drvafc.Config.CurrencyList != null && drvafc.Config.CurrencyList.Count > 0)
        {
            this.ConvertToListItems(drvafc.Config.CurrencyList);
        }
        else
        {
            currency1NameTextBox.Text = config.BaseCurrency;
            textBox52.Text = StringTable.ExChangeRate;
            if (config.CurrencyIdentifiers != null && config.CurrencyIdentifiers.Count > 0)
            {
                currency1IdentifierTextBox.Text = string.Join(StringTable.Comma, config.CurrencyIdentifiers);
            }
        }

        // Hash printing is set both ways, so a stored 0 clears a box that was checked earlier.
        if (drvafc.Config.PrintHash == 1)
        {
            this.checkBox10.Checked = true;
        }
        else
        {
            this.checkBox10.Checked = false;
        }
        this.hostBox.Text = drvafc.Config.LocalServerIP;
        this.localServerPortTextBox.Text = drvafc.Config.LocalServerPort;
        this.customerSerialLabelTextBox.Text = drvafc.Config.CUSerialLabel;
        this.customerInvoiceLabelTextBox.Text = drvafc.Config.CUInvoiceLabel;
        this.allowedCustomerTinTextBox.Text = drvafc.Config.AllowedCustomerTIN;
        this.daemonPortBox.Text = drvafc.Config.DaemonTcpPort.ToString();
        retryCount = drvafc.Config.DaemonTcpPort;
        elapsedSeconds = retryCount;

        this.fileNameBox.Text = drvafc.Config.OutputFolderCustomPath;

        // Settings 1 and 2 lock the custom path box, and 3 unlocks it; any other value changes
        // neither the radios nor the box.
        if (drvafc.Config.OutputFolderPathSetting == 1)
        {
            this.outputFolderOption1Radio.Checked = true;
            this.fileNameBox.Enabled = false;
        }
        else if (drvafc.Config.OutputFolderPathSetting == 2)
        {
            this.outputFolderOption2Radio.Checked = true;
            this.fileNameBox.Enabled = false;
        }
        else if (drvafc.Config.OutputFolderPathSetting == 3)
        {
            this.fileNameRadio.Checked = true;
            this.fileNameBox.Enabled = true;
        }

        this.failedReceiptFolderTextBox.Text = drvafc.Config.FailedReceiptFolderName;
        // The failed-receipt folder box can be edited only when its check box is on, and both are
        // set together here.
        if (drvafc.Config.FailedReceiptPathSetting == 1)
        {
            this.checkBox12.Checked = true;
            this.failedReceiptFolderTextBox.Enabled = true;
        }
        else
        {
            this.checkBox12.Checked = false;
            this.failedReceiptFolderTextBox.Enabled = false;
        }

        //Receipt Name
        if (drvafc.Config.OutputFileNameSetting == 1)
        {
            this.checkBox13.Checked = true;
        }
        else
        {
            this.checkBox13.Checked = false;
        }

        //Receipt Back Up Path
        if (drvafc.Config.ReceiptBackupPathSetting == 1)
        {
            this.enableFolderRadio.Checked = true;
        }
        else
        {
            this.disableFolderRadio.Checked = true;
        }

        //Ignore Negative Amount Items
        if (drvafc.Config.IgnoreNegativeAmountItem == 1)
        {
            this.checkBox19.Checked = true;
        }
        else
        {
            this.checkBox19.Checked = false;
        }
        //Add Negative Amount Items in Payment Tax
        if (drvafc.Config.IsNegetiveAmountItemPayment == 1)
        {
            this.checkBox18.Checked = true;
        }
        else
        {
            this.checkBox18.Checked = false;
        }

        //Item discount type
        if (drvafc.Config.ItemDiscountType == 0)
        {
            this.itemDiscountTypeZeroRadio.Checked = true;
        }
        if (drvafc.Config.ItemDiscountType == 1)
        {
            this.itemDiscountTypeOneRadio.Checked = true;
        }

        this.folderPathBox.Text = drvafc.Config.ReceiptBackupPath;
        // The previews are refreshed explicitly after their combos have been set, so they show the
        // loaded values rather than the earlier ones.
        this.UpdateDecimalSymbolPreview();
        this.UpdateAmountFormatHints();

        // SetDateFormat needs a non-empty DateFormat, because SplitDateFormat reads its first
        // character. A pattern containing "/" or "-" checks primaryPanelRadio and is also copied
        // into dateFormatTextBox; any other pattern checks dateFormatLabelRadio.
        this.SetDateFormat(drvafc.Config.DateFormat);
        if (drvafc.Config.DateFormat.Contains("/") || drvafc.Config.DateFormat.Contains("-"))
        {
            this.primaryPanelRadio.Checked = true;
            this.dateFormatLabelRadio.Checked = false;
            this.dateFormatTextBox.Text = drvafc.Config.DateFormat;
        }
        else
        {
            this.dateFormatLabelRadio.Checked = true;
            this.primaryPanelRadio.Checked = false;
        }
    }

    /// <summary>
    /// Keeps the first three and last three characters and replaces each character in between with
    /// StringTable.MaskChar. A 10-character token gives its first 3 characters, 4 mask characters,
    /// and its last 3. A token of six characters or fewer comes back with nothing replaced.
    /// </summary>
    private string MaskSecret(string token)
    {
        string maskToken = string.Empty;

        char[] cha = token.ToCharArray();
        for (int i = 0; i < cha.Length; i++)
        {
            if (i < 3 || i >= (cha.Length - 3))
            {
                maskToken += cha[i].ToString();
            }
            else
            {
                maskToken += StringTable.MaskChar;
            }
        }
        return maskToken;
    }

    /// <summary>
    /// Copies up to seven currencies into the seven fixed slots by position; entries past the
    /// seventh are ignored, and slots with no entry keep their current text.
    /// </summary>
    private void ConvertToListItems(List<CurrDetails> currDetails)
    {
        for (int i = 0; i < currDetails.Count; i++)
        {
            switch (i)
            {
                case 0:
                    // The first slot is kept for the base currency, compared without regard to
                    // case. If the first saved entry names another currency, the slot shows the
                    // base currency at rate StringTable.ExChangeRateOne, and that saved entry is
                    // shown nowhere.
                    if (currDetails[i].Name.ToLower() != config.BaseCurrency.ToLower())
                    {
                        this.currency1NameTextBox.Text = config.BaseCurrency;
                        this.textBox52.Text = StringTable.ExChangeRateOne;
                    }
                    else
                    {
                        this.currency1NameTextBox.Text = currDetails[i].Name;
                        this.currency1IdentifierTextBox.Text = currDetails[i].Identifiers;
                        this.textBox52.Text = currDetails[i].ExchangeRate.ToString();
                    }
                    break;

                case 1:
                    this.currency2NameTextBox.Text = currDetails[i].Name;
                    this.currency2IdentifierTextBox.Text = currDetails[i].Identifiers;
                    this.currency2RateTextBox.Text = currDetails[i].ExchangeRate.ToString();
                    break;

                case 2:
                    this.currency3NameTextBox.Text = currDetails[i].Name;
                    this.currency3IdentifierTextBox.Text = currDetails[i].Identifiers;
                    this.currency3RateTextBox.Text = currDetails[i].ExchangeRate.ToString();
                    break;

                case 3:
                    this.currency4NameTextBox.Text = currDetails[i].Name;
                    this.currency4IdentifierTextBox.Text = currDetails[i].Identifiers;
                    this.currency4RateTextBox.Text = currDetails[i].ExchangeRate.ToString();
                    break;

                case 4:
                    this.currency5NameTextBox.Text = currDetails[i].Name;
                    this.currency5IdentifierTextBox.Text = currDetails[i].Identifiers;
                    this.currency5RateTextBox.Text = currDetails[i].ExchangeRate.ToString();
                    break;
                case 5:
                    this.currency6NameTextBox.Text = currDetails[i].Name;
                    this.currency6IdentifierTextBox.Text = currDetails[i].Identifiers;
                    this.currency6RateTextBox.Text = currDetails[i].ExchangeRate.ToString();
                    break;
                case 6:
                    this.currency7NameTextBox.Text = currDetails[i].Name;
                    this.currency7IdentifierTextBox.Text = currDetails[i].Identifiers;
                    this.currency7RateTextBox.Text = currDetails[i].ExchangeRate.ToString();
                    break;
            }
        }
    }

    /// <summary>
    /// Puts the chosen folder into the input-folder box. Cancelling the dialog leaves the box
    /// unchanged, and any exception is logged without being shown.
    /// </summary>
    private void BrowsePdfInputFolder(object sender, EventArgs e)
    {
        try
        {
            using (System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                fbd.Description = tooltipText.Name;
                fbd.ShowNewFolderButton = true;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    ((Control)this.baseTextBox2).Text = fbd.SelectedPath;
                }
            }
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("Exception - txt_ippmb_Click : " + ex.Message);
        }
    }

    /// <summary>
    /// Works the same way as the input browser, but writes to the output-folder box and uses
    /// titleText for the dialog description.
    /// </summary>
    private void BrowsePdfOutputFolder(object sender, EventArgs e)
    {
        try
        {
            using (System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                fbd.Description = titleText.Name;
                fbd.ShowNewFolderButton = true;
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    ((Control)this.baseTextBox1).Text = fbd.SelectedPath;
                }
            }
        }
        catch (Exception ex)
        {
            VFDLogger.LogErrorMessage("Exception - txt_ippmb_Click : " + ex.Message);
        }
    }

    private void OnDecimalSymbolChanged(object sender, EventArgs e)
    {
        UpdateDecimalSymbolPreview();
    }

    /// <summary>
    /// Builds the separator preview from the chosen decimal symbol. A comma decimal uses
    /// StringTable.Value as the other separator, and StringTable.Value uses a comma. Any other
    /// symbol gives an empty separator. When SelectedValue is not a string, textBox1 is left
    /// unchanged.
    /// </summary>
    private void UpdateDecimalSymbolPreview()
    {
        object decimalSymbol = this.comboBox1.SelectedValue;

        string amountFormatSeparator = string.Empty;
        if (decimalSymbol != null && decimalSymbol is string)
        {
            string ds = (string)decimalSymbol;

            if (ds == StringTable.Comma)
            {
                amountFormatSeparator = StringTable.Value;
            }
            else if (ds == StringTable.Value)
            {
                amountFormatSeparator = StringTable.Comma;
            }

            string labelText = @"|" + StringTable.AmountSeperatorSingleLine + amountFormatSeparator + @"|" + StringTable.AmountSeperatorThousandSignal + ds + @"|";
            this.textBox1.Text = labelText;
        }
    }

    private void OnCancelClicked(object sender, EventArgs e)
    {
        this.Close();
    }

    #region DateTime
    /// <summary>
    /// The order cases set dtType 0 to 3 for day-month-year, year-month-day, month-year-day and
    /// day-year-month, judged by each segment's first letter.
    /// </summary>
    private void SetDateFormat(string dateFormat)
    {
        short dtType = 0;
        string[] spltMthd = new string[3];
        spltMthd = SplitDateFormat(dateFormat);
        // Defaults used when the pattern cannot be split into three parts: the first entry of each
        // segment combo and the order combo, and entry 1 of the pattern list.
        if (spltMthd == null || spltMthd.Length < 3)
        {
            this.comboBox18.SelectedIndex = 0;
            this.comboBox16.SelectedIndex = 0;
            this.comboBox19.SelectedIndex = 0;
            this.comboBox15.SelectedIndex = 0;
            this.comboBox17.SelectedIndex = 1;
        }
        else
        {
            // Only the first character of each segment, lowercased, decides the order; each
            // segment must be non-empty, or Substring throws.
            string value1 = spltMthd[0].Substring(0, 1).ToLower().Trim();
            string value2 = spltMthd[1].Substring(0, 1).ToLower().Trim();
            string value3 = spltMthd[2].Substring(0, 1).ToLower().Trim();
            string dayValue = string.Empty;
            string monthvalue = string.Empty;
            string yearValue = string.Empty;

            // If no case matches, dtType stays 0 and the day, month and year values stay empty, so
            // the segment combos below usually fall back to index 0.
            if (value1 == StringTable.DayFD && value2 == StringTable.MonthFM && value3 == StringTable.YearFY)
            {
                dtType = 0;
                dayValue = spltMthd[0];
                monthvalue = spltMthd[1];
                yearValue = spltMthd[2];
            }
            else if (value1 == StringTable.YearFY && value2 == StringTable.MonthFM && value3 == StringTable.DayFD)
            {
                dtType = 1;
                dayValue = spltMthd[2];
                monthvalue = spltMthd[1];
                yearValue = spltMthd[0];
            }
            else if (value1 == StringTable.MonthFM && value2 == StringTable.YearFY && value3 == StringTable.DayFD)
            {
                dtType = 2;
                dayValue = spltMthd[2];
                monthvalue = spltMthd[0];
                yearValue = spltMthd[1];
            }
            else if (value1 == StringTable.DayFD && value2 == StringTable.YearFY && value3 == StringTable.MonthFM)
            {
                dtType = 3;
                dayValue = spltMthd[0];
                monthvalue = spltMthd[2];
                yearValue = spltMthd[1];
            }

            // The order combo's index is dtType itself, so its entries must follow the same
            // four-order sequence as the cases above.
            this.comboBox15.SelectedIndex = (int)dtType;

            int indxx = 0;
            bool isDvalFound = false;
            foreach (ListItem item in comboBox18.Items)
            {
                if (item.GetValue().ToString() == yearValue)
                {
                    isDvalFound = true;
                    break;
                }
                indxx++;
            }
            comboBox18.SelectedIndex = isDvalFound ? indxx : 0;

            indxx = 0;
            isDvalFound = false;
            foreach (ListItem item in comboBox16.Items)
            {
                if (item.GetValue().ToString() == monthvalue)
                {
                    isDvalFound = true;
                    break;
                }
                indxx++;
            }
            comboBox16.SelectedIndex = isDvalFound ? indxx : 0;

            indxx = 0;
            isDvalFound = false;
            foreach (ListItem item in comboBox19.Items)
            {
                if (item.GetValue().ToString() == dayValue)
                {
                    isDvalFound = true;
                    break;
                }
                indxx++;
            }
            comboBox19.SelectedIndex = isDvalFound ? indxx : 0;

            indxx = 0;
            isDvalFound = false;
            // The pattern list is searched for the whole pattern string. When it is not found,
            // index 0 is selected, which is the heading entry that ConvertToListItems puts first.
            foreach (ListItem item in comboBox17.Items)
            {
                if (item.GetValue().ToString() == dateFormat)
                {
                    isDvalFound = true;
                    break;
                }
                indxx++;
            }
            comboBox17.SelectedIndex = isDvalFound ? indxx : 0;
        }

        // A fixed sample date is parsed with the invariant culture and formatted with the chosen
        // pattern, so label110 shows what a real date looks like in that pattern.
        DateTime dt = Convert.ToDateTime("03/21/2016", System.Globalization.CultureInfo.InvariantCulture);
        string dtsymStr = dt.ToString(dateFormat, System.Globalization.CultureInfo.InvariantCulture);
        this.label110.Text = dtsymStr;
        this.dateFormatLabel.Text = dateFormat;
    }

    /// <summary>
    /// First removes the separator strings named in StringTable. Each segment then runs from its
    /// first character to the last place that character appears anywhere in the string. For
    /// example, "ddMMyyyy" gives "dd" (last 'd' at 1), then "MM" (last 'M' at 3), then "yyyy" as
    /// the rest. A letter that appears again later stretches its segment up to that later place.
    /// </summary>
    private string[] SplitDateFormat(string order)
    {
        order = order.Replace(StringTable.QooutedStringRight, string.Empty);
        order = order.Replace(StringTable.NoVatReasonCodeSplit, string.Empty);
        order = order.Replace(StringTable.IdArrSplitString, string.Empty);
        order = order.Replace(StringTable.Value, string.Empty);
        order = order.Replace(StringTable.Comma, string.Empty);
        order = order.Replace(StringTable.IdArrSplitString, string.Empty);

        int startindex = 0;
        // The stripped string must have at least one character, and more after the first run, or
        // Substring throws ArgumentOutOfRangeException.
        string splitString = order.Substring(startindex, 1);
        int index = order.LastIndexOf(splitString);
        string[] orderarr = new string[3];
        int len = index - startindex + 1;
        orderarr[0] = order.Substring(startindex, len).Trim();
        startindex = index + 1;
        splitString = order.Substring(startindex, 1);
        int index1 = order.LastIndexOf(splitString);
        len = index1 - startindex + 1;
        orderarr[1] = order.Substring(startindex, len).Trim();
        startindex = index1 + 1;
        orderarr[2] = order.Substring(startindex).Trim();
        return orderarr;
    }

    private void OnDateSegmentChanged(object sender, EventArgs e)
    {
        RebuildTemplateRows();
    }

    private void OnDateOrderChanged(object sender, EventArgs e)
    {
        RebuildTemplateRows();
    }

    /// <summary>
    /// Regenerates the candidate patterns in comboBox17 from the order combo and the three segment
    /// combos, then reapplies a pattern through SetDateFormat. itemName, rate and qty hold the
    /// values of comboBox18, comboBox16 and comboBox19, which SetDateFormat fills with the year,
    /// month and day segments.
    /// </summary>
    private void RebuildTemplateRows()
    {
        short itemOrder = 1;
        if (comboBox15.SelectedItem != null)
        {
            // With no order selected, itemOrder stays 1. A value outside 1 to 4 matches no case,
            // so the list is rebuilt with only its heading entry.
            itemOrder = Convert.ToInt16(((ListItem)comboBox15.SelectedItem).GetValue());
        }

        string itemName = (comboBox18.SelectedItem == null ? StringTable.ItemNameClass : ((ListItem)comboBox18.SelectedItem).GetValue().ToString());
        string rate = (comboBox16.SelectedItem == null ? StringTable.RateClass : ((ListItem)comboBox16.SelectedItem).GetValue().ToString());
        string qty = (comboBox19.SelectedItem == null ? StringTable.QtyClass : ((ListItem)comboBox19.SelectedItem).GetValue().ToString());

        string gg = string.Empty;
        List<string> smp = new List<string>();
        List<string> iga = new List<string>();

        switch (itemOrder)
        {
            // Case 1 places segments as day, month, year; case 2 as year, month, day; case 3 as
            // month, year, day; case 4 as day, year, month. These match dtType 0 to 3 in
            // SetDateFormat.
            case 1:
                foreach (string item in labelTexts)
                {
                    // Each labelTexts entry serves as both separators. An empty entry is skipped
                    // when the year value equals StringTable.YearFY or the month value equals
                    // StringTable.MonthFM, compared in lowercase.
                    if (string.IsNullOrEmpty(item))
                    {
                        if (!(itemName.ToLower() == StringTable.YearFY || rate.ToLower() == StringTable.MonthFM))
                        {
                            // StringTable.AppenderScaffold is given five arguments each time:
                            // segment, separator, segment, separator, segment.
                            gg = string.Format(StringTable.AppenderScaffold, qty, item, rate, item, itemName);
                            iga.Add(gg);
                        }
                    }
                    else
                    {
                        gg = string.Format(StringTable.AppenderScaffold, qty, item, rate, item, itemName);
                        iga.Add(gg);
                    }
                }

                // After the rows made from labelTexts come the mixed-separator variants, in the
                // order BuildFormatVariants returns them.
                smp = BuildFormatVariants(itemOrder, itemName, rate, qty);

                if (smp.Count > 0)
                {
                    foreach (string item in smp)
                    {
                        iga.Add(item);
                    }
                }
                break;
            case 2:
                foreach (string item in labelTexts)
                {
                    if (string.IsNullOrEmpty(item))
                    {
                        if (!(itemName.ToLower() == StringTable.YearFY || rate.ToLower() == StringTable.MonthFM))
                        {
                            gg = string.Format(StringTable.AppenderScaffold, itemName, item, rate, item, qty);
                            iga.Add(gg);
                        }
                    }
                    else
                    {
                        gg = string.Format(StringTable.AppenderScaffold, itemName, item, rate, item, qty);
                        iga.Add(gg);
                    }
                }

                smp = BuildFormatVariants(itemOrder, itemName, rate, qty);
                if (smp.Count > 0)
                {
                    foreach (string item in smp)
                    {
                        iga.Add(item);
                    }
                }
                break;
            case 3:
                foreach (string item in labelTexts)
                {
                    if (string.IsNullOrEmpty(item))
                    {
                        if (!(itemName.ToLower() == StringTable.YearFY || rate.ToLower() == StringTable.MonthFM))
                        {
                            gg = string.Format(StringTable.AppenderScaffold, rate, item, itemName, item, qty);
                            iga.Add(gg);
                        }
                    }
                    else
                    {
                        gg = string.Format(StringTable.AppenderScaffold, rate, item, itemName, item, qty);
                        iga.Add(gg);
                    }
                }
                smp = BuildFormatVariants(itemOrder, itemName, rate, qty);
                if (smp.Count > 0)
                {
                    foreach (string item in smp)
                    {
                        iga.Add(item);
                    }
                }
                break;
            case 4:
                foreach (string item in labelTexts)
                {
                    if (string.IsNullOrEmpty(item))
                    {
                        if (!(itemName.ToLower() == StringTable.YearFY || rate.ToLower() == StringTable.MonthFM))
                        {
                            gg = string.Format(StringTable.AppenderScaffold, qty, item, itemName, item, rate);
                            iga.Add(gg);
                        }
                    }
                    else
                    {
                        gg = string.Format(StringTable.AppenderScaffold, qty, item, itemName, item, rate);
                        iga.Add(gg);
                    }
                }
                smp = BuildFormatVariants(itemOrder, itemName, rate, qty);
                if (smp.Count > 0)
                {
                    foreach (string item in smp)
                    {
                        iga.Add(item);
                    }
                }
                break;
        }

        // The strings are turned into list items first. SetDateFormat then receives gg, which is
        // the last pattern built from labelTexts; the variants added afterwards do not change gg.
        this.ConvertToListItems(iga);
        this.SetDateFormat(gg);
    }

    /// <summary>
    /// Each pattern becomes an item whose display text is loadedAt formatted with that pattern
    /// (invariant culture) and whose value is the pattern itself.
    /// </summary>
    private void ConvertToListItems(List<string> orderList)
    {
        List<ListItem> bList = new List<ListItem>();
        foreach (string item in orderList)
        {
            ListItem bcit = new ListItem(loadedAt.ToString(item, CultureInfo.InvariantCulture), item);
            bList.Add(bcit);
        }
        this.ConvertToListItems(bList);
    }

    /// <summary>
    /// Returns extra patterns that mix two different separators, using the same segment order as
    /// RebuildTemplateRows for each itemOrder. Cases 1 and 4 give four patterns, cases 2 and 3 give
    /// six, and any other value returns an empty list.
    /// </summary>
    private List<string> BuildFormatVariants(int itemOrder, string itemName, string rate, string qty)
    {
        List<string> iga = new List<string>();
        string gg = string.Empty;
        string commaSep = StringTable.Comma;
        string rightQuoteSep = StringTable.QooutedStringRight;
        string leftQuoteSep = StringTable.QooutedSingleStringLeft;
        string emptySep = string.Empty;

        switch (itemOrder)
        {
            case 1:
                gg = string.Format(StringTable.AppenderScaffold, qty, commaSep, rate, rightQuoteSep, itemName);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, qty, leftQuoteSep, rate, rightQuoteSep, itemName);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, qty, leftQuoteSep, rate, emptySep, itemName);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, qty, commaSep, rate, emptySep, itemName);
                iga.Add(gg);
                break;
            case 2:
                gg = string.Format(StringTable.AppenderScaffold, itemName, commaSep, rate, rightQuoteSep, qty);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, itemName, leftQuoteSep, rate, rightQuoteSep, qty);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, itemName, leftQuoteSep, rate, emptySep, qty);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, itemName, commaSep, rate, emptySep, qty);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, itemName, rightQuoteSep, rate, commaSep, qty);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, itemName, rightQuoteSep, rate, leftQuoteSep, qty);
                iga.Add(gg);
                break;
            case 3:
                gg = string.Format(StringTable.AppenderScaffold, rate, commaSep, itemName, rightQuoteSep, qty);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, rate, leftQuoteSep, itemName, rightQuoteSep, qty);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, rate, leftQuoteSep, itemName, emptySep, qty);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, rate, commaSep, itemName, emptySep, qty);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, rate, rightQuoteSep, itemName, commaSep, qty);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, rate, rightQuoteSep, itemName, leftQuoteSep, qty);
                iga.Add(gg);
                break;
            case 4:
                gg = string.Format(StringTable.AppenderScaffold, qty, commaSep, itemName, rightQuoteSep, rate);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, qty, leftQuoteSep, itemName, rightQuoteSep, rate);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, qty, leftQuoteSep, itemName, emptySep, rate);
                iga.Add(gg);
                gg = string.Format(StringTable.AppenderScaffold, qty, commaSep, itemName, emptySep, rate);
                iga.Add(gg);
                break;
        }
        return iga;
    }

    /// <summary>
    /// Clears comboBox17 and puts the subtitleText heading first. Index 0 is therefore always this
    /// heading, which the port handlers and SetDateFormat fall back to.
    /// </summary>
    private void ConvertToListItems(List<ListItem> bcitList)
    {
        this.comboBox17.Items.Clear();
        this.comboBox17.Items.Add(new ListItem(this.subtitleText.Name, this.subtitleText.Name));
        foreach (ListItem item in bcitList)
        {
            this.comboBox17.Items.Add(item);
        }
    }

    #endregion

    private void OnPrimaryMjClicked(object sender, EventArgs e)
    {
        ApplyPrimaryButtonStyle(button1);
    }

    private void OnHighlightMjClicked(object sender, EventArgs e)
    {
        ApplyHighlightButtonStyle(button1);
    }

    /// <summary>
    /// Sets only the background to a fixed opaque RGB colour. The foreground is left as it is, so
    /// text whitened by the highlight style stays white.
    /// </summary>
    private static void ApplyPrimaryButtonStyle(Button button)
    {
        System.Drawing.Color color = System.Drawing.Color.FromArgb(0x02, 0x96, 0xff);
        button.BackColor = color;
    }

    /// <summary>
    /// Sets a fixed opaque RGB background and white text on the given button.
    /// </summary>
    private static void ApplyHighlightButtonStyle(Button button)
    {
        System.Drawing.Color color = System.Drawing.Color.FromArgb(0x02, 0xa8, 0xf3);
        button.BackColor = color;
        button.ForeColor = System.Drawing.Color.White;
    }

    private void OnPrimaryStyleRequested(object sender, EventArgs e)
    {
        ApplyPrimaryButtonStyle(button2);
    }

    private void OnHighlightStyleRequested(object sender, EventArgs e)
    {
        ApplyHighlightButtonStyle(button2);
    }

    private void OnAmountFormatChanged(object sender, EventArgs e)
    {
        UpdateAmountFormatHints();
    }

    /// <summary>
    /// label17 and textBox4 are hidden first, so they show only for format 2. Format 1 writes its
    /// sample and returns. Any other value, or a SelectedValue that is not an int, leaves textBox3
    /// unchanged.
    /// </summary>
    private void UpdateAmountFormatHints()
    {
        object amountFormat = amountFormatComboBox.SelectedValue;

        this.label17.Hide();
        this.textBox4.Hide();

        if (amountFormat != null && amountFormat is int)
        {
            int amtFrmt = (int)amountFormat;

            if (amtFrmt == 1)
            {
                this.textBox3.Text = "|1,234.00";
                return;
            }

            if (amtFrmt == 2)
            {
                this.textBox4.Show();
                this.label17.Show();
                this.textBox3.Text = "|1 234,00";
                this.textBox4.Text = "Or:";
            }
        }
    }

    /// <summary>
    /// When passwordBox is empty, shows noteText's text and moves focus back to that box.
    /// </summary>
    private void ValidateProxyUserName(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(this.passwordBox.Text))
        {
            MessageBox.Show(noteText.Name);
            this.passwordBox.Select();
        }
    }

    /// <summary>
    /// If either box is empty, the message appears once, and focus goes to the first empty box in
    /// the order passwordBox, then domainBox.
    /// </summary>
    private void ValidateProxyCredentials(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(this.passwordBox.Text) || string.IsNullOrEmpty(this.domainBox.Text))
        {
            MessageBox.Show(footnoteText.Name);
            if (string.IsNullOrEmpty(this.passwordBox.Text))
            {
                this.passwordBox.Select();
                return;
            }
            this.domainBox.Select();
        }
    }

    /// <summary>
    /// The address and all three credential boxes are enabled together, following checkBox4.
    /// </summary>
    private void ToggleProxyFields(object sender, EventArgs e)
    {
        if (checkBox4.Checked)
        {
            this.proxyAddressTextBox.Enabled = true;
            this.passwordBox.Enabled = true;
            this.domainBox.Enabled = true;
            this.textBox7.Enabled = true;
        }
        else
        {
            this.proxyAddressTextBox.Enabled = false;
            this.passwordBox.Enabled = false;
            this.domainBox.Enabled = false;
            this.textBox7.Enabled = false;
        }
    }

    private void CloseForm(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Rebuilds the pattern list and then selects the heading at index 0. This replaces the
    /// selection that SetDateFormat made during the rebuild; the three port handlers below do the
    /// same.
    /// </summary>
    private void OnLocalServerChecked(object sender, EventArgs e)
    {
        RebuildTemplateRows();
        comboBox17.SelectedIndex = 0;
    }

    private void OnSerialPortChecked(object sender, EventArgs e)
    {
        RebuildTemplateRows();
        comboBox17.SelectedIndex = 0;
    }

    private void OnLptPortChecked(object sender, EventArgs e)
    {
        RebuildTemplateRows();
        comboBox17.SelectedIndex = 0;
    }

    private void OnPortModeChecked(object sender, EventArgs e)
    {
        RebuildTemplateRows();
        comboBox17.SelectedIndex = 0;
    }
}
