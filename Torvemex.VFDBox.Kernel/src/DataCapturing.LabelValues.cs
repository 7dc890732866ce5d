/*
 * Reads one configured field out of PDF invoice text by finding its label and then taking the text
 * beside it, below it, or at a fixed position from it. Each capture method takes an
 * InvoiceTagTableEntry whose Text is the label, whose Token_Value decides how many separated parts
 * make up the value, and whose first RectItemList entry holds the label and value geometry. Each
 * method reports through out parameters whether the label was found, whether capture succeeded,
 * and the value. The same-line methods work on the class's rendered text, split into columns or
 * lines and indexed by ValueRect.ColumnNo. The below-token method scans Docotic.Pdf word rows page
 * by page, and the positional helpers compare coordinates with a one-unit tolerance. Messages go
 * into the caller's warningErrorList, and the same-line and special-position methods reverse any
 * value that holds Arabic glyphs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using BitMiracle.Docotic.Pdf;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Common;


namespace Torvemex.VFDBox.Kernel
{
    public partial class DataCapturing
    {
        #region Private Methods

        /// <summary>
        /// Walks the pages in order, scanning rows of words from the first word's row until one row
        /// passes ValidateNegativeTokenInEachLine for this entry. It then reads the value row
        /// across the horizontal span from GetTargetTextBound, shifted down by the template's
        /// label-to-value gap when isInnerContentOnly is set. Returns true only when that value row
        /// yields non-empty text. The first page where the label matches ends the search whether or
        /// not a value was read. Exceptions are caught and become a warning, so callers get false
        /// rather than an exception.
        /// </summary>
        private bool CaptureTokenValueBelowToken(InvoiceTagTableEntry searchConfigEntry, PdfDocument pdfDoc, out string value, out bool isTokenFound,
            out bool captureSuccess, ref List<string> warningErrorList, bool isInnerContentOnly)
        {
            bool result = false;
            value = string.Empty;
            // All outputs start as failure, so every early exit or caught exception leaves an
            // empty value with both flags false.
            isTokenFound = captureSuccess = false;

            #region Iterate Pages and check

            try
            {
                // A null document or one with no pages adds a single message and returns false
                // without scanning.
                if (pdfDoc != null && pdfDoc.PageCount > 0)
                {
                    for (int pageIndex = 0; pageIndex < pdfDoc.Pages.Count; pageIndex++)
                    {
                        PdfPage pdfPage = pdfDoc.Pages[pageIndex];
                        #region Iterate Page

                        // Words are fetched once per page and passed to both
                        // GetOldPositionAsPerRequirement and GetTargetTextBound, so both work from
                        // the same word list.
                        PdfCollection<PdfTextData> wordList = pdfPage.GetWords();
                        if (wordList != null && wordList.Count > 0)
                        {
                            // The scan starts at the top edge of the first word returned, rounded
                            // to two decimals. That word's height is the row height until
                            // GetOldPositionAsPerRequirement hands back another.
                            decimal searchY = decimal.Round((decimal)wordList[0].Bounds.Y, 2);
                            decimal searchHeight = (decimal)wordList[0].Bounds.Height;

                            // pageEndReached is never set to false, so the loop ends only through
                            // a break: a matching row, or GetOldPositionAsPerRequirement returning
                            // false.
                            bool pageEndReached = true;
                            decimal tokenfoundPositionY = searchY;
                            // Created once per page and passed by ref on every row, so whatever
                            // ValidateNegativeTokenInEachLine adds to it carries across all rows
                            // scanned on the same page.
                            List<InvoiceTagTableEntry> noMacthList = new List<InvoiceTagTableEntry>();
                            
                            while (pageEndReached)
                            {
                                // Reads a strip the full page width wide at the current row's Y
                                // and height, starting from X 0.
                                string sourceText = GetTheText(pdfPage, 0, searchY, (decimal)pdfPage.Width, searchHeight);
                                if (!String.IsNullOrEmpty(sourceText))
                                {
                                    sourceText = Global.SanitizeString(sourceText);

                                    // A one-entry list is built because
                                    // ValidateNegativeTokenInEachLine takes a list, so only this
                                    // entry is tested against each row.
                                    List<InvoiceTagTableEntry> tagList = new List<InvoiceTagTableEntry>();
                                    tagList.Add(searchConfigEntry);

                                    if (CheckIsFooter(sourceText, tagList, ref warningErrorList, ref noMacthList))
                                    {
                                        isTokenFound = true;
                                        // The matching row's Y is kept apart from searchY so that
                                        // the value row can later be offset from it.
                                        tokenfoundPositionY = searchY;
                                        break;
                                    }
                                    else
                                    {
                                        decimal oldSearhY, oldSearchHeight;
                                        // A row that does not match moves on the same way as an
                                        // empty row. The Y and height handed back replace the
                                        // current ones, and a false return means no further row is
                                        // available, which ends this page's scan.
                                        if (GetTextYpos(wordList, searchY, searchHeight, out oldSearhY, out oldSearchHeight, ref warningErrorList))
                                        {
                                            searchY = oldSearhY;
                                            searchHeight = oldSearchHeight;
                                        }
                                        else
                                            break;
                                    }
                                }
                                else
                                {
                                    decimal oldSearhY, oldSearchHeight;
                                    if (GetTextYpos(wordList, searchY, searchHeight, out oldSearhY, out oldSearchHeight, ref warningErrorList))
                                    {
                                        searchY = oldSearhY;
                                        searchHeight = oldSearchHeight;
                                    }
                                    else
                                        break;

                                }
                            }
                            if (isTokenFound)
                            {
                                // The offset stays 0 unless isInnerContentOnly is set, so by
                                // default the value is read on the same row where the label
                                // matched.
                                decimal oldPositionDifference = 0;
                                if (isInnerContentOnly)
                                {
                                    // Moves from the label row to the value row by the template's
                                    // vertical gap, which is the value rect Y minus the label rect
                                    // Y. For example, a template label at Y 100 with its value at
                                    // Y 118 gives 18, so a label found at Y 250 reads the row at
                                    // 268.
                                    oldPositionDifference = ((decimal)searchConfigEntry.RectItemList[0].ValueRect.StartGraphicRect.CoorY - (decimal)searchConfigEntry.RectItemList[0].GraphicRect.CoorY);
                                    tokenfoundPositionY = tokenfoundPositionY + oldPositionDifference;
                                }
                                
                                // The value's left edge and width come from GetTargetTextBound. A
                                // null result or zero width leaves result false but still ends the
                                // page loop below.
                                TargetX targetX = GetTargetXByTagTableEntry(searchConfigEntry, wordList);
                                if (targetX != null && targetX.Width > 0)
                                {
                                    // The value row is read with the height of the matched label
                                    // row, not a height taken from the template.
                                    string text = GetTheText(pdfPage, (decimal)targetX.StartX, tokenfoundPositionY, (decimal)targetX.Width, searchHeight);
                                    if (!string.IsNullOrEmpty(text))
                                    {
                                        captureSuccess = true;
                                        result = true;
                                        value = text.Trim();
                                    }
                                }
                                // Leaves the page loop after the first page where the label
                                // matched, even when no value text was read, so later pages are
                                // never searched.
                                break;
                            }
                            else
                            {
                                // Every page without the label adds its own message. A document
                                // whose label sits on page three therefore returns with two such
                                // messages even on success.
                                warningErrorList.Add("Unable to find the detected text [ " + searchConfigEntry.Text + " ] below the token");
                            }
                        }
                        else
                        {
                            warningErrorList.Add("Data capturing - Not able to find words in page " + pageIndex);
                        }
                        #endregion
                    }
                }
                else
                {
                    warningErrorList.Add("Data capturing - Not able to find pages in document");
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is kept. Whatever was captured before the exception
                // stays in the out parameters, but result is still false.
                warningErrorList.Add("Data capturing - Error = " + ex.Message);
            }
            #endregion
            return result;
        }

        /// <summary>
        /// Finds the label in the rendered text and reads what follows it, splitting that text into
        /// columns and choosing the one at ValueRect.ColumnNo. When Text equals Token_Value, the
        /// first column after the match is cleaned by StripeUnwantedBeginningAttribs. Otherwise the
        /// label is cut off and the column is chosen, with extra columns joined for split dates and
        /// for signs detached from their numbers. Types approved by CapturedTextAsPerTokenType
        /// succeed with an empty value when the label or any columns are missing.
        /// </summary>
        private bool CaptureValueAtSameLine_V1(InvoiceTagTableEntry searchConfigEntry, out string value, out bool isTokenFound, out bool captureSuccess, string detectedKey, string detectedKeyRenderText)
        {
            isTokenFound = captureSuccess = false;
            value = string.Empty;

            int positionFound = 0;
            bool result = false;

            // Text equal to Token_Value means the label and value are the same configured string.
            // This flag is passed to IsTokenFound and also switches off the label-length cut and
            // the column-based rules below.
            bool ignoreCaseSensitive = false;
            if (searchConfigEntry.Text == searchConfigEntry.Token_Value)
            {
                ignoreCaseSensitive = true;
            }
            string tokenStripedText = string.Empty;
            // tokenStripedText is filled by IsTokenFound and is only used on the path where Text
            // equals Token_Value.
            if (this.IsTokenFound(searchConfigEntry.Text, ignoreCaseSensitive, out positionFound, out tokenStripedText))
            {
                // AfterTextValue entries return as soon as the label exists, with isTokenFound
                // true but captureSuccess false and an empty value.
                if (searchConfigEntry.Type == ModelTagType.AfterTextValue)
                {
                    isTokenFound = true;
                    return true;
                }
                isTokenFound = true;
                // Takes everything from the match position to the end of the rendered text. After
                // TrimStart, the label is expected to begin that remainder, so removing
                // Text.Length characters leaves the text that follows it.
                string renderedTextFromPosition = RenderedText.Substring(positionFound);
                renderedTextFromPosition = renderedTextFromPosition.TrimStart();
                if (!ignoreCaseSensitive)
                {
                    renderedTextFromPosition = renderedTextFromPosition.Substring(searchConfigEntry.Text.Length);
                }

                int positional = renderedTextFromPosition.IndexOf(Global.LineFeedChar);
                string targetText = string.Empty;
                
                // Only BetweenTextValue with a distinct label stops at the first line feed,
                // keeping the value on the label's own line. All other types keep the rest of the
                // text.
                if (searchConfigEntry.Type == ModelTagType.BetweenTextValue && !ignoreCaseSensitive)
                {
                    if (positional >= 0)
                    {
                        targetText = renderedTextFromPosition.Substring(0, positional);
                    }
                    else
                    {
                        targetText = renderedTextFromPosition;
                    }
                }
                else
                {
                    targetText = renderedTextFromPosition;
                }
                // Both line-break characters become the marker #%#, so a CR LF pair yields two
                // markers in a row. RemoveEmptyEntries in the split drops the empty piece between
                // them.
                targetText = targetText.Replace(Global.CarriageReturnChar, "#%#");
                targetText = targetText.Replace(Global.LineFeedChar, "#%#");
                string splitToken = Global.DuplicateStringToken;
                // For these bounded and filtered types, each line becomes one column. Every other
                // type splits on Global.DuplicateStringToken, and any #%# markers then stay inside
                // the columns.
                if (searchConfigEntry.Type == ModelTagType.BetweenTextWithinBounds ||
                    searchConfigEntry.Type == ModelTagType.BetweenTextIncludeScript ||
                    searchConfigEntry.Type == ModelTagType.BetweenTextIncludeAlphaNumericOnly ||
                    searchConfigEntry.Type == ModelTagType.BetweenTextIncludeIntegerOnly ||
                    searchConfigEntry.Type == ModelTagType.BetweenTextIncludeDecimalOnly ||
                    searchConfigEntry.Type == ModelTagType.BetweenTextIncludeAlphabeticOnly ||
                    searchConfigEntry.Type == ModelTagType.BetweenTextIncludeEmailAddress)
                {
                    splitToken = "#%#";
                }

                string[] stripedValue = targetText.Split(new string[] { splitToken }, StringSplitOptions.RemoveEmptyEntries);
                if (stripedValue != null && stripedValue.Length > 0)
                {
                    // ColumnNo is compared against the column count. When there are too few
                    // columns, nothing is set and the method returns false with isTokenFound true.
                    if (((searchConfigEntry.RectItemList != null) && (searchConfigEntry.RectItemList[0].ValueRect != null)) && stripedValue.Length > searchConfigEntry.RectItemList[0].ValueRect.ColumnNo)
                    {
                        if (ignoreCaseSensitive)
                        {
                            // Both branches end with the first column passed through
                            // StripeUnwantedBeginningAttribs. The substring taken after
                            // tokenStripedText is replaced by that result before returning.
                            if (!string.IsNullOrEmpty(tokenStripedText))
                            {
                                string tokenStripedLine = stripedValue[0].Trim();

                                int tokenPos = tokenStripedLine.IndexOf(tokenStripedText);
                                value = tokenStripedLine.Substring(tokenPos + tokenStripedText.Length);
                                captureSuccess = true;

                                string tokenStripedLine_V1 = stripedValue[0].Trim();
                                string carVal = GetBackNumericTag(tokenStripedLine_V1);
                                value = carVal;
                                captureSuccess = true;
                                result = true;
                            }
                            else
                            {
                                string tokenStripedLine = stripedValue[0].Trim();
                                string carVal = GetBackNumericTag(tokenStripedLine);
                                value = carVal;
                                captureSuccess = true;
                                result = true;
                            }
                        }
                        else
                        {
                            // colNo is a zero-based index into the columns after the label, so 0
                            // is the first piece of text following it.
                            int colNo = searchConfigEntry.RectItemList[0].ValueRect.ColumnNo;

                            // When the chosen column starts with the one-character string in iq,
                            // that first character is dropped. Only the first character is tested
                            // and removed.
                            if (!string.IsNullOrEmpty(iq) && !string.IsNullOrEmpty(stripedValue[colNo]))
                            {
                                if (stripedValue[colNo][0].ToString() == iq)
                                {
                                    stripedValue[colNo] = stripedValue[colNo].Substring(1);
                                }
                            }

                            if (searchConfigEntry.Type == ModelTagType.BetweenTextValidDate || searchConfigEntry.Type == ModelTagType.BetweenTextValidDateTime)
                            {
                                // Plain dates match their layout against detectedKey and
                                // date-times against detectedKeyRenderText. The chosen string is
                                // both the parse pattern and the output layout.
                                string validDateToken = detectedKey;
                                if (searchConfigEntry.Type == ModelTagType.BetweenTextValidDateTime)
                                    validDateToken = detectedKeyRenderText;

                                // A separator inside the date pattern means the date was split
                                // into several columns on the page and has to be reassembled.
                                if (validDateToken.Contains(Global.DuplicateStringToken))
                                {
                                    // Empty parts are dropped and the rest rejoined, so doubled
                                    // separators in the pattern collapse to one before parsing.
                                    string[] dateTokenParts = validDateToken.Split(new string[] { Global.DuplicateStringToken }, StringSplitOptions.RemoveEmptyEntries);
                                    string dateFormat = string.Join(Global.DuplicateStringToken, dateTokenParts);
                                    // With a three-part pattern and colNo 2, columns 2, 3 and 4
                                    // are joined, each followed by the separator. If the row has
                                    // fewer columns, dateText stays empty and the parse is
                                    // attempted on an empty string.
                                    int lastColumn = colNo + dateTokenParts.Length;
                                    string dateText = string.Empty;
                                    DateTime parsedDate;
                                    if (stripedValue.Length >= lastColumn)
                                    {
                                        for (int columnIndex = colNo; columnIndex < lastColumn; columnIndex++)
                                        {
                                            dateText += stripedValue[columnIndex];
                                            dateText += Global.DuplicateStringToken;
                                        }
                                    }
                                    dateText = dateText.Trim();
                                    Validation validation = new Validation(true, string.Empty);
                                    // On a successful parse, the date is written back in the
                                    // pattern's own layout with the invariant culture, so digits
                                    // and month names do not follow the machine's locale. A failed
                                    // parse leaves value empty and result false.
                                    if (validation.ParseDateAccordingToFormatTmp(dateText, dateFormat, out parsedDate))
                                    {
                                        captureSuccess = true;
                                        result = true;
                                        value = parsedDate.ToString(validDateToken, CultureInfo.InvariantCulture);
                                    }
                                }
                                else if (stripedValue.Length >= colNo + 1)
                                {
                                    // A single-part date pattern takes the chosen column as it
                                    // stands, without parsing it.
                                    value = stripedValue[colNo];
                                    captureSuccess = true;
                                    result = true;
                                }
                            }
                            else
                            {
                                // Token_Value is split with the same separator as the page text.
                                // Its part count tells how many columns the value is expected to
                                // span.
                                string[] originalToken = searchConfigEntry.Token_Value.Split(new string[] { splitToken }, StringSplitOptions.RemoveEmptyEntries);
                                int origTokSpLen = originalToken.Length;

                                if (origTokSpLen > 1)
                                {
                                    bool origTokenNegativeSign = false;
                                    bool capturedTokenNegativeSign = false;

                                    // A first part equal to either negative token means the
                                    // configured value begins with a sign standing apart from the
                                    // number.
                                    if (originalToken[0] == Global.NegativeToken1 || originalToken[0] == Global.NegativeToken2)
                                    {
                                        origTokenNegativeSign = true;
                                    }
                                    // The capture counts as signed only when the chosen column is
                                    // exactly a negative token, not when the sign is attached to
                                    // the digits.
                                    if (stripedValue[colNo] == Global.NegativeToken1 || stripedValue[colNo] == Global.NegativeToken2)
                                    {
                                        capturedTokenNegativeSign = true;
                                    }
                                    // With three configured parts, a configured sign plus a signed
                                    // capture takes up to three columns, and every other
                                    // three-part case takes two. Each case falls back to fewer
                                    // columns on a short row. For example, configured parts sign,
                                    // currency and amount with columns sign, currency and amount
                                    // at colNo give all three joined by the separator.
                                    if (origTokSpLen == 3)
                                    {
                                        if (origTokenNegativeSign)
                                        {
                                            if (!capturedTokenNegativeSign)
                                            {
                                                // Length - 1 >= colNo + 1 checks that index colNo +
                                                // 1 exists. The later checks test the same way for
                                                // colNo + 2 and colNo.
                                                if (stripedValue.Length - 1 >= colNo + 1)
                                                {
                                                    value = stripedValue[colNo] + Global.DuplicateStringToken + stripedValue[colNo + 1];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                                else if (stripedValue.Length >= colNo + 1)
                                                {
                                                    value = stripedValue[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                            }
                                            else
                                            {
                                                if (stripedValue.Length - 1 >= colNo + 2)
                                                {
                                                    value = stripedValue[colNo] + Global.DuplicateStringToken + stripedValue[colNo + 1] + Global.DuplicateStringToken + stripedValue[colNo + 2];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                                else if (stripedValue.Length - 1 >= colNo + 1)
                                                {
                                                    value = stripedValue[colNo] + Global.DuplicateStringToken + stripedValue[colNo + 1];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                                else if (stripedValue.Length >= colNo + 1)
                                                {
                                                    value = stripedValue[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (stripedValue.Length - 1 >= colNo + 1)
                                            {
                                                value = stripedValue[colNo] + Global.DuplicateStringToken + stripedValue[colNo + 1];
                                                captureSuccess = true;
                                                result = true;
                                            }
                                            else if (stripedValue.Length >= colNo + 1)
                                            {
                                                value = stripedValue[colNo];
                                                captureSuccess = true;
                                                result = true;
                                            }
                                        }
                                    }
                                    else if (origTokSpLen == 2)
                                    {
                                        // With two configured parts, a configured sign and an
                                        // unsigned capture take only the column after colNo,
                                        // skipping colNo itself. For example, config sign and
                                        // amount with captured columns USD and 12.50 at colNo
                                        // returns 12.50. All other two-part cases join two
                                        // columns.
                                        if (origTokenNegativeSign)
                                        {
                                            if (!capturedTokenNegativeSign)
                                            {
                                                if (stripedValue.Length - 1 >= colNo + 1)
                                                {
                                                    value = stripedValue[colNo + 1];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                                else if (stripedValue.Length >= colNo + 1)
                                                {
                                                    value = stripedValue[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                            }
                                            else
                                            {
                                                if (stripedValue.Length - 1 >= colNo + 1)
                                                {
                                                    value = stripedValue[colNo] + Global.DuplicateStringToken + stripedValue[colNo + 1];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                                else if (stripedValue.Length >= colNo + 1)
                                                {
                                                    value = stripedValue[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (stripedValue.Length - 1 >= colNo + 1)
                                            {
                                                value = stripedValue[colNo] + Global.DuplicateStringToken + stripedValue[colNo + 1];
                                                captureSuccess = true;
                                                result = true;
                                            }
                                            else if (stripedValue.Length >= colNo + 1)
                                            {
                                                value = stripedValue[colNo];
                                                captureSuccess = true;
                                                result = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A single-part value that lands on a lone sign column is
                                    // joined with the following column so the number keeps its
                                    // sign. If the row ends there, the sign alone is returned.
                                    if (stripedValue.Length >= colNo + 1)
                                    {
                                        value = stripedValue[colNo];
                                        if (value == Global.NegativeToken1 || value == Global.NegativeToken2)
                                        {
                                            if (stripedValue.Length - 1 >= colNo + 1)
                                            {
                                                value = value + Global.DuplicateStringToken + stripedValue[colNo + 1];
                                            }
                                        }
                                        captureSuccess = true;
                                        result = true;
                                    }
                                    else
                                    {
                                        captureSuccess = false;
                                        result = false;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Splitting left no columns at all. Types approved by
                    // CapturedTextAsPerTokenType count as a successful empty capture, and all
                    // others return false with isTokenFound true.
                    if (this.IsAdornmentTag(searchConfigEntry.Type))
                    {
                        captureSuccess = true;
                        value = string.Empty;
                        return true;
                    }
                }
            }
            else
            {
                // Label not found: types approved by CapturedTextAsPerTokenType still report
                // success with an empty value, so optional fields do not fail the capture.
                if (IsAdornmentTag(searchConfigEntry.Type))
                {
                    captureSuccess = true;
                    value = string.Empty;
                    return true;
                }
            }

            // Values containing Arabic glyphs are reversed character by character before trimming.
            // Any digits or Latin text in the same value are reversed along with them.
            if (!string.IsNullOrEmpty(value))
            {
                if (Global.HasArabicGlyphs(value))
                {
                    string outputStr = new string(value.ToArray().Reverse().ToArray());
                    value = outputStr;
                }

                value = value.Trim();
            }
            return result;
        }

        /// <summary>
        /// Ignores the label text and chooses, among items of iz at or below the label's Y, one
        /// whose right edge lines up within one unit with the right edge of the label's configured
        /// rectangle. isTokenFound is true on every return, even when iz is empty. When several
        /// items line up, the last one in iz order wins because the loop does not stop at a match.
        /// </summary>
        private bool CaptureValueUsingSpecialPosition(InvoiceTagTableEntry searchConfigEntry, out string value, out bool isTokenFound, out bool captureSuccess, int zoneNo, string detectedKeyRender)
        {
            bool result = false;
            isTokenFound = true;
            value = string.Empty;
            captureSuccess = false;

            if (this.iz == null || this.iz.Count == 0)
            {
                return result;
            }

            // Coordinates are cut to int before adding. A label at X 100.7 with width 50.6
            // therefore gives a right edge of 150, not 151.3.
            int startY = (int)searchConfigEntry.RectItemList[0].GraphicRect.CoorY;
            int posX = (int)searchConfigEntry.RectItemList[0].GraphicRect.CoorX + (int)searchConfigEntry.RectItemList[0].GraphicRect.Width;

            // Only items whose Y is at least the label's Y are considered, so anything above the
            // label's row is excluded.
            List<TwcRect> texElements = this.iz.Where(x => x.GraphicRect.CoorY >= startY).ToList();
            if (texElements != null && texElements.Count > 0)
            {
                foreach (TwcRect item in texElements)
                {
                    // Each item's right edge is cut to int the same way as the label's, so both
                    // sides of the comparison are whole numbers.
                    int itemPosX = (int)item.GraphicRect.CoorX + (int)item.GraphicRect.Width;

                    string capVal = String.Empty;
                    // capVal comes back empty from GetPositional_SP_Values, and only the boolean
                    // decides the match.
                    if (GetPositional_SP_Values(itemPosX, posX, out capVal))
                    {
                        value = item.Text;
                        result = true;
                    }
                }
            }
            else // Return blank value
            {
                // With nothing at or below the label, SpecialPositionValue succeeds with an empty
                // value, and every other type returns false.
                if (searchConfigEntry.Type == ModelTagType.SpecialPositionValue)
                {
                    result = true;
                    value = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(value))
            {
                if (Global.HasArabicGlyphs(value))
                {
                    string outputStr = new string(value.ToArray().Reverse().ToArray());
                    value = outputStr;
                }
            }

            return result;
        }

        /// <summary>
        /// Tests pdfItemY against a window that is first widened by one unit on each side: posX
        /// drops by one unless it is not positive, and itemy rises by one. Above the lowered posX,
        /// the test passes when pdfItemY is at or below the raised itemy. Below it, the test passes
        /// when itemx reaches the lowered posX. For example, posX 100, itemy 110 and pdfItemY 105
        /// become 99 and 111 and pass, while pdfItemY 115 fails. value is always empty.
        /// </summary>
        private static bool GetPositionalValues(decimal posX, decimal itemy, decimal pdfItemY, decimal itemx, out string value)
        {
            value = string.Empty;
            // An exact match passes before any widening.
            if (pdfItemY == posX)
            {
                return true;
            }
            else
            {
                // A posX of zero or below is not lowered, so only the upper side widens in that
                // case.
                if (posX > 0)
                {
                    posX -= 1;
                }
                itemy += 1;

                if (pdfItemY == posX)
                {
                    return true;
                }

                if (pdfItemY > posX)
                {
                    if (pdfItemY <= itemy)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (pdfItemY < posX)
                {
                    // Below the lowered bound, the decision moves from Y to itemx: it passes when
                    // itemx is at or beyond the lowered posX.
                    if (itemx >= posX)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    value = string.Empty;
                    return false;
                }
            }
        }
        /// <summary>
        /// Matches when itemX is within one unit of posX. With posX 150, edges 149, 150 and 151
        /// match and 152 does not. Because decimal equality is exact, 150.5 does not match 150.
        /// </summary>
        private static bool GetPositional_SP_Values(decimal itemX, decimal posX, out string value)
        {
            if (posX == itemX)
            {
                value = string.Empty;
                return true;
            }
            else
            {
                if (itemX == posX + decimal.One || itemX == posX - decimal.One)
                {
                    value = string.Empty;
                    return true;
                }
                else
                {
                    value = string.Empty;
                    return false;
                }
            }
        }


        /// <summary>
        /// Reads leftward from the label: it keeps the rendered text before the match instead of
        /// after it and reverses the separated parts, so column 0 is the part nearest the label.
        /// Multi-part values are then rebuilt in left-to-right order by taking the higher index
        /// first. Label-found handling, the iq check, date assembly and sign rules follow the same
        /// outline as CaptureValueAtSameLine_V1 but with reversed indexes.
        /// </summary>
        private bool CaptureValueAtSameLine(InvoiceTagTableEntry searchConfigEntry, out string value, out bool isTokenFound, out bool captureSuccess, string detectedKey)
        {
            bool result = false;
            value = string.Empty;
            isTokenFound = captureSuccess = false;
            int positionFound = 0;
            bool ignoreCaseSensitive = false;
            if (searchConfigEntry.Text == searchConfigEntry.Token_Value)
            {
                ignoreCaseSensitive = true;
            }

            string tokenStripedText = string.Empty;
            if (this.IsTokenFound(searchConfigEntry.Text, ignoreCaseSensitive, out positionFound, out tokenStripedText))
            {
                isTokenFound = true;
                // Keeps the rendered text from its start up to and including the character at
                // positionFound.
                string renderedTextFromPosition = RenderedText.Substring(0, positionFound + 1);
                renderedTextFromPosition = renderedTextFromPosition.TrimStart();
                if (!ignoreCaseSensitive)
                {
                    // Removes the first Text.Length characters of that prefix after trimming its
                    // leading whitespace.
                    renderedTextFromPosition = renderedTextFromPosition.Substring(searchConfigEntry.Text.Length);
                }

                string targetText = renderedTextFromPosition;
                targetText = targetText.Replace(Global.CarriageReturnChar, "#%#");
                targetText = targetText.Replace(Global.LineFeedChar, "#%#");
                // Only Global.DuplicateStringToken separates columns here. The #%# markers are not
                // split on separately, unlike the bounded types in CaptureValueAtSameLine_V1.
                string[] onlyLevelLang = targetText.Split(new string[] { Global.DuplicateStringToken }, StringSplitOptions.RemoveEmptyEntries);
                if (onlyLevelLang != null)
                {
                    // Reversal makes index 0 the last part before the match, index 1 the one
                    // before that, and so on. For example, parts A, B, C before the label become
                    // C, B, A.
                    Array.Reverse(onlyLevelLang);

                    // The same column-count guard as CaptureValueAtSameLine_V1. When there are too
                    // few parts, the method returns false with isTokenFound true.
                    if (((searchConfigEntry.RectItemList != null) && (searchConfigEntry.RectItemList[0].ValueRect != null)) && onlyLevelLang.Length > searchConfigEntry.RectItemList[0].ValueRect.ColumnNo)
                    {
                        #region Core Region

                        if (ignoreCaseSensitive)
                        {
                            #region Ignore Case Sensitive
                            if (!string.IsNullOrEmpty(tokenStripedText))
                            {
                                string tokenStripedLine = onlyLevelLang[0].Trim();

                                int tokenPos = tokenStripedLine.IndexOf(tokenStripedText);
                                value = tokenStripedLine.Substring(tokenPos + tokenStripedText.Length);
                                captureSuccess = true;

                                string tokenStripedLine_V1 = onlyLevelLang[0].Trim();
                                string carVal = GetBackNumericTag(tokenStripedLine_V1);
                                value = carVal;
                                captureSuccess = true;
                                result = true;
                            }
                            else
                            {
                                string tokenStripedLine = onlyLevelLang[0].Trim();
                                string carVal = GetBackNumericTag(tokenStripedLine);
                                value = carVal;
                                captureSuccess = true;
                                result = true;
                            }
                            #endregion
                        }
                        else
                        {
                            #region Case Sensitive
                            int colNo = searchConfigEntry.RectItemList[0].ValueRect.ColumnNo;

                            // The test looks only at the first character, but Replace then removes
                            // every occurrence of iq in the column, not just the leading one.
                            if (!string.IsNullOrEmpty(iq) && !string.IsNullOrEmpty(onlyLevelLang[colNo]))
                            {
                                if (onlyLevelLang[colNo][0].ToString().IndexOf(iq) >= 0)
                                {
                                    onlyLevelLang[colNo] = onlyLevelLang[colNo].Replace(iq, string.Empty);
                                }
                            }

                            // Only BetweenTextValidDate is handled as a date here.
                            // BetweenTextValidDateTime goes through the sign and column rules
                            // below.
                            if (searchConfigEntry.Type == ModelTagType.BetweenTextValidDate)
                            {
                                string validDateToken = detectedKey;

                                if (validDateToken.Contains(Global.DuplicateStringToken))
                                {
                                    // dateCount counts separator characters in the pattern and
                                    // dateCountSplit counts the reversed parts.
                                    int dateCount = validDateToken.ToCharArray().Count(ch => ch == Global.DuplicateStringCharToken);
                                    int dateCountSplit = onlyLevelLang.Count();

                                    // Two separators take three parts and one separator takes two,
                                    // joined from the highest index down to undo the reversal. For
                                    // example, reversed parts Z, Y, X at colNo 0 become X, Y, Z
                                    // joined by the separator. Any other separator count, or too
                                    // few parts, leaves value empty and result false.
                                    if (dateCount == 2)
                                    {
                                        if (dateCountSplit > colNo + 2)
                                        {
                                            value = string.Join(Global.DuplicateStringToken,
                                                new string[] { onlyLevelLang[colNo + 2], onlyLevelLang[colNo + 1], onlyLevelLang[colNo] });
                                            captureSuccess = true;
                                            result = true;
                                        }
                                    }
                                    else if (dateCount == 1)
                                    {
                                        if (dateCountSplit > colNo + 1)
                                        {
                                            value = string.Join(Global.DuplicateStringToken,
                                                new string[] { onlyLevelLang[colNo + 1], onlyLevelLang[colNo] });
                                            captureSuccess = true;
                                            result = true;
                                        }
                                    }
                                }
                                else
                                {
                                    value = onlyLevelLang[colNo];
                                    captureSuccess = true;
                                    result = true;
                                }
                            }
                            else
                            {
                                // The configured value is split on the same separator so its part
                                // count can pick how many page parts to combine.
                                string[] originalToken = searchConfigEntry.Token_Value.Split(new string[] { Global.DuplicateStringToken }, StringSplitOptions.RemoveEmptyEntries);
                                int origTokSpLen = originalToken.Length;
                                // Counts the parts beyond colNo. For example, 5 parts with colNo 1
                                // leave 3. Every colNo + n index below is guarded by this count.
                                int remainLevelCount = onlyLevelLang.Length - (colNo + 1);
                                if (origTokSpLen > 1)
                                {
                                    bool origTokenNegativeSign = false;
                                    bool capturedTokenNegativeSign = false;

                                    if (originalToken[0] == Global.NegativeToken1 || originalToken[0] == Global.NegativeToken2)
                                    {
                                        origTokenNegativeSign = true;
                                    }
                                    // In reversed order, a sign written before the number sits at
                                    // colNo + 1, so that is where the captured sign is looked for.
                                    if (remainLevelCount >= 1 && (onlyLevelLang[colNo + 1] == Global.NegativeToken1 || onlyLevelLang[colNo + 1] == Global.NegativeToken2))
                                    {
                                        capturedTokenNegativeSign = true;
                                    }
                                    // Parts are concatenated without the separator, higher index
                                    // first, to restore left-to-right order. A configured sign
                                    // plus a captured sign takes up to three parts, and the other
                                    // three-part cases take two.
                                    if (origTokSpLen == 3)
                                    {
                                        if (origTokenNegativeSign)
                                        {
                                            if (!capturedTokenNegativeSign)
                                            {
                                                if (remainLevelCount >= 1)
                                                {
                                                    value = onlyLevelLang[colNo + 1] + onlyLevelLang[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                                else
                                                {
                                                    value = onlyLevelLang[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                            }
                                            else
                                            {
                                                if (remainLevelCount >= 2)
                                                {
                                                    value = onlyLevelLang[colNo + 2] + onlyLevelLang[colNo + 1] + onlyLevelLang[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                                else if (remainLevelCount >= 1)
                                                {
                                                    value = onlyLevelLang[colNo + 1] + onlyLevelLang[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                                else
                                                {
                                                    value = onlyLevelLang[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (remainLevelCount >= 1)
                                            {
                                                value = onlyLevelLang[colNo + 1] + onlyLevelLang[colNo];
                                                captureSuccess = true;
                                                result = true;
                                            }
                                            else
                                            {
                                                value = onlyLevelLang[colNo];
                                                captureSuccess = true;
                                                result = true;
                                            }
                                        }
                                    }
                                    else if (origTokSpLen == 2)
                                    {
                                        // A configured sign with no captured sign takes the part
                                        // at colNo + 1 alone in place of colNo. All other two-part
                                        // cases join colNo + 1 and colNo.
                                        if (origTokenNegativeSign)
                                        {
                                            if (!capturedTokenNegativeSign)
                                            {
                                                if (remainLevelCount >= 1)
                                                {
                                                    value = onlyLevelLang[colNo + 1];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                                else
                                                {
                                                    value = onlyLevelLang[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                            }
                                            else
                                            {
                                                if (remainLevelCount >= 1)
                                                {
                                                    value = onlyLevelLang[colNo + 1] + onlyLevelLang[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                                else
                                                {
                                                    value = onlyLevelLang[colNo];
                                                    captureSuccess = true;
                                                    result = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (remainLevelCount >= 1)
                                            {
                                                value = onlyLevelLang[colNo + 1] + onlyLevelLang[colNo];
                                                captureSuccess = true;
                                                result = true;
                                            }
                                            else
                                            {
                                                value = onlyLevelLang[colNo];
                                                captureSuccess = true;
                                                result = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A single-part value takes the part at colNo as it is.
                                    value = onlyLevelLang[colNo];
                                    // A leading NegativeToken2 is added only when the part just
                                    // before the value is exactly NegativeToken2. NegativeToken1
                                    // is not tested on this path.
                                    if (onlyLevelLang.Length > colNo + 1 && onlyLevelLang[colNo + 1] == Global.NegativeToken2)
                                    {
                                        value = Global.NegativeToken2 + value;
                                    }
                                    captureSuccess = true;
                                    result = true;
                                }
                            }
                            #endregion
                        }
                        #endregion
                    }
                }
            }
            else
            {
                if (IsAdornmentTag(searchConfigEntry.Type))
                {
                    captureSuccess = true;
                    value = string.Empty;
                    return true;
                }
            }

            // The same Arabic reversal and trim as CaptureValueAtSameLine_V1, applied only to a
            // non-empty value.
            if (!string.IsNullOrEmpty(value))
            {
                if (Global.HasArabicGlyphs(value))
                {
                    string outputStr = new string(value.ToArray().Reverse().ToArray());
                    value = outputStr;
                }

                value = value.Trim();
            }

            return result;
        }

        /// <summary>
        /// Returns true at the first character inside any of four code-point ranges, the first two
        /// being the Unicode Arabic and Arabic Supplement blocks. An empty string returns false.
        /// </summary>
        private bool ContainsArabicCharacters(string text)
        {
            foreach (char ch in text.ToCharArray())
            {
                if (ch >= 0x0600 && ch <= 0x06FF)
                {
                    return true;
                }
                if (ch >= 0x0750 && ch <= 0x077F)
                {
                    return true;
                }
                if (ch >= 0xFB50 && ch <= 0xFC3F)
                {
                    return true;
                }
                if (ch >= 0xFE70 && ch <= 0xFEFC)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the value by character position in the line-split rendered text. GetTokenPosition
        /// gives the label's column X and line Y, and the ValueRect gives a line offset and a start
        /// index, both shifted by how far the label moved from its configured column. Multi-part
        /// values go through the word-based GetWholeRowOfText_UsingPosition overloads. Single
        /// values go through the aligned overload and are retried once from the label's found
        /// column when the first read fails. MultiLangInvoiceTotal and MultiLangInvoiceDelivery
        /// succeed with an empty value when the label position or the value cannot be found.
        /// </summary>
        private bool CaptureValueAtSameLine_V2(InvoiceTagTableEntry searchConfigEntry, out string value, out bool isTokenFound, out bool captureSuccess, string detectedKey, string detectedKeyRenderText)
        {
            isTokenFound = captureSuccess = false;
            value = string.Empty;
            bool result = false;

            int tempX = 0;

            if (IsTokenFound(searchConfigEntry.Text, false, out tempX))
            {
                string[] rendTextLines = this.GetRenderedTextLines();
                // The line-based position is looked up separately from IsTokenFound. A label found
                // in the text but not placed by GetTokenPosition fails, except for the two
                // MultiLang types.
                TokenPosition foundPosition = GetTokenLocationInRenderedText(rendTextLines, searchConfigEntry.Text);
                if (foundPosition == null)
                {
                    if (searchConfigEntry.Type == ModelTagType.MultiLangInvoiceTotal || searchConfigEntry.Type == ModelTagType.MultiLangInvoiceDelivery)
                    {
                        captureSuccess = true;
                        value = string.Empty;
                        return true;
                    }
                    else
                    {
                        isTokenFound = false;
                        captureSuccess = false;
                        return false;
                    }
                }

                isTokenFound = true;

                bool isMultiLines = false;
                // ValueRect read as a TwcPoint has its CoorY added to the label's line index, so
                // it acts as a line offset. 0 reads on the label's own line and 1 reads the next
                // line.
                int tokenFoundLineIndex = foundPosition.Y + ((TwcPoint)searchConfigEntry.RectItemList[0].ValueRect).CoorY;

                int kvreadStartX = 0;
                // The configured StartIndex is shifted by the difference between the found and
                // configured label columns. For example, a label configured at column 10 with
                // StartIndex 30 and found at column 14 starts reading at 34. Found at column 7, it
                // starts at 27.
                if (((TwcPoint)searchConfigEntry.RectItemList[0].TextRect).CoorX == foundPosition.X)
                {
                    kvreadStartX = searchConfigEntry.RectItemList[0].ValueRect.StartIndex;
                }
                else
                {
                    if (foundPosition.X > ((TwcPoint)searchConfigEntry.RectItemList[0].TextRect).CoorX)
                    {
                        int tPosDiff = foundPosition.X - ((TwcPoint)searchConfigEntry.RectItemList[0].TextRect).CoorX;
                        kvreadStartX = searchConfigEntry.RectItemList[0].ValueRect.StartIndex + tPosDiff;
                    }
                    else
                    {
                        int tPosDiff = ((TwcPoint)searchConfigEntry.RectItemList[0].TextRect).CoorX - foundPosition.X;
                        kvreadStartX = searchConfigEntry.RectItemList[0].ValueRect.StartIndex - tPosDiff;
                    }
                }

                // ValueRect's CoorX through TwcPoint is added to kvreadStartX, and the sum is the
                // single position handed to the aligned read.
                int kvreadLength = ((TwcPoint)searchConfigEntry.RectItemList[0].ValueRect).CoorX;
                ValueTextAlign valueAlign = searchConfigEntry.RectItemList[0].ValueRect.TextAlignment;

                string targetString = detectedKey;
                if (searchConfigEntry.Type == ModelTagType.BetweenTextValidDateTime)
                {
                    targetString = detectedKeyRenderText;
                }

                // Splits on the literal marker #%#, not on the separator used elsewhere, so this
                // counts line-marked parts of Token_Value.
                int splitTokenLen = searchConfigEntry.Token_Value.Split(new string[] { "#%#" }, StringSplitOptions.RemoveEmptyEntries).Length;
                int nowAddLines = 0;

                // Branch order matters. A date whose pattern has a separator is taken first, then
                // the bounded types, then any Token_Value with several #%# parts.
                if ((searchConfigEntry.Type == ModelTagType.BetweenTextValidDate || searchConfigEntry.Type == ModelTagType.BetweenTextValidDateTime)
                    && targetString.Contains(Global.DuplicateStringToken))
                {
                    isMultiLines = true;
                    nowAddLines = targetString.Split(new string[] { Global.DuplicateStringToken }, StringSplitOptions.RemoveEmptyEntries).Length;
                }
                else if (searchConfigEntry.Type == ModelTagType.BetweenTextWithinBounds
                    || searchConfigEntry.Type == ModelTagType.BetweenTextIncludeAlphaNumericOnly
                    || searchConfigEntry.Type == ModelTagType.BetweenTextIncludeIntegerOnly
                    || searchConfigEntry.Type == ModelTagType.BetweenTextIncludeDecimalOnly
                    || searchConfigEntry.Type == ModelTagType.BetweenTextIncludeAlphabeticOnly
                    || searchConfigEntry.Type == ModelTagType.BetweenTextIncludeEmailAddress)
                {
                    isMultiLines = true;
                    nowAddLines = searchConfigEntry.Token_Value.Split(new string[] { Global.DuplicateStringToken }, StringSplitOptions.RemoveEmptyEntries).Length;
                }
                else if (splitTokenLen > 1)
                {
                    isMultiLines = true;
                    nowAddLines = splitTokenLen - 1;
                }
                else if (searchConfigEntry.Type == ModelTagType.BetweenTextWithinBounds
                    || searchConfigEntry.Type == ModelTagType.BetweenTextIncludeAlphaNumericOnly
                    || searchConfigEntry.Type == ModelTagType.BetweenTextIncludeIntegerOnly
                    || searchConfigEntry.Type == ModelTagType.BetweenTextIncludeDecimalOnly
                    || searchConfigEntry.Type == ModelTagType.BetweenTextIncludeAlphabeticOnly
                    || searchConfigEntry.Type == ModelTagType.BetweenTextIncludeEmailAddress
                    || searchConfigEntry.Type == ModelTagType.BetweenTextIncludeScript)
                {
                    // Only BetweenTextIncludeScript can reach this branch, because the other types
                    // listed are taken by the earlier branch with the same test.
                    isMultiLines = true;
                    nowAddLines = searchConfigEntry.Token_Value.Split(new string[] { Global.DuplicateStringToken }, StringSplitOptions.RemoveEmptyEntries).Length;
                }
                // The value is read from the single line at the label's line plus the configured
                // offset, whichever capture path follows.
                string currentYKVReadAreaText = rendTextLines[tokenFoundLineIndex];

                // Multi-part reads start from the label's found column rather than the shifted
                // kvreadStartX.
                if (isMultiLines)
                {
                    int newReadStartX = foundPosition.X;
                    int textStartX = ((TwcPoint)searchConfigEntry.RectItemList[0].TextRect).CoorX;

                    int foundPositionDiff = 0;
                    if (newReadStartX != textStartX)
                    {
                        foundPositionDiff = newReadStartX - textStartX;
                    }

                    // The configured StartIndex is shifted by the same column drift as the label,
                    // and the ValueRect text length is passed as the skip length.
                    int newReadWordLength = searchConfigEntry.RectItemList[0].ValueRect.StartIndex + foundPositionDiff;
                    int newReadWordSkipLength = searchConfigEntry.RectItemList[0].ValueRect.Text.Length;

                    string valueText = searchConfigEntry.Text;

                    if (searchConfigEntry.Type == ModelTagType.BetweenTextValidDate || searchConfigEntry.Type == ModelTagType.BetweenTextValidDateTime)
                    {
                        // A date pattern with separators is matched by the pattern overload. A
                        // date pattern without separators falls back to the word-count read.
                        if (targetString.Contains(Global.DuplicateStringToken))
                        {
                            result = FindDateTimeWithSpaces(targetString, currentYKVReadAreaText, out value);
                        }
                        else
                        {
                            result = _FindDateMultiWordsAtparticularIndex(newReadStartX, newReadWordLength, nowAddLines, newReadWordSkipLength, currentYKVReadAreaText, valueText, out value);
                        }
                    }
                    else
                    {
                        result = _FindDateMultiWordsAtparticularIndex(newReadStartX, newReadWordLength, nowAddLines, newReadWordSkipLength, currentYKVReadAreaText, valueText, out value);
                    }
                }
                else
                {
                    // Single-part read at the position computed from the template. The retry below
                    // runs only when this returns false.
                    result = FindWordAtParticularIndex(currentYKVReadAreaText, kvreadLength + kvreadStartX, (TextAlign)valueAlign, out value, false);
                    if (!result)
                    {
                        // Both branches make kvreadStartX equal to foundPosition.X. For example, a
                        // computed start of 34 with the label found at column 14 retries from 14.
                        // When the two are already equal, there is no retry.
                        int newReadStartX = foundPosition.X;
                        bool tryNewPosition = false;
                        if (newReadStartX > kvreadStartX)
                        {
                            int startDiff = newReadStartX - kvreadStartX;
                            kvreadStartX += startDiff;
                            tryNewPosition = true;
                        }
                        else if (newReadStartX < kvreadStartX)
                        {
                            int startDiff = kvreadStartX - newReadStartX;
                            kvreadStartX -= startDiff;
                            tryNewPosition = true;
                        }

                        if (tryNewPosition)
                        {
                            result = FindWordAtParticularIndex(currentYKVReadAreaText, kvreadLength + kvreadStartX, (TextAlign)valueAlign, out value, false);
                        }
                    }
                }

                // A leading character equal to iq is removed once, only when it is the first
                // character of the read value.
                if (!string.IsNullOrEmpty(iq) && !string.IsNullOrEmpty(value))
                {
                    if (iq == value[0].ToString())
                    {
                        value = value.Substring(1);
                    }
                }

                // captureSuccess mirrors result here and is then overridden for the MultiLang
                // fallback below.
                captureSuccess = result;
                if (result)
                {
                    value = value.Trim();
                    captureSuccess = true;
                }
                else if (searchConfigEntry.Type == ModelTagType.MultiLangInvoiceTotal || searchConfigEntry.Type == ModelTagType.MultiLangInvoiceDelivery)
                {
                    // For MultiLangInvoiceTotal and MultiLangInvoiceDelivery, a failed read still
                    // counts as success with an empty value.
                    value = string.Empty;
                    captureSuccess = true;
                    result = true;
                }

                // Arabic values are reversed character by character after trimming and trimmed
                // again. Any Latin or digit runs inside them are reversed too.
                if (!string.IsNullOrEmpty(value))
                {
                    if (Global.HasArabicGlyphs(value))
                    {
                        string outputStr = new string(value.ToArray().Reverse().ToArray());
                        value = outputStr;
                    }

                    value = value.Trim();
                }

                return result;
            }

            // Label not found: types approved by CapturedTextAsPerTokenType report success with an
            // empty value.
            if (IsAdornmentTag(searchConfigEntry.Type))
            {
                captureSuccess = true;
                value = string.Empty;
                return true;
            }

            // All other types fail with both flags false and an empty value.
            isTokenFound = false;
            captureSuccess = false;
            return false;
        }
        #endregion


    }

}
