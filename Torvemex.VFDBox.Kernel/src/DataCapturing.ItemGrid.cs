/*
 * Finds the item-table heading row in an invoice's row texts and reads one value per column from
 * beneath the headings. AttemptCapturingItemGrid builds the item tokens with GetToken and
 * GetSynonyms. It collects every row that holds a description synonym through the list overload of
 * FindMatch, and FindCandidate picks the row containing the most heading synonyms. For each token,
 * the first synonym found in that row is handed to the grid ValidateString overload. That overload
 * walks down to the next usable row, cuts out the text under the heading and lets the string-list
 * overload accept the first piece that fits the token's kind. Row indexes from GetRowTexts serve
 * as CorY values throughout, and a CorX is a character offset within a row.
 */
namespace Torvemex.VFDBox.Kernel
{
    using Torvemex.VFDBox.Common;
    using Torvemex.VFDBox.Common.Xml;
    using BitMiracle.Docotic.Pdf;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using StringWithCoordinatesCollection = CoordinateTextGroup;
    using WordCorDetails = CoordinateText;

    public partial class DataCapturing
    {
        /// <summary>
        /// Returns the first string in cols that passes the check for the requested kind, and
        /// copies it unchanged into returnValue. The checks are tried in a fixed order: IsNumeric
        /// wins over myType, so a numeric token is only parsed as a decimal whatever its TagType.
        /// Invoice numbers, tax ids and dates have their own checks, and any other type accepts the
        /// first string outright. An empty list gives false with returnValue left empty.
        /// </summary>
        private bool ValidateString(List<string> cols, bool IsNumeric, TagType myType, out string returnValue, bool isMultiworldAllign)
        {
            bool flag = false;
            returnValue = string.Empty;
            foreach (string str in cols)
            {
                string searchValue = str;
                // When iq is non-empty and the first character equals it, only the text after that
                // character is validated. The value returned still includes the character.
                if (!string.IsNullOrEmpty(this.iq) && (str[0].ToString() == this.iq))
                {
                    searchValue = str.Substring(1);
                }
                if (IsNumeric)
                {
                    // retValue only serves as the out target; the parsed amount itself is
                    // discarded.
                    decimal retValue = 0M;
                    if (!Common.ParseDecimal(searchValue, this.iv, out retValue))
                    {
                        continue;
                    }
                    returnValue = str;
                    flag = true;
                    break;
                }
                if (myType == TagType.INVOICE_NUMBER)
                {
                    if (!ValidateNumber(searchValue))
                    {
                        continue;
                    }
                    returnValue = str;
                    flag = true;
                    break;
                }
                if ((myType == TagType.VENDOR_TIN) || (myType == TagType.CUSTOMER_TIN))
                {
                    if (!Common.ValidateTIN(this.iu, searchValue))
                    {
                        continue;
                    }
                    returnValue = str;
                    flag = true;
                    break;
                }
                if (myType == TagType.INVOICE_DATE)
                {
                    // The parsed date is discarded; only whether iw's format accepts the text
                    // matters.
                    DateTime minValue;
                    if (!Common.ParseDateAccordingToFormat(searchValue, this.iw, out minValue))
                    {
                        continue;
                    }
                    returnValue = str;
                    flag = true;
                    break;
                }
                // Reached only for types with no specific check, such as item code, description,
                // discount or unit of measure, so the first piece is taken.
                returnValue = str;
                flag = true;
                break;
            }
            return flag;
        }
        
        /// <summary>
        /// Accepts any text that contains at least one digit anywhere: "INV-7" passes, while "N/A"
        /// and an empty string fail.
        /// </summary>
        private bool ValidateNumber(string tmpValue)
        {
            return tmpValue.Any<char>(ch => char.IsDigit(ch));
        }

