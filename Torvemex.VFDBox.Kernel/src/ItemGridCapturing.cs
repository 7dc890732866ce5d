/*
 * Pulls sale item rows out of rendered text lines by splitting each line into tokens and reading
 * every field from a fixed column position. GetItems walks a range of lines and skips blank and
 * marker lines. It asks TryCheckAndAssignPattern whether the row has enough tokens for the layout,
 * or is one short with the discount column dropped. It then hands the row to TryExtractItemInfo,
 * which reads each field from the left or the right end of the row as GetIndexType decides.
 * Numeric fields are checked through TryPopulateValue, and the description is built from whatever
 * tokens remain. One layout object is shared by all rows, and its revised positions are rewritten
 * per row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torvemex.VFDBox.Kernel
{
    /// <summary>
    /// Keeps the rendered lines for its whole life; each GetItems call reads a range of them and
    /// returns newly built items, with no other state carried between calls.
    /// </summary>
    public class ItemGridCapturing
    {
        #region Private Members
        /// <summary>
        /// Set once by the constructor; GetItems indexes it directly with the row numbers it is
        /// given.
        /// </summary>
        private string[] renderedLines;
        /// <summary>
        /// Marker written over every token a field has claimed, so the later description join can
        /// drop those positions by removing the marker.
        /// </summary>
        private string SPACE = "-342813483".ds();
        /// <summary>
        /// Percent of the layout's ItemText length by which a row may fall short and still be kept;
        /// see the length check at the end of TryExtractItemInfo.
        /// </summary>
        private decimal Wide_Amt_Dev = 20;

        #endregion

        public ItemGridCapturing(string[] _RenderedLines)
        {
            renderedLines = _RenderedLines;
        }

        /// <summary>
        /// Returns the items found in rows StartY up to but not including EndY; an empty range
        /// gives an empty list. If a row number lies past the end of the lines, or anything else
        /// throws, the scan stops and the items collected so far are returned.
        /// </summary>
        public List<ITEM> GetItems(GridPattern objPattern, int StartY, int EndY)
        {
            List<ITEM> list_ItemDetails = new List<ITEM>();
            try
            {
                // The parameter is overwritten here, so the caller's pattern is never consulted
                // and layout 4 is used for every row.
                objPattern = GetItemPattern(4);

                while (StartY < EndY)
                {
                    string strRow = renderedLines[StartY];
                    // Line breaks become spaces so that TrimEnd, which trims white space when
                    // given an empty array, can strip them from the end.
                    strRow = strRow.Replace('\r', ' ');
                    strRow = strRow.Replace('\n', ' ');
                    strRow = strRow.TrimEnd(new char[] { });
                    // Rows equal to one of three fixed strings, or blank after trimming, carry no
                    // item and are skipped.
                    if (strRow == "-342811304".ds() || strRow == "-342811273".ds() ||
                        strRow == "-342811281".ds() || strRow.Trim() == string.Empty)
                    {
                        StartY++;
                        continue;
                    }

                    bool isRevised = false;
                    // Rows with too few tokens for the layout are skipped. When the row is exactly
                    // one token short and the layout has a discount column, isRevised comes back
                    // true and the pattern's revised positions are used instead.
                    if (!TryCheckAndAssignPattern(strRow, ref objPattern, out isRevised))
                    {
                        StartY++;
                        continue;
                    }
                    int strRowLength = strRow.Length;

                    bool isExceeded = false;
                    // A null result means a numeric field failed to parse or the row was too
                    // short, and the row is dropped.
                    ITEM objItem = TryExtractItemInfo(objPattern, strRow, isRevised, out isExceeded);
                    if (objItem != null)
                    {
                        list_ItemDetails.Add(objItem);
                    }
                    StartY++;
                }
            }
            catch (Exception ex) { }
            return list_ItemDetails;
        }

        /// <summary>
        /// Builds one of four fixed column layouts. Index counts tokens from the left starting at
        /// 0, and ReverseIndex counts from the right with 0 as the last token; GetIndexType later
        /// decides which of the two a field uses. Any other number returns a layout whose token
        /// list is never assigned here.
        /// </summary>
        private GridPattern GetItemPattern(int eItem)
        {
            GridPattern objItemGridPatten = new GridPattern();
            if (eItem == 1)
            {
                #region 1ST PATTERN

                objItemGridPatten.TokenList = new List<TokenProperties>();

                // Fields after the description are read from the right, so their ReverseIndex
                // values are the ones that matter; the amount at ReverseIndex 0 is the last token
                // of the row.
                TokenProperties objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_CODE;
                objPatternItemProperties.Index = 0;
                objPatternItemProperties.ReverseIndex = 10;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);
               
                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_DESC;
                objPatternItemProperties.Index = 2;
                objPatternItemProperties.ReverseIndex = 8;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);
               
                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_TOKEN1;
                objPatternItemProperties.Index = 4;
                objPatternItemProperties.ReverseIndex = 6;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);
                
                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_TOKEN2;
                objPatternItemProperties.Index = 5;
                objPatternItemProperties.ReverseIndex = 5;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_DISCOUNT;
                objPatternItemProperties.Index = 6;
                objPatternItemProperties.ReverseIndex = 4;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_PRICE;
                objPatternItemProperties.Index = 7;
                objPatternItemProperties.ReverseIndex = 3;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_QTY;
                objPatternItemProperties.Index = 9;
                objPatternItemProperties.ReverseIndex = 1;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_AMOUNT;
                objPatternItemProperties.Index = 10;
                objPatternItemProperties.ReverseIndex = 0;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);
                #endregion
            }
            else if (eItem == 2)
            {
                #region 2nd PATTERN

                objItemGridPatten.TokenList = new List<TokenProperties>();

                // Same shape as layout 4 but with no discount column, so TryCheckAndAssignPattern
                // never revises rows for this layout.
                TokenProperties objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_CODE;
                objPatternItemProperties.Index = 0;
                objPatternItemProperties.ReverseIndex = 7;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);
               
                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_DESC;
                objPatternItemProperties.Index = 1;
                objPatternItemProperties.ReverseIndex = 6;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

              
                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_PRICE;
                objPatternItemProperties.Index = 4;
                objPatternItemProperties.ReverseIndex = 3;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_QTY;
                objPatternItemProperties.Index = 5;
                objPatternItemProperties.ReverseIndex = 2;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_UOM;
                objPatternItemProperties.Index = 6;
                objPatternItemProperties.ReverseIndex = 1;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_AMOUNT;
                objPatternItemProperties.Index = 7;
                objPatternItemProperties.ReverseIndex = 0;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);
                #endregion

            }
            else if (eItem == 3)
            {
                #region 3rd PATTERN

                objItemGridPatten.TokenList = new List<TokenProperties>();

                TokenProperties objPatternItemProperties = new TokenProperties();

                // Only this layout and layout 4 set ItemText, whose length drives the minimum row
                // length check in TryExtractItemInfo.
                objItemGridPatten.ItemText = "-342813664".ds();

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_DESC;
                objPatternItemProperties.Index = 3;
                objPatternItemProperties.ReverseIndex = 5;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

              
                // Price and amount share position 7 and ReverseIndex 1. Because amount comes later
                // in the list, TryCheckIfAnyBoundToken stops price from marking that token, so
                // amount reads the same text.
                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_PRICE;
                objPatternItemProperties.Index = 7;
                objPatternItemProperties.ReverseIndex = 1;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_AMOUNT;
                objPatternItemProperties.Index = 7;
                objPatternItemProperties.ReverseIndex = 1;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);
                #endregion

            }
            else if (eItem == 4)
            {
                #region 4th pattern

                // Seven fields, with the description at Index 1 and no field at Index 2, so the
                // description may cover several words. TryCheckAndAssignPattern needs at least 7
                // tokens for this layout, and with exactly 6 it drops the discount column.
                objItemGridPatten.TokenList = new List<TokenProperties>();
                objItemGridPatten.ItemText = "-342813769".ds();

                TokenProperties objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_CODE;
                objPatternItemProperties.Index = 0;
                objPatternItemProperties.ReverseIndex = 7;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);
               
                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_DESC;
                objPatternItemProperties.Index = 1;
                objPatternItemProperties.ReverseIndex = 6;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

            
                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_PRICE;
                objPatternItemProperties.Index = 3;
                objPatternItemProperties.ReverseIndex = 4;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_QTY;
                objPatternItemProperties.Index = 4;
                objPatternItemProperties.ReverseIndex = 3;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_UOM;
                objPatternItemProperties.Index = 5;
                objPatternItemProperties.ReverseIndex = 2;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_DISCOUNT;
                objPatternItemProperties.Index = 6;
                objPatternItemProperties.ReverseIndex = 1;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                objPatternItemProperties = new TokenProperties();
                objPatternItemProperties.Token = ItemToken.ITEM_AMOUNT;
                objPatternItemProperties.Index = 7;
                objPatternItemProperties.ReverseIndex = 0;
                objItemGridPatten.TokenList.Add(objPatternItemProperties);

                #endregion
            }
            return objItemGridPatten;
        }

        /// <summary>
        /// Maps one row's tokens onto an ITEM using the layout. Fields are taken in list order, and
        /// each claimed token is overwritten with the SPACE marker, so the unclaimed tokens form
        /// the description afterwards. Returns null when amount, price, quantity or, unless
        /// revised, discount fails to parse as a number, or when the row is shorter than the layout
        /// allows. If anything throws, such as a position outside the token array, the item built
        /// so far is returned as it stands. isExceeded is always false.
        /// </summary>
        private ITEM TryExtractItemInfo(GridPattern objItemGridPattern, string strRow, bool isRevised, out bool isExceeded)
        {
            ITEM objItem = new ITEM();
            isExceeded = false;
            try
            {
                int strRowLength = strRow.Length;
                // Empty entries are removed, so a run of separators counts as one and token
                // positions depend only on the words present.
                string[] strRow_tokens = strRow.Split(
                             new string[] { "-342810714".ds(), "-342811304".ds() }, StringSplitOptions.RemoveEmptyEntries);

                int tokens_Length = strRow_tokens.Length;

                bool isCouldNotFind = false;

                // Once a numeric field fails, the next pass breaks out, so later fields are never
                // read.
                for (int i = 0; i < objItemGridPattern.TokenList.Count; i++)
                {
                    if (isCouldNotFind)
                    {
                        break;
                    }
                    int index = objItemGridPattern.TokenList[i].Index;
                    int reverseIndex = objItemGridPattern.TokenList[i].ReverseIndex;
                    // For a row one token short, the revised positions set by
                    // TryCheckAndAssignPattern replace the layout's normal ones.
                    if (isRevised)
                    {
                        index = objItemGridPattern.TokenList[i].RevisedIndex;
                        reverseIndex = objItemGridPattern.TokenList[i].RevisedReverseIndex;
                    }
                    switch (objItemGridPattern.TokenList[i].Token)
                    {
                        case ItemToken.ITEM_CODE:
                            if (GetIndexType(objItemGridPattern, objItemGridPattern.TokenList[i]) == IndexType.NORMAL)
                            {
                                objItem.code = strRow_tokens[index];
                                strRow_tokens[index] = SPACE;
                            }
                            else
                            {
                                objItem.code = strRow_tokens[tokens_Length - (reverseIndex + 1)];
                                strRow_tokens[tokens_Length - (reverseIndex + 1)] = SPACE;
                            }
                            break;
                        case ItemToken.ITEM_AMOUNT:
                            {
                                IndexType normalType = GetIndexType(objItemGridPattern, objItemGridPattern.TokenList[i]);
                                if (normalType == IndexType.NORMAL)
                                {
                                    objItem.finalamount = strRow_tokens[index];
                                    // The slot is left unmarked when a later field in the layout
                                    // shares this position, so that field can still read the same
                                    // token.
                                    if (!TryCheckIfAnyBoundToken(objItemGridPattern.TokenList[i], i, IndexType.NORMAL, objItemGridPattern))
                                    {
                                        strRow_tokens[index] = SPACE;
                                    }
                                }
                                else
                                {
                                    // Read from the right: with 8 tokens and ReverseIndex 0 the
                                    // amount is tokens[8 - 1] = tokens[7], the last one.
                                    objItem.finalamount = strRow_tokens[tokens_Length - (reverseIndex + 1)];
                                    if (!TryCheckIfAnyBoundToken(objItemGridPattern.TokenList[i], i, IndexType.REVERSE, objItemGridPattern))
                                    {
                                        strRow_tokens[tokens_Length - (reverseIndex + 1)] = SPACE;
                                    }
                                }
                                // finalamount keeps the raw token text, symbols included; the
                                // numeric check only decides whether the row is accepted.
                                if ((!TryPopulateValue(objItem.finalamount)))
                                {
                                    isCouldNotFind = true;
                                }
                            }
                            break;


                        case ItemToken.ITEM_PRICE:
                            {
                                IndexType normalType = GetIndexType(objItemGridPattern, objItemGridPattern.TokenList[i]);
                                if (normalType == IndexType.NORMAL)
                                {
                                    objItem.price = strRow_tokens[index];
                                    if (!TryCheckIfAnyBoundToken(objItemGridPattern.TokenList[i], i, IndexType.NORMAL, objItemGridPattern))
                                    {
                                        strRow_tokens[index] = SPACE;
                                    }
                                }
                                else
                                {
                                    objItem.price = strRow_tokens[tokens_Length - (reverseIndex + 1)];
                                    if (!TryCheckIfAnyBoundToken(objItemGridPattern.TokenList[i], i, IndexType.REVERSE, objItemGridPattern))
                                    {
                                        strRow_tokens[tokens_Length - (reverseIndex + 1)] = SPACE;
                                    }
                                }
                                if ((!TryPopulateValue(objItem.price)))
                                {
                                    isCouldNotFind = true;
                                }
                            }
                            break;
                        case ItemToken.ITEM_QTY:
                            if (GetIndexType(objItemGridPattern, objItemGridPattern.TokenList[i]) == IndexType.NORMAL)
                            {
                                objItem.quantity = strRow_tokens[index];
                                strRow_tokens[index] = SPACE;
                            }
                            else
                            {
                                objItem.quantity = strRow_tokens[tokens_Length - (reverseIndex + 1)];
                                strRow_tokens[tokens_Length - (reverseIndex + 1)] = SPACE;
                            }
                            if (!TryPopulateValue(objItem.quantity))
                            {
                                isCouldNotFind = true;
                            }
                            break;
                        // The unit is stored without any numeric check, so any text in that
                        // position is accepted.
                        case ItemToken.ITEM_UOM:
                            if (GetIndexType(objItemGridPattern, objItemGridPattern.TokenList[i]) == IndexType.NORMAL)
                            {
                                objItem.quantityunit = strRow_tokens[index];
                                strRow_tokens[index] = SPACE;
                            }
                            else
                            {
                                objItem.quantityunit = strRow_tokens[tokens_Length - (reverseIndex + 1)];
                                strRow_tokens[tokens_Length - (reverseIndex + 1)] = SPACE;
                            }
                            break;
                        case ItemToken.ITEM_DISCOUNT:
                            // In a revised row the discount column is taken to be missing, so it
                            // is neither read nor checked and itemdiscount stays unset. The flag
                            // is already false in the else branch, because the loop breaks as soon
                            // as it is set.
                            if (!isRevised)
                            {
                                if (GetIndexType(objItemGridPattern, objItemGridPattern.TokenList[i]) == IndexType.NORMAL)
                                {
                                    objItem.itemdiscount = strRow_tokens[index];
                                    strRow_tokens[index] = SPACE;
                                }
                                else
                                {
                                    objItem.itemdiscount = strRow_tokens[tokens_Length - (reverseIndex + 1)];
                                    strRow_tokens[tokens_Length - (reverseIndex + 1)] = SPACE;
                                }
                                if (!TryPopulateValue(objItem.itemdiscount))
                                {
                                    isCouldNotFind = true;
                                }
                            }
                            else
                            {
                                isCouldNotFind = false;
                            }
                            break;
                    }
                }

                if (!isCouldNotFind)
                {
                    // The unclaimed tokens are joined back with the separator and the SPACE
                    // markers removed only when the layout has a description field.
                    if (objItemGridPattern.TokenList.Exists(l => l.Token == ItemToken.ITEM_DESC))
                    {
                        string Tempdesc = string.Join("-342810714".ds(), strRow_tokens);
                        Tempdesc = Tempdesc.Replace(SPACE, string.Empty);
                        objItem.description = Tempdesc.Trim();
                    }

                    // The minimum row length is ItemText's length less Wide_Amt_Dev percent of it,
                    // truncated. A 50-character ItemText gives 50 - 10 = 40, and a 47-character
                    // one gives 47 - 9 = 38 because 9.4 is cut to 9. strRowLength is the length of
                    // the row after it was trimmed.
                    int lengthValidated = objItemGridPattern.ItemText.Length - (int)((decimal)objItemGridPattern.ItemText.Length * (this.Wide_Amt_Dev / 100));
                    if (strRowLength < lengthValidated)
                    {
                        objItem = null;
                    }
                }
                else
                {
                    objItem = null;
                }
            }
            catch (Exception ex)
            {
            }
            
            return objItem;
        }

        /// <summary>
        /// Tells whether any field after TokenIndex in the layout list, of a different kind, uses
        /// the same base Index (NORMAL) or ReverseIndex (REVERSE) as the current one. Only later
        /// fields count, so of two fields sharing a position the last one in the list is the one
        /// that marks it claimed. Revised positions are not considered.
        /// </summary>
        private bool TryCheckIfAnyBoundToken(TokenProperties CurrentToken, int TokenIndex, IndexType indexType, GridPattern objItemGridPattern)
        {
            bool isbound = false;
            for (int i = 0; i < objItemGridPattern.TokenList.Count; i++)
            {
                if (objItemGridPattern.TokenList[i].Token != CurrentToken.Token && i > TokenIndex)
                {
                    if (indexType == IndexType.REVERSE)
                    {
                        if (objItemGridPattern.TokenList[i].ReverseIndex == CurrentToken.ReverseIndex)
                        {
                            isbound = true;
                        }
                    }
                    else
                    {
                        if (objItemGridPattern.TokenList[i].Index == CurrentToken.Index)
                        {
                            isbound = true;
                        }
                    }
                }
            }

            return isbound;
        }

        /// <summary>
        /// Decides whether a row fits the layout by its token count. TOKENCOUNT is the number of
        /// fields, plus the first field's Index minus one when that Index is above 0: layout 4
        /// needs 7 tokens and layout 3 needs 3 + 2 = 5. A row with at least that many is accepted
        /// as is. A row exactly one short is accepted only when the layout has a discount field,
        /// and isRevised is then set.
        /// </summary>
        private bool TryCheckAndAssignPattern(string strRow, ref GridPattern objItemGridPattern, out bool isRevised)
        {
            bool isTrue = false;
            isRevised = false;
            #region 2nd Row-Methodology
            if (objItemGridPattern != null && objItemGridPattern.TokenList != null && objItemGridPattern.TokenList.Count > 0)
            {
                string[] strRow_tokens = strRow.Split(
                        new string[] { "-342810714".ds(), "-342811304".ds() }, StringSplitOptions.RemoveEmptyEntries);
                if (strRow_tokens != null)
                {
                    int TOKENCOUNT = objItemGridPattern.TokenList.Count;
                    if (objItemGridPattern.TokenList[0].Index > 0)
                    {
                        TOKENCOUNT = objItemGridPattern.TokenList.Count + (objItemGridPattern.TokenList[0].Index - 1);
                    }

                    if (strRow_tokens.Length >= TOKENCOUNT)
                    {
                        isTrue = true;
                    }
                    else if (objItemGridPattern.TokenList.Exists(l => l.Token == ItemToken.ITEM_DISCOUNT)
                             && strRow_tokens.Length == (TOKENCOUNT) - 1)
                    {
                        TokenProperties objItemToken = objItemGridPattern.TokenList.Find(l => l.Token == ItemToken.ITEM_DISCOUNT);
                        if (objItemToken != null)
                        {
                            int index = objItemToken.Index, reverseIndex = objItemToken.ReverseIndex;
                            // Fields right of the discount shift one place left by Index and keep
                            // their ReverseIndex. Fields at or left of it keep their Index and
                            // move one closer to the end by ReverseIndex. In layout 4 with 6
                            // tokens, amount gets RevisedIndex 6, while the unit gets
                            // RevisedReverseIndex 1 and is read from tokens[6 - 2] = tokens[4].
                            // These values stay on the shared layout objects but are read only
                            // when isRevised is true.
                            for (int i = 0; i < objItemGridPattern.TokenList.Count; i++)
                            {
                                if (objItemGridPattern.TokenList[i].Token != ItemToken.ITEM_DISCOUNT)
                                {
                                    if (objItemGridPattern.TokenList[i].Index > index)
                                    {
                                        objItemGridPattern.TokenList[i].RevisedIndex = objItemGridPattern.TokenList[i].Index - 1;
                                        objItemGridPattern.TokenList[i].RevisedReverseIndex = objItemGridPattern.TokenList[i].ReverseIndex;
                                    }
                                    else
                                    {
                                        objItemGridPattern.TokenList[i].RevisedReverseIndex = objItemGridPattern.TokenList[i].ReverseIndex - 1;
                                        objItemGridPattern.TokenList[i].RevisedIndex = objItemGridPattern.TokenList[i].Index;
                                    }
                                    isRevised = true;
                                    isTrue = true;
                                }
                            }
                        }
                    }
                }
            }

            #endregion
            return isTrue;
        }

        /// <summary>
        /// Fields whose Index lies past the description's are read from the right end of the row,
        /// so a description of any length does not shift them. Fields at or before it, and all
        /// fields when the layout has no description, are read from the left. The base Index is
        /// compared even for revised rows.
        /// </summary>
        private IndexType GetIndexType(GridPattern objItemGridPattern, TokenProperties objTokenProperties)
        {
            IndexType objType = IndexType.NORMAL;
            if (objItemGridPattern.TokenList.Exists(l => l.Token == ItemToken.ITEM_DESC))
            {
                TokenProperties objItemToken = objItemGridPattern.TokenList.Find(l => l.Token == ItemToken.ITEM_DESC);
                if (objTokenProperties.Index > objItemToken.Index)
                {
                    objType = IndexType.REVERSE;
                }
            }

            return objType;
        }


        /// <summary>
        /// True when the token, once GetOnlyDigit has reduced it to digits, signs and separators,
        /// parses as a decimal. A token with no digits, such as a unit word, reduces to empty and
        /// fails.
        /// </summary>
        private bool TryPopulateValue(string tokenValue)
        {
            bool IsTokenIsNoSpace = false;
            try
            {
                decimal DecOutValue;

                if (!TryPopulateValue(tokenValue, out DecOutValue, 2))
                {
                    return IsTokenIsNoSpace;
                }
                return true;
            }
            catch (Exception ex) { }
            return IsTokenIsNoSpace;
        }


        //To convert to decimal value
        private bool TryPopulateValue(string tokenValue, out decimal popValue,int index)
        {
            // Only an index of 2 strips symbols first; any other value parses the token as given.
            // decimal.TryParse uses the current culture, so the meaning of ',' and '.' depends on
            // it, and popValue is 0 on failure.
            bool isTrue = false;
            string sym;
            popValue = default(decimal);
            if (!string.IsNullOrEmpty(tokenValue))
                
            {
                  if (index == 2)
                        tokenValue = GetOnlyDigit(tokenValue, out sym);

               
                    
                if (decimal.TryParse(tokenValue, out popValue))
                {
                    isTrue = true;
                }
               
            }
            return isTrue;
        }

        /// <summary>
        /// First removes every occurrence of the separator string. Then it keeps digits, ',', '.',
        /// '-' and '+' in their original order and sends every other character to outSymbol. For
        /// example "ab12.50" gives "12.50" with symbol "ab". Null or empty input returns empty.
        /// </summary>
        private string GetOnlyDigit(string StrValue, out string outSymbol)
        {
            outSymbol = string.Empty;
            string outvalue = string.Empty;
            if (!string.IsNullOrEmpty(StrValue))
            {
                StrValue = StrValue.Replace("-342810714".ds(), string.Empty);
                for (int i = 0; i < StrValue.Length; i++)
                {
                    char Charobj = StrValue[i];
                    if (Char.IsDigit(Charobj) || Charobj == ',' || Charobj == '.' || Charobj == '-' || Charobj == '+')
                    {
                        outvalue = outvalue + Charobj.ToString();
                    }
                    else
                    {
                        outSymbol += Charobj.ToString();
                    }
                }
            }
            return outvalue;
        }

    

    }
}
