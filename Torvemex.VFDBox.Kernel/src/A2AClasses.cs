/*
 * Records where a user-selected invoice value sits relative to its label in a document's rendered
 * text, after checking that the value is valid for its field type. Training holds the settings:
 * the rendered text, date and tax-number formats, the currency list, the amount format and the
 * decimal symbol. SaveToken passes two selections, label and value, to CreateToken. CreateToken
 * finds the label in RenderedText, validates the value as a date, tax number, currency or number,
 * then locates the value either as a word index on the label's row or on a row further down. It
 * returns an InvoiceTag on success, or null with an error code in nErr.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BitMiracle.Docotic.Pdf;
using BitMiracle.Docotic;
namespace Torvemex.VFDBox.Kernel
{
    /// <summary>
    /// Plain holder pairing an ItemToken with forward, reverse and revised indexes; it has no
    /// logic, so the meaning of each index is set by whatever code fills it.
    /// </summary>
    public class TokenProperties
    {
        private ItemToken _Token;
        public ItemToken Token
        {
            get { return _Token; }
            set { _Token = value; }
        }

        private int _Index;
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        private int _ReverseIndex;
        public int ReverseIndex
        {
            get { return _ReverseIndex; }
            set { _ReverseIndex = value; }
        }

        private int _RevisedIndex;
        public int RevisedIndex
        {
            get { return _RevisedIndex; }
            set { _RevisedIndex = value; }
        }

        private int _RevisedReverseIndex;
        public int RevisedReverseIndex
        {
            get { return _RevisedReverseIndex; }
            set { _RevisedReverseIndex = value; }
        }

    }

    /// <summary>
    /// Describes one user selection. CreateToken uses SelectedText as the selected words and the
    /// first rectangle in RectList as their position.
    /// </summary>
    public class TokenTag
    {
        private string _SelectedText;
        public string SelectedText
        {
            get { return _SelectedText; }
            set { _SelectedText = value; }
        }

        /// <summary>
        /// CreateToken reads only element 0, so a selection with non-empty text needs at least one
        /// rectangle; an empty list throws inside the try block and ends as
        /// ERR_UNABLE_TO_CREATE_TOKENVALUE_OF_INVOICE.
        /// </summary>
        private List<WordRect> _RectList;
        public List<WordRect> RectList
        {
            get { return _RectList; }
            set { _RectList = value; }
        }
    }


    public class TokenText
    {
        private TagText _Token;
        public TagText Token
        {
            get { return _Token; }
            set { _Token = value; }
        }
    }

    /// <summary>
    /// Holds the label part of a learned token: the label text exactly as selected, plus the X and
    /// Y of its first rectangle.
    /// </summary>
    public class TokenTEXT : Coordinates
    {
        private string _Text;
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
    }

    /// <summary>
    /// Holds the value part of a learned token. CorY is the value's vertical offset from the label,
    /// not an absolute position, and CorX is the value's own X coordinate.
    /// </summary>
    public class TokenVALUE : Coordinates
    {
        private TextAlign _TextAlign;
        public TextAlign TextAlign
        {
            get { return _TextAlign; }
            set { _TextAlign = value; }
        }
        /// <summary>
        /// Has two meanings depending on the branch in CreateToken: a zero-based word index counted
        /// after the label when value and label lie on one row, or the value rectangle's X
        /// coordinate when label and value were the same selection of a text-type field.
        /// </summary>
        private int _ColumnNumber;
        public int ColumnNumber
        {
            get { return _ColumnNumber; }
            set { _ColumnNumber = value; }
        }
        /// <summary>
        /// CreateToken never sets this, so it stays 0 when added to the X coordinate in the
        /// row-search branch.
        /// </summary>
        private int _StartIndex;
        public int StartIndex
        {
            get { return _StartIndex; }
            set { _StartIndex = value; }
        }
        /// <summary>
        /// Half the length of the raw value selection, using integer division: "12.50" (5 chars)
        /// gives 2.
        /// </summary>
        private int _CenterIndex;
        public int CenterIndex
        {
            get { return _CenterIndex; }
            set { _CenterIndex = value; }
        }
        private int _YDistance;
        public int YDistance
        {
            get { return _YDistance; }
            set { _YDistance = value; }
        }
        private string _Value;
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Numeric part taken from the value, such as the first valid decimal or the text beside a
        /// '%'. It stays null when no such part is found, and parsing a null value then fails.
        /// </summary>
        private string _FilteredText;
        public string FilteredText
        {
            get { return _FilteredText; }
            set { _FilteredText = value; }
        }

        private int _GraphicsX;
        public int GraphicsX
        {
            get { return _GraphicsX; }
            set { _GraphicsX = value; }
        }

        private int _GraphicsY;
        public int GraphicsY
        {
            get { return _GraphicsY; }
            set { _GraphicsY = value; }
        }

        private int _GraphicsWidth;
        public int GraphicsWidth
        {
            get { return _GraphicsWidth; }
            set { _GraphicsWidth = value; }
        }

    }

    public class TokenValues
    {
        private string _ValueText;
        public string ValueText
        {
            get { return _ValueText; }
            set { _ValueText = value; }
        }
        private int _ValueTextXCoOrdinate;
        public int ValueTextXCoOrdinate
        {
            get { return _ValueTextXCoOrdinate; }
            set { _ValueTextXCoOrdinate = value; }
        }
        private int _ValueTextYCoOrdinate;
        public int ValueTextYCoOrdinate
        {
            get { return _ValueTextYCoOrdinate; }
            set { _ValueTextYCoOrdinate = value; }
        }
    }

    /// <summary>
    /// Learns one invoice field from a label selection and a value selection, using the document
    /// text and format settings given to the constructor. All public state is settable after
    /// construction and is read on every CreateToken call.
    /// </summary>
    public class Training
    {
        /// <summary>
        /// Defaults: AmountFormat 1, no ignored character, comma as decimal symbol, SWA mode off,
        /// and multiple currencies allowed.
        /// </summary>
        public Training(string _RenderedText, string[] _TinFormats, string _DateFormat, List<CurrencyDetails> _CurrencyList, int _AmountFormat = 1, string _CharToIgnore = "", string _DecimalSymbol = ",", bool _IsSWAMode = false, bool _IsMultiCurrencyAllowed = true)
        {
            RenderedText = _RenderedText;
            CharToIgnore = _CharToIgnore;
            CurrencyList = _CurrencyList;
            TinFormats = _TinFormats;
            DecimalSymbol = _DecimalSymbol;
            AmountFormat = _AmountFormat;
            DateFormat = _DateFormat;
            IsSWAMode = _IsSWAMode;
            IsMultiCurrencyAllowed = _IsMultiCurrencyAllowed;
        }

        /// <summary>
        /// Whole document text. It is searched for the label, split into words for same-row
        /// lookups, and split on '\n' for lookups on other rows.
        /// </summary>
        private string _RenderedText;
        public string RenderedText
        {
            get { return _RenderedText; }
            set { _RenderedText = value; }
        }

        /// <summary>
        /// Compared as a whole string against the value's first character, so only a one-character
        /// setting can ever strip anything, and only once.
        /// </summary>
        private string _CharToIgnore;
        public string CharToIgnore
        {
            get { return _CharToIgnore; }
            set { _CharToIgnore = value; }
        }

        private List<CurrencyDetails> _CurrencyList;
        public List<CurrencyDetails> CurrencyList
        {
            get { return _CurrencyList; }
            set { _CurrencyList = value; }
        }

        private string[] _TinFormats;
        public string[] TinFormats
        {
            get { return _TinFormats; }
            set { _TinFormats = value; }
        }

        private string _DateFormat;
        public string DateFormat
        {
            get { return _DateFormat; }
            set { _DateFormat = value; }
        }

        /// <summary>
        /// When 2, amounts are treated as carrying a currency, for example "EUR120.00". The
        /// currency letters are split off, and the numeric part goes to FilteredText for validation
        /// and parsing. Any other value uses the first valid decimal in the text.
        /// </summary>
        private int _AmountFormat;
        public int AmountFormat
        {
            get { return _AmountFormat; }
            set { _AmountFormat = value; }
        }
        /// <summary>
        /// Used for DataCapturing and the digits-after-separator check. The final decimal.TryParse
        /// uses the current thread culture instead.
        /// </summary>
        private string _DecimalSymbol;
        public string DecimalSymbol
        {
            get { return _DecimalSymbol; }
            set { _DecimalSymbol = value; }
        }

        /// <summary>
        /// When true, the currency checks for currency fields and for gross totals in format 2 are
        /// skipped.
        /// </summary>
        private bool _IsSWAMode;
        public bool IsSWAMode
        {
            get { return _IsSWAMode; }
            set { _IsSWAMode = value; }
        }

        /// <summary>
        /// When false, ValidateCurrency only accepts entries whose IBC equals 1.
        /// </summary>
        private bool _IsMultiCurrencyAllowed;
        public bool IsMultiCurrencyAllowed
        {
            get { return _IsMultiCurrencyAllowed; }
            set { _IsMultiCurrencyAllowed = value; }
        }

        /// <summary>
        /// Public entry point. It returns whatever CreateToken returns, including null on a
        /// validation failure, so callers must check nErr.
        /// </summary>
        public InvoiceTag SaveToken(TokenTag TagText, TokenTag TagValue, GuiRulesType objTagType, bool IsTokneTypeTextOnly, out long nErr, out List<string> AdditionalLogMessages)
        {
            return CreateToken(TagText, TagValue, objTagType, IsTokneTypeTextOnly, out nErr, out AdditionalLogMessages);
        }

        /// <summary>
        /// Returns null with nErr set when validation or lookup fails. Returns the filled
        /// InvoiceTag with nErr 0 on success. After a caught exception it still returns the partly
        /// filled tag, with nErr set and the message in AdditionalLogMessages.
        /// </summary>
        private InvoiceTag CreateToken(TokenTag TagText, TokenTag TagValue, GuiRulesType objTagType, bool IsTokneTypeTextOnly, out long nErr, out List<string> AdditionalLogMessages)
        {
            nErr = 0;
            AdditionalLogMessages = new List<string>();

            // If either selection is null, this tag is returned as created, with no TokenText or
            // TokenValue and nErr still 0.
            InvoiceTag objInvoiceToken = new InvoiceTag();
            try
            {
                var IsTokenValueFieldnTextFieldExtactionStringSame = false;

                if (TagText != null && TagValue != null)
                {
                    objInvoiceToken.TokenText = new TokenTEXT();
                    objInvoiceToken.TokenValue = new TokenVALUE();

                    // A selection of spaces only passes these checks, but the trimmed value is
                    // then empty, and reading its first character below throws into the catch
                    // block.
                    if (string.IsNullOrEmpty(TagText.SelectedText))
                    {
                        nErr = (long)VFDErrors.Errors.ERR_TOKENTEXT_IS_NOTSELECTED;
                        return null;
                    }
                    if (string.IsNullOrEmpty(TagValue.SelectedText))
                    {
                        nErr = (long)VFDErrors.Errors.ERR_TOKENVALUE_IS_NOTSELECTED;
                        return null;
                    }

                    bool istokenPresent = false;

                    // Row offset of the value from the label, taken from their first rectangles.
                    // Zero means the value is on the label's row and is located by word position;
                    // any other value means it is located on another line.
                    objInvoiceToken.TokenValue.CorY = TagValue.RectList[0].CorY - TagText.RectList[0].CorY; //Y - COOREDINATE OFF THE TOKEN
                    objInvoiceToken.TokenValue.CenterIndex = TagValue.SelectedText.Length / 2;

                    objInvoiceToken.TextAlignment = TextAlign.CENTRE; //TOKEN ALLIGNMENT IT WILL ALWAYS BE CNTER AS OF NOW.
                    // Value text is trimmed here, while ActualValue keeps the raw selection so it
                    // can be restored for the same-row word search.
                    objInvoiceToken.TokenValue.CorX = TagValue.RectList[0].CorX;
                    objInvoiceToken.TokenValue.Value = TagValue.SelectedText.Trim();

                    System.Text.RegularExpressions.Match m;

                    string SelectedText = TagText.SelectedText.Replace(")", @"\)");
                    SelectedText = SelectedText.Replace("(", @"\(");
                    Regex regex = new Regex(PutSpaceRegxWord(Regex.Escape(TagText.SelectedText)));
                    m = regex.Match(RenderedText);
                    int c = 0;
                    // GetToken escapes every regex metacharacter in the label and requires word
                    // boundaries, so "Total" matches in "Total 120" but not inside "SubTotal".
                    // With the last argument false, c stays 0.
                    m = GetToken(TagText.SelectedText, RenderedText, out c, false);

                    string ActualValue = TagValue.SelectedText;
                    // Strips at most one leading occurrence of the ignored character from the
                    // trimmed value. The stripped form is only used for validation; ActualValue is
                    // left unchanged.
                    if (!string.IsNullOrEmpty(CharToIgnore))
                    {
                        if (objInvoiceToken.TokenValue.Value[0].ToString() == CharToIgnore)
                        {
                            objInvoiceToken.TokenValue.Value = objInvoiceToken.TokenValue.Value.Substring(1);
                        }
                    }

                    // If the label is not found in RenderedText, istokenPresent stays false and
                    // the method ends with ERR_TOKENVALUE_IS_NOT_FOUND.
                    if (m.Success)
                    {
                        objInvoiceToken.TokenText.CorX = TagText.RectList[0].CorX;
                        objInvoiceToken.TokenText.CorY = TagText.RectList[0].CorY;
                        objInvoiceToken.TokenText.Text = TagText.SelectedText;
                        string LineText;
                        // LineText is everything after the first label match up to the end of the
                        // document, and LinePart is its words with line breaks treated as spaces.
                        // For "Total 120.00 EUR\nVAT 20" with label "Total", LinePart is
                        // ["120.00","EUR","VAT","20"].
                        string[] LinePart = (LineText = RenderedText.Substring(m.Index).Trim().Substring(TagText.SelectedText.Length)).Replace("\r\n", " ").Replace("\n", " ").Split(new string[] { " ", "\n" }, StringSplitOptions.RemoveEmptyEntries);

                        //IF THE USER IS SELLECTING BOTH THE WORDS AS SAME THEN OVERWRITE THE OCR ONE
                        if (IsTokneTypeTextOnly)
                        {
                            // Choosing the same text for label and value means the value is
                            // embedded in the label. For tax numbers and dates, the final Value is
                            // then reset to the whole selection at the end of the method.
                            if (TagText.SelectedText == TagValue.SelectedText)
                            {
                                if (objTagType == GuiRulesType.RULE_VENDOR_TIN || objTagType == GuiRulesType.RULE_CUSTOMER_TIN || objTagType == GuiRulesType.RULE_INVOICE_DATE)
                                {
                                    IsTokenValueFieldnTextFieldExtactionStringSame = true;
                                }
                            }
                            // When label and value are the same selection, the whole selected text
                            // must parse under DateFormat, because no part is extracted.
                            if (objTagType == GuiRulesType.RULE_INVOICE_DATE)
                            {
                                DateTime dt;
                                if (!Common.ParseDateAccordingToFormat(objInvoiceToken.TokenValue.Value, DateFormat, out dt))
                                {
                                    nErr = (long)VFDErrors.Errors.ERR_DATE_NOT_ACCORDING_TO_FORMAT;
                                    return null;
                                }
                            }
                            else if (objTagType == GuiRulesType.RULE_VENDOR_TIN || objTagType == GuiRulesType.RULE_CUSTOMER_TIN)
                            {
                                // The tax number is checked after the optional ignored character
                                // has been stripped.
                                string TaX = objInvoiceToken.TokenValue.Value;
                                if (!Common.ValidateTIN(TinFormats, TaX))
                                {
                                    nErr = (long)VFDErrors.Errors.ERR_TIN_FORMAT_NOT_MATCHING;
                                    return null;
                                }
                            }
                            else if (objTagType == GuiRulesType.RULE_CURRENCY && !IsSWAMode)
                            {
                                // ValidateCurrency sets nErr itself, either to no currency list or
                                // to no matching tenant currency.
                                if (!ValidateCurrency(objInvoiceToken.TokenValue.Value, out nErr)) return null;
                            }
                        }
                        else
                        {
                            //GET CURRENCY FROM AMOUNT INCASE OF AMOUNT FORMAT 2
                            string CurrencyFromAmount = string.Empty;
                            string AmountValue = string.Empty;
                            // Format 2 reads the currency from the selected value: letters and
                            // symbols are kept, so "EUR 1,200.00" gives "EUR".
                            if (AmountFormat == 2)
                            {
                                AmountValue = objInvoiceToken.TokenValue.Value;
                                CurrencyFromAmount = ExtractCurrencyFromAmount(AmountValue);
                            }

                            // DataCapturing is built with the configured decimal symbol, so
                            // ExtractValidDecimalValue depends on it.
                            DataCapturing d = new DataCapturing(DecimalSymbol);
                            List<string> ValidAmountList = new List<string>();
                            //CLEAR AMOUNTVALUE
                            if (TagText.SelectedText == TagValue.SelectedText)
                            {
                                // Label and value were the same selection, so the amount has to be
                                // cut out of the combined text before it can be validated.
                                var amount = objInvoiceToken.TokenValue.Value;
                                //GETING THE AMOUNT                   
                                if (AmountFormat == 2)
                                {
                                    // For "Total EUR120.00", the trailing run "EUR120.00" is
                                    // taken, and the currency "EUR" then comes from that run
                                    // rather than from the whole text.
                                    amount = ExtractAmountFromStrinh(objInvoiceToken.TokenValue.Value);
                                    CurrencyFromAmount = ExtractCurrencyFromAmount(amount);
                                }
                                else
                                {
                                    // Without format 2, the first valid decimal found in the text
                                    // becomes the amount; if none is found, the whole text is
                                    // kept.
                                    ValidAmountList = d.ExtractValidDecimalValue(objInvoiceToken.TokenValue.Value);
                                    if (ValidAmountList != null && ValidAmountList.Count > 0)
                                    {
                                        amount = ValidAmountList[0];
                                    }
                                }
                                // The extracted amount is appended as an extra word, so the
                                // same-row search below can find it as the last element even
                                // though it never appears as a separate word after the label.
                                IsTokenValueFieldnTextFieldExtactionStringSame = true;
                                objInvoiceToken.TokenValue.Value = amount;
                                Array.Resize(ref LinePart, LinePart.Length + 1);
                                LinePart[LinePart.Length - 1] = amount;
                            }

                            // FilteredText is filled for format 2 and for item amounts and
                            // quantities. It comes from the extracted amount when label and value
                            // were the same selection, otherwise from the trimmed raw selection.
                            if (AmountFormat == 2 || objTagType == GuiRulesType.RULE_ITEM_AMT || objTagType == GuiRulesType.RULE_ITEM_QTY)
                            {
                                ValidAmountList = IsTokenValueFieldnTextFieldExtactionStringSame ? d.ExtractValidDecimalValue(objInvoiceToken.TokenValue.Value) : d.ExtractValidDecimalValue(TagValue.SelectedText.Trim());
                                if (ValidAmountList != null && ValidAmountList.Count > 0)
                                {
                                    objInvoiceToken.TokenValue.FilteredText = ValidAmountList[0];
                                }
                            }


                            var ObjValue = objInvoiceToken.TokenValue.Value;
                            // Under format 2 the checks run on the numeric part, because Value
                            // still carries the currency letters.
                            if (AmountFormat == 2)
                            {
                                ObjValue = objInvoiceToken.TokenValue.FilteredText ?? string.Empty;
                            }

                            // The pattern becomes "\b[^\d{1}\.\,]\b": one character that is not a
                            // digit, brace, '1', dot or comma, bounded by word boundaries, such as
                            // a space between digits.
                            var pattern = @"[^\d{1}\.\,]";
                            pattern = PutSpaceRegxWord(pattern);
                            Regex rgx = new Regex(pattern);

                            // Rejected only if all three conditions hold. With "," as decimal
                            // symbol, "1 234,567" fails because ",567" is four characters long,
                            // while "1 234,50" passes because ",50" is three.
                            if (rgx.Match(ObjValue).Success && ObjValue.Contains(DecimalSymbol)
                                && ObjValue.Substring(ObjValue.IndexOf(DecimalSymbol)).Length > 3)
                            {
                                nErr = (long)VFDErrors.Errors.ERR_TOKENVALUE_INVALID;
                                return null;
                            }

                            //DISCOUNT PERCENTAGE
                            bool IsDiscountPercentage = false;
                            // A discount may be written as a percentage. The number beside the '%'
                            // becomes FilteredText, and parsing switches to it.
                            if (objTagType == GuiRulesType.RULE_ITEM_DISCOUNT)
                            {
                                int ind = objInvoiceToken.TokenValue.Value.IndexOf('%');
                                if (ind != -1)
                                {
                                    // "%10" takes everything after the leading '%'; "10%" takes
                                    // everything before the first '%'. Both give "10".
                                    if (ind == 0)
                                    {
                                        objInvoiceToken.TokenValue.FilteredText = objInvoiceToken.TokenValue.Value.Substring(1);
                                        IsDiscountPercentage = true;
                                    }
                                    else
                                    {
                                        objInvoiceToken.TokenValue.FilteredText = objInvoiceToken.TokenValue.Value.Substring(0, ind);
                                        IsDiscountPercentage = true;
                                    }
                                }
                            }
                            //END

                            decimal Result = 0;
                            var ValueForParsing = objInvoiceToken.TokenValue.Value;
                            // The non-short-circuit '|' gives the same result as '||' here,
                            // because both operands are plain reads.
                            if (AmountFormat == 2 | IsDiscountPercentage)
                            {
                                ValueForParsing = objInvoiceToken.TokenValue.FilteredText;
                            }
                            else if (objTagType == GuiRulesType.RULE_ITEM_AMT || objTagType == GuiRulesType.RULE_ITEM_QTY)
                            {
                                ValueForParsing = objInvoiceToken.TokenValue.FilteredText;
                            }
                            // decimal.TryParse uses the current culture and returns false for
                            // null. A missing FilteredText, or a separator the culture does not
                            // accept, therefore ends with ERR_TOKENVALUE_CANT_BE_PARSED.
                            if (!decimal.TryParse(ValueForParsing, out Result))
                            {
                                nErr = (long)VFDErrors.Errors.ERR_TOKENVALUE_CANT_BE_PARSED;
                                return null;
                            }
                            // A gross total in format 2 must carry a currency from the tenant
                            // list. A total with no letters or symbols fails with
                            // ERR_CURRENCY_NOT_VLIDATED.
                            if (!IsSWAMode && AmountFormat == 2 && objTagType == GuiRulesType.RULE_TOTAL_GROSS)
                            {
                                if (!string.IsNullOrEmpty(CurrencyFromAmount))
                                {
                                    if (!ValidateCurrency(CurrencyFromAmount, out nErr)) return null;
                                }
                                else
                                {
                                    nErr = (long)VFDErrors.Errors.ERR_CURRENCY_NOT_VLIDATED;
                                    return null;
                                }
                            }
                        }

                        if (LinePart != null)
                        {
                            // Same row as the label: the value is identified by its word position
                            // after the label. Otherwise it is found by line offset and X
                            // position.
                            if (objInvoiceToken.TokenValue.CorY == 0)
                            {
                                int m2 = 0;

                                if (IsTokneTypeTextOnly)
                                {
                                    // The word search compares against the raw selection, which
                                    // has neither the ignored character stripped nor the amount
                                    // extracted.
                                    objInvoiceToken.TokenValue.Value = ActualValue; //OCR AMOUNT
                                    if (!IsTokenValueFieldnTextFieldExtactionStringSame)
                                    {
                                        // Cuts LineText just after the first occurrence of the
                                        // value, so the last word of SpaceComma is that value. For
                                        // " Reg AB123 City" and value "AB123", the result is " Reg
                                        // AB123".
                                        LineText = LineText.Substring(0, LineText.IndexOf(objInvoiceToken.TokenValue.Value.Trim()) + objInvoiceToken.TokenValue.Value.Trim().Length);
                                        LineText = LineText.TrimStart();
                                        // Splits only on spaces. Line breaks left inside LineText
                                        // stay inside words, unlike in LinePart.
                                        var SpaceComma = LineText.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                        // A multi-word date in a correction-response date field
                                        // needs a window of words, sized by the spaces in
                                        // DateFormat, instead of a single-word match.
                                        if (objTagType == GuiRulesType.RULE_CD_INVOICE_DATE && DateFormat.Contains(" "))
                                        {
                                            // length is the number of spaces in DateFormat, so a
                                            // format such as "dd MMM yyyy" gives 2 and needs three
                                            // words. value is the number of words up to the end of
                                            // the selected date.
                                            int length = DateFormat.ToCharArray().Count(w => w == ' '); int value = SpaceComma.Count();
                                            if (length == 2)
                                            {
                                                // At least three words are needed to hold a
                                                // three-word date. With fewer, nothing is found and
                                                // only a log line is added.
                                                switch (value >= length + 1)
                                                {
                                                    case true: //MULTIWORD STRING
                                                        if (value > 3)
                                                        {
                                                            // Slides a three-word window. The column is the
                                                            // index of the window's first word, so
                                                            // ["Due","12","Mar","2020"] matching "12 Mar 2020"
                                                            // gives 1. The bound value-2 keeps xSpace+2 inside
                                                            // the array.
                                                            for (int xSpace = 0; xSpace < value - 2; xSpace++)
                                                            {
                                                                if (string.Join(" ", new string[] { SpaceComma[xSpace], SpaceComma[xSpace + 1], SpaceComma[xSpace + 2] }) == objInvoiceToken.TokenValue.Value.Trim())
                                                                {
                                                                    objInvoiceToken.TokenValue.ColumnNumber = xSpace;
                                                                    istokenPresent = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Exactly three words: the date can only be the
                                                            // whole cut line, at column 0.
                                                            if (value == 3)
                                                            {
                                                                if (string.Join(" ", SpaceComma) == objInvoiceToken.TokenValue.Value.Trim())
                                                                {
                                                                    objInvoiceToken.TokenValue.ColumnNumber = 0;
                                                                    istokenPresent = true;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    case false:
                                                        AdditionalLogMessages.Add("Space parsing in Date format is improper.");
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                //MULTIWORD STRING
                                                if (value == 2)
                                                {
                                                    // Any other space count is treated as a two-word
                                                    // date: with exactly two words the whole line is
                                                    // compared, otherwise a two-word window slides.
                                                    if (string.Join(" ", SpaceComma) == objInvoiceToken.TokenValue.Value.Trim())
                                                    {
                                                        objInvoiceToken.TokenValue.ColumnNumber = 0;
                                                        istokenPresent = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // The bound value-1 keeps xSpace+1 inside the array.
                                                    // With one word or none the loop does not run, and
                                                    // nothing is found.
                                                    for (int xSpace = 0; xSpace < value - 1; xSpace++)
                                                    {
                                                        if (string.Join(" ", new string[] { SpaceComma[xSpace], SpaceComma[xSpace + 1] }) == objInvoiceToken.TokenValue.Value.Trim())
                                                        {
                                                            objInvoiceToken.TokenValue.ColumnNumber = xSpace;
                                                            istokenPresent = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Single-word field: the column is the index of the
                                            // first word equal to the trimmed value. For
                                            // ["Reg","AB123"] this is 1.
                                            foreach (var word in SpaceComma)
                                            {
                                                if (word.Trim() == objInvoiceToken.TokenValue.Value.Trim())
                                                {
                                                    objInvoiceToken.TokenValue.ColumnNumber = m2;
                                                    istokenPresent = true;
                                                    break;
                                                }
                                                m2++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Label and value were the same selection, so the value
                                        // has no word position after the label. The value
                                        // rectangle's X coordinate is stored in ColumnNumber
                                        // instead.
                                        objInvoiceToken.TokenValue.ColumnNumber = TagValue.RectList[0].CorX;
                                        istokenPresent = true;
                                    }
                                }
                                else
                                {
                                    // When the amount was extracted from a combined selection,
                                    // Value stays as the extracted amount so it can match the word
                                    // appended to LinePart.
                                    if (!IsTokenValueFieldnTextFieldExtactionStringSame)
                                    {
                                        objInvoiceToken.TokenValue.Value = ActualValue; //OCR AMOUNT
                                    }

                                    // Despite its name, totalLines is the number of words in the
                                    // value, which decides the window size: one, two or three
                                    // words. A value of four or more words never matches.
                                    int totalLines = objInvoiceToken.TokenValue.Value.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Length;
                                    // Upper bound for the windows below, so LinePart[m2+2] and
                                    // LinePart[m2+1] are only read when they exist.
                                    int counter = LinePart.Length;

                                    // m2 counts words from the start of LinePart. The first window
                                    // that equals the trimmed value sets the column; later repeats
                                    // are ignored.
                                    foreach (var word in LinePart)
                                    {
                                        if (totalLines > 1)
                                        {
                                            if (totalLines == 3)
                                            {
                                                if (m2 + 2 <= counter - 1)
                                                {
                                                    if (string.Join(" ", new string[] { LinePart[m2], LinePart[m2 + 1], LinePart[m2 + 2] }) == objInvoiceToken.TokenValue.Value.Trim())
                                                    {
                                                        objInvoiceToken.TokenValue.ColumnNumber = m2;
                                                        istokenPresent = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            else if(totalLines == 2)
                                            {
                                                if (m2 + 1 <= counter - 1)
                                                {
                                                    if (string.Join(" ", new string[] { LinePart[m2], LinePart[m2 + 1] }) == objInvoiceToken.TokenValue.Value.Trim())
                                                    {
                                                        objInvoiceToken.TokenValue.ColumnNumber = m2;
                                                        istokenPresent = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Single-word value: exact match after trimming. In
                                            // the LinePart ["120.00","EUR","VAT","20"], "120.00"
                                            // gives column 0.
                                            if (word.Trim() == objInvoiceToken.TokenValue.Value.Trim())
                                            {
                                                objInvoiceToken.TokenValue.ColumnNumber = m2;
                                                istokenPresent = true;
                                                break;
                                            }
                                        }
                                        m2++; 
                                    }
                                }
                            }
                            else
                            {
                                // Splitting on '\n' alone leaves any '\r' at the end of each line.
                                string[] arrLine = ConvertStringtoLineArray();
                                // Finds the first line that contains the label as a plain
                                // substring, without word boundaries. The line index is then
                                // taken from the regex match used earlier.
                                Coordinates co = ReturnCordinates(arrLine, TagText.SelectedText);
                                if (co != null) co.CorY = RenderedText.Substring(0, m.Index).Count(ch => ch == '\n');
                                // If the label is on no single line, for example when it was split
                                // across a line break, the value counts as not found.
                                if (co == null)
                                {
                                    istokenPresent = false;
                                }
                                else
                                {
                                    // The row offset is added to the label's line index and used
                                    // directly as an array index. An offset past the last line
                                    // throws and ends in the catch block.
                                    var Y_co_ord = co.CorY + objInvoiceToken.TokenValue.CorY;
                                    var X_co_ord = objInvoiceToken.TokenValue.CorX;
                                    var SIndex = objInvoiceToken.TokenValue.StartIndex;
                                    var AlignType = objInvoiceToken.TextAlignment;
                                    // The line at the offset row is the only text searched for the
                                    // value.
                                    string LineOfString = arrLine[Y_co_ord];
                                    string value = string.Empty;

                                    DataCapturing dd = new DataCapturing();

                                    //IN CASE OF CORRECTION RESPONSE DATE OF N WORD
                                    if (objTagType == GuiRulesType.RULE_CD_INVOICE_DATE && DateFormat.Contains(" "))
                                    {
                                        //DATE FOR CORRECTION RESPONSE
                                        var TOK1XCORD = TagText.RectList[0].CorX;
                                        // The correction-date lookup needs both X coordinates, the
                                        // number of spaces in DateFormat and the selected date's
                                        // length to place a multi-word date on that line.
                                        var TOK2XCORD = TagValue.RectList[0].CorX;
                                        var TOK2LEN = TagValue.SelectedText.Length;
                                        int length = DateFormat.ToCharArray().Count(w => w == ' ');
                                        string DateToToken = TagValue.SelectedText;
                                        istokenPresent = dd._FindDateAtparticularIndexMultiWords(TOK1XCORD, TOK2XCORD, length, TOK2LEN, LineOfString, DateToToken, out value);
                                    }
                                    else
                                    {
                                        // The start position is the value's X coordinate plus
                                        // StartIndex, which is 0 here. The last argument is true
                                        // for numeric fields and false for text-only fields.
                                        istokenPresent = dd._FindWordAtparticularIndex(LineOfString, X_co_ord + SIndex, AlignType, out value, !IsTokneTypeTextOnly);
                                    }
                                }
                            }
                        }
                    }
                    // Covers three cases: the label regex failing, the word or window search
                    // finding no match, and the row search failing.
                    if (!istokenPresent)
                    {
                        nErr = (long)VFDErrors.Errors.ERR_TOKENVALUE_IS_NOT_FOUND;
                        return null;
                    }
                    // The stored Value becomes the full raw selection again, although validation
                    // used the extracted part.
                    if (IsTokenValueFieldnTextFieldExtactionStringSame)
                    {
                        objInvoiceToken.TokenValue.Value = TagValue.SelectedText;
                    }
                }
            }
            catch (Exception e)
            {
                // Every exception, including out-of-range indexes and a null FilteredText, ends
                // here. Execution then falls through to return the partly filled tag rather than
                // null.
                nErr = (long)VFDErrors.Errors.ERR_UNABLE_TO_CREATE_TOKENVALUE_OF_INVOICE;
                AdditionalLogMessages.Add("ERROR MESSAGE : " + e.Message);
                if (e.InnerException != null && !string.IsNullOrEmpty(e.InnerException.Message))
                {
                    AdditionalLogMessages.Add(e.InnerException.Message);
                }

            }

            return objInvoiceToken;
        }
        /// <summary>
        /// Splits the document into lines. Line index 0 is the first line, which matches how
        /// ReturnCordinates counts rows.
        /// </summary>
        private string[] ConvertStringtoLineArray()
        {
            string[] LinePart = RenderedText.Split(new char[] { '\n' });
            return LinePart;
        }
        /// <summary>
        /// Returns the character index and line index of the first occurrence of textToFind, or
        /// null if no single line contains it. The search is ordinal and case-sensitive.
        /// </summary>
        private static Coordinates ReturnCordinates(string[] arrLine, string textToFind)
        {
            Coordinates returnObject = null;
            for (int indexLine = 0; indexLine < arrLine.Length; indexLine++)
            {
                string line = arrLine[indexLine];
                int indexOfWord = line.IndexOf(textToFind);
                if (indexOfWord >= 0)
                {
                    returnObject = new Coordinates();
                    returnObject.CorX = indexOfWord;
                    returnObject.CorY = indexLine;
                    break;
                }
            }
            return returnObject;
        }
        /// <summary>
        /// Takes the trailing run of digits, letters, '.', ',' and '$' from the end of the string,
        /// stopping at any other character or at two identical separators in a row. "Total
        /// EUR120.00" gives "EUR120.00".
        /// </summary>
        private string ExtractAmountFromStrinh(string str)
        {
            string result = string.Empty;
            char prevChar = ' ';
            // The string is scanned in reverse so the run is anchored at the end; the collected
            // characters are reversed back afterwards.
            str = new string(str.Reverse().ToArray());
            for (int i = 0; i < str.Length; i++)
            {
                char tempChar = str[i];
                if (char.IsDigit(tempChar) || tempChar == '.' || tempChar == ',' || char.IsLetter(tempChar))
                {
                    if (tempChar == '.' || tempChar == ',')
                    {
                        // Two identical separators in a row, such as "..", end the run, so only
                        // the part after them is kept.
                        if (prevChar == tempChar) break;
                        result = result + tempChar;
                    }
                    else
                    {
                        result = result + tempChar;
                    }
                }
                else
                {
                    // '$' is the only character outside digits, letters and separators that stays
                    // in the run.
                    if (tempChar == '$') result = result + tempChar;
                    else break;
                }
                prevChar = tempChar;
            }
            result = new string(result.Reverse().ToArray());
            // A separator left at the front, as from ".50" after an earlier break, is dropped:
            // ".50" becomes "50".
            if (result.Length > 0 && (result.Substring(0, 1) == "." || result.Substring(0, 1) == ","))
            {
                result = result.Substring(1);
            }
            return result;
        }
        /// <summary>
        /// Keeps only letters and Unicode symbols, so "$120.00" gives "$" and "EUR 1,200.00" gives
        /// "EUR". Digits, dots and spaces are dropped. Text with no currency gives an empty string.
        /// </summary>
        private string ExtractCurrencyFromAmount(string value)
        {

            string v = value.Replace(",", string.Empty);
            string Currency = string.Empty;
            string ValueToParse = v;
            foreach (var item in ValueToParse)
            {

                // char.IsSymbol covers currency signs such as '$' and '€', but not punctuation
                // such as '.' or '-'.
                if (Char.IsLetter(item) || Char.IsSymbol(item))
                {
                    Currency = Currency + item.ToString();
                }
            }

            return Currency;
        }

        /// <summary>
        /// Wraps the overload below with error codes. An empty or null CurrencyList fails with
        /// ERR_NO_CURRENCY_LIST before any comparison; a list with no match fails with the tenant
        /// currency mismatch code.
        /// </summary>
        private bool ValidateCurrency(string CurrencyString, out long nErr)
        {
            bool isCurrencyValid = false;
            nErr = 0;
            string currStr = null;
            // The property IsMultiCurrencyAllowed is passed on as an argument and shadows itself
            // inside the overload.
            if (CurrencyList != null && CurrencyList.Count > 0)
            {
                if (ValidateCurrency(IsMultiCurrencyAllowed, CurrencyString, out currStr))
                {
                    isCurrencyValid = true;
                }
                else
                {
                    nErr = (long)VFDErrors.Errors.ERR_CURRENCY_DOESNT_MATCH_WITH_THE_CURRENCY_CODES_OF_TENANT;
                    isCurrencyValid = false;
                }
            }
            else
            {
                nErr = (long)VFDErrors.Errors.ERR_NO_CURRENCY_LIST;
                isCurrencyValid = false;
            }
            return isCurrencyValid;
        }

        /// <summary>
        /// Matches a currency string against the tenant list, either by code ignoring case, or by
        /// exact membership of the lowercased string in an entry's Identifiers. Identifiers
        /// therefore need to be stored in lowercase to match.
        /// </summary>
        private bool ValidateCurrency(bool IsMultiCurrencyAllowed, string CurrencyStr, out string currStr)
        {
            bool isCurrencyPresent = false;
            currStr = string.Empty;

            // With multiple currencies allowed, every entry is checked. Otherwise only entries
            // with IBC equal to 1 are checked.
            if (IsMultiCurrencyAllowed)
            {
                foreach (var item in CurrencyList)
                {
                    // "eur" matches a code "EUR", because both sides are lowercased before
                    // comparing.
                    if (item.CurrencyCode.ToLower() == CurrencyStr.ToLower())
                    {
                        isCurrencyPresent = true;
                        break;
                    }
                    else if (item.Identifiers != null && item.Identifiers.Count > 0
                        && item.Identifiers.Contains(CurrencyStr.ToLower()))
                    {
                        isCurrencyPresent = true;
                        break;
                    }
                    // currStr collects the codes checked before a match, each followed by '|'. On
                    // success it holds only the codes checked before the match.
                    currStr += item.CurrencyCode + "|";
                }
            }
            else
            {
                foreach (var item in CurrencyList)
                {
                    // Entries with any other IBC are skipped entirely and are not added to
                    // currStr.
                    if (item.IBC == 1)
                    {
                        if (item.CurrencyCode.ToLower() == CurrencyStr.ToLower())
                        {
                            isCurrencyPresent = true;
                            break;
                        }
                        else if (item.Identifiers != null && item.Identifiers.Count > 0
                            && item.Identifiers.Contains(CurrencyStr.ToLower()))
                        {
                            isCurrencyPresent = true;
                            break;
                        }
                        currStr += item.CurrencyCode + "|";
                    }
                }
            }

            return isCurrencyPresent;
        }

        /// <summary>
        /// Matches the first occurrence of the label as a whole word, after escaping all regex
        /// metacharacters. count stays 0 unless flag is true and a match exists.
        /// </summary>
        private Match GetToken(string token, string rendredtext, out int count, bool flag)
        {
            count = 0;
            Match m;
            string token2 = token;
            token2 = Regex.Escape(token2);
            Regex regex = new Regex(string.Format(@"(?:(?<!\w)|(?!\w)){0}(?:(?<!\w)|(?!\w))", token2));

            m = regex.Match(rendredtext);
            // Counting every occurrence means a second pass over the text, so it is done only when
            // asked for.
            if (flag && m.Success)
            {
                count = regex.Matches(rendredtext).Count;
            }
            return m;
        }
        /// <summary>
        /// Wraps a pattern in "\b...\b". A label that starts or ends with a non-word character,
        /// such as "Total:", then needs a word character on the far side of that boundary in order
        /// to match.
        /// </summary>
        private string PutSpaceRegxWord(string orgPrefix)
        {
            return string.Format(@"\b{0}\b", orgPrefix);
        }
    }
}
