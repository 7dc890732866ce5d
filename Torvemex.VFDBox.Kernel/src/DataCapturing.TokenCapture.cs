/*
 * Picks invoice fields out of recognised text lines and joins line-item fragments.
 * TryCaptureTokens runs the work in a fixed order: ordinary tokens, then tax grid tokens, then the
 * item grid. Each token first goes through a label-synonym search that reads the value from the
 * columns after the label. The seller tax number and the invoice date then fall back to a pattern
 * or date-format scan of every line. Positional helpers count pattern matches between located
 * entries, and MergeItems with IsItemComplete joins item rows that were split over several lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using SearchItem = Torvemex.VFDBox.Kernel.TokenSearchItem;

namespace Torvemex.VFDBox.Kernel
{
    /// <summary>
    /// This class contains the logic required to capture invoice information from document text.
    /// </summary>
    public partial class DataCapturing
    {
        /// <summary>
        /// Compared with an entry's GuiRuleType to decide that values are checked by date-format
        /// parsing rather than by regular expression.
        /// </summary>
        private const string DateGuiRuleType = "DATE_GUI_RULE_TYPE";
        /// <summary>
        /// Before the leading text of a row is split into columns, every occurrence of this mark
        /// and of SecondIgnoredMark is replaced by IgnoredMarkReplacement.
        /// </summary>
        private const string FirstIgnoredMark = "FIRST_IGNORED_MARK";
        private const string SecondIgnoredMark = "SECOND_IGNORED_MARK";
        private const string IgnoredMarkReplacement = "IGNORED_MARK_REPLACEMENT";

        /// <summary>
        /// This method combines two item rows into one, taking the values of the first item and filling the gaps from the second one.
        /// </summary>
        /// <param name="tableEntries">This parameter is the collection of item table entries defined in the model.</param>
        /// <param name="firstItem">This parameter is the item whose values are preferred.</param>
        /// <param name="secondItem">This parameter is the item whose values fill the missing ones.</param>
        /// <param name="isComplete">This parameter tells whether the merged item has all the required values.</param>
        /// <returns>This method returns the merged item.</returns>
        private Item MergeItems(List<InvoiceTagTableEntry> tableEntries, Item firstItem, Item secondItem, out bool isComplete)
        {
            // Only fields whose type occurs in tableEntries are filled; any other field keeps the
            // default of a new Item, whatever the inputs held.
            Item mergedItem = new Item();
            foreach (InvoiceTagTableEntry entry in tableEntries)
            {
                if (entry.Type == ModelTagType.ITEM_DESCRIPTION)
                {
                    // When both items have a description, the first one comes first. For example,
                    // "Steel" and "bolts" become "Steel", then COLUMN_SEPARATOR, then "bolts". If
                    // only the second has one, that one is taken alone.
                    if (string.IsNullOrEmpty(firstItem.ItemDesc))
                    {
                        mergedItem.ItemDesc = secondItem.ItemDesc;
                    }
                    else
                    {
                        mergedItem.ItemDesc = firstItem.ItemDesc;
                        //Description may span over several rows
                        if (!string.IsNullOrEmpty(secondItem.ItemDesc))
                        {
                            mergedItem.ItemDesc = mergedItem.ItemDesc + Constants.COLUMN_SEPARATOR + secondItem.ItemDesc;
                        }
                    }
                }
                else if (entry.Type == ModelTagType.ITEM_PRICE)
                {
                    // Price, code and unit follow the same rule: the first item's value wins, and
                    // the second item's value is taken only when the first is null or empty. The
                    // second value may itself be empty.
                    if (string.IsNullOrEmpty(firstItem.ItemPrice))
                        mergedItem.ItemPrice = secondItem.ItemPrice;
                    else
                        mergedItem.ItemPrice = firstItem.ItemPrice;
                }
                else if (entry.Type == ModelTagType.ITEM_CODE)
                {
                    if (string.IsNullOrEmpty(firstItem.ItemCode))
                        mergedItem.ItemCode = secondItem.ItemCode;
                    else
                        mergedItem.ItemCode = firstItem.ItemCode;
                }
                else if (entry.Type == ModelTagType.ITEM_UNIT_OF_MEASUREMENT)
                {
                    if (string.IsNullOrEmpty(firstItem.ItemUnitOfMeasurement))
                        mergedItem.ItemUnitOfMeasurement = secondItem.ItemUnitOfMeasurement;
                    else
                        mergedItem.ItemUnitOfMeasurement = firstItem.ItemUnitOfMeasurement;
                }
                else if (entry.Type == ModelTagType.ITEM_AMOUNT)
                {
                    if (string.IsNullOrEmpty(firstItem.Amount))
                        mergedItem.Amount = secondItem.Amount;
                    else
                        mergedItem.Amount = firstItem.Amount;
                }
                else if (entry.Type == ModelTagType.ITEM_QUANTITY)
                {
                    if (string.IsNullOrEmpty(firstItem.ItemQuantity))
                        mergedItem.ItemQuantity = secondItem.ItemQuantity;
                    else
                        mergedItem.ItemQuantity = firstItem.ItemQuantity;
                }
                else if (entry.Type == ModelTagType.ITEM_DISCOUNT)
                {
                    // The discount value and the discount type are chosen separately, so the
                    // merged item can hold the first item's discount together with the second
                    // item's type.
                    if (string.IsNullOrEmpty(firstItem.PerItemDiscount))
                        mergedItem.PerItemDiscount = secondItem.PerItemDiscount;
                    else
                        mergedItem.PerItemDiscount = firstItem.PerItemDiscount;

                    if (string.IsNullOrEmpty(firstItem.DiscountType))
                        mergedItem.DiscountType = secondItem.DiscountType;
                    else
                        mergedItem.DiscountType = firstItem.DiscountType;
                }
            }
            // Completeness is judged on the merged result, so a caller can keep merging further
            // rows while this comes back false.
            isComplete = IsItemComplete(tableEntries, mergedItem);
            return mergedItem;
        }

        /// <summary>
        /// This method checks whether an item has a value for every required table entry.
        /// </summary>
        /// <param name="tableEntries">This parameter is the collection of item table entries defined in the model.</param>
        /// <param name="item">This parameter is the item to be checked.</param>
        /// <returns>This method returns true if no required value is missing.</returns>
        private bool IsItemComplete(List<InvoiceTagTableEntry> tableEntries, Item item)
        {
            // Starts from true, so an empty tableEntries list, or one whose types are not checked
            // below, makes every item count as complete.
            bool isComplete = true;
            foreach (InvoiceTagTableEntry entry in tableEntries)
            {
                // Each required type is checked against its own field, and the first empty field
                // stops the loop. Entries of other types, such as ITEM_PRICE, do not affect the
                // result.
                if (entry.Type == ModelTagType.ITEM_DESCRIPTION)
                {
                    if (string.IsNullOrEmpty(item.ItemDesc))
                    {
                        isComplete = false;
                        break;
                    }
                }
                else if (entry.Type == ModelTagType.ITEM_CODE)
                {
                    if (string.IsNullOrEmpty(item.ItemCode))
                    {
                        isComplete = false;
                        break;
                    }
                }
                else if (entry.Type == ModelTagType.ITEM_UNIT_OF_MEASUREMENT)
                {
                    if (string.IsNullOrEmpty(item.ItemUnitOfMeasurement))
                    {
                        isComplete = false;
                        break;
                    }
                }
                else if (entry.Type == ModelTagType.ITEM_AMOUNT)
                {
                    if (string.IsNullOrEmpty(item.Amount))
                    {
                        isComplete = false;
                        break;
                    }
                }
                else if (entry.Type == ModelTagType.ITEM_QUANTITY)
                {
                    if (string.IsNullOrEmpty(item.ItemQuantity))
                    {
                        isComplete = false;
                        break;
                    }
                }
                else if (entry.Type == ModelTagType.ITEM_DISCOUNT && string.IsNullOrEmpty(item.PerItemDiscount))
                {
                    isComplete = false;
                    break;
                }
            }
            return isComplete;
        }

        /// <summary>
        /// This method finds the entry nearest to the given entry, either in the rows above it or in the rows below it.
        /// Entries found by reference search are not considered.
        /// </summary>
        /// <param name="entry">This parameter is the entry from which search will start.</param>
        /// <param name="entries">This parameter is the collection of entries to search in.</param>
        /// <param name="searchAbove">This parameter tells whether rows above or below the entry are searched.</param>
        /// <returns>This method returns the nearest entry, or null if none is found.</returns>
        private InvoiceTagTableEntry FindNearestEntry(InvoiceTagTableEntry entry, List<InvoiceTagTableEntry> entries, bool searchAbove)
        {
            // Only the first rectangle of each entry is used for position. CoorY is treated as the
            // row and CoorX as the column.
            int entryRow = entry.RectItemList[0].TextRect.CoorY;
            List<InvoiceTagTableEntry> candidates = new List<InvoiceTagTableEntry>();
            InvoiceTagTableEntry nearestEntry = null;

            // Entries found by reference search are never candidates, and entries in the same row
            // as the start entry are skipped in both directions.
            foreach (InvoiceTagTableEntry candidate in entries)
            {
                int candidateRow = candidate.RectItemList[0].TextRect.CoorY;
                if (searchAbove)
                {
                    if (candidateRow < entryRow && candidate.SearchType != ModelSearchType.REFERENCE_SEARCH)
                        candidates.Add(candidate);
                }
                else if (candidateRow > entryRow && candidate.SearchType != ModelSearchType.REFERENCE_SEARCH)
                {
                    candidates.Add(candidate);
                }
            }

            // With no candidate in the chosen direction, the method returns null.
            if (candidates.Count > 0)
            {
                //Nearest row is the lowest one above or the highest one below
                int nearestRow = searchAbove
                    ? candidates.Select(c => c.RectItemList[0].TextRect.CoorY).Max()
                    : candidates.Select(c => c.RectItemList[0].TextRect.CoorY).Min();

                // Several entries can share the nearest row, so they are gathered first and one is
                // picked by column.
                List<InvoiceTagTableEntry> rowEntries = new List<InvoiceTagTableEntry>();
                foreach (InvoiceTagTableEntry candidate in candidates)
                {
                    if (candidate.RectItemList[0].TextRect.CoorY == nearestRow)
                        rowEntries.Add(candidate);
                }

                if (rowEntries.Count > 0)
                {
                    if (rowEntries.Count == 1)
                    {
                        nearestEntry = rowEntries[0];
                    }
                    else
                    {
                        // A tie is broken by column. Above, the rightmost entry is taken; below,
                        // the leftmost. For example, an entry at row 10 with candidates at row 8
                        // in columns 20 and 50, searched above, yields the one at column 50.
                        int nearestColumn = searchAbove
                            ? rowEntries.Select(c => c.RectItemList[0].TextRect.CoorX).Max()
                            : rowEntries.Select(c => c.RectItemList[0].TextRect.CoorX).Min();
                        // Single expects exactly one entry at the chosen column among the entries
                        // of that row.
                        nearestEntry = rowEntries.Single(c => c.RectItemList[0].TextRect.CoorX == nearestColumn);
                    }
                }
            }
            return nearestEntry;
        }

        /// <summary>
        /// This method counts the values matching the given patterns which lie between two entries.
        /// If there is no start entry, the text of the row before the end entry is searched.
        /// </summary>
        /// <param name="startEntry">This parameter is the entry where the search area begins. Can be null.</param>
        /// <param name="endEntry">This parameter is the entry where the search area ends.</param>
        /// <param name="entries">This parameter is the collection of entries to search in.</param>
        /// <param name="rowText">This parameter is the text of the row containing the end entry.</param>
        /// <param name="patterns">This parameter contains the regular expressions or date formats to be matched.</param>
        /// <param name="matchCount">This parameter is the number of matches found.</param>
        /// <returns>This method returns true if any match has been found.</returns>
        private bool TryMatchBetweenEntries(InvoiceTagTableEntry startEntry, InvoiceTagTableEntry endEntry, List<InvoiceTagTableEntry> entries, string rowText, string[] patterns, out int matchCount)
        {
            // matchCount sums one hit for every pattern that matches every qualifying text, so a
            // text matching two patterns counts twice.
            bool isMatched = false;
            matchCount = 0;
            // With a start entry, the area is geometric: rows strictly between the two entries, or
            // the start or end row with a column strictly between the two columns.
            if (startEntry != null)
            {
                int startRow = startEntry.RectItemList[0].TextRect.CoorY;
                int endRow = endEntry.RectItemList[0].TextRect.CoorY;
                int startColumn = startEntry.RectItemList[0].TextRect.CoorX;
                int endColumn = endEntry.RectItemList[0].TextRect.CoorX;

                foreach (InvoiceTagTableEntry entry in entries)
                {
                    // Entries sharing the end entry's GuiRuleType are skipped, so the end entry's
                    // own kind is not counted as a value lying between.
                    if (entry.GuiRuleType == endEntry.GuiRuleType)
                        continue;

                    string text = entry.Text;
                    if (!string.IsNullOrEmpty(iq) && !string.IsNullOrEmpty(text) && text.StartsWith(iq, StringComparison.Ordinal))
                    {
                        text = text.Substring(1);
                    }

                    // Only entries found by reference search are counted in either branch. Entries
                    // located by label are passed over.
                    int entryRow = entry.RectItemList[0].TextRect.CoorY;
                    int entryColumn = entry.RectItemList[0].TextRect.CoorX;
                    if (entryRow > startRow && entryRow < endRow)
                    {
                        //Entry lies in the rows between both entries
                        if (entry.SearchType == ModelSearchType.REFERENCE_SEARCH)
                        {
                            foreach (string pattern in patterns)
                            {
                                // In the rows strictly between the two entries, date parsing is
                                // chosen when the end entry's Type is INVOICE_DATE. Every other
                                // Type uses the patterns as regular expressions on the untrimmed
                                // text.
                                if (endEntry.Type != ModelTagType.INVOICE_DATE)
                                {
                                    Regex r = new Regex(pattern);
                                    if (r.IsMatch(text))
                                    {
                                        isMatched = true;
                                        matchCount++;
                                    }
                                }
                                else
                                {
                                    // CountDateMatches may count several windows of one text, and
                                    // it sets isMatched through its ref argument.
                                    matchCount += CountDateMatches(text, pattern, ref isMatched);
                                }
                            }
                        }
                    }
                    else if (entryRow == startRow || entryRow == endRow)
                    {
                        //Entry lies in the same row, between both entries
                        if (entryColumn > startColumn && entryColumn < endColumn && entry.SearchType == ModelSearchType.REFERENCE_SEARCH)
                        {
                            foreach (string pattern in patterns)
                            {
                                // In the start and end rows the choice of date parsing is made by
                                // GuiRuleType instead of Type.
                                if (endEntry.GuiRuleType != DateGuiRuleType)
                                {
                                    Regex r = new Regex(pattern);
                                    if (r.IsMatch(text))
                                    {
                                        isMatched = true;
                                        matchCount++;
                                    }
                                }
                                else
                                {
                                    matchCount += CountDateMatches(text, pattern, ref isMatched);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without a start entry, only the part of rowText that precedes the end entry's
                // text is searched. If the end entry starts the row, nothing is searched and the
                // result is false with a count of zero.
                string leadingText = rowText;
                if (leadingText.IndexOf(endEntry.Text) != 0)
                {
                    //Take only the text before the end entry
                    leadingText = leadingText.Substring(0, leadingText.IndexOf(endEntry.Text) - 1);
                    leadingText = leadingText.Replace(FirstIgnoredMark, IgnoredMarkReplacement);
                    leadingText = leadingText.Replace(SecondIgnoredMark, IgnoredMarkReplacement);
                    // Splitting on both COLUMN_SEPARATOR and PLACEHOLDER with empty entries
                    // removed gives the bare column texts that lie before the end entry.
                    string[] columns = leadingText.Split(new string[] { Constants.COLUMN_SEPARATOR, Constants.PLACEHOLDER }, StringSplitOptions.RemoveEmptyEntries);
                    bool isDate = false;
                    int cols = columns.Count();

                    // isDate is switched on as soon as a pattern contains a space, which marks a
                    // date whose parts sit in separate columns.
                    foreach (string pattern in patterns)
                    {
                        isDate = false;
                        if (endEntry.GuiRuleType == DateGuiRuleType && pattern.Contains(' '))
                        {
                            //Then we will have to handle them like DD MM YYYY
                            isDate = true;
                        }
                        int j = 0;
                        foreach (string s in columns)
                        {
                            string stringToVerify = s;
                            //Validate against special signs found for money fraction
                            if (!string.IsNullOrEmpty(iq))
                            {
                                // When iq is set and a column begins with it, that first character
                                // is dropped before matching.
                                if (s[0].ToString() == iq)
                                    stringToVerify = s.Substring(1);
                            }

                            if (endEntry.GuiRuleType != DateGuiRuleType)
                            {
                                Regex r = new Regex(pattern);
                                if (r.IsMatch(stringToVerify.Trim()))
                                {
                                    isMatched = true;
                                    matchCount++;
                                }
                            }
                            else
                            {
                                DateTime result;
                                if (isDate)
                                {
                                    // Two spaces mean a three-part format. For each start column
                                    // j, columns j to j+2 are joined and parsed. With four
                                    // columns, j=0 tries columns 0 to 2, j=1 tries columns 1 to 3,
                                    // and j=2 stops the loop.
                                    if (pattern.ToCharArray().Count(c => c == ' ') == 2)
                                    {
                                        //Date has following format: DD MM YYYY
                                        if (j >= cols - 2)
                                            break;
                                        // With exactly three columns, the whole joined row is
                                        // parsed once for each j that is still allowed.
                                        if (cols >= 3)
                                        {
                                            if (cols == 3)
                                            {
                                                if (Common.ParseDateAccordingToFormat(string.Join(Constants.COLUMN_SEPARATOR, columns).Trim(), pattern, out result))
                                                {
                                                    isMatched = true;
                                                    matchCount++;
                                                }
                                            }
                                            else if (Common.ParseDateAccordingToFormat(string.Join(Constants.COLUMN_SEPARATOR, new string[] { columns[j], columns[j + 1], columns[j + 2] }).Trim(), pattern, out result))
                                            {
                                                isMatched = true;
                                                matchCount++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //Date has two parts
                                        if (j >= cols - 1)
                                            break;
                                        // A single space means a two-part format. Pairs of
                                        // neighbouring columns are joined, and with exactly two
                                        // columns the whole row is parsed.
                                        if (cols == 2)
                                        {
                                            if (Common.ParseDateAccordingToFormat(string.Join(Constants.COLUMN_SEPARATOR, columns).Trim(), pattern, out result))
                                            {
                                                isMatched = true;
                                                matchCount++;
                                            }
                                        }
                                        else if (Common.ParseDateAccordingToFormat(string.Join(Constants.COLUMN_SEPARATOR, new string[] { columns[j], columns[j + 1] }).Trim(), pattern, out result))
                                        {
                                            isMatched = true;
                                            matchCount++;
                                        }
                                    }
                                }
                                else if (Common.ParseDateAccordingToFormat(stringToVerify.Trim(), pattern, out result))
                                {
                                    isMatched = true;
                                    matchCount++;
                                }
                            }
                            // j tracks the position of the current column so that the date
                            // branches can build windows starting at it.
                            j++;
                        }
                    }
                }
            }
            return isMatched;
        }

        /// <summary>
        /// This method counts how often a text matches the given date format.
        /// </summary>
        /// <param name="text">This parameter is the text to be checked.</param>
        /// <param name="dateFormat">This parameter is the date format.</param>
        /// <param name="isMatched">This parameter is set to true when any match is found.</param>
        /// <returns>This method returns the number of matches found.</returns>
        private int CountDateMatches(string text, string dateFormat, ref bool isMatched)
        {
            // isMatched is only ever set to true here and never reset, so a caller's flag
            // accumulates across calls.
            int count = 0;
            DateTime result;
            // A space in the format means the date is spread over columns. The text is split on
            // COLUMN_SEPARATOR and every window of neighbouring parts is tried, each successful
            // parse adding one.
            if (dateFormat.Contains(' '))
            {
                //Date parts are spread over several columns
                string[] parts = text.Split(new string[] { Constants.COLUMN_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
                List<string> candidates = GetDateCandidates(dateFormat, parts);
                if (candidates.Count > 0)
                {
                    foreach (string candidate in candidates)
                    {
                        if (Common.ParseDateAccordingToFormat(candidate.Trim(), dateFormat, out result))
                        {
                            isMatched = true;
                            count++;
                        }
                    }
                }
            }
            else if (Common.ParseDateAccordingToFormat(text.Trim(), dateFormat, out result))
            {
                isMatched = true;
                count++;
            }
            return count;
        }

        /// <summary>
        /// This method joins neighbouring columns into possible date strings, as many as the date format has parts.
        /// </summary>
        /// <param name="dateFormat">This parameter is the date format containing spaces between its parts.</param>
        /// <param name="columns">This parameter contains the columns of text.</param>
        /// <returns>This method returns the collection of possible date strings.</returns>
        private List<string> GetDateCandidates(string dateFormat, string[] columns)
        {
            // The number of spaces sets the window size: one space joins two columns, two spaces
            // join three. Any other count yields no candidates.
            int spaceCount = dateFormat.Count(c => c == ' ');
            List<string> candidates = new List<string>();
            if (columns.Length >= spaceCount)
            {
                // Windows start at every index that still leaves room for the window. With one
                // space and four columns, the candidates are columns 0+1, 1+2 and 2+3. When the
                // number of columns equals the number of spaces, the list stays empty.
                for (int i = 0; i < columns.Length - spaceCount; i++)
                {
                    string candidate = string.Empty;
                    if (spaceCount == 1)
                    {
                        candidate = columns[i] + Constants.COLUMN_SEPARATOR + columns[i + 1];
                        candidates.Add(candidate);
                    }
                    else if (spaceCount == 2)
                    {
                        candidate = columns[i] + Constants.COLUMN_SEPARATOR + columns[i + 1] + Constants.COLUMN_SEPARATOR + columns[i + 2];
                        candidates.Add(candidate);
                    }
                }
            }
            return candidates;
        }

        /// <summary>
        /// This method decides which assumption has to be made for the tax grid depending on the captured values.
        /// </summary>
        /// <returns>This method returns the assumption behaviour to be applied.</returns>
        private AssumptionBehaviour GetAssumptionBehaviour(bool isStandardNetCaptured, bool isStandardVatCaptured, bool isExemptedNetCaptured, bool isOtherNetCaptured, bool isOtherVatCaptured)
        {
            // The checks run in order and the first that fits wins. The other-tax flags only
            // matter for the case where nothing was captured. For example, a standard VAT value
            // plus an exempted net without a standard net gives ONLY_STANDARD_VAT_VALUE_CAPTURED.
            // Other values alone give NOT_REQUIRED.
            AssumptionBehaviour behaviour = AssumptionBehaviour.NOT_REQUIRED;
            if (!isStandardNetCaptured && !isStandardVatCaptured && !isExemptedNetCaptured && !isOtherNetCaptured && !isOtherVatCaptured)
            {
                behaviour = AssumptionBehaviour.NO_TAX_PAIR_IN_MODEL;
            }
            else if (isStandardVatCaptured && !isStandardNetCaptured)
            {
                behaviour = AssumptionBehaviour.ONLY_STANDARD_VAT_VALUE_CAPTURED;
            }
            else if (isStandardNetCaptured && !isStandardVatCaptured)
            {
                behaviour = AssumptionBehaviour.ONLY_STANDARD_VAT_NET_CAPTURED;
            }
            else if (isExemptedNetCaptured && !isStandardNetCaptured && !isStandardVatCaptured)
            {
                behaviour = AssumptionBehaviour.ONLY_EXEMPTED_TAX_NET_CAPTURED;
            }
            return behaviour;
        }

        /// <summary>
        /// This method takes all recently selected templates, retrieves their tokens and tries to capture those tokens.
        /// </summary>
        /// <param name="TaxPercent">This parameter is the percentage of standard tax value.</param>
        /// <param name="IsFractionExist">This parameter is the boolean value indication whether there can be  fractional values in amounts.</param>
        /// <param name="AdditionalMessage">This parameter contains any message returned from item grid capturing. Cal be empty</param>
        /// <returns>This parameter is a collection of captured invoice tags, those which are found to be having valid values.</returns>
        public List<InvoiceTag> TryCaptureTokens(string TaxPercent, bool IsFractionExist,out string AdditionalMessage)
        {
            // Starts empty so that callers see an empty message unless item grid capturing or an
            // exception sets one.
            AdditionalMessage = string.Empty;
            //Initialize the return collection
            List<InvoiceTag> captureTokens = new List<InvoiceTag>();

            try
            {
                //First find tokens which are not found in tax grid,
                //Get candidate tokens and their approx search areas
                List<Token> tokens = GetToken(false, false, string.Empty, false);
                foreach (Token atoken in tokens)
                {
                    InvoiceTag t = null;
                    if (TryCaptureToken(atoken, false, out t))
                        captureTokens.Add(t);
                }
                //Then find tokens of the tax grid
                foreach (Token item in GetToken(true, false, TaxPercent, IsFractionExist))
                {
                    InvoiceTag t = null;
                    if (TryCaptureToken(item, true, out t))
                        captureTokens.Add(t);
                }

                //Item grid capturing
                List<InvoiceTag> itemGridData = AttemptCapturingItemGrid(out AdditionalMessage);

                // Item grid tags are appended after all header and tax tags, keeping that order in
                // the returned list.
                if (itemGridData != null && itemGridData.Count > 0)
                {
                    foreach (InvoiceTag item in itemGridData)
                    {
                        captureTokens.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                //Return empty list
                AdditionalMessage = ex.Message;
            }
            // After an exception, the list still holds every tag added before the failure, and
            // AdditionalMessage carries the exception message.
            return captureTokens;
        }

        /// <summary>
        /// This method attempts to Capture a token.
        /// </summary>
        /// <param name="token">This method gives the token which is to be captured.</param>
        /// <param name="tokenTEXT">This parameter contains the important information related to Token.</param>
        /// <param name="IsTaxSearch">This parameter indicates whether token is being searched in tax grid or not.</param>
        /// <returns>This method returns the boolean value indication whether captured token should be included in the return list or not.</returns>
        private bool TryCaptureToken(Token token, bool IsTaxSearch, out InvoiceTag tokenTEXT)
        {
            // Any exception inside is swallowed, and the method then reports the token as not
            // captured.
            bool isCaptured = false;
            tokenTEXT = null;
            try
            {
                //Initializations
                List<SearchItem> SearchItemCollection = new List<SearchItem>();
                string[] allText = GetRenderedTextLines();
                // A token without synonyms is never captured.
                if (token != null && token.PossibleSynonyms.Count > 0)
                {
                    List<Coordinates> synonymFoundRow = null;
                    // Synonyms are tried in their list order. The first synonym found in any row
                    // is the only one searched further, together with every row it occurs in.
                    foreach (string s in token.PossibleSynonyms)
                    {
                        //For each possible synonym of this token, retrieve its row coordinates and return as soon as a match is found
                        synonymFoundRow = FindMatch(allText, s);
                        if (synonymFoundRow != null && synonymFoundRow.Count > 0)
                        {
                            //A searchItem : consisting of text and its row number where search text is found and rowstring
                            SearchItem item = new SearchItem();
                            item.RectItemList = new List<RectItem>();
                            item.SearchText = s;
                            foreach (Coordinates cor in synonymFoundRow)
                            {
                                RectItem rectItem = new RectItem();
                                rectItem.TextRect = cor;
                                // CorY of the found coordinates is used as the index of the line
                                // in allText, so each rectangle carries the text of its whole row.
                                rectItem.RowText = allText[cor.CorY];
                                item.RectItemList.Add(rectItem);
                            }
                            SearchItemCollection.Add(item);
                            break;
                        }
                    }

                    //Find Tokens with type top search
                    if (!TryCaptureToken(SearchItemCollection, IsTaxSearch, token.TagType, allText, out tokenTEXT))
                    {
                        //Find Tokens with type bottom search
                        if (!TryCaptureToken(SearchItemCollection, IsTaxSearch, token.TagType, allText, out tokenTEXT, false))
                        {
                            //Try only VENDOR_TIN and Invoice_DATE for reference search
                            if (token.TagType == TagType.VENDOR_TIN || token.TagType == TagType.INVOICE_DATE)
                            {
                                //Different process for these 2 tags.
                                List<string> ActualText = new List<string>();
                                // The reference scan applies only to the seller tax number and the
                                // invoice date. The tax number uses the values of iu as regular
                                // expressions, and the date uses iw as its single date format.
                                if(token.TagType != TagType.INVOICE_DATE)
                                    ActualText = iu.ToList();
                                else
                                    ActualText.Add(iw);
                                if (TryCaptureUsingRerencesIDs(ActualText, token.TagType, allText, out tokenTEXT))
                                {
                                    isCaptured = true;
                                }
                            }
                        }
                        else
                        {
                            //Success in bottom right hand search
                            isCaptured = true;
                        }
                    }
                    else
                    {
                        //Success in top left hand search
                        isCaptured = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return isCaptured;
        }
        
        /// <summary>
        /// This method tells whether string contains 'subtotal' keyword.
        /// </summary>
        /// <param name="s">This parameter is string which is to be check for containing 'subtotal' keyword.</param>
        /// <returns>This method returns the boolean value indication whether string contains 'subtotal' keyword or not.</returns>
        private bool IsStringContainsSubtotalKeyword(string s)
        {
            // The comparison is a case-insensitive substring test against every subtotal synonym,
            // and it stops at the first hit.
            bool isStringContainsSubtotalKeyword = false;
            foreach (string item in GetSynonyms(TagType.SUBTOTAL, string.Empty, false))
            {
                if (s.ToLower().IndexOf(item.ToLower()) >= 0)
                {
                    isStringContainsSubtotalKeyword = true;
                    break;
                }
            }
            return isStringContainsSubtotalKeyword;
        }

        /// <summary>
        /// This method finds token value using its Reference IDs, also called formal search
        /// This search will not consider coordinates, simple text search.
        /// This needs to be done for Invoice Date and VAT No
        /// </summary>
        /// <param name="referenceIds">This parameter is the string array containing possible synonyms.</param>
        /// <param name="tagType">This prameter is the type of tag being processed.</param>
        /// <param name="documentLines">This parameter the document text represented as array containing text of each line.</param>
        /// <param name="invoiceTag">This parameter defines whether token value has been captured or not. If captured, values will be passed through this object.</param>
        /// <returns>This method returns the boolean value parameter which defines whether token value has been captured or not.</returns>
        private bool TryCaptureUsingRerencesIDs(List<string> referenceIds, TagType tagType, string[] documentLines, out InvoiceTag invoiceTag)
        {
            // The tag is built up front and handed out only after some column matched. Otherwise
            // invoiceTag stays null.
            bool isCaptured = false;
            invoiceTag = null;
            bool isDate = false;
            InvoiceTag t = new InvoiceTag();
            t.SearchType = SearchType.REFERENCE_SEARCH;
            t.TagType = tagType;
            t.TokenText = new TokenTEXT();
            t.TokenValue = new TokenVALUE();
            // The break after a hit leaves only the line loop. The outer loop goes on with the
            // next reference id and rewrites t if that id also matches, so the returned values
            // come from the last reference id that matched.
            foreach (string referenceId in referenceIds)
            {
                isDate = false;
                //Check if there is more then one space between content of referencesIDs
                if (tagType == TagType.INVOICE_DATE)
                {
                    // A space in the format marks a date spread over neighbouring columns, such as
                    // separate day, month and year columns.
                    if (referenceId.Contains(' '))
                    {
                        //Then we will have to hadle them like DD MM YYYY
                        isDate = true;
                    }
                }
                for (int i = 0; i < documentLines.Length; i++)
                {
                    //Consider only one column for now, means only one value is allowed to search
                    string[] columns = documentLines[i].Split(new string[] { Constants.COLUMN_SEPARATOR, Constants.PLACEHOLDER }, StringSplitOptions.RemoveEmptyEntries);
                    bool foundSearch = false;
                    string foundText = string.Empty;
                    int cols = columns.Count();

                    for (int j = 0; j < columns.Length; j++)
                    {
                        string s = columns[j];
                        foundText = s;
                        string stringToVerify = s;
                        //Validate against special signs found for money fraction
                        char ch;
                        if (!string.IsNullOrEmpty(iq))
                        {
                            // When iq is set and a column begins with it, matching uses the text
                            // after that first character. The recorded text still includes it for
                            // regex hits.
                            ch = s[0];
                            if (ch.ToString() == iq)
                            {
                                stringToVerify = s.Substring(1);
                            }
                        }
                        if (tagType != TagType.INVOICE_DATE)
                        {
                            //Regex search
                            Regex r = new Regex(referenceId);
                            // The reference id is applied as a regular expression to the trimmed
                            // column, and the whole trimmed column becomes the value.
                            if (r.IsMatch(stringToVerify.Trim()))
                            {
                                //Found
                                foundSearch = true;
                                //foundText is complete column text not referenceId, sometimes \
                                //some more junk values need to be stripped off
                                foundText = s.Trim();
                                break;
                            }
                        }
                        else
                        {
                            DateTime result;
                            if (isDate)
                            {
                                if (referenceId.ToCharArray().Count(c => c == ' ') == 2)
                                {
                                    //Date has following format: DD MM YYYY
                                    if (j >= cols - 2)
                                        break;
                                    if (cols < 3) continue;
                                    // With exactly three columns, the whole line joined is the
                                    // candidate, so the date must fill the line.
                                    if (cols == 3)
                                    {
                                        string currentString = string.Join(Constants.COLUMN_SEPARATOR, columns);
                                        if (Common.ParseDateAccordingToFormat(currentString.Trim(), referenceId, out result))
                                        {
                                            foundSearch = true;
                                            foundText = currentString.Trim();
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // On longer lines, every window of three neighbouring
                                        // columns starting at j is tried in turn.
                                        string currentString = string.Join(Constants.COLUMN_SEPARATOR, new string[] { columns[j], columns[j + 1], columns[j + 2] });
                                        if (Common.ParseDateAccordingToFormat(currentString.Trim(), referenceId, out result))
                                        {
                                            foundSearch = true;
                                            foundText = currentString.Trim();
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    //Date has two parts, i.e. month name and year or day and month name
                                    if (j >= cols - 1)
                                        break;
                                    if (cols == 2)
                                    {

                                        string currentString = string.Join(Constants.COLUMN_SEPARATOR, columns);
                                        if (Common.ParseDateAccordingToFormat(currentString.Trim(), referenceId, out result))
                                        {
                                            foundSearch = true;
                                            foundText = currentString.Trim();
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        string currentString = string.Join(Constants.COLUMN_SEPARATOR, new string[] { columns[j], columns[j + 1] });
                                        if (Common.ParseDateAccordingToFormat(currentString.Trim(), referenceId, out result))
                                        {
                                            foundSearch = true;
                                            foundText = currentString.Trim();
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A format without spaces must match a single trimmed column.
                                if (Common.ParseDateAccordingToFormat(stringToVerify.Trim(), referenceId, out result))
                                {
                                    foundSearch = true;
                                    foundText = stringToVerify.Trim();
                                    break;
                                }
                            }
                        }
                    }
                    if (foundSearch)
                    {
                        t.TokenText.Text = foundText;
                        // CorY is the line index, and CorX is the position of the found text
                        // within the line.
                        int startIndex = documentLines[i].IndexOf(foundText);
                        t.TokenText.CorX = startIndex;
                        t.TokenText.CorY = i;
                        //Store actual values in the tokenTEXT object

                        t.TokenValue.Value = foundText;
                        t.TokenValue.YDistance = 0;
                        // The value sits in the same place as the text, so its vertical distance
                        // and column number are zero.
                        t.TokenValue.CenterIndex = foundText.Length / 2;
                        t.TokenValue.StartIndex = startIndex;
                        t.TokenValue.TextAlign = TextAlign.CENTRE;
                        t.TokenValue.ColumnNumber = 0;
                        t.TokenValue.CorX = startIndex;
                        t.TokenValue.CorY = i;
                        invoiceTag = t;
                        isCaptured = true;
                        break;
                    }
                }
            }
            return isCaptured;
        }

        /// <summary>
        /// This method finds the value next to tag using its column index i.e. BOTTOM_RIGHT and TOP_LEFT
        /// </summary>
        /// <param name="searchItemList">This parameter contains the collection of KeyValue pairs containing text and found row number of keyword from which search will start.</param>
        /// <param name="isTaxSearch">This parameter is the boolean value indication whether token is being searched in tax grid or not.</param>
        /// <param name="tokenType">This parameter is the type of tag being searched.</param>
        /// <param name="documentLines">This parameter is array containing text of each line of input file.</param>
        /// <param name="invoiceTag">This parameter is the InvoiceTag entity containing token text and its value.</param>
        /// <param name="isTopSearch">This parameter is the boolean value indication whether token is on top left in its row.</param>
        /// <returns>This parameter is the boolean value indication whether search item has been found or not.</returns>
        private bool TryCaptureToken(List<SearchItem> searchItemList, bool isTaxSearch, TagType tokenType, string[] documentLines, out InvoiceTag invoiceTag, bool isTopSearch = true)
        {
            //Initializations
            bool isCaptured = false;
            invoiceTag = null;
            // foundSearch is shared across all rows and items, so the first successful row ends
            // both loops.
            bool foundSearch = false;
            foreach (SearchItem item in searchItemList)
            {
                // One tag object is reused for every row of an item. Its label text is overwritten
                // on each attempt and keeps the values of the row that succeeded.
                InvoiceTag t = new InvoiceTag();
                t.SearchType = SearchType.NEXT_COLUMN_SEARCH;
                t.TagType = tokenType;
                t.TokenText = new TokenTEXT();
                t.TokenValue = new TokenVALUE();

                //Cater for multiple occurances of item, try to capture until success
                foreach (RectItem rectItem in item.RectItemList)
                {
                    //Grand total validations
                    if (tokenType == TagType.GRAND_TOTAL && IsStringContainsSubtotalKeyword(rectItem.RowText))
                    {
                        // For grand totals, rows that also contain a subtotal synonym are passed
                        // over, so a subtotal row is not read as the grand total.
                        continue;
                    }

                    // The label is located case-insensitively, and only the text from the label
                    // onwards is split into columns.
                    int startIndex = rectItem.RowText.ToLower().IndexOf(item.SearchText.ToLower());
                    string[] columns = rectItem.RowText.Substring(startIndex).Split(new string[] { Constants.COLUMN_SEPARATOR, Constants.PLACEHOLDER }, StringSplitOptions.RemoveEmptyEntries);

                    // The label's word count sets how many leading columns belong to the label.
                    // For example, "Total Amount" in a row whose columns are "Total", "Amount" and
                    // "150.00" takes two label columns and leaves "150.00" as the value column.
                    int searchItemLength = item.SearchText.Split(new char[] { ' ' }).Length;
                    string searchText = string.Empty;
                    for (int i = 0; i < searchItemLength; i++)
                    {
                        if (i > 0)
                        {
                            searchText += " ";
                        }
                        // The label columns are rejoined with single spaces, so TokenText keeps
                        // the spelling found in the row rather than the synonym's.
                        searchText += columns[i];
                    }
                    //Assign column key here
                    t.TokenText.Text = searchText;
                    t.TokenText.CorX = rectItem.TextRect.CorX;
                    t.TokenText.CorY = rectItem.TextRect.CorY;


                    //Take value next to searchString
                    List<string> remainingColumns = new List<string>();
                    // Every column after the label is passed on, and the overload taking a column
                    // list decides which one is the value.
                    for (int j = searchItemLength; j < columns.Length; j++)
                    {
                        remainingColumns.Add(columns[j]);
                    }
                    string searchValue = string.Empty;//Resuts will be true false from this method
                    if (remainingColumns != null && remainingColumns.Count > 0)
                    {
                        // The value comes from the overload that takes the remaining columns, and
                        // that call's result decides whether this row succeeds.
                        foundSearch = ValidateString(remainingColumns, isTaxSearch, tokenType, out searchValue, false);
                        if (foundSearch)
                        {
                            //Store actual values in the tokenTEXT object
                            t.TokenValue.Value = searchValue;
                            t.TokenValue.YDistance = 0;
                            t.TokenValue.CenterIndex = searchValue.Length / 2;
                            // The start index is the first occurrence of the value in the row
                            // text, which can differ from its position after the label if the same
                            // text appears earlier.
                            t.TokenValue.StartIndex = rectItem.RowText.IndexOf(searchValue);
                            t.TokenValue.TextAlign = TextAlign.CENTRE;
                            // ColumnNumber counts from the first column after the label, so a
                            // value directly after the label gets zero.
                            t.TokenValue.ColumnNumber = remainingColumns.IndexOf(searchValue);
                            t.TokenValue.CorX = rectItem.RowText.IndexOf(searchValue);
                            t.TokenValue.CorY = rectItem.TextRect.CorY;
                            invoiceTag = t;
                            isCaptured = true;
                        }
                    }

                    //Validation pass, means found search
                    if (foundSearch)
                        break;
                }
                if (foundSearch)
                    break;
            }
            // The result is true only when some row of some search item yielded a value, and
            // invoiceTag is set in that same case.
            return isCaptured;
        }
    }
}
