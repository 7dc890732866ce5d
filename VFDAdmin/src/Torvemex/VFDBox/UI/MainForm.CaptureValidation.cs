namespace Torvemex.VFDBox.UI
{
    using Torvemex.VFDBox.Common;
    using Torvemex.VFDBox.Common.Multilang;
    using Torvemex.VFDBox.Common.Xml;
    using Torvemex.VFDBox.Core.Logging;
    using Torvemex.VFDBox.Kernel;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using GuiRulesType = Torvemex.VFDBox.Common.Xml.GuiRulesType;

    public sealed partial class MainForm : BaseMap
    {
#if DUPLICATE_OF_VALIDATEANDAPPLYRULE // the same check in another enum dialect, called nowhere; MainForm.RuleApplication.cs ValidateAndApplyRule is built
        private bool ValidateCapture(bool showErrorMessage)
        {
            bool valueFromHeader = false;
            this.amountFlagged = false;
            string str = string.Empty;
            bool result = false;
            object selectedRule = this.ruleComboBox.SelectedItem;
            KeyValuePair<GuiRulesType, string> ruleItem = default(KeyValuePair<GuiRulesType, string>);
            object selectedAnchor = this.anchorCombo.SelectedItem;
            KeyValuePair<AnchorKind, string> anchorItem = default(KeyValuePair<AnchorKind, string>);
            if (selectedRule != null)
            {
                ruleItem = (KeyValuePair<GuiRulesType, string>)selectedRule;
                anchorItem = (KeyValuePair<AnchorKind, string>)selectedAnchor;
                if (ruleItem.Key == GuiRulesType.RULE_GROUP_1 || ruleItem.Key == GuiRulesType.RULE_GROUP_2 || ruleItem.Key == GuiRulesType.RULE_GROUP_3 || ruleItem.Key == GuiRulesType.RULE_GROUP_4 || ruleItem.Key == GuiRulesType.RULE_GROUP_5)
                {
                    if (showErrorMessage)
                    {
                        this.ShowMessage(this.customText05.Name, DialogKind.OK);
                    }
                    return result;
                }
                if ((this.primaryCapture == null) || string.IsNullOrWhiteSpace(this.primaryCapture.GetText()))
                {
                    if (showErrorMessage)
                    {
                        this.ShowMessage(this.customText06.Name, DialogKind.OK);
                    }
                    return result;
                }
                if (ruleItem.Key == GuiRulesType.HEADER)
                {
                    Model model = FindModelContaining(this.primaryCapture.GetText());
                    if (model != null)
                    {
                        if (showErrorMessage)
                        {
                            MessageBoxHelper.ShowMessage(this.customText07.Name + System.IO.Path.GetFileNameWithoutExtension(model.ModelFileName) + this.customText08.Name, MessageSeverity.Error);
                        }
                        return false;
                    }
                    this.primaryCapture.SetSearchType(GuiRulesType.HEADER);
                    this.primaryCapture.SetSearchType(FindTarget.SEARCH_TEXT_ONLY);
                    if (anchorItem.Key == AnchorKind.AtPosition)
                    {
                        this.primaryCapture.SetSearchType(FindTarget.SEARCH_POSITION);
                    }
                    this.LoadState(this.primaryCapture, 0);
                    return true;
                }
                if (ruleItem.Key == GuiRulesType.TAX)
                {
                    if (!IsTextInRow())
                    {
                        if (showErrorMessage)
                        {
                            MessageBoxHelper.ShowMessage(this.customText09.Name, MessageSeverity.Error);
                        }
                        return false;
                    }
                    this.primaryCapture.SetSearchType(GuiRulesType.TAX);
                    this.primaryCapture.SetSearchType(FindTarget.SEARCH_TEXT_ONLY);
                    result = AddTextTagToTable();
                    return result;
                }
                if ((((anchorItem.Key == AnchorKind.CAPTURE_VALUE) && (ruleItem.Key != GuiRulesType.GRAND_TOTAL)) && (((ruleItem.Key != GuiRulesType.DATE) && (ruleItem.Key != GuiRulesType.SERVER_NAME)) && (ruleItem.Key != GuiRulesType.TABLE))) && (this.secondaryCapture == null))
                {
                    if (((this.primaryCapture.GetPoints() == null) || (this.primaryCapture.GetPoints().Count < 1)) || ((this.primaryCapture.GetPoints()[0].ValueRect == null) || string.IsNullOrWhiteSpace(this.primaryCapture.GetPoints()[0].ValueRect.Text)))
                    {
                        if (showErrorMessage)
                        {
                            this.ShowMessage(this.customText10.Name, DialogKind.OK);
                        }
                        return result;
                    }
                }
                this.primaryCapture.SetSearchType(FindTarget.SEARCH_TEXT_ONLY);
                if (anchorItem.Key == AnchorKind.AtPosition)
                {
                    this.primaryCapture.SetSearchType(FindTarget.SEARCH_POSITION);
                }
                else if (this.secondaryCapture != null)
                {
                    bool valid = false;
                    TwcValueRect valueRect = new TwcValueRect
                    {
                        CoorY = this.secondaryCapture.GetPoints()[0].TextRect.CoorY - this.primaryCapture.GetPoints()[0].TextRect.CoorY,
                        CoorX = this.secondaryCapture.GetText().Length / 2,
                        TextAlignment = ValueTextAlign.Left,
                        StartIndex = this.secondaryCapture.GetPoints()[0].TextRect.CoorX,
                        Text = this.secondaryCapture.GetText().Trim()
                    };
                    Match match = this.FindRegexMatch(this.primaryCapture.GetText(), this.modelInUse.Model.Twc.RenderedText, out _, false);
                    string strTmp = valueRect.Text;
                    if (!string.IsNullOrEmpty(this.driverFileConfig.Config.CharToIgnore) && (valueRect.Text[0].ToString() == this.driverFileConfig.Config.CharToIgnore))
                    {
                        valueRect.Text = valueRect.Text.Substring(1);
                    }
                    if (match.Success)
                    {
                        string remainder = this.modelInUse.Model.Twc.RenderedText.Substring(match.Index).Trim().Substring(this.primaryCapture.GetText().Length);
                        string[] strArray = remainder.Replace(StringTable.bae(-1049009887), StringTable.bae(-1049009863)).Replace(StringTable.bae(-1048973297), StringTable.bae(-1049009863)).Split(new string[] { StringTable.bae(-1048985956), StringTable.bae(-1049002238) }, StringSplitOptions.RemoveEmptyEntries);
                        GuiRulesType searchType = (GuiRulesType)this.ruleComboBox.SelectedValue;
                        if (this.primaryCapture.GetText() == this.secondaryCapture.GetText())
                        {
                            switch (searchType)
                            {
                                case GuiRulesType.DISCOUNT:
                                case GuiRulesType.SUBTOTAL:
                                case GuiRulesType.TAXABLE_AMOUNT_A:
                                case GuiRulesType.TAXABLE_AMOUNT_B:
                                case GuiRulesType.TAXABLE_AMOUNT_C:
                                case GuiRulesType.TAXABLE_AMOUNT_D:
                                case GuiRulesType.TAXABLE_AMOUNT_E:
                                case GuiRulesType.TAXABLE_AMOUNT_F:
                                case GuiRulesType.TAXABLE_AMOUNT_G:
                                case GuiRulesType.TAXABLE_AMOUNT_H:
                                case GuiRulesType.TAXABLE_AMOUNT_I:
                                case GuiRulesType.TAX_AMOUNT_A:
                                case GuiRulesType.TAX_AMOUNT_B:
                                case GuiRulesType.TAX_AMOUNT_C:
                                    {
                                        valueFromHeader = true;
                                        string amountText = Global.GetAmountvaluefromString(this.secondaryCapture.GetText());
                                        valueRect.Text = amountText;
                                        Array.Resize(ref strArray, strArray.Length + 1);
                                        strArray[strArray.Length - 1] = amountText;
                                        break;
                                    }

                                case GuiRulesType.TIN:
                                case GuiRulesType.VAT:
                                case GuiRulesType.BUYER_ID:
                                    valueFromHeader = true;
                                    this.amountFlagged = true;
                                    break;
                            }
                        }
                        if (this.AmountMode == 2)
                        {
                            if (searchType == GuiRulesType.TOTAL_AMOUNT || searchType == GuiRulesType.TAX_AMOUNT_A || searchType == GuiRulesType.TAX_AMOUNT_B || searchType == GuiRulesType.TAX_AMOUNT_C || searchType == GuiRulesType.NET_AMOUNT || searchType == GuiRulesType.DISCOUNT || searchType == GuiRulesType.SUBTOTAL || searchType == GuiRulesType.TAXABLE_AMOUNT_A || searchType == GuiRulesType.TAXABLE_AMOUNT_B || searchType == GuiRulesType.TAXABLE_AMOUNT_C || searchType == GuiRulesType.TAXABLE_AMOUNT_D || searchType == GuiRulesType.TAXABLE_AMOUNT_E || searchType == GuiRulesType.TAXABLE_AMOUNT_F || searchType == GuiRulesType.TAXABLE_AMOUNT_G || searchType == GuiRulesType.TAXABLE_AMOUNT_H || searchType == GuiRulesType.TAXABLE_AMOUNT_I)
                            {
                                AmountCurrency amountCurrency = new AmountCurrency();
                                if (valueFromHeader)
                                {
                                    amountCurrency = Global.GetAmountCurrency(valueRect.Text, this.CultureName);
                                }
                                else
                                {
                                    amountCurrency = Global.GetAmountCurrency(this.secondaryCapture.GetText().Trim(), this.CultureName);
                                }
                                if (amountCurrency.IsAmountStringFound)
                                {
                                    valueRect.FilteredText = amountCurrency.Amount.ToString();
                                }
                            }
                        }
                        else if (searchType == GuiRulesType.NET_AMOUNT || searchType == GuiRulesType.TOTAL_AMOUNT)
                        {
                            valueRect.FilteredText = Global.GetFilterText(this.secondaryCapture.GetText().Trim(), this.CultureName);
                        }
                        this.primaryCapture.SetSearchType(searchType);
                        bool isCurrencyFound = this.guiRuleFlags[this.primaryCapture.GetSearchType()];
                        if (!isCurrencyFound)
                        {
                            DataCapturing capturing = new DataCapturing(this.driverFileConfig.Config.DecimalSymbol);
                            if (this.AmountMode == 2)
                            {
                                str = valueRect.Text;
                            }
                            List<string> list = capturing.ExtractValidDecimalValue(valueRect.Text);
                            if ((list != null) && (list.Count > 0))
                            {
                                valueRect.Text = list[0];
                            }
                            string pattern = StringTable.bae(-1049009913);
                            pattern = BuildSearchPattern(pattern);
                            Regex regex = new Regex(pattern);
                            if (regex.Match(valueRect.Text).Success && valueRect.Text.Contains(this.driverFileConfig.Config.DecimalSymbol) && (valueRect.Text.Substring(valueRect.Text.IndexOf(this.driverFileConfig.Config.DecimalSymbol)).Length > 3))
                            {
                                if (showErrorMessage)
                                {
                                    MessageBoxHelper.ShowMessage(this.customText11.Name + this.driverFileConfig.Config.DecimalSymbol + this.customText12.Name + valueRect.Text + this.customText13.Name + (valueRect.Text.Substring(valueRect.Text.IndexOf(this.driverFileConfig.Config.DecimalSymbol)).Length - 1), MessageSeverity.Error);
                                }
                                return false;
                            }
                            if (this.AmountMode == 2)
                            {
                                valueRect.Text = str;
                            }
                            bool isPercentage = false;
                            if (searchType == GuiRulesType.TAX_RATE)
                            {
                                int percentIndex = valueRect.Text.IndexOf('%');
                                if (percentIndex != -1)
                                {
                                    if (percentIndex == 0)
                                    {
                                        valueRect.FilteredText = valueRect.Text.Substring(1);
                                        isPercentage = true;
                                    }
                                    else
                                    {
                                        valueRect.FilteredText = valueRect.Text.Substring(0, percentIndex);
                                        isPercentage = true;
                                    }
                                }
                            }
                            decimal parsedValue = default(decimal);
                            string numericText = valueRect.Text;
                            if (this.AmountMode == 2 | isPercentage)
                            {
                                if (isPercentage || searchType == GuiRulesType.TOTAL_AMOUNT || searchType == GuiRulesType.TAX_AMOUNT_A || searchType == GuiRulesType.TAX_AMOUNT_B || searchType == GuiRulesType.TAX_AMOUNT_C || searchType == GuiRulesType.NET_AMOUNT || searchType == GuiRulesType.DISCOUNT || searchType == GuiRulesType.SUBTOTAL || searchType == GuiRulesType.TAXABLE_AMOUNT_A || searchType == GuiRulesType.TAXABLE_AMOUNT_B || searchType == GuiRulesType.TAXABLE_AMOUNT_C || searchType == GuiRulesType.TAXABLE_AMOUNT_D || searchType == GuiRulesType.TAXABLE_AMOUNT_E || searchType == GuiRulesType.TAXABLE_AMOUNT_F || searchType == GuiRulesType.TAXABLE_AMOUNT_G || searchType == GuiRulesType.TAXABLE_AMOUNT_H || searchType == GuiRulesType.TAXABLE_AMOUNT_I)
                                {
                                    numericText = valueRect.FilteredText ?? valueRect.Text;
                                }
                            }
                            else if (searchType == GuiRulesType.NET_AMOUNT || searchType == GuiRulesType.TOTAL_AMOUNT)
                            {
                                numericText = valueRect.FilteredText;
                            }
                            if (!decimal.TryParse(numericText, out parsedValue))
                            {
                                if (this.primaryCapture.GetSearchType() == GuiRulesType.TOTAL_AMOUNT || this.primaryCapture.GetSearchType() == GuiRulesType.TAX_RATE)
                                {
                                    if (showErrorMessage)
                                    {
                                        MessageBoxHelper.ShowMessage(this.customText14.Name + valueRect.Text + this.customText15.Name + this.driverFileConfig.Config.DecimalSymbol + this.customText16.Name, MessageSeverity.Error);
                                    }
                                    return false;
                                }
                                string[] parts = numericText.Split(new string[] { StringTable.bae(-1048985956) }, StringSplitOptions.RemoveEmptyEntries);
                                bool parsed = false;
                                if (parts.Length <= 2)
                                {
                                    int index = 0;
                                    foreach (string part in parts)
                                    {
                                        if (part.IndexOf(StringTable.bae(-1048985956)) == 0)
                                        {
                                            if (showErrorMessage)
                                            {
                                                MessageBoxHelper.ShowMessage(this.customText14.Name + valueRect.Text + this.customText15.Name + this.driverFileConfig.Config.DecimalSymbol + this.customText16.Name, MessageSeverity.Error);
                                            }
                                            return false;
                                        }
                                        if (decimal.TryParse(part, out parsedValue))
                                        {
                                            parsed = true;
                                            break;
                                        }
                                        index++;
                                    }
                                    if (parsed)
                                    {
                                        if (!this.ShowAdvanced && !(parts[0] == StringTable.bae(-1049009816)) && !(parts[0] == StringTable.bae(-1048989711)))
                                        {
                                            int currencyIndex = (index != 0) ? 0 : 1;
                                            string currencyText = parts[currencyIndex];
                                            if (!this.currenciesLoaded)
                                            {
                                                this.LoadCurrencyList();
                                            }
                                            if (this.currencyMasters.Count > 0)
                                            {
                                                string trimmedString;
                                                if (!this.HasExactCurrencyCode(this.allowBlankTokens, currencyText, out trimmedString))
                                                {
                                                    if (showErrorMessage)
                                                    {
                                                        MessageBoxHelper.ShowMessage(this.customText14.Name + valueRect.Text + this.currencyNotFoundMessage.Name + trimmedString, MessageSeverity.Error);
                                                    }
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (showErrorMessage)
                                                {
                                                    MessageBoxHelper.ShowMessage(this.box.Name, MessageSeverity.Error);
                                                }
                                                return false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (showErrorMessage)
                                        {
                                            MessageBoxHelper.ShowMessage(this.customText14.Name + valueRect.Text + this.customText15.Name + this.driverFileConfig.Config.DecimalSymbol + this.customText16.Name, MessageSeverity.Error);
                                        }
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (showErrorMessage)
                                    {
                                        MessageBoxHelper.ShowMessage(this.customText14.Name + valueRect.Text + this.customText15.Name + this.driverFileConfig.Config.DecimalSymbol + this.customText16.Name, MessageSeverity.Error);
                                    }
                                    return false;
                                }
                            }
                        }
                        bool isDate = false;
                        if (this.dateRules.TryGetValue(this.primaryCapture.GetSearchType(), out isDate))
                        {
                            DateTime parsedDate;
                            if (isDate && !Global.ParseDateAccordingToFormat(valueRect.Text, this.driverFileConfig.Config.DateFormat, out parsedDate))
                            {
                                if (showErrorMessage)
                                {
                                    MessageBoxHelper.ShowMessage(this.customText14.Name + StringTable.bae(-1048985956) + valueRect.Text + this.customText20.Name + DateTime.Now.ToString(this.driverFileConfig.Config.DateFormat) + this.customText21.Name, MessageSeverity.Error);
                                }
                                return false;
                            }
                        }
                        if (searchType == GuiRulesType.TIN || searchType == GuiRulesType.VAT)
                        {
                            if (!Global.VerifyTIN(valueRect.Text))
                            {
                                if (showErrorMessage)
                                {
                                    MessageBoxHelper.ShowMessage(this.customText14.Name + valueRect.Text + this.customText22.Name + this.appConfig.TinIdentifier + this.customText23.Name, MessageSeverity.Error);
                                }
                                return false;
                            }
                        }
                        bool isCurrency = false;
                        if (this.currencyRules.TryGetValue(this.primaryCapture.GetSearchType(), out isCurrency))
                        {
                            if (isCurrency)
                            {
                                string trimmedString = null;
                                if (!this.ShowAdvanced)
                                {
                                    if (!this.currenciesLoaded)
                                    {
                                        this.LoadCurrencyList();
                                    }
                                    if (this.currencyMasters.Count > 0)
                                    {
                                        string filteredText = Global.GetFilteredString(valueRect.Text);
                                        if (!this.HasExactCurrencyCode(this.allowBlankTokens, filteredText, out trimmedString))
                                        {
                                            if (showErrorMessage)
                                            {
                                                MessageBoxHelper.ShowMessage(this.customText14.Name + valueRect.Text + this.currencyNotFoundMessage.Name + trimmedString, MessageSeverity.Error);
                                            }
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        if (showErrorMessage)
                                        {
                                            MessageBoxHelper.ShowMessage(this.box.Name, MessageSeverity.Error);
                                        }
                                        return false;
                                    }
                                }
                            }
                        }
                        if (strArray != null)
                        {
                            if (valueRect.CoorY == 0)
                            {
                                int num = 0;
                                if (isCurrencyFound)
                                {
                                    valueRect.Text = strTmp;
                                    if (!valueFromHeader)
                                    {
                                        remainder = remainder.Substring(0, remainder.IndexOf(valueRect.Text.Trim()) + valueRect.Text.Trim().Length);
                                        remainder = remainder.TrimStart();
                                        string[] words = remainder.Split(new string[] { StringTable.bae(-1048985956) }, StringSplitOptions.RemoveEmptyEntries);
                                        if (isDate && this.driverFileConfig.Config.DateFormat.Contains(StringTable.bae(-1048985956)))
                                        {
                                            int separatorCount = this.driverFileConfig.Config.DateFormat.ToCharArray().Count(c => c == ' ');
                                            int wordCount = words.Count();
                                            if (separatorCount == 2)
                                            {
                                                if (wordCount >= 3)
                                                {
                                                    if (wordCount == 3)
                                                    {
                                                        if (string.Join(StringTable.bae(-1048985956), words) == valueRect.Text.Trim())
                                                        {
                                                            valueRect.ColumnNo = 0;
                                                            valid = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        for (int i = 0; i < wordCount - 2; i++)
                                                        {
                                                            if (string.Join(StringTable.bae(-1048985956), new string[] { words[i], words[i + 1], words[i + 2] }) == valueRect.Text.Trim())
                                                            {
                                                                valueRect.ColumnNo = i;
                                                                valid = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    VFDLogger.LogErrorMessage(StringTable.bae(-1049009824));
                                                }
                                            }
                                            else if (wordCount == 2)
                                            {
                                                if (string.Join(StringTable.bae(-1048985956), words) == valueRect.Text.Trim())
                                                {
                                                    valueRect.ColumnNo = 0;
                                                    valid = true;
                                                }
                                            }
                                            else
                                            {
                                                for (int i = 0; i < wordCount - 1; i++)
                                                {
                                                    if (string.Join(StringTable.bae(-1048985956), new string[] { words[i], words[i + 1] }) == valueRect.Text.Trim())
                                                    {
                                                        valueRect.ColumnNo = i;
                                                        valid = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foreach (string word in words)
                                            {
                                                if (word.Trim() == valueRect.Text.Trim())
                                                {
                                                    valueRect.ColumnNo = num;
                                                    valid = true;
                                                    break;
                                                }
                                                num++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        valueRect.ColumnNo = this.secondaryCapture.GetPoints()[0].TextRect.CoorX;
                                        valid = true;
                                    }
                                }
                                else
                                {
                                    if (!valueFromHeader)
                                    {
                                        valueRect.Text = strTmp;
                                    }
                                    int length = valueRect.Text.Split(new string[]
                                    {
                                        StringTable.bae(-1048985956)
                                    }, StringSplitOptions.RemoveEmptyEntries).Length;
                                    int num3 = strArray.Length;
                                    string[] strArray2 = strArray;
                                    for (int j = 0; j < strArray2.Length; num++, j++)
                                    {
                                        string str3 = strArray2[j];
                                        if (length > 1)
                                        {
                                            if (length == 3)
                                            {
                                                if ((num + 2) > (num3 - 1) || !(string.Join(StringTable.bae(-1048985956), new string[] { strArray[num], strArray[num + 1], strArray[num + 2] }) == valueRect.Text.Trim()))
                                                {
                                                    continue;
                                                }
                                                valueRect.ColumnNo = num;
                                                valid = true;
                                                break;
                                            }
                                            if (length != 2 || (num + 1) > (num3 - 1) || !(string.Join(StringTable.bae(-1048985956), new string[] { strArray[num], strArray[num + 1] }) == valueRect.Text.Trim()))
                                            {
                                                continue;
                                            }
                                            valueRect.ColumnNo = num;
                                            valid = true;
                                            break;
                                        }
                                        if (str3.Trim() == valueRect.Text.Trim())
                                        {
                                            valueRect.ColumnNo = num;
                                            valid = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                string[] lines = TextCapture.GetTwcTextAsLines(this.modelInUse.Model.Twc.RenderedText);
                                TwcTextRect headerRect = TextCapture.GetStringTextRectangle(lines, this.primaryCapture.GetText());
                                if (headerRect == null)
                                {
                                    valid = false;
                                }
                                else
                                {
                                    int lineIndex = headerRect.CoorY + valueRect.CoorY;
                                    int coorX = valueRect.CoorX;
                                    int startIndex = valueRect.StartIndex;
                                    ValueTextAlign alignment = valueRect.TextAlignment;
                                    string line = lines[lineIndex];
                                    string foundText = string.Empty;
                                    if (isDate && this.driverFileConfig.Config.DateFormat.Contains(StringTable.bae(-1048985956)))
                                    {
                                        int headerX = this.primaryCapture.GetPoints()[0].TextRect.CoorX;
                                        int valueX = this.secondaryCapture.GetPoints()[0].TextRect.CoorX;
                                        int valueLength = this.secondaryCapture.GetText().Length;
                                        string headerText = this.primaryCapture.GetText();
                                        valid = TextCapture.FindDateAtparticularIndexMultiWords(headerX, valueX, valueLength, line, headerText, alignment, out foundText);
                                    }
                                    else
                                    {
                                        valid = TextCapture.FindWordAtparticularIndex(line, coorX + startIndex, alignment, out foundText, !isCurrencyFound);
                                    }
                                }
                            }
                        }
                    }
                    if (!valid)
                    {
                        if (showErrorMessage)
                        {
                            MessageBoxHelper.ShowMessage(this.customText24.Name + this.secondaryCapture.GetText() + this.customText25.Name, MessageSeverity.Warning);
                        }
                        return false;
                    }
                    if (valueFromHeader)
                    {
                        valueRect.Text = this.secondaryCapture.GetText();
                    }
                    this.primaryCapture.GetPoints()[0].ValueRect = valueRect;
                }
                result = AddTextTagToTable();
            }
            return result;
        }
#endif

        private bool HasCurrencyCode(bool includeAll, string OrgText, out string trimmedString)
        {
            bool result = false;
            trimmedString = string.Empty;
            if (includeAll)
            {
                foreach (CurrencyMaster master in this.currencyMasters)
                {
                    if (master.CurrencyCode.ToLower() == OrgText.ToLower())
                    {
                        result = true;
                        break;
                    }
                    else if (master.CurrencyIdentifiers != null && master.CurrencyIdentifiers.Count > 0
                        && master.CurrencyIdentifiers.Contains(OrgText.ToLower()))
                    {
                        result = true;
                        break;
                    }
                    trimmedString = trimmedString + master.CurrencyCode + StringTable.bae(-1049001808);
                }
                return result;
            }
            using (IEnumerator<CurrencyMaster> enumerator = this.currencyMasters.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CurrencyMaster current = enumerator.Current;
                    if (current.IBC == 1)
                    {
                        if (current.CurrencyCode.ToLower() == OrgText.ToLower())
                        {
                            result = true;
                            break;
                        }
                        if (current.CurrencyIdentifiers != null && current.CurrencyIdentifiers.Count > 0
                            && current.CurrencyIdentifiers.Contains(OrgText.ToLower()))
                        {
                            result = true;
                            break;
                        }
                        trimmedString = trimmedString + current.CurrencyCode + StringTable.bae(-1049001808);
                    }
                }
            }
            return result;
        }

        private bool HasExactCurrencyCode(bool includeAll, string OrgText, out string trimmedString)
        {
            bool result = false;
            trimmedString = string.Empty;
            if (includeAll)
            {
                foreach (CurrencyMaster master in this.currencyMasters)
                {
                    if (master.CurrencyCode == OrgText)
                    {
                        result = true;
                        break;
                    }
                    trimmedString = trimmedString + master.CurrencyCode + StringTable.bae(-1049001808);
                }
                return result;
            }
            using (IEnumerator<CurrencyMaster> enumerator = this.currencyMasters.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CurrencyMaster current = enumerator.Current;
                    if (current.IBC == 1)
                    {
                        if (current.CurrencyCode == OrgText)
                        {
                            result = true;
                            break;
                        }
                        trimmedString = trimmedString + current.CurrencyCode + StringTable.bae(-1049001808);
                    }
                }
            }
            return result;
        }

        private bool IsTextInRow()
        {
            if (this.primaryCapture.GetText().Trim().Length < this.primaryCapture.GetPoints()[0].Text.Trim().Length)
            {
                return false;
            }
            List<TwcRect> listOfRect = new List<TwcRect>();
            int coorY = this.primaryCapture.GetPoints()[0].TextRect.CoorY;
            foreach (TwcRect rect in this.modelInUse.Model.Twc.RectItemList)
            {
                if (rect.TextRect.CoorY == coorY)
                {
                    listOfRect.Add(rect);
                }
            }
            listOfRect = listOfRect.OrderBy(x => x.TextRect.CoorX).ToList();
            string headerRuleText = listOfRect[0].Text;
            int textLength = listOfRect[0].TextRect.CoorX + headerRuleText.Length;
            if (listOfRect.Count > 1)
            {
                int emptySpaceCount = 0;
                string whiteSpace = string.Empty;
                for (int i = 1; i < listOfRect.Count; i++)
                {
                    whiteSpace = string.Empty;
                    emptySpaceCount = listOfRect[i].TextRect.CoorX - textLength;
                    for (int j = 0; j < emptySpaceCount; j++)
                    {
                        whiteSpace += StringTable.bae(-1048985956);
                    }
                    whiteSpace += listOfRect[i].Text;
                    headerRuleText += whiteSpace;
                    textLength += whiteSpace.Length;
                }
            }
            if (headerRuleText.Trim() != this.primaryCapture.GetText().Trim())
            {
                return false;
            }
            return true;
        }

        private Match FindRegexMatch(string strSearch, string strReceipt, out int noOfMatches, bool matchCount)
        {
            noOfMatches = 0;
            string str = strSearch;
            str = Regex.Escape(str);
            Regex regex = new Regex(BuildSearchPattern(str));
            Match match = regex.Match(strReceipt);
            if (matchCount && match.Success)
            {
                noOfMatches = regex.Matches(strReceipt).Count;
            }
            return match;
        }
    }
}
