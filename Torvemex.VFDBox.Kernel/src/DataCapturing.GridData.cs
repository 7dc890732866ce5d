/*
 * Reads invoice line items out of page text and builds a list of Item records, by one of three
 * routes. The first CaptureGridData overload works on positioned text rectangles. Page by page it
 * finds the line that holds every configured column header, then reads each line below it, down to
 * the footer tag's line on the last page or to the page end on other pages. The second overload
 * finds the header in plain text lines, splits each later line into columns and merges partial
 * rows into items. CaptureGridDataWithPattern consumes lines against a sequence of regular
 * expressions and builds one item each time the whole sequence has matched. The remaining helpers
 * match header and footer text, and CalculateVariableGrid checks that each configured column of a
 * finished item is filled and that its numbers and units parse, adding messages to msgList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BitMiracle.Docotic.Pdf;

using Torvemex.VFDBox.Common.Xml;
namespace Torvemex.VFDBox.Kernel
{
    public partial class DataCapturing
    {
        /// <summary>
        /// Rectangle-based capture: grid holds the column header entries, and the first rectangle
        /// of its last entry gives the Y below which the footer tag is searched; read problems are
        /// reported through msgList.
        /// </summary>
        private List<Item> CaptureGridData(List<InvoiceTagTableEntry> grid, Model model, ref List<string> msgList)
        {
            string[] tsBlockLines = GetRenderedTextLines();
            List<Item> itemList = new List<Item>();
            try
            {
                // When iz holds no rectangles, the loop is skipped and an empty list is returned.
                if (iz != null && iz.Count > 0)
                {
                    // The tag table is sorted by TagIndex and written back to the model, so the
                    // footer Find below returns the earliest tag in that order that lies under the
                    // grid.
                    List<InvoiceTagTableEntry> lsts = model.TagTableList.OrderBy(x => x.TagIndex).ToList();
                    model.TagTableList = lsts;
                    int maxPageNo = iz.Max(x => x.PageNo);
                    bool isClearSinglePage = true;
                    bool isFirstMultiPageDetected = false;
                    // In this multi-page mode, only the first page that shows the header is
                    // searched for it; every later page starts reading at its first populated
                    // line, because isFirstMultiPageDetected stays true across pages.
                    if (maxPageNo > 1 && model.Twc.ItemGridMultiPageSettings == TwcItemReadingGridMultiPageSettings.NonGridMultiPageHaving)
                    {
                        isClearSinglePage = false;
                    }

                    for (int ip = 1; ip <= maxPageNo; ip++)
                    {
                        bool isPagWiseDataCaptured = false;
                        //get data based on page No
                        List<TwcRect> headerRects = iz.Where(x => x.PageNo == ip).ToList();
                        if (headerRects.Count == 0)
                        {
                            continue;
                        }
                        headerRects = GetSortedRectList(headerRects, ref msgList);

                        // The scan range is the Y of the first and the last rectangle in the list,
                        // so the scan relies on the list being in Y order.
                        int MinY = (int)headerRects[0].GraphicRect.CoorY;
                        int MaxY = (int)(headerRects[headerRects.Count - 1].GraphicRect.CoorY);

                        bool isColumnHeaderFound = false;

                        int hdrStartYPos = MinY;
                        List<TwcRect> tmpColHdrLst = new List<TwcRect>();


                        //between min Y and max Y
                        while (MinY < MaxY)
                        {
                            // Lines are found by exact equality between a rectangle's Y and the
                            // integer scan position, which steps by one unit at a time.
                            List<TwcRect> tmp = headerRects.Where(x => x.GraphicRect.CoorY == MinY).ToList();
                            if (tmp != null && tmp.Count > 0)
                            {
                                if (isClearSinglePage || !isFirstMultiPageDetected)
                                {
                                    //compare a current line of rect
                                    if (CompareHeader(tmp, grid))
                                    {
                                        isColumnHeaderFound = true;
                                        isFirstMultiPageDetected = true;
                                        // Row reading starts one unit below the matched header
                                        // line, so the header itself is never read as an item.
                                        hdrStartYPos = MinY + 1;
                                        tmpColHdrLst = tmp;
                                        break;
                                    }
                                    MinY++;
                                }
                                else
                                {
                                    // Later pages in multi-page mode count as having a header
                                    // without a match: hdrStartYPos stays at the page's first Y
                                    // and tmpColHdrLst stays empty, so the rows start at the top
                                    // of the page.
                                    isColumnHeaderFound = true;
                                    break;
                                }
                            }
                            else
                            {
                                MinY++;
                            }
                        }
                        if (isColumnHeaderFound == true)
                        {
                            int gridYPos = (int)((SearchItem)grid[grid.Count - 1]).RectItemList[0].GraphicRect.CoorY;
                            // The footer is the first tag, in TagIndex order, whose first
                            // rectangle lies below the last grid column (greater Y); with no such
                            // tag, nothing on the page is read.
                            InvoiceTagTableEntry footerEntry = model.TagTableList.Find(x => ((SearchItem)x).RectItemList.Count > 0 && (int)((SearchItem)x).RectItemList[0].GraphicRect.CoorY > gridYPos);
                            if (footerEntry != null)
                            {
                                // Pages other than the last read down to the page's last line. On
                                // the last page MatchingHeader searches down from the header line
                                // for the footer text. Example: header at Y 120 and footer found
                                // at Y 700 gives rows 121 to 699; a footer that is not found gives
                                // -1, and that page yields no rows.
                                int variablePageYPos = MaxY;
                                if (ip == maxPageNo)
                                {
                                    int tmpVariableYPos = hdrStartYPos;
                                    if (tmpColHdrLst != null && tmpColHdrLst.Count > 0)
                                    {
                                        tmpVariableYPos = ((int)tmpColHdrLst[0].GraphicRect.CoorY);
                                    }
                                    //for last page up to multiple line is taken
                                    variablePageYPos = MatchingHeader(footerEntry, tmpVariableYPos, headerRects, ref msgList);

                                    isPagWiseDataCaptured = true;
                                }

                                if (variablePageYPos != -1)
                                {
                                    bool isVariableRepeat = MaxLinesExceed(grid, true);
                                    if (!isPagWiseDataCaptured)
                                    {
                                        // On pages read down to MaxY, the bound is raised by one
                                        // so that the strict "<" loop below still includes the
                                        // last line.
                                        variablePageYPos++;
                                    }

                                    Item item = new Item();
                                    Item item1 = null;
                                    bool isCheckOccurs = false;
                                    //Between Header and Page Footer
                                    int itemCount = 0;
                                    while (hdrStartYPos < variablePageYPos)
                                    {
                                        List<TwcRect> tmprr = headerRects.Where(x => x.GraphicRect.CoorY == hdrStartYPos).ToList();

                                        if (tmprr != null && tmprr.Count > 0)
                                        {
                                            // Each populated Y line is turned into a row item
                                            // against the header rectangles; the isCheckOccurs
                                            // result is handed to CheckSubClassItemDescription.
                                            item = GetData(grid, tmpColHdrLst, tmprr, isVariableRepeat, out isCheckOccurs, true);

                                            // item, item1 and itemList are passed by reference, so
                                            // whatever that call keeps in item1 carries over to
                                            // the next line. This method never adds to itemList
                                            // itself; all items reach the result through this
                                            // call.
                                            SetItem(model.Twc.ItemDescriptionExpansionType, grid, ref item, ref item1, ref itemList, ref isCheckOccurs, ref msgList);

                                            hdrStartYPos++;
                                            itemCount++;
                                        }
                                        else
                                        {
                                            hdrStartYPos++;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A page where no header line is found only adds a message, and the
                            // loop goes on to the next page.
                            msgList.Add(Resources.DATA_CAPTURE_HEADER_NOT_FOUND_ERROR);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return itemList;
        }

        /// <summary>
        /// True only when the line has at least as many rectangles as there are grid entries and
        /// every text of every entry occurs among the line's texts. Example: entries "Qty" and
        /// "Unit Price" (rectangles "Unit" and "Price") against the line Description, Qty, Unit,
        /// Price, Amount gives 5 &gt;= 2 and both matched, so true.
        /// </summary>
        private bool CompareHeader(List<TwcRect> trs, List<InvoiceTagTableEntry> grid)
        {
            bool isMatch = false;
            if (trs != null && trs.Count > 0 && trs.Count >= grid.Count)
            {
                List<InvoiceTagTableEntry> matchedEntries = new List<InvoiceTagTableEntry>();
                foreach (InvoiceTagTableEntry entry in grid)
                {
                    List<string> entryTexts = new List<string>();
                    foreach (TwcRect rect in ((SearchItem)entry).RectItemList)
                    {
                        entryTexts.Add(rect.Text);
                    }
                    if (CompareVariableHeader(entryTexts, trs))
                    {
                        matchedEntries.Add(entry);
                    }
                }
                //Count match only 
                if (grid.Count == matchedEntries.Count)
                {
                    isMatch = true;
                }
            }
            return isMatch;
        }

        private bool CompareFooter(PdfCollection<PdfTextData> coll, List<InvoiceTagTableEntry> values, ref List<string> msgList)
        {
            bool isFooterFound = false;
            try
            {
                // Bidi reordering and presentation-form normalisation are off, so the comparison
                // uses the text as the PDF stores it.
                PdfTextConversionOptions opt = new PdfTextConversionOptions();
                opt.UseBidi = false;
                opt.NormalizePresentationForms = false;
                foreach (var tagEntry in values)
                {
                    // Only tags whose text is a single word are compared, against the whole text
                    // of each PDF text chunk. Once any tag matches, the result stays true, because
                    // nothing resets it for later tags.
                    string[] separatingChars = ((SearchItem)tagEntry).Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (separatingChars != null)
                    {
                        int cnt = separatingChars.Length;
                        if (cnt <= 1)
                        {
                            foreach (PdfTextData textdata in coll)
                            {
                                string C = textdata.GetText(opt);
                                if (((SearchItem)tagEntry).Text == C)
                                {
                                    isFooterFound = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        isFooterFound = false;
                        break;
                    }
                }


            }
            catch (Exception ex)
            {
                // A failure while reading the PDF text adds a message and counts as no footer.
                msgList.Add(Resources.DATA_CAPTURE_PDF_FOOTER_CHECK_FAILED + ex.Message);
                isFooterFound = false;
            }
            return isFooterFound;
        }

        /// <summary>
        /// Each footer whose pattern matches the line is appended to fotTagMatches. The caller's
        /// list is not cleared first, so matches from earlier calls also count. The result is true
        /// only when every entry of footers is in that list, compared by reference.
        /// </summary>
        private bool CheckIsFooter(string currentLine, List<InvoiceTagTableEntry> footers, ref List<string> msgList, ref List<InvoiceTagTableEntry> fotTagMatches)
        {
            bool isMatchFound = false;
            try
            {
                foreach (InvoiceTagTableEntry itm in footers)
                {
                    if (CompareFooter(currentLine, itm))
                    {
                        fotTagMatches.Add(itm);
                    }
                }
                // With no match at all, the result is false even when footers is empty.
                if (fotTagMatches != null && fotTagMatches.Count > 0)
                {
                    foreach (InvoiceTagTableEntry footer in footers)
                    {
                        if (fotTagMatches.Exists(x => x == footer))
                        {
                            isMatchFound = true;
                        }
                        else
                        {
                            isMatchFound = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                msgList.Add(Resources.DATA_CAPTURE_PDF_FOOTER_CHECK_FAILED + ex.Message);
                return false;
            }
            return isMatchFound;
        }

        /// <summary>
        /// True only when every footer pattern matches the same line; the first miss stops the
        /// loop, and an empty footer list gives false.
        /// </summary>
        private bool CheckIsFooter(string currentLine, List<InvoiceTagTableEntry> footers, ref List<string> msgList)
        {
            bool isMatchFound = false;
            foreach (InvoiceTagTableEntry footer in footers)
            {
                if (CompareFooter(currentLine, footer))
                {
                    isMatchFound = true;
                }
                else
                {
                    isMatchFound = false;
                    break;
                }
            }
            return isMatchFound;
        }

        private bool CompareFooter(string currentLine, InvoiceTagTableEntry footer)
        {
            bool isMatchFound = false;

            // The footer text is turned into a pattern by unifiedRegEx, and a match anywhere in
            // the line is enough; a new Regex is built on every call.
            Regex regt = new Regex(GetTagRegexPattern(((SearchItem)footer).Text, true));
            Match m2 = regt.Match(currentLine);
            if (m2.Success)
            {
                isMatchFound = true;
            }
            else
            {
                isMatchFound = false;
            }

            return isMatchFound;
        }

        /// <summary>
        /// Searches for the first Y, from minstartYpos up to but not including the last rectangle's
        /// Y, whose line holds all texts of the entry's rectangles. It returns that Y, or -1 when
        /// there is none, so a footer on the page's very last line is not found.
        /// </summary>
        private int MatchingHeader(InvoiceTagTableEntry itb, int minstartYpos, List<TwcRect> headerRects, ref List<string> msgList)
        {
            int minY = minstartYpos;
            int retMinY = -1;
            try
            {
                List<string> mlt = new List<string>();
                foreach (TwcRect tr in ((SearchItem)itb).RectItemList)
                {
                    mlt.Add(tr.Text);
                }
                int yPos = (int)(headerRects[headerRects.Count - 1].GraphicRect.CoorY);

                while (minY < yPos)
                {
                    List<TwcRect> yPositionRects = headerRects.Where(x => x.GraphicRect.CoorY == minY).ToList();
                    if (CompareVariableHeader(mlt, yPositionRects))
                    {
                        retMinY = minY;
                        break;
                    }
                    else
                    {
                        minY++;
                    }
                }
            }
            catch (Exception)
            {
            }
            return retMinY;
        }

        /// <summary>
        /// True when every distinct text of srr occurs in the line. Intersect drops duplicates
        /// before its count is compared with srr.Count, so srr {"Rate","Rate"} against a line
        /// holding "Rate" gives 1 against 2 and fails. An empty srr always fails, and texts must
        /// match exactly, case included.
        /// </summary>
        private bool CompareVariableHeader(List<string> srr, List<TwcRect> grid)
        {
            bool isMatch = false;
            List<string> headerLine = new List<string>();
            foreach (TwcRect value in grid)
            {
                headerLine.Add(value.Text);
            }

            List<string> intersect = headerLine.Intersect(srr).ToList();

            if (intersect != null && intersect.Count > 0)
            {
                //Count match only 
                if (intersect.Count == srr.Count)
                {
                    isMatch = true;
                }
            }

            return isMatch;
        }

        /// <summary>
        /// True when at least one rectangle in grid has the same text as some rectangle in srr.
        /// </summary>
        private bool IsAnyRectMatching(List<TwcRect> srr, List<TwcRect> grid)
        {
            bool isMatch = false;
            List<TwcRect> intersect = grid.Where(x => srr.Exists(s => s.Text == x.Text)).ToList();
            if (intersect != null && intersect.Count > 0)
            {
                isMatch = true;
            }
            return isMatch;
        }

        /// <summary>
        /// Checks a finished item against each configured column in turn and stops at the first
        /// failure. Desc, Code and UnitOfMeasurement only need a non-empty value. Rate, Amount,
        /// ItemQuantity and SpecialDiscount must also convert and parse as numbers with their units
        /// checked against UOMList. Other column types are ignored, and an empty entry list passes.
        /// </summary>
        private bool CalculateVariableGrid(Item itm, List<InvoiceTagTableEntry> invTagTableEntry, List<string> UOMList, ref List<string> msgList)
        {
            bool isPass = true;
            try
            {
                foreach (InvoiceTagTableEntry itte in invTagTableEntry)
                {
                    if (itte.Type == ModelTagType.Desc)
                    {
                        if (!string.IsNullOrEmpty(itm.ItemDesc))
                        {
                            continue;
                        }
                        else
                        {
                            isPass = false;
                            break;
                        }
                    }
                    else if (itte.Type == ModelTagType.Rate)
                    {
                        if (string.IsNullOrEmpty(itm.ItemPrice))
                        {
                            isPass = false;
                            break;
                        }
                        else
                        {
                            string sts = FormatDecimalValue(itm.ItemPrice, iv);
                            if (_ParseDecimalValueForGridField(sts, iv, UOMList, ref msgList))
                            {
                                continue;
                            }
                            else
                            {
                                isPass = false;
                                break;
                            }
                        }
                    }
                    else if (itte.Type == ModelTagType.Code)
                    {
                        if (!string.IsNullOrEmpty(itm.ItemCode))
                        {
                            continue;
                        }
                        else
                        {
                            isPass = false;
                            break;
                        }
                    }
                    else if (itte.Type == ModelTagType.UnitOfMeasurement)
                    {
                        if (!string.IsNullOrEmpty(itm.ItemUnitOfMeasurement))
                        {
                            continue;
                        }
                        else
                        {
                            isPass = false;
                            break;
                        }
                    }
                    else if (itte.Type == ModelTagType.Amount)
                    {
                        if (string.IsNullOrEmpty(itm.Amount))
                        {
                            isPass = false;
                            break;
                        }
                        else
                        {
                            string sts = FormatDecimalValue(itm.Amount, iv);
                            if (_ParseDecimalValueForGridField(sts, iv, UOMList, ref msgList))
                            {
                                continue;
                            }
                            else
                            {
                                isPass = false;
                                break;
                            }
                        }
                    }
                    else if (itte.Type == ModelTagType.ItemQuantity)
                    {
                        if (string.IsNullOrEmpty(itm.ItemQuantity))
                        {
                            isPass = false;
                            break;
                        }
                        else
                        {
                            // Quantity is converted with 1 instead of iv before conversion, while
                            // the parse below still allows iv decimals.
                            string sts = FormatDecimalValue(itm.ItemQuantity, 1);
                            if (_ParseDecimalValueForGridField(sts, iv, UOMList, ref msgList))
                            {
                                continue;
                            }
                            else
                            {
                                isPass = false;
                                break;
                            }
                        }
                    }
                    else if (itte.Type == ModelTagType.SpecialDiscount)
                    {
                        if (string.IsNullOrEmpty(itm.PerItemDiscount))
                        {
                            isPass = false;
                            break;
                        }
                        else
                        {
                            string sts = FormatDecimalValue(itm.PerItemDiscount, iv);
                            if (!_ParseDecimalValueForGridField(sts, iv, UOMList, ref msgList))
                            {
                                isPass = false;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the checks adds a parsing message and fails the item.
                msgList.Add(Resources.DATA_CAPTURING_PARSING_ERROR + ex.Message);
                isPass = false;
            }
            return isPass;
        }

        /// <summary>
        /// Parses a captured number, allowing allowedDecimalCount decimals, and checks the unit
        /// text that _ParseDecimal hands back. The unit is checked only when the count is 2,
        /// whether passed in or forced. Example: "12.50 Kg" has two tokens, so the count becomes 2;
        /// if the parse gives back "Kg" and UOMList holds "KG", the value passes.
        /// </summary>
        private bool _ParseDecimalValueForGridField(string decCaptured, int allowedDecimalCount, List<string> UOMList, ref List<string> msgList)
        {
            bool isReturn = false;
            try
            {
                Validation vl = new Validation(true, string.Empty);
                string prevAlphaCaptured = string.Empty;
                // A value with more than one space-separated token is parsed with exactly two
                // decimals, whatever count the caller passed.
                if (decCaptured.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                {
                    allowedDecimalCount = 2;
                }
                decimal captDec = 0;
                if (vl._ParseDecimal(decCaptured, allowedDecimalCount, out captDec, out prevAlphaCaptured))
                {
                    if (allowedDecimalCount == 2)
                    {
                        if (!string.IsNullOrEmpty(prevAlphaCaptured))
                        {
                            bool isUnit = false;
                            foreach (string UOMValue in UOMList)
                            {
                                // The unit is compared without regard to case; a unit not in
                                // UOMList fails the value and adds a message naming the unit and
                                // the raw text.
                                if (string.Compare(prevAlphaCaptured, UOMValue, true) == 0)
                                {
                                    isUnit = true;
                                    break;
                                }
                            }
                            if (isUnit)
                            {
                                isReturn = true;
                            }
                            else
                            {
                                msgList.Add(Resources.DATA_CAPTURING_UNIT_MISMATCH_WITH_CONFIGURE + prevAlphaCaptured + Resources.DATA_CAPTURING_READ_AS + decCaptured);
                            }
                        }
                        else
                        {
                            // With no unit text next to the number, a two-decimal value passes on
                            // the parse alone.
                            isReturn = true;
                        }
                    }
                    else
                    {
                        isReturn = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from parsing adds a message with the raw value and leaves the
                // result false.
                msgList.Add(Resources.DATA_CAPTURING_GRID_VALUE_CAPTURING + decCaptured + Resources.DATA_CAPTURING_READ_AS + ex.Message);
            }
            return isReturn;
        }

        /// <summary>
        /// Text-line capture. CompareTagTables locates the header entries in the lines and fills
        /// markedForRemove, whose first Y is the header line. Rows run from the next line up to,
        /// but not including, the footer line; lines that fail the column check are held in item1
        /// so the next lines can complete them.
        /// </summary>
        private List<Item> CaptureGridData(List<InvoiceTagTableEntry> tagEntries, Model model)
        {
            string[] tsBlockLines = GetRenderedTextLines();
            List<Item> itemList = new List<Item>();
            List<TokenPosition> markedForRemove = new List<TokenPosition>();
            try
            {
                List<InvoiceTagTableEntry> tagEntryLinesA = model.TagTableList.OrderBy(x => x.TagIndex).ToList();
                model.TagTableList = tagEntryLinesA;
                // Header entries are ordered by tag index and then by left edge, so column order
                // follows the left-to-right layout of each header line.
                List<InvoiceTagTableEntry> tagEntryLinesHMG = tagEntries.OrderBy(x => x.TagIndex).ThenBy(x => x.Position.XMin).ToList();

                if (GetLineRowIndexValues(tagEntryLinesHMG, tsBlockLines, ref markedForRemove))
                {
                    var gridYPos = ((TwcPoint)((SearchItem)tagEntryLinesHMG[tagEntryLinesHMG.Count - 1]).RectItemList[0].TextRect).CoorY;
                    InvoiceTagTableEntry InvoiceTagTableEntryFoo = model.TagTableList.Find(x => ((SearchItem)x).RectItemList.Count > 0 && ((TwcPoint)((SearchItem)x).RectItemList[0].TextRect).CoorY > gridYPos);
                    TokenPosition totalToken = (InvoiceTagTableEntryFoo == null) ? (null) : (GetTokenLocationInRenderedText(tsBlockLines, ((SearchItem)InvoiceTagTableEntryFoo).Text));
                    // With no footer tag, or no line holding its text, the bound is the line
                    // count, so the strict loop test still reads the final line.
                    var FootMaxYPos = (totalToken == null) ? (tsBlockLines.Length) : totalToken.Y;
                    var RowY = markedForRemove[0].Y + 1;
                    bool isPrevSpecialCharacter = IsAllTagsAtSamePos(tagEntryLinesHMG);
                    Item item = new Item();
                    Item item1 = null;
                    bool isCheckOccurs = false;
                    int itemCount = 0;
                    while (RowY < FootMaxYPos)
                    {
                        string currLine = tsBlockLines[RowY];
                        // Blank lines, and lines made up only of one of the two d.br strings, are
                        // skipped without touching the pending item.
                        if (currLine == Environment.NewLine || currLine == d.br(-342811273) || currLine == d.br(-342811281) || currLine.Trim() == string.Empty)
                        {
                            RowY++;
                            continue;
                        }

                        // Both d.br variants become the same separator so that one Split yields
                        // the columns; TrimEnd with an empty array removes trailing whitespace.
                        currLine = currLine.Replace(d.br(-342811273), d.br(-342811265));
                        currLine = currLine.Replace(d.br(-342811281), d.br(-342811265));
                        currLine = currLine.TrimEnd(new char[] { });
                        string[] columnValues = currLine.Split(new string[] { d.br(-342811265), Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                        // A one-column line is usually a wrapped description. If it passes the
                        // check, it is a complete item. Otherwise it is merged into a pending
                        // item1 when one exists, or becomes the pending item1 for the following
                        // lines.
                        if (columnValues.Length == 1)
                        {
                            item = GetItemValues(tagEntryLinesHMG, markedForRemove, currLine, isPrevSpecialCharacter, columnValues.Length, out isCheckOccurs);
                            if (isCheckOccurs)
                            {
                                itemList.Add(item);
                                item = new Item();
                            }
                            else if (item1 != null)
                            {
                                item1 = MergeItems(tagEntryLinesHMG, item1, item, out isCheckOccurs);
                                if (isCheckOccurs)
                                {
                                    itemList.Add(item1);
                                    item1 = null;
                                }
                                else
                                    item = new Item();
                            }
                            else
                            {
                                item1 = item;
                                item = new Item();
                            }
                        }
                        else if (columnValues.Length > 1)
                        {
                            item = GetItemValues(tagEntryLinesHMG, markedForRemove, currLine, isPrevSpecialCharacter, columnValues.Length, out isCheckOccurs);

                            // A multi-column line that passes the check either completes the
                            // pending item1 through AssignValuesToModel or is added on its own. An
                            // item1 that still fails after merging stays pending for the next
                            // line.
                            if (isCheckOccurs)
                            {
                                if (item1 != null)
                                {
                                    item1 = MergeItems(tagEntryLinesHMG, item1, item, out isCheckOccurs);
                                    if (isCheckOccurs)
                                    {
                                        itemList.Add(item1);
                                        item1 = null;
                                    }
                                    else
                                        item = new Item();
                                }
                                else
                                {
                                    itemList.Add(item);
                                    item = new Item();
                                    item1 = null;
                                }
                            }
                            else if (item1 != null)
                            {
                                item1 = MergeItems(tagEntryLinesHMG, item1, item, out isCheckOccurs);
                                if (isCheckOccurs)
                                {
                                    itemList.Add(item1);
                                    item1 = null;
                                }
                                else
                                    item = new Item();
                            }
                            else
                            {
                                // A multi-column line that fails with nothing pending becomes the
                                // pending item; item itself is replaced on the next call to
                                // AssignItemValues.
                                item1 = item;
                            }
                        }
                        RowY++;
                        itemCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return itemList;
        }

        /// <summary>
        /// Pattern capture: linePatterns lists one pattern per line of an item, and columnTypes
        /// maps the captured groups onto item fields. isColumnTypeFound reports what GetColumnTypes
        /// found for the last completed item and stays false when no item completes.
        /// </summary>
        private List<Item> CaptureGridDataWithPattern(Model model, string linePatterns, string columnTypes, out bool isColumnTypeFound)
        {
            string[] tsBlockLines = GetRenderedTextLines();
            isColumnTypeFound = false;
            List<Item> itemList = new List<Item>();
            try
            {
                List<InvoiceTagTableEntry> tagEntryLines = model.TagTableList.OrderBy(x => x.TagIndex).ToList();
                model.TagTableList = tagEntryLines;
                string[] patterns = SplitLinePatterns(linePatterns);
                int patternCount = patterns.Length;
                // headerIndex is used both as a tag index, to find the footer tag, and as the line
                // index after which rows start.
                int headerIndex = CalculateEnd(model);
                InvoiceTagTableEntry footerEntry = model.TagTableList.Find(x => x.TagIndex > headerIndex);
                if (footerEntry != null)
                {
                    // When the footer text is not found in the lines, the next tag in order is
                    // tried; failing both, the bound is the line count, so the final line is read.
                    TokenPosition footerToken = GetTokenLocationInRenderedText(tsBlockLines, ((SearchItem)footerEntry).Text);
                    if (footerToken == null)
                    {
                        InvoiceTagTableEntry nextEntry = model.TagTableList.Find(x => x.TagIndex > footerEntry.TagIndex);
                        footerToken = (nextEntry == null) ? null : GetTokenLocationInRenderedText(tsBlockLines, ((SearchItem)nextEntry).Text);
                    }
                    int footerLineIndex = (footerToken == null) ? tsBlockLines.Length : footerToken.Y;
                    int lineIndex = headerIndex + 1;
                    string descriptionLine = null;
                    int patternIndex = 0;
                    List<string> columnValues = new List<string>();
                    while (lineIndex < footerLineIndex)
                    {
                        string currLine = tsBlockLines[lineIndex];
                        if (string.IsNullOrWhiteSpace(currLine) || currLine == Environment.NewLine || currLine == d.br(-342811273) || currLine == d.br(-342811281))
                        {
                            lineIndex++;
                            continue;
                        }

                        currLine = currLine.Replace(d.br(-342811273), d.br(-342811265));
                        currLine = currLine.Replace(d.br(-342811281), d.br(-342811265));
                        currLine = currLine.Trim();
                        string pattern = patterns[patternIndex];
                        // A pattern equal to the d.br(-342812511) marker takes the whole line as
                        // the description and always advances. Every other pattern must match the
                        // line, or the sequence rewinds to its first pattern.
                        if (pattern == d.br(-342812511))
                        {
                            descriptionLine = currLine.Trim();
                            patternIndex++;
                        }
                        else
                        {
                            bool isMatch;
                            // The captured groups of each matching pattern are appended in order.
                            // Example: patterns [marker, "(\w+) (\d+) ([\d.]+)"] read "Widget" as
                            // the description and "AB12 3 4.50" as the columns AB12, 3 and 4.50.
                            string[] groupValues = MatchGroups(currLine, pattern, out isMatch);
                            if (isMatch)
                            {
                                foreach (string groupValue in groupValues)
                                {
                                    columnValues.Add(groupValue.Trim());
                                }
                                patternIndex++;
                            }
                            else
                            {
                                patternIndex = 0;
                                columnValues.Clear();
                                descriptionLine = null;
                            }
                        }

                        // Once every pattern in the sequence has matched, the collected values are
                        // mapped to fields by the configured column types and built into one item.
                        if (patternIndex == patternCount)
                        {
                            List<ModelTagType> columnTypeList = GetRowIndex(columnTypes, out isColumnTypeFound);
                            Item item = GetValueRow(columnValues.ToArray(), columnTypeList);
                            if (item != null)
                            {
                                if (!string.IsNullOrEmpty(descriptionLine))
                                {
                                    if (!string.IsNullOrEmpty(item.ItemDesc))
                                    {
                                        // The description line is added after any description
                                        // already taken from the columns, joined by the
                                        // d.br(-342810714) string.
                                        item.ItemDesc = item.ItemDesc + d.br(-342810714) + descriptionLine;
                                    }
                                    else
                                    {
                                        item.ItemDesc = descriptionLine;
                                    }
                                }
                                itemList.Add(item);
                                // After an item is added, the pattern position and the column
                                // values start afresh for the next item.
                                patternIndex = 0;
                                columnValues = new List<string>();
                            }
                        }
                        lineIndex++;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return itemList;
        }

        private string[] SplitLinePatterns(string linePatterns)
        {
            // Empty entries are dropped, so repeated separators do not produce empty patterns.
            return linePatterns.Split(new string[] { d.br(-342812500) }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Returns the values of capture groups 1 and up from the first match, leaving out group 0,
        /// the whole match. Example: "Qty 3 Rate 4.50" with "Qty (\d+) Rate ([\d.]+)" gives ["3",
        /// "4.50"]. A pattern with no groups gives an empty array, and a line that does not match
        /// gives null.
        /// </summary>
        private string[] MatchGroups(string line, string pattern, out bool isMatch)
        {
            string[] groupValues = null;
            isMatch = false;
            try
            {
                if (Regex.IsMatch(line, pattern))
                {
                    isMatch = true;
                    Regex regex = new Regex(pattern);
                    Match match = regex.Matches(line).OfType<Match>().ToArray()[0];
                    if (match != null && match.Groups != null && match.Groups.Count > 0)
                    {
                        groupValues = new string[match.Groups.Count - 1];
                        for (int i = 1; i < match.Groups.Count; i++)
                        {
                            groupValues[i - 1] = match.Groups[i].Value;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // An invalid pattern throws inside the Regex calls; it is reported as no match
                // with a null result.
                isMatch = false;
            }
            return groupValues;
        }
    }
}
