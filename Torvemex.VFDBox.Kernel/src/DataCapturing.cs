/*
 * Turns amount strings captured from invoice text into plain decimal strings. Each constructor
 * stores the rendered text and the options; every constructor except the parameterless one then
 * calls Init to load the SGD and MYR currency identifiers. FormatDecimalValue on a
 * CapturedDataTags walks the total, subtotal, discount, taxes and line items and rewrites each
 * non-empty amount in place through the string overload. That overload takes the first number
 * found by ExtractValidDecimalValue, may put back a leading dash the input shows, and appends the
 * input's letters and symbols after the number. DecimalSymbol, fixed at construction, decides
 * which separator is stripped and which is read as the decimal point.
 */
using Torvemex.VFDBox.Common.Xml;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace Torvemex.VFDBox.Kernel
{
    public partial class DataCapturing
    {
        #region "Constants "
        private const string DOT_SYMBOL = ".";
        private const string COMMA_SYMBOL = ",";
        private const string DASH_SYMBOL = "-";
        private const string PERCENTAGE_SYMBOL = "%";
        public const string Delimiter = " ";
        public const int AllowedDifferenceofLinesInGraphic = 3;
        #endregion
        #region "Variables "
        public string RenderedText = string.Empty;
        private string ItemIgnoreChars = string.Empty;
        /// <summary>
        /// Decimal separator of the source text. Constructors replace it only with a non-empty
        /// argument, so an empty or null argument keeps the dot. Only a dot or a comma changes how
        /// ExtractValidDecimalValue reads numbers; any other value leaves the text as it is.
        /// </summary>
        private string DecimalSymbol = DOT_SYMBOL;
        private int AmountFormatType = 1;
        private string _DateFormat = string.Empty;
        private string TIN_Identifier = string.Empty;
        /// <summary>
        /// Defines a value indicating whether to extract or not extra tags
        /// </summary>
        bool IsExtraTagsAllowed = false;
        /// <summary>
        /// Stores the TIN numbers
        /// </summary>
        string[] TinFormats;
        /// <summary>
        /// Filled with SGD and MYR by Init. It stays empty after the parameterless constructor,
        /// which never calls Init.
        /// </summary>
        List<CurrencyDetails> CurrencyList = new List<CurrencyDetails>();
        /// <summary>
        /// Both lists start empty. The rectangle-and-currency constructor replaces them with the
        /// caller's own list instances, so later changes the caller makes to those lists are seen
        /// here.
        /// </summary>
        List<TwcRect> RectItemList = new List<TwcRect>();
        List<string> CurrencyIdentifiers = new List<string>();
        #endregion

        #region "New Constructor "
        /// <summary>
        /// Calls no Init, so CurrencyList stays empty and DecimalSymbol stays the dot.
        /// </summary>
        public DataCapturing()
        { }
        public DataCapturing(String _DecimalSymbol)
        {
            if (!(string.IsNullOrEmpty(_DecimalSymbol)))
            {
                DecimalSymbol = _DecimalSymbol;
            }
            Init();
        }
        public DataCapturing(String _InvoiceText, string _CharcterToBeIgnored = "", string _DecimalSymbol = "", bool _IsExtraTagsAllowed = false)
        {
            RenderedText = _InvoiceText;
            ItemIgnoreChars = _CharcterToBeIgnored;
            IsExtraTagsAllowed = _IsExtraTagsAllowed;
            if (!(string.IsNullOrEmpty(_DecimalSymbol)))
            {
                DecimalSymbol = _DecimalSymbol;
            }
            Init();
        }
        public DataCapturing(String _InvoiceText, List<TwcRect> _RectItemList, List<string> _CurrencyIdentifiers, string _CharcterToBeIgnored = "", string _DecimalSymbol = "", bool _IsExtraTagsAllowed = false)
        {
            RenderedText = _InvoiceText;
            ItemIgnoreChars = _CharcterToBeIgnored;
            IsExtraTagsAllowed = _IsExtraTagsAllowed;
            RectItemList = _RectItemList;
            CurrencyIdentifiers = _CurrencyIdentifiers;
            if (!(string.IsNullOrEmpty(_DecimalSymbol)))
            {
                DecimalSymbol = _DecimalSymbol;
            }
            Init();
        }

        /// <summary>
        /// Only constructor that sets TinFormats, the date format, TIN_Identifier and
        /// AmountFormatType. It leaves IsExtraTagsAllowed false.
        /// </summary>
        public DataCapturing(String _InvoiceText, string[] _TinFormats, string _DateFormat, string _CharcterToBeIgnored = "", string _DecimalSymbol = "", int _AmountFormat = 1, string _tinIdentifier = "TIN", List<WordRect> lWordRect = null)
        {
            RenderedText = _InvoiceText;
            ItemIgnoreChars = _CharcterToBeIgnored;
            TinFormats = _TinFormats;
            AmountFormatType = _AmountFormat;
            this._DateFormat = _DateFormat;
            TIN_Identifier = _tinIdentifier;
            if (!(string.IsNullOrEmpty(_DecimalSymbol)))
            {
                DecimalSymbol = _DecimalSymbol;
            }
            Init();
        }
        #endregion

        #region "Init Methods"
        /// <summary>
        /// Initializes all the local list/class variables required for data capturing
        /// </summary>
        private void Init()
        {

            #region "Currency"
            InitializeCurrency();
            #endregion
        }
        /// <summary>
        /// Each call adds new SGD and MYR entries, so a second call on the same instance would
        /// duplicate them. The bare dollar sign is listed only under SGD.
        /// </summary>
        private void InitializeCurrency()
        {
            //SGD
            CurrencyDetails SGD = new CurrencyDetails();
            SGD.CurrencyCode = "SGD";
            SGD.Identifiers = new List<string>();
            SGD.Identifiers.Add("SGD");
            SGD.Identifiers.Add("S$");
            SGD.Identifiers.Add("$");
            //MYR
            CurrencyDetails MYR = new CurrencyDetails();
            MYR.CurrencyCode = "MYR";
            MYR.Identifiers = new List<string>();
            MYR.Identifiers.Add("MYR");
            MYR.Identifiers.Add("RM");
            CurrencyList.Add(SGD);
            CurrencyList.Add(MYR);
        }
        #endregion

        #region "Private Methods"
        /// <summary>
        /// This method returns the letters and symbols found in an amount, with the commas removed.
        /// </summary>
        private String FormatDecimalValue(String Amount)
        {
            // Example: "RM1,234.50" becomes "RM1234.50" here, and the loop keeps only "RM";
            // "$12.00" gives "$". Digits, dots, dashes and percent signs are not letters or
            // symbols, so they are always dropped.
            String FormatedValue = Amount.Replace(COMMA_SYMBOL, string.Empty);
            String output = string.Empty;
            String _input = FormatedValue;
            foreach (char c in _input)
            {
                if (char.IsLetter(c) || char.IsSymbol(c)) { output += c.ToString(); }
            }
            return output;
        }

        /// <summary>
        /// This method is used to format a Captured Tag.
        /// </summary>
        private CapturedDataTags FormatDecimalValue(CapturedDataTags TaggedData, int foramt)
        {
            // Changes the tag's fields in place and returns the same object; a null tag comes back
            // as null. Fields that are null or empty are left untouched.
            if (TaggedData != null)
            {
                if (!string.IsNullOrEmpty(TaggedData.Total))
                {
                    TaggedData.Total = FormatDecimalValue(TaggedData.Total, foramt);
                }
                if (!string.IsNullOrEmpty(TaggedData.SubTotal))
                {
                    TaggedData.SubTotal = FormatDecimalValue(TaggedData.SubTotal, foramt);
                }
                if (!string.IsNullOrEmpty(TaggedData.Discount))
                {
                    TaggedData.Discount = FormatDecimalValue(TaggedData.Discount, foramt);
                }
                if (TaggedData.Taxes != null)
                {
                    for (int i = 0; i < TaggedData.Taxes.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(TaggedData.Taxes[i].TaxNet))
                        {
                            TaggedData.Taxes[i].TaxNet = FormatDecimalValue(TaggedData.Taxes[i].TaxNet, foramt);
                        }
                        if (!string.IsNullOrEmpty(TaggedData.Taxes[i].TaxVal))
                        {
                            TaggedData.Taxes[i].TaxVal = FormatDecimalValue(TaggedData.Taxes[i].TaxVal, foramt);
                        }
                    }
                }
                if (TaggedData.InvoiceItems != null && TaggedData.InvoiceItems.Length != 0)
                {
                    for (int i = 0; i < TaggedData.InvoiceItems.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(TaggedData.InvoiceItems[i].Amount))
                        {
                            TaggedData.InvoiceItems[i].Amount = FormatDecimalValue(TaggedData.InvoiceItems[i].Amount, foramt);
                        }
                        if (!string.IsNullOrEmpty(TaggedData.InvoiceItems[i].ItemQuantity))
                        {
                            TaggedData.InvoiceItems[i].ItemQuantity = FormatDecimalValue(TaggedData.InvoiceItems[i].ItemQuantity, foramt);
                        }
                        if (!string.IsNullOrEmpty(TaggedData.InvoiceItems[i].PerItemDiscount))
                        {
                            // The percent sign is punctuation, which the string overload drops. It
                            // is noted before formatting and added back afterwards, so "10%"
                            // becomes "10" and then "10%".
                            bool is_Perc = false;
                            if (TaggedData.InvoiceItems[i].PerItemDiscount.IndexOf(PERCENTAGE_SYMBOL) > -1)
                            {
                                is_Perc = true;
                            }
                            TaggedData.InvoiceItems[i].PerItemDiscount = FormatDecimalValue(TaggedData.InvoiceItems[i].PerItemDiscount, foramt);
                            if (is_Perc)
                            {
                                TaggedData.InvoiceItems[i].PerItemDiscount += PERCENTAGE_SYMBOL;
                            }
                        }
                    }
                }
            }
            return TaggedData;
        }
        public List<string> ExtractValidDecimalValue(string InputText)
        {
            List<string> ValidValue = new List<string>();
            // With a dot separator, commas are thousands separators and are removed: "1,234.56"
            // becomes "1234.56". With a comma separator, dots are removed and the comma becomes a
            // dot: "1.234,56" becomes "1234.56".
            if (DecimalSymbol == DOT_SYMBOL)
            {
                InputText = InputText.Replace(COMMA_SYMBOL, string.Empty);
            }
            else if (DecimalSymbol == COMMA_SYMBOL)
            {
                InputText = InputText.Replace(DOT_SYMBOL, string.Empty);
                InputText = InputText.Replace(',', '.');
            }
            // A match never contains a dash. A number directly after a dash, as in "-100", is not
            // matched, and neither is one directly before a dash and digits, as in both numbers of
            // "100-200". A number must start at a word boundary or whitespace, so "$ 12.50" yields
            // "12.50". At most nine fraction digits are taken, so "1.1234567890" yields "1" and
            // then "1234567890".
            Regex rx = new Regex(@"(?<!-)(?<=\b|\s)\d+(?:\.\d{1,9})?(?!-\d+)(?=\b|\s)");
            foreach (Match match in rx.Matches(InputText))
            {
                ValidValue.Add(match.Value);
            }
            return ValidValue;
        }

        private String FormatDecimalValue(String InputText, int format)
        {

            // Null or empty input returns an empty string, not null.
            String OutPutText = string.Empty;
            if (!string.IsNullOrEmpty(InputText))
            {
                // Only the first number found is used. When none is found, as for "100-200" or
                // "-100", the input is returned unchanged at the end.
                List<string> listResult = ExtractValidDecimalValue(InputText);
                if (listResult != null && listResult.Count > 0)
                {
                    OutPutText = listResult[0];
                    // Letters and symbols of the whole input, such as "$" or "RM", which the steps
                    // below append after the number.
                    String LastCharBeyondDeciamlPoint = FormatDecimalValue(InputText);
                    if (OutPutText.IndexOf(DASH_SYMBOL) == 0)
                    {
                        OutPutText = GetProperDashValue(InputText, OutPutText);
                        if (!string.IsNullOrEmpty(LastCharBeyondDeciamlPoint))
                        {
                            OutPutText = OutPutText + LastCharBeyondDeciamlPoint;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(LastCharBeyondDeciamlPoint))
                        {
                            // Finds where the letters and symbols sit in the original input. This
                            // succeeds only when they appear there as one unbroken run, as in
                            // "-$12.50" but not in "Total RM 5.00".
                            int indx = InputText.IndexOf(LastCharBeyondDeciamlPoint);
                            if (indx > 0)
                            {
                                // Example: "-$12.50" matches "12.50" and has "$" at index 1 right
                                // after a dash, so the result is "-12.50$", with the sign kept and
                                // the symbol moved to the end.
                                if (indx == 1)
                                {
                                    String first_Char = InputText.Substring(indx - 1, 1);
                                    if (first_Char == DASH_SYMBOL)
                                    {
                                        OutPutText = first_Char + OutPutText;
                                        OutPutText += LastCharBeyondDeciamlPoint;
                                    }
                                }
                                else
                                {
                                    Boolean yex = false;
                                    String first_Char = InputText.Substring(indx - 1, 1);
                                    // A dash just before the letters is copied in front of the
                                    // number unless another dash precedes it. " -RM 5.00" gives
                                    // "-5.00RM", while "--RM 5.00" gives "5.00RM".
                                    if (first_Char == DASH_SYMBOL)
                                    {
                                        yex = true;
                                    }
                                    if (yex)
                                    {
                                        if (InputText.Substring(indx - 2, 1) != DASH_SYMBOL)//prevent from -100- to -1000 this case 
                                            OutPutText = first_Char + OutPutText;
                                        OutPutText += LastCharBeyondDeciamlPoint;
                                    }
                                    else
                                    {
                                        OutPutText += LastCharBeyondDeciamlPoint;
                                    }
                                }
                            }
                            else
                            {
                                // Letters at the very start, or not found as one run, are appended
                                // with no sign added: "RM 5.00" gives "5.00RM" and "Total RM 5.00"
                                // gives "5.00TotalRM".
                                OutPutText += LastCharBeyondDeciamlPoint;
                            }
                        }
                    }
                }
                else
                {
                    // No number found, so the raw input is kept as it is, with its sign and
                    // separators.
                    OutPutText = InputText;
                }
            }
            return OutPutText;
        }
        private String GetProperDashValue(String InputText, String RawText)
        {
            // Returns RawText unchanged unless it contains a dash and is found in InputText right
            // after another dash. In that case every dash is removed, so RawText "-5" in InputText
            // "--5" gives "5". Null or empty RawText is returned as it is.
            String FormatedValue = string.Empty;
            if (!string.IsNullOrEmpty(RawText))
            {
                if (RawText.IndexOf(DASH_SYMBOL) > -1)
                {
                    int index = InputText.IndexOf(RawText);
                    if (index > -1)
                    {
                        if (index > 0)
                        {
                            if (InputText.Substring(index - 1, 1) == DASH_SYMBOL)
                            {
                                FormatedValue = RawText.Replace(DASH_SYMBOL, string.Empty);
                            }
                            else
                            {
                                FormatedValue = RawText;
                            }
                        }
                        else
                        {
                            FormatedValue = RawText;
                        }
                    }
                    else
                    {
                        FormatedValue = RawText;
                    }
                }
                else
                {
                    FormatedValue = RawText;
                }
            }
            else
            {
                FormatedValue = RawText;
            }
            return FormatedValue;
        }
        #endregion
    }//class DataCapturing
}//namespace Torvemex.VFDBox.Kernel
