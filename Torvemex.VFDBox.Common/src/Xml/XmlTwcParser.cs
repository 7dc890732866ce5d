/*
 * Persists a capture template (Twc) as one twc XML element and rebuilds it from one.
 * WriteDataToXml writes every scalar setting as a child element and passes each captured region to
 * WriteTwcRextToXml, which nests its coordinate groups. ReadDataFromXml finds the twc element,
 * reads the same settings back by element name and rebuilds each region with ReadTwcRectFromNode.
 * The tag constants are shared by both directions, so a value survives a round trip only when the
 * write and the read use the same constant. File handling is left to the base class; the public
 * methods pass the file name through and cast the result to Twc.
 */
using System;
using System.Xml;

namespace Torvemex.VFDBox.Common.Xml
{
    public class XmlTwcParser : XmlBaseParser
    {
        #region Constants
        /// <summary>
        /// These strings are the element names stored in saved files. Changing a string stops
        /// existing files from matching it, while renaming a constant only affects the code.
        /// Several stored names differ from their constant; for example, the five tax percentages
        /// are stored under names beginning with is_. When inspecting a file, look up the string,
        /// not the constant name.
        /// </summary>
        protected const string TAG_TWC_MAIN                                     = "twc";
        protected const string TAG_TWC_ORIGIN                                   = "orig";
        protected const string TAG_TWC_PAGETYPE                                 = "page_type";
        protected const string TAG_TWC_PAGESIZEX                                = "page_width";
        protected const string TAG_TWC_PAGESIZEY                                = "page_height";
        protected const string TAG_TWC_EXPORT                                   = "export";
        protected const string TAG_TWC_EXPORT_HSN                               = "export_hsn";
        /// <summary>
        /// Keep this exact spelling, because it has to match the element name already present in
        /// saved files.
        /// </summary>
        protected const string TAG_TWC_HUMANTARIAN                              = "humantarian";
        protected const string TAG_TWC_DIPLOMAT                                 = "diplomat";
        protected const string TAG_TWC_PM_CASH                                  = "pm_cash";
        protected const string TAG_TWC_PM_CREDIT_CARD                           = "pm_credit_card";
        protected const string TAG_TWC_PM_CHEQUE                                = "pm_cheque";
        protected const string TAG_TWC_PM_MOBILE_MONEY                          = "pm_mobile_money";
        protected const string TAG_TWC_PM_VOUCHERS                              = "pm_vouchers";
        protected const string TAG_TWC_PM_LOYALTY_POINTS                        = "pm_loyalty_points";
        protected const string TAG_TWC_PM_PROMOTIONS                            = "pm_promotions";
        protected const string TAG_TWC_PM_EWALLETS                              = "pm_ewallets";
        protected const string TAG_TWC_PM_OTHER                                 = "pm_other";
        protected const string TAG_TWC_PM_BANK_TRANSFER                         = "pm_banktransfer";
        protected const string TAG_TWC_PM_CREDIT_TRANSFER                       = "pm_credittransfer";
        /// <summary>
        /// Each output route (serial, LPT, standard, default) has its own flag, plus the settings
        /// that route needs. The flags are written and read independently, and nothing here stops
        /// more than one of them from being set.
        /// </summary>
        protected const string TAG_TWC_IS_SERIAL_PORT_PRINTING                  = "is_serialportprinting";
        protected const string TAG_TWC_SERIAL_PORT_NAME                         = "sp_portname";
        protected const string TAG_TWC_SERIAL_BAUD_RATE                         = "sp_baudrate";
        protected const string TAG_TWC_SERIAL_PARITY                            = "sp_parity";
        protected const string TAG_TWC_SERIAL_DATABITS                          = "sp_databits";
        protected const string TAG_TWC_SERIAL_STOPBITS                          = "sp_stopbits";
        protected const string TAG_TWC_IS_PRINTING_LPT                          = "is_lptPrinting";
        protected const string TAG_TWC_LPT_PORT                                 = "lpt_port";
        protected const string TAG_TWC_IS_PRINTING_STANDARD                     = "is_standardprinting";
        /// <summary>
        /// Despite the IS_ prefix, this element holds the printer name string, not a flag.
        /// </summary>
        protected const string TAG_TWC_IS_STANDARD_PRINTER_NAME                 = "standardprintername";
        protected const string TAG_TWC_IS_PRINTING_DEFAULT                      = "is_defaultprinting";
        protected const string TAG_TWC_IS_PRINTING_STYLE_CLASSIC                = "is_printstyleclassic";
        protected const string TAG_TWC_IS_ANY_OTHER_TAX_PRESENT                 = "is_other_tax";
        protected const string TAG_TWC_IS_TAX1_SELECTED                         = "is_tax1_selected";
        protected const string TAG_TWC_IS_TAX2_SELECTED                         = "is_tax2_selected";
        protected const string TAG_TWC_IS_TAX3_SELECTED                         = "is_tax3_selected";
        protected const string TAG_TWC_IS_TAX4_SELECTED                         = "is_tax4_selected";
        protected const string TAG_TWC_IS_TAX5_SELECTED                         = "is_tax5_selected";
        /// <summary>
        /// Percent values are the ToString() text of the Tax*Percentage properties, stored under
        /// names that start with is_ like the selection flags above.
        /// </summary>
        protected const string TAG_TWC_TAX1_PERCENT                             = "is_tax1_percent";
        protected const string TAG_TWC_TAX2_PERCENT                             = "is_tax2_percent";
        protected const string TAG_TWC_TAX3_PERCENT                             = "is_tax3_percent";
        protected const string TAG_TWC_TAX4_PERCENT                             = "is_tax4_percent";
        protected const string TAG_TWC_TAX5_PERCENT                             = "is_tax5_percent";
        /// <summary>
        /// There are ten numbered pairs of identifier and HSN strings, each written and read
        /// through its own constant. Adding another pair needs two constants plus matching lines in
        /// both WriteDataToXml and ReadDataFromXml.
        /// </summary>
        protected const string TAG_TWC_SALETYPE1_IDENTIFIER                     = "sale_type1_identifier";
        protected const string TAG_TWC_SALETYPE1_HSN                            = "sale_type1_hsn";
        protected const string TAG_TWC_SALETYPE2_IDENTIFIER                     = "sale_type2_identifier";
        protected const string TAG_TWC_SALETYPE2_HSN                            = "sale_type2_hsn";
        protected const string TAG_TWC_SALETYPE3_IDENTIFIER                     = "sale_type3_identifier";
        protected const string TAG_TWC_SALETYPE3_HSN                            = "sale_type3_hsn";
        protected const string TAG_TWC_SALETYPE4_IDENTIFIER                     = "sale_type4_identifier";
        protected const string TAG_TWC_SALETYPE4_HSN                            = "sale_type4_hsn";
        protected const string TAG_TWC_SALETYPE5_IDENTIFIER                     = "sale_type5_identifier";
        protected const string TAG_TWC_SALETYPE5_HSN                            = "sale_type5_hsn";
        protected const string TAG_TWC_SALETYPE6_IDENTIFIER                     = "sale_type6_identifier";
        protected const string TAG_TWC_SALETYPE6_HSN                            = "sale_type6_hsn";
        protected const string TAG_TWC_SALETYPE7_IDENTIFIER                     = "sale_type7_identifier";
        protected const string TAG_TWC_SALETYPE7_HSN                            = "sale_type7_hsn";
        protected const string TAG_TWC_SALETYPE8_IDENTIFIER                     = "sale_type8_identifier";
        protected const string TAG_TWC_SALETYPE8_HSN                            = "sale_type8_hsn";
        protected const string TAG_TWC_SALETYPE9_IDENTIFIER                     = "sale_type9_identifier";
        protected const string TAG_TWC_SALETYPE9_HSN                            = "sale_type9_hsn";
        protected const string TAG_TWC_SALETYPE10_IDENTIFIER                    = "sale_type10_identifier";
        protected const string TAG_TWC_SALETYPE10_HSN                           = "sale_type10_hsn";
        protected const string TAG_TWC_ITEM_DESC_EXPANSION_TYPE                 = "item_desc_expansion_type";
        protected const string TAG_TWC_ITEM_GRID_MULTIPAGE_SETTINGS             = "item_grid_multipage_settings";
        /// <summary>
        /// Holds the IsGraphicBasedCapturing flag, not a technique name.
        /// </summary>
        protected const string TAG_TWC_ITEM_GRID_CAPTURING_TECHNIQUE            = "capturing_tech";
        /// <summary>
        /// Orientation is stored as the enum's integer value, not its member name.
        /// </summary>
        protected const string TAG_TWC_ORIENTATION                              = "orientation";
        protected const string TAG_TWC_NUMPAGES                                 = "num_pages";
        protected const string TAG_TWC_RENDEREDTEXT                             = "rendered_text";
        /// <summary>
        /// Wrapper element around all rect elements, written only when the template has at least
        /// one region.
        /// </summary>
        protected const string TAG_TWC_RECTS                                    = "rects";
        protected const string TAG_TWC_RECT                                     = "rect";
        protected const string TAG_TWC_RECT_PAGE                                = "page";
        /// <summary>
        /// Used twice: ReadTwcRectFromNode looks it up once against the rect node for the region's
        /// text and once against the v_coord node for the value text.
        /// </summary>
        protected const string TAG_TWC_RECT_TEXT                                = "text";
        /// <summary>
        /// t_coord carries only x and y, while g_coord and st_g_coord carry x, y, w and h.
        /// </summary>
        protected const string TAG_TWC_RECT_TEXTCOORD                           = "t_coord";
        protected const string TAG_TWC_RECT_GRAPHCOORD                          = "g_coord";
        protected const string TAG_TWC_RECT_START_GRAPHCORD                     = "st_g_coord";
        protected const string TAG_TWC_RECT_PAGE_WIDTH                          = "pg_width";
        protected const string TAG_TWC_RECT_COORD_X                             = "x";
        protected const string TAG_TWC_RECT_COORD_Y                             = "y";
        protected const string TAG_TWC_RECT_COORD_WIDTH                         = "w";
        protected const string TAG_TWC_RECT_COORD_HEIGHT                        = "h";

