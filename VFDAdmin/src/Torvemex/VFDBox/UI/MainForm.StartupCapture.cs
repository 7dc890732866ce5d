/*
 * Runs the designer's startup capture: it reads the command line, loads a document and turns each
 * token that DataCapturing finds into a pair of grid selections, which are then applied as a rule.
 * The fields inputFilePath and footerText decide what RunCapture loads, and ReadCommandLineArgs
 * fills them from the arguments. For each captured InvoiceTag, the selections are rebuilt from the
 * model's rectangle list by row, column and text containment. The tag type picks the rule combo
 * entry before ValidateAndApplyRule runs. Other helpers move the active line between the editor
 * controls and its MatchCandidate, load the page grid, and check a tag table against a fresh
 * capture by mapping model tag types to capture tag types.
 */
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Common.Multilang;
using Torvemex.VFDBox.Core.Configuration;
using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Kernel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GuiRulesType = Torvemex.VFDBox.Common.Xml.GuiRulesType;

namespace Torvemex.VFDBox.UI
{
    public sealed partial class MainForm : BaseMap
    {
        /// <summary>
        /// Handles two independent inputs, a document path and a footer text; each branch that runs
        /// enables the apply button.
        /// </summary>
        private void RunCapture(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(inputFilePath))
            {
                LoadDocument(string.Empty, false, inputFilePath);

                string[] tinFormats = Global.GetTINFormats();
                bool rotationRequired;

                // LoadTaxRate returns the content that TryCaptureTokens reads and, through its out
                // parameter, the rotation flag that TryCaptureTokens also takes.
                string filecontent = LoadTaxRate(out rotationRequired);

                string mess = string.Empty;

                // Capture settings come from the driver file config (date format, ignored
                // characters, decimal symbol, amount format) plus the app's TIN identifier; each
                // returned InvoiceTag carries its token's text and value with their positions.
                List<InvoiceTag> lstResult = new DataCapturing(modelInUse.Model.Twc.RenderedText, tinFormats, driverFileConfig.Config.DateFormat,
                                            driverFileConfig.Config.CharToIgnore, driverFileConfig.Config.DecimalSymbol, driverFileConfig.Config.AmountFormat,
                                            appConfig.TinIdentifier, null).TryCaptureTokens(filecontent, rotationRequired, out mess);

                PaintInvoicetagsWithCapturingResults(lstResult);

                mainTabs.SelectedTab = historyTab;

                btnApplyFix.Enabled = true;
            }

            // Not an else: when both a document path and a footer text are set, the full capture
            // runs first and then the footer load.
            if (!string.IsNullOrEmpty(footerText))
            {
                LoadDocument(string.Empty, true, footerText);
                btnApplyFix.Enabled = true;
            }
        }

        /// <summary>
        /// Copies each TwcRect into a WordRect in the same order, keeping the text, the graphic
        /// rectangle's X, Y and width, and the text rectangle's X and Y.
        /// </summary>
        private List<WordRect> ConvertRects(List<TwcRect> lstRects)
        {
            List<WordRect> lstWords = new List<WordRect>();
            // A null list gives an empty list rather than null.
            if (lstRects!=null)
            {
                foreach (TwcRect word in lstRects)
                {
                    WordRect wordRec = new WordRect();
                    wordRec.Text = word.Text;
                    wordRec.GraphicsX = word.GraphicRect.CoorX;
                    wordRec.GraphicsY = word.GraphicRect.CoorY;
                    wordRec.GraphicsWidth = word.GraphicRect.Width;
                    wordRec.CorX = word.TextRect.CoorX;
                    wordRec.CorY = word.TextRect.CoorY;
                    lstWords.Add(wordRec);
                }
            }
            return lstWords;
        }

