/*
 * Validates a receipt captured from a printout and turns it into the record handed on for signing.
 * ValidateCapturedData is the main path. It resets the instance fields and parses grand total,
 * subtotal, tax nets and values, discount and item amounts into them. It then checks TINs, date
 * and time, currency and exchange rate, rebuilds the item grid and runs sign and sale-type checks.
 * Finally it recalculates per-tax nets and values from the items and cross-checks them before
 * _getCapturedData builds the result from the same fields. Because every step reads and writes
 * shared instance fields (plus one static tax percentage), parsing must come before checking and
 * building, and one instance carries one receipt at a time. For reprints,
 * ProcessItemsForDuplicateReceipts copies tax classification from the saved items, and
 * ValidateDuplicateInvoice compares the rebuilt record with the saved one, reporting the first
 * difference as a numeric code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Torvemex.SignProcess.Core;
using Global = Torvemex.VFDBox.Common.Global;
#pragma warning disable 1591

namespace Torvemex.VFDBox.Kernel
{
    /// <summary>
    /// Holds the parsed figures of the receipt being validated. Every public entry point reads or
    /// overwrites these fields, so two calls on the same instance are not independent: values left
    /// by one call can still be read by the next unless they are reset or overwritten.
    /// </summary>
    public class Validation
    {

        /// <summary>
        /// AreValidationsRequired false relaxes the checks. A missing subtotal or date is then
        /// tolerated, the second sale-type pass, the tax cross-checks and the final total check are
        /// skipped, and the duplicate comparison is limited to date, total, currency and item
        /// count. AllowedCustomerTINValues is a comma-separated list of customer TINs accepted even
        /// when they fail the TIN format check. EmptyInit gives the figure fields their zero
        /// starting state before any receipt is parsed.
        /// </summary>
        public Validation(bool AreValidationsRequired = true, string AllowedCustomerTINValues = "")
        {
            _areValidationsRequired = AreValidationsRequired;
            _allowedCustomerTINValues = AllowedCustomerTINValues;
            EmptyInit();
        }
        #region Variable Declarations

        /// <summary>
        /// Grand total, subtotal and subtotal discount as parsed by _ParseTotals. The tax checks,
        /// the discount helpers and the result builders all read them later, so they must be filled
        /// before any of those run.
        /// </summary>
        private decimal _grandTotal, _subTotal, _subTotalDiscount;
        /// <summary>
        /// Captured tax nets by slot: _tax1Net holds Taxes[0], _tax2Net holds Taxes[1], and so on
        /// up to _tax8Net for Taxes[7]. Captured taxes past the eighth entry are parsed but stored
        /// nowhere.
        /// </summary>
        private decimal _tax1Net, _tax2Net, _tax3Net, _tax4Net;
        private decimal _tax5Net, _tax6Net, _tax7Net, _tax8Net;
        /// <summary>
        /// Figures copied into TaxNetWR by the fixed-slot _getCapturedData overload. EmptyInit does
        /// not reset them.
        /// </summary>
        private decimal _tax1Wr, _tax2Wr, _tax3Wr, _tax4Wr;
        private decimal _tax5Wr, _tax6Wr, _tax7Wr, _tax8Wr;

        /// <summary>
        /// Captured tax values by slot, with the same Taxes index mapping as the nets above.
        /// </summary>
        private decimal _tax1Val, _tax2Val, _tax3Val, _tax4Val;
        private decimal _tax5Val, _tax6Val, _tax7Val, _tax8Val;

        /// <summary>
        /// Exchange rate chosen in ValidateCapturedData, either printed on the receipt or taken
        /// from the matched currency entry. The builders store it and multiply the grand total by
        /// it for TotalBase. EmptyInit leaves it untouched.
        /// </summary>
        private decimal _currencyConversionRate;

        /// <summary>
        /// Code of the CurrencyList entry that matched the receipt. It is copied into the result's
        /// Currency and compared by ValidateDuplicateInvoice.
        /// </summary>
        private string _currencyCodeIdentified;

        /// <summary>
        /// Non-numeric text stripped from the grand total when the caller's own amount format is
        /// digit extraction. ParseCurrencyInfo matches it against currency codes and identifiers in
        /// that format.
        /// </summary>
        private string mixedCurrencyTotals;
        /// <summary>
        /// Sum of the applicable other-tax percentages for a taxable sale. The field is static, so
        /// its value is shared by every instance of this class. ValidateCapturedData resets it to
        /// zero before summing. The discount, exclusive-amount and tax helpers add it to each
        /// item's rate.
        /// </summary>
        private static decimal TaxPercenatge = 0.00M;

        /// <summary>
        /// Invoice date built during date parsing. _isTimeExists tells the builders whether
        /// _invTime already carries a real time, or only a date that still needs the current clock
        /// time.
        /// </summary>
        DateTime _invTime;
        bool _isTimeExists;
        /// <summary>
        /// Item grid rebuilt from the captured strings. The grid check, the per-tax calculation and
        /// the builders all read this array.
        /// </summary>
        InvoiceItemData[] _invItems;

        /// <summary>
        /// Messages from exceptions caught in the verification helpers. EmptyInit replaces the
        /// list, so messages from an earlier receipt are dropped at the start of each validation.
        /// </summary>
        public List<string> Logs;

        /// <summary>
        /// Currency text taken from key 0 of the caller's additional parameters.
        /// </summary>
        private string _defaultCurrency = string.Empty;
        private bool _areValidationsRequired = true;
        /// <summary>
        /// ValidateCapturedData replaces this dictionary with its AdditionalParameters argument.
        /// Key 0 carries the currency text. The TokensForXTAddition keys carry reason text, of
        /// which only the part after the first '#' is used.
        /// </summary>
        private Dictionary<int, string> additionalValues = new Dictionary<int, string>();
        private string _allowedCustomerTINValues = string.Empty;

        #endregion

        #region New Methods

        /// <summary>
        /// Resets the parsed totals, nets, values and currency strings and starts a new Logs list.
        /// _taxNWr, _invItems, _invTime, _isTimeExists and _currencyConversionRate are not touched
        /// here, so they keep whatever an earlier call on this instance left until the next parse
        /// overwrites them.
        /// </summary>
        private void EmptyInit()
        {
            _grandTotal = _subTotal = _subTotalDiscount = decimal.Zero;
            _tax5Net = _tax6Net = _tax7Net = _tax8Net = decimal.Zero;
            _tax1Net = _tax2Net = _tax3Net = _tax4Net = decimal.Zero;
            _tax1Val = _tax2Val = _tax3Val = _tax4Val = decimal.Zero;
            _tax5Val = _tax6Val = _tax7Val = _tax8Val = decimal.Zero;
            mixedCurrencyTotals = _currencyCodeIdentified = string.Empty;
            Logs = new List<string>();
        }

        /// <summary>
        /// Reads nothing from objCaptureData. It sets nError to zero and AdditionalMessage to
        /// empty, and returns the initial value of br.
        /// </summary>
        public bool validateCapturedDataForDuplicate(CapturedDataTags objCaptureData, out string AdditionalMessage, out long nError)
        {
            bool br = false;
            AdditionalMessage = string.Empty;
            nError = 0;

            return br;
        }

        /// <summary>
        /// This will parse the captured Items data.
        /// </summary>
        /// <param name="InvoiceItems"></param>
        /// <returns></returns>
        public bool ParseCapturedItems(Item[] InvoiceItems, int AmountFormat, out long nError)
        {
            // Converts the captured item strings into _invItems. TempAmountFormat keeps the
            // caller's format so that a per-item switch to digit extraction can be undone after
            // each amount. An empty array leaves _invItems as it was and returns true. A null
            // array throws inside the try and ends with -609.
            bool br = false; int cntr = 0, TempAmountFormat = AmountFormat;
            nError = 0;
            try
            {
                if (InvoiceItems.Length > 0)
                {
                    // The array is replaced before any item is checked. An item without HSN
                    // therefore returns 5005 with _invItems holding only the items converted
                    // before it, plus null slots after.
                    _invItems = new InvoiceItemData[InvoiceItems.Length];
                    for (cntr = 0; cntr < InvoiceItems.Length; cntr++)
                    {
                        // Every item must carry an HSN, and checking stops at the first item that
                        // lacks one.
                        if (string.IsNullOrEmpty(InvoiceItems[cntr].HSN))
                        {
                            nError = 5005;
                            return br;
                        }
                        _invItems[cntr] = new InvoiceItemData();
                        _invItems[cntr].ItemTaxType = InvoiceItems[cntr].ItemTaxType;

                        decimal Amount, TaxRate, ItemPrice, Quantity;
                        // Values that fail to parse are not errors in this method. The matching
                        // field keeps its default of zero, and the strict parse checks live in
                        // _ParseTotals.
                        Amount = Quantity = default(Decimal);

                        //this case will occur when we got two amounts in one line..

                        if (InvoiceItems[cntr].Amount.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                            AmountFormat = (int)Global.AmountFormat.BilalDecoding;

                        //Parse Amount.
                        if (_ParseDecimal(InvoiceItems[cntr].Amount, AmountFormat, out Amount))
                        {
                            // The amount string had two or more space-separated parts when the
                            // format was switched above, so characters other than digits,
                            // separators and signs were stripped before parsing.
                            _invItems[cntr].Amount = Amount;
                        }
                        // The format is restored right after the amount, so the price below uses
                        // the caller's format even when this item's amount needed digit
                        // extraction.
                        AmountFormat = TempAmountFormat;
                        //Parse Tax Rate.
                        if (_ParseDecimal(InvoiceItems[cntr].ItemTaxRate, (int)Global.AmountFormat._Normal, out TaxRate))
                        {
                            _invItems[cntr].ItemTaxRate = TaxRate;
                        }

                        // DiscountType falls back to 0 when the text is not a short integer. Type
                        // 2 marks a percentage discount, so the '%' sign is removed from the
                        // caller's item in place before the discount text is parsed below.
                        short DiscType = 0;
                        short.TryParse(InvoiceItems[cntr].DiscountType, out DiscType);
                        _invItems[cntr].DiscountType = DiscType;
                        if (DiscType == 2)
                        {
                            InvoiceItems[cntr].PerItemDiscount = InvoiceItems[cntr].PerItemDiscount.Replace("%", string.Empty);
                        }
                        // HSN, HSN ID, item code, description and EAN are copied as text without
                        // checks.
                        _invItems[cntr].HSN = InvoiceItems[cntr].HSN;
                        _invItems[cntr].HSNId = InvoiceItems[cntr].HSNId;
                        _invItems[cntr].ItemCode = InvoiceItems[cntr].ItemCode;
                        _invItems[cntr].ItemDesc = InvoiceItems[cntr].ItemDesc;
                        _invItems[cntr].EAN = InvoiceItems[cntr].EAN;

                        // The price is parsed with the caller's format, never with the
                        // digit-extraction switch made for the amount.
                        if (_ParseDecimal(InvoiceItems[cntr].ItemPrice, AmountFormat, out ItemPrice))
                        {
                            _invItems[cntr].ItemPrice = ItemPrice;
                        }

                        // Quantity always goes through digit extraction, so unit text around the
                        // number is dropped: '3 pcs' becomes 3.
                        if (_ParseDecimal(InvoiceItems[cntr].ItemQuantity, (int)Global.AmountFormat.BilalDecoding, out Quantity))
                        {
                            _invItems[cntr].ItemQuantity = Quantity;
                        }
                        _invItems[cntr].ItemUnitOfMeasurement = InvoiceItems[cntr].ItemUnitOfMeasurement;
                        //Parse the per item discount..
                        if (_ParseDecimal(InvoiceItems[cntr].PerItemDiscount, (int)Global.AmountFormat._Normal, out Amount))
                        {
                            // The Amount local is reused for the per-item discount. A discount
                            // that does not parse leaves PerItemDiscount at its default.
                            _invItems[cntr].PerItemDiscount = Amount;
                        }
                    }
                }
                // Reaching this point means every item had an HSN. Parse failures of individual
                // fields do not change the result.
                br = true;
            }
            catch (Exception)
            {
                // Any exception, such as a null item array or an item with a null amount string,
                // maps to -609.
                nError = -609;
                br = false;
            }
            return br;
        }

        public bool ParseDuplicateReceipt(CapturedDataTags objCaptureData, int AmountFormat, bool IsPricetaxIncuded, List<CurrencyDetails> CurrencyList, out Torvemex.SignProcess.Core.CapturedData objResult, out long nError, out string AdditionalMsg)
        {
            // Parses the totals and then the items of a reprinted receipt into the instance
            // fields, stopping at the first failure with its nError. EmptyInit is not called, so
            // fields not overwritten keep values from earlier calls. objResult receives only the
            // invoice number, and exceptions are swallowed, leaving nError as set so far.
            bool br = false;
            nError = 0;
            AdditionalMsg = string.Empty;
            objResult = new Torvemex.SignProcess.Core.CapturedData();

            try
            {
                objResult.InvoiceNumber = objCaptureData.InvoiceNumber;
                //parse as per the format provided..
                if (!_ParseTotals(objCaptureData, AmountFormat, out nError, out AdditionalMsg))
                {
                    return br;
                }

                // Items are parsed with the caller's format. ParseCapturedItems reports its own
                // codes (5005 for missing HSN, -609 for exceptions).
                if (!ParseCapturedItems(objCaptureData.InvoiceItems, AmountFormat, out nError))
                {
                    return br;
                }
                br = true;
            }
            catch (Exception) { }

            return br;
        }

        /// <summary>
        /// Turns the configured tax rates into per-receipt accumulators, copying ID, name, rate and
        /// type, and pads the list to eight entries. Example: three configured rates give three
        /// filled entries followed by five blank ones. Nine or more are kept as given with no
        /// padding.
        /// </summary>
        private List<InvoiceTaxDetails> _getDefaultTaxDetails(List<TaxDetails> taxDetails)
        {
            List<InvoiceTaxDetails> taxdetails = new List<InvoiceTaxDetails>();
            foreach (var item in taxDetails)
            {
                InvoiceTaxDetails d = new InvoiceTaxDetails();
                d.TaxId = item.TaxId;
                d.TaxName = item.TaxName;
                // The configured rate becomes TaxPercentage. The calculated values, however, use
                // each item's own rate rather than this one.
                d.TaxPercentage = item.TaxRate;
                d.TaxType = item.TaxType;
                taxdetails.Add(d);
            }

            // Padding guarantees at least eight rows, so the main builder emits at least the eight
            // tax slots that ValidateDuplicateInvoice indexes.
            if (taxdetails.Count < 8)
            {
                // The count is taken once before the loop because Add grows the list while the
                // loop runs.
                int cncnt = taxdetails.Count;
                for (int c = 0; c < 8 - cncnt; c++)
                {
                    InvoiceTaxDetails d = new InvoiceTaxDetails();
                    taxdetails.Add(d);
                }
            }

            return taxdetails;
        }

        /// <summary>
        /// This method will validate the captured data..
        /// </summary>
        /// <param name="objCaptureData"></param>
        /// <param name="IsDuplicate"></param>
        /// <param name="IsPricetaxIncuded"></param>
        /// <param name="objVFDProperties"></param>
        /// <param name="Taxrates"></param>
        /// <param name="CurrencyList"></param>
        /// <param name="TINFormats"></param>
        /// <param name="DateFormat"></param>
        /// <param name="TimeFormat"></param>
        /// <param name="AmountFormat"></param>
        /// <param name="TaxNets"></param>
        /// <param name="TaxValues"></param>
        /// <param name="nError"></param>
        /// <param name="objResult"></param>
        /// <param name="AdditionalMessage"></param>
        /// <returns></returns>
        public bool ValidateCapturedData(CapturedDataTags objCaptureData, bool IsDuplicate, bool IsPricetaxIncuded, VFDProperties objVFDProperties, List<TaxDetails> Taxrates, List<CurrencyDetails> CurrencyList, string[] TINFormats, string DateFormat, string TimeFormat, int AmountFormat, out decimal[] TaxNets, out decimal[] TaxValues, out long nError, ref Torvemex.SignProcess.Core.CapturedData objResult, out string AdditionalMessage, out bool IsNetWRCalculated, bool IsAnySpecificCheckForZeroRatedSale = false, bool IsDeviceDateCheckRequired = false, Dictionary<int, string> AdditionalParameters = null)
        {
            // Runs the full validation of one captured receipt and, on success, fills objResult.
            // The order matters. Totals are parsed into the fields first, then TINs, date and
            // time, currency and rate, and the item grid are handled. The sign and sale-type
            // checks follow, and last come the per-tax calculation and cross-checks whose list
            // feeds _getCapturedData. Each failure returns false with its own nError. Any
            // exception is caught at the end and reported as -435 with its text.
            nError = 0;
            bool br = false;
            TaxNets = null; TaxValues = null;
            AdditionalMessage = string.Empty;
            IsNetWRCalculated = false;

            var IMCCurrency = string.Empty;
            // Kept so that per-field switches to digit extraction during item parsing can be
            // undone.
            var TempAmountFormat = AmountFormat;
            // If AdditionalParameters is null, the ContainsKey call below throws and the method
            // ends through the catch with -435.
            additionalValues = AdditionalParameters;
            List<InvoiceTaxDetails> TaxDetails = null;

            try
            {
                // EmptyInit runs inside the try, after the out values are set, so each call starts
                // from zero totals and a new Logs list.
                EmptyInit();

                // Key 0 must carry a non-empty currency text; without it the receipt is rejected
                // with -469 before any other check.
                if (additionalValues.ContainsKey(0))
                {
                    IMCCurrency = additionalValues[0];
                    _defaultCurrency = IMCCurrency;
                }

                if (string.IsNullOrEmpty(IMCCurrency))
                {
                    nError = -469;
                    return false;
                }
                // Configuration is checked before the receipt is read: missing properties give
                // -406, missing tax rates for a new receipt -415, currencies -416, TIN formats
                // -418, and a missing date format -422. Duplicates skip only the tax-rate
                // requirement.
                if (objVFDProperties == null)
                {
                    nError = -406;
                    return false;
                }
                if (!IsDuplicate)
                {
                    if (Taxrates == null || Taxrates.Count == 0)
                    {
                        nError = -415;
                        return false;
                    }
                }
                if (CurrencyList == null || CurrencyList.Count == 0)
                {
                    nError = -416;
                    return false;
                }
                if ((TINFormats == null || TINFormats.Length == 0))
                {
                    nError = -418;
                    return false;
                }
                if (string.IsNullOrEmpty(DateFormat))
                {
                    nError = -422;
                    return false;
                }
                // An empty invoice number fails with -458, before any amount is parsed.
                if (string.IsNullOrEmpty(objCaptureData.InvoiceNumber))
                {
                    nError = -458;
                    return false;
                }
                // Totals, tax nets and values, discount and item amounts are parsed into the
                // fields here. Every later figure check depends on them, so this call must stay
                // ahead of the tax steps. Its codes are described in _ParseTotals.
                if (!_ParseTotals(objCaptureData, AmountFormat, out nError, out AdditionalMessage))
                {
                    return br;
                }

                // The vendor TIN is mandatory (-419) and must match one of the TIN formats (-420).
                if (string.IsNullOrEmpty(objCaptureData.VendorTIN))
                {
                    nError = -419;
                    return false;
                }
                if (!Common.ValidateTIN(TINFormats, objCaptureData.VendorTIN))
                {
                    nError = -420;
                    return false;
                }

                // A customer TIN that fails the format check is accepted only if it is on the
                // allowed list. It is then cleared, so the vendor-equals-customer check and the
                // customer record do not see it. Example: with the allowed list 'NONE,000', a
                // captured 'none' passes and becomes empty, while 'XYZ' fails with -421.
                if (!string.IsNullOrEmpty(objCaptureData.CustTIN))
                {
                    if (!Common.ValidateTIN(TINFormats, objCaptureData.CustTIN))
                    {
                        if (!IsInAllowedTINList(objCaptureData.CustTIN))
                        {
                            nError = -421;
                            return false;
                        }
                        objCaptureData.CustTIN = string.Empty;
                    }
                }
                else if (objCaptureData.ISCustomerTINExist)
                {
                    // An empty customer TIN is rejected with -524 when ISCustomerTINExist is set
                    // on the capture.
                    nError = -524;
                    return false;
                }

                //First parse invoice date..
                if (!string.IsNullOrEmpty(objCaptureData.InvoiceDate))
                {
                    // There are two parse paths. A format containing a space is compared after
                    // collapsing runs of spaces in both the format and the value; other formats
                    // are parsed exactly as given. Either path fails with -433.
                    DateTime ParsedInvDate = default(DateTime);
                    /*For capturing korea date format (legacies), for ex: '01/04/2021 Thursday' which is not proper dd/mm/yyyy format
                     Here if ' ' separated format is found then split the data and parse separately*/
                    if (DateFormat.Contains(" "))
                    {
                        // Splitting with RemoveEmptyEntries and joining with one space normalises
                        // the spacing, so a format or value with doubled spaces still lines up
                        // word for word with the other.
                        string[] objCaptureDataformat = DateFormat.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        string[] invDetDate = objCaptureData.InvoiceDate.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        var objCaptureDataformatJoin = string.Join(" ", objCaptureDataformat);
                        var invDetDateJoin = string.Join(" ", invDetDate);
                        if (!_TryParseDateAccordingToFormat(invDetDateJoin, objCaptureDataformatJoin, out ParsedInvDate))
                        {
                            nError = -433;
                            return false;
                        }

                    }
                    else
                    {
                        // The raw date text is parsed against the raw format here, with no space
                        // normalisation needed because the format has no spaces.
                        if (!_TryParseDateAccordingToFormat(objCaptureData.InvoiceDate, DateFormat, out ParsedInvDate))
                        {
                            nError = -433;
                            return false;
                        }
                        // The device-date comparison runs only in this branch, only for new
                        // receipts and only when requested. No device date gives -439, and a
                        // different calendar day gives -440. Only date parts are compared, so the
                        // time in either value does not matter.
                        if (IsDeviceDateCheckRequired && !IsDuplicate)
                        {
                            if (!Torvemex.VFDBox.Common.Global.DeviceDate.HasValue)
                            {
                                nError = -439;
                                return false;
                            }
                            else
                            {
                                var devDt = Torvemex.VFDBox.Common.Global.DeviceDate.Value;
                                var dt = devDt.Date;
                                if (dt.CompareTo(ParsedInvDate.Date) != 0)
                                {
                                    nError = -440;
                                    return false;
                                }
                            }
                        }
                    }
                    // ToLower makes both 'h' and 'H' count. Any hour specifier in the date format
                    // therefore marks _invTime as already holding a real time, and the builders
                    // then use it unchanged.
                    if (DateFormat.ToLower().Contains('h'))
                    {
                        _isTimeExists = true;
                    }
                    _invTime = ParsedInvDate;
                }
                else
                {
                    // A missing date is fatal (-432) when validations are required. Otherwise
                    // _invTime takes the current clock time and is marked as having a time.
                    if (_areValidationsRequired)
                    {
                        nError = -432;
                        return false;
                    }
                    _invTime = DateTime.Now;
                    _isTimeExists = true;
                }
                // With a time format configured, the receipt must carry a time (-527). That time
                // must parse on its own with the format (-528) and also together with the date
                // (-433). The combined value replaces _invTime.
                if (!string.IsNullOrEmpty(TimeFormat))
                {
                    if (!string.IsNullOrEmpty(objCaptureData.InvoiceTime))
                    {
                        //First parse the with the date format and time format provided..

                        var TimeFormatDt = default(DateTime);
                        if (!_TryParseDateAccordingToFormat(objCaptureData.InvoiceTime, TimeFormat, out TimeFormatDt))
                        {
                            nError = -528;
                            return false;
                        }

                        // Date text and time text are joined with one space, and the two formats
                        // are joined the same way, so one exact-format call yields the full
                        // timestamp.
                        var TimeNT = objCaptureData.InvoiceDate + " " + objCaptureData.InvoiceTime;
                        var FormatBoth = DateFormat + " " + TimeFormat;
                        var BothDTFrmat = default(DateTime);

                        if (!_TryParseDateAccordingToFormat(TimeNT, FormatBoth, out BothDTFrmat))
                        {
                            nError = -433;
                            AdditionalMessage = "Unable to parse the time field.";
                            return false;
                        }
                        _invTime = BothDTFrmat;
                        _isTimeExists = true;
                    }
                    else
                    {
                        nError = -527;
                        return false;
                    }
                }
                else
                {
                    // Without a time format, a receipt that reports having a time is rejected with
                    // -529. One without a time gets the current clock time added only when the
                    // date format has no hour part; otherwise the date parse already supplied the
                    // time.
                    if (!objCaptureData.IsInvoiceTimeExist)
                    {
                        if (!DateFormat.ToLower().Contains('h'))
                        {
                            //The time entry is taken from the current time since the receipt has only the date..
                            DateTime CurTime = DateTime.Now;
                            // The clock time is formatted with 'HH:mm:ss' and parsed back with the
                            // same pattern appended to the date format, so the added part always
                            // matches its format.
                            var TM = CurTime.ToString("HH:mm:ss");
                            var FormatBoth = DateFormat + " " + "HH:mm:ss";
                            var TimeNT = objCaptureData.InvoiceDate + " " + TM;
                            DateTime BothDTFrmat;

                            if (!_TryParseDateAccordingToFormat(TimeNT, FormatBoth, out BothDTFrmat))
                            {
                                nError = -433;
                                AdditionalMessage = "Unable to parse the time field.";
                                return false;
                            }
                            _invTime = BothDTFrmat;
                            _isTimeExists = true;
                        }
                    }
                    else
                    {
                        nError = -529;
                        return false;
                    }
                }

                // ParseCurrencyInfo returns the matched currency code through its
                // AdditionalMessage out parameter, which arrives here as FoundCurrencyCode. Its
                // failure codes are -434 and 5004.
                string FoundCurrencyCode = string.Empty;
                //To parse the currency meta info.
                if (!ParseCurrencyInfo(objCaptureData, AmountFormat, objVFDProperties.bIMC, CurrencyList, out FoundCurrencyCode, out nError))
                {
                    return false;
                }
                // The code is looked up again to read the exchange rate and IBC flag of the
                // matched entry.
                var r = CurrencyList.FirstOrDefault(x => !string.IsNullOrEmpty(x.CurrencyCode) && x.CurrencyCode == FoundCurrencyCode);
                if (r != null)
                {
                    _currencyCodeIdentified = r.CurrencyCode;
                    // Rate selection works as follows. When the receipt has an exchange-rate token
                    // and the currency is not marked IBC Yes, the printed rate is used:
                    // unparseable text gives -456, and zero or negative gives -457. In every other
                    // case the configured ExcRate must be positive, or -457 is returned. Example:
                    // a currency not marked IBC Yes printing a rate of 2500 uses 2500, whatever
                    // rate the list holds.
                    if (objCaptureData.IsCurrencyExcRateTokenAvailable)
                    {
                        if (r.IBC != (int)Global.IBC.Yes)
                        {
                            decimal ExchRate = 0;
                            if (!_ParseDecimal(objCaptureData.CurrencyExchangeRate, (int)Global.AmountFormat._Normal, out ExchRate))
                            {
                                nError = -456;
                                return false;
                            }
                            else if (ExchRate > 0)
                            {
                                _currencyConversionRate = ExchRate;
                            }
                            else
                            {
                                // The rejected rate is appended so the caller can see the value
                                // that was read.
                                AdditionalMessage = AdditionalMessage + " VFD Box Exchange Rate - " + ExchRate.ToString();
                                nError = -457;
                                return false;
                            }
                        }
                        else
                        {
                            if (r.ExcRate > 0)
                            {
                                _currencyConversionRate = r.ExcRate;
                            }
                            else
                            {
                                AdditionalMessage = AdditionalMessage + " VFD Box Exchange Rate - " + r.ExcRate.ToString();
                                nError = -457;
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Without an exchange-rate token, the configured rate of the matched entry
                        // is always used.
                        if (r.ExcRate > 0)
                        {
                            _currencyConversionRate = r.ExcRate;
                        }
                        else
                        {
                            AdditionalMessage = AdditionalMessage + "  VFD Box Exchange Rate - " + r.ExcRate.ToString();
                            nError = -457;
                            return false;
                        }
                    }
                }

                // Vendor and customer TIN may not be equal (30143). A customer TIN cleared above
                // through the allowed list skips this check.
                if (!string.IsNullOrEmpty(objCaptureData.CustTIN) && objCaptureData.CustTIN == objCaptureData.VendorTIN)
                {
                    nError = 30143;
                    return false;
                }

                //Auto detection for zero-rated sales is not expected; if the sale type is ambiguous we reject the receipt..
                if (objCaptureData.IsSaleTypeAmbiguous)
                {
                    nError = -465;
                    return false;
                }

                // First sanity pass on the parsed fields. A negative grand total gives -411, a
                // negative subtotal -410, negative tax values 1 to 3 give -413, and any negative
                // net gives -414.
                if (!_validateCapturedData(objCaptureData, AmountFormat, out nError))
                {
                    return false;
                }

                if (objCaptureData.InvoiceItems != null && objCaptureData.InvoiceItems.Length > 0)
                {
                    // Rebuilds _invItems the same way ParseCapturedItems does, and also carries
                    // product category, service flag, tax ID and name, and packaging unit. An item
                    // without HSN stops with 5005.
                    _invItems = new InvoiceItemData[objCaptureData.InvoiceItems.Length];
                    for (int cntr = 0; cntr < objCaptureData.InvoiceItems.Length; cntr++)
                    {
                        if (string.IsNullOrEmpty(objCaptureData.InvoiceItems[cntr].HSN))
                        {
                            nError = 5005;
                            return false;
                        }
                        _invItems[cntr] = new InvoiceItemData();
                        _invItems[cntr].ItemTaxType = objCaptureData.InvoiceItems[cntr].ItemTaxType;
                        // The HSN description is stored as the item's product category.
                        _invItems[cntr].ProductCategory = objCaptureData.InvoiceItems[cntr].HSNDescription;
                        _invItems[cntr].IsService = objCaptureData.InvoiceItems[cntr].IsService;
                        decimal Amount, TaxRate, ItemPrice, Quantity;
                        Quantity = default(Decimal);

                        //this case will occur when we got two amounts in one line..
                        if (objCaptureData.InvoiceItems[cntr].Amount.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                        {
                            // Only this item's amount is switched to digit extraction; the format
                            // is restored right after the amount is parsed.
                            AmountFormat = (int)Global.AmountFormat.BilalDecoding;
                        }

                        //Parse Amount.
                        if (_ParseDecimal(objCaptureData.InvoiceItems[cntr].Amount, AmountFormat, out Amount))
                        {
                            _invItems[cntr].Amount = Amount;
                        }
                        // Restoring here keeps the price parse below on the caller's format.
                        AmountFormat = TempAmountFormat;
                        //Parse Tax Rate.
                        if (_ParseDecimal(objCaptureData.InvoiceItems[cntr].ItemTaxRate, (int)Global.AmountFormat._Normal, out TaxRate))
                        {
                            _invItems[cntr].ItemTaxRate = TaxRate;
                        }

                        // Percentage discounts (type 2) lose their '%' here, which also changes
                        // the caller's captured item.
                        short DiscType = 0;
                        short.TryParse(objCaptureData.InvoiceItems[cntr].DiscountType, out DiscType);
                        _invItems[cntr].DiscountType = DiscType;
                        if (DiscType == 2)
                        {
                            objCaptureData.InvoiceItems[cntr].PerItemDiscount = objCaptureData.InvoiceItems[cntr].PerItemDiscount.Replace("%", string.Empty);
                        }
                        _invItems[cntr].HSN = objCaptureData.InvoiceItems[cntr].HSN;
                        _invItems[cntr].HSNId = objCaptureData.InvoiceItems[cntr].HSNId;
                        _invItems[cntr].ItemCode = objCaptureData.InvoiceItems[cntr].ItemCode;
                        _invItems[cntr].ItemDesc = objCaptureData.InvoiceItems[cntr].ItemDesc;
                        _invItems[cntr].EAN = objCaptureData.InvoiceItems[cntr].EAN;
                        //Added the new fields tax ID and tax name here..
                        _invItems[cntr].TaxID = objCaptureData.InvoiceItems[cntr].ItemTaxId;
                        _invItems[cntr].TaxName = objCaptureData.InvoiceItems[cntr].ItemTaxName;
                        _invItems[cntr].PackagingUnit = objCaptureData.InvoiceItems[cntr].PackagingUnit;

                        // The price uses the caller's format. Amount, price, rate and discount
                        // that fail to parse stay zero rather than failing the receipt.
                        if (_ParseDecimal(objCaptureData.InvoiceItems[cntr].ItemPrice, AmountFormat, out ItemPrice))
                        {
                            _invItems[cntr].ItemPrice = ItemPrice;
                        }

                        // Quantity always goes through digit extraction, so surrounding unit text
                        // is dropped.
                        if (_ParseDecimal(objCaptureData.InvoiceItems[cntr].ItemQuantity, (int)Global.AmountFormat.BilalDecoding, out Quantity))
                        {
                            _invItems[cntr].ItemQuantity = Quantity;
                        }
                        _invItems[cntr].ItemUnitOfMeasurement = objCaptureData.InvoiceItems[cntr].ItemUnitOfMeasurement;
                        //Parse the per item discount..
                        if (_ParseDecimal(objCaptureData.InvoiceItems[cntr].PerItemDiscount, (int)Global.AmountFormat._Normal, out Amount))
                        {
                            _invItems[cntr].PerItemDiscount = Amount;
                        }
                    }
                }

                // When the global setting asks for grid validation, a receipt with no item array
                // fails with -7024. Otherwise _VerifyItemGrid checks the signs of the item amounts
                // for the receipt type.
                if (Global.DoesItemGridValidationRequired())
                {
                    if (_invItems == null)
                    {
                        nError = -7024;
                        return false;
                    }
                    else if (!_VerifyItemGrid((Torvemex.SignProcess.Core.ReceiptIdentifier)objCaptureData.ReceiptType, _invItems, out nError, out AdditionalMessage))
                    {
                        return false;
                    }
                }

                // The format may have been switched during item parsing. Restoring it keeps the
                // sale-type checks and the builder on the caller's format.
                AmountFormat = TempAmountFormat;
                // The second pass checks the sale type against the captured tax strings. A failure
                // replaces any message with a fixed hint about totals, while nError keeps the
                // specific code.
                if (_areValidationsRequired)
                {
                    if (!_validateCapturedData(objCaptureData, AmountFormat, out nError, IMCCurrency, IsAnySpecificCheckForZeroRatedSale))
                    {
                        AdditionalMessage = "Verify the totals in the Receipt";
                        return false;
                    }
                }
                // For a new receipt on a device without VAT enabled, any positive first tax value
                // is rejected with 30124.
                if (!IsDuplicate && !objVFDProperties.bVatEnable && _tax1Val > 0)
                {
                    nError = 30124;
                    return false;
                }

                // When the receipt has a payment-mode token, at least one payment detail must have
                // been captured, otherwise -518.
                if (objCaptureData.IsPaymentModeTokenAvailable)
                {
                    if (objCaptureData.PaymentDetails == null || objCaptureData.PaymentDetails.Length == 0)
                    {
                        nError = -518;
                        return false;
                    }
                }

                #region Verification

                // TaxPercenatge is shared static state, so it is reset before summing. Only
                // taxable sales with other taxes applicable contribute. Example: tax 1 at 2 and
                // tax 3 at 1.5 give 3.5. Later helpers add this to each item's rate when taking
                // tax out of tax-inclusive prices.
                TaxPercenatge = 0.00M;
                //Adding all taxes..
                if (objCaptureData.OtherTaxes != null)
                {
                    if (objCaptureData.OtherTaxes.IsAnyOtherTaxApplicable && objCaptureData.SaleType == (int)Global.SaleType.i_Taxable)
                    {
                        if (objCaptureData.OtherTaxes.IsTax1Applicable)
                        {
                            TaxPercenatge += objCaptureData.OtherTaxes.Tax1Percentage;
                        }
                        if (objCaptureData.OtherTaxes.IsTax2Applicable)
                        {
                            TaxPercenatge += objCaptureData.OtherTaxes.Tax2Percentage;
                        }
                        if (objCaptureData.OtherTaxes.IsTax3Applicable)
                        {
                            TaxPercenatge += objCaptureData.OtherTaxes.Tax3Percentage;
                        }
                        if (objCaptureData.OtherTaxes.IsTax4Applicable)
                        {
                            TaxPercenatge += objCaptureData.OtherTaxes.Tax4Percentage;
                        }
                        if (objCaptureData.OtherTaxes.IsTax5Applicable)
                        {
                            TaxPercenatge += objCaptureData.OtherTaxes.Tax5Percentage;
                        }
                    }
                }

                // Per-tax nets and values are calculated from _invItems only when the receipt has
                // an item array; otherwise TaxDetails stays null.
                if (objCaptureData.InvoiceItems != null)
                {
                    TaxDetails = _verifyTaxVariables(_invItems, Taxrates, !objVFDProperties.bVatEnable, IsPricetaxIncuded, objCaptureData.SaleType, objCaptureData.IsDiscountOnGrandtotal);
                }

                // Captured nets and values are compared with the calculated ones only when the
                // device has token mappings. This step also stores the captured figures in the
                // list, which the total check and the builder read.
                if (objVFDProperties.TokenMappingList != null && objVFDProperties.TokenMappingList.Count > 0 && objCaptureData.InvoiceItems != null)
                {
                    if (!_validateTaxNWTaxVal(objCaptureData.IsAnyTaxNetCaptured, objCaptureData.IsAnyTaxValCaptured, ref TaxDetails, objVFDProperties.TokenMappingList, IsDuplicate, out nError, out AdditionalMessage))
                    {

                        br = false;
                        return br;
                    }
                }

                // The final net and total cross-check applies only to new receipts with
                // validations on.
                if (_areValidationsRequired)
                {
                    if (!IsDuplicate)
                    {
                        if (!_verifyToalAndNetIncludeTax(TaxDetails, objVFDProperties.TokenMappingList, objCaptureData.IsDiscountOnGrandtotal, objCaptureData.DiscountType, out nError, out AdditionalMessage))
                        {
                            return false;
                        }
                    }
                }

                // The result is built from the fields and the tax list. It is assigned only on
                // this path, so on any earlier return the caller's object is left as passed in.
                objResult = _getCapturedData(objCaptureData, TaxDetails, AmountFormat, out AdditionalMessage);

                br = true;
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions anywhere above end here with -435 and the exception text.
                AdditionalMessage = "Exception while validating the captured data: " + ex.Message;
                nError = -435;
            }
            return br;
        }

        /// <summary>
        /// Looks tin up in the comma-separated allowed list, ignoring case. Empty entries are
        /// dropped, but entries are not trimmed, so 'A, B' holds ' B' and does not match 'B'. An
        /// empty or blank list matches nothing.
        /// </summary>
        private bool IsInAllowedTINList(string tin)
        {
            bool status = false;

            if (string.IsNullOrEmpty(_allowedCustomerTINValues) || string.IsNullOrWhiteSpace(_allowedCustomerTINValues))
            {
                return status;
            }

            // The list is split on every call, so a changed constructor value is not possible
            // after construction, but no caching is involved either.
            var tinValues = _allowedCustomerTINValues.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (tinValues != null)
            {
                foreach (var item in tinValues)
                {
                    if (item.ToLower() == tin.ToLower())
                    {
                        status = true;
                        break;
                    }
                }
            }
            return status;
        }


        /// <summary>
        /// This will validate the captured items per compacted token value..
        /// </summary>
        /// <param name="objCaptureData"></param>
        /// <param name="objTagType"></param>
        /// <param name="TINFormats"></param>
        /// <param name="DateFormat"></param>
        /// <returns></returns>
        public bool ValidateCapturedData(CapturedDataTags objCaptureData, TagType objTagType, string[] TINFormats = null, string DateFormat = "")
        {
            // Reports whether the captured field behind one tag is present, meaning not null or
            // empty. Item tags look only at the first item, and tax tags index Taxes by slot. The
            // grid-end and virtual-item tags read their boolean flags instead. Tags not listed
            // return false.
            bool br = false;
            switch (objTagType)
            {
                case TagType.GRAND_TOTAL:
                    br = _validateString(objCaptureData.Total);
                    break;
                case TagType.INVOICE_NUMBER:
                    br = _validateString(objCaptureData.InvoiceNumber);
                    break;
                case TagType.SUBTOTAL:
                    br = _validateString(objCaptureData.SubTotal);
                    break;
                case TagType.INVOICE_DATE:
                    br = _validateString(objCaptureData.InvoiceDate);
                    break;
                case TagType.VENDOR_TIN:
                    br = _validateString(objCaptureData.VendorTIN);
                    break;
                case TagType.ITEM_AMT:
                    // With no items captured, item tags report false even though no item field was
                    // read.
                    if (objCaptureData.InvoiceItems != null && objCaptureData.InvoiceItems.Length > 0)
                    {
                        br = _validateString(objCaptureData.InvoiceItems[0].Amount);
                    }
                    break;
                case TagType.ITEM_PRICE:
                    if (objCaptureData.InvoiceItems != null && objCaptureData.InvoiceItems.Length > 0)
                    {
                        br = _validateString(objCaptureData.InvoiceItems[0].ItemPrice);
                    }
                    break;
                case TagType.ITEM_CODE:
                    if (objCaptureData.InvoiceItems != null && objCaptureData.InvoiceItems.Length > 0)
                    {
                        br = _validateString(objCaptureData.InvoiceItems[0].ItemCode);
                    }
                    break;
                case TagType.ITEM_DESC:
                    if (objCaptureData.InvoiceItems != null && objCaptureData.InvoiceItems.Length > 0)
                    {
                        br = _validateString(objCaptureData.InvoiceItems[0].ItemDesc);
                    }
                    break;
                case TagType.ITEM_DISCOUNT:
                    if (objCaptureData.InvoiceItems != null && objCaptureData.InvoiceItems.Length > 0)
                    {
                        br = _validateString(objCaptureData.InvoiceItems[0].PerItemDiscount);
                    }
                    break;
                case TagType.ITEM_QTY:
                    if (objCaptureData.InvoiceItems != null && objCaptureData.InvoiceItems.Length > 0)
                    {
                        br = _validateString(objCaptureData.InvoiceItems[0].ItemQuantity);
                    }
                    break;
                case TagType.ITEM_UOM:
                    if (objCaptureData.InvoiceItems != null && objCaptureData.InvoiceItems.Length > 0)
                    {
                        br = _validateString(objCaptureData.InvoiceItems[0].ItemUnitOfMeasurement);
                    }
                    break;
                case TagType.TAX_1_NET:
                    // Tax tags need a non-empty Taxes array; with none captured they report false.
                    if (objCaptureData.Taxes != null && objCaptureData.Taxes.Length > 0)
                    {
                        br = _validateString(objCaptureData.Taxes[0].TaxNet);
                    }
                    break;
                case TagType.TAX_2_NET:
                    if (objCaptureData.Taxes != null && objCaptureData.Taxes.Length > 1)
                    {
                        br = _validateString(objCaptureData.Taxes[1].TaxNet);
                    }
                    break;
                case TagType.TAX_3_NET:
                    if (objCaptureData.Taxes != null && objCaptureData.Taxes.Length > 2)
                    {
                        br = _validateString(objCaptureData.Taxes[2].TaxNet);
                    }
                    break;
                case TagType.TAX_4_NET:
                    if (objCaptureData.Taxes != null && objCaptureData.Taxes.Length > 3)
                    {
                        br = _validateString(objCaptureData.Taxes[3].TaxNet);
                    }
                    break;
                case TagType.TAX_1_VALUE:
                    if (objCaptureData.Taxes != null && objCaptureData.Taxes.Length > 0)
                    {
                        br = _validateString(objCaptureData.Taxes[0].TaxVal);
                    }
                    break;
                case TagType.CURRENCY:
                    br = _validateString(objCaptureData.Currency);
                    break;
                case TagType.SUBTOTAL_DISCOUNT:
                    br = _validateString(objCaptureData.Discount);
                    break;
                case TagType.REFERENCE_INVOICE:
                    br = _validateString(objCaptureData.ReferenceInvoiceNumber);
                    break;
                case TagType.CUSTOMER_TIN:
                    br = _validateString(objCaptureData.CustTIN);
                    break;
                case TagType.ITEM_GRID_END_POINT:
                    // These two tags have no text field; the capture's flags decide.
                    if (objCaptureData.IsItemGridEndTokenExist)
                    {
                        br = true;
                    }
                    else
                        br = false;
                    break;

                case TagType.CURRENCY_EXCHANGE_RATE:
                    br = _validateString(objCaptureData.CurrencyExchangeRate);
                    break;
                case TagType.VIRTUAL_LINE_ITEM1:
                    if (objCaptureData.IsVirtualItem1Found)
                    {
                        br = true;
                    }
                    else
                        br = false;
                    break;
                case TagType.CUSTOMER_NAME:
                    br = _validateString(objCaptureData.CustName);
                    break;
                case TagType.CUSTOMER_ADDRESS:
                    br = _validateString(objCaptureData.CustomerAddress);
                    break;
                case TagType.CUSTOMER_CITY:
                    br = _validateString(objCaptureData.CustomerCity);
                    break;
                case TagType.CUSTOMER_REGION:
                    br = _validateString(objCaptureData.CustomerRegion);
                    break;
                case TagType.CUSTOMER_COUNTRY:
                    br = _validateString(objCaptureData.CustomerCountry);
                    break;
                case TagType.CUSTOMER_POSTAL_ZONE:
                    br = _validateString(objCaptureData.CustomerPostalZone);
                    break;
                case TagType.CUSTOMER_BUILDING_NUMBER:
                    br = _validateString(objCaptureData.CustomerBuildingNumber);
                    break;
                case TagType.CUSTOMER_PLOT_IDENTIFICATION:
                    br = _validateString(objCaptureData.CustomerPlotIdentification);
                    break;
                case TagType.CREDIT_NOTE_INSTRUCTION_NOTE:
                    br = _validateString(objCaptureData.CreditNoteInstructionNote);
                    break;
            }
            return br;
        }

        /// <summary>
        /// A presence check only: whitespace-only text counts as present.
        /// </summary>
        private bool _validateString(string source)
        {
            return !string.IsNullOrEmpty(source);
        }

        /// <summary>
        /// Builds the record for signing from the instance fields and from the tax list that
        /// _verifyTaxVariables built and _validateTaxNWTaxVal completed. Tax entries follow that
        /// list one to one, in order. Exceptions are caught and described in AdditionalMessage, and
        /// the object filled so far is still returned.
        /// </summary>
        private Torvemex.SignProcess.Core.CapturedData _getCapturedData(CapturedDataTags objCaptureData, List<InvoiceTaxDetails> TaxDetails, int AmountFormat, out string AdditionalMessage)
        {
            Torvemex.SignProcess.Core.CapturedData _objCapturedObject = new Torvemex.SignProcess.Core.CapturedData();
            AdditionalMessage = string.Empty;

            try
            {
                _objCapturedObject.VendorTIN = objCaptureData.VendorTIN;
                _objCapturedObject.WayInvoiceNum = objCaptureData.WayInvoiceNum;
                // A null reference number becomes empty, so the duplicate comparison never sees
                // null here.
                _objCapturedObject.ReferenceInvoiceNumber = string.IsNullOrEmpty(objCaptureData.ReferenceInvoiceNumber) ? string.Empty : objCaptureData.ReferenceInvoiceNumber;
                _objCapturedObject.InvoiceNumber = objCaptureData.InvoiceNumber;
                // Discount is the subtotal discount parsed by _ParseTotals, not a sum of per-item
                // discounts.
                _objCapturedObject.Discount = _subTotalDiscount;
                _objCapturedObject.DiscountType = (short)objCaptureData.DiscountType;

                // The capture flags are passed on so later consumers know whether nets and values
                // were printed or calculated.
                _objCapturedObject.IsAnyTaxNetCaptured = objCaptureData.IsAnyTaxNetCaptured;
                _objCapturedObject.IsAnyTaxValueCaptured = objCaptureData.IsAnyTaxValCaptured;
                _objCapturedObject.SaleType = objCaptureData.SaleType;

                // Currency and rate come from the currency step of ValidateCapturedData.
                _objCapturedObject.Currency = _currencyCodeIdentified;
                _objCapturedObject.ExcRate = _currencyConversionRate;
                //updating print form from metainfo here..
                _objCapturedObject.PrintForm = objCaptureData.PageSize;
                //Y since we need invoice time also..
                if (_isTimeExists)
                {
                    // _invTime already carries the receipt time when _isTimeExists is set.
                    // Otherwise its date part is combined with the current clock time, so a
                    // date-only value at midnight and a clock of 14:05:09 give that date at
                    // 14:05:09.
                    _objCapturedObject.InvoiceDate = _invTime;
                }
                else
                {
                    DateTime dt = _invTime.Date + new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                    _objCapturedObject.InvoiceDate = dt;
                }
                if (_invItems != null && _invItems.Length > 0)
                {
                    // ToArray gives the result its own array, so replacing _invItems on a later
                    // call does not change this record's item list.
                    _objCapturedObject.InvoiceItems = _invItems.ToArray();
                }

                _objCapturedObject.Total = _grandTotal;
                _objCapturedObject.SubTotal = _subTotal;
                // TotalBase is the grand total in the base currency: a total of 118 at a rate of
                // 2500 gives 295000.
                _objCapturedObject.TotalBase = (_objCapturedObject.Total * _objCapturedObject.ExcRate);
                // One TaxData per list entry. The default list has at least eight entries,
                // matching the slot indexes that ValidateDuplicateInvoice reads.
                _objCapturedObject.Taxes = new TaxData[TaxDetails.Count];
                for (int cntr = 0; cntr < TaxDetails.Count; cntr++)
                {
                    _objCapturedObject.Taxes[cntr] = new TaxData();
                    _objCapturedObject.Taxes[cntr].TaxCode = TaxDetails[cntr].TaxType;
                    _objCapturedObject.Taxes[cntr].TaxName = TaxDetails[cntr].TaxName;
                    _objCapturedObject.Taxes[cntr].TaxPercent = TaxDetails[cntr].TaxPercentage;
                    _objCapturedObject.Taxes[cntr].TaxID = TaxDetails[cntr].TaxId;
                    // TaxNetWR takes the unrounded calculated net, while TaxNet below holds the
                    // rounded or captured one.
                    _objCapturedObject.Taxes[cntr].TaxNetWR = TaxDetails[cntr].TaxNetCalculatedWR;
                    //Captured figures win over the calculated ones..
                    if (TaxDetails[cntr].TaxNetCaptured > decimal.Zero)
                    {
                        _objCapturedObject.Taxes[cntr].TaxNet = TaxDetails[cntr].TaxNetCaptured;
                    }
                    else
                    {
                        _objCapturedObject.Taxes[cntr].TaxNet = TaxDetails[cntr].TaxNetCalculated;
                    }
                    if (TaxDetails[cntr].TaxValueCaptured > decimal.Zero)
                    {
                        _objCapturedObject.Taxes[cntr].TaxValue = TaxDetails[cntr].TaxValueCaptured;
                    }
                    else
                    {
                        _objCapturedObject.Taxes[cntr].TaxValue = TaxDetails[cntr].TaxValueCalculated;
                    }

                    // Reasons are attached only for taxes with a positive net. The reason printed
                    // on the receipt wins. Otherwise the additional parameter for that reason is
                    // used, keeping what follows the first '#'. Example: '2#Export sale' gives
                    // 'Export sale', and a value without '#' sets nothing.
                    if (_objCapturedObject.Taxes[cntr].TaxNet > decimal.Zero)
                    {
                        // TaxCode is compared case-insensitively. 'indirect' carries the
                        // zero-rated reason, 'exempt' the tax-free reason and 'era' the
                        // not-subject-to-VAT reason.
                        if (_objCapturedObject.Taxes[cntr].TaxCode.ToLower() == "indirect")
                        {
                            if (string.IsNullOrEmpty(objCaptureData.ZeroRatedReason))
                            {
                                if (additionalValues.ContainsKey((int)CapturedDataTags.TokensForXTAddition.ZERO_RATED_REASON))
                                {
                                    var r = additionalValues[(int)CapturedDataTags.TokensForXTAddition.ZERO_RATED_REASON];
                                    var ind = r.IndexOf("#");
                                    if (ind >= 0)
                                    {
                                        _objCapturedObject.ZeroRatedReason = r.Substring(ind + 1);
                                    }
                                }
                            }
                            else
                            {
                                _objCapturedObject.ZeroRatedReason = objCaptureData.ZeroRatedReason;
                            }
                        }
                        //Assign Tax Free Reason here..
                        else if (_objCapturedObject.Taxes[cntr].TaxCode.ToLower() == "exempt")
                        {
                            if (string.IsNullOrEmpty(objCaptureData.TaxFreeReason))
                            {
                                if (additionalValues.ContainsKey((int)CapturedDataTags.TokensForXTAddition.TAX_FREE_REASON))
                                {
                                    var r = additionalValues[(int)CapturedDataTags.TokensForXTAddition.TAX_FREE_REASON];
                                    var ind = r.IndexOf("#");
                                    if (ind >= 0)
                                    {
                                        _objCapturedObject.TaxFreeReason = r.Substring(ind + 1);
                                    }
                                }
                            }
                            else
                            {
                                _objCapturedObject.TaxFreeReason = objCaptureData.TaxFreeReason;
                            }
                        }
                        else if (_objCapturedObject.Taxes[cntr].TaxCode.ToLower() == "era")
                        {
                            if (string.IsNullOrEmpty(objCaptureData.NotSubjectToVatReason))
                            {
                                if (additionalValues.ContainsKey((int)CapturedDataTags.TokensForXTAddition.NO_VAT_REASON))
                                {
                                    var r = additionalValues[(int)CapturedDataTags.TokensForXTAddition.NO_VAT_REASON];
                                    var ind = r.IndexOf("#");
                                    if (ind >= 0)
                                    {
                                        // A '#' at the very end yields an empty reason.
                                        if (r.Length > (ind + 1))
                                        {
                                            _objCapturedObject.NoVatReason = r.Substring(ind + 1);
                                        }
                                        else
                                        {
                                            _objCapturedObject.NoVatReason = string.Empty;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                _objCapturedObject.NoVatReason = objCaptureData.NotSubjectToVatReason;
                            }
                        }
                    }
                }

                // ReceiptType is cast straight from the captured integer, so any value is accepted
                // here.
                _objCapturedObject.ReceiptType = (Torvemex.SignProcess.Core.ReceiptIdentifier)objCaptureData.ReceiptType;
                _objCapturedObject.InvoiceNumber = objCaptureData.InvoiceNumber;
                _objCapturedObject.CreditNoteInstructionNote = objCaptureData.CreditNoteInstructionNote;
                //Added on 2018/05/30 for ticket #US647 --- requested to include the openend value since the payee information may be only with ID
                if (!string.IsNullOrEmpty(objCaptureData.PayeeName) || !string.IsNullOrEmpty(objCaptureData.PayeeID) || !string.IsNullOrEmpty(objCaptureData.PayeeIDNumber))
                {
                    // A payee record is created when any of name, ID or ID number is present. The
                    // parts that are missing are copied as captured.
                    _objCapturedObject.Payee = new UserData();
                    _objCapturedObject.Payee.Name = objCaptureData.PayeeName;
                    _objCapturedObject.Payee.ID = objCaptureData.PayeeID;
                    _objCapturedObject.Payee.IDNumber = objCaptureData.PayeeIDNumber;
                }
                //To include the payer details..
                if (!string.IsNullOrEmpty(objCaptureData.CustTIN) || !string.IsNullOrEmpty(objCaptureData.CustName) || !string.IsNullOrEmpty(objCaptureData.CustIDNum) || !string.IsNullOrEmpty(objCaptureData.CustIDType))
                {
                    // A customer record is created when any customer TIN, name, ID number or ID
                    // type is present. ID takes CustIDType and IDNumber CustIDNum.
                    _objCapturedObject.Customer = new customer();
                    ((UserData)_objCapturedObject.Customer).ID = objCaptureData.CustIDType;
                    ((UserData)_objCapturedObject.Customer).IDNumber = objCaptureData.CustIDNum;
                    ((UserData)_objCapturedObject.Customer).Name = objCaptureData.CustName;
                    ((UserData)_objCapturedObject.Customer).TIN = objCaptureData.CustTIN;

                    // The address fields, contact details and business description are copied as
                    // captured, without checks.
                    _objCapturedObject.Customer.Address = objCaptureData.CustomerAddress;
                    _objCapturedObject.Customer.BuildingNumber = objCaptureData.CustomerBuildingNumber;
                    _objCapturedObject.Customer.City = objCaptureData.CustomerCity;
                    _objCapturedObject.Customer.Country = objCaptureData.CustomerCountry;
                    _objCapturedObject.Customer.PostalZone = objCaptureData.CustomerPostalZone;
                    _objCapturedObject.Customer.Region = objCaptureData.CustomerRegion;
                    _objCapturedObject.Customer.Type = objCaptureData.CustomerType;
                    _objCapturedObject.Customer.PlotIdentifiction = objCaptureData.CustomerPlotIdentification;
                    _objCapturedObject.Customer.PhoneNo = objCaptureData.CustomerTelephone;
                    _objCapturedObject.Customer.BusinessDesription = objCaptureData.CustomerBusinessDescription;
                    _objCapturedObject.Customer.Email = objCaptureData.CustomerEmail;
                }
                _objCapturedObject.PaymentField = objCaptureData.PaymentField;
                // The payment mode becomes 0 when the text is not a whole number.
                long PaymentModeObj = 0;
                long.TryParse(objCaptureData.PaymentMode, out PaymentModeObj);
                _objCapturedObject.PaymentMode = PaymentModeObj;
                // Service fields are copied only when the capture has service details. They are
                // written directly into the result's ServiceDetails object.
                if (objCaptureData.ServiceDetails != null)
                {
                    _objCapturedObject.ServiceDetails.CustomField1 = objCaptureData.ServiceDetails.CustomField1;
                    _objCapturedObject.ServiceDetails.CustomField2 = objCaptureData.ServiceDetails.CustomField2;
                    _objCapturedObject.ServiceDetails.CustomField3 = objCaptureData.ServiceDetails.CustomField3;
                    _objCapturedObject.ServiceDetails.CustomField4 = objCaptureData.ServiceDetails.CustomField4;
                    _objCapturedObject.ServiceDetails.CustomField5 = objCaptureData.ServiceDetails.CustomField5;
                    _objCapturedObject.ServiceDetails.CustomField6 = objCaptureData.ServiceDetails.CustomField6;
                    _objCapturedObject.ServiceDetails.ServiceType = objCaptureData.ServiceDetails.ServiceType;
                    _objCapturedObject.ServiceDetails.ValidFrom = objCaptureData.ServiceDetails.ValidFrom;
                    _objCapturedObject.ServiceDetails.ValidTo = objCaptureData.ServiceDetails.ValidTo;
                }

                //Set payment details..
                if (objCaptureData.PaymentDetails != null && objCaptureData.PaymentDetails.Length > 0)
                {
                    _objCapturedObject.PaymentDetails = new List<Torvemex.SignProcess.Core.PaymentDetails>();
                    for (int cntr = 0; cntr < objCaptureData.PaymentDetails.Length; cntr++)
                    {
                        Torvemex.SignProcess.Core.PaymentDetails pLdp = new Torvemex.SignProcess.Core.PaymentDetails();
                        // A payment amount containing commas is treated as a list of amounts and
                        // summed: '10.00,5.00' becomes 15.00. Parts that do not parse add 0, and
                        // an empty amount leaves 0.
                        if (!string.IsNullOrEmpty(objCaptureData.PaymentDetails[cntr].Amount))
                        {
                            if (!objCaptureData.PaymentDetails[cntr].Amount.Contains(","))
                            {
                                decimal Amount = 0;
                                _ParseDecimal(objCaptureData.PaymentDetails[cntr].Amount, AmountFormat, out Amount);
                                pLdp.Amount = Amount;
                            }
                            else
                            {
                                var Amounts = objCaptureData.PaymentDetails[cntr].Amount.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                for (int cntr2 = 0; cntr2 < Amounts.Length; cntr2++)
                                {
                                    decimal Amount = 0;
                                    _ParseDecimal(Amounts[cntr2], AmountFormat, out Amount);
                                    pLdp.Amount = pLdp.Amount + Amount;
                                }
                            }
                        }
                        // Description, mode and identifier are copied for every payment line, even
                        // when its amount is empty.
                        pLdp.Description = objCaptureData.PaymentDetails[cntr].Description;
                        pLdp.Mode = (short)objCaptureData.PaymentDetails[cntr].Mode;
                        pLdp.Identifier = objCaptureData.PaymentDetails[cntr].Identifier;

                        _objCapturedObject.PaymentDetails.Add(pLdp);
                    }
                }

                // OtherTaxes is always set on the result. The flags and percentages are copied
                // only when some other tax applies, and otherwise stay at their defaults.
                _objCapturedObject.OtherTaxes = new OtherTaxInfo();
                if (objCaptureData.OtherTaxes != null)
                {
                    if (objCaptureData.OtherTaxes.IsAnyOtherTaxApplicable)
                    {
                        _objCapturedObject.OtherTaxes.IsAnyOtherTaxApplicable = objCaptureData.OtherTaxes.IsAnyOtherTaxApplicable;
                        _objCapturedObject.OtherTaxes.IsTax1Applicable = objCaptureData.OtherTaxes.IsTax1Applicable;
                        _objCapturedObject.OtherTaxes.IsTax2Applicable = objCaptureData.OtherTaxes.IsTax2Applicable;
                        _objCapturedObject.OtherTaxes.IsTax3Applicable = objCaptureData.OtherTaxes.IsTax3Applicable;
                        _objCapturedObject.OtherTaxes.IsTax4Applicable = objCaptureData.OtherTaxes.IsTax4Applicable;
                        _objCapturedObject.OtherTaxes.IsTax5Applicable = objCaptureData.OtherTaxes.IsTax5Applicable;
                        _objCapturedObject.OtherTaxes.Tax1Percentage = objCaptureData.OtherTaxes.Tax1Percentage;
                        _objCapturedObject.OtherTaxes.Tax2Percentage = objCaptureData.OtherTaxes.Tax2Percentage;
                        _objCapturedObject.OtherTaxes.Tax3Percentage = objCaptureData.OtherTaxes.Tax3Percentage;
                        _objCapturedObject.OtherTaxes.Tax4Percentage = objCaptureData.OtherTaxes.Tax4Percentage;
                        _objCapturedObject.OtherTaxes.Tax5Percentage = objCaptureData.OtherTaxes.Tax5Percentage;
                    }
                    else
                    {
                        objCaptureData.OtherTaxes.IsAnyOtherTaxApplicable = false;
                    }
                }
                // Export and sales-specific HSN data are copied as captured.
                _objCapturedObject.ExportHSNIndex = objCaptureData.ExportHSNIndex;
                _objCapturedObject.ExportHSN = objCaptureData.ExportHSN;
                _objCapturedObject.SaleSpecificHSN = objCaptureData.SalesSpecificHSN;
                _objCapturedObject.SalesSpecificHSNId = objCaptureData.SalesSpecificHSNId;
                _objCapturedObject.SalesSpecificHSNTaxType = objCaptureData.SalesSpecificHSNTaxType;
                decimal TaxRate;
                // A sales-specific HSN tax rate that does not parse leaves the result's default.
                if (_ParseDecimal(objCaptureData.SalesSpecificHSNTaxRate, (int)Global.AmountFormat._Normal, out TaxRate))
                    _objCapturedObject.SalesSpecificHSNTaxRate = TaxRate;

                //To assign the receipt contents to be saved..
                _objCapturedObject.ReceiptContents = objCaptureData.ReceiptContents;
            }
            catch (Exception ex)
            {
                // Any exception stops the copying. The partial object is still returned, with the
                // reason in AdditionalMessage.
                AdditionalMessage = "Error while fetching @ General Data" + ex.Message;
            }
            return _objCapturedObject;

        }
        private Torvemex.SignProcess.Core.CapturedData _getCapturedData(CapturedDataTags objCaptureData, List<TaxDetails> TaxDetails, int AmountFormat, string objCurr, out string AdditionalMessage)
        {
            // An alternative builder with eight fixed tax slots, filled straight from the captured
            // net and value fields instead of a calculated list. Tax names, IDs and percentages
            // are placed by matching the lower-cased configured TaxType to a slot: direct 0,
            // indirect 1, exempt 2, era 3, and tax5 to tax8 in slots 4 to 7.
            Torvemex.SignProcess.Core.CapturedData _objCapturedObject = new Torvemex.SignProcess.Core.CapturedData();
            AdditionalMessage = string.Empty;

            try
            {

                _objCapturedObject.VendorTIN = objCaptureData.VendorTIN;
                _objCapturedObject.WayInvoiceNum = objCaptureData.WayInvoiceNum;
                _objCapturedObject.ReferenceInvoiceNumber = string.IsNullOrEmpty(objCaptureData.ReferenceInvoiceNumber) ? string.Empty : objCaptureData.ReferenceInvoiceNumber;
                _objCapturedObject.InvoiceNumber = objCaptureData.InvoiceNumber;
                _objCapturedObject.Discount = _subTotalDiscount;
                _objCapturedObject.DiscountType = (short)objCaptureData.DiscountType;

                _objCapturedObject.IsAnyTaxNetCaptured = objCaptureData.IsAnyTaxNetCaptured;
                _objCapturedObject.IsAnyTaxValueCaptured = objCaptureData.IsAnyTaxValCaptured;
                _objCapturedObject.SaleType = objCaptureData.SaleType;

                _objCapturedObject.Currency = _currencyCodeIdentified;
                _objCapturedObject.ExcRate = _currencyConversionRate;
                //updating print form from metainfo here..
                _objCapturedObject.PrintForm = objCaptureData.PageSize;
                //Y since we need invoice time also..
                if (_isTimeExists)
                {
                    _objCapturedObject.InvoiceDate = _invTime;
                }
                else
                {
                    DateTime dt = _invTime.Date + new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                    _objCapturedObject.InvoiceDate = dt;
                }
                if (_invItems != null && _invItems.Length > 0)
                {
                    _objCapturedObject.InvoiceItems = _invItems.ToArray();
                }

                _objCapturedObject.Total = _grandTotal;
                _objCapturedObject.SubTotal = _subTotal;
                _objCapturedObject.TotalBase = (_objCapturedObject.Total * _objCapturedObject.ExcRate);
                // Slots are created explicitly, so every index from 0 to 7 exists even when the
                // configuration has fewer tax types.
                _objCapturedObject.Taxes = new TaxData[8];
                _objCapturedObject.Taxes[0] = new TaxData();
                _objCapturedObject.Taxes[1] = new TaxData();
                _objCapturedObject.Taxes[2] = new TaxData();
                _objCapturedObject.Taxes[3] = new TaxData();
                _objCapturedObject.Taxes[4] = new TaxData();
                _objCapturedObject.Taxes[5] = new TaxData();
                _objCapturedObject.Taxes[6] = new TaxData();
                _objCapturedObject.Taxes[7] = new TaxData();

                _objCapturedObject.Taxes[0].TaxNet = _tax1Net;
                _objCapturedObject.Taxes[1].TaxNet = _tax2Net;
                _objCapturedObject.Taxes[2].TaxNet = _tax3Net;
                _objCapturedObject.Taxes[3].TaxNet = _tax4Net;
                _objCapturedObject.Taxes[4].TaxNet = _tax5Net;
                _objCapturedObject.Taxes[5].TaxNet = _tax6Net;
                _objCapturedObject.Taxes[6].TaxNet = _tax7Net;
                _objCapturedObject.Taxes[7].TaxNet = _tax8Net;

                _objCapturedObject.Taxes[0].TaxNetWR = _tax1Wr;
                _objCapturedObject.Taxes[1].TaxNetWR = _tax2Wr;
                _objCapturedObject.Taxes[2].TaxNetWR = _tax3Wr;
                _objCapturedObject.Taxes[3].TaxNetWR = _tax4Wr;
                _objCapturedObject.Taxes[4].TaxNetWR = _tax5Wr;
                _objCapturedObject.Taxes[5].TaxNetWR = _tax6Wr;
                _objCapturedObject.Taxes[6].TaxNetWR = _tax7Wr;
                _objCapturedObject.Taxes[7].TaxNetWR = _tax8Wr;

                // When items exist, the values for slots 0 to 3 are copied only if the receipt
                // printed tax values, and stay zero otherwise. Without items they are always
                // copied. Slots 4 to 7 are always copied.
                if (_invItems != null && _invItems.Length > 0)
                {
                    if (objCaptureData.IsAnyTaxValCaptured)
                    {
                        _objCapturedObject.Taxes[0].TaxValue = _tax1Val;
                        _objCapturedObject.Taxes[1].TaxValue = _tax2Val;
                        _objCapturedObject.Taxes[2].TaxValue = _tax3Val;
                        _objCapturedObject.Taxes[3].TaxValue = _tax4Val;
                    }
                }
                else
                {
                    _objCapturedObject.Taxes[0].TaxValue = _tax1Val;
                    _objCapturedObject.Taxes[1].TaxValue = _tax2Val;
                    _objCapturedObject.Taxes[2].TaxValue = _tax3Val;
                    _objCapturedObject.Taxes[3].TaxValue = _tax4Val;
                }
                _objCapturedObject.Taxes[4].TaxValue = _tax5Val;
                _objCapturedObject.Taxes[5].TaxValue = _tax6Val;
                _objCapturedObject.Taxes[6].TaxValue = _tax7Val;
                _objCapturedObject.Taxes[7].TaxValue = _tax8Val;

                // A later configuration entry of the same type overwrites the earlier one in its
                // slot, and types outside the eight names are ignored.
                foreach (var item in TaxDetails)
                {
                    var CheckTax = item.TaxType.ToLower();
                    switch (CheckTax)
                    {
                        case "direct":
                            _objCapturedObject.Taxes[0].TaxName = item.TaxName;
                            _objCapturedObject.Taxes[0].TaxID = item.TaxId;
                            _objCapturedObject.Taxes[0].TaxPercent = item.TaxRate;
                            break;
                        case "indirect":
                            _objCapturedObject.Taxes[1].TaxName = item.TaxName;
                            _objCapturedObject.Taxes[1].TaxID = item.TaxId;
                            _objCapturedObject.Taxes[1].TaxPercent = item.TaxRate;
                            break;
                        case "exempt":
                            _objCapturedObject.Taxes[2].TaxName = item.TaxName;
                            _objCapturedObject.Taxes[2].TaxID = item.TaxId;
                            _objCapturedObject.Taxes[2].TaxPercent = item.TaxRate;
                            break;
                        case "era":
                            _objCapturedObject.Taxes[3].TaxName = item.TaxName;
                            _objCapturedObject.Taxes[3].TaxID = item.TaxId;
                            _objCapturedObject.Taxes[3].TaxPercent = item.TaxRate;
                            break;
                        case "tax5":
                            _objCapturedObject.Taxes[4].TaxName = item.TaxName;
                            _objCapturedObject.Taxes[4].TaxID = item.TaxId;
                            _objCapturedObject.Taxes[4].TaxPercent = item.TaxRate;
                            break;
                        case "tax6":
                            _objCapturedObject.Taxes[5].TaxName = item.TaxName;
                            _objCapturedObject.Taxes[5].TaxID = item.TaxId;
                            _objCapturedObject.Taxes[5].TaxPercent = item.TaxRate;
                            break;
                        case "tax7":
                            _objCapturedObject.Taxes[6].TaxName = item.TaxName;
                            _objCapturedObject.Taxes[6].TaxID = item.TaxId;
                            _objCapturedObject.Taxes[6].TaxPercent = item.TaxRate;
                            break;
                        case "tax8":
                            _objCapturedObject.Taxes[7].TaxName = item.TaxName;
                            _objCapturedObject.Taxes[7].TaxID = item.TaxId;
                            _objCapturedObject.Taxes[7].TaxPercent = item.TaxRate;
                            break;
                    }
                }
                // Reasons are looked up only when additional parameters were supplied. Each reason
                // is tied to the net of its slot: slot 1 for zero-rated, slot 2 for tax-free and
                // slot 3 for not-subject-to-VAT. The printed reason wins over the parameter text
                // after '#'.
                if (additionalValues.Count > 0)
                {

                    if (_tax2Net > decimal.Zero)
                    {
                        if (string.IsNullOrEmpty(objCaptureData.ZeroRatedReason))
                        {
                            if (additionalValues.ContainsKey((int)CapturedDataTags.TokensForXTAddition.ZERO_RATED_REASON))
                            {
                                var r = additionalValues[(int)CapturedDataTags.TokensForXTAddition.ZERO_RATED_REASON];
                                var ind = r.IndexOf("#");
                                if (ind >= 0)
                                {
                                    _objCapturedObject.ZeroRatedReason = r.Substring(ind + 1);
                                }
                            }
                        }
                        else
                        {
                            _objCapturedObject.ZeroRatedReason = objCaptureData.ZeroRatedReason;
                        }
                    }
                    //Assign Tax Free Reason here..
                    if (_tax3Net > decimal.Zero)
                    {
                        if (string.IsNullOrEmpty(objCaptureData.TaxFreeReason))
                        {
                            if (additionalValues.ContainsKey((int)CapturedDataTags.TokensForXTAddition.TAX_FREE_REASON))
                            {
                                var r = additionalValues[(int)CapturedDataTags.TokensForXTAddition.TAX_FREE_REASON];
                                var ind = r.IndexOf("#");
                                if (ind >= 0)
                                {
                                    _objCapturedObject.TaxFreeReason = r.Substring(ind + 1);
                                }
                            }
                        }
                        else
                        {
                            _objCapturedObject.TaxFreeReason = objCaptureData.TaxFreeReason;
                        }
                    }
                    if (_tax4Net > decimal.Zero)
                    {
                        if (string.IsNullOrEmpty(objCaptureData.NotSubjectToVatReason))
                        {
                            if (additionalValues.ContainsKey((int)CapturedDataTags.TokensForXTAddition.NO_VAT_REASON))
                            {
                                var r = additionalValues[(int)CapturedDataTags.TokensForXTAddition.NO_VAT_REASON];
                                var ind = r.IndexOf("#");
                                if (ind >= 0)
                                {
                                    if (r.Length > (ind + 1))
                                    {
                                        _objCapturedObject.NoVatReason = r.Substring(ind + 1);
                                    }
                                    else
                                    {
                                        _objCapturedObject.NoVatReason = string.Empty;
                                    }
                                }
                            }
                        }
                        else
                        {
                            _objCapturedObject.NoVatReason = objCaptureData.TaxFreeReason;
                        }
                    }
                }

                _objCapturedObject.ReceiptType = (Torvemex.SignProcess.Core.ReceiptIdentifier)objCaptureData.ReceiptType;
                _objCapturedObject.InvoiceNumber = objCaptureData.InvoiceNumber;
                _objCapturedObject.CreditNoteInstructionNote = objCaptureData.CreditNoteInstructionNote;
                //Added on 2018/05/30 for ticket #US647 --- requested to include the openend value since the payee information may be only with ID
                if (!string.IsNullOrEmpty(objCaptureData.PayeeName) || !string.IsNullOrEmpty(objCaptureData.PayeeID) || !string.IsNullOrEmpty(objCaptureData.PayeeIDNumber))
                {
                    _objCapturedObject.Payee = new UserData();
                    _objCapturedObject.Payee.Name = objCaptureData.PayeeName;
                    _objCapturedObject.Payee.ID = objCaptureData.PayeeID;
                    _objCapturedObject.Payee.IDNumber = objCaptureData.PayeeIDNumber;
                }
                //To include the payer details..
                if (!string.IsNullOrEmpty(objCaptureData.CustTIN) || !string.IsNullOrEmpty(objCaptureData.CustName) || !string.IsNullOrEmpty(objCaptureData.CustIDNum) || !string.IsNullOrEmpty(objCaptureData.CustIDType))
                {
                    // This version also copies the customer VAT number, but not the telephone,
                    // business description or email.
                    _objCapturedObject.Customer = new customer();
                    ((UserData)_objCapturedObject.Customer).ID = objCaptureData.CustIDType;
                    ((UserData)_objCapturedObject.Customer).IDNumber = objCaptureData.CustIDNum;
                    ((UserData)_objCapturedObject.Customer).Name = objCaptureData.CustName;
                    ((UserData)_objCapturedObject.Customer).TIN = objCaptureData.CustTIN;
                    //Newly added..
                    _objCapturedObject.Customer.Address = objCaptureData.CustomerAddress;
                    _objCapturedObject.Customer.BuildingNumber = objCaptureData.CustomerBuildingNumber;
                    _objCapturedObject.Customer.City = objCaptureData.CustomerCity;
                    _objCapturedObject.Customer.Country = objCaptureData.CustomerCountry;
                    _objCapturedObject.Customer.PostalZone = objCaptureData.CustomerPostalZone;
                    _objCapturedObject.Customer.Region = objCaptureData.CustomerRegion;
                    _objCapturedObject.Customer.Type = objCaptureData.CustomerType;
                    _objCapturedObject.Customer.PlotIdentifiction = objCaptureData.CustomerPlotIdentification;
                    ((UserData)_objCapturedObject.Customer).VatNumber = objCaptureData.CustomerVATNumber;
                }
                _objCapturedObject.PaymentField = objCaptureData.PaymentField;
                long PaymentModeObj = 0;
                long.TryParse(objCaptureData.PaymentMode, out PaymentModeObj);
                _objCapturedObject.PaymentMode = PaymentModeObj;
                // The service fields follow the same rule as in the main builder.
                if (objCaptureData.ServiceDetails != null)
                {
                    _objCapturedObject.ServiceDetails.CustomField1 = objCaptureData.ServiceDetails.CustomField1;
                    _objCapturedObject.ServiceDetails.CustomField2 = objCaptureData.ServiceDetails.CustomField2;
                    _objCapturedObject.ServiceDetails.CustomField3 = objCaptureData.ServiceDetails.CustomField3;
                    _objCapturedObject.ServiceDetails.CustomField4 = objCaptureData.ServiceDetails.CustomField4;
                    _objCapturedObject.ServiceDetails.CustomField5 = objCaptureData.ServiceDetails.CustomField5;
                    _objCapturedObject.ServiceDetails.CustomField6 = objCaptureData.ServiceDetails.CustomField6;
                    _objCapturedObject.ServiceDetails.ServiceType = objCaptureData.ServiceDetails.ServiceType;
                    _objCapturedObject.ServiceDetails.ValidFrom = objCaptureData.ServiceDetails.ValidFrom;
                    _objCapturedObject.ServiceDetails.ValidTo = objCaptureData.ServiceDetails.ValidTo;
                }

                //Set payment details..
                if (objCaptureData.PaymentDetails != null && objCaptureData.PaymentDetails.Length > 0)
                {
                    // Payment amounts are handled as in the main builder, with comma-separated
                    // parts summed.
                    _objCapturedObject.PaymentDetails = new List<Torvemex.SignProcess.Core.PaymentDetails>();
                    for (int cntr = 0; cntr < objCaptureData.PaymentDetails.Length; cntr++)
                    {
                        Torvemex.SignProcess.Core.PaymentDetails pLdp = new Torvemex.SignProcess.Core.PaymentDetails();
                        if (!string.IsNullOrEmpty(objCaptureData.PaymentDetails[cntr].Amount))
                        {
                            if (!objCaptureData.PaymentDetails[cntr].Amount.Contains(","))
                            {
                                decimal Amount = 0;
                                _ParseDecimal(objCaptureData.PaymentDetails[cntr].Amount, AmountFormat, out Amount);
                                pLdp.Amount = Amount;
                            }
                            else
                            {
                                var Amounts = objCaptureData.PaymentDetails[cntr].Amount.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                for (int cntr2 = 0; cntr2 < Amounts.Length; cntr2++)
                                {
                                    decimal Amount = 0;
                                    _ParseDecimal(Amounts[cntr2], AmountFormat, out Amount);
                                    pLdp.Amount = pLdp.Amount + Amount;
                                }
                            }
                        }
                        pLdp.Description = objCaptureData.PaymentDetails[cntr].Description;
                        pLdp.Mode = (short)objCaptureData.PaymentDetails[cntr].Mode;
                        pLdp.Identifier = objCaptureData.PaymentDetails[cntr].Identifier;

                        _objCapturedObject.PaymentDetails.Add(pLdp);
                    }
                }

                // The other-tax block matches the main builder.
                _objCapturedObject.OtherTaxes = new OtherTaxInfo();
                if (objCaptureData.OtherTaxes != null)
                {
                    if (objCaptureData.OtherTaxes.IsAnyOtherTaxApplicable)
                    {
                        _objCapturedObject.OtherTaxes.IsAnyOtherTaxApplicable = objCaptureData.OtherTaxes.IsAnyOtherTaxApplicable;
                        _objCapturedObject.OtherTaxes.IsTax1Applicable = objCaptureData.OtherTaxes.IsTax1Applicable;
                        _objCapturedObject.OtherTaxes.IsTax2Applicable = objCaptureData.OtherTaxes.IsTax2Applicable;
                        _objCapturedObject.OtherTaxes.IsTax3Applicable = objCaptureData.OtherTaxes.IsTax3Applicable;
                        _objCapturedObject.OtherTaxes.IsTax4Applicable = objCaptureData.OtherTaxes.IsTax4Applicable;
                        _objCapturedObject.OtherTaxes.IsTax5Applicable = objCaptureData.OtherTaxes.IsTax5Applicable;
                        _objCapturedObject.OtherTaxes.Tax1Percentage = objCaptureData.OtherTaxes.Tax1Percentage;
                        _objCapturedObject.OtherTaxes.Tax2Percentage = objCaptureData.OtherTaxes.Tax2Percentage;
                        _objCapturedObject.OtherTaxes.Tax3Percentage = objCaptureData.OtherTaxes.Tax3Percentage;
                        _objCapturedObject.OtherTaxes.Tax4Percentage = objCaptureData.OtherTaxes.Tax4Percentage;
                        _objCapturedObject.OtherTaxes.Tax5Percentage = objCaptureData.OtherTaxes.Tax5Percentage;
                    }
                    else
                    {
                        objCaptureData.OtherTaxes.IsAnyOtherTaxApplicable = false;
                    }
                }
                _objCapturedObject.ExportHSNIndex = objCaptureData.ExportHSNIndex;
                _objCapturedObject.ExportHSN = objCaptureData.ExportHSN;
                _objCapturedObject.SaleSpecificHSN = objCaptureData.SalesSpecificHSN;
                _objCapturedObject.SalesSpecificHSNId = objCaptureData.SalesSpecificHSNId;
                _objCapturedObject.SalesSpecificHSNTaxType = objCaptureData.SalesSpecificHSNTaxType;
                decimal TaxRate;
                if (_ParseDecimal(objCaptureData.SalesSpecificHSNTaxRate, (int)Global.AmountFormat._Normal, out TaxRate))
                    _objCapturedObject.SalesSpecificHSNTaxRate = TaxRate;

                //To assign the receipt contents to be saved..
                _objCapturedObject.ReceiptContents = objCaptureData.ReceiptContents;
            }
            catch (Exception ex)
            {
                // The partial object is returned, with the exception text in AdditionalMessage.
                AdditionalMessage = "Error while fetching @ General Data" + ex.Message;
            }
            return _objCapturedObject;

        }

        /// <summary>
        /// The simplest builder, for the unqualified CapturedData type, which is distinct from the
        /// fully qualified one, or the two ValidateDuplicateInvoice overloads could not coexist. It
        /// fills eight fixed tax slots from the captured fields, with no tax names or reasons, and
        /// builds a plain UserData customer.
        /// </summary>
        private CapturedData _getCapturedData(CapturedDataTags objCaptureData, int AmountFormat, out string AdditionalMessage)
        {
            CapturedData _objCapturedObject = new CapturedData();
            AdditionalMessage = string.Empty;

            try
            {
                _objCapturedObject.VendorTIN = objCaptureData.VendorTIN;
                _objCapturedObject.WayInvoiceNum = objCaptureData.WayInvoiceNum;
                _objCapturedObject.ReferenceInvoiceNumber = string.IsNullOrEmpty(objCaptureData.ReferenceInvoiceNumber) ? string.Empty : objCaptureData.ReferenceInvoiceNumber;
                _objCapturedObject.InvoiceNumber = objCaptureData.InvoiceNumber;
                _objCapturedObject.Discount = _subTotalDiscount;
                _objCapturedObject.DiscountType = (short)objCaptureData.DiscountType;

                _objCapturedObject.IsAnyTaxNetCaptured = objCaptureData.IsAnyTaxNetCaptured;
                _objCapturedObject.IsAnyTaxValueCaptured = objCaptureData.IsAnyTaxValCaptured;
                _objCapturedObject.SaleType = objCaptureData.SaleType;

                _objCapturedObject.Currency = _currencyCodeIdentified;
                _objCapturedObject.ExcRate = _currencyConversionRate;

                // The invoice date here always takes the date part of _invTime with the current
                // clock time, even when the receipt printed a time.
                DateTime dt = _invTime.Date + new TimeSpan(DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                _objCapturedObject.InvoiceDate = dt;

                if (_invItems != null && _invItems.Length > 0)
                {
                    _objCapturedObject.InvoiceItems = _invItems.ToArray();
                }

                _objCapturedObject.Total = _grandTotal;
                _objCapturedObject.SubTotal = _subTotal;
                _objCapturedObject.TotalBase = (_objCapturedObject.Total * _objCapturedObject.ExcRate);
                _objCapturedObject.Taxes = new TaxData[8];
                _objCapturedObject.Taxes[0] = new TaxData();
                _objCapturedObject.Taxes[1] = new TaxData();
                _objCapturedObject.Taxes[2] = new TaxData();
                _objCapturedObject.Taxes[3] = new TaxData();
                _objCapturedObject.Taxes[4] = new TaxData();
                _objCapturedObject.Taxes[5] = new TaxData();
                _objCapturedObject.Taxes[6] = new TaxData();
                _objCapturedObject.Taxes[7] = new TaxData();

                _objCapturedObject.Taxes[0].TaxNet = _tax1Net;
                _objCapturedObject.Taxes[1].TaxNet = _tax2Net;
                _objCapturedObject.Taxes[2].TaxNet = _tax3Net;
                _objCapturedObject.Taxes[3].TaxNet = _tax4Net;
                _objCapturedObject.Taxes[4].TaxNet = _tax5Net;
                _objCapturedObject.Taxes[5].TaxNet = _tax6Net;
                _objCapturedObject.Taxes[6].TaxNet = _tax7Net;
                _objCapturedObject.Taxes[7].TaxNet = _tax8Net;

                // Values for slots 0 to 2 follow the same rule as in the other fixed-slot builder.
                // Slots 3 to 7 are always copied.
                if (_invItems != null && _invItems.Length > 0)
                {
                    if (objCaptureData.IsAnyTaxValCaptured)
                    {
                        _objCapturedObject.Taxes[0].TaxValue = _tax1Val;
                        _objCapturedObject.Taxes[1].TaxValue = _tax2Val;
                        _objCapturedObject.Taxes[2].TaxValue = _tax3Val;
                    }
                }
                else
                {
                    _objCapturedObject.Taxes[0].TaxValue = _tax1Val;
                    _objCapturedObject.Taxes[1].TaxValue = _tax2Val;
                    _objCapturedObject.Taxes[2].TaxValue = _tax3Val;
                }
                _objCapturedObject.Taxes[3].TaxValue = _tax4Val;
                _objCapturedObject.Taxes[4].TaxValue = _tax5Val;
                _objCapturedObject.Taxes[5].TaxValue = _tax6Val;
                _objCapturedObject.Taxes[6].TaxValue = _tax7Val;
                _objCapturedObject.Taxes[7].TaxValue = _tax8Val;

                _objCapturedObject.ReceiptType = (Torvemex.SignProcess.Core.ReceiptIdentifier)objCaptureData.ReceiptType;
                _objCapturedObject.InvoiceNumber = objCaptureData.InvoiceNumber;
                if (!string.IsNullOrEmpty(objCaptureData.PayeeName) || !string.IsNullOrEmpty(objCaptureData.PayeeID) || !string.IsNullOrEmpty(objCaptureData.PayeeIDNumber))
                {
                    _objCapturedObject.Payee = new UserData();
                    _objCapturedObject.Payee.Name = objCaptureData.PayeeName;
                    _objCapturedObject.Payee.ID = objCaptureData.PayeeID;
                    _objCapturedObject.Payee.IDNumber = objCaptureData.PayeeIDNumber;
                }
                //To include the payer details..
                if (!string.IsNullOrEmpty(objCaptureData.CustTIN) || !string.IsNullOrEmpty(objCaptureData.CustName) || !string.IsNullOrEmpty(objCaptureData.CustIDNum) || !string.IsNullOrEmpty(objCaptureData.CustIDType))
                {
                    // The customer is plain UserData here, so only ID, ID number, name and TIN are
                    // kept.
                    _objCapturedObject.Customer = new UserData();
                    _objCapturedObject.Customer.ID = objCaptureData.CustIDType;
                    _objCapturedObject.Customer.IDNumber = objCaptureData.CustIDNum;
                    _objCapturedObject.Customer.Name = objCaptureData.CustName;
                    _objCapturedObject.Customer.TIN = objCaptureData.CustTIN;
                }
                _objCapturedObject.PaymentField = objCaptureData.PaymentField;
                // long.TryParse assigns 0 when the text is not a number, and that 0 becomes the
                // payment mode.
                long PaymentModeObj;
                long.TryParse(objCaptureData.PaymentMode, out PaymentModeObj);
                _objCapturedObject.PaymentMode = PaymentModeObj;
                if (objCaptureData.ServiceDetails != null)
                {
                    _objCapturedObject.ServiceDetails.CustomField1 = objCaptureData.ServiceDetails.CustomField1;
                    _objCapturedObject.ServiceDetails.CustomField2 = objCaptureData.ServiceDetails.CustomField2;
                    _objCapturedObject.ServiceDetails.CustomField3 = objCaptureData.ServiceDetails.CustomField3;
                    _objCapturedObject.ServiceDetails.CustomField4 = objCaptureData.ServiceDetails.CustomField4;
                    _objCapturedObject.ServiceDetails.CustomField5 = objCaptureData.ServiceDetails.CustomField5;
                    _objCapturedObject.ServiceDetails.CustomField6 = objCaptureData.ServiceDetails.CustomField6;
                    _objCapturedObject.ServiceDetails.ServiceType = objCaptureData.ServiceDetails.ServiceType;
                    _objCapturedObject.ServiceDetails.ValidFrom = objCaptureData.ServiceDetails.ValidFrom;
                    _objCapturedObject.ServiceDetails.ValidTo = objCaptureData.ServiceDetails.ValidTo;
                }

                //Set payment details..
                if (objCaptureData.PaymentDetails != null && objCaptureData.PaymentDetails.Length > 0)
                {
                    _objCapturedObject.PaymentDetails = new List<Torvemex.SignProcess.Core.PaymentDetails>();
                    for (int cntr = 0; cntr < objCaptureData.PaymentDetails.Length; cntr++)
                    {
                        Torvemex.SignProcess.Core.PaymentDetails pLdp = new Torvemex.SignProcess.Core.PaymentDetails();
                        // Every payment amount is split on commas and summed, with or without
                        // commas; a single amount yields itself.
                        if (!string.IsNullOrEmpty(objCaptureData.PaymentDetails[cntr].Amount))
                        {
                            var Amounts = objCaptureData.PaymentDetails[cntr].Amount.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            for (int cntr2 = 0; cntr2 < Amounts.Length; cntr2++)
                            {
                                decimal Amount = 0;
                                _ParseDecimal(Amounts[cntr2], AmountFormat, out Amount);
                                pLdp.Amount = pLdp.Amount + Amount;
                            }
                        }
                        pLdp.Description = objCaptureData.PaymentDetails[cntr].Description;
                        pLdp.Mode = (short)objCaptureData.PaymentDetails[cntr].Mode;
                        pLdp.Identifier = objCaptureData.PaymentDetails[cntr].Identifier;

                        _objCapturedObject.PaymentDetails.Add(pLdp);
                    }
                }

                //To assign the receipt contents to be saved..
                _objCapturedObject.ReceiptContents = objCaptureData.ReceiptContents;
            }
            catch (Exception ex)
            {
                // The partial object is returned, with the exception text in AdditionalMessage.
                AdditionalMessage = "Error while fetching @ General Data" + ex.Message;
            }
            return _objCapturedObject;
        }

        /// <summary>
        /// A public wrapper that exposes the exact-format date parse to code outside this class.
        /// </summary>
        public bool ParseDateAccordingToFormatTmp(string strDate, string strFormat, out DateTime dt)
        {
            return _TryParseDateAccordingToFormat(strDate, strFormat, out dt);
        }

        /// <summary>
        /// An exact parse with the invariant culture and no styles. The text must match the format
        /// fully, separators included, so leading or trailing spaces make it fail. Day and month
        /// names are read in the invariant culture's English forms.
        /// </summary>
        private bool _TryParseDateAccordingToFormat(string strDate, string strFormat, out DateTime dt)
        {
            return DateTime.TryParseExact(strDate, strFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
        }

        /// <summary>
        /// This will parse the totals..
        /// </summary>
        /// <param name="objCaptureData"></param>
        /// <param name="nError"></param>
        /// <returns></returns>
        private bool _ParseTotals(CapturedDataTags objCaptureData, int AmountFormat, out long nError, out string AdditionalMessage)
        {
            // Parses the receipt figures into the instance fields in a fixed order: grand total,
            // subtotal, tax nets and values, subtotal discount, then item amounts and quantities.
            // Item figures are only checked here, not stored. A field made of more than one
            // space-separated part is parsed with digit extraction, for that field only. Each
            // failure returns its own code, and an exception gives -435 with its text.
            bool br = false;
            AdditionalMessage = string.Empty;
            int TempAmountFormat = AmountFormat;
            nError = 0;
            try
            {
                //grand total..
                if (!string.IsNullOrEmpty(objCaptureData.Total))
                {
                    decimal GrandTotal = 0;
                    string ExtractedCurrency = string.Empty;
                    //Check whether we have two numbers even as string..
                    if (objCaptureData.Total.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                    {
                        // Example: 'TZS 1,180.00' has two parts, so digit extraction keeps
                        // '1,180.00' and collects 'TZS' as potential currency text. Under a
                        // culture with '.' as its decimal separator, that parses to 1180.00.
                        AmountFormat = (int)Global.AmountFormat.BilalDecoding;
                    }

                    if (!_ParseDecimalWithCurrency(objCaptureData.Total, AmountFormat, out GrandTotal, out ExtractedCurrency))
                    {
                        nError = -424;
                        return br;
                    }
                    else
                    {
                        _grandTotal = GrandTotal;
                        // The currency text is kept only when the caller's own format is digit
                        // extraction. A switch caused merely by two-part text does not set
                        // mixedCurrencyTotals, and ParseCurrencyInfo reads that field only in the
                        // same format.
                        if (TempAmountFormat == (int)Global.AmountFormat.BilalDecoding)
                        {
                            mixedCurrencyTotals = ExtractedCurrency;
                        }
                    }
                }
                else
                {
                    // A missing grand total is always fatal (-423), whatever the validation
                    // setting.
                    nError = -423;
                    return br;
                }
                // Back to the caller's format before the subtotal, so the grand-total switch does
                // not carry over.
                AmountFormat = TempAmountFormat;
                //Sub total..
                if (!string.IsNullOrEmpty(objCaptureData.SubTotal))
                {

                    if (objCaptureData.SubTotal.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                    {
                        AmountFormat = (int)Global.AmountFormat.BilalDecoding;
                    }
                    decimal SubTotal = 0;
                    // An unparseable subtotal fails with -426.
                    if (!_ParseDecimal(objCaptureData.SubTotal, AmountFormat, out SubTotal))
                    {
                        nError = -426;
                        return br;
                    }
                    _subTotal = SubTotal;
                }
                else if (_areValidationsRequired)
                {
                    // A missing subtotal is tolerated when validations are off, leaving _subTotal
                    // at zero.
                    nError = -425;
                    return br;
                }

                //Taxes..
                if (objCaptureData.Taxes != null && objCaptureData.Taxes.Length > 0)
                {
                    // Taxes[0] to Taxes[7] fill slots 1 to 8. Entries past the eighth are parsed
                    // and checked but stored nowhere, and empty nets or values leave their slot at
                    // zero.
                    for (int cntr = 0; cntr < objCaptureData.Taxes.Length; cntr++)
                    {
                        decimal TaxNet = 0;
                        //Parse the tax nets..
                        if (!string.IsNullOrEmpty(objCaptureData.Taxes[cntr].TaxNet))
                        {
                            // Each tax net starts from the caller's format, so a switch made for
                            // the previous entry does not carry over to it.
                            AmountFormat = TempAmountFormat;
                            if (objCaptureData.Taxes[cntr].TaxNet.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                            {
                                AmountFormat = (int)Global.AmountFormat.BilalDecoding;
                            }

                            if (!_ParseDecimal(objCaptureData.Taxes[cntr].TaxNet, AmountFormat, out TaxNet))
                            {
                                // An unparseable net fails with -427, and an unparseable value
                                // below fails with -428.
                                nError = -427;
                                br = false;
                                return br;
                            }

                            switch (cntr)
                            {
                                case 0:
                                    _tax1Net = TaxNet; break;
                                case 1:
                                    _tax2Net = TaxNet; break;
                                case 2:
                                    _tax3Net = TaxNet; break;
                                case 3:
                                    _tax4Net = TaxNet; break;
                                case 4:
                                    _tax5Net = TaxNet; break;
                                case 5:
                                    _tax6Net = TaxNet; break;
                                case 6:
                                    _tax7Net = TaxNet; break;
                                case 7:
                                    _tax8Net = TaxNet; break;
                            }
                        }
                        //parse the tax values..
                        decimal TaxVal = 0;
                        if (!string.IsNullOrEmpty(objCaptureData.Taxes[cntr].TaxVal))
                        {
                            if (objCaptureData.Taxes[cntr].TaxVal.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                            {
                                AmountFormat = (int)Global.AmountFormat.BilalDecoding;
                            }

                            if (!_ParseDecimal(objCaptureData.Taxes[cntr].TaxVal, AmountFormat, out TaxVal))
                            {
                                nError = -428;
                                br = false;
                                return br;
                            }
                            switch (cntr)
                            {
                                case 0:
                                    _tax1Val = TaxVal; break;
                                case 1:
                                    _tax2Val = TaxVal; break;
                                case 2:
                                    _tax3Val = TaxVal; break;
                                case 3:
                                    _tax4Val = TaxVal; break;
                                case 4:
                                    _tax5Val = TaxVal; break;
                                case 5:
                                    _tax6Val = TaxVal; break;
                                case 6:
                                    _tax7Val = TaxVal; break;
                                case 7:
                                    _tax8Val = TaxVal; break;
                            }
                        }
                    }
                }
                // Reset before the discount so that switches made for the tax fields do not reach
                // it.
                AmountFormat = TempAmountFormat;
                //subtotal discount..
                //“IsSubtotalDiscountTokenAvailable” is used for checking whether feild type has been defined for SUBTOTAL_DISCOUNT token, If it has been
                //defined then both empty and non-empty values are acceptable. if it hasn't been defined then only non-empty value is acceptable.
                if (objCaptureData.IsSubtotalDiscountTokenAvailable && !string.IsNullOrEmpty(objCaptureData.Discount))
                {
                    if (objCaptureData.Discount.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                    {
                        AmountFormat = (int)Global.AmountFormat.BilalDecoding;
                    }
                    decimal Discount = 0;
                    // A discount that parses becomes _subTotalDiscount, and one that does not
                    // fails with -429.
                    if (!_ParseDecimal(objCaptureData.Discount, AmountFormat, out Discount))
                    {
                        nError = -429;
                        return br;
                    }
                    _subTotalDiscount = Discount;
                }

                //Item grid..
                if (objCaptureData.InvoiceItems != null && objCaptureData.InvoiceItems.Length > 0)
                {
                    // Item amounts must be present (-431) and numeric (-430). Quantities must
                    // parse with digit extraction (-438), and an empty quantity also fails because
                    // the parse helper rejects empty text. The parsed numbers are discarded;
                    // ValidateCapturedData rebuilds the items afterwards.
                    for (int cntr = 0; cntr < objCaptureData.InvoiceItems.Length; cntr++)
                    {
                        decimal ItemAmounts = default(decimal);
                        if (!string.IsNullOrEmpty(objCaptureData.InvoiceItems[cntr].Amount))
                        {
                            AmountFormat = TempAmountFormat;
                            if (objCaptureData.InvoiceItems[cntr].Amount.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length > 1)
                            {
                                AmountFormat = (int)Global.AmountFormat.BilalDecoding;
                            }
                            if (!_ParseDecimal(objCaptureData.InvoiceItems[cntr].Amount, AmountFormat, out ItemAmounts))
                            {
                                AdditionalMessage = "Item Amount : " + objCaptureData.InvoiceItems[cntr].Amount;
                                nError = -430;
                                return br;
                            }
                        }
                        else
                        {
                            nError = -431;
                            return br;
                        }

                        if (!_ParseDecimal(objCaptureData.InvoiceItems[cntr].ItemQuantity, (int)Global.AmountFormat.BilalDecoding, out ItemAmounts))
                        {
                            AdditionalMessage = "Item Quantity : " + objCaptureData.InvoiceItems[cntr].ItemQuantity;
                            nError = -438;
                            return br;
                        }
                    }
                }
                br = true;
            }
            catch (Exception ex)
            {
                // Exceptions here give -435 with the exception text.
                nError = -435;
                AdditionalMessage = "Indicates an Exception while parsing Amounts/Totals: " + ex.Message;
            }
            return br;
        }

        /// <summary>
        /// Parses an amount with the current culture's number rules, after digit extraction when
        /// that format is requested. Null or empty text returns false with Output zero, and so does
        /// text that still fails to parse. Example with digit extraction: '3 pcs' becomes '3' and
        /// parses to 3.
        /// </summary>
        private bool _ParseDecimal(string source, int AmountFormat, out decimal Output)
        {
            bool br = false;
            Output = 0;
            if (!string.IsNullOrEmpty(source))
            {
                if (AmountFormat == (int)Global.AmountFormat.BilalDecoding)
                {
                    source = _getDigitsFromDecimal(source);
                }
                if (decimal.TryParse(source, out Output))
                {
                    br = true;
                }
            }
            return br;
        }

        /// <summary>
        /// A public name for the currency-returning parse.
        /// </summary>
        public bool _ParseDecimal(string Input, int AmountFormat, out decimal Output, out string PotentialCurrency)
        {
            return _ParseDecimalWithCurrency(Input, AmountFormat, out Output, out PotentialCurrency);
        }
        /// <summary>
        /// Works like _ParseDecimal, but also returns the characters removed by digit extraction as
        /// potential currency text. With any other format that text stays empty.
        /// </summary>
        private bool _ParseDecimalWithCurrency(string source, int AmountFormat, out decimal Output, out string PotentialCurrency)
        {
            bool br = false;
            PotentialCurrency = string.Empty;
            Output = 0;
            if (!string.IsNullOrEmpty(source))
            {
                if (AmountFormat == (int)Global.AmountFormat.BilalDecoding)
                {
                    source = _getDigitsFromDecimal(source, out PotentialCurrency);
                }
                if (decimal.TryParse(source, out Output))
                {
                    br = true;
                }
            }
            return br;
        }

        /// <summary>
        /// Removes spaces, then keeps digits, commas, dots and signs in their order, sending every
        /// other character to PotentialCurrency. Example: 'USD 25.00' gives '25.00' and 'USD'.
        /// </summary>
        private string _getDigitsFromDecimal(string DecicmalStr, out string PotentialCurrency)
        {
            string br = string.Empty;
            PotentialCurrency = string.Empty;
            if (!string.IsNullOrEmpty(DecicmalStr))
            {
                string TrimmedStr = DecicmalStr.Replace(" ", string.Empty);

                for (int cntr = 0; cntr < TrimmedStr.Length; cntr++)
                {
                    char cc = TrimmedStr[cntr];
                    if (char.IsDigit(cc) || cc == ',' || cc == '.' || cc == '-' || cc == '+')
                        br = br + cc.ToString();
                    else
                        PotentialCurrency = PotentialCurrency + cc.ToString();

                }
            }
            return br;
        }

        /// <summary>
        /// The same filtering, without collecting the removed characters.
        /// </summary>
        private string _getDigitsFromDecimal(string DecicmalStr)
        {
            string br = string.Empty;
            if (!string.IsNullOrEmpty(DecicmalStr))
            {
                string TrimmedStr = DecicmalStr.Replace(" ", string.Empty);

                for (int cntr = 0; cntr < TrimmedStr.Length; cntr++)
                {
                    char cc = TrimmedStr[cntr];
                    if (char.IsDigit(cc) || cc == ',' || cc == '.' || cc == '-' || cc == '+')
                        br = br + cc.ToString();
                }
            }
            return br;
        }

        /// <summary>
        /// Compares a stored record of the unqualified CapturedData type with the one built from a
        /// reprint, returning false with the code of the first difference. The codes are: full date
        /// and time 30100, subtotal 30101, total 30102, currency 30103, item count 30104, any of
        /// the eight tax values 30119, any of the eight nets 30140, sale type 30146 and credit
        /// reference 30705. Both records must carry eight tax entries.
        /// </summary>
        public bool ValidateDuplicateInvoice(CapturedData Savedobj, CapturedData capturedobject, out long nError)
        {
            bool status = true;
            nError = 0;
            try
            {
                // Dates are compared with their time parts, so a reprint whose built time differs
                // fails here.
                if (Savedobj.InvoiceDate != capturedobject.InvoiceDate)
                {
                    nError = 30100;
                    return false;
                }
                else if (Savedobj.SubTotal != capturedobject.SubTotal)
                {
                    nError = 30101;
                    return false;
                }
                else if (Savedobj.Total != capturedobject.Total)
                {
                    nError = 30102;
                    return false;
                }
                else if (Savedobj.Currency != capturedobject.Currency)
                {
                    nError = 30103;
                    return false;
                }
                else if (Savedobj.InvoiceItems != null)
                {
                    // Items are compared by count only: both absent, or both present with equal
                    // length.
                    if (capturedobject.InvoiceItems == null)
                    {
                        nError = 30104;
                        return false;
                    }
                    else if (Savedobj.InvoiceItems.Length != capturedobject.InvoiceItems.Length)
                    {
                        nError = 30104;
                        return false;
                    }
                }
                else if (capturedobject.InvoiceItems != null)
                {
                    nError = 30104;
                    return false;
                }

                // Tax values are checked slot by slot before any net, so a record differing in
                // both reports 30119.
                if (Savedobj.Taxes[0].TaxValue != capturedobject.Taxes[0].TaxValue)
                {
                    nError = 30119;
                    return false;
                }
                else if (Savedobj.Taxes[1].TaxValue != capturedobject.Taxes[1].TaxValue)
                {
                    nError = 30119;
                    return false;
                }
                else if (Savedobj.Taxes[2].TaxValue != capturedobject.Taxes[2].TaxValue)
                {
                    nError = 30119;
                    return false;
                }
                else if (Savedobj.Taxes[3].TaxValue != capturedobject.Taxes[3].TaxValue)
                {
                    nError = 30119;
                    return false;
                }
                else if (Savedobj.Taxes[4].TaxValue != capturedobject.Taxes[4].TaxValue)
                {
                    nError = 30119;
                    return false;
                }
                else if (Savedobj.Taxes[5].TaxValue != capturedobject.Taxes[5].TaxValue)
                {
                    nError = 30119;
                    return false;
                }
                else if (Savedobj.Taxes[6].TaxValue != capturedobject.Taxes[6].TaxValue)
                {
                    nError = 30119;
                    return false;
                }
                else if (Savedobj.Taxes[7].TaxValue != capturedobject.Taxes[7].TaxValue)
                {
                    nError = 30119;
                    return false;
                }
                else if (Savedobj.Taxes[0].TaxNet != capturedobject.Taxes[0].TaxNet)
                {
                    nError = 30140;
                    return false;
                }
                else if (Savedobj.Taxes[1].TaxNet != capturedobject.Taxes[1].TaxNet)
                {
                    nError = 30140;
                    return false;
                }
                else if (Savedobj.Taxes[2].TaxNet != capturedobject.Taxes[2].TaxNet)
                {
                    nError = 30140;
                    return false;
                }
                else if (Savedobj.Taxes[3].TaxNet != capturedobject.Taxes[3].TaxNet)
                {
                    nError = 30140;
                    return false;
                }
                else if (Savedobj.Taxes[4].TaxNet != capturedobject.Taxes[4].TaxNet)
                {
                    nError = 30140;
                    return false;
                }
                else if (Savedobj.Taxes[5].TaxNet != capturedobject.Taxes[5].TaxNet)
                {
                    nError = 30140;
                    return false;
                }
                else if (Savedobj.Taxes[6].TaxNet != capturedobject.Taxes[6].TaxNet)
                {
                    nError = 30140;
                    return false;
                }
                else if (Savedobj.Taxes[7].TaxNet != capturedobject.Taxes[7].TaxNet)
                {
                    nError = 30140;
                    return false;
                }
                else if (Savedobj.SaleType != capturedobject.SaleType)
                {
                    nError = 30146;
                    return false;
                }
                else if (Savedobj.ReceiptType == Torvemex.SignProcess.Core.ReceiptIdentifier.Credit)
                {
                    // For credit receipts the reference invoice must match: either both are empty,
                    // or both are present and equal. One empty side fails.
                    if (!string.IsNullOrEmpty(Savedobj.ReferenceInvoiceNumber))
                    {
                        if (!string.IsNullOrEmpty(capturedobject.ReferenceInvoiceNumber))
                        {
                            if (Savedobj.ReferenceInvoiceNumber != capturedobject.ReferenceInvoiceNumber)
                            {
                                nError = 30705;
                                return false;
                            }
                        }
                        else
                        {
                            nError = 30705;
                            return false;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(capturedobject.ReferenceInvoiceNumber))
                        {
                            nError = 30705;
                            return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return status;
        }

        /// <summary>
        /// A variant for the fully qualified record type. Only the calendar date is compared.
        /// Total, currency and item count are always compared, while subtotal, tax values and nets,
        /// sale type and credit reference are compared only when validations are required.
        /// </summary>
        public bool ValidateDuplicateInvoice(Torvemex.SignProcess.Core.CapturedData Savedobj, Torvemex.SignProcess.Core.CapturedData capturedobject, out long nError)
        {
            bool status = true;
            nError = 0;
            try
            {
                // Comparing .Date ignores the time, which the builders may fill from the current
                // clock.
                if (Savedobj.InvoiceDate.Date != capturedobject.InvoiceDate.Date)
                {
                    nError = 30100;
                    return false;
                }
                else if (Savedobj.Total != capturedobject.Total)
                {
                    nError = 30102;
                    return false;
                }
                else if (Savedobj.Currency != capturedobject.Currency)
                {
                    nError = 30103;
                    return false;
                }
                else if (Savedobj.InvoiceItems != null)
                {
                    if (capturedobject.InvoiceItems == null)
                    {
                        nError = 30104;
                        return false;
                    }
                    else if (Savedobj.InvoiceItems.Length != capturedobject.InvoiceItems.Length)
                    {
                        nError = 30104;
                        return false;
                    }
                }
                else if (capturedobject.InvoiceItems != null)
                {
                    nError = 30104;
                    return false;
                }


                if (_areValidationsRequired)
                {
                    if (Savedobj.SubTotal != capturedobject.SubTotal)
                    {
                        nError = 30101;
                        return false;
                    }
                    else if (Savedobj.Taxes[0].TaxValue != capturedobject.Taxes[0].TaxValue)
                    {
                        nError = 30119;
                        return false;
                    }
                    else if (Savedobj.Taxes[1].TaxValue != capturedobject.Taxes[1].TaxValue)
                    {
                        nError = 30119;
                        return false;
                    }
                    else if (Savedobj.Taxes[2].TaxValue != capturedobject.Taxes[2].TaxValue)
                    {
                        nError = 30119;
                        return false;
                    }
                    else if (Savedobj.Taxes[3].TaxValue != capturedobject.Taxes[3].TaxValue)
                    {
                        nError = 30119;
                        return false;
                    }
                    else if (Savedobj.Taxes[4].TaxValue != capturedobject.Taxes[4].TaxValue)
                    {
                        nError = 30119;
                        return false;
                    }
                    else if (Savedobj.Taxes[5].TaxValue != capturedobject.Taxes[5].TaxValue)
                    {
                        nError = 30119;
                        return false;
                    }
                    else if (Savedobj.Taxes[6].TaxValue != capturedobject.Taxes[6].TaxValue)
                    {
                        nError = 30119;
                        return false;
                    }
                    else if (Savedobj.Taxes[7].TaxValue != capturedobject.Taxes[7].TaxValue)
                    {
                        nError = 30119;
                        return false;
                    }
                    else if (Savedobj.Taxes[0].TaxNet != capturedobject.Taxes[0].TaxNet)
                    {
                        nError = 30140;
                        return false;
                    }
                    else if (Savedobj.Taxes[1].TaxNet != capturedobject.Taxes[1].TaxNet)
                    {
                        nError = 30140;
                        return false;
                    }
                    else if (Savedobj.Taxes[2].TaxNet != capturedobject.Taxes[2].TaxNet)
                    {
                        nError = 30140;
                        return false;
                    }
                    else if (Savedobj.Taxes[3].TaxNet != capturedobject.Taxes[3].TaxNet)
                    {
                        nError = 30140;
                        return false;
                    }
                    else if (Savedobj.Taxes[4].TaxNet != capturedobject.Taxes[4].TaxNet)
                    {
                        nError = 30140;
                        return false;
                    }
                    else if (Savedobj.Taxes[5].TaxNet != capturedobject.Taxes[5].TaxNet)
                    {
                        nError = 30140;
                        return false;
                    }
                    else if (Savedobj.Taxes[6].TaxNet != capturedobject.Taxes[6].TaxNet)
                    {
                        nError = 30140;
                        return false;
                    }
                    else if (Savedobj.Taxes[7].TaxNet != capturedobject.Taxes[7].TaxNet)
                    {
                        nError = 30140;
                        return false;
                    }
                    else if (Savedobj.SaleType != capturedobject.SaleType)
                    {
                        nError = 30146;
                        return false;
                    }
                    else if (Savedobj.ReceiptType == Torvemex.SignProcess.Core.ReceiptIdentifier.Credit)
                    {
                        if (!string.IsNullOrEmpty(Savedobj.ReferenceInvoiceNumber))
                        {
                            if (!string.IsNullOrEmpty(capturedobject.ReferenceInvoiceNumber))
                            {
                                if (Savedobj.ReferenceInvoiceNumber != capturedobject.ReferenceInvoiceNumber)
                                {
                                    nError = 30705;
                                    return false;
                                }
                            }
                            else
                            {
                                nError = 30705;
                                return false;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(capturedobject.ReferenceInvoiceNumber))
                            {
                                nError = 30705;
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                status = false;
            }

            return status;
        }

        /// <summary>
        /// This wil verify the duplicate calculated taxes.
        /// </summary>
        /// <returns></returns>
        public bool ProcessItemsForDuplicateReceipts(Torvemex.SignProcess.Core.CapturedData SavedReceipt, int AmountFormat, ref CapturedDataTags objCaptureData, out long nError, out string AdditionalMessage)
        {
            // Prepares a reprinted receipt's items by copying HSN, HSN ID, tax rate and tax type
            // from the matching saved items into objCaptureData, so the later parse and tax steps
            // classify them as the original was. Saved items with nothing captured fail with -605,
            // and captured items with nothing saved fail with -606.
            bool br = false;
            AdditionalMessage = string.Empty;
            nError = 0;
            try
            {
                bool ItrfoundItems = false;
                if (SavedReceipt.InvoiceItems != null && SavedReceipt.InvoiceItems.Length > 0)
                {
                    if (objCaptureData.InvoiceItems != null && objCaptureData.InvoiceItems.Length > 0)
                    {
                        if (SavedReceipt.InvoiceItems.Length == objCaptureData.InvoiceItems.Length)
                        {
                            ItrfoundItems = true;
                        }
                        else
                        {
                            nError = 30104;
                            return false;
                        }
                    }
                    else
                    {
                        nError = -605;
                        return false;
                    }
                }
                else
                {
                    if (objCaptureData.InvoiceItems != null && objCaptureData.InvoiceItems.Length > 0)
                    {
                        nError = -606;
                        return false;
                    }
                    else
                    {
                        ItrfoundItems = false;
                    }
                }

                if (ItrfoundItems)
                {
                    // foundIndexes records the captured items already claimed, so two identical
                    // saved lines take two different captured lines. Example: saved A 10 and A 10
                    // against captured A 10 and A 10 pair with index 0 and then index 1.
                    List<int> foundIndexes = new List<int>();
                    //Perform comparison of each items one by one..
                    for (int saveindex = 0; saveindex < SavedReceipt.InvoiceItems.Length; saveindex++)
                    {
                        bool FoundParticular = false;
                        bool compare = false;
                        for (int itemindex = 0; itemindex < objCaptureData.InvoiceItems.Length; itemindex++)
                        {
                            compare = false;
                            if (!foundIndexes.Contains(itemindex))
                            {
                                //Compare items..
                                if (!string.IsNullOrEmpty(SavedReceipt.InvoiceItems[saveindex].ItemCode))
                                {
                                    // Items are matched by code when the saved item has one, and
                                    // otherwise by description.
                                    if (SavedReceipt.InvoiceItems[saveindex].ItemCode == objCaptureData.InvoiceItems[itemindex].ItemCode)
                                        compare = true;
                                }
                                else if (SavedReceipt.InvoiceItems[saveindex].ItemDesc == objCaptureData.InvoiceItems[itemindex].ItemDesc)
                                    compare = true;

                                if (compare)
                                {
                                    decimal amount = default(decimal);
                                    // The captured amount is parsed with the caller's format and
                                    // must equal the saved amount exactly. A parse failure returns
                                    // -430.
                                    if (!_ParseDecimal(objCaptureData.InvoiceItems[itemindex].Amount, AmountFormat, out amount))
                                    {
                                        nError = -430;
                                        return br;
                                    }

                                    if (SavedReceipt.InvoiceItems[saveindex].Amount == amount)
                                    {
                                        objCaptureData.InvoiceItems[itemindex].HSN = SavedReceipt.InvoiceItems[saveindex].HSN;
                                        objCaptureData.InvoiceItems[itemindex].HSNId = SavedReceipt.InvoiceItems[saveindex].HSNId;
                                        // The rate is written back as text in the current
                                        // culture's format, which the later parse reads with the
                                        // same culture.
                                        objCaptureData.InvoiceItems[itemindex].ItemTaxRate = SavedReceipt.InvoiceItems[saveindex].ItemTaxRate.ToString();
                                        objCaptureData.InvoiceItems[itemindex].ItemTaxType = SavedReceipt.InvoiceItems[saveindex].ItemTaxType;
                                        foundIndexes.Add(itemindex);
                                        FoundParticular = true;
                                    }
                                }
                            }
                            if (FoundParticular)
                                break;

                        }

                        // A saved item with no unclaimed captured item of equal amount fails the
                        // whole receipt with -607.
                        if (!FoundParticular)
                        {
                            nError = -607;
                            return br;
                        }
                    }
                }

                br = true;
            }
            catch (Exception ex)
            {
                // Exceptions end with -608 and their text.
                nError = -608;
                AdditionalMessage = ex.Message;
                br = false;
            }
            return br;
        }

        /// <summary>
        /// The final cross-check of the list after _validateTaxNWTaxVal. The captured nets must add
        /// up to the subtotal, and nets plus values less the discount must match the grand total,
        /// within ValidateTotalAndCaptured's tolerance. A subtotal of zero or less fails at once
        /// with -454.
        /// </summary>
        private bool _verifyToalAndNetIncludeTax(List<InvoiceTaxDetails> TaxDetails, List<TokenMapping> TokenList, bool Discount_On_Grand, int DiscType, out long nError, out string AdditionalMessage)
        {
            bool status = true;

            nError = 0;

            AdditionalMessage = string.Empty;

            if (_subTotal <= decimal.Zero)
            {
                nError = -454;
                return false;
            }
            decimal TotalNetFromItems = 0.00M;
            decimal TotalOriginalFromItems = 0.00M;

            // Captured figures are summed, falling back to the calculated ones where none were
            // stored, as the builder does. With token mappings, _validateTaxNWTaxVal has filled
            // them from the receipt or from the calculated values.
            foreach (var item in TaxDetails)
            {
                decimal net = item.TaxNetCaptured > decimal.Zero ? item.TaxNetCaptured : item.TaxNetCalculated;
                decimal val = item.TaxValueCaptured > decimal.Zero ? item.TaxValueCaptured : item.TaxValueCalculated;
                TotalNetFromItems = TotalNetFromItems + net;
                TotalOriginalFromItems = TotalOriginalFromItems + net + val;
            }
            // With the discount on the grand total, the nets are compared with the subtotal
            // itself; otherwise they are compared with subtotal minus discount. Example: nets 100
            // and 50 against a subtotal of 160 with a discount of 10 not on the grand total
            // compare 150 with 150.
            if (Discount_On_Grand)
            {
                if (!ValidateTotalAndCaptured(TotalNetFromItems, _subTotal, out AdditionalMessage))
                {
                    nError = 30128;
                    return false;
                }
            }
            else
            {
                if (!ValidateTotalAndCaptured(TotalNetFromItems, (_subTotal - _subTotalDiscount), out AdditionalMessage))
                {
                    nError = 30128;
                    return false;
                }
            }
            //Seems we need to consider disc before checking with total..
            if (DiscType == 1)
            {
                //Include Subtotal Discount here..
                if (!Discount_On_Grand)
                    TotalOriginalFromItems -= _subTotalDiscount;
            }
            else if (DiscType == 2)
            {
                // Type 2 treats the discount as a percentage of the subtotal, so a subtotal of 200
                // with a discount of 5 takes 10 off the expected total.
                decimal DiscValue = CalculateDiscountValueFromTotal(_subTotal, _subTotalDiscount, objIsDiscountPercent: false);
                TotalOriginalFromItems -= DiscValue;
            }

            // A mismatch with the grand total fails with 30129; a nets mismatch above fails with
            // 30128.
            if (!ValidateTotalAndCaptured(TotalOriginalFromItems, _grandTotal, out AdditionalMessage))
            {
                nError = 30129;
                return false;
            }
            return status;
        }

        /// <summary>
        /// This method will verify the item wise taxes against the captured tax values and totals.
        /// </summary>
        /// <param name="objCaptureData"></param>
        /// <param name="nError"></param>
        /// <returns></returns>
        private bool _VerifyItemTaxes(CapturedDataTags objCaptureData, InvoiceItemData[] Items, bool IspricesTaxIncluded, bool IsVatEnabled, out long nError, out string AdditionalMessage)
        {
            // Recomputes per-type tax values from the items, spreading the subtotal discount over
            // them with _applyDiscount. It then checks those values and the summed item amounts
            // against the captured values, subtotal and grand total. Items with zero or negative
            // amounts are skipped. The first mismatch returns its code, and an exception is logged
            // to Logs and returns -453.
            bool IsTaxableSale = true;
            if (objCaptureData.SaleType != (int)Global.SaleType.i_Taxable)
            {
                IsTaxableSale = false;
            }
            AdditionalMessage = string.Empty;
            nError = 0;
            bool status = true;
            decimal Tax1Value = default(decimal);
            decimal Tax2Value = default(decimal);
            decimal Tax3Value = default(decimal);
            decimal Tax4Value = default(decimal);
            decimal Tax5Value = default(decimal);
            decimal Tax6Value = default(decimal);
            decimal Tax7Value = default(decimal);
            decimal Tax8Value = default(decimal);
            decimal TotalItemAmount = default(decimal);
            decimal TotalAmount = default(decimal);
            bool IsDiscountOnGrand = objCaptureData.IsDiscountOnGrandtotal;
            try
            {
                // A subtotal of zero or less gives -454, because the discount share divides by it.
                if (_subTotal <= decimal.Zero)
                {
                    nError = -454;
                    status = false;
                }
                else
                {
                    foreach (var item in Items)
                    {
                        if (item.Amount > decimal.Zero)
                        {
                            bool IsItemsCalculated = false;
                            decimal ItemAmount = default(decimal);
                            // The lower-cased item type is matched against the VFDEssentials type
                            // constants. Types that match none go to the first-letter test below.
                            switch (item.ItemTaxType.ToLower())
                            {
                                case VFDEssentials.TAX_TYPE_DIRECT:
                                    {
                                        ItemAmount = _applyDiscount(IspricesTaxIncluded, _subTotal, _grandTotal, _subTotalDiscount, item.Amount, item.ItemTaxRate, IsDiscountOnGrand);
                                        // Direct tax is summed only when the global rule requires
                                        // it for this sale type and VAT is enabled. Era tax below
                                        // is summed only when the global rule requires it.
                                        if (Global.DoesTaxCalculationRequired(Torvemex.VFDBox.Common.TaxType.Direct, objCaptureData.SaleType))
                                        {
                                            if (IsVatEnabled)
                                            {
                                                if (IspricesTaxIncluded)
                                                    Tax1Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, false);
                                                else
                                                    Tax1Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, IspricesTaxIncluded);
                                            }
                                        }
                                        IsItemsCalculated = true;
                                        break;
                                    }
                                case VFDEssentials.TAX_TYPE_INDIRECT:
                                    {
                                        ItemAmount = _applyDiscount(IspricesTaxIncluded, _subTotal, _grandTotal, _subTotalDiscount, item.Amount, item.ItemTaxRate, IsDiscountOnGrand);
                                        if (IspricesTaxIncluded)
                                            Tax2Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, false);
                                        else
                                            Tax2Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, IspricesTaxIncluded);
                                        IsItemsCalculated = true;
                                        break;
                                    }
                                case VFDEssentials.TAX_TYPE_EXEMPT:
                                    {
                                        ItemAmount = _applyDiscount(IspricesTaxIncluded, _subTotal, _grandTotal, _subTotalDiscount, item.Amount, item.ItemTaxRate, IsDiscountOnGrand);
                                        if (IspricesTaxIncluded)
                                            Tax3Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, false);
                                        else
                                            Tax3Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, IspricesTaxIncluded);
                                        IsItemsCalculated = true;
                                        break;
                                    }
                                case VFDEssentials.TAX_TYPE_ERA:
                                    {
                                        ItemAmount = _applyDiscount(IspricesTaxIncluded, _subTotal, _grandTotal, _subTotalDiscount, item.Amount, item.ItemTaxRate, IsDiscountOnGrand);
                                        if (Global.DoesTaxCalculationRequired(Torvemex.VFDBox.Common.TaxType.Era, objCaptureData.SaleType))
                                        {
                                            if (IspricesTaxIncluded)
                                                Tax4Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, false);
                                            else
                                                Tax4Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, IspricesTaxIncluded);
                                        }
                                        IsItemsCalculated = true;
                                        break;
                                    }
                                case VFDEssentials.TAX_TYPE_STAX:
                                    {
                                        ItemAmount = _applyDiscount(IspricesTaxIncluded, _subTotal, _grandTotal, _subTotalDiscount, item.Amount, item.ItemTaxRate, IsDiscountOnGrand);
                                        if (IspricesTaxIncluded)
                                            Tax5Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, false);
                                        else
                                            Tax5Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, IspricesTaxIncluded);
                                        IsItemsCalculated = true;
                                        break;
                                    }
                            }
                            if (!IsItemsCalculated)
                            {
                                // Unmatched types starting with f, g or h, in any case, feed slots
                                // 6, 7 and 8. Other unmatched types add no tax.
                                var f = item.ItemTaxType.ToLower().IndexOf('f');
                                var g = item.ItemTaxType.ToLower().IndexOf('g');
                                var h = item.ItemTaxType.ToLower().IndexOf('h');
                                if (f == 0)
                                {
                                    ItemAmount = _applyDiscount(IspricesTaxIncluded, _subTotal, _grandTotal, _subTotalDiscount, item.Amount, item.ItemTaxRate, IsDiscountOnGrand);
                                    if (IspricesTaxIncluded)
                                        Tax6Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, false);
                                    else
                                        Tax6Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, IspricesTaxIncluded);
                                }
                                if (g == 0)
                                {
                                    ItemAmount = _applyDiscount(IspricesTaxIncluded, _subTotal, _grandTotal, _subTotalDiscount, item.Amount, item.ItemTaxRate, IsDiscountOnGrand);
                                    if (IspricesTaxIncluded)
                                        Tax7Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, false);
                                    else
                                        Tax7Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, IspricesTaxIncluded);
                                }
                                if (h == 0)
                                {
                                    ItemAmount = _applyDiscount(IspricesTaxIncluded, _subTotal, _grandTotal, _subTotalDiscount, item.Amount, item.ItemTaxRate, IsDiscountOnGrand);
                                    if (IspricesTaxIncluded)
                                        Tax8Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, false);
                                    else
                                        Tax8Value += CalculateDiscountValueFromTotal(ItemAmount, item.ItemTaxRate, IspricesTaxIncluded);
                                }
                            }

                            // Builds the item total for the subtotal check. For a non-taxable sale
                            // where the global rule applies, only tax-inclusive amounts are added,
                            // reduced to their net part; where it does not, amounts are added in
                            // full. For a taxable sale, inclusive prices add their net part and
                            // exclusive prices count in full.
                            if (!IsTaxableSale)
                            {
                                if (Global.DoesSubtotalNeedsToBeCalculatedFromItemAmountOnly(objCaptureData.SaleType))
                                {
                                    if (IspricesTaxIncluded)
                                    {
                                        if (IsDiscountOnGrand)
                                        {
                                            TotalItemAmount += ItemAmount;
                                        }
                                        else
                                        {
                                            // The other-tax percentage is added to the item rate,
                                            // so 118 at 16 percent with 2 percent other tax
                                            // reduces to 100.
                                            decimal oTaxRate = item.ItemTaxRate + TaxPercenatge;
                                            TotalItemAmount += (item.Amount * 100) / (oTaxRate + 100);
                                        }
                                    }
                                }
                                else
                                {
                                    TotalItemAmount += item.Amount;
                                }
                            }
                            else if (IspricesTaxIncluded)
                            {
                                // Example: an inclusive amount of 118 at 18 percent with no other
                                // tax and no grand-total discount adds 100.
                                decimal oTaxRate = item.ItemTaxRate + TaxPercenatge;
                                if (IsDiscountOnGrand)
                                {
                                    TotalItemAmount += ItemAmount;
                                }
                                else
                                {
                                    TotalItemAmount += (item.Amount * 100) / (oTaxRate + 100);
                                }
                            }
                            else
                            {
                                TotalItemAmount += item.Amount;
                            }
                        }
                    }

                    // Only slots 1 to 4 are compared with the captured values (30119). The summed
                    // item amounts must then match the subtotal (30128).
                    if (!ValidateTotalAndCaptured(Tax1Value, _tax1Val, out AdditionalMessage))
                    {
                        nError = 30119;
                        return false;
                    }
                    if (!ValidateTotalAndCaptured(Tax2Value, _tax2Val, out AdditionalMessage))
                    {
                        nError = 30119;
                        return false;
                    }
                    if (!ValidateTotalAndCaptured(Tax3Value, _tax3Val, out AdditionalMessage))
                    {
                        nError = 30119;
                        return false;
                    }
                    if (!ValidateTotalAndCaptured(Tax4Value, _tax4Val, out AdditionalMessage))
                    {
                        nError = 30119;
                        return false;
                    }
                    if (!ValidateTotalAndCaptured(TotalItemAmount, _subTotal, out AdditionalMessage))
                    {
                        nError = 30128;
                        return false;
                    }


                    // The expected grand total is the subtotal plus all eight captured tax values,
                    // plus the other-tax share for a taxable sale, less the discount. Example:
                    // subtotal 100, values 18, 2 percent other tax and an amount discount of 5 not
                    // on the grand total give 100 + 18 + 2 - 5 = 115.
                    TotalAmount = _subTotal + _tax1Val + _tax2Val + _tax3Val + _tax4Val + _tax5Val + _tax6Val + _tax7Val + _tax8Val;

                    if (objCaptureData.SaleType == (int)Global.SaleType.i_Taxable && TaxPercenatge > 0.00M)
                    {
                        TotalAmount += _subTotal * (TaxPercenatge / 100);
                    }

                    if (objCaptureData.DiscountType == 1)
                    {
                        if (!IsDiscountOnGrand)
                            TotalAmount -= _subTotalDiscount;
                    }
                    else if (objCaptureData.DiscountType == 2)
                    {
                        decimal DiscValue = CalculateDiscountValueFromTotal(_subTotal, _subTotalDiscount, objIsDiscountPercent: false);
                        TotalAmount -= DiscValue;
                    }
                    if (!ValidateTotalAndCaptured(TotalAmount, _grandTotal, out AdditionalMessage))
                    {
                        nError = 30129;
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text goes to Logs, which EmptyInit clears for the next receipt.
                Logs.Add("Method: _VerifyItemTaxes. Message:" + ex.Message);
                nError = -453;
                return false;
            }
            return status;
        }

        /// <summary>
        /// For a new receipt with validations on, walks the device's token mappings. For each
        /// mapped tax slot 1 to 8 it finds the list entry whose lower-cased TaxType equals that
        /// slot's type constant. If the receipt printed nets, the calculated net must agree with
        /// the captured slot (30140) and the captured figure is stored; otherwise the calculated
        /// one is copied. Values follow the same rule with 30119.
        /// </summary>
        private bool _validateTaxNWTaxVal(bool objCaptureData_IsAnyTaxNetCaptured, bool objCaptureData_IsAnyTaxValCaptured, ref List<InvoiceTaxDetails> TaxDetails, List<TokenMapping> TokenList, bool IsDuplicate, out long nError, out string AdditionalMessage)
        {
            nError = 0;
            bool status = true;
            AdditionalMessage = string.Empty;
            List<int> pendingTaxes = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8 };
            //is applicable only for new receipts...
            if (!IsDuplicate && _areValidationsRequired)
            {
                for (int cntr = 0; cntr < TokenList.Count; cntr++)
                {
                    pendingTaxes.Remove(TokenList[cntr].TaxToken);
                    // FindIndex returns the first matching entry, so only the first entry of a
                    // repeated type is used. Token numbers outside 1 to 8 match nothing and are
                    // skipped.
                    int indx = TaxDetails.FindIndex(x =>
                    {
                        var taxType = string.IsNullOrEmpty(x.TaxType) ? string.Empty : x.TaxType.ToLower();
                        switch (TokenList[cntr].TaxToken)
                        {
                            case 1: return taxType == VFDEssentials.TAX_TYPE_DIRECT;
                            case 2: return taxType == VFDEssentials.TAX_TYPE_INDIRECT;
                            case 3: return taxType == VFDEssentials.TAX_TYPE_EXEMPT;
                            case 4: return taxType == VFDEssentials.TAX_TYPE_ERA;
                            case 5: return taxType == VFDEssentials.TAX_TYPE_STAX;
                            case 6: return taxType == VFDEssentials.TAX_TYPE_TAX6;
                            case 7: return taxType == VFDEssentials.TAX_TYPE_TAX7;
                            case 8: return taxType == VFDEssentials.TAX_TYPE_TAX8;
                            default: return false;
                        }
                    });
                    if (indx >= 0)
                    {
                        switch (TokenList[cntr].TaxToken)
                        {
                            case 1:
                                {
                                    if (objCaptureData_IsAnyTaxNetCaptured)
                                    {
                                        // Example: a calculated net of 100.40 and a captured net
                                        // of 100 pass under the integer tolerance, while 100.40
                                        // against 98 fails.
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxNetCalculated, _tax1Net, out AdditionalMessage))
                                        { nError = 30140; return false; }
                                        TaxDetails[indx].TaxNetCaptured = _tax1Net;
                                    }
                                    else
                                    {
                                        // Without printed nets, the calculated figure is copied,
                                        // so the builder and the total check still find a value in
                                        // TaxNetCaptured.
                                        TaxDetails[indx].TaxNetCaptured = TaxDetails[indx].TaxNetCalculated;
                                    }
                                    if (objCaptureData_IsAnyTaxValCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxValueCalculated, _tax1Val, out AdditionalMessage))
                                        { nError = 30119; return false; }
                                        TaxDetails[indx].TaxValueCaptured = _tax1Val;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxValueCaptured = TaxDetails[indx].TaxValueCalculated;
                                    }
                                    break;
                                }
                            case 2:
                                {
                                    if (objCaptureData_IsAnyTaxNetCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxNetCalculated, _tax2Net, out AdditionalMessage))
                                        { nError = 30140; return false; }
                                        TaxDetails[indx].TaxNetCaptured = _tax2Net;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxNetCaptured = TaxDetails[indx].TaxNetCalculated;
                                    }
                                    if (objCaptureData_IsAnyTaxValCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxValueCalculated, _tax2Val, out AdditionalMessage))
                                        { nError = 30119; return false; }
                                        TaxDetails[indx].TaxValueCaptured = _tax2Val;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxValueCaptured = TaxDetails[indx].TaxValueCalculated;
                                    }
                                    break;
                                }
                            case 3:
                                {
                                    if (objCaptureData_IsAnyTaxNetCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxNetCalculated, _tax3Net, out AdditionalMessage))
                                        { nError = 30140; return false; }
                                        TaxDetails[indx].TaxNetCaptured = _tax3Net;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxNetCaptured = TaxDetails[indx].TaxNetCalculated;
                                    }
                                    if (objCaptureData_IsAnyTaxValCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxValueCalculated, _tax3Val, out AdditionalMessage))
                                        { nError = 30119; return false; }
                                        TaxDetails[indx].TaxValueCaptured = _tax3Val;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxValueCaptured = TaxDetails[indx].TaxValueCalculated;
                                    }
                                    break;
                                }
                            case 4:
                                {
                                    if (objCaptureData_IsAnyTaxNetCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxNetCalculated, _tax4Net, out AdditionalMessage))
                                        { nError = 30140; return false; }
                                        TaxDetails[indx].TaxNetCaptured = _tax4Net;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxNetCaptured = TaxDetails[indx].TaxNetCalculated;
                                    }
                                    if (objCaptureData_IsAnyTaxValCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxValueCalculated, _tax4Val, out AdditionalMessage))
                                        { nError = 30119; return false; }
                                        TaxDetails[indx].TaxValueCaptured = _tax4Val;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxValueCaptured = TaxDetails[indx].TaxValueCalculated;
                                    }
                                    break;
                                }
                            case 5:
                                {
                                    if (objCaptureData_IsAnyTaxNetCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxNetCalculated, _tax5Net, out AdditionalMessage))
                                        { nError = 30140; return false; }
                                        TaxDetails[indx].TaxNetCaptured = _tax5Net;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxNetCaptured = TaxDetails[indx].TaxNetCalculated;
                                    }
                                    if (objCaptureData_IsAnyTaxValCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxValueCalculated, _tax5Val, out AdditionalMessage))
                                        { nError = 30119; return false; }
                                        TaxDetails[indx].TaxValueCaptured = _tax5Val;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxValueCaptured = TaxDetails[indx].TaxValueCalculated;
                                    }
                                    break;
                                }
                            case 6:
                                {
                                    if (objCaptureData_IsAnyTaxNetCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxNetCalculated, _tax6Net, out AdditionalMessage))
                                        { nError = 30140; return false; }
                                        TaxDetails[indx].TaxNetCaptured = _tax6Net;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxNetCaptured = TaxDetails[indx].TaxNetCalculated;
                                    }
                                    if (objCaptureData_IsAnyTaxValCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxValueCalculated, _tax6Val, out AdditionalMessage))
                                        { nError = 30119; return false; }
                                        TaxDetails[indx].TaxValueCaptured = _tax6Val;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxValueCaptured = TaxDetails[indx].TaxValueCalculated;
                                    }
                                    break;
                                }
                            case 7:
                                {
                                    if (objCaptureData_IsAnyTaxNetCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxNetCalculated, _tax7Net, out AdditionalMessage))
                                        { nError = 30140; return false; }
                                        TaxDetails[indx].TaxNetCaptured = _tax7Net;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxNetCaptured = TaxDetails[indx].TaxNetCalculated;
                                    }
                                    if (objCaptureData_IsAnyTaxValCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxValueCalculated, _tax7Val, out AdditionalMessage))
                                        { nError = 30119; return false; }
                                        TaxDetails[indx].TaxValueCaptured = _tax7Val;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxValueCaptured = TaxDetails[indx].TaxValueCalculated;
                                    }
                                    break;
                                }
                            case 8:
                                {
                                    if (objCaptureData_IsAnyTaxNetCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxNetCalculated, _tax8Net, out AdditionalMessage))
                                        { nError = 30140; return false; }
                                        TaxDetails[indx].TaxNetCaptured = _tax8Net;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxNetCaptured = TaxDetails[indx].TaxNetCalculated;
                                    }
                                    if (objCaptureData_IsAnyTaxValCaptured)
                                    {
                                        if (!ValidateTotalAndCaptured(TaxDetails[indx].TaxValueCalculated, _tax8Val, out AdditionalMessage))
                                        { nError = 30119; return false; }
                                        TaxDetails[indx].TaxValueCaptured = _tax8Val;
                                    }
                                    else
                                    {
                                        TaxDetails[indx].TaxValueCaptured = TaxDetails[indx].TaxValueCalculated;
                                    }
                                    break;
                                }
                        }
                    }
                }
            }

            // Duplicates, and runs with validations off, leave the list unchanged, so
            // TaxNetCaptured and TaxValueCaptured stay zero and the builder falls back to the
            // calculated figures.
            return status;
        }

        /// <summary>
        /// With objIsDiscountPercent false it returns SubTotal times Discount over 100. Callers use
        /// this both for percentage discounts and for tax on a net: a net of 100 at rate 18 gives
        /// 18. With true, the other-tax percentage is added to the rate, and the tax included in a
        /// gross amount is extracted: 118 at 18 gives 18.
        /// </summary>
        internal decimal CalculateDiscountValueFromTotal(decimal SubTotal, decimal Discount, bool objIsDiscountPercent)
        {
            decimal br;
            br = default(Decimal);
            //No need to proceed since no discount, return zero..
            if (Discount == decimal.Zero && TaxPercenatge == decimal.Zero)
                return decimal.Zero;

            // A zero rate returns zero on the exclusive path even when other taxes apply; only the
            // inclusive path then produces a value from TaxPercenatge alone.
            if (objIsDiscountPercent)
            {
                Discount = (Discount + TaxPercenatge);
                // Example with 2 percent other tax and rate 16: the rate becomes 18, and 118 gives
                // 118 * 100 / 118 * 18 / 100 = 18.
                br = ((SubTotal * 100) / (100 + (Discount)) * Discount) / 100;
            }
            else
            {
                if (Discount != decimal.Zero)
                {
                    br = (SubTotal * Discount) / 100;
                }
                else
                    br = default(decimal);
            }
            return br;

        }

        /// <summary>
        /// A loose equality for money figures that compares whole units. It passes when the integer
        /// parts are equal, when Captured's integer part is one more than Total's, or when Captured
        /// rounded (banker's rounding) equals Total's integer part. Examples: 117.98 against 118.00
        /// passes by the second rule, and 100.40 against 99.6 by the third. 100.20 against 98.90
        /// fails, and so does 101.00 against 100.20, since the tolerance is one-sided.
        /// </summary>
        internal static bool ValidateTotalAndCaptured(decimal Total, decimal Captured, out string AdditionalMessage)
        {
            if (Decimal.Truncate(Total) != Decimal.Truncate(Captured) && Decimal.Truncate(Total + Decimal.One) != Decimal.Truncate(Captured) && Decimal.Truncate(Total) != Decimal.Round(Captured))
            {
                // The message lists the computed figure, the captured figure and the computed
                // figure plus one, the upper bound of the second rule.
                AdditionalMessage = "Computed Total:" + Total + " Captured Total :" + Captured + " Captured Total +:" + (Total + Decimal.One);
                return false;
            }
            AdditionalMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Spreads a subtotal discount over one item in proportion to its share of the subtotal and
        /// returns the item's discounted amount, net of tax when prices include tax. Inclusive
        /// example: an item of 118 at 18 percent is 100 net; with subtotal 200 and discount 20 its
        /// share is 10, giving 90. Exclusive example: an item of 50 from subtotal 200 with discount
        /// 20 gives 45. A zero subtotal throws DivideByZeroException.
        /// </summary>
        internal static decimal _applyDiscount(bool pricesIncTax, decimal SubTotal, decimal Discount, decimal ItemCost, decimal TotalTaxLine)
        {
            decimal finalCost, proportion, DaAmnt;
            if (pricesIncTax)
            {
                decimal tempCost = (ItemCost * 100) / (TotalTaxLine + 100);
                proportion = tempCost / (SubTotal);
                DaAmnt = Discount * proportion;
                finalCost = tempCost - DaAmnt;
            }
            else
            {
                proportion = ItemCost / (SubTotal);
                DaAmnt = Discount * proportion;
                finalCost = ItemCost - DaAmnt;
            }
            return finalCost;
        }

        /// <summary>
        /// Uses the same spreading, but with inclusive prices the other-tax percentage is added to
        /// the rate, and a discount on the grand total is shared over grand total plus discount
        /// before tax is removed. Example: item 118, grand total 108, discount 10, rate 18: the
        /// share is 118 / 118 = 1, so 10 comes off and 108 * 100 / 118 = 91.525...
        /// </summary>
        private static decimal _applyDiscount(bool pricesIncTax, decimal SubTotal, decimal GrandTotal, decimal Discount, decimal ItemCost, decimal TotalTaxLine, bool IsDiscountOnGrand)
        {
            decimal finalCost, proportion, DaAmnt;
            if (pricesIncTax)
            {
                TotalTaxLine = (TotalTaxLine + TaxPercenatge);
                if (IsDiscountOnGrand)
                {
                    proportion = (ItemCost) / (GrandTotal + Discount);
                    DaAmnt = (Discount * proportion);
                    finalCost = ((ItemCost - DaAmnt) * 100) / ((TotalTaxLine + 100));
                }
                else
                {
                    decimal tempCost = (ItemCost * 100) / (TotalTaxLine + 100);
                    proportion = tempCost / (SubTotal);
                    DaAmnt = Discount * proportion;
                    finalCost = tempCost - DaAmnt;
                }
            }
            else
            {
                proportion = ItemCost / (SubTotal);
                DaAmnt = Discount * proportion;
                finalCost = ItemCost - DaAmnt;
            }
            return finalCost;
        }

        /// <summary>
        /// Checks each configured direct, indirect and exempt tax. With a positive net and rate,
        /// the captured value must equal net times rate over 100 within tolerance. With a zero rate
        /// or a zero net, the value must be zero, and a negative net fails with -413. The three
        /// nets must then add up to the subtotal, and together with all eight values to the grand
        /// total. An empty list fails with -9993, and exceptions are logged and give -453.
        /// </summary>
        private bool _VerifyNets(CapturedDataTags objCaptureData, List<TaxDetails> TaxDetails, bool IsVATCalculationEnabled, out long nError, out string AdditionalMessage)
        {
            bool status = true;
            nError = 0;
            AdditionalMessage = string.Empty;
            try
            {
                if (nError == 0)
                {
                    if (TaxDetails.Count > 0)
                    {
                        foreach (var item in TaxDetails)
                        {
                            switch (item.TaxType.ToLower())
                            {
                                case VFDEssentials.TAX_TYPE_DIRECT:
                                    {
                                        // For direct tax, the rate check applies only with VAT
                                        // calculation enabled and for the i_Taxable or
                                        // v_ExpCustomFromEastAfrica sale types. With VAT disabled,
                                        // a positive value fails with 30124 instead of 30119.
                                        if (_tax1Net > 0)
                                        {
                                            if (IsVATCalculationEnabled)
                                            {
                                                if (objCaptureData.SaleType == (int)Global.SaleType.i_Taxable ||
                                                        objCaptureData.SaleType == (int)Global.SaleType.v_ExpCustomFromEastAfrica)
                                                {
                                                    if (item.TaxRate > 0)
                                                    {
                                                        // Example: a net of 100 at 18 percent expects a
                                                        // captured value whose whole part is 18, or one that
                                                        // passes the other tolerance rules.
                                                        if (ValidateTotalAndCaptured(CalculateDiscountValueFromTotal(_tax1Net, item.TaxRate, false), _tax1Val, out AdditionalMessage))
                                                        {
                                                            // continue moves on to the next tax entry of the
                                                            // foreach. Every branch of these cases ends in
                                                            // continue or return, so no case falls through.
                                                            continue;
                                                        }
                                                        else
                                                        {
                                                            nError = 30119;
                                                            return false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (_tax1Val == decimal.Zero)
                                                        { continue; }
                                                        else
                                                        {
                                                            nError = 30119;
                                                            return false;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (_tax1Val == decimal.Zero)
                                                    { continue; }
                                                    else
                                                    {
                                                        nError = 30119;
                                                        return false;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (_tax1Val == decimal.Zero)
                                                { continue; }
                                                else
                                                {
                                                    nError = 30124;
                                                    return false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (_tax1Net == decimal.Zero)
                                            {
                                                if (_tax1Val == decimal.Zero)
                                                { continue; }
                                                else
                                                {
                                                    nError = 30119;
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                nError = -413;
                                                return false;
                                            }
                                        }

                                    }
                                case VFDEssentials.TAX_TYPE_INDIRECT:
                                    {
                                        if (_tax2Net > 0)
                                        {
                                            if (item.TaxRate > 0)
                                            {
                                                if (ValidateTotalAndCaptured(CalculateDiscountValueFromTotal(_tax2Net, item.TaxRate, false), _tax2Val, out AdditionalMessage))
                                                { continue; }
                                                else
                                                {
                                                    nError = 30119;
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (_tax2Val == decimal.Zero)
                                                { continue; }
                                                else
                                                {
                                                    nError = 30119;
                                                    return false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (_tax2Net == decimal.Zero)
                                            {
                                                if (_tax2Val == decimal.Zero)
                                                { continue; }
                                                else
                                                {
                                                    nError = 30119;
                                                    return false;
                                                }
                                            }
                                            else { nError = -413; return false; }
                                        }
                                    }
                                case VFDEssentials.TAX_TYPE_EXEMPT:
                                    {
                                        if (_tax3Net > 0)
                                        {
                                            if (item.TaxRate > 0)
                                            {
                                                if (ValidateTotalAndCaptured(CalculateDiscountValueFromTotal(_tax3Net, item.TaxRate, false), _tax3Val, out AdditionalMessage))
                                                {
                                                    continue;
                                                }
                                                else
                                                {
                                                    nError = 30119;
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                if (_tax3Val == decimal.Zero)
                                                { continue; }
                                                else
                                                {
                                                    nError = 30119;
                                                    return false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (_tax3Net == decimal.Zero)
                                            {
                                                if (_tax3Val == decimal.Zero)
                                                { continue; }
                                                else
                                                {
                                                    nError = 30119;
                                                    return false;
                                                }
                                            }
                                            else
                                            {
                                                nError = -413;
                                                return false;
                                            }
                                        }

                                    }
                                // Types other than these three are not checked individually.
                                default:
                                    continue;
                            }
                        }
                        // Only nets 1 to 3 form the total compared with the subtotal.
                        decimal TotalNet = _tax1Net + _tax2Net + _tax3Net;

                        // With the discount on the grand total, the nets must match the subtotal
                        // itself; otherwise they must match subtotal minus discount (30128).
                        if (objCaptureData.IsDiscountOnGrandtotal)
                        {
                            if (!ValidateTotalAndCaptured(TotalNet, _subTotal, out AdditionalMessage))
                            {
                                nError = 30128;
                                return false;
                            }
                        }
                        else
                        {
                            if (!ValidateTotalAndCaptured(TotalNet, (_subTotal - _subTotalDiscount), out AdditionalMessage))
                            {
                                nError = 30128;
                                return false;
                            }
                        }

                        // Nets plus all eight values must match the grand total (30129), and no
                        // discount is subtracted at this step.
                        if (!ValidateTotalAndCaptured(TotalNet + _tax1Val + _tax2Val + _tax3Val + _tax4Val + _tax5Val + _tax6Val + _tax7Val + _tax8Val, _grandTotal,
                                out AdditionalMessage))
                        {
                            nError = 30129;
                            return false;
                        }
                    }
                    else
                    {
                        nError = -9993;
                        return false;
                    }
                }
                else
                {
                    nError = 30116;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logs.Add("Method: _VerifyNets. Message:" + ex.Message);
                nError = -453;
                return false;
            }

            return status;
        }

        /// <summary>
        /// Sign checks on the parsed fields, run before the items are rebuilt. A negative grand
        /// total gives -411, a negative subtotal -410, negative first three tax values -413, and
        /// any negative net among the eight gives -414. Zero is allowed everywhere.
        /// </summary>
        private bool _validateCapturedData(CapturedDataTags objCapData, int AmountFormat, out long nError)
        {
            bool br = true;
            nError = 0;
            if (_grandTotal < decimal.Zero)
            {
                nError = -411;
                return false;
            }
            if (_subTotal < decimal.Zero)
            {
                nError = -410;
                return false;
            }
            if (_tax1Val < decimal.Zero || _tax2Val < decimal.Zero || _tax3Val < decimal.Zero)
            {
                nError = -413;
                return false;
            }
            if (_tax1Net < decimal.Zero || _tax2Net < decimal.Zero || _tax3Net < decimal.Zero || _tax4Net < decimal.Zero || _tax5Net < decimal.Zero || _tax6Net < decimal.Zero || _tax7Net < decimal.Zero || _tax8Net < decimal.Zero)
            {
                nError = -414;
                return false;
            }
            return br;
        }

        /// <summary>
        /// To validate the items grid and log those errors..
        /// </summary>
        /// <param name="objReceiptIdentifier"></param>
        /// <param name="objInvoiceItemData"></param>
        /// <param name="nError"></param>
        /// <returns></returns>
        private bool _VerifyItemGrid(Torvemex.SignProcess.Core.ReceiptIdentifier objReceiptIdentifier, InvoiceItemData[] objInvoiceItemData, out long nError, out string AdditionalMessage)
        {
            // Checks item amount signs by receipt type. For tax invoices and cash sales, items are
            // grouped by item code when the first item has one, otherwise by description, and each
            // group's summed amount must not be negative (30144). Example: code A at 50 and A at
            // -50 sum to 0 and pass, while a lone B at -10 fails. For credit receipts, any
            // negative item fails with 30145; other types pass.
            bool status = true;
            nError = 0;
            AdditionalMessage = string.Empty;
            try
            {
                if (objInvoiceItemData == null || objInvoiceItemData.Length == 0)
                {
                    return status;
                }

                if (objReceiptIdentifier == Torvemex.SignProcess.Core.ReceiptIdentifier.TaxInvoice || objReceiptIdentifier == Torvemex.SignProcess.Core.ReceiptIdentifier.CashSales)
                {
                    //Group the items based on the Item code or item description and then compare 
                    var groups = !string.IsNullOrEmpty(objInvoiceItemData[0].ItemCode) ? objInvoiceItemData.GroupBy(x => x.ItemCode).Select(r => new AggregateItem(r.Key, r.Sum(t => t.Amount))) :
                                  objInvoiceItemData.GroupBy(x => x.ItemDesc).Select(r => new AggregateItem(r.Key, r.Sum(t => t.Amount)));

                    foreach (var item in groups)
                    {
                        if (item.ItemDescAmount < decimal.Zero)
                        {
                            nError = 30144;
                            status = false;
                            break;
                        }
                    }
                }
                else if (objReceiptIdentifier == Torvemex.SignProcess.Core.ReceiptIdentifier.Credit)
                {
                    for (int cntr = 0; cntr < objInvoiceItemData.Length; cntr++)
                    {
                        if (objInvoiceItemData[cntr].Amount < 0)
                        {
                            nError = 30145;
                            status = false;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AdditionalMessage = "Issue in Validating Item cost @ VerifyItemGrid" + ex.Message;
            }
            return status;
        }

        /// <summary>
        /// Sale-type checks against the captured tax strings. With the global export check on, a
        /// zero-rated sale may not print a positive first tax value (-470). Otherwise, a
        /// v_ExpCustomFromEastAfrica sale without a customer TIN fails with 3016. Tax-free,
        /// zero-rated and not-subject-to-VAT sales may not print a positive first tax net (30141),
        /// and a taxable sale may not print a positive second tax net when
        /// IsAnySpecificCheckForZeroRatedSale is set (30142).
        /// </summary>
        private bool _validateCapturedData(CapturedDataTags objCapData, int AmountFormat, out long nError, string objCurr, bool IsAnySpecificCheckForZeroRatedSale)
        {
            bool br = true;
            nError = 0;

            //Check whether Exp HSN is found..
            if (Global.DoesExportCheckRequired())
            {
                if (objCapData.SaleType == (int)Global.SaleType.ii_ZeroRated)
                {
                    decimal ExpTaxAmnt;
                    // The strings are parsed again here, and text that does not parse counts as
                    // zero and passes. Taxes must have the indexed entries, or the index throws to
                    // the caller's catch.
                    _ParseDecimal(objCapData.Taxes[0].TaxVal, AmountFormat, out ExpTaxAmnt);
                    if (ExpTaxAmnt > decimal.Zero)
                    {
                        nError = -470;
                        return false;
                    }
                }
            }
            else
            {
                bool ShouldProceed = false;
                //IF YOU GOT A NO CUSTOMER INFO WITH EXPORT SALES THEN THE TOKEN TYPE EXPORT OUGHT TO EXIST...
                if (objCapData.SaleType == (int)Global.SaleType.v_ExpCustomFromEastAfrica && string.IsNullOrEmpty(objCapData.CustTIN))
                {
                    ShouldProceed = true;
                }

                if (!ShouldProceed)
                {
                    //we are depending direct tax because tax1 is always zero..
                    if (objCapData.SaleType == (int)Global.SaleType.iii_TaxFreeSale ||
                                        objCapData.SaleType == (int)Global.SaleType.ii_ZeroRated ||
                                                objCapData.SaleType == (int)Global.SaleType.iv_NotSubjectToVat)
                    {

                        decimal TaxAmnt;
                        _ParseDecimal(objCapData.Taxes[0].TaxNet, AmountFormat, out TaxAmnt);
                        if (TaxAmnt > decimal.Zero)
                        {
                            nError = 30141;
                            br = false;
                        }
                    }
                    else if (objCapData.SaleType == (int)Global.SaleType.i_Taxable)
                    {
                        if (IsAnySpecificCheckForZeroRatedSale)
                        {
                            decimal TaxAmnt;
                            _ParseDecimal(objCapData.Taxes[1].TaxNet, AmountFormat, out TaxAmnt);
                            if (TaxAmnt > decimal.Zero)
                            {
                                nError = 30142;
                                br = false;
                            }
                        }
                    }
                }
                else
                {
                    br = false;
                    nError = 3016;
                }
            }

            return br;
        }

        /// <summary>
        /// This will verify the currency such as whether token preesnt, inlist..
        /// </summary>
        /// <returns></returns>
        private bool ParseCurrencyInfo(CapturedDataTags capturedData, int AmountFormat, bool objIMCEnabled, List<CurrencyDetails> objCurrList, out string AdditionalMessage, out long nError)
        {
            // Finds the receipt's currency in objCurrList and returns its code through the
            // AdditionalMessage out parameter, failing with 5004 when nothing matches. In
            // digit-extraction format, the currency text stripped from the grand total is matched.
            // Without a currency token, the first entry with IBC Yes is taken. With a token, the
            // printed currency is matched by code or identifier, among all entries when IMC is
            // enabled or only among IBC Yes entries when it is not.
            bool br = false;
            AdditionalMessage = string.Empty;
            nError = 0;
            bool IsCurrExists = false;
            foreach (var item in objCurrList)
            {
                // In digit-extraction format, empty currency text fails at once with -434, while
                // examining the first list entry.
                if (AmountFormat == (int)Global.AmountFormat.BilalDecoding)
                {
                    if (!string.IsNullOrEmpty(mixedCurrencyTotals))
                    {
                        // Codes are compared ignoring case; identifiers are searched with the
                        // lower-cased text.
                        if (item.CurrencyCode.ToLower() == mixedCurrencyTotals.ToLower())
                        {
                            AdditionalMessage = item.CurrencyCode;
                            IsCurrExists = true;
                            break;
                        }
                        else
                        {
                            if (item.Identifiers != null && item.Identifiers.Count > 0)
                            {
                                if (item.Identifiers.Contains(mixedCurrencyTotals.ToLower()))
                                {
                                    AdditionalMessage = item.CurrencyCode;
                                    IsCurrExists = true;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        nError = -434;
                        return false;
                    }
                }
                else
                {
                    // The loop stops at the first match, so list order decides between entries
                    // that both fit.
                    if (!capturedData.IsCurrencyTokenAvailable)
                    {
                        if (item.IBC == (int)Global.IBC.Yes)
                        {
                            AdditionalMessage = item.CurrencyCode;
                            IsCurrExists = true;
                            break;
                        }
                    }
                    else
                    {
                        if (objIMCEnabled)
                        {
                            if (item.CurrencyCode.ToLower() == capturedData.Currency.ToLower())
                            {
                                AdditionalMessage = item.CurrencyCode;
                                IsCurrExists = true;
                                break;
                            }
                            else
                            {
                                if (item.Identifiers != null && item.Identifiers.Count > 0)
                                {
                                    if (item.Identifiers.Contains(capturedData.Currency.ToLower()))
                                    {
                                        AdditionalMessage = item.CurrencyCode;
                                        IsCurrExists = true;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (item.IBC == (int)Global.IBC.Yes)
                            {
                                if (item.CurrencyCode.ToLower() == capturedData.Currency.ToLower())
                                {
                                    AdditionalMessage = item.CurrencyCode;
                                    IsCurrExists = true;
                                    break;
                                }
                                else
                                {
                                    if (item.Identifiers != null && item.Identifiers.Count > 0)
                                    {
                                        if (item.Identifiers.Contains(capturedData.Currency.ToLower()))
                                        {
                                            AdditionalMessage = item.CurrencyCode;
                                            IsCurrExists = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // An empty list never sets IsCurrExists and also ends in 5004.
            if (!IsCurrExists)
            {
                nError = 5004;
                br = false;
            }
            else
            {
                br = true;
            }
            return br;
        }

        /// <summary>
        /// This method will verify the taxes from the details captured.
        /// </summary>
        /// <param name="Items"></param>
        /// <param name="Taxrates"></param>
        /// <returns></returns>
        private List<InvoiceTaxDetails> _verifyTaxVariables(InvoiceItemData[] Items, List<TaxDetails> Taxrates, bool IsVatDisabled, bool IsPriceTaxIncluded, int SaleType, bool GrandDiscFlag)
        {
            // Builds the per-tax accumulator list from the configured rates. Each item's net and
            // tax go into the entry whose TaxType equals the item's type exactly, case included.
            // NetVal is the net rounded to two places, TaxNet the unrounded net, and the tax value
            // is the rounded net times the item's own rate over 100. Items with an empty or
            // unconfigured type add nothing. A non-taxable sale is passed on as EmpStatus false.
            var EmpStatus = true;
            if (SaleType != (int)Global.SaleType.i_Taxable)
            {
                EmpStatus = false;
            }

            List<InvoiceTaxDetails> CaptureTaxDetails = _getDefaultTaxDetails(Taxrates);
            //First find net taxes total..
            for (int cntr = 0; cntr < Items.Length; cntr++)
            {
                //Cannot calculate taxes of item without TaxType so skip..
                #region Calculation Part

                decimal TaxNet = 0.00M;

                if (!string.IsNullOrEmpty(Items[cntr].ItemTaxType))
                {
                    // Example: a net of 100.00 at rate 18 adds 100.00 to TaxNetCalculated and 18
                    // to TaxValueCalculated.
                    int indx = CaptureTaxDetails.FindIndex(x => x.TaxType == Items[cntr].ItemTaxType);
                    if (indx > -1)
                    {
                        decimal NetVal =
                            _getExclusiveAmount(
                                _subTotal,
                                Items[cntr].Amount,
                                _subTotalDiscount,
                                Items[cntr].ItemTaxRate,
                                IsVatDisabled,
                                IsPriceTaxIncluded,
                                GrandDiscFlag,
                                EmpStatus,
                                out TaxNet);
                        CaptureTaxDetails[indx].TaxNetCalculated = CaptureTaxDetails[indx].TaxNetCalculated + NetVal;
                        CaptureTaxDetails[indx].TaxNetCalculatedWR = CaptureTaxDetails[indx].TaxNetCalculatedWR + TaxNet;
                        CaptureTaxDetails[indx].TaxValueCalculated = CaptureTaxDetails[indx].TaxValueCalculated + CalculateDiscountValueFromTotal(NetVal, Items[cntr].ItemTaxRate, false);
                    }
                }
                #endregion
            }
            return CaptureTaxDetails;
        }

        /// <summary>
        /// Returns an item's taxable amount after its share of the subtotal discount, rounded to
        /// two places, and gives the unrounded figure through TaxNet; negative items return zero
        /// for both. For inclusive prices, the other-tax percentage is added to the rate before tax
        /// is removed. VAT-disabled or non-taxable receipts keep the discounted gross amount, or
        /// without a discount let the global rule decide whether tax is removed.
        /// </summary>
        private decimal _getExclusiveAmount(decimal SubTotal, decimal ItemCost, decimal Discount, decimal TaxRate, bool IsVatDisabled, bool IsPriceTaxIncluded, bool GrandDiscFlag, bool EmpCheckStatus, out decimal TaxNet)
        {
            decimal TaxableValue = default(decimal);
            TaxNet = default(decimal);
            if (ItemCost < decimal.Zero)
                return TaxableValue;

            decimal Proportion, DiscCost;
            DiscCost = default(decimal);
            if (IsPriceTaxIncluded)
            {
                TaxRate = TaxRate + TaxPercenatge;
                if (Discount > decimal.Zero)
                {
                    if (IsVatDisabled || !EmpCheckStatus)
                    {
                        // Example: an item of 118 from subtotal 236 with discount 10 gets a share
                        // of 5 and a taxable value of 113, with no tax removed.
                        Proportion = ItemCost / SubTotal;
                        DiscCost = Discount * Proportion;
                        TaxableValue = ItemCost - DiscCost;
                    }
                    else if (GrandDiscFlag)
                    {
                        //THIS IS THE DISCOUNT SHARE OF THIS PARTICULAR ITEM WHEN THE DISCOUNT IS GIVEN ON GRAND TOTAL..
                        Proportion = ItemCost / (_grandTotal + Discount);
                        // Example: item 118, grand total 108, discount 10, rate 18: the share is
                        // 10, then 108 * 100 / 118 = 91.525...
                        DiscCost = Discount * Proportion;
                        TaxableValue = ((ItemCost - DiscCost) * 100) / (TaxRate + 100);
                    }
                    else
                    {
                        // Example: an item of 118 from subtotal 236 with discount 10 at rate 18:
                        // the share is 5, then 113 * 100 / 118 = 95.7627..., returned as 95.76.
                        Proportion = ItemCost / SubTotal;
                        DiscCost = Discount * Proportion;
                        TaxableValue = ((ItemCost - DiscCost) * 100) / (100 + TaxRate);
                    }
                }
                else if (IsVatDisabled || !EmpCheckStatus)
                {
                    if (Global.DoesTaxValueNeedsBeDeductedFromItemAmount())
                    {
                        TaxableValue = ItemCost * 100 / (100 + TaxRate);
                    }
                    else
                        TaxableValue = ItemCost;
                }
                else
                {
                    // Example: 118 at rate 18 with no discount gives 100.
                    TaxableValue = ItemCost * 100 / (100 + TaxRate);
                }
            }
            else if (Discount > decimal.Zero)
            {
                // Exclusive prices: an item of 50 from subtotal 200 with discount 20 gives 45.
                Proportion = ItemCost / SubTotal;
                DiscCost = Discount * Proportion;
                TaxableValue = ItemCost - DiscCost;
            }
            else
                TaxableValue = ItemCost;

            TaxNet = TaxableValue;
            // decimal.Round uses banker's rounding by default, so 0.125 becomes 0.12.
            return decimal.Round(TaxableValue, 2);
        }

        /// <summary>
        /// This method will get the binded tax nets to be assigned here..
        /// </summary>
        /// <param name="IsVatEnabled"></param>
        /// <param name="nError"></param>
        /// <returns></returns>
        private bool _VerifyTaxRates(bool IsVatEnabled, TaxNet source, bool IsExportOrNoCustIDPresent, out decimal[] NewTaxNets, out long nError, out string AdditionalMessage)
        {
            // With VAT enabled, and unless IsExportOrNoCustIDPresent is set or validations are
            // off, nets 1 to 4 from source must match the captured nets within tolerance (30140);
            // NewTaxNets stays empty. With VAT disabled nothing is compared, and the eight nets of
            // source are returned in NewTaxNets.
            nError = 0;
            bool status = true;
            NewTaxNets = new decimal[0];
            AdditionalMessage = string.Empty;
            if (IsVatEnabled)
            {
                if (!IsExportOrNoCustIDPresent && _areValidationsRequired)
                {
                    if (!ValidateTotalAndCaptured(source.TAX1Net, _tax1Net, out AdditionalMessage))
                    {
                        nError = 30140;
                        return false;
                    }
                    if (!ValidateTotalAndCaptured(source.TAX2Net, _tax2Net, out AdditionalMessage))
                    {
                        nError = 30140;
                        return false;
                    }
                    if (!ValidateTotalAndCaptured(source.TAX3Net, _tax3Net, out AdditionalMessage))
                    {
                        nError = 30140;
                        return false;
                    }
                    if (!ValidateTotalAndCaptured(source.TAX4Net, _tax4Net, out AdditionalMessage))
                    {
                        nError = 30140;
                        return false;
                    }
                }
            }
            else
            {
                NewTaxNets = new decimal[8];
                NewTaxNets[0] = source.TAX1Net;
                NewTaxNets[1] = source.TAX2Net;
                NewTaxNets[2] = source.TAX3Net;
                NewTaxNets[3] = source.TAX4Net;
                NewTaxNets[4] = source.TAX5Net;
                NewTaxNets[5] = source.TAX6Net;
                NewTaxNets[6] = source.TAX7Net;
                NewTaxNets[7] = source.TAX8Net;
            }
            return status;
        }
        #endregion
    }
}
