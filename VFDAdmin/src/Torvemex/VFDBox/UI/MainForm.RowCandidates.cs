/*
 * Finds the table header row in the captured screen text and turns its column headers into
 * extraction rules. GetMatchingRects seeds candidate header rects, ProcessRowGroups groups each
 * one with the rects on its line, and ConvertRects scores those groups against six keyword lists.
 * The best row then goes to ApplyFieldRules once per column kind. For each kind,
 * FindKeywordMatches picks the header word, ExtractCandidates looks below it for the value, and
 * FindAdjacentRects with BuildCandidate merge neighbouring words into one phrase. The keyword
 * lists are shared fields rebuilt by InitializeKeywordLists, and small form event handlers close
 * the file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Multilang;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Core.Logging;

namespace Torvemex.VFDBox.UI
{
    public sealed partial class MainForm : BaseMap
    {
        /// <summary>
        /// With itemRules true the list holds six rules, TOTALTITLE through TOTALPRICE; otherwise
        /// it holds four SUMMARY rules. Each rule receives GetSuggestedTexts for its own type
        /// before it is added, so callers see the rules in the order written here.
        /// </summary>
        private List<ExtractionRule> BuildRuleItems(bool itemRules)
        {
            List<ExtractionRule> rules = new List<ExtractionRule>();
            ExtractionRule rule = null;
            if (itemRules)
            {
                rule = new ExtractionRule(GuiRulesType.TOTALTITLE);
                rule.SuggestedTexts = GetSuggestedTexts(rule.RuleType);
                rules.Add(rule);
                rule = new ExtractionRule(GuiRulesType.CATTOTALTITLE);
                rule.SuggestedTexts = GetSuggestedTexts(rule.RuleType);
                rules.Add(rule);
                rule = new ExtractionRule(GuiRulesType.ITEMQUANTITY);
                rule.SuggestedTexts = GetSuggestedTexts(rule.RuleType);
                rules.Add(rule);
                rule = new ExtractionRule(GuiRulesType.BARCODE);
                rule.SuggestedTexts = GetSuggestedTexts(rule.RuleType);
                rules.Add(rule);
                rule = new ExtractionRule(GuiRulesType.DESCRIPTION);
                rule.SuggestedTexts = GetSuggestedTexts(rule.RuleType);
                rules.Add(rule);
                rule = new ExtractionRule(GuiRulesType.TOTALPRICE);
                rule.SuggestedTexts = GetSuggestedTexts(rule.RuleType);
                rules.Add(rule);
            }
            else
            {
                rule = new ExtractionRule(GuiRulesType.SUMMARYEDITABLE);
                rule.SuggestedTexts = GetSuggestedTexts(rule.RuleType);
                rules.Add(rule);
                rule = new ExtractionRule(GuiRulesType.SUMMARYITEMS);
                rule.SuggestedTexts = GetSuggestedTexts(rule.RuleType);
                rules.Add(rule);
                rule = new ExtractionRule(GuiRulesType.SUMMARYAMOUNTDUE);
                rule.SuggestedTexts = GetSuggestedTexts(rule.RuleType);
                rules.Add(rule);
                rule = new ExtractionRule(GuiRulesType.SUMMARYTENDER);
                rule.SuggestedTexts = GetSuggestedTexts(rule.RuleType);
                rules.Add(rule);
            }
            return rules;
        }

        /// <summary>
        /// Any exception in the pass is caught and only logged, so ApplyFieldRules calls that
        /// already succeeded stay in effect. This includes the one Max throws when no rect contains
        /// a multipleRowNames keyword and scores stays empty.
        /// </summary>
        private void ProcessRowGroups()
        {
            try
            {
                // GetMatchingRects also rebuilds the keyword lists, so it must run before
                // ConvertRects and ApplyFieldRules read them.
                List<TwcRect> headerRects = GetMatchingRects();
                List<RowGroup> rowGroups = new List<RowGroup>();
                foreach (TwcRect headerRect in headerRects)
                {
                    RowGroup group = new RowGroup();
                    group.Rects = new List<TwcRect>();
                    foreach (TwcRect rect in modelInUse.Model.Twc.RectItemList)
                    {
                        // Rows are matched by exact CoorY equality, so each group holds every rect
                        // on the header's line, the header rect included. Two header rects on one
                        // line produce two identical groups.
                        if (headerRect.TextRect.CoorY == rect.TextRect.CoorY)
                        {
                            group.Rects.Add(rect);
                        }

                    }
                    rowGroups.Add(group);
                }
                this.ConvertRects(rowGroups);
                List<int> scores = new List<int>();
                foreach (RowGroup rowGroup in rowGroups)
                {
                    scores.Add(rowGroup.Score);
                }
                int bestIndex = -1;
                // IndexOf returns the first maximum, so among tied rows the group seeded earliest
                // in RectItemList wins; scores [2, 5, 5] give index 1.
                bestIndex = scores.IndexOf(scores.Max());
                List<TwcRect> bestRow = new List<TwcRect>();
                // SortRectsByX empties the list it is given, so rowGroups[bestIndex].Rects is left
                // empty after this call and only bestRow holds the rects.
                bestRow = this.SortRectsByX(rowGroups[bestIndex].Rects);
                // Each call pairs a column kind with the keyword list that identifies its header
                // and the rule type to select. Only the Desc call passes true, which widens its
                // value to neighbouring words.
                this.ApplyFieldRules(ColumnKind.QTY, this.multipleRowNames, false, bestRow, GuiRulesType.ITEMQUANTITYCOLUMN);
                this.ApplyFieldRules(ColumnKind.UPC, this.headerNames, false, bestRow, GuiRulesType.BARCODECOLUMN);
                this.ApplyFieldRules(ColumnKind.Desc, this.priceKeywords, true, bestRow, GuiRulesType.DESCRIPTIONCOLUMN);
                this.ApplyFieldRules(ColumnKind.Price, this.columnNames, false, bestRow, GuiRulesType.TOTALPRICECOLUMN);
                this.ApplyFieldRules(ColumnKind.Total, this.discountKeywords, false, bestRow, GuiRulesType.PAYMENTAMOUNTTOTAL);
                this.ApplyFieldRules(ColumnKind.PaidAmount, this.numericRowNames, false, bestRow, GuiRulesType.PAYMENTAMOUNT);
            }
            catch (Exception exception_)
            {
                VFDLogger.LogErrorMessage("Webcam learning." + exception_.Message);
            }
        }
        /// <summary>
        /// Applies a rule only when the header yields exactly one keyword candidate and exactly one
        /// value candidate; zero or several of either leave the form unchanged. The rule type is
        /// chosen by its position among the guiRuleNames keys, and both captures are stored before
        /// ValidateAndApplyRule(false) runs.
        /// </summary>
        private void ApplyFieldRules(ColumnKind taskSKUs_, List<string> customMsg_, bool descBool_, List<TwcRect> latestFocusedKeyword_, GuiRulesType errorFlag_)
        {
            new MatchCandidate();
            List<Candidate> keywordMatches = new List<Candidate>();
            List<Candidate> valueMatches = new List<Candidate>();
            new MatchCandidate();
            keywordMatches = this.FindKeywordMatches(latestFocusedKeyword_, taskSKUs_, customMsg_);
            if (keywordMatches.Count > 0)
            {
                valueMatches = this.ExtractCandidates(keywordMatches, taskSKUs_, descBool_);
                if (keywordMatches.Count > 0 && valueMatches.Count > 0)
                {
                    if (keywordMatches.Count == 1 && valueMatches.Count == 1)
                    {
                        this.primaryCapture = keywordMatches[0].Match;
                        this.secondaryCapture = valueMatches[0].Match;
                        // IndexOf gives -1 when errorFlag_ is not a key, and a ComboBox
                        // SelectedIndex of -1 clears the selection.
                        int errorFlagBucket = guiRuleNames.Keys.ToList<GuiRulesType>().IndexOf(errorFlag_);
                        this.ruleComboBox.SelectedIndex = errorFlagBucket;
                        if (this.ValidateAndApplyRule(false))
                        {
                            // Only a rule that passes validation resets the editor and shows the
                            // LaneStatus tab; on failure nothing further happens here.
                            this.ResetEditor();
                            this.mainTabs.TabPages["LaneStatus"].Show();
                        }
                    }
                }
            }                 
        }

        /// <summary>
        /// For each keyword candidate, looks a few rows below for the first rect that overlaps it
        /// horizontally and takes that rect as the value. Numeric kinds also require the text to
        /// parse as a decimal. Candidates with no value are skipped, so the result can be shorter
        /// than the input.
        /// </summary>
        private List<Candidate> ExtractCandidates(List<Candidate> latestFocusedCand_, ColumnKind taskSKUs_, bool descBool_)
        {
            List<Candidate> list = new List<Candidate>();
            // The starting row comes from the first candidate only and advances by one per
            // candidate. With Y = 10, the first candidate scans rows 11 to 16, the second 12 to
            // 17, and so on.
            int value = latestFocusedCand_[0].Match.Rects[0].TextRect.CoorY;
            bool tobCorrection = this.IsValueCategory(taskSKUs_);

            foreach (Candidate candidate in latestFocusedCand_)
            {
                
                int coorX = candidate.Match.Rects[0].TextRect.CoorX;
                int lastIndex = candidate.Match.Rects.Count - 1;
                // rightEdge is the last character column of the candidate's final rect; a rect at
                // x = 20 with text "Price" ends at 24.
                int rightEdge = candidate.Match.Rects[lastIndex].TextRect.CoorX + (candidate.Match.Rects[lastIndex].Text.Length - 1);
                int lastRow = value + 6;
                value++;
                List<TwcRect> taskFinder = new List<TwcRect>();

                for (int k = value; k <= lastRow; k++)
                {
                    bool found = false;
                    foreach (TwcRect twcRect in this.modelInUse.Model.Twc.RectItemList)
                    {
                        // Spans overlap when the rect's last column is at or past coorX and its
                        // first column is at or before rightEdge. A candidate spanning 10–14
                        // overlaps a rect at x = 8 with text "123", which ends at 10, but not a
                        // rect at x = 15.
                        if (twcRect.TextRect.CoorY == k && twcRect.TextRect.CoorX + (twcRect.Text.Length - 1) >= coorX && twcRect.TextRect.CoorX <= rightEdge)
                        {
                            // found is set on the first overlapping rect even if its text later
                            // fails to parse, so the row scan stops there and that candidate gets
                            // no value.
                            found = true;

                            if (!tobCorrection)
                            {
                                decimal amount;

                                string text = twcRect.Text.Trim();
                                // In amount mode 2 the text is first normalised through
                                // GetAmountCurrency; for currency "idr" the trimmed raw text is
                                // kept for parsing.
                                if (AmountMode == 2)
                                {
                                    AmountCurrency amountCurrency = new AmountCurrency();
                                    amountCurrency = Global.GetAmountCurrency(text, CultureName);
                                    if (amountCurrency.Currency != "idr")
                                    {
                                        text = amountCurrency.Amount.ToString();
                                    }
                                }
                                // decimal.TryParse uses the current culture, so the text's
                                // separators must match that culture for the rect to count as a
                                // value.
                                if (!decimal.TryParse(text, out amount))
                                {                                  
                                    break;
                                }
                                taskFinder.Add(twcRect);
                                break;
                            }

                            // Non-numeric kinds (UPC, Desc, PaidAmount) take the first overlapping
                            // rect without checking its text.
                            taskFinder.Add(twcRect);
                            break;
                        }
                    }
                    if (found)
                    {
                        break;
                    }
                }
                // A candidate whose window held no acceptable rect adds nothing, which is how
                // ApplyFieldRules can end up with zero values.
                if (taskFinder.Count == 0)
                {
                    continue;
                }
                // Only the description column widens the value to the words beside it on its row,
                // filtered by IsKeywordAllowed, so a multi-word description becomes one candidate.
                if (descBool_)
                {
                    List<TwcRect> rowRects = new List<TwcRect>();
                    rowRects = this.GetRowRects(taskFinder[0]);
                    List<TwcRect> leftRects = new List<TwcRect>();
                    List<TwcRect> rightRects = new List<TwcRect>();
                    leftRects = this.FindAdjacentRects(taskFinder[0], rowRects, Side.Left, taskSKUs_);
                    rightRects = this.FindAdjacentRects(taskFinder[0], rowRects, Side.Right, taskSKUs_);
                    list.Add(this.BuildCandidate(taskFinder[0], rightRects, leftRects));
                }
                else
                {
                    // Other kinds use the single value rect's text for both the candidate and its
                    // match.
                    list.Add(new Candidate
                    {
                        Text = taskFinder[0].Text,
                        Match = new MatchCandidate
                        {
                            Rects = taskFinder,
                            IsMatched = true,
                            Text = taskFinder[0].Text
                        }
                    });
                }
            }
            return list;
        }

        /// <summary>
        /// Returns every rect that shares the given rect's CoorY, that rect included, ordered left
        /// to right; FindAdjacentRects depends on that order.
        /// </summary>
        private List<TwcRect> GetRowRects(TwcRect tofRectObject_)
        {
            List<TwcRect> list = new List<TwcRect>();
            foreach (TwcRect twcRect in this.modelInUse.Model.Twc.RectItemList)
            {
                if (((Torvemex.VFDBox.Common.Xml.TwcPoint)twcRect.TextRect).CoorY == ((Torvemex.VFDBox.Common.Xml.TwcPoint)tofRectObject_.TextRect).CoorY)
                {
                    list.Add(twcRect);
                }
            }
            return this.SortRectsByX(list);
        }

        /// <summary>
        /// True means the value needs no numeric check. Only QTY, Price and Total return false, so
        /// only those must parse as a decimal in ExtractCandidates.
        /// </summary>
        private bool IsValueCategory(ColumnKind taskSKUs_)
        {
            bool result = true;
            if (taskSKUs_ == ColumnKind.QTY || taskSKUs_ == ColumnKind.Price || taskSKUs_ == ColumnKind.Total)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Tries keywords in list order and stops at the first one found anywhere in the row. For
        /// every kind except PaidAmount, only the first matching rect is kept. For PaidAmount, all
        /// rects containing that keyword are kept, so it alone can yield several candidates and
        /// then fail the single-match test in ApplyFieldRules.
        /// </summary>
        private List<Candidate> FindKeywordMatches(List<TwcRect> latestFocusedCand_, ColumnKind taskSKUs_, List<string> customMsg_)
        {
            List<Candidate> list = new List<Candidate>();
            List<TwcRect> matchedRects = new List<TwcRect>();
            bool found = false;
            foreach (string text in customMsg_)
            {
                foreach (TwcRect twcRect in latestFocusedCand_)
                {
                    // Matching is a case-insensitive substring test, so "Subtotal" matches the
                    // keyword "total".
                    if (twcRect.Text.ToLower().IndexOf(text.ToLower()) > -1)
                    {
                        matchedRects.Add(twcRect);
                        found = true;
                        if (taskSKUs_ != ColumnKind.PaidAmount)
                        {
                            break;
                        }
                    }
                }
                if (found)
                {
                    break;
                }
            }
            if (found)
            {
                foreach (TwcRect twcRect2 in matchedRects)
                {
                    // Each matched header word is extended with the neighbouring words on its row,
                    // so a header like "Unit Price" becomes one candidate.
                    List<TwcRect> rightRects = this.FindAdjacentRects(twcRect2, latestFocusedCand_, Side.Right, taskSKUs_);
                    List<TwcRect> leftRects = this.FindAdjacentRects(twcRect2, latestFocusedCand_, Side.Left, taskSKUs_);
                    list.Add(this.BuildCandidate(twcRect2, rightRects, leftRects));
                }
            }
            return list;
        }

        /// <summary>
        /// Merges the anchor with its right and left neighbours, sorts them by X and joins their
        /// texts with single spaces. Rects "Unit" (x 5) and "Price" (x 10) give "Unit Price", and
        /// the same text goes on both the candidate and its match.
        /// </summary>
        private Candidate BuildCandidate(TwcRect tofRectObject_, List<TwcRect> listOfhorizontalRects_, List<TwcRect> otherRects_)
        {
            Candidate result = new Candidate();
            List<TwcRect> allRects = new List<TwcRect>();
            foreach (TwcRect twcRect in listOfhorizontalRects_)
            {
                allRects.Add(twcRect);
            }
            foreach (TwcRect twcRect2 in otherRects_)
            {
                allRects.Add(twcRect2);
            }
            allRects.Add(tofRectObject_);
            result.Match = new MatchCandidate();
            result.Match.Rects = this.SortRectsByX(allRects);
            result.Match.IsMatched = true;
            int index = 0;
            foreach (TwcRect twcRect3 in result.Match.Rects)
            {
                if (index > 0)
                {
                    result.Text = result.Text + " ";
                }
                result.Text += twcRect3.Text;
                index++;
            }
            result.Match.Text = result.Text;
            return result;
        }

        /// <summary>
        /// Walks outward from the anchor through rects that sit exactly one blank column apart, and
        /// expects bootVisionSequence_ to be sorted by X. A rect rejected by IsKeywordAllowed is
        /// not returned but still becomes previousRect, so the chain can continue past it.
        /// </summary>
        private List<TwcRect> FindAdjacentRects(TwcRect tofRectObject_, List<TwcRect> bootVisionSequence_, Side tofvalSendgap_, ColumnKind rectCodeSent_)
        {
            List<TwcRect> list = new List<TwcRect>();
            TwcRect previousRect = null;
            if (tofvalSendgap_ == Side.Right)
            {
                foreach (TwcRect twcRect2 in bootVisionSequence_)
                {
                    if (twcRect2.TextRect.CoorX > tofRectObject_.TextRect.CoorX)
                    {
                        int lastX;
                        if (previousRect == null)
                        {
                            lastX = tofRectObject_.TextRect.CoorX + tofRectObject_.Text.Length - 1;
                        }
                        else
                        {
                            lastX = previousRect.TextRect.CoorX + previousRect.Text.Length - 1;
                        }
                        // A difference of exactly 2 means one blank column. If the previous word
                        // ends at 8, a rect starting at 10 links; one starting at 11 is skipped,
                        // and later rects are still measured from the same previous word.
                        if (twcRect2.TextRect.CoorX - lastX == 2)
                        {
                            if (this.IsKeywordAllowed(rectCodeSent_, twcRect2.Text))
                            {
                                list.Add(twcRect2);
                            }
                            previousRect = twcRect2;
                        }
                    }
                }
            }
            else if (tofvalSendgap_ == Side.Left)
            {
                // The left side scans from the end toward the start, mirroring the right side. A
                // rect qualifies when the current first column minus that rect's last column is 2.
                for (int i = bootVisionSequence_.Count - 1; i >= 0; i--)
                {
                    if (bootVisionSequence_[i].TextRect.CoorX < tofRectObject_.TextRect.CoorX)
                    {
                        int firstX;
                        if (previousRect == null)
                        {
                            firstX = tofRectObject_.TextRect.CoorX;
                        }
                        else
                        {
                            firstX = previousRect.TextRect.CoorX;
                        }

                        if (firstX - (bootVisionSequence_[i].TextRect.CoorX + bootVisionSequence_[i].Text.Length - 1) == 2)
                        {
                            if (this.IsKeywordAllowed(rectCodeSent_, bootVisionSequence_[i].Text))
                            {
                                list.Add(bootVisionSequence_[i]);
                            }

                            previousRect = bootVisionSequence_[i];
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Returns false when the word contains any keyword tied to another column kind, so words
        /// that look like a different header are left out of the phrase.
        /// </summary>
        private bool IsKeywordAllowed(ColumnKind taskSKUs_, string bootRect_)
        {
            bool result = true;
            List<string> list = this.GetKeywordsForCategory(taskSKUs_);
            if (list.Count > 0)
            {
                foreach (string text in list)
                {
                    if (bootRect_.ToLower().IndexOf(text.ToLower()) > -1)
                    {
                        return false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Collects every keyword list except the one paired with this kind in ProcessRowGroups; a
        /// kind outside those six gets all six lists. Because "item" is in both headerNames and
        /// multipleRowNames, it stays excluded for QTY and for UPC alike.
        /// </summary>
        private List<string> GetKeywordsForCategory(ColumnKind rectCodeSent_)
        {
            List<string> list = new List<string>();
            bool includeHeaders = rectCodeSent_ != ColumnKind.UPC;
            bool includePrices = rectCodeSent_ != ColumnKind.Desc;
            bool includeNumeric = rectCodeSent_ != ColumnKind.PaidAmount;
            bool includeMultiple = rectCodeSent_ != ColumnKind.QTY;
            bool includeColumns = rectCodeSent_ != ColumnKind.Price;
            bool includeDiscounts = rectCodeSent_ != ColumnKind.Total;
            if (includeHeaders)
            {
                foreach (string text in this.headerNames)
                {
                    list.Add(text);
                }
            }
            if (includePrices)
            {
                foreach (string text2 in this.priceKeywords)
                {
                    list.Add(text2);
                }
            }
            if (includeNumeric)
            {
                foreach (string text3 in this.numericRowNames)
                {
                    list.Add(text3);
                }
            }
            if (includeMultiple)
            {
                foreach (string text4 in this.multipleRowNames)
                {
                    list.Add(text4);
                }
            }
            if (includeColumns)
            {
                foreach (string text5 in this.columnNames)
                {
                    list.Add(text5);
                }
            }
            if (includeDiscounts)
            {
                foreach (string text6 in this.discountKeywords)
                {
                    list.Add(text6);
                }
            }
            return list;
        }

        /// <summary>
        /// Selection sort by CoorX: each pass takes the leftmost remaining rect, and IndexOf picks
        /// the earlier rect when X values are equal, so ties keep their input order. Every element
        /// is removed from the passed list, which ends empty; copy only sets the loop's target
        /// count.
        /// </summary>
        private List<TwcRect> SortRectsByX(List<TwcRect> tofHorizontalRect_)
        {
            List<TwcRect> list = new List<TwcRect>();
            List<int> xValues = new List<int>();
            foreach (TwcRect twcRect in tofHorizontalRect_)
            {
                xValues.Add(twcRect.TextRect.CoorX);
            }
            List<TwcRect> copy = new List<TwcRect>();
            foreach (TwcRect twcRect2 in tofHorizontalRect_)
            {
                copy.Add(twcRect2);
            }
            while (list.Count != copy.Count)
            {
                int minIndex = xValues.IndexOf(xValues.Min());
                list.Add(tofHorizontalRect_[minIndex]);
                tofHorizontalRect_.RemoveAt(minIndex);
                xValues.RemoveAt(minIndex);
            }
            return list;
        }

        /// <summary>
        /// Adds one to a group's score for every rect and keyword pair where the keyword occurs in
        /// the rect's text, across all six lists. Keywords in two lists count twice: a rect reading
        /// "Item" scores 2, once from headerNames and once from multipleRowNames.
        /// </summary>
        private void ConvertRects(List<RowGroup> groups)
        {
            foreach (RowGroup group in groups)
            {
                foreach (TwcRect twcRect in group.Rects)
                {
                    foreach (string text in headerNames)
                    {
                        if (twcRect.Text.ToLower().IndexOf(text.ToLower()) > -1)
                        {
                            group.Score = group.Score + 1;
                        }
                    }
                    foreach (string text2 in priceKeywords)
                    {
                        if (twcRect.Text.ToLower().IndexOf(text2.ToLower()) > -1)
                        {
                            group.Score = group.Score + 1;
                        }
                    }
                    foreach (string text3 in columnNames)
                    {
                        if (twcRect.Text.ToLower().IndexOf(text3.ToLower()) > -1)
                        {
                            group.Score = group.Score + 1;
                        }
                    }
                    foreach (string text4 in numericRowNames)
                    {
                        if (twcRect.Text.ToLower().IndexOf(text4.ToLower()) > -1)
                        {
                            group.Score = group.Score + 1;
                        }
                    }
                    foreach (string text5 in multipleRowNames)
                    {
                        if (twcRect.Text.ToLower().IndexOf(text5.ToLower()) > -1)
                        {
                            group.Score = group.Score + 1;
                        }
                    }
                    foreach (string text6 in discountKeywords)
                    {
                        if (twcRect.Text.ToLower().IndexOf(text6.ToLower()) > -1)
                        {
                            group.Score = group.Score + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the keyword lists, then returns each rect whose text contains a
        /// multipleRowNames keyword. A rect containing two of them, such as "Qty/Item", is added
        /// twice and so seeds two groups.
        /// </summary>
        private List<TwcRect> GetMatchingRects()
        {
            this.InitializeKeywordLists();
            List<TwcRect> list = new List<TwcRect>();
            for (int i = 0; i < modelInUse.Model.Twc.RectItemList.Count; i++)
            {
                foreach (string text in this.multipleRowNames)
                {
                    if (modelInUse.Model.Twc.RectItemList[i].Text.ToLower().IndexOf(text.ToLower()) > -1)
                    {
                        list.Add(modelInUse.Model.Twc.RectItemList[i]);
                    }
                }               
            }
            return list;
        }

        /// <summary>
        /// Replaces all six lists with new instances on every call, so changes made to them
        /// elsewhere do not survive a learning pass. Entries are matched as plain substrings, not
        /// patterns, so "no(.)" needs the parentheses in the text; two entries come from
        /// Strings.Get lookups.
        /// </summary>
        private void InitializeKeywordLists()
        {
            this.headerNames = new List<string>();
            this.headerNames.Add("sku");
            this.headerNames.Add("upc");
            this.headerNames.Add("item");
            this.headerNames.Add("name");
            this.headerNames.Add("no.");
            this.headerNames.Add("no(.)");
            this.headerNames.Add("code");
            this.multipleRowNames = new List<string>();
            this.multipleRowNames.Add("qty");
            this.multipleRowNames.Add("pcs");
            this.multipleRowNames.Add("item");
            this.priceKeywords = new List<string>();
            this.priceKeywords.Add("product");
            this.priceKeywords.Add("desc");
            this.priceKeywords.Add("goods");
            this.columnNames = new List<string>();
            this.columnNames.Add("price");
            this.columnNames.Add("units");
            this.columnNames.Add(Strings.Get(-1049007505));
            this.numericRowNames = new List<string>();
            this.numericRowNames.Add("discount");
            this.numericRowNames.Add(Strings.Get(-1049007499));
            this.discountKeywords = new List<string>();
            this.discountKeywords.Add("total");
            this.discountKeywords.Add("before");
        }

        /// <summary>
        /// Reads the whole file and returns the text of its To_Define_You_Function_Name_ child. If
        /// that element is absent, Element returns null and the Value access throws.
        /// </summary>
        private string ReadXmlValue(string path)
        {
            return XElement.Parse(File.ReadAllText(path)).Element("To_Define_You_Function_Name_").Value.ToString();
        }

        private void OnConfigChanged(object rectTo_, EventArgs eventArgsObject_)
        {
            var operationMode = driverFileConfig.Config.OperationMode;
        }

        private void HandleNoOp(object rectTo_, EventArgs eventArgsObject_)
        {
        }

        /// <summary>
        /// Logs only the first two grid data errors, counted in errorCount, which is not reset
        /// here; later errors go unlogged.
        /// </summary>
        private void OnDataGridError(object rectTo_, DataGridViewDataErrorEventArgs eventArgsObject_)
        {
            if (errorCount < 2)
            {
                VFDLogger.LogErrorMessage("Error occured.");
                if (eventArgsObject_.Exception != null)
                {
                    VFDLogger.HandleExceptions(eventArgsObject_.Exception);
                }
                errorCount++;
            }
        }

        /// <summary>
        /// Widens the drop-down to fit the longest item text and never narrows it below its current
        /// width. For example, with a 17-pixel scroll bar and more items than MaxDropDownItems, a
        /// 120-pixel item raises a width of 100 to 137.
        /// </summary>
        private void AdjustDropDownWidth(object rectTo_, EventArgs eventArgsObject_)
        {
            ComboBox comboBox = (ComboBox)rectTo_;
            int width = comboBox.DropDownWidth;
            Graphics graphics = comboBox.CreateGraphics();
            Font font = comboBox.Font;
            int scrollBarWidth = (comboBox.Items.Count > comboBox.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;
            // Every item must be a KeyValuePair<GuiRulesType, string>; any other item type makes
            // this cast throw.
            foreach (KeyValuePair<GuiRulesType, string> keyValuePair in ((ComboBox)rectTo_).Items)
            {
                int itemWidth = (int)graphics.MeasureString(keyValuePair.Value.ToString(), font).Width + scrollBarWidth;
                if (width < itemWidth)
                {
                    width = itemWidth;
                }
            }
            graphics.Dispose();
            comboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
