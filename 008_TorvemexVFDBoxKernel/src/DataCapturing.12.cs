/*
 * The short names the capture methods read for the settings the constructors store (iq the
 * character to ignore, iu the TIN formats, iv and ja the amount format, iw the date format, ix
 * the TIN label, iz the rectangles of the rendered page), and the small helpers they call:
 * X-range tests for positioned text, sign and label clean-up, the tag types that may stay empty,
 * the date search across spaces, the check that a merged item line has a readable amount, and the
 * rendered-text line of the item grid's header.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Torvemex.VFDBox.Common.Xml;

namespace Torvemex.VFDBox.Kernel
{
    public partial class DataCapturing
    {
        private string iq { get { return ItemIgnoreChars; } }

        private string[] iu { get { return TinFormats; } }

        private int iv { get { return AmountFormatType; } }

        private int ja { get { return AmountFormatType; } }

        private string iw { get { return _DateFormat; } }

        private string ix { get { return TIN_Identifier; } }

        private List<TwcRect> iz { get { return RectItemList; } }

        /// <summary>
        /// True when the span startX..endX of a tag and the span of a text box overlap; drawString
        /// gives the overlap as "from-to".
        /// </summary>
        private bool InXRange(int startX, int endX, int drawStartX, int drawEndX, out string drawString)
        {
            int from = Math.Max(startX, drawStartX);
            int to = Math.Min(endX, drawEndX);
            drawString = from <= to ? from + "-" + to : string.Empty;
            return from <= to;
        }

        /// <summary>
        /// True when two X positions lie within AllowedDifferenceofLinesInGraphic of each other, so
        /// right- or left-aligned values of one column line up.
        /// </summary>
        private bool InXRange(decimal drawX, decimal lineX, out string drawString)
        {
            drawString = drawX + "-" + lineX;
            return Math.Abs(drawX - lineX) <= AllowedDifferenceofLinesInGraphic;
        }

        /// <summary>
        /// The number as the amount format reads it: format 2 writes the decimal part after a
        /// comma, so a dot-decimal number is turned round; format 1 keeps it.
        /// </summary>
        private string _ChangeEngToLocalNumber(string value, int amountFormat)
        {
            if (string.IsNullOrEmpty(value) || amountFormat != (int)Torvemex.VFDBox.Common.Global.AmountFormat.BilalDecoding)
            {
                return value;
            }
            return value.Replace(COMMA_SYMBOL, "\u0001").Replace(DOT_SYMBOL, COMMA_SYMBOL).Replace("\u0001", DOT_SYMBOL);
        }

        /// <summary>
        /// Drops the separators a label leaves before its value, such as ": " or "- ".
        /// </summary>
        private string StripeUnwantedBeginningAttribs(string value)
        {
            return value.TrimStart(' ', ':', '=', '#', '-', '\t');
        }

        /// <summary>
        /// Tag types that a receipt may leave out: customer, payee and reference details and the
        /// tax reasons. Their capture succeeds with an empty value when the label is missing.
        /// </summary>
        private bool CapturedTextAsPerTokenType(ModelTagType type)
        {
            switch (type)
            {
                case ModelTagType.Customer_TIN:
                case ModelTagType.Customer_Name:
                case ModelTagType.Customer_ID_NUMBER:
                case ModelTagType.CustomerID_Type:
                case ModelTagType.Customer_VAT_Number:
                case ModelTagType.CustomerAddress:
                case ModelTagType.CustomerCity:
                case ModelTagType.CustomerRegion:
                case ModelTagType.CustomerCountry:
                case ModelTagType.CustomerEmail:
                case ModelTagType.CustomerTelephone:
                case ModelTagType.Payment_Payee_ID:
                case ModelTagType.Payment_Payee_ID_Number:
                case ModelTagType.Payment_Payee_Name:
                case ModelTagType.ReferenceInvoiceNumber:
                case ModelTagType.Reference_Identifier:
                case ModelTagType.TaxFreeReason:
                case ModelTagType.ZeroRatedReason:
                case ModelTagType.NotSubjectToVatReason:
                case ModelTagType.CreditNoteInstructionNote:
                case ModelTagType.MultiLangInvoiceTotal:
                case ModelTagType.MultiLangInvoiceDelivery:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The invoice time may stand in the date's own column, so a time label that is not found
        /// still counts as present.
        /// </summary>
        private bool SearchInvoiceDate(ModelTagType type)
        {
            return type == ModelTagType.InvoiceTime;
        }

        /// <summary>
        /// Finds in TargetLine the run of words, as many as format has, that parses with format;
        /// for example "dd/MM/yyyy HH:mm" in "Date 01/02/2024 10:30 Till 4" gives
        /// "01/02/2024 10:30".
        /// </summary>
        private static bool FindDateTimeWithSpaces(string format, string TargetLine, out string strWord)
        {
            strWord = string.Empty;
            string[] words = TargetLine.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int count = format.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length;
            DateTime dt;
            for (int i = 0; i + count <= words.Length; i++)
            {
                string candidate = string.Join(" ", words, i, count);
                if (DateTime.TryParseExact(candidate, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                {
                    strWord = candidate;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A line that closes an item (description on the last line) must carry an amount that
        /// reads as a number in the amount format; otherwise it is logged and left pending.
        /// </summary>
        private bool SURSHPositionCheck(Item item, List<InvoiceTagTableEntry> valueRects, int amountFormat, ref List<string> logs)
        {
            decimal amount;
            if (item != null && !string.IsNullOrEmpty(item.Amount) && Common.ParseDecimal(item.Amount, amountFormat, out amount))
            {
                return true;
            }
            logs.Add("Item line without a readable amount: " + (item == null ? string.Empty : item.ItemDesc));
            return false;
        }

        /// <summary>
        /// The rendered-text line of the item grid's column headers: the lowest line of the item
        /// column tags, or -1 when the model has none.
        /// </summary>
        private int GetGridHeaderIndex(Model model)
        {
            ModelTagType[] columns = { ModelTagType.ITEM_DESC, ModelTagType.ITEM_AMT, ModelTagType.ITEM_QTY,
                ModelTagType.ITEM_PRICE, ModelTagType.ITEM_CODE, ModelTagType.ITEM_UOM, ModelTagType.ITEM_DISCOUNT, ModelTagType.ITEM_TAX };
            List<InvoiceTagTableEntry> tags = model.TagTableList.Where(x => columns.Contains(x.Type)).ToList();
            return tags.Count == 0 ? -1 : tags.Max(x => x.TagIndex);
        }
    }
}
