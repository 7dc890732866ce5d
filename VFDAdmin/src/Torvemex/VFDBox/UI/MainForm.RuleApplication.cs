/*
 * Checks the rule chosen in ruleComboBox against the current primary capture and the optional
 * secondary capture, and saves it through AddTextTagToTable when it passes. Placeholder rules and
 * a missing primary keyword are rejected first, and InvoiceNumber and the two Total rules are
 * settled by their own short paths. For other rules with a secondary capture, the page's rendered
 * text next to the keyword match is split into tokens to work out where the value sits, so the
 * rule can find it again. Along the way the value is checked as a date, TIN, currency or decimal
 * number. Within this method showErrors only decides whether message boxes appear, and the method
 * writes the form fields amountFlagged, dateFlagged and captureSkipped, the primary capture's
 * value rectangle and invoiceTagEntries.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Multilang;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Kernel;
using Torvemex.VFDBox.UI.Properties;
using GuiRulesType = Torvemex.VFDBox.Common.Xml.GuiRulesType;
using CaptureModeKind = AnchorKind;

#endregion

namespace Torvemex.VFDBox.UI
{
    using Resources = Torvemex.VFDBox.UI.Properties.Resources;
    /// <summary>
    /// Main form provides GUI interface for accessing various functionality to support VFD Kernel utility.
    /// In this version user can make configuration changes.
    /// In this version user can make following operations.
    /// a)	Look at the images that are processed from document file
    /// b)	Make configuration changes.
    /// </summary>
    public sealed partial class MainForm : BaseMap
    {
        /// <summary>
        /// Function validate and save configuration details in a rule.
        /// </summary>
        /// <returns>
        /// Returns true if validation and saving are successfull otherwise returns false.
        /// </returns>
        private bool ValidateAndApplyRule(bool showErrors)
        {
            // o_bSet records whether the value's column or word position was located. It stays
            // false until one of the search branches sets it, and a false value at the end of the
            // secondary-capture block rejects the rule with a warning.
            bool o_bSet = false;
            // The three form-level flags are reset on every call so a previous validation cannot
            // leave them set; amountFlagged and dateFlagged are set again only on particular paths
            // below, and captureSkipped is only reset here.
            amountFlagged = false;
            dateFlagged = false;
            captureSkipped = false;
            // coLocateValue is filled only in AmountMode 2, with the raw value text before any
            // number is extracted from it.
            string coLocateValue = string.Empty;
            // Because result starts false, every early "return result" before AddTextTagToTable
            // reports failure.
            bool result = false;
            // Both combo selections are read as plain objects and cast only once a rule is known
            // to be selected; with no rule selected the method skips everything and returns false.
            var selectedRuleItem = ruleComboBox.SelectedItem;
            var selectedRule = default(KeyValuePair<GuiRulesType, string>);
            var selectedPositionItem = anchorCombo.SelectedItem;
            var selectedKeywordRelativePosition = default(KeyValuePair<CaptureModeKind, string>);
            if (selectedRuleItem != null)
            {
                selectedRule = (KeyValuePair<GuiRulesType, string>)selectedRuleItem;
                // The anchor combo item is cast without its own null check, so an anchor entry is
                // expected to be selected whenever a rule is.
                selectedKeywordRelativePosition = (KeyValuePair<CaptureModeKind, string>)selectedPositionItem;
                // Rule keys -1 through -5 are refused before any capture is looked at, showing
                // customText05 when errors are enabled.
                if ((int)selectedRule.Key == -1 || (int)selectedRule.Key == -2
                    || (int)selectedRule.Key == -3 || (int)selectedRule.Key == -4 || (int)selectedRule.Key == -5)
                {
                    if (showErrors)
                    {
                        ShowMessage(customText05.Name, DialogKind.Error);
                    }
                    return result;
                }
                // A primary keyword is required. If it is missing but the secondary capture has a
                // keyword, the check is handed to ValidateEntry and its result returned as is;
                // with neither keyword, customText06 is shown.
                if (primaryCapture == null || string.IsNullOrWhiteSpace(primaryCapture.GetTextKeyword()))
                {
                    if (secondaryCapture != null && !string.IsNullOrWhiteSpace(secondaryCapture.GetTextKeyword()))
                    {
                        result = ValidateEntry(showErrors);
                        return result;
                    }
                    if (showErrors)
                    {
                        ShowMessage(customText06.Name, DialogKind.Error);
                    }
                    return result;
                }
                // InvoiceNumber path: when FindModelContaining returns a model for this keyword,
                // the rule is refused and that model's file name without extension is placed
                // between customText07 and customText08 in the message.
                if (selectedRule.Key == GuiRulesType.InvoiceNumber)
                {
                    Model modelwhosenameisempty = FindModelContaining(primaryCapture.GetTextKeyword());
                    if (modelwhosenameisempty != null)
                    {
                        if (showErrors)
                        {
                            MessageBoxHelper.ShowMessage(
                                customText07.Name +
                                Path.GetFileNameWithoutExtension(modelwhosenameisempty.ModelFileName) +
                                customText08.Name, MessageSeverity.Error);
                        }
                        return false;
                    }
                    // The rule is stored as RULE_INVOICE. The search is text-only unless the
                    // anchor is AT, which switches it to position search. The path ends with
                    // LoadState and returns true without calling AddTextTagToTable.
                    primaryCapture.SetRuleType(GuiRulesType.RULE_INVOICE);
                    primaryCapture.SetSearchType(FindTarget.SEARCH_TEXT_ONLY);
                    if (selectedKeywordRelativePosition.Key == CaptureModeKind.AT)
                    {
                        primaryCapture.SetSearchType(FindTarget.SEARCH_POSITION);
                    }
                    LoadState(primaryCapture, 0);
                    return true;
                }
                // Total is accepted only when IsTextInRow passes, and is then saved with a
                // text-only search through AddTextTagToTable.
                if (selectedRule.Key == GuiRulesType.Total)
                {
                    if (!IsTextInRow())
                    {
                        if (showErrors)
                        {
                            MessageBoxHelper.ShowMessage(customText09.Name, MessageSeverity.Error);
                        }
                        return false;
                    }
                    primaryCapture.SetRuleType(GuiRulesType.Total);
                    primaryCapture.SetSearchType(FindTarget.SEARCH_TEXT_ONLY);
                    result = AddTextTagToTable();
                    return result;
                }
                // TotalInapplicableforDummy skips the IsTextInRow check but is saved under the
                // Total rule type, the same as the path above.
                if (selectedRule.Key == GuiRulesType.TotalInapplicableforDummy)
                {
                    primaryCapture.SetRuleType(GuiRulesType.Total);
                    primaryCapture.SetSearchType(FindTarget.SEARCH_TEXT_ONLY);
                    result = AddTextTagToTable();
                    return result;
                }
                // In CAPTURE_VALUE mode with no secondary capture, and for rules other than
                // RateCode and the three BlockCode types, the primary capture must already hold a
                // first value rectangle with non-blank text, otherwise customText10 is shown.
                if (selectedKeywordRelativePosition.Key == CaptureModeKind.CAPTURE_VALUE
                    && selectedRule.Key != GuiRulesType.RateCode && selectedRule.Key != GuiRulesType.BlockCodeSame
                    && selectedRule.Key != GuiRulesType.BlockCodeFound &&
                    selectedRule.Key != GuiRulesType.BlockCodeLocate && secondaryCapture == null)
                {
                    if (primaryCapture.GetValueRectangles() == null || primaryCapture.GetValueRectangles().Count < 1 ||
                        primaryCapture.GetValueRectangles()[0].ValueRect == null
                        || string.IsNullOrWhiteSpace(primaryCapture.GetValueRectangles()[0].ValueRect.Text))
                    {
                        if (showErrors)
                        {
                            ShowMessage(customText10.Name, DialogKind.Error);
                        }
                        return result;
                    }
                }
                // The search type is chosen the same way as on the InvoiceNumber path: text-only,
                // or position search when the anchor is AT.
                primaryCapture.SetSearchType(FindTarget.SEARCH_TEXT_ONLY);
                if (selectedKeywordRelativePosition.Key == CaptureModeKind.AT)
                {
                    primaryCapture.SetSearchType(FindTarget.SEARCH_POSITION);
                }
                // reverseSearch, from IsRectAfterPrevious, decides whether tokens are read
                // backwards from the keyword match instead of forwards. It also sets dateFlagged
                // below.
                bool reverseSearch = IsRectAfterPrevious();
                // The secondary capture is the value the user marked for the primary keyword. This
                // block records where that value lies relative to the keyword and checks that it
                // can be found again in the rendered text.
                if (secondaryCapture != null)
                {
                    bool isCapturedTextFound = false;
                    var twcValueRect = new TwcValueRect
                    {
                        CoorY = secondaryCapture.GetValueRectangles()[0].TextRect.CoorY -
                            primaryCapture.GetValueRectangles()[0].TextRect.CoorY,
                        CoorX = 0 + (secondaryCapture.GetTextKeyword().Length / 2)
                    };
                    twcValueRect.TextAlignment = ValueTextAlign.Center;
                    twcValueRect.StartIndex = secondaryCapture.GetValueRectangles()[0].TextRect.CoorX;
                    twcValueRect.Text = secondaryCapture.GetTextKeyword().Trim();
                    string textkeyword = primaryCapture.GetTextKeyword().Replace(
                        Resources.MainForm_ConfigInvoiceType_INVOICE_Number, Resources.MainForm_ConfigInvoiceType_Order_Number);
                    textkeyword = textkeyword.Replace(
                        Resources.MainForm_ConfigInvoiceType_INVOICE_NO, Resources.MainForm_ConfigInvoiceType_ORDER_NO);
                    var match = new Regex(BuildSearchPattern(textkeyword)).Match(modelInUse.Model.Twc.RenderedText);
                    var indexOffoundstring = 0;
                    // FindRegexMatch locates the unmodified primary keyword in the rendered page
                    // text; match.Index is the point the token scan starts from or ends at.
                    match = FindRegexMatch(primaryCapture.GetTextKeyword(), modelInUse.Model.Twc.RenderedText, out indexOffoundstring, false);
                    // keyword keeps the trimmed value text before the ignore character is
                    // stripped. The column search puts it back into twcValueRect.Text.
                    var keyword = twcValueRect.Text;
                    // When CharToIgnore is configured and equals the value's first character, that
                    // character is dropped; for example, with "$" configured, "$100" becomes "100"
                    // for the date, TIN and number checks.
                    if (!string.IsNullOrEmpty(driverFileConfig.Config.CharToIgnore))
                    {
                        if (twcValueRect.Text[0].ToString() == driverFileConfig.Config.CharToIgnore)
                        {
                            twcValueRect.Text = twcValueRect.Text.Substring(1);
                        }
                    }
                    // Tokens are built and the column searched only when the keyword is found.
                    // Otherwise o_bSet stays false and the warning at the end refuses the rule.
                    if (match.Success)
                    {
                        // capturedText keeps the normalized text before splitting; the text-rule
                        // column search later cuts it at the value and splits it again.
                        var captureValue = new string[] { };
                        var capturedText = string.Empty;
                        // Reverse search takes the text up to and including the match's first
                        // character, normalizes the line-break resources, and splits on the two
                        // separator resources while dropping empty entries. The array is then
                        // reversed so the tokens run from the match backwards, and dateFlagged is
                        // set.
                        if (reverseSearch)
                        {
                            captureValue =
                                (capturedText = modelInUse.Model.Twc.RenderedText.Substring(0, match.Index + 1)
                                    .Trim().Replace(
                                    Resources.MainForm_ReverseSearch_n___,
                                    Resources.MainForm_ReverseSearch___n___).Replace(Resources.MainForm_ReverseSearch_n___n___,
                                    Resources.MainForm_ReverseSearch___n___))
                                    .Split(new[] { Resources.MainForm_IsRuleValid__, Resources.MainForm_ReverseSearch____n },
                                        StringSplitOptions.RemoveEmptyEntries);
                            Array.Reverse(captureValue);
                            dateFlagged = true;
                        }
                        else
                        {
                            // Forward search takes the text from the match, trims it, cuts off as
                            // many characters as the primary keyword is long so the tokens start
                            // right after the keyword, then normalizes and splits the same way.
                            captureValue =
                                (capturedText = modelInUse.Model.Twc.RenderedText.Substring(match.Index)
                                    .Trim().Substring(primaryCapture.GetTextKeyword().Length).Replace(
                                    Resources.MainForm_ReverseSearch_n___,
                                    Resources.MainForm_ReverseSearch___n___)
                                    .Replace(Resources.MainForm_ReverseSearch_n___n___, Resources.MainForm_ReverseSearch___n___))
                                    .Split(new[] { Resources.MainForm_IsRuleValid__, Resources.MainForm_ReverseSearch____n },
                                        StringSplitOptions.RemoveEmptyEntries);
                        }
                        // The rule type comes from SelectedValue and is written to the primary
                        // capture before guiRuleFlags is read for it. A true flag leads to the
                        // date, TIN and currency checks; a false flag leads to the numeric checks.
                        var ruleType = (GuiRulesType)ruleComboBox.SelectedValue;
                        primaryCapture.SetRuleType(ruleType);
                        bool IsNoValidation = guiRuleFlags[primaryCapture.GetRuleType()];
                        bool IsDateTimeValidationType = false;
                        if (IsNoValidation)
                        {
                            // For TIN, VatNumber and ReceiverId, identical primary and secondary
                            // keywords mean the value is the keyword itself. isCapturedTextFound
                            // and amountFlagged are then set, and the column is later taken
                            // straight from the secondary rectangle.
                            if (primaryCapture.GetTextKeyword() == secondaryCapture.GetTextKeyword())
                            {
                                if (ruleType == GuiRulesType.TIN || ruleType == GuiRulesType.VatNumber ||
                                    ruleType == GuiRulesType.ReceiverId)
                                {
                                    isCapturedTextFound = true;
                                    amountFlagged = true;
                                }
                            }
                            // dateRules marks date rule types. When its value is true, the value
                            // must parse with the configured DateFormat; otherwise the error shows
                            // the current time in that format as an example. The looked-up flag is
                            // kept for the date-aware column search below.
                            if (dateRules.TryGetValue(primaryCapture.GetRuleType(),
                                out IsDateTimeValidationType))
                            {
                                DateTime endDate = DateTime.MinValue;
                                if (IsDateTimeValidationType
                                    && !Global.ParseDateAccordingToFormat(twcValueRect.Text, driverFileConfig.Config.DateFormat,
                                        out endDate))
                                {
                                    if (showErrors)
                                    {
                                        MessageBoxHelper.ShowMessage(
                                            customText14.Name + Resources.MainForm_IsRuleValid__ +
                                            twcValueRect.Text + customText20.Name +
                                            DateTime.Now.ToString(driverFileConfig.Config.DateFormat, CultureInfo.InvariantCulture) + customText21.Name,
                                            MessageSeverity.Error);
                                    }
                                    return false;
                                }
                            }
                            // TIN and VatNumber values are logged and must pass Global.VerifyTIN;
                            // the error message includes appConfig.TinIdentifier.
                            if (ruleType == GuiRulesType.TIN || ruleType == GuiRulesType.VatNumber)
                            {
                                string tinText = twcValueRect.Text;
                                VFDLogger.LogErrorMessage(Resources.MainForm_IsRuleValid_TinText + tinText);
                                if (!Global.VerifyTIN(tinText))
                                {
                                    if (showErrors)
                                    {
                                        MessageBoxHelper.ShowMessage(
                                            customText14.Name + twcValueRect.Text + customText22.Name +
                                            appConfig.TinIdentifier + customText23.Name, MessageSeverity.Error);
                                    }
                                    return false;
                                }
                            }
                            // The currency check runs only when currencyRules holds true for this
                            // rule type and advanced mode is off. TryFindCurrency supplies the
                            // message shown when it fails.
                            var IsNoDocumentValue = false;
                            if (currencyRules.TryGetValue(primaryCapture.GetRuleType(), out IsNoDocumentValue))
                            {
                                if (IsNoDocumentValue)
                                {
                                    if (!ShowAdvanced)
                                    {
                                        string message = string.Empty;
                                        if (!TryFindCurrency(twcValueRect.Text, out message))
                                        {
                                            if (showErrors)
                                            {
                                                MessageBoxHelper.ShowMessage(message, MessageSeverity.Error);
                                            }
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Numeric branch. In AmountMode 2, errormessage receives the value
                            // with StripNonLetters applied, and that text is checked as a currency
                            // further down.
                            string errormessage = string.Empty;
                            if (AmountMode == 2)
                            {
                                coLocateValue = twcValueRect.Text;
                                errormessage = StripNonLetters(coLocateValue);
                            }
                            // DataCapturing is built with the configured decimal symbol and is
                            // used to pull decimal numbers out of text.
                            var dataCapturingService = new DataCapturing(driverFileConfig.Config.DecimalSymbol);
                            List<string> m_lstFilteredInvoiceIndexPoint = new List<string>();
                            // With identical keywords the value is the keyword text itself. In
                            // AmountMode 2 sampletext is the amount from
                            // Global.GetAmountvaluefromString; otherwise it is the first decimal
                            // extracted, or the unchanged text if none is found. That text becomes
                            // the value and is appended as an extra last token.
                            if (primaryCapture.GetTextKeyword() == secondaryCapture.GetTextKeyword())
                            {
                                string sampletext = twcValueRect.Text;
                                if (AmountMode == 2)
                                {
                                    sampletext = Global.GetAmountvaluefromString(secondaryCapture.GetTextKeyword());
                                    errormessage = StripNonLetters(sampletext);
                                }
                                else
                                {
                                    m_lstFilteredInvoiceIndexPoint =
                                        dataCapturingService.ExtractValidDecimalValue(twcValueRect.Text);
                                    if (m_lstFilteredInvoiceIndexPoint != null &&
                                        m_lstFilteredInvoiceIndexPoint.Count > 0)
                                    {
                                        sampletext = m_lstFilteredInvoiceIndexPoint[0];
                                    }
                                }
                                isCapturedTextFound = true;
                                twcValueRect.Text = sampletext;
                                // Growing the array by one keeps the existing tokens and appends
                                // sampletext, so the numeric column search can still match the
                                // value.
                                Array.Resize(ref captureValue, captureValue.Length + 1);
                                captureValue[captureValue.Length - 1] = sampletext;
                            }
                            // For AmountMode 2, TotalEx and RateAmount, the first decimal
                            // extracted goes to FilteredText. It comes from the value text when
                            // the keyword was captured as the value, and from the trimmed
                            // secondary keyword otherwise. b_CommonRemoveSymbol records that a
                            // number was found, so the decimal-places check uses it.
                            var b_CommonFilter = false;
                            var b_CommonRemoveSymbol = false;
                            if (AmountMode == 2 || ruleType == GuiRulesType.TotalEx || ruleType == GuiRulesType.RateAmount)
                            {
                                if (isCapturedTextFound)
                                {
                                    m_lstFilteredInvoiceIndexPoint =
                                        dataCapturingService.ExtractValidDecimalValue(twcValueRect.Text);
                                }
                                else
                                {
                                    m_lstFilteredInvoiceIndexPoint =
                                        dataCapturingService.ExtractValidDecimalValue(secondaryCapture.GetTextKeyword().Trim());
                                }
                                if (m_lstFilteredInvoiceIndexPoint != null && m_lstFilteredInvoiceIndexPoint.Count > 0)
                                {
                                    twcValueRect.FilteredText = m_lstFilteredInvoiceIndexPoint[0];
                                    b_CommonRemoveSymbol = true;
                                }
                                b_CommonFilter = true;
                            }
                            // testmesg is the text the decimal-places check inspects: FilteredText
                            // when a number was extracted above, the raw value otherwise.
                            var testmesg = twcValueRect.Text;
                            if (b_CommonFilter)
                            {
                                if (b_CommonRemoveSymbol)
                                {
                                    testmesg = twcValueRect.FilteredText;
                                }
                            }
                            // The value is refused when it matches the number pattern, contains
                            // the decimal symbol, and the part from the symbol onwards is longer
                            // than DigitsAfterDecimal + 1. For example, with "." and 2 digits,
                            // "12.345" leaves ".345" of length 4, which is more than 3, so the
                            // message reports 3 digits.
                            string ptrn = Resources.MainForm_NumberExtractionRegex;
                            ptrn = BuildSearchPattern(ptrn);
                            var validdecimalformtregex = new Regex(ptrn);
                            if (validdecimalformtregex.Match(testmesg).Success && testmesg.Contains(driverFileConfig.Config.DecimalSymbol)
                                && testmesg.Substring(testmesg.IndexOf(driverFileConfig.Config.DecimalSymbol)).Length >
                                driverFileConfig.Config.DigitsAfterDecimal + 1)
                            {
                                if (showErrors)
                                {
                                    MessageBoxHelper.ShowMessage(
                                        customText11.Name + driverFileConfig.Config.DecimalSymbol +
                                        customText12.Name +
                                        testmesg + customText13.Name +
                                        (testmesg.Substring(testmesg.IndexOf(driverFileConfig.Config.DecimalSymbol)).Length - 1),
                                        MessageSeverity.Error);
                                }
                                return false;
                            }
                            // RatePercent: a '%' at the start keeps the rest, and a '%' elsewhere
                            // keeps the text before it. "%15" gives "15", "15%" gives "15" and "15
                            // %" gives "15 ". The result is then parsed as FilteredText.
                            bool IsSpecialNumberSYmbolTreatmentNeeded = false;
                            if (ruleType == GuiRulesType.RatePercent)
                            {
                                var indexOfspecsymbol = twcValueRect.Text.IndexOf('%');
                                if (indexOfspecsymbol != -1)
                                {
                                    if (indexOfspecsymbol == 0)
                                    {
                                        twcValueRect.FilteredText = twcValueRect.Text.Substring(1);
                                        IsSpecialNumberSYmbolTreatmentNeeded = true;
                                    }
                                    else
                                    {
                                        twcValueRect.FilteredText = twcValueRect.Text.Substring(0,
                                            indexOfspecsymbol);
                                        IsSpecialNumberSYmbolTreatmentNeeded = true;
                                    }
                                }
                            }
                            // parsetext is FilteredText for AmountMode 2, for RatePercent with a
                            // '%', and for TotalEx and RateAmount; otherwise it is the raw value.
                            // The parsed number is not kept, since the parse only decides
                            // acceptance.
                            var dec = (decimal)0;
                            string parsetext = twcValueRect.Text;
                            if (AmountMode == 2
                                || IsSpecialNumberSYmbolTreatmentNeeded)
                            {
                                parsetext = twcValueRect.FilteredText;
                            }
                            else if (ruleType == GuiRulesType.TotalEx || ruleType == GuiRulesType.RateAmount)
                            {
                                parsetext = twcValueRect.FilteredText;
                            }
                            // The first parse uses the current culture. If it fails and the
                            // decimal symbol is the comma resource, the dot resource is removed,
                            // commas become dots and the text is parsed with the invariant
                            // culture; for example, "1234,56" becomes "1234.56". Any other decimal
                            // symbol fails at once.
                            if (!decimal.TryParse(parsetext, out dec))
                            {
                                // EU countries
                                if (driverFileConfig.Config.DecimalSymbol == Resources.MainForm_IsRuleValid__comma)
                                {
                                    parsetext = (parsetext ?? string.Empty).Replace(Resources.MainForm_IsRuleValid__dot, string.Empty);
                                    parsetext = parsetext.Replace(',', '.');
                                    if (
                                        !decimal.TryParse(parsetext, NumberStyles.Any, CultureInfo.InvariantCulture,
                                            out dec))
                                    {
                                        if (showErrors)
                                        {
                                            MessageBoxHelper.ShowMessage(
                                                customText14.Name + twcValueRect.Text +
                                                customText15.Name + driverFileConfig.Config.DecimalSymbol +
                                                customText16.Name, MessageSeverity.Error);
                                        }
                                        return false;
                                    }
                                }
                                else
                                {
                                    if (showErrors)
                                    {
                                        MessageBoxHelper.ShowMessage(
                                            customText14.Name + twcValueRect.Text +
                                            customText15.Name + driverFileConfig.Config.DecimalSymbol +
                                            customText16.Name, MessageSeverity.Error);
                                    }
                                    return false;
                                }
                            }

                            // For Amount in AmountMode 2 without advanced mode, the letters
                            // stripped from the value must name a currency that TryFindCurrency
                            // recognises.
                            if (!ShowAdvanced && AmountMode == 2 && ruleType == GuiRulesType.Amount &&
                                !string.IsNullOrEmpty(errormessage))
                            {
                                string message = string.Empty;
                                if (!TryFindCurrency(errormessage, out message))
                                {
                                    if (showErrors)
                                    {
                                        if (showErrors)
                                        {
                                            MessageBoxHelper.ShowMessage(message, MessageSeverity.Error);
                                        }
                                    }
                                    return false;
                                }
                            }
                        }
                        if (captureValue != null)
                        {
                            // CoorY 0 means the value is on the keyword's line, so its position is
                            // stored as a token index (ColumnNo). Any other offset uses the
                            // line-and-column search in the else branch.
                            if (twcValueRect.CoorY == 0)
                            {
                                int columnNumber = 0;
                                // Text rules restore the value text from before the ignore
                                // character was stripped. Unless the value is the keyword itself,
                                // capturedText is cut to end at the first occurrence of the value,
                                // split on the single separator resource and reversed for reverse
                                // search, giving the tokens up to and including the value.
                                if (IsNoValidation)
                                {
                                    twcValueRect.Text = keyword;
                                    if (!isCapturedTextFound)
                                    {
                                        capturedText = capturedText.Substring(0,
                                            capturedText.IndexOf(twcValueRect.Text.Trim()) + twcValueRect.Text.Trim().Length);
                                        capturedText = capturedText.TrimStart();
                                        string[] captureValuearr = capturedText.Split(new[] { Resources.MainForm_IsRuleValid__ }
                                            , StringSplitOptions.RemoveEmptyEntries);
                                        if (reverseSearch && captureValuearr != null)
                                            Array.Reverse(captureValuearr);
                                        // Dates whose format contains the separator span several
                                        // tokens. A window as wide as the format has parts slides
                                        // over the tokens, and the first start index whose joined,
                                        // trimmed window equals the rejoined value becomes
                                        // ColumnNo. For example, with three parts and tokens A, B,
                                        // C, D where B, C, D rebuild the value, ColumnNo becomes
                                        // 1. With fewer tokens than parts nothing matches.
                                        if (IsDateTimeValidationType && driverFileConfig.Config.DateFormat.Contains(Resources.MainForm_IsRuleValid__))
                                        {
                                            int cntToCal = captureValuearr.Count();
                                            var junkvAr = twcValueRect.Text.Split(new[] { Resources.MainForm_IsRuleValid__ }
                                                , StringSplitOptions.RemoveEmptyEntries);
                                            var jnkstr = string.Join(Resources.MainForm_IsRuleValid__, junkvAr);
                                            var separatorVar =
                                                driverFileConfig.Config.DateFormat.Split(new[] { Resources.MainForm_IsRuleValid__ }
                                                    , StringSplitOptions.RemoveEmptyEntries);
                                            int cntOfToAddSpaces = separatorVar.Length;
                                            string foundStr = string.Empty;
                                            if (cntToCal >= cntOfToAddSpaces)
                                            {
                                                for (int i = 0; i < cntToCal; i++)
                                                {
                                                    foundStr = string.Empty;
                                                    if (i <= cntToCal - cntOfToAddSpaces)
                                                    {
                                                        for (int j = i; j < i + cntOfToAddSpaces; j++)
                                                        {
                                                            foundStr += captureValuearr[j];
                                                            foundStr += Resources.MainForm_IsRuleValid__;
                                                        }
                                                        foundStr = foundStr.Trim();
                                                        if (foundStr == jnkstr)
                                                        {
                                                            twcValueRect.ColumnNo = i;
                                                            o_bSet = true;
                                                            break;
                                                        }
                                                    }
                                                    if (o_bSet)
                                                        break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Other text rules match the trimmed value. When it
                                            // splits into several tokens and IsMultiColumnRule
                                            // holds, only its first token is matched, or its last
                                            // for reverse search. ColumnNo is the index of the
                                            // first token equal to that target.
                                            var captureValueWithOutFirstEmpty_String = twcValueRect.Text.Trim();
                                            var twovalueArr = twcValueRect.Text.Split(new[] { Resources.MainForm_IsRuleValid__, Resources.MainForm_ReverseSearch____n }
                                                , StringSplitOptions.RemoveEmptyEntries);
                                            if (twovalueArr != null && twovalueArr.Length > 1)
                                            {
                                                if (reverseSearch)
                                                    Array.Reverse(twovalueArr);
                                                if (IsMultiColumnRule(selectedRule.Key))
                                                {
                                                    captureValueWithOutFirstEmpty_String = twovalueArr[0];
                                                }

                                            }
                                            foreach (string value in captureValuearr)
                                            {
                                                if (value.Trim() == captureValueWithOutFirstEmpty_String)
                                                {
                                                    twcValueRect.ColumnNo = columnNumber;
                                                    o_bSet = true;
                                                    break;
                                                }
                                                ++columnNumber;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // When the value is the keyword itself, ColumnNo is taken
                                        // from the secondary text rectangle's CoorX instead of
                                        // being searched.
                                        twcValueRect.ColumnNo = secondaryCapture.GetValueRectangles()[0].TextRect.CoorX;
                                        o_bSet = true;
                                    }
                                }
                                else
                                {
                                    // Numeric rules restore the original value text unless the
                                    // keyword was captured as the value. A one-token value is
                                    // compared with each token. A value of 2 or 3 tokens is
                                    // compared with that many consecutive joined tokens, with a
                                    // bound check keeping the window inside captureValue. A value
                                    // of four or more tokens never matches.
                                    if (!isCapturedTextFound)
                                    {
                                        twcValueRect.Text = keyword;
                                    }
                                    var observedElements = twcValueRect.Text.Split(new[] { Resources.MainForm_IsRuleValid__ }
                                        , StringSplitOptions.RemoveEmptyEntries).Length;
                                    var dateTimeComapareElements = captureValue.Length;

                                    foreach (string value in captureValue)
                                    {
                                        if (observedElements > 1)
                                        {
                                            if (observedElements == 3)
                                            {
                                                if (
                                                    columnNumber + 2 <= dateTimeComapareElements - 1 &&
                                                    string.Join(Resources.MainForm_IsRuleValid__,
                                                        new[]
                                                        {
                                                                    captureValue[columnNumber],
                                                                    captureValue[columnNumber + 1],
                                                                    captureValue[columnNumber + 2]
                                                        }) == twcValueRect.Text.Trim())
                                                {
                                                    twcValueRect.ColumnNo = columnNumber;
                                                    o_bSet = true;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                if (observedElements == 2 &&
                                                    columnNumber + 1 <= dateTimeComapareElements - 1 &&
                                                    string.Join(Resources.MainForm_IsRuleValid__,
                                                        new[]
                                                        {
                                                            captureValue[columnNumber], captureValue[columnNumber + 1]
                                                        }) == twcValueRect.Text.Trim())
                                                {
                                                    twcValueRect.ColumnNo = columnNumber;
                                                    o_bSet = true;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (value.Trim() == twcValueRect.Text.Trim())
                                            {
                                                twcValueRect.ColumnNo = columnNumber;
                                                o_bSet = true;
                                                break;
                                            }
                                            // Single-token values that do not match are collected
                                            // in TextTobeDiscarded, joined by the comma resource,
                                            // until the match is found.
                                            if (string.IsNullOrEmpty(twcValueRect.TextTobeDiscarded))
                                            {
                                                twcValueRect.TextTobeDiscarded = value.Trim();
                                            }
                                            else
                                            {
                                                twcValueRect.TextTobeDiscarded =
                                                    twcValueRect.TextTobeDiscarded + Resources.MainForm_IsRuleValid__comma + value.Trim();
                                            }
                                        }
                                        ++columnNumber;
                                    }
                                }
                            }
                            else
                            {
                                var m_Lines = TextCapture.GetTwcTextAsLines(modelInUse.Model.Twc.RenderedText);
                                TwcTextRect graphicRect =
                                    TextCapture.GetStringTextRectangle(m_Lines, primaryCapture.GetTextKeyword());
                                if (graphicRect == null)
                                {
                                    o_bSet = false;
                                }
                                else
                                {
                                    int nextLineNumber = graphicRect.CoorY + twcValueRect.CoorY;
                                    int actualNextWordFoundIndex = twcValueRect.CoorX;
                                    int nextIndex = twcValueRect.StartIndex;
                                    ValueTextAlign alignment = twcValueRect.TextAlignment;
                                    var m_LineToSearchWord = m_Lines[nextLineNumber];
                                    var foundWord = string.Empty;
                                    // Multi-part dates and TimeStamp are searched on that line
                                    // with _FindDateTimeWithSpaces, using DateFormat or
                                    // TimeFormat. Other values use FindWordAtparticularIndex at
                                    // CoorX + StartIndex with centre alignment, for example 2 + 30
                                    // = 32, and its last argument is true for numeric rules. Only
                                    // the success flag is used, not foundWord.
                                    if ((IsDateTimeValidationType && driverFileConfig.Config.DateFormat.Contains(Resources.MainForm_IsRuleValid__))
                                        || (ruleType == GuiRulesType.TimeStamp))
                                    {
                                        string localdatetimeformat = driverFileConfig.Config.DateFormat;
                                        if (ruleType == GuiRulesType.TimeStamp)
                                        {
                                            localdatetimeformat = driverFileConfig.Config.TimeFormat;
                                        }
                                        o_bSet = DataCapturing._FindDateTimeWithSpaces(localdatetimeformat,
                                            m_LineToSearchWord, out foundWord);
                                    }
                                    else
                                    {
                                        o_bSet = TextCapture.FindWordAtparticularIndex(m_LineToSearchWord,
                                            actualNextWordFoundIndex + nextIndex, alignment,
                                            out foundWord, !IsNoValidation);
                                    }
                                }
                            }
                        }
                    }
                    // When no position was found, a warning names the secondary keyword and the
                    // rule is refused.
                    if (!o_bSet)
                    {
                        if (showErrors)
                        {
                            MessageBoxHelper.ShowMessage(customText24.Name + secondaryCapture.GetTextKeyword() +
                                customText25.Name, MessageSeverity.Warning);
                        }
                        return false;
                    }
                    primaryCapture.GetValueRectangles()[0].ValueRect = new TwcValueRect();
                    // When the keyword was captured as the value, the stored text becomes the full
                    // secondary keyword again instead of the extracted number; the rectangle then
                    // becomes the primary capture's value rectangle.
                    if (isCapturedTextFound)
                    {
                        twcValueRect.Text = secondaryCapture.GetTextKeyword();
                    }
                    primaryCapture.GetValueRectangles()[0].ValueRect = twcValueRect;
                    // The secondary rectangles are sorted by graphic CoorY, and the first becomes
                    // the start while the last becomes the end. With graphicSpacing, the end width
                    // grows by left plus right spacing and the start CoorX moves left by the left
                    // spacing, clamped at 0, so CoorX 5 with left spacing 8 gives 0.
                    if (NeedsGraphicRange(selectedRule.Key))
                    {
                        List<TwcRect> list = secondaryCapture.GetValueRectangles().OrderBy(any => any.GraphicRect.CoorY).ToList();
                        if (graphicSpacing != null)
                        {
                            primaryCapture.GetValueRectangles()[0].ValueRect.EndGraphicRect = list[list.Count - 1].GraphicRect;
                            primaryCapture.GetValueRectangles()[0].ValueRect.EndGraphicRect.Width = primaryCapture.GetValueRectangles()[0].ValueRect.EndGraphicRect.Width + graphicSpacing.GetLeft() + graphicSpacing.GetRight();
                            primaryCapture.GetValueRectangles()[0].ValueRect.StartGraphicRect = list[0].GraphicRect;
                            var traversaldouVar = list[0].GraphicRect.CoorX - graphicSpacing.GetLeft();
                            if (traversaldouVar < 0)
                                traversaldouVar = 0;
                            primaryCapture.GetValueRectangles()[0].ValueRect.StartGraphicRect.CoorX = traversaldouVar;
                        }
                        else
                        {
                            primaryCapture.GetValueRectangles()[0].ValueRect.EndGraphicRect = list[list.Count - 1].GraphicRect;
                            primaryCapture.GetValueRectangles()[0].ValueRect.StartGraphicRect = list[0].GraphicRect;
                        }

                    }
                }
                // Every path that gets past the early returns, with or without a secondary
                // capture, is saved here. Afterwards the first invoiceTagEntries entry whose type
                // equals the rule's converted pattern type is removed, at most one entry and
                // whatever the save returned.
                result = AddTextTagToTable();
                if (invoiceTagEntries != null && invoiceTagEntries.Count > 0)
                {
                    var removeIndex = -1;
                    for (var i = 0; i < invoiceTagEntries.Count; i++)
                    {
                        if (invoiceTagEntries[i].Type == MatchCandidate.ConvertGuiRuleTypeToPatternType(selectedRule.Key))
                        {
                            removeIndex = i;
                            break;
                        }
                    }
                    if (removeIndex > -1)
                    {
                        invoiceTagEntries.RemoveAt(removeIndex);
                    }
                }
            }
            // Also reached when no rule is selected, in which case result is still false.
            return result;
        }

        /// <summary>
        /// For these ten rule types, a value that splits into several tokens is matched in the
        /// same-line column search by its leading token only, or by its trailing token in reverse
        /// search.
        /// </summary>
        private bool IsMultiColumnRule(GuiRulesType ruleType)
        {
            bool result = false;
            switch (ruleType)
            {
                case GuiRulesType.InvoiceType:
                case GuiRulesType.BimappedLoginID:
                case GuiRulesType.Addresse:
                case GuiRulesType.Office:
                case GuiRulesType.ControlNumberFound:
                case GuiRulesType.Route:
                case GuiRulesType.OrderNumber:
                case GuiRulesType.ControlNumber:
                case GuiRulesType.SerialNumber:
                case GuiRulesType.TimeStamp:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns true for every rule type, so the graphic range is always copied once a secondary
        /// value position has been found.
        /// </summary>
        private bool NeedsGraphicRange(GuiRulesType ruleType)
        {
            return true;
        }
    }
}