        /// <summary>
        /// Analize word regions and try to set the tag data
        /// </summary>
        private void PaintInvoicetagsWithCapturingResults(List<InvoiceTag> pLstResultTag)
        {
            // An exception outside the per-tag apply step ends the whole loop, so tags after the
            // failing one are not painted.
            try
            {
                foreach (InvoiceTag result in pLstResultTag)
                {
                    List<TwcRect> lNameList = new List<TwcRect>();
                    List<TwcRect> lValueList = new List<TwcRect>();
                    List<TwcRect> lFinalNameList = new List<TwcRect>();
                    List<TwcRect> lFinalValueList = new List<TwcRect>();

                    // The form's capture fields are replaced for every tag, so after the loop they
                    // hold the last tag's selection.
                    primaryCapture = new MatchCandidate();
                    primaryCapture.Store(true);
                    primaryCapture.Store(result.TokenText.Text);

                    secondaryCapture = new MatchCandidate();
                    secondaryCapture.Store(result.TokenValue.Value);
                    secondaryCapture.Store(true);
                    // A page of 0 means no page is fixed yet; the first accepted name rect fixes
                    // it, and later name and value rects must be on that page.
                    int lPage = 0;

                   bool lHasStarted = false;
                   // Texts already taken for the name; a second rect with the same text is skipped
                   // even if it lies on the right row.
                   List<string> lTempValueList = new List<string>();

                   foreach (TwcRect lString in modelInUse.Model.Twc.RectItemList)
                   {
                       // A name rect lies on the token's text row, at or right of its X, and its
                       // text is contained in the token text. Example: token "Total Amount" at X
                       // 100, Y 500 takes "Total" at X 100 and "Amount" at X 160 on Y 500, but not
                       // "Total" at X 90.
                       if (lString.TextRect.CoorY == result.TokenText.CorY && lString.TextRect.CoorX >= result.TokenText.CorX &&
                           result.TokenText.Text.IndexOf(lString.Text) >= 0)
                        {
                            if (lPage == 0 || lPage == lString.Page)
                            {
                                if (!lTempValueList.Contains(lString.Text))
                                {
                                    lNameList.Add(lString);
                                    lTempValueList.Add(lString.Text);
                                    lPage = lString.Page;
                                    // With the keyword on the left and the value on the right, the
                                    // name rects also join the value selection.
                                    if (result.SearchType == SearchType.OnLeftWithInformattionOnRight)
                                    {
                                        lValueList.Add(lString);
                                    }
                                }
                            }
                        }
                        else if (lString.TextRect.CoorY == result.TokenValue.CorY && lString.TextRect.CoorX >= result.TokenValue.CorX &&
                            result.TokenValue.Value.IndexOf(lString.Text) >= 0)
                        {
                            // Same row, column and containment test against the value. Because of
                            // the else, a rect that fits the name never counts for the value. Only
                            // the name branch sets the page, so with no name rect yet any page
                            // passes.
                            if (lPage == 0 || lPage == lString.Page)
                            {
                                // Only the first value rect is kept, except for Name tags, where
                                // every matching rect is added.
                                if (!lHasStarted || result.TagType == TagType.Name)
                                {
                                    lValueList.Add(lString);
                                    lHasStarted = true;
                                }
                            }
                        }
                    }

                    if (lNameList != null && lNameList.Count > 0)
                    {
                        // Sorting by X restores left-to-right word order whatever order
                        // RectItemList holds, for example "Total" (X 100) before "Amount" (X 160).
                        lFinalNameList = lNameList.OrderBy(w => w.TextRect.CoorX).ToList();
                    }

                    if (lValueList != null && lValueList.Count > 0)
                    {
                        lFinalValueList = lValueList.OrderBy(w => w.TextRect.CoorX).ToList();
                    }

                    primaryCapture.Store(lFinalNameList);

                    secondaryCapture.Store(lFinalValueList);

                    // Selects the combo entry for this tag's rule; an index of -1 from
                    // GetGuiRuleIndex clears the selection.
                    ruleComboBox.SelectedIndex = GetGuiRuleIndex(result.TagType);

                    // A failure while applying one tag is logged, and the loop goes on with the
                    // next tag.
                    try
                    {
                        if (ValidateAndApplyRule(false))
                        {
                            ResetEditor();
                            mainTabs.TabPages[Strings.Get(-1049005726)].Show();
                        }
                    }
                    catch (Exception lException)
                    {
                        VFDLogger.LogErrorMessage("CHECKSTORING identified: [Error!] " + lException.Message);
                    }
                }
            }
            catch (Exception lException)
            {
                VFDLogger.LogErrorMessage("PaintCaptureTag:[Error!] " + lException.Message);
            }
        }