        /// <summary>
        /// v_coord groups the ValueRect fields: position, start index under s, alignment, column
        /// number and three text forms.
        /// </summary>
        protected const string TAG_TWC_RECT_VALUECOORD                          = "v_coord";
        protected const string TAG_TWC_RECT_VALUEALIGNMENT                      = "align";
        protected const string TAG_TWC_RECT_COORD_START                         = "s";
        protected const string TAG_TWC_RECT_COORD_COL_NO                        = "col_no";
        protected const string TAG_TWC_RECT_FILTERED_TEXT                       = "f_text";
        /// <summary>
        /// v_g_coord holds ValueRect.EndGraphicRect and v_st_g_coord holds
        /// ValueRect.StartGraphicRect. The names do not follow the property names, so keep this
        /// pairing when editing either method.
        /// </summary>
        protected const string TAG_TWC_RECT_VALUE_GRAPHCOORD                   = "v_g_coord";
        protected const string TAG_TWC_RECT_VALUE_START_GRAPHCORD              = "v_st_g_coord";
        protected const string TAG_TWC_RECT_TEXT_TO_BE_DISCARDED               = "text_discard";
        #endregion
        
        #region Constructors
        public XmlTwcParser() { }
        #endregion

        #region Protected
        /// <summary>
        /// Writes one region as a rect element and closes it at the end. Page, text and page width
        /// come first, then the text, graphic, start-graphic, value, value-start and value-end
        /// groups. ReadTwcRectFromNode finds each coordinate group by element name. Every nested
        /// object of the region (TextRect, GraphicRect, StartGraphicRect, ValueRect and its two
        /// rectangles) must be non-null, or the property access throws NullReferenceException.
        /// </summary>
        protected void WriteTwcRextToXml(XmlWriter writer, TwcRect rect_iterator)
        {
            writer.WriteStartElement(TAG_TWC_RECT);
            // Page and PageWidth are written as ToString() text and read back through the typed
            // GetTagValue calls in ReadTwcRectFromNode.
            writer.WriteElementString(TAG_TWC_RECT_PAGE, rect_iterator.Page.ToString());
            writer.WriteElementString(TAG_TWC_RECT_TEXT, rect_iterator.Text);
            writer.WriteElementString(TAG_TWC_RECT_PAGE_WIDTH, rect_iterator.PageWidth.ToString());

            // TextRect is saved by position alone, unlike the graphic groups below, which also
            // carry w and h.
            writer.WriteStartElement(TAG_TWC_RECT_TEXTCOORD);
            writer.WriteElementString(TAG_TWC_RECT_COORD_X, rect_iterator.TextRect.CoorX.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_Y, rect_iterator.TextRect.CoorY.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement(TAG_TWC_RECT_GRAPHCOORD);
            writer.WriteElementString(TAG_TWC_RECT_COORD_X, rect_iterator.GraphicRect.CoorX.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_Y, rect_iterator.GraphicRect.CoorY.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_WIDTH, rect_iterator.GraphicRect.Width.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_HEIGHT, rect_iterator.GraphicRect.Height.ToString());
            writer.WriteEndElement();                    
            
            writer.WriteStartElement(TAG_TWC_RECT_START_GRAPHCORD);
            writer.WriteElementString(TAG_TWC_RECT_COORD_X, rect_iterator.StartGraphicRect.CoorX.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_Y, rect_iterator.StartGraphicRect.CoorY.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_WIDTH, rect_iterator.StartGraphicRect.Width.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_HEIGHT, rect_iterator.StartGraphicRect.Height.ToString());
            writer.WriteEndElement();

            // The value group mixes position, StartIndex, alignment, ColumnNo and the Text,
            // FilteredText and TextTobeDiscarded strings in one element, unlike the pure
            // coordinate groups.
            writer.WriteStartElement(TAG_TWC_RECT_VALUECOORD);
            writer.WriteElementString(TAG_TWC_RECT_COORD_X, rect_iterator.ValueRect.CoorX.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_Y, rect_iterator.ValueRect.CoorY.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_START, rect_iterator.ValueRect.StartIndex.ToString());
            // The long cast writes the alignment as a number, so an alignment of 2 is stored as
            // "2" rather than as the member name. ReadTwcRectFromNode parses it back with
            // Int64.TryParse.
            writer.WriteElementString(TAG_TWC_RECT_VALUEALIGNMENT, ((long) rect_iterator.ValueRect.TextAlignment).ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_COL_NO, rect_iterator.ValueRect.ColumnNo.ToString());
            writer.WriteElementString(TAG_TWC_RECT_TEXT, rect_iterator.ValueRect.Text);
            writer.WriteElementString(TAG_TWC_RECT_FILTERED_TEXT, rect_iterator.ValueRect.FilteredText);
            writer.WriteElementString(TAG_TWC_RECT_TEXT_TO_BE_DISCARDED, rect_iterator.ValueRect.TextTobeDiscarded);
            writer.WriteEndElement();

            // The value's StartGraphicRect goes under v_st_g_coord.
            writer.WriteStartElement(TAG_TWC_RECT_VALUE_START_GRAPHCORD);
            writer.WriteElementString(TAG_TWC_RECT_COORD_X, rect_iterator.ValueRect.StartGraphicRect.CoorX.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_Y, rect_iterator.ValueRect.StartGraphicRect.CoorY.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_WIDTH, rect_iterator.ValueRect.StartGraphicRect.Width.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_HEIGHT, rect_iterator.ValueRect.StartGraphicRect.Height.ToString());
            writer.WriteEndElement();

            // EndGraphicRect goes under v_g_coord, the same name ReadTwcRectFromNode reads it
            // from.
            writer.WriteStartElement(TAG_TWC_RECT_VALUE_GRAPHCOORD);
            writer.WriteElementString(TAG_TWC_RECT_COORD_X, rect_iterator.ValueRect.EndGraphicRect.CoorX.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_Y, rect_iterator.ValueRect.EndGraphicRect.CoorY.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_WIDTH, rect_iterator.ValueRect.EndGraphicRect.Width.ToString());
            writer.WriteElementString(TAG_TWC_RECT_COORD_HEIGHT, rect_iterator.ValueRect.EndGraphicRect.Height.ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();//G Rect main

        }

        /// <summary>
        /// Rebuilds a region from one rect node, starting from a new TwcRect and overwriting its
        /// fields with what the node holds. Each coordinate group is read only when its element
        /// exists. A node without st_g_coord, for instance, leaves StartGraphicRect exactly as the
        /// TwcRect constructor set it. Because nested members are assigned directly, the
        /// constructor must create TextRect, GraphicRect, StartGraphicRect and ValueRect with both
        /// of its rectangles.
        /// </summary>
        protected TwcRect ReadTwcRectFromNode(XmlNode xn_iterator)
        {
            XmlNode cNode;
            TwcRect tmp_rect_item = new TwcRect();
            // Each field's current value is passed as the third argument, and its type decides
            // which form of GetTagValue is used and what type comes back.
            tmp_rect_item.Page = GetTagValue(xn_iterator, TAG_TWC_RECT_PAGE, tmp_rect_item.Page);
            tmp_rect_item.Text = GetTagValue(xn_iterator, TAG_TWC_RECT_TEXT, tmp_rect_item.Text);
            tmp_rect_item.PageWidth = GetTagValue(xn_iterator, TAG_TWC_RECT_PAGE_WIDTH, tmp_rect_item.PageWidth);

            // The XmlNode indexer returns the first direct child element with that name, or null
            // when there is none. That null is what skips an absent group, and a repeated group
            // contributes only its first occurrence.
            if ((cNode = xn_iterator[TAG_TWC_RECT_TEXTCOORD]) != null)
            {
                tmp_rect_item.TextRect.CoorX = GetTagValue(cNode, TAG_TWC_RECT_COORD_X, tmp_rect_item.TextRect.CoorX);
                tmp_rect_item.TextRect.CoorY = GetTagValue(cNode, TAG_TWC_RECT_COORD_Y, tmp_rect_item.TextRect.CoorY);
            }

            // GraphicRect and StartGraphicRect get all four of x, y, w and h from their groups.
            if ((cNode = xn_iterator[TAG_TWC_RECT_GRAPHCOORD]) != null)
            {
                tmp_rect_item.GraphicRect.CoorX = GetTagValue(cNode, TAG_TWC_RECT_COORD_X, tmp_rect_item.GraphicRect.CoorX);
                tmp_rect_item.GraphicRect.CoorY = GetTagValue(cNode, TAG_TWC_RECT_COORD_Y, tmp_rect_item.GraphicRect.CoorY);
                tmp_rect_item.GraphicRect.Width = GetTagValue(cNode, TAG_TWC_RECT_COORD_WIDTH, tmp_rect_item.GraphicRect.Width);
                tmp_rect_item.GraphicRect.Height = GetTagValue(cNode, TAG_TWC_RECT_COORD_HEIGHT, tmp_rect_item.GraphicRect.Height);
            }

            if ((cNode = xn_iterator[TAG_TWC_RECT_START_GRAPHCORD]) != null)
            {
                tmp_rect_item.StartGraphicRect.CoorX = GetTagValue(cNode, TAG_TWC_RECT_COORD_X, tmp_rect_item.StartGraphicRect.CoorX);
                tmp_rect_item.StartGraphicRect.CoorY = GetTagValue(cNode, TAG_TWC_RECT_COORD_Y, tmp_rect_item.StartGraphicRect.CoorY);
                tmp_rect_item.StartGraphicRect.Width = GetTagValue(cNode, TAG_TWC_RECT_COORD_WIDTH, tmp_rect_item.StartGraphicRect.Width);
                tmp_rect_item.StartGraphicRect.Height = GetTagValue(cNode, TAG_TWC_RECT_COORD_HEIGHT, tmp_rect_item.StartGraphicRect.Height);
            }


            // Here "text" is looked up under v_coord, so it fills ValueRect.Text, not the region's
            // own Text read earlier.
            if ((cNode = xn_iterator[TAG_TWC_RECT_VALUECOORD]) != null)
            {
                tmp_rect_item.ValueRect.CoorX = GetTagValue(cNode, TAG_TWC_RECT_COORD_X, tmp_rect_item.ValueRect.CoorX);
                tmp_rect_item.ValueRect.CoorY = GetTagValue(cNode, TAG_TWC_RECT_COORD_Y, tmp_rect_item.ValueRect.CoorY);
                tmp_rect_item.ValueRect.StartIndex = GetTagValue(cNode, TAG_TWC_RECT_COORD_START, tmp_rect_item.ValueRect.StartIndex);
                // Alignment is read as text and then parsed. TryParse leaves 0 on failure, so a
                // missing, empty or non-numeric align value such as "Left" gives
                // (ValueTextAlign)0, while "2" gives (ValueTextAlign)2. The cast does not check
                // the range, so a number such as 99 is kept as it is.
                string tmpTextAlign = string.Empty;
                tmpTextAlign = GetTagValue(cNode, TAG_TWC_RECT_VALUEALIGNMENT, tmpTextAlign);
                Int64 tmpTextAlign_i64 = 0;
                Int64.TryParse(tmpTextAlign, out tmpTextAlign_i64);
                tmp_rect_item.ValueRect.TextAlignment = (ValueTextAlign)tmpTextAlign_i64;
                tmp_rect_item.ValueRect.ColumnNo = GetTagValue(cNode, TAG_TWC_RECT_COORD_COL_NO, tmp_rect_item.ValueRect.ColumnNo);
                tmp_rect_item.ValueRect.Text = GetTagValue(cNode, TAG_TWC_RECT_TEXT, tmp_rect_item.ValueRect.Text);
                tmp_rect_item.ValueRect.FilteredText = GetTagValue(cNode, TAG_TWC_RECT_FILTERED_TEXT, tmp_rect_item.ValueRect.FilteredText);
                tmp_rect_item.ValueRect.TextTobeDiscarded = GetTagValue(cNode, TAG_TWC_RECT_TEXT_TO_BE_DISCARDED, tmp_rect_item.ValueRect.TextTobeDiscarded);
            }

            // Each value rectangle is read from its own group, and a missing group leaves that
            // rectangle at its constructed values.
            if ((cNode = xn_iterator[TAG_TWC_RECT_VALUE_START_GRAPHCORD]) != null)
            {
                tmp_rect_item.ValueRect.StartGraphicRect.CoorX = GetTagValue(cNode, TAG_TWC_RECT_COORD_X, tmp_rect_item.ValueRect.StartGraphicRect.CoorX);
                tmp_rect_item.ValueRect.StartGraphicRect.CoorY = GetTagValue(cNode, TAG_TWC_RECT_COORD_Y, tmp_rect_item.ValueRect.StartGraphicRect.CoorY);
                tmp_rect_item.ValueRect.StartGraphicRect.Width = GetTagValue(cNode, TAG_TWC_RECT_COORD_WIDTH, tmp_rect_item.ValueRect.StartGraphicRect.Width);
                tmp_rect_item.ValueRect.StartGraphicRect.Height = GetTagValue(cNode, TAG_TWC_RECT_COORD_HEIGHT, tmp_rect_item.ValueRect.StartGraphicRect.Height);
            }

            // v_g_coord fills EndGraphicRect, matching the element WriteTwcRextToXml writes it to.
            if ((cNode = xn_iterator[TAG_TWC_RECT_VALUE_GRAPHCOORD]) != null)
            {
                tmp_rect_item.ValueRect.EndGraphicRect.CoorX = GetTagValue(cNode, TAG_TWC_RECT_COORD_X, tmp_rect_item.ValueRect.EndGraphicRect.CoorX);
                tmp_rect_item.ValueRect.EndGraphicRect.CoorY = GetTagValue(cNode, TAG_TWC_RECT_COORD_Y, tmp_rect_item.ValueRect.EndGraphicRect.CoorY);
                tmp_rect_item.ValueRect.EndGraphicRect.Width = GetTagValue(cNode, TAG_TWC_RECT_COORD_WIDTH, tmp_rect_item.ValueRect.EndGraphicRect.Width);
                tmp_rect_item.ValueRect.EndGraphicRect.Height = GetTagValue(cNode, TAG_TWC_RECT_COORD_HEIGHT, tmp_rect_item.ValueRect.EndGraphicRect.Height);
            }
            return tmp_rect_item;
        }
        
        /// <summary>
        /// Builds a Twc from the first node matched by start_tag + "twc". If nothing matches, it
        /// returns a freshly constructed Twc holding whatever its constructor set, never null. The
        /// return value alone therefore does not tell a missing element apart from a template with
        /// default values.
        /// </summary>
        protected override BaseXmlConf ReadDataFromXml(XmlDocument doc, string start_tag = "")
        {
            // Every load starts from a new Twc, so settings absent from the file keep the
            // constructor's values rather than those of an earlier template.
            Twc tmp_obj = new Twc();
            XmlNode item;
            // start_tag is joined to the tag as plain text with no separator, so a parent path
            // must end with "/". For example, "" selects "twc" and "settings/" selects
            // "settings/twc". The query runs from the document node, so plain "twc" matches only a
            // root element named twc.
            if ((item = doc.SelectSingleNode(start_tag + TAG_TWC_MAIN)) != null)
            {
                XmlNode cNode = item;
                // Each property's constructor value is handed to GetTagValue together with its tag
                // name.
                tmp_obj.Origin = GetTagValue(cNode, TAG_TWC_ORIGIN, tmp_obj.Origin);
                tmp_obj.PageType = GetTagValue(cNode, TAG_TWC_PAGETYPE, tmp_obj.PageType);
                tmp_obj.PageSizeX = GetTagValue(cNode, TAG_TWC_PAGESIZEX, tmp_obj.PageSizeX);
                tmp_obj.PageSizeY = GetTagValue(cNode, TAG_TWC_PAGESIZEY, tmp_obj.PageSizeY);
                tmp_obj.HumantarianIdentifier = GetTagValue(cNode, TAG_TWC_HUMANTARIAN, tmp_obj.HumantarianIdentifier);
                tmp_obj.ExportIdentifier = GetTagValue(cNode, TAG_TWC_EXPORT, tmp_obj.ExportIdentifier);
                tmp_obj.ExportHSN = GetTagValue(cNode, TAG_TWC_EXPORT_HSN, tmp_obj.ExportHSN);
                tmp_obj.DiplomatIdentifer = GetTagValue(cNode, TAG_TWC_DIPLOMAT, tmp_obj.DiplomatIdentifer);
                tmp_obj.PMCash = GetTagValue(cNode, TAG_TWC_PM_CASH, tmp_obj.PMCash);
                tmp_obj.PMCreditCard = GetTagValue(cNode, TAG_TWC_PM_CREDIT_CARD, tmp_obj.PMCreditCard);
                tmp_obj.PMCheque = GetTagValue(cNode, TAG_TWC_PM_CHEQUE, tmp_obj.PMCheque);
                tmp_obj.PMMobileMoney = GetTagValue(cNode, TAG_TWC_PM_MOBILE_MONEY, tmp_obj.PMMobileMoney);
                tmp_obj.PMVouchers = GetTagValue(cNode, TAG_TWC_PM_VOUCHERS, tmp_obj.PMVouchers);
                tmp_obj.PMLoyaltyPoints = GetTagValue(cNode, TAG_TWC_PM_LOYALTY_POINTS, tmp_obj.PMLoyaltyPoints);
                tmp_obj.PMPromotions = GetTagValue(cNode, TAG_TWC_PM_PROMOTIONS, tmp_obj.PMPromotions);
                tmp_obj.PMEWallets = GetTagValue(cNode, TAG_TWC_PM_EWALLETS, tmp_obj.PMEWallets);
                tmp_obj.PMOthers = GetTagValue(cNode, TAG_TWC_PM_OTHER, tmp_obj.PMOthers);
                tmp_obj.PMBankTransfer = GetTagValue(cNode, TAG_TWC_PM_BANK_TRANSFER, tmp_obj.PMBankTransfer);
                tmp_obj.PMCreditTransfer = GetTagValue(cNode, TAG_TWC_PM_CREDIT_TRANSFER, tmp_obj.PMCreditTransfer);
                tmp_obj.IsPrintStyleClassic = GetTagValue(cNode, TAG_TWC_IS_PRINTING_STYLE_CLASSIC, tmp_obj.IsPrintStyleClassic);
                tmp_obj.IsDefaultPrinting = GetTagValue(cNode, TAG_TWC_IS_PRINTING_DEFAULT, tmp_obj.IsDefaultPrinting);
                tmp_obj.IsLPTPortPrinting = GetTagValue(cNode, TAG_TWC_IS_PRINTING_LPT, tmp_obj.IsLPTPortPrinting);
                tmp_obj.IsStandardPrinting = GetTagValue(cNode, TAG_TWC_IS_PRINTING_STANDARD, tmp_obj.IsStandardPrinting);
                tmp_obj.IsSerialPortPrinting = GetTagValue(cNode, TAG_TWC_IS_SERIAL_PORT_PRINTING, tmp_obj.IsSerialPortPrinting);
                tmp_obj.StandardPrinterName = GetTagValue(cNode, TAG_TWC_IS_STANDARD_PRINTER_NAME, tmp_obj.StandardPrinterName);
                tmp_obj.LPTPrinter = GetTagValue(cNode, TAG_TWC_LPT_PORT, tmp_obj.LPTPrinter);
                // SerialPortPrinter is filled through its members, so the Twc constructor must
                // create it. Its five settings are stored as flat elements beside the other
                // settings, not in a nested group.
                tmp_obj.SerialPortPrinter.BaudRate = GetTagValue(cNode, TAG_TWC_SERIAL_BAUD_RATE, tmp_obj.SerialPortPrinter.BaudRate);
                tmp_obj.SerialPortPrinter.DataBits = GetTagValue(cNode, TAG_TWC_SERIAL_DATABITS, tmp_obj.SerialPortPrinter.DataBits);
                tmp_obj.SerialPortPrinter.Name = GetTagValue(cNode, TAG_TWC_SERIAL_PORT_NAME, tmp_obj.SerialPortPrinter.Name);
                tmp_obj.SerialPortPrinter.Parity = GetTagValue(cNode, TAG_TWC_SERIAL_PARITY, tmp_obj.SerialPortPrinter.Parity);
                tmp_obj.SerialPortPrinter.StopBits = GetTagValue(cNode, TAG_TWC_SERIAL_STOPBITS, tmp_obj.SerialPortPrinter.StopBits);

                // Tax flags and percentages are separate elements, and a percentage is restored
                // even when its selection flag is false.
                tmp_obj.IsOtherTaxesOnInvoices = GetTagValue(cNode, TAG_TWC_IS_ANY_OTHER_TAX_PRESENT, tmp_obj.IsOtherTaxesOnInvoices);
                tmp_obj.IsTax1Selected = GetTagValue(cNode, TAG_TWC_IS_TAX1_SELECTED, tmp_obj.IsTax1Selected);
                tmp_obj.IsTax2Selected = GetTagValue(cNode, TAG_TWC_IS_TAX2_SELECTED, tmp_obj.IsTax2Selected);
                tmp_obj.IsTax3Selected = GetTagValue(cNode, TAG_TWC_IS_TAX3_SELECTED, tmp_obj.IsTax3Selected);
                tmp_obj.IsTax4Selected = GetTagValue(cNode, TAG_TWC_IS_TAX4_SELECTED, tmp_obj.IsTax4Selected);
                tmp_obj.IsTax5Selected = GetTagValue(cNode, TAG_TWC_IS_TAX5_SELECTED, tmp_obj.IsTax5Selected);
                tmp_obj.Tax1Percentage = GetTagValue(cNode, TAG_TWC_TAX1_PERCENT, tmp_obj.Tax1Percentage);
                tmp_obj.Tax2Percentage = GetTagValue(cNode, TAG_TWC_TAX2_PERCENT, tmp_obj.Tax2Percentage);
                tmp_obj.Tax3Percentage = GetTagValue(cNode, TAG_TWC_TAX3_PERCENT, tmp_obj.Tax3Percentage);
                tmp_obj.Tax4Percentage = GetTagValue(cNode, TAG_TWC_TAX4_PERCENT, tmp_obj.Tax4Percentage);
                tmp_obj.Tax5Percentage = GetTagValue(cNode, TAG_TWC_TAX5_PERCENT, tmp_obj.Tax5Percentage);

                // Sale types are restored pair by pair. An identifier and its HSN are independent
                // elements, so one can be read without the other.
                tmp_obj.SaleType1Identifier = GetTagValue(cNode, TAG_TWC_SALETYPE1_IDENTIFIER, tmp_obj.SaleType1Identifier);
                tmp_obj.SaleType1HSN = GetTagValue(cNode, TAG_TWC_SALETYPE1_HSN, tmp_obj.SaleType1HSN);
                tmp_obj.SaleType2Identifier = GetTagValue(cNode, TAG_TWC_SALETYPE2_IDENTIFIER, tmp_obj.SaleType2Identifier);
                tmp_obj.SaleType2HSN = GetTagValue(cNode, TAG_TWC_SALETYPE2_HSN, tmp_obj.SaleType2HSN);
                tmp_obj.SaleType3Identifier = GetTagValue(cNode, TAG_TWC_SALETYPE3_IDENTIFIER, tmp_obj.SaleType3Identifier);
                tmp_obj.SaleType3HSN = GetTagValue(cNode, TAG_TWC_SALETYPE3_HSN, tmp_obj.SaleType3HSN);
                tmp_obj.SaleType4Identifier = GetTagValue(cNode, TAG_TWC_SALETYPE4_IDENTIFIER, tmp_obj.SaleType4Identifier);
                tmp_obj.SaleType4HSN = GetTagValue(cNode, TAG_TWC_SALETYPE4_HSN, tmp_obj.SaleType4HSN);
                tmp_obj.SaleType5Identifier = GetTagValue(cNode, TAG_TWC_SALETYPE5_IDENTIFIER, tmp_obj.SaleType5Identifier);
                tmp_obj.SaleType5HSN = GetTagValue(cNode, TAG_TWC_SALETYPE5_HSN, tmp_obj.SaleType5HSN);
                tmp_obj.SaleType6Identifier = GetTagValue(cNode, TAG_TWC_SALETYPE6_IDENTIFIER, tmp_obj.SaleType6Identifier);
                tmp_obj.SaleType6HSN = GetTagValue(cNode, TAG_TWC_SALETYPE6_HSN, tmp_obj.SaleType6HSN);
                tmp_obj.SaleType7Identifier = GetTagValue(cNode, TAG_TWC_SALETYPE7_IDENTIFIER, tmp_obj.SaleType7Identifier);
                tmp_obj.SaleType7HSN = GetTagValue(cNode, TAG_TWC_SALETYPE7_HSN, tmp_obj.SaleType7HSN);
                tmp_obj.SaleType8Identifier = GetTagValue(cNode, TAG_TWC_SALETYPE8_IDENTIFIER, tmp_obj.SaleType8Identifier);
                tmp_obj.SaleType8HSN = GetTagValue(cNode, TAG_TWC_SALETYPE8_HSN, tmp_obj.SaleType8HSN);
                tmp_obj.SaleType9Identifier = GetTagValue(cNode, TAG_TWC_SALETYPE9_IDENTIFIER, tmp_obj.SaleType9Identifier);
                tmp_obj.SaleType9HSN = GetTagValue(cNode, TAG_TWC_SALETYPE9_HSN, tmp_obj.SaleType9HSN);
                tmp_obj.SaleType10Identifier = GetTagValue(cNode, TAG_TWC_SALETYPE10_IDENTIFIER, tmp_obj.SaleType10Identifier);
                tmp_obj.SaleType10HSN = GetTagValue(cNode, TAG_TWC_SALETYPE10_HSN, tmp_obj.SaleType10HSN);
                // Orientation is read through the int form of GetTagValue and cast back to
                // OrientationType, mirroring the integer that WriteDataToXml writes. The cast does
                // not check that the number names a defined member.
                tmp_obj.Orientation = (OrientationType)GetTagValue(cNode, TAG_TWC_ORIENTATION, (int)tmp_obj.Orientation);
                tmp_obj.NumPages = GetTagValue(cNode, TAG_TWC_NUMPAGES, tmp_obj.NumPages);
                tmp_obj.RenderedText = GetTagValue(cNode, TAG_TWC_RENDEREDTEXT, tmp_obj.RenderedText);
                tmp_obj.ItemDescriptionExpansionType = GetTagValue(cNode, TAG_TWC_ITEM_DESC_EXPANSION_TYPE, tmp_obj.ItemDescriptionExpansionType);
                tmp_obj.ItemGridMultiPageSettings = GetTagValue(cNode, TAG_TWC_ITEM_GRID_MULTIPAGE_SETTINGS, tmp_obj.ItemGridMultiPageSettings);
                // capturing_tech fills the bool IsGraphicBasedCapturing, the counterpart of
                // IsGraphicBasedCapturing.ToString() on the write side.
                tmp_obj.IsGraphicBasedCapturing = GetTagValue(cNode, TAG_TWC_ITEM_GRID_CAPTURING_TECHNIQUE, tmp_obj.IsGraphicBasedCapturing);

                // Each matched rect node is parsed independently and appended to RectItemList in
                // document order, after whatever the constructor put in the list. The writer puts
                // them in a rects element.
                XmlNodeList xn_rect_list = item.SelectNodes(TAG_TWC_RECTS + "/" + TAG_TWC_RECT);
                if (xn_rect_list != null)
                {
                    foreach (XmlNode xn_rect_iterator in xn_rect_list)
                    {
                        TwcRect tmp_add_item = ReadTwcRectFromNode(xn_rect_iterator);
                        tmp_obj.RectItemList.Add(tmp_add_item);
                    }
                }
            }
            return tmp_obj;
        }

        /// <summary>
        /// Writes the whole template as one twc element, in this order: identifiers and payment
        /// labels, printer settings, tax settings, item-grid options, page data, sale types and
        /// finally the regions. data must be a Twc; any other object makes the cast throw
        /// InvalidCastException, and null fails at the first property access.
        /// </summary>
        protected override void WriteDataToXml(XmlWriter writer, BaseXmlConf data)
        {
            Twc tmp_twc = ((Twc) data);
            writer.WriteStartElement(TAG_TWC_MAIN);
            // String properties are written as they are, and the other properties are converted
            // with ToString() first.
            writer.WriteElementString(TAG_TWC_ORIGIN, tmp_twc.Origin);
            writer.WriteElementString(TAG_TWC_PAGETYPE, tmp_twc.PageType.ToString());
            writer.WriteElementString(TAG_TWC_PAGESIZEX, tmp_twc.PageSizeX.ToString());
            writer.WriteElementString(TAG_TWC_PAGESIZEY, tmp_twc.PageSizeY.ToString());
            writer.WriteElementString(TAG_TWC_DIPLOMAT, tmp_twc.DiplomatIdentifer);
            writer.WriteElementString(TAG_TWC_EXPORT, tmp_twc.ExportIdentifier);
            writer.WriteElementString(TAG_TWC_EXPORT_HSN, tmp_twc.ExportHSN);
            writer.WriteElementString(TAG_TWC_HUMANTARIAN, tmp_twc.HumantarianIdentifier);
            writer.WriteElementString(TAG_TWC_PM_CASH, tmp_twc.PMCash);
            writer.WriteElementString(TAG_TWC_PM_CHEQUE, tmp_twc.PMCheque);
            writer.WriteElementString(TAG_TWC_PM_CREDIT_CARD, tmp_twc.PMCreditCard);
            writer.WriteElementString(TAG_TWC_PM_MOBILE_MONEY, tmp_twc.PMMobileMoney);
            writer.WriteElementString(TAG_TWC_PM_EWALLETS, tmp_twc.PMEWallets);
            writer.WriteElementString(TAG_TWC_PM_PROMOTIONS, tmp_twc.PMPromotions);
            writer.WriteElementString(TAG_TWC_PM_VOUCHERS, tmp_twc.PMVouchers);
            writer.WriteElementString(TAG_TWC_PM_LOYALTY_POINTS, tmp_twc.PMLoyaltyPoints);
            writer.WriteElementString(TAG_TWC_PM_OTHER, tmp_twc.PMOthers);
            writer.WriteElementString(TAG_TWC_PM_BANK_TRANSFER, tmp_twc.PMBankTransfer);
            writer.WriteElementString(TAG_TWC_PM_CREDIT_TRANSFER, tmp_twc.PMCreditTransfer);

            // bool.ToString() writes these flags as "True" or "False".
            writer.WriteElementString(TAG_TWC_IS_PRINTING_STYLE_CLASSIC, tmp_twc.IsPrintStyleClassic.ToString());
            writer.WriteElementString(TAG_TWC_IS_PRINTING_DEFAULT, tmp_twc.IsDefaultPrinting.ToString());
            writer.WriteElementString(TAG_TWC_IS_PRINTING_LPT, tmp_twc.IsLPTPortPrinting.ToString());
            writer.WriteElementString(TAG_TWC_IS_PRINTING_STANDARD, tmp_twc.IsStandardPrinting.ToString());
            writer.WriteElementString(TAG_TWC_IS_SERIAL_PORT_PRINTING, tmp_twc.IsSerialPortPrinting.ToString());
            writer.WriteElementString(TAG_TWC_IS_STANDARD_PRINTER_NAME, tmp_twc.StandardPrinterName);
            writer.WriteElementString(TAG_TWC_LPT_PORT, tmp_twc.LPTPrinter);
            writer.WriteElementString(TAG_TWC_SERIAL_BAUD_RATE, tmp_twc.SerialPortPrinter.BaudRate.ToString());
            writer.WriteElementString(TAG_TWC_SERIAL_DATABITS, tmp_twc.SerialPortPrinter.DataBits.ToString());
            writer.WriteElementString(TAG_TWC_SERIAL_PORT_NAME, tmp_twc.SerialPortPrinter.Name);
            writer.WriteElementString(TAG_TWC_SERIAL_PARITY, tmp_twc.SerialPortPrinter.Parity.ToString());
            writer.WriteElementString(TAG_TWC_SERIAL_STOPBITS, tmp_twc.SerialPortPrinter.StopBits.ToString());

            // The other-tax flag, the five selection flags and the five percentages are always
            // written, including for taxes that are not selected.
            writer.WriteElementString(TAG_TWC_IS_ANY_OTHER_TAX_PRESENT, tmp_twc.IsOtherTaxesOnInvoices.ToString());
            writer.WriteElementString(TAG_TWC_IS_TAX1_SELECTED, tmp_twc.IsTax1Selected.ToString());
            writer.WriteElementString(TAG_TWC_IS_TAX2_SELECTED, tmp_twc.IsTax2Selected.ToString());
            writer.WriteElementString(TAG_TWC_IS_TAX3_SELECTED, tmp_twc.IsTax3Selected.ToString());
            writer.WriteElementString(TAG_TWC_IS_TAX4_SELECTED, tmp_twc.IsTax4Selected.ToString());
            writer.WriteElementString(TAG_TWC_IS_TAX5_SELECTED, tmp_twc.IsTax5Selected.ToString());
            writer.WriteElementString(TAG_TWC_TAX1_PERCENT, tmp_twc.Tax1Percentage.ToString());
            writer.WriteElementString(TAG_TWC_TAX2_PERCENT, tmp_twc.Tax2Percentage.ToString());
            writer.WriteElementString(TAG_TWC_TAX3_PERCENT, tmp_twc.Tax3Percentage.ToString());
            writer.WriteElementString(TAG_TWC_TAX4_PERCENT, tmp_twc.Tax4Percentage.ToString());
            writer.WriteElementString(TAG_TWC_TAX5_PERCENT, tmp_twc.Tax5Percentage.ToString());

            // The three item-grid options are written with ToString(); the capture technique is
            // the bool IsGraphicBasedCapturing.
            writer.WriteElementString(TAG_TWC_ITEM_DESC_EXPANSION_TYPE, tmp_twc.ItemDescriptionExpansionType.ToString());
            writer.WriteElementString(TAG_TWC_ITEM_GRID_MULTIPAGE_SETTINGS, tmp_twc.ItemGridMultiPageSettings.ToString());
            writer.WriteElementString(TAG_TWC_ITEM_GRID_CAPTURING_TECHNIQUE, tmp_twc.IsGraphicBasedCapturing.ToString());

            // The int cast stores the number rather than the member name. Renaming an
            // OrientationType member therefore leaves saved files valid, but renumbering members
            // changes their meaning.
            writer.WriteElementString(TAG_TWC_ORIENTATION, ((int)tmp_twc.Orientation).ToString());
            writer.WriteElementString(TAG_TWC_NUMPAGES, tmp_twc.NumPages.ToString());
            writer.WriteElementString(TAG_TWC_RENDEREDTEXT, tmp_twc.RenderedText);

            // All ten sale-type pairs are always written, and they are the last settings before
            // the regions.
            writer.WriteElementString(TAG_TWC_SALETYPE1_IDENTIFIER, tmp_twc.SaleType1Identifier);
            writer.WriteElementString(TAG_TWC_SALETYPE1_HSN, tmp_twc.SaleType1HSN);
            writer.WriteElementString(TAG_TWC_SALETYPE2_IDENTIFIER, tmp_twc.SaleType2Identifier);
            writer.WriteElementString(TAG_TWC_SALETYPE2_HSN, tmp_twc.SaleType2HSN);
            writer.WriteElementString(TAG_TWC_SALETYPE3_IDENTIFIER, tmp_twc.SaleType3Identifier);
            writer.WriteElementString(TAG_TWC_SALETYPE3_HSN, tmp_twc.SaleType3HSN);
            writer.WriteElementString(TAG_TWC_SALETYPE4_IDENTIFIER, tmp_twc.SaleType4Identifier);
            writer.WriteElementString(TAG_TWC_SALETYPE4_HSN, tmp_twc.SaleType4HSN);
            writer.WriteElementString(TAG_TWC_SALETYPE5_IDENTIFIER, tmp_twc.SaleType5Identifier);
            writer.WriteElementString(TAG_TWC_SALETYPE5_HSN, tmp_twc.SaleType5HSN);
            writer.WriteElementString(TAG_TWC_SALETYPE6_IDENTIFIER, tmp_twc.SaleType6Identifier);
            writer.WriteElementString(TAG_TWC_SALETYPE6_HSN, tmp_twc.SaleType6HSN);
            writer.WriteElementString(TAG_TWC_SALETYPE7_IDENTIFIER, tmp_twc.SaleType7Identifier);
            writer.WriteElementString(TAG_TWC_SALETYPE7_HSN, tmp_twc.SaleType7HSN);
            writer.WriteElementString(TAG_TWC_SALETYPE8_IDENTIFIER, tmp_twc.SaleType8Identifier);
            writer.WriteElementString(TAG_TWC_SALETYPE8_HSN, tmp_twc.SaleType8HSN);
            writer.WriteElementString(TAG_TWC_SALETYPE9_IDENTIFIER, tmp_twc.SaleType9Identifier);
            writer.WriteElementString(TAG_TWC_SALETYPE9_HSN, tmp_twc.SaleType9HSN);
            writer.WriteElementString(TAG_TWC_SALETYPE10_IDENTIFIER, tmp_twc.SaleType10Identifier);
            writer.WriteElementString(TAG_TWC_SALETYPE10_HSN, tmp_twc.SaleType10HSN);
            
            // An empty list skips the wrapper, so a template with no regions has no rects element
            // at all.
            if (tmp_twc.RectItemList.Count > 0)
            {
                writer.WriteStartElement(TAG_TWC_RECTS);
                foreach (TwcRect tmp_iterator in tmp_twc.RectItemList)
                {
                    WriteTwcRextToXml(writer, tmp_iterator);
                }
                writer.WriteEndElement();
            }
            

            // Closes the twc element opened at the start. Each WriteStartElement here and in
            // WriteTwcRextToXml is paired with an end call, which keeps the writer's nesting
            // balanced.
            writer.WriteEndElement();
        }
        #endregion

        #region Public
        /// <summary>
        /// The file itself is handled by WriteBaseToXml in the base class.
        /// </summary>
        public void WriteToXml(string xmlFileName, Twc twc)
        {
            WriteBaseToXml(xmlFileName, twc);
        }
        /// <summary>
        /// The base result is cast to Twc. A null result passes through as null, and any other type
        /// throws InvalidCastException.
        /// </summary>
        public Twc ReadFromXml(string xmlFileName)
        {
            return (Twc)ReadBaseFromXml(xmlFileName);
        }
        #endregion
    }
}
