/*
 * Checks the text the user captured for the rule picked in ruleComboBox and, if it passes, turns
 * that capture into a fixed-location entry stored through AddTextTagToTable. ValidateEntry copies
 * the first area layer of secondaryCapture into a TwcValueRect and cleans its text. It then runs
 * numeric, decimal-place, currency, date and TIN checks, chosen by rule type and by the rule
 * dictionaries. Each failed check shows a warning only when saveEvent is true and returns false;
 * on success primaryCapture is rebuilt around the validated rect. The smaller helpers compare the
 * two captures' positions, look up currencies, and reduce text to letters and symbols.
 */
#pragma warning disable 1591

namespace Torvemex.VFDBox.UI
{
    using Torvemex.VFDBox.Common;
    using Torvemex.VFDBox.Common.Multilang;
    using Torvemex.VFDBox.Common.Xml;
    using Torvemex.VFDBox.Kernel;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using GuiRulesType = Torvemex.VFDBox.Common.Xml.GuiRulesType;

    public sealed partial class MainForm : BaseMap
    {
        /// <summary>
        /// Returns false when no rule is selected, on the first failed check, or when
        /// AddTextTagToTable rejects the tag. With saveEvent false the same checks run but no
        /// message box is shown. secondaryCapture.GetAreaLayers()[0] is read before any check, so
        /// secondaryCapture must already hold at least one layer.
        /// </summary>
        private bool ValidateEntry(bool saveEvent)
        {
            var isValid = false;
            var isCorrectionNeeded = false;
            amountFlagged = false;
            dateFlagged = false;
            string measuringPoint=string.Empty;
            var taggedText = ruleComboBox.SelectedItem;
            // Only the number of rendered lines is used below, to turn the capture's row into a
            // row counted from the bottom of the page.
            var lines = SplitLines(modelInUse.Model.Twc.RenderedText);
            int totalLines = 0;
            if (lines != null)
            {
                totalLines = lines.Length;
                Array.Reverse(lines);
            }
            // With no rule selected nothing is checked and the method returns false.
            if (taggedText != null)
            {
                var plugin = (KeyValuePair<GuiRulesType, string>) taggedText;
                // A new primaryCapture is built on every validation; it starts as a text search
                // and is switched to FIXED_LOCATION only after every check passes.
                primaryCapture = new MatchCandidate();

                primaryCapture.SetFindTarget(FindTarget.SEARCH_TEXT_ONLY);

                // StartIndex keeps the capture's column (TextRect.CoorX) and CoorY its row counted
                // from the top; the text is trimmed before any check sees it.
                var rectInfo = new TwcValueRect
                {
                    CoorY = secondaryCapture.GetAreaLayers()[0].TextRect.CoorY,
                    TextAlignment = ValueTextAlign.LEFT,
                    StartIndex = secondaryCapture.GetAreaLayers()[0].TextRect.CoorX,
                    Text = secondaryCapture.GetText().Trim()
                };

                // CoorX is reused for the row counted from the bottom: with 10 rendered lines and
                // a capture on row 2 it becomes 10 - (2 + 1) = 7.
                rectInfo.CoorX = (totalLines - (secondaryCapture.GetAreaLayers()[0].TextRect.CoorY + 1));

                // Only a single leading CharToIgnore is removed, so a doubled marker keeps its
                // second copy; the length test keeps an empty text from being indexed.
                if (!String.IsNullOrEmpty(driverFileConfig.Config.CharToIgnore) && rectInfo.Text.Length > 0)
                {
                    var firstChar = rectInfo.Text[0];
                    if (firstChar.ToString() == driverFileConfig.Config.CharToIgnore)
                    {
                        rectInfo.Text = rectInfo.Text.Substring(1);
                    }
                }
                var guiRuleType = (GuiRulesType) ruleComboBox.SelectedValue;
                // When the flag for this rule is true, the whole numeric and currency block below
                // is skipped and only the date, TIN and currency-rule checks apply.
                var isAnyPlugin = guiRuleFlags[guiRuleType];
                //
                if (AmountMode == 2)
                {
                    if (guiRuleType == GuiRulesType.RO_NO ||
                        guiRuleType == GuiRulesType.VAT_ON_VAT_AMT_BASED_ON_DECIMAL ||
                        guiRuleType == GuiRulesType.VAT_ON_SC_BASED_ON_DECIMAL ||
                        guiRuleType == GuiRulesType.SERVICE_CHARGES_SC_ON_VAT_BASED_ON_DECIMAL ||
                        guiRuleType == GuiRulesType.VAT_CORPORATE_BASED_ON_DECIMAL ||
                        guiRuleType == GuiRulesType.RO_DATE ||
                        guiRuleType == GuiRulesType.TOTAL_AMT_TAX_SALES ||
                        guiRuleType == GuiRulesType.TOTAL_AMT_TOTAL_TAX_SALES ||
                        guiRuleType == GuiRulesType.VAT_ON_VAT_AMT ||
                        guiRuleType == GuiRulesType.VAT_ON_SC ||
                        guiRuleType == GuiRulesType.SERVICE_CHARGES_SC_ON_VAT ||
                        guiRuleType == GuiRulesType.VAT_CORPORATE ||
                        guiRuleType == GuiRulesType.VAT_CORPORATE ||
                        guiRuleType == GuiRulesType.TOTAL_AMT_SALES ||
                        guiRuleType == GuiRulesType.TOTAL_AMT_SALES_SERVICE_CHARGE ||
                        guiRuleType == GuiRulesType.TOTAL_AMT_SALES_VAT ||
                        guiRuleType == GuiRulesType.TOTAL_AMT_SALES_VAT_SERVICE_CHARGE ||
                        guiRuleType == GuiRulesType.TOTAL_AMT_SERVICE_CHARGE_VAT_SALES)
                    {
                        // The amount is read from the trimmed capture according to CultureName;
                        // when no amount string is found, FilteredText is not assigned here, and
                        // the decimal check below then fails for these rules.
                        AmountCurrency amountPriceCurrency = new AmountCurrency();
                        if (isCorrectionNeeded)
                        {
                            amountPriceCurrency = Global.GetAmountCurrency(rectInfo.Text,CultureName);
                        }
                        else
                        {
                            amountPriceCurrency = Global.GetAmountCurrency(secondaryCapture.GetText().Trim(),CultureName);
                        }

                        if (amountPriceCurrency.IsAmountStringFound)
                        {
                            rectInfo.FilteredText = amountPriceCurrency.Amount.ToString();
                        }
                    }
                }
                else if (guiRuleType == GuiRulesType.RO_DATE ||
                         guiRuleType == GuiRulesType.RO_NO)
                {
                    rectInfo.FilteredText =
                        Global.GetFilterText(secondaryCapture.GetText().Trim(), CultureName);
                }

                // The rule type is stored now because every later check reads it back through
                // GetGuiRulesType.
                primaryCapture.SetGuiRulesType(guiRuleType);

                if (!isAnyPlugin)
                {
                    new DataCapturing(driverFileConfig.Config.DecimalSymbol);
                    //Validate numbers with possible currency code
                    if (AmountMode == 2)
                    {
                        measuringPoint = rectInfo.Text;
                    }
                  
                    // After BuildSearchPattern turns this into the pattern actually used, a match
                    // means the text is treated as an amount whose decimal places must be counted.
                    String regPattern = @"(\d+(\.{1}\d+))(\.{1}\d+)";
                    regPattern = BuildSearchPattern(regPattern);
                    Regex qq = new Regex(regPattern);
                    //for amount
                    if (qq.Match(rectInfo.Text).Success)
                    {
                        // Everything from the first decimal symbol on is measured, the symbol
                        // included, so more than two characters after it is rejected: with '.' as
                        // the symbol, 12.345 gives '.345', length 4, and the message reports 3
                        // digits.
                        if (rectInfo.Text.Contains(driverFileConfig.Config.DecimalSymbol))
                        {
                            var digitArr =
                                rectInfo.Text.Substring(rectInfo.Text.IndexOf(driverFileConfig.Config.DecimalSymbol));
                            if (digitArr.Length > 3)
                            {
                                if (saveEvent)
                                {
                                    MessageBoxHelper.ShowMessage(customText11.Name +
                                                                 driverFileConfig.Config.DecimalSymbol +
                                                                 customText12.Name + rectInfo.Text +
                                                                 customText13.Name +
                                                                 (digitArr.Length - 1), MessageSeverity.Warning);
                                }
                                return false;
                            }
                        }
                    }
                    if (AmountMode == 2)
                    {
                        rectInfo.Text = measuringPoint;
                    }

                    bool isNeedToVerifyMultiple = false;

                    //For tax identication Number
                    if (guiRuleType == GuiRulesType.TAX_IDENTIFICATION_NO)
                    {
                        // A percent sign makes the tax number a rate: '%16' keeps the text after a
                        // leading sign and '16%' the text before a later one, both giving
                        // FilteredText '16', and the multi-part check below is switched on.
                        int indexOfPercent=rectInfo.Text.IndexOf('%');
                       
                        if (indexOfPercent != -1)
                        {
                            if (indexOfPercent == 0)
                            {
                                rectInfo.FilteredText = rectInfo.Text.Substring(1);
                                isNeedToVerifyMultiple = true;
                            }
                            else
                            {
                                rectInfo.FilteredText = rectInfo.Text.Substring(0, indexOfPercent);
                                isNeedToVerifyMultiple = true;
                            }
                        }
                    }

                    // presumedFilteredText is what must parse as a decimal. It is the raw text
                    // unless the mode or percent flag is set and the rule is in the list, in which
                    // case the filtered form is used.
                    decimal decimalVal = 0;
                    string presumedFilteredText = rectInfo.Text;
                    if (AmountMode == 2 || isNeedToVerifyMultiple)
                    {
                        if (guiRuleType == GuiRulesType.RO_NO ||
                            guiRuleType == GuiRulesType.VAT_ON_VAT_AMT_BASED_ON_DECIMAL ||
                            guiRuleType == GuiRulesType.VAT_ON_SC_BASED_ON_DECIMAL ||
                            guiRuleType == GuiRulesType.SERVICE_CHARGES_SC_ON_VAT_BASED_ON_DECIMAL ||
                            guiRuleType == GuiRulesType.VAT_CORPORATE_BASED_ON_DECIMAL ||
                            guiRuleType == GuiRulesType.RO_DATE ||
                            guiRuleType == GuiRulesType.TOTAL_AMT_TAX_SALES ||
                            guiRuleType == GuiRulesType.TOTAL_AMT_TOTAL_TAX_SALES ||
                            guiRuleType == GuiRulesType.VAT_ON_VAT_AMT ||
                            guiRuleType == GuiRulesType.VAT_ON_SC ||
                            guiRuleType == GuiRulesType.SERVICE_CHARGES_SC_ON_VAT ||
                            guiRuleType == GuiRulesType.VAT_CORPORATE ||
                            guiRuleType == GuiRulesType.VAT_CORPORATE ||
                            guiRuleType == GuiRulesType.TOTAL_AMT_SALES ||
                            guiRuleType == GuiRulesType.TOTAL_AMT_SALES_SERVICE_CHARGE ||
                            guiRuleType == GuiRulesType.TOTAL_AMT_SALES_VAT ||
                            guiRuleType == GuiRulesType.TOTAL_AMT_SALES_VAT_SERVICE_CHARGE ||
                            guiRuleType == GuiRulesType.TOTAL_AMT_SERVICE_CHARGE_VAT_SALES)
                        {
                            presumedFilteredText = rectInfo.FilteredText;
                        }
                    }
                    else
                    {
                        if (guiRuleType == GuiRulesType.RO_DATE ||
                            guiRuleType == GuiRulesType.RO_NO)
                        {
                            presumedFilteredText = rectInfo.FilteredText;
                        }
                    }

                    // When the text is not a plain decimal, RO_NO and TAX_IDENTIFICATION_NO fail
                    // at once; other rules may still pass as an amount and a currency joined by a
                    // colon.
                    if (!decimal.TryParse(presumedFilteredText
                        , out decimalVal))
                    {
                        if (primaryCapture.GetGuiRulesType() == GuiRulesType.RO_NO ||
                            primaryCapture.GetGuiRulesType() == GuiRulesType.TAX_IDENTIFICATION_NO)
                        {
                            if (saveEvent) MessageBoxHelper.ShowMessage( 
                                customText14.Name+rectInfo.Text+customText15.Name +driverFileConfig.Config.DecimalSymbol+
                                customText16.Name
                                , MessageSeverity.Warning);

                            return false;
                        }

                        // Colons split the text into parts with empty parts dropped. More than two
                        // parts, no parts, or no part that parses as a decimal all fail with the
                        // same message.
                        var splitResults = (presumedFilteredText ?? string.Empty).Split(new[]
                        {
                            ":"
                        }, StringSplitOptions.RemoveEmptyEntries);
                        bool hasDecimal = false;
                        if (splitResults.Length <= 2)
                        {
                            int ind = 0;
                            foreach (var sr in splitResults)
                            {
                                if (sr.IndexOf(":") == 0)
                                {
                                    if (saveEvent)
                                        MessageBoxHelper.ShowMessage(customText14.Name + rectInfo.Text +
                                                                     customText15.Name +
                                                                     driverFileConfig.Config.DecimalSymbol +
                                                                     customText16.Name
                                            , MessageSeverity.Warning);
                                    return false;
                                }
                                // The first part that parses stops the scan, leaving ind at that
                                // part's position.
                                if (decimal.TryParse(sr, out decimalVal))
                                {
                                    hasDecimal = true;
                                    break;
                                }

                                ind++;
                            }
                            if (hasDecimal)
                            {
                                if (!ShowAdvanced)
                                {
                                    // The currency lookup is skipped in advanced mode and when the
                                    // first part equals either of the two strings from
                                    // Strings.Get; in those cases this check passes.
                                    if (
                                        !(splitResults[0] ==
                                           Strings.Get(-1049009816))
                                        &&
                                        !
                                            (splitResults[0] ==
                                             Strings.Get(-1048989711)))
                                    {
                                        // The currency is taken from the part that is not the
                                        // number: 'USD:12.50' finds the number at index 1 and
                                        // checks 'USD'; '12.50:USD' finds it at 0 and checks index
                                        // 1, while Math.Min keeps a single-part text at index 0.
                                        int pickIndex = ind == 1 ? 0 : Math.Min(1, splitResults.Length - 1);
                                        
                                        var leftPart = splitResults[pickIndex];
                                        // The currency list is loaded on first need. If it is
                                        // still empty, every currency-qualified amount is rejected
                                        // with currencyMappingRequiredMessage.
                                        if (!currenciesLoaded)
                                        {
                                            LoadCurrencyList();
                                        }

                                        if (currencyMasters.Count > 0)
                                        {
                                            String cName = null;
                                            // Whatever HasExactCurrencyCode returns through cName
                                            // is appended to the not-found message.
                                            if (!HasExactCurrencyCode(allowBlankTokens, leftPart, out cName))
                                            {
                                                if (saveEvent)
                                                    MessageBoxHelper.ShowMessage(
                                                        customText14.Name + rectInfo.Text +
                                                        currencyNotFoundMessage.Name + cName
                                                        , MessageSeverity.Warning);
                                                return false;
                                            }
                                        }
                                        else
                                        {
                                            if (saveEvent)
                                                MessageBoxHelper.ShowMessage(currencyMappingRequiredMessage.Name,
                                                    MessageSeverity.Warning);
                                            return false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (saveEvent)
                                    MessageBoxHelper.ShowMessage(customText14.Name + rectInfo.Text +
                                                                 customText15.Name +
                                                                 driverFileConfig.Config.DecimalSymbol +
                                                                 customText16.Name
                                        , MessageSeverity.Warning);
                                 return false;
                            }
                        }
                        else
                        {
                            if (saveEvent)
                                MessageBoxHelper.ShowMessage(customText14.Name + rectInfo.Text +
                                                             customText15.Name +
                                                             driverFileConfig.Config.DecimalSymbol +
                                                             customText16.Name
                                    , MessageSeverity.Warning);
                            return false;
                        }
                    }
                }

                //For Date Format Validation
                bool IsNeedToVerifyDate = false;
                // A rule type missing from dateRules leaves IsNeedToVerifyDate false, so no date
                // check runs for it.
                dateRules.TryGetValue(primaryCapture.GetGuiRulesType(), out IsNeedToVerifyDate);

                if (IsNeedToVerifyDate)
                {
                    DateTime outDateTime;
                    // The text is parsed with the configured DateFormat; on failure the warning
                    // shows today's date in that same format as a sample.
                    if (!Global.ParseDateAccordingToFormat(rectInfo.Text, driverFileConfig.Config.DateFormat,
                        out outDateTime))
                    {
                        if (saveEvent)
                            MessageBoxHelper.ShowMessage(customText14.Name + ":" + rectInfo.Text +
                                                         customText20.Name +
                                                         DateTime.Now.ToString(driverFileConfig.Config.DateFormat) +
                                                         customText21.Name
                                , MessageSeverity.Warning);
                        return false;
                    }
                }

                // Validating TIN
                if (primaryCapture.GetGuiRulesType() == GuiRulesType.CUSTOMER_TIN ||
                    primaryCapture.GetGuiRulesType() == GuiRulesType.RO_TIN)
                {
                    // Customer and receipt TINs must both pass Global.VerifyTIN; the warning names
                    // appConfig.TinIdentifier.
                    if (!Global.VerifyTIN(rectInfo.Text))
                    {
                        if (saveEvent)
                            MessageBoxHelper.ShowMessage(
                                customText14.Name + rectInfo.Text +
                                customText22.Name +
                                appConfig.TinIdentifier + customText23.Name
                                , MessageSeverity.Warning);
                        return false;
                    }
                }

                //Currency code validation with db config
                bool IsNeedToVerifycurrencyName = false;
                // For rule types marked in currencyRules, the whole text is reduced by
                // Global.GetFilteredString and must be a known currency code. This runs only
                // outside advanced mode and loads the list lazily, like the amount check above.
                currencyRules.TryGetValue(primaryCapture.GetGuiRulesType(), out IsNeedToVerifycurrencyName);
                if (IsNeedToVerifycurrencyName)
                {
                    string errMsg = null;
                    if (!ShowAdvanced)
                    {
                        if (!currenciesLoaded)
                        {
                            LoadCurrencyList();
                        }

                        if (currencyMasters.Count > 0)
                        {
                            if (
                                !HasExactCurrencyCode(allowBlankTokens, Global.GetFilteredString(rectInfo.Text), out errMsg))
                            {
                                if (saveEvent)
                                    MessageBoxHelper.ShowMessage(customText14.Name + rectInfo.Text +
                                                                 currencyNotFoundMessage.Name + errMsg,
                                        MessageSeverity.Warning);
                                return false;
                            }
                        }
                        else
                        {
                            if (saveEvent)
                                MessageBoxHelper.ShowMessage(currencyMappingRequiredMessage.Name,
                                    MessageSeverity.Warning);
                            return false;
                        }
                    }
                }


                // Every check has passed, so primaryCapture is rebuilt with exactly one area layer
                // holding the validated rect, and captureSkipped is set before the tag is added.
                primaryCapture.SetAreaLayers(new List<TwcRect>());
                primaryCapture.GetAreaLayers().Add(new TwcRect());
                captureSkipped = true;
                primaryCapture.GetAreaLayers()[0].ValueRect = new TwcValueRect();
                if (isCorrectionNeeded)
                {
                    rectInfo.Text = secondaryCapture.GetText();
                }
                primaryCapture.SetFindTarget(FindTarget.FIXED_LOCATION);
                primaryCapture.GetAreaLayers()[0].ValueRect = rectInfo;
                //

                if (guiRuleType == GuiRulesType.TOTAL_AMT_TAX_SERVICE_CHARGE_SALES)
                {
                    // For this rule the capture may span several layers. They are sorted by
                    // graphic X, so the graphic area is taken from the rightmost layer and
                    // StartGraphicRect from the leftmost.
                    var myTempList =
                        secondaryCapture.GetAreaLayers()
                            .OrderBy(x => x.GraphicRect.CoorX)
                            .ToList();
                    primaryCapture.GetAreaLayers()[0].GraphicRect = myTempList[myTempList.Count - 1].GraphicRect;
                    primaryCapture.GetAreaLayers()[0].StartGraphicRect = myTempList[0].GraphicRect;
                }
                else
                {
                    primaryCapture.GetAreaLayers()[0].GraphicRect = secondaryCapture.GetAreaLayers()[0].GraphicRect;
                }
               
                // TextRect gets back the original column and top-based row, not the bottom-based
                // row stored in rectInfo.CoorX.
                primaryCapture.GetAreaLayers()[0].TextRect.CoorX =
                    rectInfo.StartIndex;
                primaryCapture.GetAreaLayers()[0].TextRect.CoorY =
                    rectInfo.CoorY;

                 // From here the overall result is whatever AddTextTagToTable reports.
                 isValid = AddTextTagToTable();
            }
            return isValid;
          }

        /// <summary>
        /// Splits on '\n' only, so with '\r\n' line endings each line keeps its '\r'; the line
        /// count is the same. A null Text throws.
        /// </summary>
        private string[] SplitLines(String Text)
        {
                   return Text.Split('\n');
        }

        /// <summary>
        /// True only when both captures exist, share a text row, and primaryCapture starts further
        /// right than secondaryCapture, that is, when the primary text follows the secondary one on
        /// the same line. Each capture must hold at least one area layer.
        /// </summary>
        private bool IsRectAfterPrevious()
        {
            bool status = false;
            if(primaryCapture == null || secondaryCapture == null)
            {
                return false;
            }
            if (secondaryCapture.GetAreaLayers()[0].TextRect.CoorY == (primaryCapture.GetAreaLayers()[0].TextRect.CoorY) &&
                (primaryCapture.GetAreaLayers()[0].TextRect.CoorX > secondaryCapture.GetAreaLayers()[0].TextRect.CoorX)){
                status = true;
            }
            return status;
        }


        /// <summary>
        /// Loads the currency list on first use and checks itemText with HasCurrencyCode, not the
        /// HasExactCurrencyCode used in ValidateEntry. On success errMessage is empty; on failure
        /// it holds the full user message. A null or empty list gives
        /// currencyMappingRequiredMessage.
        /// </summary>
        private bool TryFindCurrency(string itemText, out string errMessage)
        {
            bool isValid = false;
            errMessage = string.Empty;
            string errMsg = null;
            if (!currenciesLoaded)
            {
                LoadCurrencyList();
            }
            if (currencyMasters != null && currencyMasters.Count > 0)
            {
                if (HasCurrencyCode(allowBlankTokens, itemText, out errMsg))
                {
                    isValid = true;
                }
                else
                {
                    errMessage = (customText14.Name + itemText + currencyNotFoundMessage.Name + errMsg);
                    isValid = false;
                }
            }
            else
            {
                errMessage = currencyMappingRequiredMessage.Name;
                isValid = false;
            }
           
            return isValid;
        }

        /// <summary>
        /// Removes colons, then keeps only letters and Unicode symbol characters in their original
        /// order; digits, spaces and punctuation are dropped, so 'USD: 12.50' gives 'USD' and '$12'
        /// gives '$'.
        /// </summary>
        private string StripNonLetters(string itemText)
        {
            string filteredText = itemText.Replace(":", string.Empty);
            string fileValue = string.Empty;
            foreach (var c in filteredText)
            {
                if (char.IsLetter(c) || char.IsSymbol(c))
                {
                    fileValue += c.ToString();
                }
            }
            return fileValue;
        }

    }
}
#pragma warning restore 1591
