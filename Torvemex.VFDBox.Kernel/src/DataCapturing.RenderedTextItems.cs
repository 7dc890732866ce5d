/*
 * Turns rendered invoice text into item records by finding template labels and cutting values out
 * of each text line by column position. Most methods read the RenderedText member, either whole or
 * split into lines whose character offsets serve as column coordinates. A template tag carries the
 * label's rectangle and a sample value's rectangle. GetLineRowIndexValues records one found
 * position per column tag, in tag order. GetItemValues then walks the same tags in the same order
 * and reads each value through GetValueFromLocation. That call shifts the template span to the
 * found position and widens it to whole words. Failures are mostly caught and reported as false,
 * null or -1 instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Torvemex.VFDBox.Common.Xml;

namespace Torvemex.VFDBox.Kernel
{
    public partial class DataCapturing
    {
        /// <summary>
        /// Fills an Item by position: cell i goes to the field chosen by InvoiceTagList[i],
        /// trimmed. For example, tags CODE, DESC, LINETOTAL with cells " A1", "Pen ", "2.50", "x"
        /// give ItemCode "A1", ItemDesc "Pen" and ItemPrice "2.50", and the fourth cell is ignored.
        /// Returns null when the row is empty or has fewer cells than tags.
        /// </summary>
        private Item GetValueRow(string[] rowSplitted, List<ModelTagType> InvoiceTagList)
        {
            Item invoiceItem = null;
            if (rowSplitted.Length > 0)
            {
                // Every tag index is used to read a cell, so a row shorter than the tag list would
                // throw; such rows yield null instead.
                if (rowSplitted.Length >= InvoiceTagList.Count)
                {
                    invoiceItem = new Item();
                    for (int index = 0; index < InvoiceTagList.Count; index++)
                    {
                        switch (InvoiceTagList[index])
                        {
                            case ModelTagType.CODE:
                                invoiceItem.ItemCode = rowSplitted[index].Trim();
                                break;
                            case ModelTagType.UNITOFMES:
                                invoiceItem.ItemUnitOfMeasurement = rowSplitted[index].Trim();
                                break;
                            case ModelTagType.AMOUNT:
                                invoiceItem.Amount = rowSplitted[index].Trim();
                                break;
                            case ModelTagType.DESC:
                                invoiceItem.ItemDesc = rowSplitted[index].Trim();
                                break;
                            case ModelTagType.DISCOUNTAMOUNT:
                                invoiceItem.PerItemDiscount = rowSplitted[index].Trim();
                                break;
                            case ModelTagType.EAN:
                                invoiceItem.EAN = rowSplitted[index].Trim();
                                break;
                            // A line total is stored in ItemPrice; Item has no separate line-total
                            // field set here.
                            case ModelTagType.LINETOTAL:
                                invoiceItem.ItemPrice = rowSplitted[index].Trim();
                                break;
                            case ModelTagType.QUANTITY:
                                invoiceItem.ItemQuantity = rowSplitted[index].Trim();
                                break;
                            case ModelTagType.TAXRATE:
                                invoiceItem.ItemTaxRate = rowSplitted[index].Trim();
                                break;
                            // Tag types with no Item field here, such as totals, leave the item
                            // unchanged.
                            default:
                                break;
                        }
                    }
                }
            }
            return invoiceItem;
        }
        /// <summary>
        /// Returns the Y coordinate where the item block ends. This is the CoorY of the first
        /// rectangle of the tag that comes just before the first totals-type tag (SUPPLIERTOTAL,
        /// SUBTOTAL, TOTAL, TAX or GRANDTOTAL) in TagTableList order. It relies on that list being
        /// in layout order. It returns 0 when no totals tag exists or when a totals tag is the
        /// first entry.
        /// </summary>
        private int CalculateEnd(Model model)
        {
            int end = 0;
            InvoiceTagTableEntry prevEntry = null;
            foreach (InvoiceTagTableEntry entry in model.TagTableList)
            {
                if ((entry.Type == ModelTagType.SUPPLIERTOTAL) ||
                (entry.Type == ModelTagType.SUBTOTAL) ||
                (entry.Type == ModelTagType.TOTAL) ||
                (entry.Type == ModelTagType.TAX) ||
                (entry.Type == ModelTagType.GRANDTOTAL))
                {
                    // No earlier tag means the totals tag opens the list, so there is no item area
                    // above it and the end stays 0.
                    if (prevEntry != null)
                    {
                        // Reads RectItemList[0], so the preceding tag must have at least one
                        // rectangle.
                        end = prevEntry.RectItemList[0].TextRect.CoorY;
                        break;
                    }
                    else
                    {
                        end = 0;
                        break;
                    }

                }
                prevEntry = entry;
            }
            return end;
        }
        /// <summary>
        /// Parses a comma-separated list of numbers into tag types. Empty entries are dropped by
        /// the split, and entries that fail to parse or are not positive are skipped. For example,
        /// "3,abc,,0" yields one tag with value 3. isMultiAmtTag is true only if some entry maps to
        /// QUANTITY.
        /// </summary>
        private List<ModelTagType> GetRowIndex(string columnIndex, out bool isMultiAmtTag)
        {
            List<ModelTagType> intcolumnIndex = new List<ModelTagType>();
            isMultiAmtTag = false;
            string[] splittedcolumnIndex;
            if (!string.IsNullOrEmpty(columnIndex))
            {
                splittedcolumnIndex = columnIndex.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in splittedcolumnIndex)
                {
                    int num;
                    // TryParse leaves num at 0 on failure, so the positive check below filters out
                    // both bad text and zero or negative numbers.
                    Int32.TryParse(s, out num);
                    if (num > 0)
                    {
                        // The cast does not check that the number is a defined enum member, so
                        // undefined values pass through as raw tag values.
                        ModelTagType tag = (ModelTagType)(num);
                        if (tag == ModelTagType.QUANTITY)
                        {
                            isMultiAmtTag = true;
                        }
                        intcolumnIndex.Add(tag);
                    }
                }
            }
            return intcolumnIndex;
        }
        /// <summary>
        /// Same parsing as the overload above, without tracking QUANTITY.
        /// </summary>
        private List<ModelTagType> GetRowIndex(string columnIndex)
        {
            List<ModelTagType> intcolumnIndex = new List<ModelTagType>();
            string[] splittedcolumnIndex;
            if (!string.IsNullOrEmpty(columnIndex))
            {
                splittedcolumnIndex = columnIndex.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string s in splittedcolumnIndex)
                {
                    int num;
                    Int32.TryParse(s, out num);
                    if (num > 0)
                    {
                        ModelTagType tag = (ModelTagType)(num);
                        intcolumnIndex.Add(tag);
                    }
                }
            }
            return intcolumnIndex;
        }
        /// <summary>
        /// Returns the capture groups of the first match of pattern, leaving out group 0, and sets
        /// isMatched when the gate test passes. For example, pattern "(\d+)x(\d+)" on "2x5" gives
        /// "2" and "5". Result stays null when nothing matches or an exception occurs, such as an
        /// invalid pattern.
        /// </summary>
        private string[] GetStringSegments(string stringTobeSegmented, string pattern, out bool isMatched)
        {
            string[] result = null;
            isMatched = false;
            try
            {
                string escapedPattern = Regex.Escape(stringTobeSegmented);
                if (Regex.IsMatch(stringTobeSegmented, pattern))
                {
                    isMatched = true;
                    Regex rg = new Regex(pattern);
                    Match patternMatched =
                        rg.Matches(stringTobeSegmented).OfType<Match>().ToArray()[0];

                    if (patternMatched != null && patternMatched.Groups != null && patternMatched.Groups.Count > 0)
                    {
                        // Groups always holds group 0, so the array has one slot per capture group
                        // and is empty for a pattern with no groups.
                        result = new string[patternMatched.Groups.Count - 1];
                        for (int i = 1; i < patternMatched.Groups.Count; i++)
                        {
                            result[i - 1] = patternMatched.Groups[i].Value;
                        }
                    }
                }
            }
            catch (Exception Exc)
            {
                string error = Exc.Message;
            }
            return result;
        }
        /// <summary>
        /// True only when pattern matches somewhere in the string. An invalid pattern makes Regex
        /// throw, and the catch turns that into false.
        /// </summary>
        private bool IsPatternMatched(string stringTobeSegmented, string pattern)
        {
            bool result = false;
            try
            {
                if (Regex.IsMatch(stringTobeSegmented, pattern))
                {
                    result = true;
                }
            }
            catch (Exception Exc)
            {
                string error = Exc.Message;
            }
            return result;
        }
        /// <summary>
        /// Builds a pattern anchored with "^". With IsEscaped set, metacharacters in the label
        /// become literal, so "Qty (pcs)" becomes "^Qty \(pcs\)". Without RegexOptions.Multiline,
        /// "^" matches only at the start of the whole input, not at each line start.
        /// </summary>
        private string GetTagRegexPattern(string text, bool IsEscaped)
        {
            if (IsEscaped)
            {
                text = Regex.Escape(text);
            }
            return string.Format("^{0}", text);
        }
        /// <summary>
        /// Runs searchString as a regular expression over RenderedText. It reports whether it
        /// matched and the match index. The result is null only when Regex.Match throws, because
        /// the result object is created after the match call.
        /// </summary>
        private CounterMeasureResult ApplyTagCountermeasure(string searchString, string replaceString)
        {
            CounterMeasureResult result = null;
            try
            {
                Match match = Regex.Match(RenderedText, searchString);
                result = new CounterMeasureResult();
                result.IsMatched = match.Success;
                // A failed Match has Index 0, so StartIndex is 0 whenever IsMatched is false.
                result.StartIndex = match.Index;
                if (match.Success)
                {
                    int endIndex = RenderedText.IndexOf("\n", result.StartIndex);
                    if (endIndex == -1)
                    {
                        endIndex = RenderedText.Length - 1;
                    }

                    int startIndex = 0;
                    if (result.StartIndex > 0)
                    {
                        startIndex = RenderedText.Substring(0, result.StartIndex - 1).LastIndexOf("\n");
                    }

                    if (startIndex == -1)
                    {
                        startIndex = 0;
                    }

                    string theString = RenderedText.Substring(startIndex, endIndex - startIndex);
                    theString = theString.Replace("\n", string.Empty);
                    theString = theString.Replace("\r", string.Empty);
                }
            }
            catch (Exception)
            {
            }
            return result;
        }
        private bool IsAdornmentTag(ModelTagType type)
        {
            bool result = false;
            switch (type)
            {
                case ModelTagType.SUBTOTAL:
                case ModelTagType.CURRENCY:
                case ModelTagType.DATEFORMAT:
                case ModelTagType.TAXPC:
                case ModelTagType.TIMEFORMAT:
                case ModelTagType.DISCOUNT:
                case ModelTagType.DISCOUNTPC:
                case ModelTagType.CHARGE:
                case ModelTagType.CHARGEPC:
                case ModelTagType.ROUNDING:
                case ModelTagType.TAXABLEAMOUNT:
                case ModelTagType.TAXCODE:
                case ModelTagType.EXEMPTAMOUNT:
                case ModelTagType.CASHPAID:
                case ModelTagType.CHANGE:
                case ModelTagType.CARDPAID:
                case ModelTagType.TIP:
                case ModelTagType.DEPOSIT:
                    result = true;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Finds the tag in rendered text.
        /// </summary>
        /// <param name="TagText">The tag text.</param>
        /// <param name="IsTokenSameAsValue">if set to <c>true</c> [is token same as value].</param>
        /// <param name="Index">The index.</param>
        /// <param name="modifiedTag">The modified tag.</param>
        public bool IsTokenFound(string TagText, bool IsTokenSameAsValue, out int Index, out string modifiedTag)
        {
            return FindTagInRenderedText(TagText, IsTokenSameAsValue, out Index, out modifiedTag);

        }
        public bool IsTokenFound(string TagText, bool IsTokenSameAsValue, out int Index)
        {
            string modifiedTag = string.Empty;
            return FindTagInRenderedText(TagText, IsTokenSameAsValue, out Index, out modifiedTag);

        }
        /// <summary>
        /// Has two modes. For a label (IsTokenSameAsValue false), the escaped, anchored label
        /// pattern is matched against RenderedText, and Index is the match position, which is 0 on
        /// failure. When the token is itself a value, its leading numeric or word run is searched
        /// as plain text, and Index is -1 when absent.
        /// </summary>
        private bool FindTagInRenderedText(string TagText, bool IsTokenSameAsValue,
            out int Index, out string modifiedTag)
        {
            bool result = false;
            modifiedTag = string.Empty;
            if (!IsTokenSameAsValue)
            {
                Regex rg = new Regex(GetTagRegexPattern(TagText, true));
                Match match = rg.Match(RenderedText);
                result = match.Success;
                Index = match.Index;
                if (!result)
                {
                    // Fallback when the anchored match fails: TagText is run as an unescaped,
                    // unanchored pattern, so it can hit anywhere in the text. A non-null result
                    // replaces both result and Index.
                    CounterMeasureResult counterMeasureResult = ApplyTagCountermeasure
                                                (TagText, @"[-+]{0,1}([0-9]+(,[0-9]+){0,}(.[0-9]+)?|.[0-9]+)");
                    if (counterMeasureResult != null)
                    {
                        result = counterMeasureResult.IsMatched;
                        Index = counterMeasureResult.StartIndex;
                    }
                }
            }
            else
            {
                // modifiedTag tells the caller the exact text that was searched for.
                modifiedTag = GetNumericTag(TagText);
                Index = RenderedText.IndexOf(modifiedTag);
                if (Index >= 0)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// Keeps the leading run of digits, letters, '.', ',' and '$'. It stops at the first other
        /// character or at a repeated separator, then drops one leading '.' or ','. For example,
        /// "1,250.00 EUR" gives "1,250.00", "$12..5" gives "$12." and ".5kg" gives "5kg". The text
        /// must start with an accepted character; an empty result makes Substring(0, 1) throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string GetNumericTag(string tagText)
        {
            string result = string.Empty;
            char lastChar = ' ';
            foreach (char current in tagText)
            {
                if (Char.IsDigit(current) || current == '.' || current == ',' || Char.IsLetter(current))
                {
                    if (current == '.' || current == ',')
                    {
                        // Two equal separators in a row (".." or ",,") end the token, while ".,"
                        // does not.
                        if (lastChar == current)
                        {
                            break;
                        }
                        result += current.ToString();
                    }
                    else
                        result += current.ToString();
                }
                else if (current == '$')
                {
                    result += current.ToString();
                }
                else
                    break;
                lastChar = current;
            }
            if (result.Substring(0, 1) == "," || result.Substring(0, 1) == ".")
            {
                result = result.Substring(1);
            }
            return result;
        }
        /// <summary>
        /// Applies the same rule as GetNumericTag from the end of the text. It reverses the input,
        /// collects the trailing run and reverses it back. For example, "Total 12.50" gives "12.50"
        /// and "Qty .5" gives "5". As there, an empty run makes the final Substring(0, 1) throw.
        /// </summary>
        private string GetBackNumericTag(string tagText)
        {
            string result = string.Empty;
            char lastChar = ' ';
            string reversedTag = new string(tagText.ToCharArray().Reverse().ToArray());
            foreach (char current in reversedTag)
            {
                if (Char.IsDigit(current) || current == '.' || current == ',' || Char.IsLetter(current))
                {
                    if (current == '.' || current == ',')
                    {
                        if (lastChar == current)
                        {
                            break;
                        }
                        result += current.ToString();
                    }
                    else
                        result += current.ToString();
                }
                else if (current == '$')
                {
                    result += current.ToString();
                }
                else
                    break;
                lastChar = current;
            }
            result = new string(result.ToCharArray().Reverse().ToArray());
            if (result.Substring(0, 1) == "," || result.Substring(0, 1) == ".")
            {
                result = result.Substring(1);
            }
            return result;
        }
        /// <summary>
        /// Splits on '\n' only, so text with "\r\n" endings keeps a '\r' at the end of each line.
        /// Offsets within these lines are the X coordinates used by the token-location methods.
        /// </summary>
        private string[] GetRenderedTextLines()
        {
            return RenderedText.Split('\n');
        }
        /// <summary>
        /// Returns the first line containing Token, with X as the column and Y as the line index,
        /// or null when no line contains it.
        /// </summary>
        private static TokenPosition GetTokenLocationInRenderedText(string[] TextLines, string Token)
        {
            TokenPosition tokenPosition = null;
            for (int i = 0; i < TextLines.Length; i++)
            {
                int index = TextLines[i].IndexOf(Token);
                if (index >= 0)
                {
                    tokenPosition = new TokenPosition();
                    tokenPosition.X = index;
                    tokenPosition.Y = i;
                    break;
                }
            }
            return tokenPosition;
        }
        /// <summary>
        /// Like GetTokenLocationInRenderedText, but each line is tested with the escaped, anchored
        /// pattern from IsPatternMatchedIndex. A line therefore counts only when it starts with
        /// Token, and X is then always 0. A fresh instance is created because the static method
        /// needs the instance helper.
        /// </summary>
        private static TokenPosition GetTokenLocationInRenderedTextWithOption(string[] TextLines, string Token)
        {
            TokenPosition tokenPosition = null;
            DataCapturing objDataCapturing = new DataCapturing();
            for (int i = 0; i < TextLines.Length; i++)
            {
                string item = TextLines[i];
                int index = objDataCapturing.IsPatternMatchedIndex(item, Token);
                if (index >= 0)
                {
                    tokenPosition = new TokenPosition();
                    tokenPosition.X = index;
                    tokenPosition.Y = i;
                    break;
                }
            }
            return tokenPosition;
        }
        /// <summary>
        /// Returns the match index, or -1 when there is no match. Because the pattern is escaped
        /// and anchored, a hit is always at index 0.
        /// </summary>
        private int IsPatternMatchedIndex(string stringTobeSegmented, string pattern)
        {
            int result = -1;
            Regex rg = new Regex(GetTagRegexPattern(pattern, true));
            Match match = rg.Match(stringTobeSegmented);
            if (match.Success)
            {
                result = match.Index;
            }
            return result;
        }
        /// <summary>
        /// Stops at the first line containing Token and returns at most two positions from that
        /// line: the first occurrence and, if present, the next one after it. For example, "Qty
        /// Price  Qty" gives X 0, then a search from offset 3 finds the second at 3 + 9 = 12.
        /// </summary>
        private static List<TokenPosition> GetTokenLocationInRenderedText2(string[] TextLines, string Token)
        {
            List<TokenPosition> tokenPositions = new List<TokenPosition>();
            for (int i = 0; i < TextLines.Length; i++)
            {
                string line = TextLines[i];
                int index = line.IndexOf(Token);
                if (index >= 0)
                {
                    TokenPosition tokenPosition = new TokenPosition();
                    tokenPosition.X = index;
                    tokenPosition.Y = i;
                    tokenPositions.Add(tokenPosition);

                    // Searching only past the first occurrence keeps the same match from being
                    // counted twice.
                    int index2 = line.Substring(index + Token.Length).IndexOf(Token);
                    if (index2 < 0)
                    {
                        break;
                    }
                    tokenPosition = new TokenPosition();
                    tokenPosition.X = index + Token.Length + index2;
                    tokenPosition.Y = i;
                    tokenPositions.Add(tokenPosition);
                    break;
                }
            }
            return tokenPositions;
        }
        /// <summary>
        /// Public wrapper over FindWordAtParticularIndex.
        /// </summary>
        public bool _FindWordAtparticularIndex(string strTemp, int index,
            TextAlign objVAlign, out string strWord, bool bIsNumeric = false)
        {
            return FindWordAtParticularIndex(strTemp, index, objVAlign,
                out strWord, bIsNumeric = false);
        }
        /// <summary>
        /// Extracts the space-delimited word at column index according to alignment. RIGHT takes
        /// the word ending at index, LEFT takes the word starting at index, and CENTRE joins the
        /// word parts on both sides of index. For example, in "Pen   2  12.50", RIGHT at 6 gives
        /// "2" and CENTRE at 11 gives "12.50". Returns true only for a non-blank word.
        /// </summary>
        private static bool FindWordAtParticularIndex(string strTemp, int index, TextAlign objVAlign,
            out string strWord, bool bIsTagSpaceSensitive)
        {
            bool status = false;
            strWord = string.Empty;
            try
            {
                // A one-character line is returned as is, whatever index is.
                if (strTemp.Length == 1)
                {
                    strWord = strTemp;
                    return true;
                }
                // An index past the line length makes Substring throw; the catch then returns
                // false.
                string strLeftString = strTemp.Substring(0, index);
                string strRightString = strTemp.Substring(index, strTemp.Length - index);
                const string strSplit = " ";
                int strindex = 0;
                switch (objVAlign)   //Alignment
                {
                    case TextAlign.RIGHT:
                        // Keeps characters 0..index so that the last word of the remainder ends at
                        // index.
                        if (strTemp.Length > (index + 1))
                            strTemp = strTemp.Remove(index + 1);
                        strTemp = strTemp.Trim();
                        if (strTemp.Contains(' '))
                            strWord = strTemp.Remove(0, strTemp.LastIndexOf(' ') + 1);
                        else
                            strWord = strTemp;
                        break;
                    case TextAlign.LEFT:

                        // When index is before the last character, the text from index on is used
                        // and its first word taken; otherwise the last word of the whole line is
                        // used.
                        if (strTemp.Length > (index + 1))
                        {
                            strTemp = strTemp.Remove(0, index);
                            strTemp = strTemp.Trim();
                            if (strTemp.Contains(' '))
                                strWord = strTemp.Remove(strTemp.IndexOf(' '));
                            else
                                strWord = strTemp;
                        }
                        else
                        {
                            strTemp = strTemp.Trim();
                            if (strTemp.Contains(' '))
                                strWord = strTemp.Remove(0, strTemp.LastIndexOf(' ') + 1);
                            else
                                strWord = strTemp;
                        }
                        break;
                    case TextAlign.CENTRE:
                        char current = strTemp.ElementAt(index);
                        if (bIsTagSpaceSensitive && Char.IsWhiteSpace(current))
                            strWord = string.Empty;
                        if (strLeftString.Contains(strSplit))
                        {
                            strindex = strLeftString.LastIndexOf(strSplit);
                            // If a '-' or '+' stands just before the last space, the cut moves
                            // back two places so the sign stays with the number. For example, left
                            // part "Amt - " yields "- ".
                            if (strindex > 0)
                            {
                                if (strLeftString[strindex - 1] == '-' || strLeftString[strindex - 1] == '+')
                                    strindex -= 2;
                            }
                            strWord += strLeftString.Remove(0, strindex + 1);
                        }
                        else
                            strWord += strLeftString;
                        if (strRightString.Contains(strSplit))
                        {
                            strindex = strRightString.IndexOf(strSplit);
                            strWord += strRightString.Remove(strindex);
                        }
                        else
                            strWord += strRightString;
                        break;
                }
                // status is true only when a non-blank word was produced.
                if (!string.IsNullOrWhiteSpace(strWord))
                    status = true;

            }
            catch (Exception) { }
            return status;
        }
        /// <summary>
        /// Public wrapper over _FindDateMultiWordsAtparticularIndex.
        /// </summary>
        public bool _FindDateAtparticularIndexMultiWords(
            int TokenX, int TokenValueX, int SpaceOccuranceInFormat,
            int TokenValuelength, string TargetLine, string Token, out string strWord)
        {
            return _FindDateMultiWordsAtparticularIndex(TokenX, TokenValueX, SpaceOccuranceInFormat,
                TokenValuelength, TargetLine, Token, out strWord);
        }
        /// <summary>
        /// Public static wrapper over FindDateTimeWithSpaces.
        /// </summary>
        public static bool _FindDateTimeWithSpaces(string format, string TargetLine, out string strWord)
        {
            return FindDateTimeWithSpaces(format, TargetLine, out strWord);
        }
        /// <summary>
        /// Reads a value whose format contains spaces. If the line has no more words than
        /// SpaceOccuranceInFormat, the whole trimmed line is the value. Otherwise the span starts
        /// at the smaller of TokenX and TokenValueX and runs for the longer of the token and value
        /// lengths, widened outward to word boundaries. For example, "Ref AB CD EF Z" with start 0
        /// and length 8 widens the end from 8 to 9 and gives "Ref AB CD". Any out-of-range position
        /// throws, and the catch returns false.
        /// </summary>
        private static bool _FindDateMultiWordsAtparticularIndex(int TokenX, int TokenValueX,
            int SpaceOccuranceInFormat, int TokenValuelength, string TargetLine, string Token, out string strWord)
        {
            bool result = false;
            strWord = string.Empty;
            try
            {
                string[] strParts = TargetLine.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (strParts.Length <= SpaceOccuranceInFormat)
                {
                    strWord = TargetLine.Trim();
                    result = true;
                    return result;
                }
                int startIndex;
                if (TokenX < TokenValueX)
                    startIndex = TokenX;
                else
                    startIndex = TokenValueX;
                int endIndex;
                if (Token.Length > TokenValuelength)
                    endIndex = startIndex + Token.Length;
                else
                    endIndex = startIndex + TokenValuelength;
                // A start inside a word moves back to the preceding space, or to 0, so the first
                // word is not cut.
                if (!char.IsWhiteSpace(TargetLine.ElementAt(startIndex)))
                {
                    int Previousindex = TargetLine.Substring(0, startIndex).LastIndexOf(' ');
                    if (Previousindex == -1)
                    {
                        startIndex = 0;
                    }
                    else
                    { startIndex = Previousindex; }
                }
                // An end inside a word moves forward to the next space so the last word is kept
                // whole. An end past the line stops at its last character.
                if (endIndex >= TargetLine.Length)
                { endIndex = TargetLine.Length - 1; }
                else if (!Char.IsWhiteSpace(TargetLine.ElementAt(endIndex)))
                {
                    int NextIndex = TargetLine.Substring(endIndex,
                        TargetLine.Length - endIndex).IndexOf(' ');
                    if (NextIndex == -1)
                    { endIndex = TargetLine.Length - 1; }
                    else
                    { endIndex = endIndex + NextIndex; }
                }
                strWord = TargetLine.Substring(startIndex, endIndex - startIndex + 1);
                strWord = strWord.Trim();
                if (!string.IsNullOrWhiteSpace(strWord))
                {
                    result = true;
                }
            }
            catch (Exception) { }
            return result;
        }
        /// <summary>
        /// Cuts the value in the column span [startPos, endPos] out of the line passed as
        /// dateFormat, widening the span to separator boundaries. The separator is a space when
        /// bIsTagSpaceSensitive is set and '_' otherwise. In '_' mode, a line without underscores
        /// widens to the whole line. That is how a description keeps its inner spaces and why
        /// GetItemValues checks for a whole-line result.
        /// </summary>
        private bool _FindStringFromSpaceTrailingTag(string dateFormat, int startPos, int endPos,
            out string foundString, bool bIsTagSpaceSensitive)
        {
            bool result = false;
            foundString = string.Empty;
            try
            {
                string accumulatedString = string.Empty;
                string sepratorChar = bIsTagSpaceSensitive ? " " : "_";


                // A span starting past the line's end has nothing to read.
                if (startPos > (dateFormat.Length - 1))
                {
                    return false;
                }
                // The start moves to just after the last separator at or before startPos. A
                // separator at 0, or none at all, sends it to 0. For example, "A12  Pen  3" with
                // startPos 5 finds the space at 4 and starts at 5.
                int previousSapecCharPos = dateFormat.Substring(0
                    , startPos + 1).LastIndexOf(sepratorChar);
                if (previousSapecCharPos > 0)
                {
                    startPos = previousSapecCharPos + 1;
                }
                else
                {
                    startPos = 0;
                }

                bool bisEndBeyond = false;
                // An end past the line is clamped to the last character.
                if (endPos > (dateFormat.Length - 1))
                {
                    endPos = dateFormat.Length - 1;
                    bisEndBeyond = true;
                }
                string strForwardStr = string.Empty;
                if (bisEndBeyond)
                {
                    strForwardStr = dateFormat.Substring(endPos);
                }
                else
                {
                    strForwardStr = dateFormat.Substring(endPos, dateFormat.Length - endPos);
                }
                // A separator found further along pulls the end to just before it. With none
                // found, the end runs to the line's end. A separator found right at endPos leaves
                // it unchanged. For example, "A12  Pen  3" with endPos 7 finds a space one place
                // on, keeps 7 and yields "Pen".
                int ForwardUnderscorepos = strForwardStr.IndexOf(sepratorChar);
                if (ForwardUnderscorepos > 0)
                {
                    if (sepratorChar == "_")
                    {
                        if (!char.IsWhiteSpace(dateFormat.ElementAt(endPos - 1)))
                        {
                            endPos = endPos + ForwardUnderscorepos - 1;
                        }

                        else if (!char.IsWhiteSpace(dateFormat.ElementAt(endPos)))
                        {
                            endPos = endPos + ForwardUnderscorepos - 1;
                        }
                    }
                    else
                    {
                        endPos = endPos + ForwardUnderscorepos - 1;
                    }
                }
                else if (ForwardUnderscorepos == -1)
                {
                    endPos = endPos + strForwardStr.Length - 1;
                }

                accumulatedString = dateFormat.Substring(startPos, endPos - startPos + 1);
                // If the widened span still contains a separator, only its first non-empty piece
                // is kept.
                if (accumulatedString.IndexOf(sepratorChar) > -1)
                {
                    string[] strwords = accumulatedString.Split(new string[] { sepratorChar }, StringSplitOptions.RemoveEmptyEntries);
                    if (strwords.Length > 0)
                    {
                        accumulatedString = strwords[0];
                    }
                }
                if (!string.IsNullOrWhiteSpace(accumulatedString))
                {
                    result = true;
                    foundString = accumulatedString.Trim();
                }

            }
            catch (Exception) { }
            return result;
        }
        /// <summary>
        /// Fills LinePositions with one position per tag, in TagList order, which GetItemValues
        /// relies on when indexing by tag order. A tag that RenderedText does not hold, or that
        /// appears on no line, stops the loop with false. Positions added
        /// before that point stay in the list.
        /// </summary>
        private bool GetLineRowIndexValues(List<InvoiceTagTableEntry> TagList, string[] TextLines,
            ref List<TokenPosition> LinePositions)
        {
            bool result = false;
            foreach (InvoiceTagTableEntry tag in TagList)
            {
                List<TokenPosition> tmpTokens = null;
                string _tagText = ((SearchItem)tag).Text;
                // The label may stand anywhere in the text, such as a second column header.
                Regex rg = new Regex(Regex.Escape(_tagText));
                Match match = rg.Match(RenderedText);
                if (match.Success)
                {
                    tmpTokens = GetTokenLocationInRenderedText2(TextLines, ((SearchItem)tag).Text);
                }
                if (tmpTokens == null || tmpTokens.Count == 0)
                {
                    result = false;
                    break;
                }
                else if (tmpTokens.Count > 1)
                {
                    // Two occurrences on one line, such as two columns with the same label, are
                    // resolved to the one nearest the template X.
                    TokenPosition multiMatchTokenPosition = GetRightMatch(tag, tmpTokens);
                    if (multiMatchTokenPosition != null)
                    {
                        LinePositions.Add(multiMatchTokenPosition);
                        result = true;
                    }

                }
                else
                {
                    LinePositions.Add(tmpTokens[0]);
                    result = true;
                }
            }

            return result;
        }
        /// <summary>
        /// Picks the position with the smallest distance to the template label's X. Ties go to the
        /// earlier entry. For example, template X 12 with found X 0 and 12 gives distances 12 and
        /// 0, so the second is picked. An empty list would make Min throw.
        /// </summary>
        private TokenPosition GetRightMatch(InvoiceTagTableEntry tag, List<TokenPosition> tmpTokens)
        {
            List<int> MinIndexes = new List<int>();
            foreach (TokenPosition position in tmpTokens)
            {
                int diff = tag.RectItemList[0].TextRect.CoorX - position.X;
                MinIndexes.Add(Math.Abs(diff));
            }
            int index = MinIndexes.IndexOf(MinIndexes.Min());
            return tmpTokens[index];
        }
        /// <summary>
        /// True when every tag's first rectangle has the same CoorY. An empty list makes Max throw
        /// InvalidOperationException.
        /// </summary>
        private bool IsAllTagsAtSamePos(List<InvoiceTagTableEntry> TagList)
        {
            bool result = true;
            int MaxCoorY = TagList.Max(we => we.RectItemList[0].TextRect.CoorY);
            int MinCoorY = TagList.Min(we => we.RectItemList[0].TextRect.CoorY);
            if ((MaxCoorY - MinCoorY) > 0)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Builds one Item from a text line. Each tag's value is read at its found position in
        /// LinePositions, which must match TagList order. TEXT tags fill code, description, unit
        /// and EAN. AMOUNT tags fill amount, quantity, discount and price. IsDesc finally comes
        /// from IdentifyDesc applied to the filled item.
        /// </summary>
        private Item GetItemValues(List<InvoiceTagTableEntry> TagList,
            List<TokenPosition> LinePositions,
            string TextLine, bool showingDescinSingleLine,
            int _globalCounterMeasureDif, out bool IsDesc)
        {
            Item invoiceItem = new Item();
            IsDesc = false;
            // When the last column's position lies beyond the line's length, the line is shorter
            // than the column layout. Only the DESC column is considered for such a line.
            if (LinePositions[LinePositions.Count - 1].X > TextLine.Length)
            {
                //handling accurate end position
                InvoiceTagTableEntry descTag = null;
                // hitIndex counts the tags before DESC so that LinePositions[hitIndex] is the
                // position found for DESC.
                int hitIndex = 0;
                foreach (InvoiceTagTableEntry entry in TagList)
                {
                    if (entry.Type == ModelTagType.DESC)
                    {
                        descTag = entry;
                        break;
                    }
                    hitIndex++;
                }
                if (descTag != null)
                {
                    string desc;
                    if (GetValueFromLocation(descTag,
                                              LinePositions[hitIndex],
                                               TextLine, out desc, false))
                    {
                        // The whole trimmed line becomes the description, not just the cut-out
                        // part, once a value is found at the DESC position.
                        invoiceItem.ItemDesc = TextLine.Trim();
                        //single line case
                        IsDesc = false;
                    }
                }
                else
                {
                    IsDesc = false;
                }
            }
            else
            {
                int index = 0;
                foreach (InvoiceTagTableEntry tag in TagList)
                {
                    bool isWholeLine = false;
                    ModelSearchType tagType = ((SearchItem)tag).SearchType;
                    switch (tagType)
                    {
                        case ModelSearchType.TEXT:
                            string output = string.Empty;
                            // Description uses '_' mode so spaces inside it are kept. Other text
                            // columns stop at the nearest spaces.
                            bool byDelimet = true;
                            if (tag.Type == ModelTagType.DESC)
                            {
                                byDelimet = false;
                            }
                            if (GetValueFromLocation(tag, LinePositions[index],
                                           TextLine, out output, byDelimet))
                            {
                                string strOutput = output.Trim();
                                if (!string.IsNullOrEmpty(strOutput))
                                {
                                    if (tag.Type == ModelTagType.DESC)
                                    {
                                        invoiceItem.ItemDesc = strOutput.Trim();
                                        // When the description swallowed the entire line, the
                                        // break below skips the remaining tags, whose values lie
                                        // inside that text.
                                        if (strOutput == TextLine.Trim())
                                        {
                                            isWholeLine = true;
                                        }
                                    }
                                    if (tag.Type == ModelTagType.CODE)
                                    {
                                        invoiceItem.ItemCode = strOutput;
                                    }
                                    if (tag.Type == ModelTagType.UNITOFMES)
                                    {
                                        invoiceItem.ItemUnitOfMeasurement = strOutput;
                                    }
                                    if (tag.Type == ModelTagType.EAN)
                                    {
                                        invoiceItem.EAN = strOutput;
                                    }
                                }

                            }
                            break;
                        case ModelSearchType.AMOUNT:
                            string outAmount = string.Empty;
                            bool isVaid = GetValueFromLocation(tag, LinePositions[index],
                                                                TextLine, out outAmount, true);
                            string amount = outAmount.Trim();
                            if (isVaid && !string.IsNullOrEmpty(amount))
                            {
                                if (tag.Type == ModelTagType.AMOUNT)
                                {
                                    invoiceItem.Amount = amount;
                                }
                                else if (tag.Type == ModelTagType.QUANTITY)
                                {
                                    invoiceItem.ItemQuantity = amount;
                                }
                                else if (tag.Type == ModelTagType.DISCOUNTAMOUNT)
                                {
                                    // The discount is typed "2" when the label or value contains
                                    // '%' and "1" otherwise. For example, "5%" gives "2" and
                                    // "1.50" gives "1".
                                    if (((SearchItem)tag).Text.IndexOf(@"%") > -1 || amount.IndexOf(@"%") > -1)
                                    {
                                        int discountType = 2;
                                        invoiceItem.DiscountType = discountType.ToString();
                                    }
                                    else
                                    {
                                        int discountType = 1;
                                        invoiceItem.DiscountType = discountType.ToString();
                                    }
                                    invoiceItem.PerItemDiscount = amount;
                                }
                                else if (tag.Type == ModelTagType.LINETOTAL)
                                {
                                    invoiceItem.ItemPrice = amount;
                                }
                            }
                            break;
                        default: break;
                    }
                    if (isWholeLine)
                    {
                        break;
                    }
                    index++;
                }
            }
            // IsDesc returned to the caller is IdentifyDesc's verdict on the filled item.
            IsDesc = IsItemComplete(TagList, invoiceItem);
            return invoiceItem;
        }
        /// <summary>
        /// Computes the column span for this tag at its found position and cuts the value with
        /// _FindStringFromSpaceTrailingTag. IsColumnSpaceSensitive chooses the space separator
        /// (true) or the '_' separator (false). Returns false when nothing non-blank is found.
        /// </summary>
        private bool GetValueFromLocation(InvoiceTagTableEntry TagEntry,
               TokenPosition Position, string TextLine,
               out string valueString, bool IsColumnSpaceSensitive)
        {
            valueString = string.Empty;
            bool status = false;

            TagCoorX coordinates = GetTagBoundaryInfo(TagEntry, Position);

            status = _FindStringFromSpaceTrailingTag(TextLine, coordinates.StartX,
                coordinates.EndX, out valueString, IsColumnSpaceSensitive);
            if (status)
            {
                valueString = valueString.Trim();
                status = true;
            }
            return status;
        }
        /// <summary>
        /// The span is the union of the template label [CoorX, CoorX+len-1] and the sample value
        /// [StartIndex, StartIndex+len-1]. It is then shifted by the difference between the found X
        /// and the template X. For example, label "Qty" at 10 and value "12.5" at 9 give 9..12;
        /// found at 14 this shifts to 13..16, and found at 4 it becomes 3..6.
        /// </summary>
        private TagCoorX GetTagBoundaryInfo(InvoiceTagTableEntry TagEntry, TokenPosition Position)
        {
            TagCoorX tagResult = new TagCoorX();

            tagResult.StartX = (TagEntry.RectItemList[0].TextRect.CoorX);
            int tagEnd = (TagEntry.RectItemList[0].TextRect.CoorX) + ((TagEntry.RectItemList[0].Text).Length - 1);
            int valueEnd = (TagEntry.RectItemList[0].ValueRect.StartIndex) + ((TagEntry.RectItemList[0].ValueRect.Text).Length - 1);
            int valueStart = TagEntry.RectItemList[0].ValueRect.StartIndex;
            int tagStart = (TagEntry.RectItemList[0].TextRect.CoorX);
            if (valueStart < tagStart)
                tagResult.StartX = valueStart;
            else
                tagResult.StartX = tagStart;
            if (tagEnd > valueEnd)
                tagResult.EndX = tagEnd;
            else
                tagResult.EndX = valueEnd;
            // Only the first rectangle of the tag is used for both label and value.
            if (TagEntry.RectItemList[0].TextRect.CoorX != Position.X)
            {
                int shiftAmount = 0;
                if (Position.X > TagEntry.RectItemList[0].TextRect.CoorX)
                {
                    shiftAmount = Position.X - (TagEntry.RectItemList[0].TextRect.CoorX);
                    tagResult.StartX += shiftAmount;
                    tagResult.EndX += shiftAmount;
                }
                else
                {
                    // A left shift is clamped so neither edge goes below 0. For example, span
                    // 9..12 with the label found at 0 (shift 10) becomes 0..2, and an edge already
                    // at 0 stays 0.
                    shiftAmount = TagEntry.RectItemList[0].TextRect.CoorX - Position.X;
                    if (tagResult.StartX != 0)
                    {
                        if (shiftAmount > tagResult.StartX)
                        {
                            tagResult.StartX = 0;
                        }
                        else
                        {
                            tagResult.StartX -= shiftAmount;
                        }
                    }
                    if (tagResult.EndX != 0)
                    {
                        if (shiftAmount > tagResult.EndX)
                        {
                            tagResult.EndX = 0;
                        }
                        else
                        {
                            tagResult.EndX -= shiftAmount;
                        }
                    }
                }
            }
            return tagResult;
        }
    }
}
