/*
 * Finds the item table on each page of a PDF and turns the rows under its header into Item
 * objects, and orders layout rectangles into rows and columns. Both GetItems overloads move a
 * cursor down the page with GetTextYpos and read each row's full-width text with GetTheText. They
 * run three scans per page: CheckHeaderValues finds the header row, CheckDescTag finds an end
 * marker below it, and GetDescription with GetDescriptionExpn turns each row between them into
 * items. listErrStr is shared by every step and collects both errors and progress messages, and
 * invoiceModel.TagTableList is reordered in place. GetSortedRectList walks rectangles by Y and
 * merges rows that lie close together through its two-list overload, which tests for horizontal
 * overlap with CheckValueExists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Common.Xml;
using BitMiracle.Docotic;
using BitMiracle.Docotic.Pdf;

namespace Torvemex.VFDBox.Kernel
{
    public partial class DataCapturing
    {

        #region private Methods

        /// <summary>
        /// Puts rectangles into reading order: rows go by ascending whole-number Y, and a row whose
        /// Y is within 3 units of the element added just before it is merged into that earlier row
        /// and reordered by X. The first and last entries are taken as the lowest and highest Y, so
        /// the input must already be sorted by Y. A null or empty list gives an empty result, and
        /// an exception returns whatever was sorted up to that point. listErrStr is not written
        /// here.
        /// </summary>
        private List<TwcRect> GetSortedRectList(List<TwcRect> itemRectList, ref List<String> listErrStr)
        {
            List<TwcRect> sortedList = new List<TwcRect>();

            try
            {
                //Order the itemRect by Y-Pos
                if (itemRectList != null && itemRectList.Count > 0)
                {
                    int minYPos = (int)itemRectList[0].GraphicRect.CoorY;
                    int maxYPos = (int)itemRectList[itemRectList.Count - 1].GraphicRect.CoorY;

                    // Each step collects the entries whose Y equals the current whole number, so
                    // one pass of this loop yields at most one row.
                    for (int i = minYPos; i <= maxYPos; i++)
                    {
                        var itemRectRowList = itemRectList.Where(c => c.GraphicRect.CoorY == i).ToList();
                        if (itemRectRowList.Count > 0)
                        {

                            if (sortedList.Count > 0)
                            {
                                TwcRect previousElement = sortedList[(sortedList.Count - 1)];
                                // Example: a previous row at Y 100 and this row at Y 102 differ by
                                // 2, so they are merged. A later row at Y 104 is then compared
                                // with whichever element ends the list after the merge, which is
                                // the rightmost one, not necessarily the one at Y 102.
                                if ((itemRectRowList[0].GraphicRect.CoorY - previousElement.GraphicRect.CoorY) <= 3)
                                {
                                    // Every element sharing the previous element's Y is pulled
                                    // out, so the whole earlier row is merged with the new one,
                                    // not just its last entry.
                                    List<TwcRect> previousSortedList = sortedList.Where(c => c.GraphicRect.CoorY == previousElement.GraphicRect.CoorY).ToList();

                                    //Remove just the previous sorted elements
                                    sortedList.RemoveAll(c => c.GraphicRect.CoorY == previousElement.GraphicRect.CoorY);

                                    //get the sorted List based on x-pos
                                    var sortedRectRowList = GetSortedRectList(previousSortedList, itemRectRowList);

                                    // The merged row replaces the removed one at the end of the
                                    // list, and rows sorted earlier are left untouched.
                                    sortedList.AddRange(sortedRectRowList);
                                }
                                else
                                {
                                    // A gap of more than 3 units starts a new row, kept in the
                                    // order the input gave.
                                    sortedList.AddRange(itemRectRowList);
                                }

                            }
                            else
                            {
                                sortedList.AddRange(itemRectRowList);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {

            }

            return sortedList;
        }

        /// <summary>
        /// Merges the current row into the previous row. Previous elements are kept as they are. A
        /// current element that overlaps nothing in the previous row horizontally is moved onto the
        /// previous row's Y, while an overlapping one keeps its own Y, which places it under the
        /// element it overlaps. Example: previous box X 10 width 50 at Y 100, current boxes X 30
        /// width 20 and X 70 width 20 at Y 102. The first overlaps 10..60 and stays at 102, the
        /// second does not and moves to 100. prevRowRectList must not be empty, and the caller
        /// always passes at least one element.
        /// </summary>
        private List<TwcRect> GetSortedRectList(List<TwcRect> prevRowRectList, List<TwcRect> currentRowRectList)
        {
            List<TwcRect> combinedList = new List<TwcRect>();

            try
            {
                combinedList.AddRange(prevRowRectList);

                for (int i = 0; i < currentRowRectList.Count; i++)
                {
                    double currentXpos = currentRowRectList[i].GraphicRect.CoorX;
                    double currentXend = currentXpos + currentRowRectList[i].GraphicRect.Width;

                    TwcRect curTwcRect = currentRowRectList[i];

                    // The check uses the element's span from its X to X plus width against every
                    // box of the previous row.
                    if (!CheckValueExists(currentXpos, currentXend, prevRowRectList))
                    {
                        //Set the y-pos for the prev row as it should fetch the entire image.
                        curTwcRect.GraphicRect.CoorY = prevRowRectList[0].GraphicRect.CoorY;

                        //Only if does not exist
                        combinedList.Add(curTwcRect);
                    }
                    else
                    {
                        combinedList.Add(curTwcRect);
                    }
                }

                // X is cut to a whole number before comparing, so X 30.2 and 30.9 tie and Y breaks
                // the tie, which places a box from the row above before the one below it.
                combinedList = combinedList.OrderBy(c => (int)c.GraphicRect.CoorX).ThenBy(c => c.GraphicRect.CoorY).ToList();
            }
            catch (Exception e)
            {

            }

            return combinedList;
        }

        /// <summary>
        /// Returns true when the span from currentXpos to currentXend touches or overlaps the span
        /// of any box in prevRowRectList, and touching edges count. Example: current 70..90 against
        /// previous 10..60 gives false, because 70 lies past the end at 60. Current 5..12 against
        /// 10..60 gives true, because it starts to the left and ends at or past 10. An empty list
        /// gives false.
        /// </summary>
        private bool CheckValueExists(double currentXpos, double currentXend, List<TwcRect> prevRowRectList)
        {
            // The flag is only ever set to true, so the first overlap found decides the result and
            // later boxes cannot reset it.
            bool exists = false;

            try
            {
                for (int i = 0; i < prevRowRectList.Count; i++)
                {
                    double prevXpos = prevRowRectList[i].GraphicRect.CoorX;
                    double prevXend = prevXpos + prevRowRectList[i].GraphicRect.Width;

                    // Equal starting points overlap whatever the widths are.
                    if (currentXpos == prevXpos)
                    {
                        exists = true;
                    }
                    else if (currentXpos < prevXpos)
                    {
                        // A span that starts to the left overlaps once its end reaches the other
                        // box's start.
                        if ((currentXend >= prevXpos) || (currentXend >= prevXend))
                        {
                            exists = true;
                        }
                    }
                    else if (currentXpos <= prevXend)
                    {
                        // A span that starts to the right overlaps while its start is still inside
                        // the other box, up to and including its right edge.
                        exists = true;
                    }
                }
            }
            catch (Exception e)
            {

            }

            return exists;
        }



        /// <summary>
        /// Opens the PDF at twcCompPdfPath, reads its item rows into a list and disposes the
        /// document before returning. A missing file adds a message and returns an empty list. A
        /// page without words returns null and drops the items read so far. An exception adds a
        /// message and returns the items read before it. A document with no pages returns an empty
        /// list without any message.
        /// </summary>
        private List<Item> GetItems(List<InvoiceTagTableEntry> itemTags, Model invoiceModel, String twcCompPdfPath, ref List<String> listErrStr)
        {
            List<Item> itemDetailsIndex = new List<Item>();

            // Declared outside the try block so the finally block can dispose it on every path.
            PdfDocument twcCompPdfDocument = null;

            try
            {
                if (File.Exists(twcCompPdfPath))
                {
                    // The library key is registered before the first PdfDocument is created.
                    LicenseManager.AddLicenseData(Resources.LicenseKey);

                    // Load a PDF document.
                    twcCompPdfDocument = new PdfDocument(twcCompPdfPath);

                    // True means every page must show its own header. False applies only when
                    // there is more than one page and the setting is 2: then only the first header
                    // found counts, and later pages are read from their top row.
                    bool multiPageTwcItemSearch = true;

                    // This flag carries over between pages and records that a header has been
                    // found anywhere in the document.
                    bool foundItemDescInTheSameComponent = false;

                    if (twcCompPdfDocument.Pages.Count > 1)
                    {
                        if (invoiceModel.Twc.ItemGridMultiPageSettings == 2)
                        {
                            //Single comp
                            multiPageTwcItemSearch = false;
                        }
                    }

                    List<InvoiceTagTableEntry> sortedTagTableList = invoiceModel.TagTableList.OrderBy(c => c.Index).ToList();
                    // The sorted list is written back to the model, so the caller sees
                    // TagTableList ordered by Index after this call.
                    invoiceModel.TagTableList = sortedTagTableList;

                    // itemTags is sorted by Y as a new list assigned to the parameter, so the
                    // caller's list keeps its order.
                    itemTags = itemTags.OrderBy(c => c.Pos.Ypos).ToList();

                    // Check if it has Description tag
                    bool hasCheckDescTag = false;
                    if (invoiceModel.TagTableList.Exists(c => c.Name == "Description"))
                    {
                        hasCheckDescTag = true;
                    }


                    if (twcCompPdfDocument.Pages.Count > 0)
                    {
                        // Set only when a tag named Description serves as the end marker and is
                        // found, and after that every remaining page is skipped.
                        bool foundItemDescInComp = false;

                        for (int i = 0; i < twcCompPdfDocument.Pages.Count; i++)
                        {
                            if (!foundItemDescInComp)
                            {
                                PdfPage currentJobPage = twcCompPdfDocument.Pages[i];

                                PdfCollection<PdfTextData> jobPageWordList = currentJobPage.GetWords();

                                if (jobPageWordList == null || jobPageWordList.Count == 0)
                                {
                                    // The message carries the zero-based page index, and returning
                                    // null here also drops the items collected from earlier pages.
                                    listErrStr.Add(Resources.NO_TWC_COMP_TEXTS_FOUND + i);
                                    return null;
                                }

                                // The row cursor starts at the first word's Y, rounded to 2
                                // places, and its height. GetTextYpos compares rounded values, so
                                // the cursor stays comparable with what it returns.
                                decimal jobPageTextLastYpos = decimal.Round((decimal)jobPageWordList[0].Bounds.Y, 2);
                                decimal jobPageTextLastHeight = (decimal)jobPageWordList[0].Bounds.Height;
                                // This is the last word's Y, the default end position when no end
                                // marker turns up on the page.
                                decimal strGrabPos = (decimal)jobPageWordList[jobPageWordList.Count - 1].Bounds.Y;


                                bool foundItemDescInWholeTag = false;
                                // This flag is never set to false, so the loop ends only through a
                                // break.
                                bool foundItemDescInTag = true;

                                // These hold the header row's position. If no header is found they
                                // keep the page's first row.
                                decimal maxYPosTextFound = jobPageTextLastYpos;
                                decimal MaxTextHeightFound = jobPageTextLastHeight;

                                List<InvoiceTagTableEntry> foundItemTags = new List<InvoiceTagTableEntry>();

                                // First scan: move down one row at a time until a row passes
                                // CheckHeaderValues or no row is left below.
                                while (foundItemDescInTag)
                                {
                                    String pageContentText
                                                = GetTheText(currentJobPage, 0,
                                                jobPageTextLastYpos, (decimal)currentJobPage.Width,
                                                jobPageTextLastHeight);

                                    if (!String.IsNullOrEmpty(pageContentText))
                                    {
                                        pageContentText = Torvemex.VFDBox.Common.Global.SanitizeString(pageContentText);

                                        // In single-component mode, once a header has been found
                                        // on an earlier page, the first row here with text is
                                        // accepted without a header check. maxYPosTextFound then
                                        // stays at the page's first row.
                                        if (multiPageTwcItemSearch || !foundItemDescInTheSameComponent)
                                        {

                                            if (CheckIsFooter(pageContentText, itemTags, ref listErrStr, ref foundItemTags))
                                            {
                                                foundItemDescInWholeTag = true;
                                                foundItemDescInTheSameComponent = true;
                                                // The header row is stored so that the end-marker
                                                // scan and the item scan both start right below it.
                                                maxYPosTextFound = jobPageTextLastYpos;
                                                MaxTextHeightFound = jobPageTextLastHeight;
                                                break;
                                            }
                                            else
                                            {
                                                decimal tempYPos;
                                                decimal tempHeight;

                                                // When no row is left below, the header is not on
                                                // this page and foundItemDescInWholeTag stays false.
                                                if (!GetTextYpos(jobPageWordList, jobPageTextLastYpos, jobPageTextLastHeight, out tempYPos, out tempHeight, ref listErrStr))
                                                {
                                                    //We are understanding that the content is not available in the grid
                                                    break;
                                                }
                                                else
                                                {
                                                    jobPageTextLastYpos = (decimal)tempYPos;
                                                    jobPageTextLastHeight = (decimal)tempHeight;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            foundItemDescInWholeTag = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // A row that yields no text is skipped by moving the
                                        // cursor to the next row.
                                        decimal tempYPos;
                                        decimal tempHeight;

                                        if (!GetTextYpos(jobPageWordList, jobPageTextLastYpos, jobPageTextLastHeight, out tempYPos, out tempHeight, ref listErrStr))
                                        {
                                            //We are understanding that the content is not available in the grid
                                            break;
                                        }
                                        else
                                        {
                                            jobPageTextLastYpos = (decimal)tempYPos;
                                            jobPageTextLastHeight = (decimal)tempHeight;
                                        }
                                    }
                                }


                                // Without a header the page gets NO_INV_ITEMS_FOUND, and the loop
                                // goes on to the next page.
                                if (foundItemDescInWholeTag)
                                {
                                    bool isDescExpn = false;
                                    bool foundItemDescInPage = false;
                                    InvoiceTagTableEntry itemDescTag = null;

                                    if (hasCheckDescTag)
                                    {
                                        itemDescTag = invoiceModel.TagTableList.Find(c => c.Name == "Description");
                                    }
                                    else
                                    {
                                        // As a fallback, the entry whose Pos.Xpos equals the
                                        // largest item tag Xpos, cut to a whole number, is used.
                                        // If no entry has exactly that value, itemDescTag stays
                                        // null. An empty itemTags makes Max throw, which ends in
                                        // the DATA_GRAB_EXCEPTION message.
                                        int maxItemTagXpos = (int)itemTags.Max(c => c.Pos.Xpos);
                                        itemDescTag = invoiceModel.TagTableList.Find(c => c.Pos.Xpos == maxItemTagXpos);
                                    }


                                    if (itemDescTag != null)
                                    {
                                        // prevMaxPos is replaced by the marker row's Y when the
                                        // marker is found, and only in that case does it stop the
                                        // item scan.
                                        decimal prevMaxPos = strGrabPos;

                                        decimal descTagYpos;
                                        decimal descTagHeight;

                                        bool isNextTagFound;

                                        // Second scan, starting at the row after the header.
                                        // isNextTagFound is not changed inside the loop, so
                                        // afterwards it only tells whether the header had any row
                                        // below it.
                                        isNextTagFound = GetTextYpos(jobPageWordList, maxYPosTextFound, MaxTextHeightFound, out descTagYpos, out descTagHeight, ref listErrStr);

                                        while (isNextTagFound)
                                        {
                                            decimal tempYPos;
                                            decimal tempHeight;

                                            String pageContentText
                                                    = GetTheText(currentJobPage, 0,
                                                    descTagYpos, (decimal)currentJobPage.Width,
                                                    descTagHeight);

                                            if (!String.IsNullOrEmpty(pageContentText))
                                            {
                                                pageContentText = Torvemex.VFDBox.Common.Global.SanitizeString(pageContentText);

                                                if (CompareFooter(pageContentText, itemDescTag))
                                                {
                                                    prevMaxPos = descTagYpos;
                                                    foundItemDescInPage = true;

                                                    // Without a tag named Description the marker only
                                                    // ends this page. With one, foundItemDescInComp also
                                                    // stops all later pages.
                                                    if (!hasCheckDescTag)
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        foundItemDescInComp = true;
                                                        break;
                                                    }

                                                }
                                                else
                                                {
                                                    if (!GetTextYpos(jobPageWordList, descTagYpos, descTagHeight, out tempYPos, out tempHeight, ref listErrStr))
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        descTagYpos = (decimal)tempYPos;
                                                        descTagHeight = (decimal)tempHeight;

                                                        continue;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (!GetTextYpos(jobPageWordList, descTagYpos, descTagHeight, out tempYPos, out tempHeight, ref listErrStr))
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    descTagYpos = (decimal)tempYPos;
                                                    descTagHeight = (decimal)tempHeight;
                                                }
                                            }
                                        }

                                        if (prevMaxPos != -1)
                                        {
                                            Item currentItemDescTag = new Item();

                                            // prevItem links consecutive rows so that
                                            // GetDescriptionExpn can relate a row to the item
                                            // before it. It starts as null on each page.
                                            Item prevItem = null;


                                            bool foundDescContId = isNextTagFound;
                                            decimal tempYPosCurTag;
                                            decimal tempHeightCurTag;


                                            // In single-component mode, pages after the first have
                                            // no header, so reading starts at their first row.
                                            // foundDescContId then keeps the value of
                                            // isNextTagFound.
                                            if ((i > 0) && !multiPageTwcItemSearch)
                                            {
                                                jobPageTextLastYpos = decimal.Round((decimal)jobPageWordList[0].Bounds.Y, 2);
                                                jobPageTextLastHeight = (decimal)jobPageWordList[0].Bounds.Height;
                                            }
                                            else
                                            {
                                                // Otherwise reading starts at the row right after
                                                // the header. When there is none, the -1 cursor
                                                // values are set but the loop below does not run.
                                                foundDescContId = GetTextYpos(jobPageWordList, maxYPosTextFound, MaxTextHeightFound, out tempYPosCurTag, out tempHeightCurTag, ref listErrStr);
                                                jobPageTextLastYpos = (decimal)tempYPosCurTag;
                                                jobPageTextLastHeight = (decimal)tempHeightCurTag;

                                            }


                                            // Third scan: each row is turned into an item until
                                            // the rows run out or the end marker is reached.
                                            while (foundDescContId)
                                            {
                                                String descContIdText
                                                    = GetTheText
                                                    (currentJobPage, 0, jobPageTextLastYpos,
                                                    (decimal)currentJobPage.Width, jobPageTextLastHeight);


                                                if (!String.IsNullOrEmpty(descContIdText))
                                                {
                                                    descContIdText = Torvemex.VFDBox.Common.Global.SanitizeString(descContIdText);

                                                    // GetDescription builds an Item from this row's text
                                                    // and position using itemTags, and reports through
                                                    // isDescExpn how the row is to be expanded.
                                                    currentItemDescTag = GetData(currentJobPage, itemTags,
                                                                            jobPageTextLastYpos, jobPageTextLastHeight, descContIdText, out isDescExpn);


                                                    // In this method, itemDetailsIndex grows only
                                                    // through this call, which receives the current and
                                                    // previous items by reference and the expansion type
                                                    // from the model.
                                                    SetItem(invoiceModel.Twc.ItemDescriptionExpansionType, itemTags,
                                                                        ref currentItemDescTag, ref prevItem,
                                                                        ref itemDetailsIndex, ref isDescExpn, ref listErrStr);

                                                    // Advances the cursor, and the last row on the page
                                                    // ends the scan.
                                                    if (!GetTextYpos(jobPageWordList, jobPageTextLastYpos, jobPageTextLastHeight, out tempYPosCurTag, out tempHeightCurTag, ref listErrStr))
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        jobPageTextLastYpos = (decimal)tempYPosCurTag;
                                                        jobPageTextLastHeight = (decimal)tempHeightCurTag;
                                                    }
                                                }
                                                else
                                                {
                                                    if (!GetTextYpos(jobPageWordList, jobPageTextLastYpos, jobPageTextLastHeight, out tempYPosCurTag, out tempHeightCurTag, ref listErrStr))
                                                    {
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        jobPageTextLastYpos = (decimal)tempYPosCurTag;
                                                        jobPageTextLastHeight = (decimal)tempHeightCurTag;
                                                    }
                                                }


                                                // The check runs after the cursor has moved, so the
                                                // marker row is never read as an item. Example: with
                                                // the marker at Y 500 and rows at 480 and 500, row
                                                // 480 is read, the cursor moves to 500, and 500 >=
                                                // 500 stops the scan.
                                                if (foundItemDescInPage && (jobPageTextLastYpos >= prevMaxPos))
                                                {
                                                    break;
                                                }
                                            }


                                        }
                                    }
                                    else
                                    {
                                        // No description tag was chosen, so this page yields no
                                        // items, though the header was found.
                                        listErrStr.Add(Resources.ITEM_TAG_DESC_MISSING);
                                    }

                                }
                                else
                                {
                                    listErrStr.Add(Resources.NO_INV_ITEMS_FOUND);
                                }


                            }

                        }
                    }


                }
                else
                {
                    listErrStr.Add(Resources.MERGED_TWC_COMPONENT_MISSING + twcCompPdfPath);
                }


                return itemDetailsIndex;

            }
            catch (Exception e)
            {
                // The exception text is added, and the items read before the failure are still
                // returned from the end of the method.
                listErrStr.Add(Resources.DATA_GRAB_EXCEPTION + e.Message);
            }
            finally
            {
                //Need to release the memory issues
                if (twcCompPdfDocument != null)
                {
                    // Only the document this overload created is disposed here, on every path
                    // including the early null return.
                    twcCompPdfDocument.Dispose();
                }
            }

            return itemDetailsIndex;
        }

        /// <summary>
        /// Does the same three scans as the path overload on a document that is already open, and
        /// never disposes it, so the caller keeps ownership. It also adds progress messages and
        /// each row's text to listErrStr. A null document, a document without pages, or a page
        /// without words gives messages and a null result.
        /// </summary>
        private List<Item> GetItems(List<InvoiceTagTableEntry> itemTags, Model invoiceModel, PdfDocument twcCompPdfDocument, ref List<String> listErrStr)
        {
            List<Item> itemDetailsIndex = new List<Item>();

            try
            {
                bool multiPageTwcItemSearch = true;

                bool foundItemDescInTheSameComponent = false;

                if (twcCompPdfDocument == null)
                {
                    listErrStr.Add(Resources.PDF_TWC_COMPONENT_NULL);
                    return null;
                }
                else
                {
                    if ((twcCompPdfDocument.Pages == null) || (twcCompPdfDocument.Pages.Count == 0))
                    {

                        // Both messages are added, so the caller sees the page problem and the
                        // missing items together.
                        listErrStr.Add(Resources.PDF_TWC_NO_PAGES);
                        listErrStr.Add(Resources.NO_INV_ITEMS_FOUND);
                        return null;
                    }
                }

                if (twcCompPdfDocument.Pages.Count > 1)
                {
                    // The value 2 selects single-component mode, where only the first header in
                    // the document is searched for.
                    if (invoiceModel.Twc.ItemGridMultiPageSettings == 2)
                    {
                        //Single comp
                        multiPageTwcItemSearch = false;
                    }
                }

                // As in the path overload, TagTableList is left sorted by Index on the caller's
                // model.
                List<InvoiceTagTableEntry> sortedTagTableList = invoiceModel.TagTableList.OrderBy(c => c.Index).ToList();
                invoiceModel.TagTableList = sortedTagTableList;

                itemTags = itemTags.OrderBy(c => c.Pos.Ypos).ToList();
                
               
                bool hasCheckDescTag = false;
                if (invoiceModel.TagTableList.Exists(c => c.Name == "Description"))
                {
                    hasCheckDescTag = true;
                }


                if (twcCompPdfDocument.Pages.Count > 0)
                {
                    bool foundItemDescInComp = false;

                    // Each page is read on its own unless a named Description marker has already
                    // ended the document.
                    for (int i = 0; i < twcCompPdfDocument.Pages.Count; i++)
                    {

                        if (!foundItemDescInComp)
                        {
                            PdfPage currentJobPage = twcCompPdfDocument.Pages[i];

                            PdfCollection<PdfTextData> jobPageWordList = currentJobPage.GetWords();

                            if (jobPageWordList == null || jobPageWordList.Count == 0)
                            {
                                listErrStr.Add(Resources.NO_TWC_COMP_TEXTS_FOUND + i);
                                // Returning null here drops the items gathered from earlier pages.
                                return null;
                            }

                            decimal jobPageTextLastYpos = decimal.Round((decimal)jobPageWordList[0].Bounds.Y, 2);
                            decimal jobPageTextLastHeight = (decimal)jobPageWordList[0].Bounds.Height;
                            // The last word's Y serves as the end position when the page has no
                            // marker.
                            decimal strGrabPos = (decimal)jobPageWordList[jobPageWordList.Count - 1].Bounds.Y;


                            bool foundItemDescInWholeTag = false;
                            bool foundItemDescInTag = true;

                            decimal maxYPosTextFound = jobPageTextLastYpos;
                            decimal MaxTextHeightFound = jobPageTextLastHeight;

                            List<InvoiceTagTableEntry> foundItemTags = new List<InvoiceTagTableEntry>();

                            // Header scan: move down row by row until CheckHeaderValues accepts a
                            // row or the page runs out.
                            while (foundItemDescInTag)
                            {
                                String pageContentText
                                            = GetTheText(currentJobPage, 0,
                                            jobPageTextLastYpos, (decimal)currentJobPage.Width,
                                            jobPageTextLastHeight);

                                if (!String.IsNullOrEmpty(pageContentText))
                                {
                                    pageContentText = Torvemex.VFDBox.Common.Global.SanitizeString(pageContentText);

                                    if (multiPageTwcItemSearch || !foundItemDescInTheSameComponent)
                                    {
                                        if (CheckIsFooter(pageContentText, itemTags, ref listErrStr, ref foundItemTags))
                                        {
                                            // listErrStr also carries progress messages such as
                                            // this one, not only errors.
                                            listErrStr.Add(Resources.INV_ITEM_TAGS_FOUND);
                                            foundItemDescInWholeTag = true;
                                            foundItemDescInTheSameComponent = true;
                                            maxYPosTextFound = jobPageTextLastYpos;
                                            MaxTextHeightFound = jobPageTextLastHeight;
                                            break;
                                        }
                                        else
                                        {
                                            decimal tempYPos;
                                            decimal tempHeight;

                                            if (!GetTextYpos(jobPageWordList, jobPageTextLastYpos, jobPageTextLastHeight, out tempYPos, out tempHeight, ref listErrStr))
                                            {
                                                //We are understanding that the content is not available in the grid
                                                break;
                                            }
                                            else
                                            {
                                                jobPageTextLastYpos = (decimal)tempYPos;
                                                jobPageTextLastHeight = (decimal)tempHeight;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // After the first header in single-component mode, any
                                        // later page is accepted straight away at its first row
                                        // with text.
                                        foundItemDescInWholeTag = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    decimal tempYPos;
                                    decimal tempHeight;

                                    if (!GetTextYpos(jobPageWordList, jobPageTextLastYpos, jobPageTextLastHeight, out tempYPos, out tempHeight, ref listErrStr))
                                    {
                                        //We are understanding that the content is not available in the grid
                                        break;
                                    }
                                    else
                                    {
                                        jobPageTextLastYpos = (decimal)tempYPos;
                                        jobPageTextLastHeight = (decimal)tempHeight;
                                    }
                                }
                            }


                            if (foundItemDescInWholeTag)
                            {
                                bool isDescExpn = false;
                                bool foundItemDescInPage = false;
                                InvoiceTagTableEntry itemDescTag = null;

                                if (hasCheckDescTag)
                                {
                                    itemDescTag = invoiceModel.TagTableList.Find(c => c.Name == "Description");
                                }
                                else
                                {
                                    //If Desc tag is missing, take the maximum Pos.Xpos
                                    listErrStr.Add("Desc tag is not available");

                                    // The fallback takes the tag whose Pos.Xpos equals the largest
                                    // item tag Xpos, cut to a whole number, and the message above
                                    // records that the fallback was used.
                                    int maxItemTagXpos = (int)itemTags.Max(c => c.Pos.Xpos);
                                    itemDescTag = invoiceModel.TagTableList.Find(c => c.Pos.Xpos == maxItemTagXpos);
                                }


                                if (itemDescTag != null)
                                {
                                    decimal prevMaxPos = strGrabPos;

                                    // This progress message is added before the end-marker scan
                                    // starts.
                                    listErrStr.Add(Resources.STARTING_ITEM_READ);

                                    decimal descTagYpos;
                                    decimal descTagHeight;

                                    bool isNextTagFound;

                                    // The end-marker scan starts one row below the header row
                                    // found above.
                                    isNextTagFound = GetTextYpos(jobPageWordList, maxYPosTextFound, MaxTextHeightFound, out descTagYpos, out descTagHeight, ref listErrStr);

                                    while (isNextTagFound)
                                    {
                                        decimal tempYPos;
                                        decimal tempHeight;

                                        String pageContentText
                                                = GetTheText(currentJobPage, 0,
                                                descTagYpos, (decimal)currentJobPage.Width,
                                                descTagHeight);

                                        if (!String.IsNullOrEmpty(pageContentText))
                                        {
                                            pageContentText = Torvemex.VFDBox.Common.Global.SanitizeString(pageContentText);

                                            if (CompareFooter(pageContentText, itemDescTag))
                                            {
                                                listErrStr.Add(Resources.DESC_TAG_FOUND);
                                                prevMaxPos = descTagYpos;
                                                foundItemDescInPage = true;

                                                // A marker found through the fallback tag limits
                                                // only this page, while a named Description marker
                                                // also stops later pages.
                                                if (!hasCheckDescTag)
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    foundItemDescInComp = true;
                                                    break;
                                                }

                                            }
                                            else
                                            {
                                                if (!GetTextYpos(jobPageWordList, descTagYpos, descTagHeight, out tempYPos, out tempHeight, ref listErrStr))
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    descTagYpos = (decimal)tempYPos;
                                                    descTagHeight = (decimal)tempHeight;

                                                    continue;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (!GetTextYpos(jobPageWordList, descTagYpos, descTagHeight, out tempYPos, out tempHeight, ref listErrStr))
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                descTagYpos = (decimal)tempYPos;
                                                descTagHeight = (decimal)tempHeight;
                                            }
                                        }
                                    }

                                    if (prevMaxPos != -1)
                                    {
                                        Item currentItemDescTag = new Item();

                                        Item prevItem = null;


                                        bool foundDescContId = isNextTagFound;
                                        decimal tempYPosCurTag;
                                        decimal tempHeightCurTag;


                                        // Later pages in single-component mode are read from their
                                        // first row, because there is no header row to skip.
                                        if ((i > 0) && !multiPageTwcItemSearch)
                                        {
                                            jobPageTextLastYpos = decimal.Round((decimal)jobPageWordList[0].Bounds.Y, 2);
                                            jobPageTextLastHeight = (decimal)jobPageWordList[0].Bounds.Height;
                                        }
                                        else
                                        {
                                            // Otherwise item reading begins on the row right after
                                            // the header.
                                            foundDescContId = GetTextYpos(jobPageWordList, maxYPosTextFound, MaxTextHeightFound, out tempYPosCurTag, out tempHeightCurTag, ref listErrStr);
                                            jobPageTextLastYpos = (decimal)tempYPosCurTag;
                                            jobPageTextLastHeight = (decimal)tempHeightCurTag;

                                        }


                                        while (foundDescContId)
                                        {
                                            String descContIdText
                                                = GetTheText
                                                (currentJobPage, 0, jobPageTextLastYpos,
                                                (decimal)currentJobPage.Width, jobPageTextLastHeight);


                                            if (!String.IsNullOrEmpty(descContIdText))
                                            {
                                                descContIdText = Torvemex.VFDBox.Common.Global.SanitizeString(descContIdText);
                                                // Each row's sanitized text is logged before it is
                                                // parsed, which shows the exact input each item came
                                                // from.
                                                listErrStr.Add(Resources.DESC_CONTROLLED_ID_FOUND + descContIdText);

                                                currentItemDescTag = GetData(currentJobPage, itemTags,
                                                                        jobPageTextLastYpos, jobPageTextLastHeight, descContIdText, out isDescExpn);


                                                // Items reach itemDetailsIndex only through this
                                                // call, which also updates prevItem for the next
                                                // row.
                                                SetItem(invoiceModel.Twc.ItemDescriptionExpansionType, itemTags,
                                                                    ref currentItemDescTag, ref prevItem,
                                                                    ref itemDetailsIndex, ref isDescExpn, ref listErrStr);

                                                if (!GetTextYpos(jobPageWordList, jobPageTextLastYpos, jobPageTextLastHeight, out tempYPosCurTag, out tempHeightCurTag, ref listErrStr))
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    jobPageTextLastYpos = (decimal)tempYPosCurTag;
                                                    jobPageTextLastHeight = (decimal)tempHeightCurTag;
                                                }
                                            }
                                            else
                                            {
                                                if (!GetTextYpos(jobPageWordList, jobPageTextLastYpos, jobPageTextLastHeight, out tempYPosCurTag, out tempHeightCurTag, ref listErrStr))
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    jobPageTextLastYpos = (decimal)tempYPosCurTag;
                                                    jobPageTextLastHeight = (decimal)tempHeightCurTag;
                                                }
                                            }


                                            // The check runs after advancing, so reading stops
                                            // before the end-marker row is processed.
                                            if (foundItemDescInPage && (jobPageTextLastYpos >= prevMaxPos))
                                            {
                                                break;
                                            }
                                        }


                                    }
                                }
                                else
                                {
                                    listErrStr.Add(Resources.ITEM_TAG_DESC_MISSING);
                                }

                            }
                            else
                            {
                                // This page had no header, so the next page is tried.
                                listErrStr.Add(Resources.NO_INV_ITEMS_FOUND);
                            }


                        }
                    }
                }


                return itemDetailsIndex;

            }
            catch (Exception e)
            {
                listErrStr.Add(Resources.DATA_GRAB_EXCEPTION + e.Message);
                // The stack trace is added as a separate entry after the message, and the partial
                // list is still returned.
                listErrStr.Add(Resources.DATA_GRAB_STACK_TRACE + e.StackTrace);
            }

            return itemDetailsIndex;
        }

        /// <summary>
        /// Returns isPrevMaxPosChanged when multi-page search is on or the header was found, and
        /// returns true when both are false. pgCnt and maxPgCnt do not affect the result.
        /// </summary>
        private bool IsValidItemRead(bool multiPageTwcItemSearch, bool foundItemDescInWholeTag,
                                    bool isPrevMaxPosChanged, int pgCnt, int maxPgCnt)
        {
            bool returnStatus = false;

            if (multiPageTwcItemSearch)
            {
                if (isPrevMaxPosChanged)
                {
                    returnStatus = true;
                }
                else
                {
                    returnStatus = false;
                }
            }
            else if (foundItemDescInWholeTag)
            {
                if (isPrevMaxPosChanged)
                {
                    returnStatus = true;
                }
                else
                {
                    returnStatus = false;
                }
            }
            else
            {
                returnStatus = true;
            }

            return returnStatus;
        }

        /// <summary>
        /// Finds the row that follows the one at jobPageTextLastYpos with height
        /// jobPageTextLastHeight. The next row is the first word, in collection order, whose Y
        /// rounded to 2 places is at least the old Y plus the height. Example: a row at 100.00 with
        /// height 12 sets the threshold at 112, so a word at 112.004 rounds to 112.00 and
        /// qualifies, while one at 105 does not. The next row is found only when the words come in
        /// increasing Y order. Returns false, with -1 for both outputs, when no word qualifies.
        /// </summary>
        private bool GetTextYpos(PdfCollection<PdfTextData> wordCollection,
                                    decimal jobPageTextLastYpos, decimal jobPageTextLastHeight,
                                    out decimal apprYPos, out decimal apprHeight, ref List<String> listErrStr)
        {
            bool nextTagFound = false;

            apprYPos = -1;
            apprHeight = -1;

            try
            {
                // When the height is positive the second condition implies the first. With a zero
                // height, the first still forces the cursor to move on.
                if (wordCollection.Any(wrd =>
                    (decimal.Round((decimal)wrd.Bounds.Y, 2) > jobPageTextLastYpos)
                    && (decimal.Round((decimal)wrd.Bounds.Y, 2) >= (jobPageTextLastYpos + jobPageTextLastHeight))))
                {
                    decimal nextJobPageTextYpos
                        = decimal.Round((decimal)wordCollection.First(
                            wrd => (decimal.Round((decimal)wrd.Bounds.Y, 2) > jobPageTextLastYpos)
                                && (decimal.Round((decimal)wrd.Bounds.Y, 2) >= (jobPageTextLastYpos + jobPageTextLastHeight))).Bounds.Y, 2);

                    // The new height is the tallest word whose rounded Y is exactly the new row's
                    // Y, so the next step clears the whole line. Example: words of height 9 and 14
                    // at 112.00 give 14, so the next threshold is 126.
                    decimal nextJobPageTextHeight
                        = decimal.Round((decimal)wordCollection.Where(
                            wrd => (decimal.Round((decimal)wrd.Bounds.Y, 2) == nextJobPageTextYpos)
                            ).OrderByDescending(wrd => wrd.Bounds.Height).First().Bounds.Height, 2);

                    nextTagFound = true;
                    apprYPos = nextJobPageTextYpos;
                    apprHeight = nextJobPageTextHeight;
                }
            }
            catch (Exception e)
            {
                // A parsing error is logged and false is returned, which every caller treats as
                // having run out of rows.
                listErrStr.Add("Documenent parsing error" + e.Message);
            }

            return nextTagFound;
        }

        /// <summary>
        /// Extracts the text inside a rectangle of the page. The callers pass X 0 and the full page
        /// width, so the whole row at the given Y and height is read.
        /// </summary>
        private String GetTheText(PdfPage currentJobPage, decimal currentRectXpos,
                                    decimal currentRectYpos, decimal currentRectWidth, decimal currentRectHeight)
        {
            // The decimal values are converted to float because PdfRectangle takes floats.
            PdfRectangle pdfRect = new PdfRectangle((float)currentRectXpos, (float)currentRectYpos, (float)currentRectWidth, (float)currentRectHeight);

            PdfTextExtractionOptions currentRectContentOptions = new PdfTextExtractionOptions();
            currentRectContentOptions.Rectangle = pdfRect;
            // Formatting is kept, invisible text is skipped, and bidi reordering and
            // presentation-form normalization are turned off, so the text is returned in layout
            // order without being rewritten.
            currentRectContentOptions.WithFormatting = true;
            currentRectContentOptions.SkipInvisibleText = true;
            currentRectContentOptions.UseBidi = false;
            currentRectContentOptions.NormalizePresentationForms = false;

            String currentRectContent = currentJobPage.GetText(currentRectContentOptions);

            return currentRectContent;
        }

        private int GetMinimumYpos(PdfCollection<PdfTextData> wordCollection, int minimumYpos, int maxYpos)
        {
            int returnYpos = minimumYpos;

            // When minimumYpos is not below maxYpos no word is examined and minimumYpos is
            // returned as it is.
            if (minimumYpos < maxYpos)
            {
                var tempYpos = (int)wordCollection.First(wrd =>
                                                           (
                                                               ((int)wrd.Bounds.Y > minimumYpos)
                                                           )
                                                        ).Bounds.Y;

                bool foundMinimum = false;

                while (!foundMinimum)
                {
                    // The scan goes on to the first word whose whole-number Y is at least 3 past
                    // minimumYpos. Example: with minimumYpos 100 and words at 101 and 104, 101 is
                    // too close and 104 ends the scan. First throws when no word lies further
                    // down.
                    if ((tempYpos - minimumYpos) >= 3)
                    {
                        foundMinimum = true;
                        returnYpos = tempYpos;
                    }
                    else
                    {
                        tempYpos = (int)wordCollection.First(wrd =>
                                                                   (
                                                                       ((int)wrd.Bounds.Y > tempYpos)
                                                                   )
                                                                ).Bounds.Y;
                    }
                }
            }

            return returnYpos;
        }

        #endregion
    }
}
