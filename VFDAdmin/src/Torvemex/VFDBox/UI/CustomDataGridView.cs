/*
 * Shows text as a read-only grid with one character per cell. The text comes from plain strings
 * (LoadText), from one layout object's positioned rects (LoadSingleLayout), or from several such
 * pages stacked with an end-of-page row each (LoadPages, which sizes the columns and then calls
 * RenderLayout once per page). Every cell's Tag holds a CellData recording whether the cell counts
 * as text and which rect owns it; for blank columns between rects it also records a pixel width,
 * which getCells and calCutPixel derive from the rects' graphic and text coordinates. The
 * selection override limits a selection to one row and to cells marked as text, and
 * GetSelectedText, GetSelectedRects and GetSelectionMargins read the result back through the same
 * tags. The colour setters must be called before a layout is loaded, because the colours are
 * copied into cell styles as cells are built, and every load that passes its checks first removes
 * all rows and columns and restores the starting font.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Drawing;

using Torvemex.VFDBox.Core.Logging;
using Torvemex.VFDBox.Common.Xml;
using Torvemex.VFDBox.Common;

namespace Torvemex.VFDBox.UI
{
    /// <summary>
    /// DataGridView自定义类
    /// </summary>
    public sealed class CustomDataGridView : DataGridView
    {
        /// <summary>
        /// 默认列宽
        /// </summary>
        private int defaultWidth = 14;

        /// <summary>
        /// 默认行高
        /// </summary>
        private int defaultHeight = 15;

        /// <summary>
        /// 最大列宽
        /// </summary>
        private int maxWidth = 600;

        /// <summary>
        /// 替换文本背景颜色
        /// </summary>
        private Color replaceMessageColor;

        /// <summary>
        /// 普通文本背景颜色
        /// </summary>
        private Color textMessageColor;

        /// <summary>
        /// 页末文本背景颜色
        /// </summary>
        private Color EndmessageColor;

        /// <summary>
        /// 设置初始化内容
        /// </summary>
        private Font initialFont;

        /// <summary>
        /// Container for dispose
        /// </summary>
        private IContainer components;

        /// <summary>
        /// constructor
        /// </summary>
        public CustomDataGridView()
        {
            InitializeComponent();
            // The starting font is saved so that clear() can undo any zoom applied by
            // IncreaseCellSize or DecreaseCellSize when new content is loaded.
            initialFont = this.Font;

            ControlHelper.SetDataGridView(this, true);
        }

        /// <summary>
        /// 获取普通文本背景颜色
        /// </summary>
        public Color EmptyCellColor()
        {
            // Background for layout cells that carry no text. RenderLayout and LoadSingleLayout
            // copy it into each cell's style as they build the cell, so a new value shows only
            // after the next load.
            return textMessageColor;
        }

        /// <summary>
        /// 设置普通文本背景颜色
        /// </summary>
        /// <param name="colour">全局配置定义颜色</param>
        public void EmptyCellColor(Color colour)
        {
            textMessageColor = colour;
        }

        /// <summary>
        /// 获取替换文本背景颜色
        /// </summary>
        public Color FilledCellColor()
        {
            // Used for cells holding characters, and for the blank cells left of a row's last
            // character that the fill pass marks as part of the text.
            return replaceMessageColor;
        }

        /// <summary>
        /// 设置替换文本背景颜色
        /// </summary>
        /// <param name="colour">全局配置定义颜色</param>
        public void FilledCellColor(Color colour)
        {
            replaceMessageColor = colour;
        }

        /// <summary>
        /// 获取页末文本背景颜色
        /// </summary>
        public Color SummaryCellColor()
        {
            // Used only for the end-of-page row that RenderLayout appends below each page.
            return EndmessageColor;
        }

        /// <summary>
        /// 设置页末文本背景颜色
        /// </summary>
        /// <param name="colour">全局配置定义颜色</param>
        public void SummaryCellColor(Color colour)
        {
            EndmessageColor = colour;
        }

        /// <summary>
        /// 清空当前全部格子和颜色
        /// </summary>
        private void clear()
        {
            // The font is reset first to undo zoom. Rows and then columns are removed one at a
            // time from the front until both collections are empty.
            Font = initialFont;
            while (this.Rows.Count > 0)
            {
                this.Rows.RemoveAt(0);
            }

            while (this.Columns.Count > 0)
            {
                this.Columns.RemoveAt(0);
            }
        }

        /// <summary>
        /// 取得字符串集合最大长度
        /// </summary>
        /// <param name="strArray">字符串集合</param>
        /// <returns>最大长度</returns>
        private int getColumnCount(string[] strArray)
        {
            // Returns the length of the longest string, or 0 for an empty array. LoadText uses it
            // as the column count, so {"AB","CDE"} gives 3.
            int intRet = 0;

            int len;

            for (int i = 0; i < strArray.Length; i++)
            {
                len = strArray[i].Length;
                intRet = intRet < len ? len : intRet;
            }

            return intRet;
        }

        /// <summary>
        /// 生成屏幕列
        /// </summary>
        /// <param name="intColumnCount">屏幕列数</param>
        private void addColumn(int intColumnCount)
        {
            // Columns are named and headed C0, C1 and so on in index order, are read-only, and all
            // start at defaultWidth. Their width changes later only through IncreaseCellSize and
            // DecreaseCellSize.
            DataGridViewTextBoxColumn dataGridViewTextColumn;
            for (int i = 0; i < intColumnCount; i++)
            {
                dataGridViewTextColumn = new DataGridViewTextBoxColumn();
                dataGridViewTextColumn.Name = "C" + i;
                dataGridViewTextColumn.HeaderText = "C" + i;
                dataGridViewTextColumn.ReadOnly = true;
                dataGridViewTextColumn.Width = defaultWidth;
                dataGridViewTextColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

                this.Columns.Add(dataGridViewTextColumn);
            }
        }

        /// <summary>
        /// 取得单页的矩形元素列数
        /// </summary>
        /// <param name="twc">电子流程头对象</param>
        /// <returns>矩形元素列数</returns>
        private int getColumnCount(Twc twc)
        {
            // The column count is one past the rightmost character of any rect. A rect at CoorX 5
            // with text "abc" fills columns 5 to 7 and so asks for 8 columns. An empty
            // RectItemList gives 0, which callers report with a warning.
            int intRet = 0;
            int intTemp = 0;

            foreach (TwcRect twcRect in twc.RectItemList)
            {
                intTemp = twcRect.TextRect.CoorX + twcRect.Text.Length;
                intRet = intRet < intTemp ? intTemp : intRet;
            }
            return intRet;
        }

        /// <summary>
        /// 取得单页的矩形元素行数
        /// </summary>
        /// <param name="twc">电子流程头对象</param>
        /// <returns>矩形元素行数</returns>
        private int getRowCount(Twc twc)
        {
            // Returns the largest CoorY, which is the last row index and not a count, so every
            // caller adds 1. With rects on rows 0 and 2 this returns 2, and the page gets 3 text
            // rows.
            int intRet = 0;
            int intTemp = 0;

            foreach (TwcRect twcRect in twc.RectItemList)
            {
                intTemp = twcRect.TextRect.CoorY;
                intRet = intRet < intTemp ? intTemp : intRet;
            }
            return intRet;
        }

        /// <summary>
        /// 选中事件 用于处理禁止选择隐藏cell的问题
        /// </summary>
        /// <param name="e">事件参数</param>
        protected override void OnSelectionChanged(EventArgs e)
        {
            // The selection is narrowed in two passes before base.OnSelectionChanged raises the
            // event, so listeners see only the narrowed result.
            int c = 0;

            if (SelectedCells != null && SelectedCells.Count > 0)
            {
                c = SelectedCells.Count;
            }

            // When several cells are selected, only those on the row of the last entry in
            // SelectedCells are kept, so a selection never spans rows.
            if (c > 1)
            {
                int index = SelectedCells[SelectedCells.Count - 1].RowIndex;
                // The cells to drop are gathered first and deselected afterwards, because
                // deselecting inside the loop would shift the SelectedCells indexes being walked.
                List<DataGridViewCell> deselectList = new List<DataGridViewCell>();

                for (int i = 0; i < SelectedCells.Count; i++)
                {
                    if (SelectedCells[i].RowIndex != index)
                    {
                        deselectList.Add(SelectedCells[i]);
                    }
                }

                foreach (DataGridViewCell dc in deselectList)
                {
                    dc.Selected = false;
                }
            }

            // Second pass: any selected cell whose Tag is null, or whose CellData has HasValue
            // false, is deselected, so only cells marked as text can stay selected.
            if (SelectedCells.Count > 0)
            {
                List<DataGridViewCell> deselectList = new List<DataGridViewCell>();
                CellData tag;

                for (int i = 0; i < SelectedCells.Count; i++)
                {
                    tag = (CellData)SelectedCells[i].Tag;

                    if (tag == null || !tag.HasValue)
                    {
                        deselectList.Add(SelectedCells[i]);
                    }
                }
                foreach (DataGridViewCell dc in deselectList)
                {
                    dc.Selected = false;
                }
            }
            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// 创建电子流程显示文本
        /// </summary>
        /// <param name="strMessage">需要显示的字符串</param>
        public void LoadText(string[] strMessage)
        {
            // Builds one row per string and one column per character of the longest string.
            // Shorter strings are padded with light-gray cells whose CellData is created with
            // false. For {"AB","C"} the grid is 2 by 2 and cell (1,1) is padding.
            int intRow = 0;     //控件行数
            int intColumn = 0;  //控件列数

            intColumn = getColumnCount(strMessage);
            intRow = strMessage.Length;

            // An empty array, or one holding only empty strings, shows a warning and returns
            // before clear(), so the previous content stays on screen.
            if (intRow == 0 || intColumn == 0)
            {
                MessageBox.Show("警告显示不符合规定,请重定义编辑！");
                return;
            }

            clear();
            addColumn(intColumn);

            for (int rowIndex = 0; rowIndex < intRow; rowIndex++)
            {
                // RowTemplate.Height is set before each Rows.Add so that new rows take
                // defaultHeight whatever zoom was applied earlier; existing columns keep their
                // current width.
                RowTemplate.Height = defaultHeight;
                Rows.Add();

                string value = strMessage[rowIndex];

                for (int colIndex = 0; colIndex < intColumn; colIndex++)
                {
                    if (colIndex < value.Length)
                    {
                        string str = value[colIndex].ToString();
                        this[colIndex, rowIndex].Value = str;
                        this[colIndex, rowIndex].Tag = new CellData(true);
                    }
                    else
                    {
                        string str = "  ";
                        this[colIndex, rowIndex].Style.BackColor = Color.LightGray;//基本文本颜色
                        this[colIndex, rowIndex].Tag = new CellData(false);
                    }
                }
            }
        }

        /// <summary>
        /// 创建电子流程显示列
        /// </summary>
        /// <param name="twc">电子流程头对象</param>
        /// <param name="intBeginRow">页面显示起始行数</param>
        /// <param name="intPage">当前页码</param>
        /// <param name="intMaxColumn">最大占行数</param>
        public int RenderLayout(Twc twc, int intBeginRow, int intPage, int intMaxColumn)
        {
            // Appends one page below the rows already present, starting at intBeginRow, which must
            // equal the current row count because Rows.Add always appends. The columns must
            // already exist, as LoadPages creates them. The method returns the number of rows it
            // used, the page's text rows plus one end row, so the caller can advance to the next
            // page.
            int intColumnCount = 0; //控件列数
            int intRowCount = 0;    //控件行数
            int intIndex = 0;

            string str = string.Empty;

            intColumnCount = getColumnCount(twc);
            // Example: rects on rows 0 to 2 give intRowCount 3. The page then occupies 4 grid rows
            // including its end row, and 4 is returned.
            intRowCount = getRowCount(twc) + 1;

            #region 初始判断
            if (intRowCount == 0 && intColumnCount == 0)
            {
                MessageBox.Show("警告显示不符合规定,请重定义编辑！");
                return 0;
            }

            // A page wider than maxWidth (600) columns is refused with a message, no rows are
            // added and 0 is returned.
            if (intColumnCount > maxWidth)
            {
                MessageBox.Show("一行超过600个文本，无法显示！");
                return 0;
            }

            // A positive intMaxColumn widens the page to the full grid width so every page fills
            // all columns; the larger of the two values wins.
            if (intMaxColumn > 0)
            {
                intColumnCount = intColumnCount > intMaxColumn ? intColumnCount : intMaxColumn;
            }
            #endregion

            #region region 填充黑色背景
            // All intRowCount + 1 rows, end row included, first get blank text, the empty-cell
            // colour and a fresh CellData. This lets the passes below cast every Tag without a
            // null check.
            for (int rowIndex = intBeginRow; rowIndex < intRowCount + 1 + intBeginRow; rowIndex++)
            {
                RowTemplate.Height = defaultHeight;
                Rows.Add();

                for (int columnIndex = 0; columnIndex < intColumnCount; columnIndex++)
                {
                    str = "  ";

                    this[columnIndex, rowIndex].Style.BackColor = textMessageColor;//基本文本颜色
                    this[columnIndex, rowIndex].Tag = new CellData(false);
                    this[columnIndex, rowIndex].Value = str;
                }
            }
            #endregion

            intIndex = 0;
            bool hasError = false;

            for (int rowIndex = intBeginRow; rowIndex < intRowCount + intBeginRow; rowIndex++)
            {
                // intIndex is the row number within the page and is matched against CoorY. The
                // row's items are sorted left to right so that getCells can measure gaps between
                // neighbours.
                var rectItems = twc.RectItemList.Where(item => item.TextRect.CoorY == intIndex).OrderBy(item => item.TextRect.CoorX).ToList();

                if (rectItems != null && rectItems.Count > 0)
                {
                    // The first item's PageWidth is used for the whole row when sizing the blank
                    // run after the row's last item.
                    CellData[] gridCells = getCells(intColumnCount, rectItems[0].PageWidth, rectItems);

                    // A null result means getCells caught an exception. The row is left as
                    // background, and hasError triggers the direct placement pass below.
                    if (gridCells == null || gridCells.Length == 0)
                    {

                        VFDLogger.LogErrorMessage("程序内部错误，单行显示出现异常！");
                        hasError = true;
                    }
                    else
                    {
                        // getCells fills every column, so on a row with rects every cell gets
                        // HasValue. Character cells take the text colour and their owning rect.
                        // Blank cells become icon cells that hold a per-column pixel width and
                        // keep the empty-cell colour.
                        for (int i = 0; i < intColumnCount; i++)
                        {
                            if (!gridCells[i].IsIcon)
                            {
                                this[i, rowIndex].Value = gridCells[i].Char;
                                this[i, rowIndex].ToolTipText = gridCells[i].RectItem.ToString(true);
                                ((CellData)this[i, rowIndex].Tag).HasValue = true;
                                this[i, rowIndex].Style.BackColor = replaceMessageColor;//显示属性A文本颜色
                                ((CellData)this[i, rowIndex].Tag).RectItem = gridCells[i].RectItem;
                            }
                            else
                            {
                                ((CellData)this[i, rowIndex].Tag).IsIcon = true;
                                ((CellData)this[i, rowIndex].Tag).HasValue = true;
                                ((CellData)this[i, rowIndex].Tag).RectItem = null;
                                ((CellData)this[i, rowIndex].Tag).IconRectItem = gridCells[i].IconRectItem;
                                // The tooltip appends the pixel width stored for this blank
                                // column.
                                this[i, rowIndex].ToolTipText = "钱币图标" + gridCells[i].IconRectItem.ToString();
                            }
                        }
                    }
                }

                intIndex++;

            }

            #region 处理一般报文串数据
            // Fallback used when any row failed: every rect on the page is written again,
            // character by character, at its text coordinates offset by intBeginRow, as
            // LoadSingleLayout does, and no icon cells are made.
            if (hasError)
            {
                foreach (TwcRect twcRect in twc.RectItemList)
                {
                    int rowIndex = twcRect.TextRect.CoorY + intBeginRow;
                    int columnIndex;

                    for (int i = 0; i < twcRect.Text.Length; i++)
                    {
                        columnIndex = twcRect.TextRect.CoorX + i;
                        str = twcRect.Text[i].ToString();

                        this[columnIndex, rowIndex].Value = str;
                        this[columnIndex, rowIndex].ToolTipText = twcRect.ToString(true);
                        ((CellData)this[columnIndex, rowIndex].Tag).HasValue = true;
                        this[columnIndex, rowIndex].Style.BackColor = replaceMessageColor;//口令、账号、提示、签章颜色
                        ((CellData)this[columnIndex, rowIndex].Tag).RectItem = twcRect;
                    }
                }
            }
            #endregion

            #region 填充底色
            bool coverBlank = false;

            // Each row is scanned right to left. Once a cell with HasValue is met, every unmarked
            // cell to its left is marked and coloured as text, so gaps before the last character
            // become selectable while cells after it stay blank. In an 8-column row with
            // characters only in columns 3 and 4, columns 0 to 2 are filled and columns 5 to 7 are
            // not.
            for (int rowIndex = intBeginRow; rowIndex < intRowCount + intBeginRow; rowIndex++)
            {
                coverBlank = false;

                for (int colIndex = intColumnCount - 1; colIndex >= 0; colIndex--)
                {
                    if (((CellData)this[colIndex, rowIndex].Tag).HasValue)
                    {
                        coverBlank = true;
                    }

                    if (coverBlank && !((CellData)this[colIndex, rowIndex].Tag).HasValue)
                    {
                        ((CellData)this[colIndex, rowIndex].Tag).HasValue = true;
                        this[colIndex, rowIndex].Style.BackColor = replaceMessageColor;
                    }
                }
            }
            #endregion

            // The end row sits right after the text rows, at intRowCount + intBeginRow. It gets
            // the summary colour and blank values, and its Tag keeps the CellData from the
            // background pass, since the fill loops stop before this row.
            Color backgroundColor = EndmessageColor;//当前页结束行

            string pageText = string.Format("，，，，，，，第{0}页 完结，，，，，，，，，，，，，，，，，，，，", intPage);
            int endRowIndex = intRowCount + intBeginRow;//页结束行标志

            for (int columnIndex = 0; columnIndex < intColumnCount; columnIndex++)
            {
                str = "  ";
                this[columnIndex, endRowIndex].Style.BackColor = backgroundColor;//页结束行背景颜色
                this[columnIndex, endRowIndex].Value = str;
            }

            // The page marker is written one character per column only when it is shorter than the
            // column count; otherwise the end row stays blank.
            if (pageText.Length < intColumnCount)
            {
                for (int cloumnIndex = 0; cloumnIndex < pageText.Length; cloumnIndex++)
                {
                    str = pageText[cloumnIndex].ToString();
                    this[cloumnIndex, endRowIndex].Value = str;
                }
            }

            return intRowCount + 1;
        }

        /// <summary>
        /// 取得节点数据
        /// </summary>
        /// <param name="columnCount">窗口列数</param>
        /// <param name="pageWidth">页宽</param>
        /// <param name="rectItems">节点列表</param>
        /// <returns>描画用数据</returns>
        private CellData[] getCells(int columnCount, double pageWidth, List<TwcRect> rectItems)
        {
            // Builds one CellData per column for a row. A column with a character gets that
            // character and its rect. An empty column becomes an icon cell whose IconRectItem is
            // the number of pixels one text column stands for in that gap, as computed by
            // calCutPixel.
            CellData[] gridCells = new CellData[columnCount];

            try
            {
                TwcRect lastRectItem = null;

                //把每行的元素拿出来，进行编号
                CharCell[] rectCharArray = getRectCharedCells(columnCount, rectItems);
                // removePixel caches the width of the trailing gap after the last rect, so
                // calCutPixel runs only once for all trailing columns.
                double removePixel = 0;
                bool hasCalculated = false;

                for (int i = 0; i < columnCount; i++)
                {
                    if (rectCharArray[i] == null)
                    {
                        //该列没有有数据，需要背景列
                        double cutPixel = 0;

                        // Before the row's first character column, the gap is measured from the
                        // left edge up to the first rect of the row.
                        if (lastRectItem == null)
                        {
                            cutPixel = calCutPixel(null, rectItems[0], pageWidth, columnCount);
                        }
                        else
                        {
                            // lastRectItem is the rect owning the nearest character column to the
                            // left. The gap is measured from it to the next item in the sorted
                            // list, or to the page edge when it is the last item.
                            int index = rectItems.IndexOf(lastRectItem);

                            if (index != -1)
                            {
                                if (index == rectItems.Count - 1)
                                {
                                    if (!hasCalculated)
                                    {
                                        cutPixel = calCutPixel(lastRectItem, null, pageWidth, columnCount);
                                        hasCalculated = true;
                                        removePixel = cutPixel;
                                    }
                                    else
                                    {
                                        cutPixel = removePixel;
                                    }
                                }
                                else
                                {
                                    // Example: the last rect's text ends before column 10 and its
                                    // graphic spans X 100 with width 40; the next rect's text
                                    // starts at column 14 at X 201. Then (201 - 141) / 4 gives 15
                                    // pixels per blank column.
                                    cutPixel = calCutPixel(lastRectItem, rectItems[index + 1], pageWidth, columnCount);
                                }
                            }
                        }

                        CellData cell = new CellData(true);
                        cell.IsIcon = true;
                        cell.IconRectItem = cutPixel;
                        gridCells[i] = cell;
                    }
                    else
                    {
                        CellData cell = new CellData(true);
                        cell.Char = rectCharArray[i].Character;
                        cell.RectItem = rectCharArray[i].RectItem;
                        cell.IsIcon = false;
                        gridCells[i] = cell;

                        // lastRectItem is updated only on character columns, so every blank column
                        // in one run shares the same pair of neighbours and the same width.
                        lastRectItem = rectCharArray[i].RectItem;

                    }

                }
            }
            catch (Exception e)
            {
                // Any exception is logged and turned into a null result, which RenderLayout treats
                // as a row error and answers with its direct placement pass.
                VFDLogger.LogErrorMessage("矩形排序过程中出现错误：" + e.Message);
                gridCells = null;
            }

            return gridCells;
        }

        /// <summary>
        /// 把一行矩形元素，根据其文本所在的坐标进行重分配
        /// </summary>
        /// <param name="columnCount"></param>
        /// <param name="rectItemList"></param>
        /// <returns></returns>
        private CharCell[] getRectCharedCells(int columnCount, List<TwcRect> rectItemList)
        {
            // Places every character of every rect at column CoorX + i; where rects overlap, the
            // later item in the list wins. Columns that no rect covers stay null and become icon
            // cells in getCells. A position outside 0 to columnCount - 1 throws
            // IndexOutOfRangeException, which getCells catches.
            CharCell[] itemArray = new CharCell[columnCount];

            foreach (TwcRect item in rectItemList)
            {
                int position = 0;
                string text = string.Empty;

                for (int i = 0; i < item.Text.Length; i++)
                {
                    CharCell charItem = new CharCell();
                    position = item.TextRect.CoorX + i;
                    text = item.Text[i].ToString();
                    charItem.Character = text;
                    charItem.RectItem = item;
                    itemArray[position] = charItem;

                }
            }

            return itemArray;
        }

        /// <summary>
        /// 根据两个矩形框计算其分裂的像素数
        /// </summary>
        /// <param name="lastRectItem">上一个矩形元素</param>
        /// <param name="nextRectItem">下一个矩形元素</param>
        /// <param name="pageWidth">页宽度</param>
        /// <param name="columnCount">总字符数</param>
        /// <returns></returns>
        private double calCutPixel(TwcRect lastRectItem, TwcRect nextRectItem, double pageWidth, int columnCount)
        {
            // Returns the pixel width of one blank text column in a gap: the gap's pixels divided
            // by its character count. When both rects are null the result is 0.
            double result = 0;

            if (lastRectItem == null)
            {
                if (nextRectItem == null)
                {
                    return result;
                }

                // Leading gap: the pixels before the first rect's graphic X, less one, are spread
                // over the CoorX columns that come before its text. X 61 at CoorX 4 gives 60 / 4 =
                // 15.
                int nextCharIndex = nextRectItem.TextRect.CoorX;
                result = (nextRectItem.GraphicRect.CoorX - 1d) / (nextCharIndex);
            }
            else if (nextRectItem == null)
            {
                if (lastRectItem == null)
                {
                    return result;
                }

                // Trailing gap: when there is no page width the result is 0. Otherwise the pixels
                // from the last rect's right edge plus one up to pageWidth are spread over the
                // columns from its text end to columnCount. For example, pageWidth 500 and a rect
                // at X 400 with width 39, whose text ends at column 20 of 30, give (500 - 440) /
                // 10 = 6.
                if (pageWidth == 0)
                {
                    result = 0;
                }
                else
                {
                    int num = columnCount - (lastRectItem.TextRect.CoorX + lastRectItem.Text.Length);
                    result = (pageWidth - (lastRectItem.GraphicRect.CoorX + lastRectItem.GraphicRect.Width + 1d)) / num;
                }
            }
            else
            {
                // Between two rects the same division covers the space from the left rect's right
                // edge plus one to the right rect's X, over the text columns between them.
                int plotTxt = nextRectItem.TextRect.CoorX - (lastRectItem.TextRect.CoorX + lastRectItem.Text.Length);
                result = (nextRectItem.GraphicRect.CoorX - (lastRectItem.GraphicRect.CoorX + lastRectItem.GraphicRect.Width + 1d)) / plotTxt;
            }

            return result;
        }

        /// <summary>
        /// 根据电子流程创建屏幕帖子
        /// </summary>
        /// <param name="twcList">电子流程头对象列表</param>
        public void LoadPages(List<Twc> twcList)
        {
            // Sizes the grid for all pages at once. The column count is the widest page, and each
            // page adds max CoorY + 1 text rows. Each page is then rendered below the previous
            // one, with page numbers starting at 1 and every page padded to the full width.
            int intRow = 0;
            int intColumn = 0;
            int intRowCount = 0;
            int intColumnCount = 0;

            foreach (Twc twc in twcList)
            {
                intColumnCount = getColumnCount(twc);
                intRowCount = getRowCount(twc) + 1;
                intRow += intRowCount;
                intColumn = (intColumn > intColumnCount) ? intColumn : intColumnCount;
            }

            // An empty list, or pages with no text, shows a warning and leaves the current grid
            // untouched, since clear() has not yet run.
            if (intRow == 0 || intColumn == 0)
            {
                MessageBox.Show("警告显示不符合规定,请重定义编辑！");
                return;
            }
            if (intColumn > maxWidth)
            {
                MessageBox.Show("一行超过600个文本，无法显示！");
                return;
            }

            clear();

            intRowCount = intRow + twcList.Count;
            intColumnCount = intColumn;

            addColumn(intColumn);

            int intBeginRow = 0;
            int intPage = 0;

            foreach (Twc twc in twcList)
            {
                intPage++;

                // RenderLayout returns the rows it used, text rows plus the end row, and this sum
                // becomes the next page's start row.
                intBeginRow += RenderLayout(twc, intBeginRow, intPage, intColumn);
            }
        }


        /// <summary>
        /// 创建屏幕电子流程显示
        /// </summary>
        /// <param name="twc">电子流程头对象</param>
        public void LoadSingleLayout(Twc twc)
        {
            // Shows a single layout without icon cells or an end row. There are max CoorY + 1
            // rows, the columns reach the rightmost character, and each rect's text is written
            // directly at its coordinates.
            int intRow = 0;
            int intColumn = 0;
            string str = string.Empty;

            intColumn = getColumnCount(twc);
            intRow = getRowCount(twc) + 1;

            if (intRow == 0 || intColumn == 0)
            {
                MessageBox.Show("警告显示不符合规定,请重定义编辑！");
                return;
            }
            if (intColumn > maxWidth)
            {
                MessageBox.Show("一行超过600个文本，无法显示！");
                return;
            }

            clear();
            addColumn(intColumn);

            //填充黑色背景
            for (int rowIndex = 0; rowIndex < intRow; rowIndex++)
            {
                RowTemplate.Height = defaultHeight;
                Rows.Add();

                for (int columnIndex = 0; columnIndex < intColumn; columnIndex++)
                {
                    str = "  ";

                    this[columnIndex, rowIndex].Style.BackColor = textMessageColor;//基本文本背景颜色

                    this[columnIndex, rowIndex].Tag = new CellData(false);

                    this[columnIndex, rowIndex].Value = str;
                }
            }

            // Where rects overlap, later ones overwrite earlier ones. Each character cell gets its
            // owning rect, that rect's tooltip and the text colour.
            foreach (TwcRect twcRect in twc.RectItemList)
            {
                int rowIndex = twcRect.TextRect.CoorY;
                int columnIndex;

                for (int i = 0; i < twcRect.Text.Length; i++)
                {
                    columnIndex = twcRect.TextRect.CoorX + i;
                    str = twcRect.Text[i].ToString();

                    this[columnIndex, rowIndex].Value = str;
                    this[columnIndex, rowIndex].ToolTipText = twcRect.ToString(true);
                    ((CellData)this[columnIndex, rowIndex].Tag).HasValue = true;
                    this[columnIndex, rowIndex].Style.BackColor = replaceMessageColor;//基本文本颜色
                    ((CellData)this[columnIndex, rowIndex].Tag).RectItem = twcRect;
                }
            }

            // Same right-to-left fill as in RenderLayout: unmarked cells before the last character
            // of a row are marked and coloured as text.
            bool coverBlank = false;

            for (int rowIndex = 0; rowIndex < intRow; rowIndex++)
            {
                coverBlank = false;

                for (int colIndex = intColumn - 1; colIndex >= 0; colIndex--)
                {
                    if (((CellData)this[colIndex, rowIndex].Tag).HasValue)
                    {
                        coverBlank = true;
                    }

                    if (coverBlank && !((CellData)this[colIndex, rowIndex].Tag).HasValue)
                    {
                        ((CellData)this[colIndex, rowIndex].Tag).HasValue = true;
                        this[colIndex, rowIndex].Style.BackColor = replaceMessageColor;
                    }
                }
            }
        }

        /// <summary>
        /// 清空显示内容
        /// </summary>
        public void Reset()
        {
            // Besides removing all rows and columns, this restores the starting font and so undoes
            // any zoom.
            clear();
        }

        /// <summary>
        /// 放大显示信息
        /// </summary>
        public void IncreaseCellSize()
        {
            // heightChange (4) is applied to both column widths and row heights, and widthChange
            // (2) to the font size. Nothing changes once the first column is 32 pixels or wider,
            // so from the default 14 the widths go 18, 22, 26, 30, 34 and then stop.
            float heightChange = 4;
            float widthChange = 2;

            if (ColumnCount > 0 && Columns[0].Width >= 32)
            {
                return;
            }

            #region 调整改变列宽
            if (ColumnCount > 0)
            {
                for (int i = 0; i < ColumnCount; i++)
                {
                    Columns[i].Width += (int)heightChange;
                }
            }
            #endregion

            #region 调整改变行高
            if (RowCount > 0)
            {
                for (int i = 0; i < RowCount; i++)
                {
                    Rows[i].Height += (int)heightChange;
                }
            }
            #endregion

            #region 调整改变字体
            // The font grows only when the grid has rows or columns, so an empty grid keeps its
            // size.
            if (RowCount > 0 || ColumnCount > 0)
            {
                Font newFont = new Font(Font.Name,
                                        Font.Size + widthChange,
                                        Font.Style,
                                        Font.Unit,
                                        Font.GdiCharSet,
                                        Font.GdiVerticalFont);
                Font = newFont;
            }
            #endregion
        }

        /// <summary>
        /// 缩小显示信息
        /// </summary>
        public void DecreaseCellSize()
        {
            // Shrinks by the same steps. Nothing changes once the first column is 12 or narrower,
            // so from 14 one call reaches 10 and the next returns at once. Widths and heights not
            // above 4, and a font size not above 2, are left as they are.
            float heightChange = 4;
            float widthChange = 2;

            if (ColumnCount > 0 && Columns[0].Width <= 12)
            {
                return;
            }

            #region 调整改变列宽
            if (ColumnCount > 0)
            {
                for (int i = 0; i < ColumnCount; i++)
                {
                    if (Columns[i].Width > heightChange)
                    {
                        Columns[i].Width -= (int)heightChange;
                    }
                }
            }
            #endregion

            #region 调整改变列高
            if (RowCount > 0)
            {
                for (int i = 0; i < RowCount; i++)
                {
                    if (Rows[i].Height > heightChange)
                    {
                        Rows[i].Height -= (int)heightChange;
                    }
                }
            }
            #endregion

            #region 调整改变字号
            if (RowCount > 0 || ColumnCount > 0)
            {
                if (Font.Size > widthChange)
                {
                    float txt = Font.Size - widthChange;
                    Font newFont = new Font(Font.Name,
                                            txt,
                                            Font.Style,
                                            Font.Unit,
                                            Font.GdiCharSet,
                                            Font.GdiVerticalFont);
                    Font = newFont;
                }
            }
            #endregion
        }

        /// <summary>
        /// 取得当前控件中在SelecttedCells选中的内容
        /// </summary>
        /// <returns></returns>
        public string GetSelectedText()
        {
            // Joins the selected cells' values ordered by column. Because the selection is held to
            // one row, this reads that row left to right. Icon cells add their two-space value,
            // and a null Value adds nothing.
            StringBuilder sb = new StringBuilder(string.Empty);

            List<DataGridViewCell> selectedList = new List<DataGridViewCell>();


            foreach (DataGridViewCell dvc in this.SelectedCells)
            {
                selectedList.Add(dvc);
            }

            foreach (DataGridViewCell dvc in selectedList.OrderBy(item => item.ColumnIndex))
            {
                sb.Append((string)dvc.Value);
            }

            return sb.ToString();

        }

        /// <summary>
        /// 统计选中的图标单元格中位于左右矩形元素之外的像素值
        /// </summary>
        /// <param name="leftRectItem">左侧矩形元素</param>
        /// <param name="rightRectItem">右侧矩形元素</param>
        /// <returns></returns>
        public CellRangeSelection GetSelectionMargins(TwcRect leftRectItem, TwcRect rightRectItem)
        {
            // Sums the pixel widths of selected icon cells. Those left of leftRectItem's first
            // character go into LeftCount, those right of rightRectItem's last character go into
            // RightCount, and icon cells between the two are not counted. With leftRectItem at
            // CoorX 5 and rightRectItem at CoorX 12 with text "ab", columns below 5 count left and
            // columns above 13 count right.
            CellRangeSelection kind = new CellRangeSelection();

            int leftColumn = leftRectItem.TextRect.CoorX;
            int rightColumn = rightRectItem.TextRect.CoorX + (rightRectItem.Text.Length - 1);

            for (int i = this.SelectedCells.Count - 1; i >= 0; i--)
            {
                DataGridViewCell dvc = this.SelectedCells[i];

                if (dvc.Tag != null && ((CellData)dvc.Tag).IsIcon)
                {
                    if (dvc.ColumnIndex < leftColumn)
                    {
                        kind.LeftCount += ((CellData)dvc.Tag).IconRectItem;
                    }
                    else if (dvc.ColumnIndex > rightColumn)
                    {
                        kind.RightCount += ((CellData)dvc.Tag).IconRectItem;
                    }
                }
            }
            return kind;

        }

        /// <summary>
        /// 取得选取的矩形列表
        /// </summary>
        /// <returns></returns>
        public List<TwcRect> GetSelectedRects()
        {
            // Collects each distinct RectItem of the selected cells, compared with Equals, in
            // SelectedCells order. Cells whose Tag is null or whose RectItem is null, such as icon
            // cells, are skipped.
            List<TwcRect> rects = new List<TwcRect>();
            bool hasExisted;

            foreach (DataGridViewCell dvc in SelectedCells)
            {
                hasExisted = false;
                if (dvc.Tag != null && ((CellData)dvc.Tag).RectItem != null)
                {
                    foreach (TwcRect twcRect in rects)
                    {
                        if (((CellData)dvc.Tag).RectItem.Equals(twcRect))
                        {
                            hasExisted = true;
                            break;
                        }
                    }
                    if (!hasExisted)
                    {
                        rects.Add(((CellData)dvc.Tag).RectItem);
                    }
                }
            }
            return rects;
        }

        #region 释放资源
        /// <summary>
        /// 释放所有正在被使用的资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为true；否则为false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and is disposed here only when managed
            // resources are being released.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要采用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