        /// <summary>
        /// Returns the position of the tag's rule among guiRuleNames' keys. That position matches
        /// the combo only if the combo lists rules in key order.
        /// </summary>
        private int GetGuiRuleIndex(TagType pTagType)
        {
            GuiRulesType lRuleType;
            switch (pTagType)
            {
                case TagType.InvoiceNumber:
                    lRuleType = GuiRulesType.InvoiceNumber;
                    break;
                case TagType.Tin:
                    lRuleType = GuiRulesType.Tin;
                    break;
                case TagType.ReceiptNumber:
                    lRuleType = GuiRulesType.ReceiptNumber;
                    break;
                case TagType.Time:
                    lRuleType = GuiRulesType.Time;
                    break;
                case TagType.Date:
                    lRuleType = GuiRulesType.Date;
                    break;
                case TagType.TotalAmount:
                    lRuleType = GuiRulesType.TotalAmount;
                    break;
                case TagType.TotalVat:
                    lRuleType = GuiRulesType.TotalVat;
                    break;
                case TagType.VatAmountA:
                    lRuleType = GuiRulesType.VatAmountA;
                    break;
                case TagType.NetAmountA:
                    lRuleType = GuiRulesType.NetAmountA;
                    break;
                case TagType.VatAmountC:
                    lRuleType = GuiRulesType.VatAmountC;
                    break;
                case TagType.PaymentMode:
                    lRuleType = GuiRulesType.PaymentMode;
                    break;
                case TagType.Discount:
                    lRuleType = GuiRulesType.Discount;
                    break;
                case TagType.Quantity:
                    lRuleType = GuiRulesType.Quantity;
                    break;
                case TagType.Name:
                    lRuleType = GuiRulesType.Name;
                    break;
                case TagType.UnitPrice:
                    lRuleType = GuiRulesType.UnitPrice;
                    break;
                case TagType.ItemAmount:
                    lRuleType = GuiRulesType.ItemAmount;
                    break;
                case TagType.ItemVat:
                    lRuleType = GuiRulesType.ItemVat;
                    break;
                // Tag types with no rule here (for example NetAmountB or VatAmountB) fall back to
                // index 0, the first entry.
                default:
                    return 0;
            }

            // A rule that is not among the keys gives -1.
            return guiRuleNames.Keys.ToList().IndexOf(lRuleType);
        }

        /// <summary>
        /// Maps a model tag type to a capture tag type; pVatIndex is used only for net and VAT
        /// amounts, and anything unmatched stays TagType.None.
        /// </summary>
        private TagType MapModelTagType(ModelTagType pModelTagType, int pVatIndex)
        {
            TagType lTagType = TagType.None;
            switch (pModelTagType)
            {
                case ModelTagType.InvoiceNumber:
                    lTagType = TagType.InvoiceNumber;
                    break;
                case ModelTagType.Tin:
                    lTagType = TagType.Tin;
                    break;
                case ModelTagType.ReceiptNumber:
                    lTagType = TagType.ReceiptNumber;
                    break;
                case ModelTagType.Time:
                    lTagType = TagType.Time;
                    break;
                case ModelTagType.Date:
                    lTagType = TagType.Date;
                    break;
                case ModelTagType.TotalAmount:
                    lTagType = TagType.TotalAmount;
                    break;
                case ModelTagType.TotalVat:
                    lTagType = TagType.TotalVat;
                    break;
                // Net amount slots 1 to 8 map to A to H, so NetAmount with index 3 gives
                // NetAmountC; any other index leaves None.
                case ModelTagType.NetAmount:
                    switch (pVatIndex)
                    {
                        case 1: lTagType = TagType.NetAmountA; break;
                        case 2: lTagType = TagType.NetAmountB; break;
                        case 3: lTagType = TagType.NetAmountC; break;
                        case 4: lTagType = TagType.NetAmountD; break;
                        case 5: lTagType = TagType.NetAmountE; break;
                        case 6: lTagType = TagType.NetAmountF; break;
                        case 7: lTagType = TagType.NetAmountG; break;
                        case 8: lTagType = TagType.NetAmountH; break;
                    }
                    break;
                // VAT amount slots run only from 1 to 4, so VatAmount with index 5 stays None.
                case ModelTagType.VatAmount:
                    switch (pVatIndex)
                    {
                        case 1: lTagType = TagType.VatAmountA; break;
                        case 2: lTagType = TagType.VatAmountB; break;
                        case 3: lTagType = TagType.VatAmountC; break;
                        case 4: lTagType = TagType.VatAmountD; break;
                    }
                    break;
                case ModelTagType.Discount:
                    lTagType = TagType.Discount;
                    break;
                case ModelTagType.Quantity:
                    lTagType = TagType.Quantity;
                    break;
                case ModelTagType.Name:
                    lTagType = TagType.Name;
                    break;
                case ModelTagType.UnitPrice:
                    lTagType = TagType.UnitPrice;
                    break;
                case ModelTagType.ItemAmount:
                    lTagType = TagType.ItemAmount;
                    break;
                case ModelTagType.ItemVat:
                    lTagType = TagType.ItemVat;
                    break;
                case ModelTagType.PaymentMode:
                    lTagType = TagType.PaymentMode;
                    break;
                case ModelTagType.CustomerIdType:
                    lTagType = TagType.CustomerIdType;
                    break;
                case ModelTagType.CustomerIdValue:
                    lTagType = TagType.CustomerIdValue;
                    break;
                case ModelTagType.CustomerMobile:
                    lTagType = TagType.CustomerMobile;
                    break;
                case ModelTagType.CustomerEmail:
                    lTagType = TagType.CustomerEmail;
                    break;
                case ModelTagType.CustomerName:
                    lTagType = TagType.CustomerName;
                    break;
                case ModelTagType.ReferenceNumber:
                    lTagType = TagType.ReferenceNumber;
                    break;
                case ModelTagType.ItemCode:
                    lTagType = TagType.ItemCode;
                    break;
                case ModelTagType.ItemUnit:
                    lTagType = TagType.ItemUnit;
                    break;
                case ModelTagType.ItemTaxCode:
                    lTagType = TagType.ItemTaxCode;
                    break;
                case ModelTagType.ItemDiscount:
                    lTagType = TagType.ItemDiscount;
                    break;
                case ModelTagType.Currency:
                    lTagType = TagType.Currency;
                    break;
                case ModelTagType.ExchangeRate:
                    lTagType = TagType.ExchangeRate;
                    break;
                case ModelTagType.Remarks:
                    lTagType = TagType.Remarks;
                    break;
            }
            return lTagType;
        }