        /// <summary>
        /// Returns one InvoiceTag per item token whose column value was found, in GetToken's order:
        /// amount, quantity, code, description, discount, unit. The result is null rather than
        /// empty when nothing is captured or no heading row is found. Any exception is caught and
        /// its message goes to Message, and whatever was captured before it is still returned.
        /// </summary>
        public List<InvoiceTag> AttemptCapturingItemGrid(out string Message)
        {
            Message = string.Empty;
            List<InvoiceTag> list = null;
            try
            {
                List<Token> searchToken = this.GetToken(false, true, string.Empty, false);
                // GetToken with IsItemGrid true always adds an ITEM_DESC token, so this lookup
                // finds one and its synonyms seed the search for heading rows.
                Token conditionString = searchToken.Find(token => token.TagType == TagType.ITEM_DESC);
                List<StringWithCoordinatesCollection> candidateFinding = this.FindMatch(conditionString.PossibleSynonyms);
                List<WordCorDetails> inputCandidate = new List<WordCorDetails>();
                // Flattens the hits of every description synonym into one list. A row matched by
                // several synonyms appears once per synonym.
                foreach (StringWithCoordinatesCollection strCols in candidateFinding)
                {
                    foreach (WordCorDetails details in strCols.CorCollection)
                    {
                        inputCandidate.Add(details);
                    }
                }
                // When FindCandidate returns null, Message carries its error text and the method
                // returns null.
                WordCorDetails candidate = this.FindCandidate(inputCandidate, searchToken, out Message);
                if (candidate != null)
                {
                    foreach (Token tokenItem in searchToken)
                    {
                        InvoiceTag capInvoiceItem = null;
                        List<StringWithCoordinatesCollection> collection4 = new List<StringWithCoordinatesCollection>();
                        string[] rowTexts = this.GetRenderedTextLines();
                        // Only the chosen heading row is searched, so each match from FindMatch
                        // comes back with CorY 0. That is why CorY and Text are replaced with the
                        // heading row's index and text below.
                        string[] conditionStringsArr = new string[] { candidate.Text };
                        List<Coordinates> cols = null;
                        if ((tokenItem != null) && (tokenItem.PossibleSynonyms.Count > 0))
                        {
                            // Synonyms are tried in list order, and the break after the first one
                            // found in the heading row means at most one synonym per token is
                            // used.
                            foreach (string searchKeyword in tokenItem.PossibleSynonyms)
                            {
                                cols = this.FindMatch(conditionStringsArr, searchKeyword);
                                if ((cols != null) && (cols.Count > 0))
                                {
                                    StringWithCoordinatesCollection item = new StringWithCoordinatesCollection();
                                    item.CorCollection = new List<WordCorDetails>();
                                    item.Str = searchKeyword;
                                    foreach (Coordinates coordinates3 in cols)
                                    {
                                        WordCorDetails details3 = new WordCorDetails();
                                        details3.Position = new Coordinates();
                                        details3.Position.CorX = coordinates3.CorX;
                                        details3.Position.CorY = candidate.Position.CorY;
                                        details3.Text = rowTexts[candidate.Position.CorY];
                                        item.CorCollection.Add(details3);
                                    }
                                    collection4.Add(item);
                                    break;
                                }
                            }
                        }
                        // collection4 is empty when no synonym of this token occurs in the heading
                        // row, and the call then returns false, so the token is skipped.
                        if (this.ValidateString(collection4, tokenItem.IsNumeric, tokenItem.TagType, rowTexts, out capInvoiceItem, tokenItem.IsMultiword))
                        {
                            if (list == null)
                            {
                                list = new List<InvoiceTag>();
                            }
                            list.Add(capInvoiceItem);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Message = exception.Message;
            }
            return list;
        }

        /// <summary>
        /// Reads the value under each matched heading. For each hit it rebuilds the heading text,
        /// finds the first row below the heading that is non-blank and reaches past the heading's
        /// start, and cuts out that row's text between the separators around the heading's span. It
        /// validates the resulting pieces with the string-list overload. On success capInvoiceItem
        /// describes where the heading and the value sit; otherwise it stays null and false is
        /// returned.
        /// </summary>
        private bool ValidateString(List<StringWithCoordinatesCollection> RowCollist, bool IsNumeric, TagType myType, string[] RowCollection, out InvoiceTag capInvoiceItem, bool isMultiworldAllign)
        {
            bool flag = false;
            capInvoiceItem = null;
            List<string> source = null;
            foreach (StringWithCoordinatesCollection strCols in RowCollist)
            {
                // One tag is built per synonym and reused across that synonym's hits, so TokenText
                // reflects the hit being examined when a value is accepted.
                InvoiceTag tagItem = new InvoiceTag();
                tagItem.SearchType = SearchType.NEXT_ROW_SEARCH;
                tagItem.TagType = myType;
                tagItem.TokenText = new TokenTEXT();
                tagItem.TokenValue = new TokenVALUE();
                foreach (WordCorDetails details in strCols.CorCollection)
                {
                    // For grand-total tokens, a row for which IstheGrandTotalIsDeleted returns
                    // true is skipped; every other type ignores that check.
                    if ((myType != TagType.GRAND_TOTAL) || !this.IsStringContainsSubtotalKeyword(details.Text))
                    {
                        // Case-insensitive position of the synonym in the row, so the heading text
                        // below is taken from the row itself and keeps the row's casing.
                        int num = details.Text.ToLower().IndexOf(strCols.Str.ToLower());
                        string[] lowerText = details.Text.Substring(num).Split(new string[] { d.br(-342810714), d.br(-342811304) }, StringSplitOptions.RemoveEmptyEntries);
                        // The heading keeps as many pieces as the synonym has space-separated
                        // words. A two-word synonym takes the first two pieces of the row after
                        // the match, joined again with the first separator.
                        int length = strCols.Str.Split(new char[] { ' ' }).Length;
                        string str2 = string.Empty;
                        int num3;
                        for (int i = 0; i < length; i++)
                        {
                            if (i > 0)
                            {
                                str2 = str2 + d.br(-342810714);
                            }
                            str2 = str2 + lowerText[i];
                        }
                        tagItem.TokenText.Text = str2;
                        tagItem.TokenText.CorX = details.Position.CorX;
                        tagItem.TokenText.CorY = details.Position.CorY;
                        int rowPosition = 0;
                        // Scans downward from the row after the heading, skipping blank rows and
                        // rows too short to reach the heading's start column. rowPosition stays 0
                        // if no row qualifies.
                        for (num3 = details.Position.CorY + 1; num3 < RowCollection.Length; num3++)
                        {
                            if (!string.IsNullOrEmpty(RowCollection[num3].Trim()) && (RowCollection[num3].Length > details.Position.CorX))
                            {
                                rowPosition = num3;
                                break;
                            }
                        }
                        // A found row always lies below the heading, so the 0 left by a failed
                        // scan is rejected here, and any row from index 1 onward passes.
                        if (rowPosition > 0)
                        {
                            string splitKeAfterRmTriggerChar = d.br(-342810714);
                            // Multiword tokens (only the description in GetToken) bound their
                            // column with a different separator from the one used for the other
                            // tokens.
                            if (isMultiworldAllign)
                            {
                                splitKeAfterRmTriggerChar = d.br(-342811265);
                            }
                            int index = details.Position.CorX;
                            // Last character of the heading text. For example, a heading at CorX
                            // 10 with text of length 6 gives index 10 and num5 15.
                            int num5 = (details.Position.CorX + tagItem.TokenText.Text.Length) - 1;
                            string str4 = RowCollection[rowPosition];
                            int substringLength = 0;
                            if (index <= str4.Length)
                            {
                                source = new List<string>();
                                string str5 = string.Empty;
                                // The column starts just after the last separator before the
                                // heading's start column, or at the heading's start column when no
                                // separator precedes it. With a separator at 8 and index 10,
                                // firstCharIndex becomes 9.
                                int firstCharIndex = str4.Substring(0, index).LastIndexOf(splitKeAfterRmTriggerChar);
                                int num8 = 0;
                                bool flag3 = false;
                                if (firstCharIndex == -1)
                                {
                                    firstCharIndex = index;
                                }
                                else
                                {
                                    firstCharIndex++;
                                }
                                if (num5 <= str4.Length)
                                {
                                    // The column ends at the first separator at or after the
                                    // heading's last character. Continuing the example, a
                                    // separator 3 characters after 15 gives substringLength 15 + 3
                                    // - 9 = 9, so the slice covers offsets 9 to 17.
                                    num8 = str4.Substring(num5).IndexOf(splitKeAfterRmTriggerChar);
                                    if (num8 == -1)
                                    {
                                        flag3 = true;
                                    }
                                    else
                                    {
                                        substringLength = (num5 + num8) - firstCharIndex;
                                    }
                                }
                                else
                                {
                                    flag3 = true;
                                }
                                // With no separator to the right, or a row shorter than the
                                // heading's end, the column runs to the end of the row.
                                if (flag3)
                                {
                                    str5 = str4.Substring(firstCharIndex);
                                }
                                else
                                {
                                    str5 = str4.Substring(firstCharIndex, substringLength);
                                }
                                if (!string.IsNullOrEmpty(str5))
                                {
                                    // Splits the column slice on the bounding separator and one
                                    // further separator, and drops empty pieces, so the validator
                                    // sees each word-sized piece in left-to-right order.
                                    string[] strArray4 = str5.Split(new string[] { splitKeAfterRmTriggerChar, d.br(-342811304) }, StringSplitOptions.RemoveEmptyEntries);
                                    if (strArray4 != null)
                                    {
                                        source = strArray4.ToList<string>();
                                        string strReturnValue = string.Empty;
                                        // The string-list overload is always called with
                                        // isMultiworldAllign false and picks the first piece that
                                        // passes.
                                        if (((source != null) && (source.Count > 0)) && this.ValidateString(source, IsNumeric, myType, out strReturnValue, false))
                                        {
                                            tagItem.TokenValue.Value = strReturnValue;
                                            // Number of rows between the heading and its value; a
                                            // value directly on the next row gives 1.
                                            tagItem.TokenValue.YDistance = rowPosition - details.Position.CorY;
                                            // Integer division, so a 7-character value gives 3.
                                            tagItem.TokenValue.CenterIndex = strReturnValue.Length / 2;
                                            // StartIndex and CorX are the first occurrence of the
                                            // value anywhere in the value row, which need not lie
                                            // inside the heading's column.
                                            tagItem.TokenValue.StartIndex = str4.IndexOf(strReturnValue);
                                            tagItem.TokenValue.TextAlign = TextAlign.CENTRE;
                                            // Position of the accepted piece among the column's
                                            // pieces, taking its first occurrence if a piece
                                            // repeats.
                                            tagItem.TokenValue.ColumnNumber = source.IndexOf(strReturnValue);
                                            tagItem.TokenValue.CorY = rowPosition;
                                            tagItem.TokenValue.CorX = str4.IndexOf(strReturnValue);
                                            capInvoiceItem = tagItem;
                                            flag = true;
                                            // Stops at this synonym's first accepted hit; any
                                            // further synonyms in RowCollist are still examined
                                            // and can replace capInvoiceItem.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Makes one entry per search string, in input order, holding every row that contains it
        /// case-insensitively, with the match offset and the full row text. A string found nowhere
        /// still gets an entry with an empty CorCollection.
        /// </summary>
        private List<StringWithCoordinatesCollection> FindMatch(List<string> searchItems)
        {
            List<StringWithCoordinatesCollection> list = new List<StringWithCoordinatesCollection>();
            string[] rowTexts = this.GetRenderedTextLines();
            foreach (string searchString in searchItems)
            {
                StringWithCoordinatesCollection item = new StringWithCoordinatesCollection();
                item.Str = searchString;
                item.CorCollection = new List<WordCorDetails>();
                foreach (Coordinates coordinates in this.FindMatch(rowTexts, searchString))
                {
                    WordCorDetails details = new WordCorDetails();
                    details.Position = coordinates;
                    details.Text = rowTexts[coordinates.CorY];
                    item.CorCollection.Add(details);
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Builds the tokens for one of three groups. IsItemGrid selects the item columns and takes
        /// precedence over isCandidate, isCandidate selects the totals and taxes, and otherwise the
        /// header fields are used. triggerChars and isRemoveSpasePossible only change the synonyms
        /// of the two TAX_1 tokens.
        /// </summary>
        private List<Token> GetToken(bool isCandidate, bool IsItemGrid, string triggerChars, bool isRemoveSpasePossible)
        {
            List<Token> list = new List<Token>();
            Token item = null;
            if (IsItemGrid)
            {
                item = new Token(TagType.ITEM_AMT);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
                // Only amount and quantity are validated as decimals; the other item columns
                // accept the first piece found.
                item.IsNumeric = true;
                list.Add(item);
                item = new Token(TagType.ITEM_QTY);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
                item.IsNumeric = true;
                list.Add(item);
                item = new Token(TagType.ITEM_CODE);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
                list.Add(item);
                item = new Token(TagType.ITEM_DESC);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
                // Marks the description column so the grid reader bounds it with the alternate
                // separator.
                item.IsMultiword = true;
                list.Add(item);
                item = new Token(TagType.ITEM_DISCOUNT);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
                list.Add(item);
                item = new Token(TagType.ITEM_UOM);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
                list.Add(item);
                return list;
            }
            if (isCandidate)
            {
                item = new Token(TagType.GRAND_TOTAL);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
                list.Add(item);
                item = new Token(TagType.SUBTOTAL);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
                list.Add(item);
                item = new Token(TagType.SUBTOTAL_DISCOUNT);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
                list.Add(item);
                item = new Token(TagType.TAX_1_NET);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, triggerChars, isRemoveSpasePossible);
                list.Add(item);
                item = new Token(TagType.TAX_1_VALUE);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, triggerChars, isRemoveSpasePossible);
                list.Add(item);
                item = new Token(TagType.TAX_3_NET);
                item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
                list.Add(item);
                return list;
            }
            item = new Token(TagType.INVOICE_NUMBER);
            item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
            list.Add(item);
            item = new Token(TagType.VENDOR_TIN);
            item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
            list.Add(item);
            item = new Token(TagType.CUSTOMER_TIN);
            item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
            list.Add(item);
            item = new Token(TagType.INVOICE_DATE);
            item.PossibleSynonyms = this.GetSynonyms(item.TagType, string.Empty, false);
            list.Add(item);
            return list;
        }

        /// <summary>
        /// Returns the fixed heading synonyms for a tag type, in the order they will be tried.
        /// Types with no case here, or that reach the end of the switch, get an empty list, which
        /// means FindMatch finds nothing for them and the token is skipped.
        /// </summary>
        private List<string> GetSynonyms(TagType temTagType, string triggerChars, bool isRemoveSpasePossible)
        {
            List<string> list = new List<string>();
            switch (temTagType)
            {
                case TagType.GRAND_TOTAL:
                    list.Add(d.br(-342812515));
                    list.Add(d.br(-342812429));
                    list.Add(d.br(-342812479));
                    list.Add(d.br(-342812457));
                    list.Add(d.br(-342812636));
                    list.Add(d.br(-342812616));
                    list.Add(d.br(-342812662));
                    return list;

                case TagType.SUBTOTAL:
                    list.Add(d.br(-342812650));
                    list.Add(d.br(-342812570));
                    return list;

                case TagType.TAX_1_NET:
                    list.Add(d.br(-342812559));
                    list.Add(d.br(-342812607));
                    list.Add(d.br(-342812592));
                    // Without triggerChars only the fixed TAX_1_NET entries are returned; with
                    // them, two more entries are built around triggerChars.
                    if (string.IsNullOrEmpty(triggerChars))
                    {
                        return list;
                    }
                    list.Add(d.br(-342812761) + triggerChars + d.br(-342810633));
                    list.Add(d.br(-342812749) + triggerChars + d.br(-342810633));
                    // When isRemoveSpasePossible is true the list stops before the last variant,
                    // so the total is five entries rather than six.
                    if (isRemoveSpasePossible)
                    {
                        return list;
                    }
                    list.Add(d.br(-342812749) + triggerChars + d.br(-342812737));
                    return list;

                case TagType.TAX_1_VALUE:
                    list.Add(d.br(-342812790));
                    // Mirrors TAX_1_NET: one fixed entry, then entries built around triggerChars,
                    // with the last left out when isRemoveSpasePossible is true.
                    if (string.IsNullOrEmpty(triggerChars))
                    {
                        return list;
                    }
                    list.Add(triggerChars + d.br(-342812778));
                    list.Add(d.br(-342812702) + triggerChars + d.br(-342810633));
                    list.Add(d.br(-342812695) + triggerChars + d.br(-342810633));
                    if (isRemoveSpasePossible)
                    {
                        return list;
                    }
                    list.Add(d.br(-342812695) + triggerChars + d.br(-342812737));
                    return list;

                case TagType.TAX_3_NET:
                    list.Add(d.br(-342812684));
                    list.Add(d.br(-342812725));
                    list.Add(d.br(-342812706));
                    return list;

                case TagType.SUBTOTAL_DISCOUNT:
                    list.Add(d.br(-342812884));
                    list.Add(d.br(-342812924));
                    list.Add(d.br(-342812903));
                    list.Add(d.br(-342812824));
                    list.Add(d.br(-342812812));
                    return list;

                case TagType.INVOICE_NUMBER:
                    list.Add(d.br(-342812864));
                    list.Add(d.br(-342812843));
                    list.Add(d.br(-342813014));
                    list.Add(d.br(-342813004));
                    list.Add(d.br(-342813055));
                    list.Add(d.br(-342813030));
                    list.Add(d.br(-342812949));
                    return list;

                case TagType.VENDOR_TIN:
                    // Each of these vendor synonyms gets ix appended; the last two are used as
                    // they stand.
                    list.Add(d.br(-342812930) + this.ix);
                    list.Add(d.br(-342812984) + this.ix);
                    list.Add(d.br(-342812966) + this.ix);
                    list.Add(d.br(-342813152) + this.ix);
                    list.Add(d.br(-342813138) + this.ix);
                    list.Add(d.br(-342813122) + this.ix);
                    list.Add(d.br(-342813179));
                    list.Add(d.br(-342813158));
                    return list;

                case TagType.CUSTOMER_TIN:
                    // Every customer tax id synonym gets ix appended.
                    list.Add(d.br(-342813084) + this.ix);
                    list.Add(d.br(-342813068) + this.ix);
                    list.Add(d.br(-342813119) + this.ix);
                    list.Add(d.br(-342813105) + this.ix);
                    return list;

                case TagType.INVOICE_DATE:
                    list.Add(d.br(-342811487));
                    list.Add(d.br(-342813099));
                    list.Add(d.br(-342813272));
                    list.Add(d.br(-342813256));
                    list.Add(d.br(-342813304));
                    list.Add(d.br(-342813292));
                    return list;

                case TagType.REFERENCE_INVOICE:
                    list.Add(d.br(-342813213));
                    list.Add(d.br(-342813189));
                    return list;

                case TagType.ITEM_CODE:
                    list.Add(d.br(-342813239));
                    list.Add(d.br(-342813223));
                    list.Add(d.br(-342813400));
                    list.Add(d.br(-342813387));
                    list.Add(d.br(-342813433));
                    list.Add(d.br(-342813421));
                    list.Add(d.br(-342813412));
                    list.Add(d.br(-342813335));
                    return list;

                case TagType.ITEM_AMT:
                    list.Add(d.br(-342813324));
                    list.Add(d.br(-342813375));
                    list.Add(d.br(-342813361));
                    return list;

                case TagType.ITEM_DESC:
                    list.Add(d.br(-342813349));
                    list.Add(d.br(-342813527));
                    list.Add(d.br(-342813516));
                    return list;

                case TagType.ITEM_QTY:
                    list.Add(d.br(-342813562));
                    list.Add(d.br(-342813551));
                    list.Add(d.br(-342813537));
                    return list;

                case TagType.ITEM_UOM:
                    list.Add(d.br(-342813462));
                    list.Add(d.br(-342813455));
                    return list;

                case TagType.ITEM_DISCOUNT:
                    list.Add(d.br(-342813441));
                    list.Add(d.br(-342813494));
                    return list;
                
            }
            return list;
        }

        /// <summary>
        /// Scores each candidate row by how many synonyms of all the tokens it contains,
        /// case-insensitively, and returns the highest-scoring row. Every occurrence counts once
        /// per synonym, so rows that hold several column headings win. A tie goes to the earliest
        /// candidate: scores 2, 5, 5 pick index 1.
        /// </summary>
        private WordCorDetails FindCandidate(List<WordCorDetails> RowCollist, List<Token> tokenList, out string message)
        {
            message = string.Empty;
            WordCorDetails details = null;
            List<int> list2 = new List<int>();
            try
            {
                foreach (WordCorDetails details2 in RowCollist)
                {
                    int num = 0;
                    foreach (Token token in tokenList)
                    {
                        foreach (string str in token.PossibleSynonyms)
                        {
                            if (details2.Text.ToLower().IndexOf(str.ToLower()) > -1)
                            {
                                num++;
                            }
                        }
                    }
                    list2.Add(num);
                }
                int index = -1;
                // An empty candidate list makes Max throw; the catch then sets message and the
                // method returns null.
                index = list2.IndexOf(list2.Max());
                details = RowCollist[index];
            }
            catch (Exception exception)
            {
                message = exception.Message;
                details = null;
            }
            return details;
        }

        /// <summary>
        /// Searches each string for the first case-insensitive occurrence of searchString and
        /// records its character offset as CorX and the string's index as CorY. A row therefore
        /// yields at most one coordinate, even if the text appears twice in it.
        /// </summary>
        private List<Coordinates> FindMatch(string[] conditionStringsArr, string searchString)
        {
            List<Coordinates> collection = new List<Coordinates>();
            for (int i = 0; i < conditionStringsArr.Length; i++)
            {
                int num2 = conditionStringsArr[i].ToLower().IndexOf(searchString.ToLower());
                if (num2 >= 0)
                {
                    Coordinates item = new Coordinates();
                    item.CorX = num2;
                    item.CorY = i;
                    collection.Add(item);
                }
            }
            return collection;
        }
    }
}
