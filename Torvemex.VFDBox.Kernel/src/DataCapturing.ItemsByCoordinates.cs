/*
 * Turns the text of an invoice PDF's item table into Item records by matching the x positions of
 * template tags (the InvoiceTagTableEntry list) against positioned text. The GetData overloads and
 * GetData2 each fill one Item from a single row. They differ in how a tag's x span is built and
 * which text boxes may fall into it, and all end by asking CheckIsDataFind whether the row counts
 * as found. GetDataByCoorY and GetDataByCoorY2 walk text lines from just after the first token
 * position to the line of the nearest template tag below the value tags, parsing each non-blank
 * line. They keep a pending item in tmpItem2 so wrapped descriptions and discount lines can be
 * merged before an item is added, and GetDataByCoorY2 hands that merging to SetItem, chosen by the
 * model's ItemDescriptionExpansionType. Both line walkers re-sort the model's TagTableList by
 * StartY and write it back, so later readers of the model see that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvemex.VFDBox.Common.Xml;
using BitMiracle.Docotic.Pdf;

namespace Torvemex.VFDBox.Kernel
{
    public partial class DataCapturing
    {
        #region Private Method
        /// <summary>
        /// 根據X坐標進行資料抓取
        /// </summary>
        /// <returns></returns>
        private Item GetData(PdfPage pdfPage, List<InvoiceTagTableEntry> valueRectList, decimal tableIndexValueStartGraphicStartX,
            decimal tableIndexValueStartGraphicEndX,
            string lineStr, out bool isDataFind)
        {
            // Sorting by StartX fills the fields left to right; if two entries share a Type, the
            // later one overwrites the field set by the earlier one.
            valueRectList = valueRectList.OrderBy(i => i.StartX).ToList();
            Item item = new Item();
            isDataFind = false;

            foreach (InvoiceTagTableEntry valueRect in valueRectList)
            {
                // The span runs from the smaller of the tag's left edge and its value area's left
                // edge to the larger of the two right edges (see the worked numbers on the
                // single-argument GetTargetXByTagTableEntry).
                TargetX targetX = GetTargetXByTagTableEntry(valueRect);
                string tempValue = string.Empty;

                bool isPdfValueNotNull = false;

                // Text is read straight from the page for this x span, together with the two table
                // bounds passed in by the caller, which stay the same for every entry.
                tempValue = GetTheText(pdfPage, (decimal)targetX.StartX, tableIndexValueStartGraphicStartX, (decimal)targetX.Width, tableIndexValueStartGraphicEndX);

                // A value that is null, empty or only whitespace leaves the field unset, so the
                // Item keeps its default for that column.
                if ((string.IsNullOrEmpty(tempValue) || string.IsNullOrWhiteSpace(tempValue))) //修改 value == null 需判斷
                {
                    isPdfValueNotNull = false;
                }
                else
                {
                    isPdfValueNotNull = true;
                }
                if (isPdfValueNotNull)
                {
                    switch (valueRect.Type)
                    {
                        case ModelTagType.ItemCodeValue:
                            item.ItemCode = tempValue;
                            break;
                        case ModelTagType.ItemEANValue:
                            item.EAN = tempValue;
                            break;
                        case ModelTagType.ItemUnitOfMeasurementValue:
                            item.ItemUnitOfMeasurement = tempValue;
                            break;
                        case ModelTagType.ItemTotalValue:
                            item.Amount = tempValue;
                            break;
                        case ModelTagType.ItemQuantityValue:
                            item.ItemQuantity = tempValue;
                            break;
                        case ModelTagType.ItemPriceValue:
                            item.ItemPrice = tempValue;
                            break;
                        case ModelTagType.ItemDescriptionValue:
                            item.ItemDesc = tempValue.Trim();
                            break;
                        case ModelTagType.ItemDiscountValue:
                            // The discount kind comes from the tag's label text, not from the
                            // value read: a label containing a minus sign gives DiscountType "2",
                            // any other label gives "1". The value itself is stored as read.
                            if (valueRect.Text.IndexOf("-") > -1)
                            {
                                item.DiscountType = 2.ToString();
                            }
                            else
                            {
                                item.DiscountType = 1.ToString();
                            }
                            item.PerItemDiscount = tempValue;
                            break;
                    }
                }
            }
            // Whether the row counts is decided by CheckIsDataFind; the Item is returned even when
            // isDataFind is false, so callers must check the flag.
            isDataFind = IsItemComplete(valueRectList, item);

            return item;
        }//end function

        /// <summary>
        /// 根據X坐標進行資料抓取(用在第一行)
        /// </summary>
        /// <returns></returns>
        private Item GetData(List<InvoiceTagTableEntry> valueRectList, List<TwcRect> drawRectList, List<TwcRect> startDrawRectList, bool isSet, out bool isDataFind, bool addIndex)
        {
            // Entries are taken left to right, because each one only accepts text boxes starting
            // to the right of the previous entry's tag.
            valueRectList = valueRectList.OrderBy(i => i.StartX).ToList();
            Item item = new Item();
            isDataFind = false;

            // Holds the left edge of the previous entry's tag. It is 0 for the first entry, so a
            // box starting exactly at x 0 is never taken.
            int preInvoiceItemIndex = 0;
            foreach (InvoiceTagTableEntry valueRect in valueRectList)
            {
                // The range joins the tag rectangle and its value area, so text printed slightly
                // outside the header still matches.
                TagCoorX tempLine = GetCoorXRangeByScope(valueRect);
                string value = string.Empty;
                bool isDataExistIndex = false;
                foreach (TwcRect drawRect in startDrawRectList)
                {
                    string drawString = string.Empty;

                    int drawRectStartX = (int)drawRect.GraphicRect.CoorX;
                    int drawRectWidth = (int)drawRect.GraphicRect.Width;
                    int drawRectEndX = drawRectStartX + drawRectWidth;

                    // The comparison is strict, so a box whose left edge equals the previous tag's
                    // left edge is skipped. Example: code tag at x 20, description tag at x 90;
                    // while matching the description, only boxes starting at 21 or more are
                    // examined.
                    if (drawRectStartX > preInvoiceItemIndex)
                    {
                        //開始作AND判斷
                        if (valueRect.Type == ModelTagType.ItemDescriptionValue)
                        {
                            // Descriptions collect every box in range, each prefixed with a line
                            // break, so text split over several boxes stays on separate lines; the
                            // leading break is removed by the Trim when the field is set.
                            if (GetPositionalValues(tempLine.StartX, tempLine.EndX, (int)drawRectStartX, (int)drawRectEndX, out drawString))
                            {
                                value += System.Environment.NewLine + drawRect.Text;
                                isDataExistIndex = true;
                            }
                        }
                        else
                        {
                            // Other columns take the first box in list order that falls in range,
                            // so the order of startDrawRectList decides which box wins.
                            if (GetPositionalValues(tempLine.StartX, tempLine.EndX, (int)drawRectStartX, (int)drawRectEndX, out drawString))
                            {
                                value = drawRect.Text;
                                isDataExistIndex = true;
                                break;
                            }
                        }
                    }
                }//end foreach
                if (isDataExistIndex)
                {
                    switch (valueRect.Type)
                    {
                        case ModelTagType.ItemCodeValue:
                            item.ItemCode = value;
                            break;
                        case ModelTagType.ItemEANValue:
                            item.EAN = value;
                            break;
                        case ModelTagType.ItemUnitOfMeasurementValue:
                            item.ItemUnitOfMeasurement = value;
                            break;
                        case ModelTagType.ItemTotalValue:
                            item.Amount = value;
                            break;
                        case ModelTagType.ItemQuantityValue:
                            item.ItemQuantity = value;
                            break;
                        case ModelTagType.ItemPriceValue:
                            item.ItemPrice = value;
                            break;
                        case ModelTagType.ItemDescriptionValue:
                            item.ItemDesc = value.Trim();
                            break;
                        case ModelTagType.ItemDiscountValue:
                            if (valueRect.Text.IndexOf("-") > -1)
                            {
                                item.DiscountType = 2.ToString();
                            }
                            else
                            {
                                item.DiscountType = 1.ToString();
                            }
                            item.PerItemDiscount = value;
                            break;
                    }
                }//endif

                // The next entry's lower bound is taken from this tag's own rectangle, not from
                // its value range, and needs RectItemList to hold at least one item.
                preInvoiceItemIndex = (int)valueRect.RectItemList[0].GraphicRect.CoorX;
            }//end foreach
            isDataFind = IsItemComplete(valueRectList, item);
            return item;
        }//end function

        /// <summary>
        /// 取得X坐標範圍
        /// </summary>
        /// <returns></returns>
        private TagCoorX GetCoorXRangeByScope(InvoiceTagTableEntry valueRect)
        {
            TagCoorX tempLine = new TagCoorX();
            // The start is the smaller of the first item's tag left edge and its value-start left
            // edge. Example: tag at 120 and value start at 110 give StartX 110.
            if (valueRect.RectItemList[0].GraphicRect.CoorX <= valueRect.RectItemList[0].ValueRect.StartGraphicRect.CoorX)
            {
                tempLine.StartX = (int)valueRect.RectItemList[0].GraphicRect.CoorX;
            }
            else
            {
                tempLine.StartX = (int)valueRect.RectItemList[0].ValueRect.StartGraphicRect.CoorX;
            }

            // The end is the larger of two right edges: the last item's tag rectangle and the
            // first item's value-end rectangle. Example: 200 + 30 = 230 against 210 + 40 = 250
            // gives EndX 250; the int casts drop any fractional part.
            int endScope1 = (int)valueRect.RectItemList[valueRect.RectItemList.Count - 1].GraphicRect.CoorX + (int)valueRect.RectItemList[valueRect.RectItemList.Count - 1].GraphicRect.Width;
            int endScope2 = (int)valueRect.RectItemList[0].ValueRect.EndGraphicRect.CoorX + (int)valueRect.RectItemList[0].ValueRect.EndGraphicRect.Width;
            if (endScope1 > endScope2)
            {
                tempLine.EndX = endScope1;
            }
            else
            {
                tempLine.EndX = endScope2;
            }

            return tempLine;
        }//end function

        /// <summary>
        /// 取得值區塊的X坐標範圍
        /// </summary>
        /// <returns></returns>
        private TargetX GetTargetXByTagTableEntry(InvoiceTagTableEntry valueRect, PdfCollection<PdfTextData> textDataList)
        {
            // This overload uses only the value area, from the left edge of StartGraphicRect to
            // the right edge of EndGraphicRect. With a start at 110 and an end rectangle at 210
            // wide 40, StartX is 110 and Width 140.
            TargetX targetX = new TargetX()
            {
                StartX = valueRect.RectItemList[0].ValueRect.StartGraphicRect.CoorX,
                Width = valueRect.RectItemList[0].ValueRect.EndGraphicRect.CoorX + valueRect.RectItemList[0].ValueRect.EndGraphicRect.Width - valueRect.RectItemList[0].ValueRect.StartGraphicRect.CoorX
            };
            return targetX;
        }//end function

        /// <summary>
        /// 取得X坐標範圍
        /// </summary>
        /// <returns></returns>
        private TargetX GetTargetXByTagTableEntry(InvoiceTagTableEntry valueRect)
        {
            // This is the same span as GetCoorXRangeByScope, kept as a start plus a width. With
            // the numbers there, StartX is 110 and Width is 250 - 110 = 140.
            TargetX targetX = new TargetX();
            if (valueRect.RectItemList[0].GraphicRect.CoorX <= valueRect.RectItemList[0].ValueRect.StartGraphicRect.CoorX)
            {
                targetX.StartX = valueRect.RectItemList[0].GraphicRect.CoorX;
            }
            else
            {
                targetX.StartX = valueRect.RectItemList[0].ValueRect.StartGraphicRect.CoorX;
            }

            // The end values are truncated to int while StartX keeps its exact value, so Width can
            // be under one unit shorter than the exact span.
            int endScope1 = (int)valueRect.RectItemList[valueRect.RectItemList.Count - 1].GraphicRect.CoorX + (int)valueRect.RectItemList[valueRect.RectItemList.Count - 1].GraphicRect.Width;
            int endScope2 = (int)valueRect.RectItemList[0].ValueRect.EndGraphicRect.CoorX + (int)valueRect.RectItemList[0].ValueRect.EndGraphicRect.Width;
            if (endScope1 > endScope2)
            {
                targetX.Width = endScope1 - targetX.StartX;
            }
            else
            {
                targetX.Width = endScope2 - targetX.StartX;
            }

            return targetX;
        }//end function

        /// <summary>
        /// 根據X坐標進行資料抓取
        /// </summary>
        /// <returns></returns>
        private Item GetData(List<InvoiceTagTableEntry> valueRectList, List<TwcRect> drawRectList, bool addIndex, out bool isDataFind, bool isSet)
        {
            Item retItem = new Item();
            isDataFind = false;

            // This overload does not sort valueRectList, so the left-to-right filter through
            // preInvoiceItemIndex depends on the order the caller passes in.
            int preInvoiceItemIndex = 0;
            foreach (InvoiceTagTableEntry valueRect in valueRectList)
            {
                String value = string.Empty;
                bool isDataExistIndex = false;
                // Non-description columns match against the tag's own rectangle only, from its
                // left edge to left edge plus width, ignoring the value area.
                int tempLineStartX = (int)valueRect.RectItemList[0].GraphicRect.CoorX;
                int tempLineWidth = (int)valueRect.RectItemList[0].GraphicRect.Width;

                foreach (TwcRect drawRect in drawRectList)
                {
                    String drawString = string.Empty;

                    int drawRectStartX = (int)drawRect.GraphicRect.CoorX;
                    int drawRectWidth = (int)drawRect.GraphicRect.Width;
                    int drawRectEndX = drawRectStartX + drawRectWidth;

                    if (drawRectStartX > preInvoiceItemIndex)
                    {
                        //開始作AND判斷
                        if (valueRect.Type == ModelTagType.ItemDescriptionValue)
                        {
                            // The description range starts at 0 unless the tag's StartGraphicRect
                            // has a positive width, in which case it starts at that rectangle's
                            // left edge; either way it ends at the tag's right edge. With a start
                            // of 0, only the previous-tag filter keeps boxes of earlier columns
                            // out.
                            int tempLineStartX2 = 0;
                            int tempLineEndX = tempLineStartX + tempLineWidth;
                            if (valueRect.RectItemList[0].StartGraphicRect.Width > 0)//修改 aspose會偵測不到訖的線
                            {
                                tempLineStartX2 = (int)valueRect.RectItemList[0].StartGraphicRect.CoorX;
                            }
                            if (GetPositionalValues(tempLineStartX2, tempLineEndX, (int)drawRectStartX, (int)drawRectEndX, out drawString))
                            {
                                // Every box in range is appended on its own line, and the Trim at
                                // assignment removes the first line break.
                                value += System.Environment.NewLine + drawRect.Text;
                                isDataExistIndex = true;
                            }
                        }
                        else
                        {
                            int tempLineEndX = tempLineStartX + tempLineWidth;
                            // The first box in range wins and ends the scan for this entry.
                            if (GetPositionalValues(tempLineStartX, tempLineEndX, (int)drawRectStartX, (int)drawRectEndX, out drawString))
                            {
                                value = drawRect.Text;
                                isDataExistIndex = true;
                                break;
                            }
                        }
                    }
                }//endforeach

                if (isDataExistIndex)
                {
                    switch (valueRect.Type)
                    {
                        case ModelTagType.ItemCodeValue:
                            retItem.ItemCode = value;
                            break;
                        case ModelTagType.ItemEANValue:
                            retItem.EAN = value;
                            break;
                        case ModelTagType.ItemUnitOfMeasurementValue:
                            retItem.ItemUnitOfMeasurement = value;
                            break;
                        case ModelTagType.ItemTotalValue:
                            retItem.Amount = value;
                            break;
                        case ModelTagType.ItemQuantityValue:
                            retItem.ItemQuantity = value;
                            break;
                        case ModelTagType.ItemPriceValue:
                            retItem.ItemPrice = value;
                            break;
                        case ModelTagType.ItemDescriptionValue:
                            retItem.ItemDesc = value.Trim();
                            break;
                        case ModelTagType.ItemDiscountValue:
                            if (valueRect.Text.IndexOf("-") > -1)
                            {
                                retItem.DiscountType = 2.ToString();
                            }
                            else
                            {
                                retItem.DiscountType = 1.ToString();
                            }
                            retItem.PerItemDiscount = value;
                            break;
                    }
                }
                // This becomes the left bound for the next entry's boxes.
                preInvoiceItemIndex = (int)valueRect.RectItemList[0].GraphicRect.CoorX;
            }//end foreach
            isDataFind = IsItemComplete(valueRectList, retItem);


            return retItem;
        }

        /// <summary>
        /// 根據X坐標進行資料抓取
        /// </summary>
        /// <returns></returns>
        private Item GetData2(List<InvoiceTagTableEntry> valueRectList, List<TwcRect> drawRectList, bool isSet, out bool isDataFind, bool addIndex)
        {
            Item retItem = new Item();
            isDataFind = false;

            int preInvoiceItemIndex = 0;
            foreach (InvoiceTagTableEntry valueRect in valueRectList)
            {
                String value = string.Empty;
                bool isDataExistIndex = false;
                int tempLineStartX = (int)valueRect.RectItemList[0].GraphicRect.CoorX;
                int tempLineWidth = (int)valueRect.RectItemList[0].GraphicRect.Width;
                int tempLineEndX = 0;
                // Only total, quantity and description get a span from the tag's left edge to its
                // right edge. Every other column is reduced to the tag's left edge, so a box
                // matches by where it starts.
                if ((valueRect.Type != ModelTagType.ItemTotalValue) &&
                    (valueRect.Type != ModelTagType.ItemQuantityValue) &&
                    (valueRect.Type != ModelTagType.ItemDescriptionValue))//數量與小計不須要開基準線
                {
                    tempLineEndX = tempLineStartX;
                }
                else
                {
                    tempLineEndX = tempLineStartX + tempLineWidth;
                }

                foreach (TwcRect drawRect in drawRectList)
                {
                    String drawString = string.Empty;

                    int drawRectStartX = (int)drawRect.GraphicRect.CoorX;
                    int drawRectWidth = (int)drawRect.GraphicRect.Width;
                    int drawRectEndX = drawRectStartX + drawRectWidth;
                    int drawRectEndX2 = 0;
                    // In this method the previous-tag filter applies only to descriptions; other
                    // columns consider every box in drawRectList.
                    if (valueRect.Type == ModelTagType.ItemDescriptionValue)
                    {//右邊有黑影，若搜尋範圍太大會有誤抓
                        if (drawRectStartX > preInvoiceItemIndex)
                        {
                            drawRectEndX2 = drawRectEndX;
                            // A box counts when its right edge is at most one unit past the tag's
                            // right edge, with no left bound besides the previous-tag filter.
                            // Example: a tag at 100 wide 80 ends at 180, so a box ending at 181 is
                            // kept and one ending at 182 is not.
                            if (drawRectEndX2 <= tempLineEndX || drawRectEndX2 <= tempLineEndX + 1)
                            {//容許1的誤差,進入範圍的Drawrect都算進去
                                value += System.Environment.NewLine + drawRect.Text;
                                isDataExistIndex = true;
                            }
                        }
                    }
                    else
                    {
                        // Total and quantity compare the box's right edge with the tag's right
                        // edge through the two-value InXRange, which lines up right-aligned
                        // numbers; the first box that passes is taken.
                        if (valueRect.Type == ModelTagType.ItemTotalValue || valueRect.Type == ModelTagType.ItemQuantityValue)
                        {//小計會有誤判，因此需要強制抓取
                            drawRectEndX2 = drawRectStartX + drawRectWidth;
                            if (!GetPositional_SP_Values((decimal)drawRectEndX2, (decimal)tempLineEndX, out drawString))
                            {//不在基準線範圍內就略過
                                continue;//注意，只有這個規則是continue而不是break。
                            }
                            value = drawRect.Text;
                            isDataExistIndex = true;
                            break;
                        }
                        else
                        {
                            // Other columns compare the box's left edge with the tag's left edge,
                            // and the first passing box is taken.
                            drawRectEndX2 = drawRectStartX;
                            if (GetPositional_SP_Values((decimal)drawRectEndX2, (decimal)tempLineEndX, out drawString))
                            {
                                value = drawRect.Text;
                                isDataExistIndex = true;
                                break;
                            }
                        }
                    }
                }//endforeach

                if (isDataExistIndex)
                {
                    switch (valueRect.Type)
                    {
                        case ModelTagType.ItemCodeValue:
                            retItem.ItemCode = value;
                            break;
                        case ModelTagType.ItemEANValue:
                            retItem.EAN = value;
                            break;
                        case ModelTagType.ItemUnitOfMeasurementValue:
                            retItem.ItemUnitOfMeasurement = value;
                            break;
                        case ModelTagType.ItemTotalValue:
                            retItem.Amount = value;
                            break;
                        case ModelTagType.ItemQuantityValue:
                            retItem.ItemQuantity = value;
                            break;
                        case ModelTagType.ItemPriceValue:
                            retItem.ItemPrice = value;
                            break;
                        case ModelTagType.ItemDescriptionValue:
                            retItem.ItemDesc = value.Trim();
                            break;
                        case ModelTagType.ItemDiscountValue:
                            if (valueRect.Text.IndexOf("-") > -1)
                            {
                                retItem.DiscountType = 2.ToString();
                            }
                            else
                            {
                                retItem.DiscountType = 1.ToString();
                            }
                            retItem.PerItemDiscount = value;
                            break;
                    }
                }
                preInvoiceItemIndex = (int)valueRect.RectItemList[0].GraphicRect.CoorX;
            }//end foreach
            isDataFind = IsItemComplete(valueRectList, retItem);

            return retItem;
        }

        /// <summary>
        /// 根據Y坐標進行資料抓取
        /// </summary>
        private List<Item> GetDataByCoorY(List<InvoiceTagTableEntry> valueRects, Model Model, ref List<string> dSURSHPosition)
        {
            // GetTxtLine supplies the text lines; all line positions below (token positions, end
            // position, loop index) are indexes into this one array.
            string[] txtLine = GetRenderedTextLines();
            List<Item> retList = new List<Item>();
            try
            {
                // Storing the table sorted by StartY is what lets Find below return the nearest
                // tag under the value row, because List.Find returns the first match in list
                // order.
                List<InvoiceTagTableEntry> tempValueRects = Model.TagTableList.OrderBy(i => i.StartY).ToList();
                Model.TagTableList = tempValueRects; //增加訖 aspose 的誤差回補

                List<TokenPosition> tokenPositionList = new List<TokenPosition>();
                // Value tags are ordered top to bottom, then left to right, so the last entry
                // belongs to the lowest tag row.
                valueRects = valueRects.OrderBy(i => i.StartY).ThenBy(i => i.StartX).ToList();
                // This fills tokenPositionList; when it returns true the code reads
                // tokenPositionList[0], so the list must then hold at least one entry.
                bool startPrintItem = GetLineRowIndexValues(valueRects, txtLine, ref tokenPositionList);

                if (startPrintItem)
                {
                    // The CoorY of the lowest value tag's text point is the line below which the
                    // item table must end.
                    int tempCoorY = ((TwcPoint)valueRects[valueRects.Count - 1].RectItemList[0].TextRect).CoorY;
                    InvoiceTagTableEntry tempRectItemPrice = Model.TagTableList.Find(i => (i.StartY > tempCoorY));//使用Linq找出第一個座標值>TextRect

                    TokenPosition endItemPosition = tempRectItemPrice == null ? null : GetTokenLocationInRenderedText(txtLine, tempRectItemPrice.Text);

                    // The end line is where that tag's text is found. With no tag below, or when
                    // GetCoorY returns null, the end is the array's last index, and the loop's
                    // index < endIndex test excludes the end line itself.
                    int endIndex = (endItemPosition == null ? txtLine.Length - 1 : endItemPosition.Y);
                    // Scanning starts one line after the first token position, so the line at that
                    // position is not parsed as an item.
                    int index = tokenPositionList[0].Y + 1;

                    // This is computed once from the tags and passed to every line parse.
                    bool priceIsNullOrEmpty = IsAllTagsAtSamePos(valueRects);
                    Item tmpItem = new Item();
                    // tmpItem holds the current line's parse and tmpItem2 an item waiting for more
                    // lines; tmpItem2IsAdd is set by every parse and merge and says whether the
                    // result is ready to be added.
                    Item tmpItem2 = null;
                    bool tmpItem2IsAdd = false;
                    int itemCount = 0;

                    while (index < endIndex)
                    {
                        string txtLineTemp = txtLine[index];
                        // NUL must be tested separately because string.Trim does not treat '\0' as
                        // whitespace.
                        if ((txtLineTemp == "\0" || txtLineTemp == "" || txtLineTemp == System.Environment.NewLine || txtLineTemp.Trim() == string.Empty))//空白行略過
                        {
                            index++;
                            continue;
                        }
                        else
                        {//增加 aspose 修正及分拆 特別針對 Item Qty Unit reverse的狀況
                            // NULs and line breaks become spaces before splitting. A line made
                            // only of NULs, such as two of them, passes the blank test above but
                            // yields no tokens and is passed over by the length check.
                            txtLineTemp = txtLineTemp.Replace(System.Environment.NewLine, " ");
                            txtLineTemp = txtLineTemp.Replace("\0", " ");
                            txtLineTemp = txtLineTemp.TrimEnd();
                            string[] ctemp = txtLineTemp.Split(new string[] { " ", "\0" }, StringSplitOptions.RemoveEmptyEntries);
                            if (!(ctemp.Length == 0))
                            {
                                // Single-token and multi-token lines differ only when the parse is
                                // complete: a single token is added at once even if an item is
                                // pending, while several tokens are first merged into the pending
                                // item.
                                if (ctemp.Length == 1)
                                {
                                    tmpItem = GetItemValues(valueRects, tokenPositionList,
                                        txtLineTemp, priceIsNullOrEmpty, ctemp.Length, out tmpItem2IsAdd);
                                    if (tmpItem2IsAdd)
                                    {//若折扣已被剖析完成則直接加入
                                        retList.Add(tmpItem);
                                        tmpItem = new Item();
                                    }
                                    else
                                    {//折扣沒被剖析第一組,則依首項剖析
                                        if (tmpItem2 != null)
                                        {//若折扣沒被剖析第一組,但是有第二組了則則重搜
                                            // The three-argument GetData merges the current line
                                            // into the pending item and reports through
                                            // tmpItem2IsAdd whether the merged item is complete;
                                            // on false the merged item stays pending.
                                            tmpItem2 = MergeItems(valueRects, tmpItem2, tmpItem, out tmpItem2IsAdd);
                                            if (tmpItem2IsAdd) //搜尋到折扣且滿組則clear
                                            {
                                                retList.Add(tmpItem2);
                                                tmpItem2 = null;
                                            }
                                            else
                                            {
                                                tmpItem = new Item();
                                            }
                                        }
                                        else
                                        {//沒有折扣資訊完成第一組則暫存
                                            // An incomplete line with nothing pending becomes the
                                            // pending item.
                                            tmpItem2 = tmpItem;
                                            tmpItem = new Item();
                                        }
                                    }
                                }
                                else
                                {
                                    tmpItem = GetItemValues(valueRects, tokenPositionList,
                                        txtLineTemp, priceIsNullOrEmpty, ctemp.Length, out tmpItem2IsAdd);
                                    if (tmpItem2IsAdd)
                                    {//折扣已被剖析且滿則丟到模型塞回去
                                        if (tmpItem2 != null)
                                        {//在折扣前有資訊
                                            // A complete multi-token line that follows a pending
                                            // item is merged into it rather than added alone.
                                            tmpItem2 = MergeItems(valueRects, tmpItem2, tmpItem, out tmpItem2IsAdd);
                                            if (tmpItem2IsAdd)//搜尋到折扣且滿組則clear
                                            {
                                                retList.Add(tmpItem2);
                                                tmpItem2 = null;
                                            }
                                            else
                                            {
                                                tmpItem = new Item();
                                            }
                                        }
                                        else
                                        {//折扣前沒有暫存資訊，直接加入
                                            retList.Add(tmpItem);
                                            tmpItem = new Item();
                                            tmpItem2 = null;
                                        }
                                    }
                                    else
                                    {//若折扣有被拆開且第一行有折扣者
                                        if (tmpItem2 != null)
                                        {//若其併入
                                            tmpItem2 = MergeItems(valueRects, tmpItem2, tmpItem, out tmpItem2IsAdd);
                                            if (tmpItem2IsAdd)//合併完毕代表折扣完成則加入
                                            {
                                                retList.Add(tmpItem2);
                                                tmpItem2 = null;
                                            }
                                            else
                                            {
                                                tmpItem = new Item();
                                            }
                                        }
                                        else
                                        {//第一行就有折扣者
                                            // tmpItem is not replaced here, but the next parse
                                            // always reassigns it, so the pending item is not
                                            // overwritten.
                                            tmpItem2 = tmpItem;
                                        }
                                    }
                                }
                            }
                            index++;
                            itemCount++;
                        }
                    }//endwhile
                }//endif有商品名稱開始

            }//end try
            catch (Exception ex)
            {
                throw ex;
            }
            // Any item still held in tmpItem2 when the end line is reached is not included in the
            // returned list.
            return retList;
        }//end function


        /// <summary>
        /// 根據Y坐標進行資料抓取
        /// </summary>
        private List<Item> GetDataByCoorY2(List<InvoiceTagTableEntry> valueRects, Model Model, ref List<string> dSURSHPosition)
        {
            // Prepares the same line range as GetDataByCoorY, but finds the end tag's line with
            // GetCoorY2 and leaves all merging to SetItem.
            string[] txtLine = GetRenderedTextLines();
            List<Item> retList = new List<Item>();
            try
            {
                List<InvoiceTagTableEntry> tempValueRects = Model.TagTableList.OrderBy(i => i.StartY).ToList();
                Model.TagTableList = tempValueRects; //增加訖 aspose 的誤差回補

                List<TokenPosition> tokenPositionList = new List<TokenPosition>();
                valueRects = valueRects.OrderBy(i => i.StartY).ThenBy(i => i.StartX).ToList();
                bool startPrintItem = GetLineRowIndexValues(valueRects, txtLine, ref tokenPositionList);

                if (startPrintItem)
                {
                    int tempCoorY = ((TwcPoint)valueRects[valueRects.Count - 1].RectItemList[0].TextRect).CoorY;
                    // Find depends on the StartY sort just stored, returning the nearest tag below
                    // the lowest value tag.
                    InvoiceTagTableEntry tempRectItemPrice = Model.TagTableList.Find(i => (i.StartY > tempCoorY));//使用Linq找出第一個座標值>TextRect
                    TokenPosition endItemPosition = tempRectItemPrice == null ? null : GetTokenLocationInRenderedTextWithOption(txtLine, tempRectItemPrice.Text);

                    int endIndex = (endItemPosition == null ? txtLine.Length - 1 : endItemPosition.Y);
                    // Parsing starts one line after the first token position, which GetDataCoorY
                    // must have filled when it returned true.
                    int index = tokenPositionList[0].Y + 1;

                    bool priceIsNullOrEmpty = IsAllTagsAtSamePos(valueRects);
                    Item tmpItem = new Item();
                    Item tmpItem2 = null;
                    bool tmpItem2IsAdd = false;
                    int itemCount = 0;
                    while (index < endIndex)
                    {
                        string txtLineTemp = txtLine[index];
                        if ((txtLineTemp == "\0" || txtLineTemp == "" || txtLineTemp == System.Environment.NewLine || txtLineTemp.Trim() == string.Empty))
                        {//空白行略過
                            index++;
                            continue;
                        }
                        else
                        {//增加 aspose 修正及分拆 特別針對 Item Qty Unit reverse的狀況
                            txtLineTemp = txtLineTemp.Replace(System.Environment.NewLine, " ");
                            txtLineTemp = txtLineTemp.Replace("\0", " ");
                            txtLineTemp = txtLineTemp.TrimEnd();
                            string[] ctemp = txtLineTemp.Split(new string[] { " ", "\0" }, StringSplitOptions.RemoveEmptyEntries);
                            if (!(ctemp.Length == 0))
                            {
                                // Every non-blank line is parsed the same way regardless of token
                                // count. Model.Twc.ItemDescriptionExpansionType then decides how
                                // SetItem combines it with the pending item, and SetItem can
                                // replace tmpItem, tmpItem2 and tmpItem2IsAdd through ref.
                                tmpItem = GetItemValues(valueRects, tokenPositionList, txtLineTemp, priceIsNullOrEmpty, ctemp.Length, out tmpItem2IsAdd);
                                SetItem(Model.Twc.ItemDescriptionExpansionType, valueRects, ref tmpItem,
                                            ref tmpItem2, ref retList, ref tmpItem2IsAdd, ref dSURSHPosition);
                            }
                            index++;
                            itemCount++;
                        }
                    }//endwhile
                }//endif有商品名稱開始

            }//end try
            catch (Exception ex)
            {
                throw ex;
            }
            return retList;
        }//end function

        /// <summary>
        /// 依描述展開模式，將剖析出的商品資料合併或加入結果清單
        /// </summary>
        /// <param name="twcConfigDescriptionExpansionType"></param>
        /// <param name="valueRects"></param>
        private void SetItem(int twcConfigDescriptionExpansionType, List<InvoiceTagTableEntry> valueRects,
            ref Item tmpItem, ref Item tmpItem2, ref List<Item> retList, ref bool tmpItem2IsAdd, ref List<string> dSURSHPosition)
        {
            // Values other than 1 to 4 match no case, so nothing is ever added and each parsed
            // line is lost when the caller's next parse replaces tmpItem.
            switch (twcConfigDescriptionExpansionType)
            {
                // Mode 1 keeps only lines that parse as complete items; an incomplete line is
                // dropped because tmpItem is overwritten by the next parse.
                case 1:
                    if (tmpItem2IsAdd)//若折扣已被剖析完成則直接加入
                    {
                        retList.Add(tmpItem);
                        tmpItem = new Item();
                        tmpItem2 = null;
                    }
                    break;
                case 2:
                    if (tmpItem2IsAdd)//剖析完成則直接加入
                    {
                        retList.Add(tmpItem);
                        tmpItem = new Item();
                        tmpItem2 = null;
                    }
                    else if (retList.Count > 0 && tmpItem != null && !(string.IsNullOrEmpty(tmpItem.ItemDesc)))
                    {//描述併入前一筆商品
                        Item _tmpItem = retList[retList.Count - 1];
                        _tmpItem.ItemDesc = _tmpItem.ItemDesc + System.Environment.NewLine + tmpItem.ItemDesc;
                    }
                    break;
                case 3:
                    if (tmpItem2IsAdd)//若折扣已被剖析完成則直接加入
                    {
                        // Mode 3 first lets SURSHPositionCheck, given dSURSHPosition, overrule a
                        // complete parse; its result replaces tmpItem2IsAdd and chooses the branch
                        // below.
                        tmpItem2IsAdd = CalculateVariableGrid(tmpItem, valueRects, ja, ref dSURSHPosition);
                        if (tmpItem2IsAdd)
                        {
                            if (tmpItem2 == null)
                            {
                                retList.Add(tmpItem);
                                tmpItem = new Item();
                                break;
                            }
                            else
                            {
                                // A pending item takes in the current line, and the merged item is
                                // added only if the merge reports it complete.
                                tmpItem2 = MergeItems(valueRects, tmpItem2, tmpItem, out tmpItem2IsAdd);
                                if (tmpItem2IsAdd)//搜尋到折扣且滿組則clear
                                {
                                    retList.Add(tmpItem2);
                                    tmpItem = new Item();
                                    tmpItem2 = null;
                                    break;
                                }
                                else
                                {
                                    tmpItem = new Item();
                                }
                            }
                        }
                        else
                        {
                            // When the check rejects the line, only its description is kept. It
                            // starts a new pending item holding that description alone, or is
                            // appended on a new line to the pending item's description; the line's
                            // other fields are discarded.
                            if (tmpItem2 == null)
                            {
                                tmpItem2 = new Item();
                                tmpItem2.ItemDesc = tmpItem.ItemDesc;
                                tmpItem = new Item();
                            }
                            else
                            {
                                tmpItem2.ItemDesc += System.Environment.NewLine + tmpItem.ItemDesc;
                                tmpItem = new Item();

                            }
                        }

                    }
                    else
                    {
                        // An incomplete line follows the same rule as in GetDataByCoorY: merge
                        // into a pending item if there is one, otherwise become the pending item.
                        if (tmpItem2 != null)
                        {//若折扣沒被剖析第一組,但是有第二組了則則重搜
                            tmpItem2 = MergeItems(valueRects, tmpItem2, tmpItem, out tmpItem2IsAdd);
                            if (tmpItem2IsAdd) //搜尋到折扣且滿組則clear
                            {
                                retList.Add(tmpItem2);
                                tmpItem = new Item();
                                tmpItem2 = null;
                            }
                            else
                            {
                                tmpItem = new Item();
                            }
                        }
                        else
                        {//沒有折扣資訊完成第一組則暫存
                            tmpItem2 = tmpItem;
                            tmpItem = new Item();
                        }
                    }
                    break;
                case 4:
                    if (tmpItem2IsAdd)//折扣已被剖析且滿則丟到模型塞回去
                    {
                        if (tmpItem2 != null)
                        {//在折扣前有資訊
                            // Mode 4 treats incomplete lines as description text that comes before
                            // its item. When a complete line arrives, the held text is put in
                            // front of its description. Example: a line with only Organic, then a
                            // complete line with description Apple, gives Organic and Apple on two
                            // lines. Only the pending ItemDesc is carried over; its other fields
                            // are discarded.
                            tmpItem.ItemDesc = tmpItem2.ItemDesc + System.Environment.NewLine + tmpItem.ItemDesc;
                            retList.Add(tmpItem);
                            tmpItem = new Item();
                            tmpItem2 = null;
                        }
                        else
                        {//折扣丟了新的塞入
                            retList.Add(tmpItem);
                            tmpItem = new Item();
                            tmpItem2 = null;
                        }
                    }
                    else
                    {
                        if (tmpItem2 != null)
                        {//描述併入暫存的商品
                            // Further incomplete lines keep piling onto the pending description,
                            // each on a new line, until a complete line takes them.
                            tmpItem2.ItemDesc = tmpItem2.ItemDesc + System.Environment.NewLine + tmpItem.ItemDesc;
                            tmpItem = new Item();
                        }
                        else
                        {//沒有折扣資訊完成第一組則暫存
                            tmpItem2 = tmpItem;
                            tmpItem = new Item();
                        }
                    }
                    break;
            }
        }
        #endregion Private Method
    }//end class
}//end namespace