        #region Methods
        /// <summary>
        /// Scans every argument in order. Switches set flags or the sign request type, and a flag
        /// makes the next plain argument a value.
        /// </summary>
        private void ReadCommandLineArgs()
        {
            bool flagForAdditionalArgument = false;
            bool flagForXmlFile = false;
            // Only inputFilePath is reset; footerText, additionalFilePath and statusText keep any
            // earlier value when no matching argument appears.
            inputFilePath = null;

            // The first element is the program path, and it goes through the same checks as the
            // others.
            string[] lArgs = Environment.GetCommandLineArgs();

            foreach (string lString in lArgs)
            {
                if (lString == Strings.Get(-1049005576))
                {
                    flagForAdditionalArgument = true;
                }
                else if (lString == Strings.Get(-1049005623))
                {
                    flagForXmlFile = true;
                }
                else if (lString == Strings.Get(-1049005608))
                {
                    signRequestType = SignRequestIncomingType.Sign;
                }
                else if (lString == Strings.Get(-1049005612))
                {
                    signRequestType = SignRequestIncomingType.Send;
                }
                else if (flagForAdditionalArgument)
                {
                    // The argument after the input switch becomes the input path. A switch in
                    // between is handled as a switch and leaves this flag set.
                    inputFilePath = lString;
                    flagForAdditionalArgument = false;
                }
                else if (flagForXmlFile)
                {
                    // Checked after the input flag, so if both flags are pending the next argument
                    // goes to inputFilePath first.
                    footerText = lString;
                    flagForXmlFile = false;
                }
                else if (Path.GetFileName(lString) == Global.AdditionalFile)
                {
                    // Matched on the file name alone, so any directory is accepted; a later match
                    // replaces an earlier one.
                    additionalFilePath = lString;
                }
                else if (Path.GetExtension(lString).ToString() == Strings.Get(-1049004512))
                {
                    // An argument with the configured extension becomes statusText, the file
                    // passed to CaptureData and deleted after validation.
                    statusText = lString;
                }
            }
        }

        /// <summary>
        /// Writes the editor back into the active line: the description into its text, the combo
        /// index as its search mode and the check box as its matched flag.
        /// </summary>
        private void SaveCurrentState()
        {
            if (activeLine != null)
            {
                activeLine.Store(descriptionBox.Text);
                // The cast assumes the combo's items follow FindTarget's order; index -1 gives a
                // FindTarget of -1.
                activeLine.Store((FindTarget)historyComboBox2.SelectedIndex);
                activeLine.Store(flagCheckBox.Checked);
            }
        }

        /// <summary>
        /// Fills the editor only for detection-rule candidates; any other rule type leaves the
        /// controls and activeLine unchanged.
        /// </summary>
        private void LoadState(MatchCandidate pCandidate, int pIndex)
        {
            if (pCandidate.GetRuleType() == GuiRulesType.RULE_INVOICE)
            {
                historyComboBox2.SelectedIndex = (int)pCandidate.GetFindTarget();
                descriptionBox.Text = pCandidate.GetDescription();
                // The code is the first rect's ValueRect text, and the two value boxes hold the
                // first two rects' texts, or empty strings when those are missing.
                codeBox.Text = pCandidate.GetCode();
                historyTextBox2.Text = pCandidate.GetSecondValue();
                historyTextBox1.Text = pCandidate.GetFirstValue();
                activeLine = pCandidate;
                mainTabs.SelectedTab = historyTab;
            }
        }

        /// <summary>
        /// Does nothing when no model is in use.
        /// </summary>
        private void LoadGridData()
        {
            if (modelInUse != null)
            {
                List<Twc> rects = null;

                try
                {
                    // When this fails, a message is shown and rects stays null, yet the grid is
                    // loaded with it and the editor is shown anyway.
                    rects = new DataManager().GetPageTwc(modelInUse.Model.Twc);
                }
                catch (CustomException exc)
                {
                    // A missing TWC shows only its own description; other custom errors are
                    // prefixed with the translated problem message.
                    if (exc.Error_code == CustomExceptionCode.TwcNotAvailable)
                    {
                        MessageBox.Show(exc.Error_description);
                    }
                    else
                    {
                        MessageBox.Show(Messages.Translate(MessageId.TwcProblemGet) + ": \r\n" + exc.Error_description);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Messages.Translate(MessageId.TwcProblemGet) + ": \r\n" + ex.ToString());
                }

                customGridView.LoadPages(rects);

                SetEditorVisible(true);
            }
        }

        /// <summary>
        /// Runs a full capture on content and validates every table entry against it. It returns
        /// true only when each entry validates, which includes the case of an empty definition list
        /// with a non-null capture.
        /// </summary>
        private bool ValidateTableEntries(List<InvoiceTagTableEntry> definitionList, string content, out List<InvoiceTagTableEntry> invalidTags)
        {
            bool flagAllValid = true;
            invalidTags = new List<InvoiceTagTableEntry>();

            DataCapturing lDataCapture = new DataCapturing(content, driverFileConfig.Config.CharToIgnore, driverFileConfig.Config.DecimalSymbol, true);

            // Graphic-based capturing is on only when the config value is exactly 1.
            bool graphicBasedCapturing = driverFileConfig.Config.GraphicBasedCapturing == 1;

            string[] tinFormats = Global.GetTINFormats();

            // A fresh, empty TIN list is passed by reference on each call, so no TINs carry over
            // between validations.
            List<string> lOldTINs = new List<string>();
            
            CapturedDataTags receivedData = lDataCapture.CaptureData(driverFileConfig.Config.DateFormat, driverFileConfig.Config.TimeFormat, tinFormats, ref lOldTINs,
                                            modelInUse.Model, driverFileConfig.Config.AmountFormat, driverFileConfig.Config.ItemGridRegex,
                                            driverFileConfig.Config.ItemGridOrder, statusText, graphicBasedCapturing);

            if (receivedData != null)
            {
                foreach (InvoiceTagTableEntry itm in definitionList)
                {
                    // Entries whose type or VAT index has no mapping reach validation as
                    // TagType.None.
                    TagType reqType = MapModelTagType(itm.Type, itm.Vat_type);
                    if (!new Validation(true, string.Empty).ValidateCapturedData(receivedData, reqType, null, string.Empty))
                    {
                        invalidTags.Add(itm);
                        flagAllValid = false;
                    }
                }
            }
            else
            {
                VFDLogger.LogErrorMessage("Process failed... Capturing produced empty results!");
                // With no capture result every entry counts as invalid, and invalidTags becomes
                // the same list object as definitionList.
                invalidTags = definitionList;
                flagAllValid = false;
            }

            // The status file is deleted after every validation, whatever the outcome; a failed
            // delete is only logged.
            if (!string.IsNullOrEmpty(statusText))
            {
                try
                {
                    if (File.Exists(statusText))
                    {
                        File.Delete(statusText);
                    }
                }
                catch (Exception exc)
                {
                    VFDLogger.LogErrorMessage("Failed to delete file..." + exc.Message);
                }
            }

            return flagAllValid;
        }

        #endregion
    }
}
