/*
 * Fixed codes shared by the capture engine: field rule kinds, search directions, alignment, tag
 * and item-token kinds, discount and payment modes, assumption cases and training error codes.
 * Where members carry no explicit number they count up by one from the member before, so adding a
 * name in the middle shifts every later code.
 */
using System;

namespace Torvemex.VFDBox.Kernel
{
    /// <summary>
    /// Every member has an explicit value, so reordering lines keeps the codes stable. The five
    /// empty rules sit below all real rules, from -1 down to -5.
    /// </summary>
    public enum GuiRulesType
    {
        #region RULE TYPE
        #region EMPTY RULES
        RULE_EMPTY4 = -5,
        RULE_EMPTY3 = -4,
        RULE_EMPTY2 = -3,
        RULE_EMPTY1 = -2,
        RULE_EMPTY = -1,
        #endregion

        RULE_INVOICE = 0,
        RULE_TOTAL_GROSS = 1,
        RULE_TAX_1_NET = 2,
        RULE_TAX_1_VALUE = 3,
        RULE_TAX_2_NET = 4,
        RULE_TAX_2_VALUE = 5,
        RULE_TAX_3_NET = 6,
        RULE_TAX_3_VALUE = 7,
        RULE_TAX_4_NET = 8,
        RULE_TAX_4_VALUE = 9,
        RULE_TAX_5_NET = 10,
        RULE_TAX_5_VALUE = 11,
        RULE_TAX_6_NET = 12,
        RULE_TAX_6_VALUE = 13,
        RULE_TAX_7_NET = 14,
        RULE_TAX_7_VALUE = 15,
        RULE_TAX_8_NET = 16,
        RULE_TAX_8_VALUE = 17,
        RULE_TAXFREE_NET = 18,
        RULE_TOTAL_TAX = 19,
        RULE_CUSTOMER_TIN = 20,
        RULE_PAYMENT_MODE = 21,
        RULE_SUBTOTAL_DISCOUNT = 22,
        RULE_NAME_IDENTIFIER_1 = 23,
        RULE_NAME_IDENTIFIER_2 = 24,
        RULE_INVOICE_NO = 25,
        RULE_VENDOR_TIN = 26,
        RULE_INVOICE_SEPARATOR = 27,
        RULE_TAXABLE_VALUE = 28,
        RULE_CD_NOTE_NUMBER = 29,
        RULE_CD_NOTE_DATE = 30,
        RULE_CD_INVOICE_NUMBER = 31,
        RULE_CD_INVOICE_DATE = 32,
        RULE_CD_DIFFERENTIAL_VALUE = 33,
        RULE_PAYEE_NAME = 34,
        RULE_PAYEE_ID = 35,
        RULE_PAYEE_ID_TYPE = 36,
        RULE_CUSTOMER_NAME = 37,
        RULE_CUSTOMER_ID = 38,
        RULE_CUSTOMER_ID_TYPE = 39,
        RULE_ITEM_CODE = 40,
        RULE_ITEM_DESC = 41,
        RULE_ITEM_QTY = 42,
        RULE_ITEM_TAX = 43,
        RULE_ITEM_AMT = 44,
        RULE_SUBTOTAL = 45,
        RULE_CURRENCY = 46,
        RULE_PAYMENT_FIELD = 47,
        RULE_INVOICE_DATE = 48,
        RULE_SERVICE_TYPE = 49,
        RULE_SERVICE_VALID_FROM = 50,
        RULE_SERVICE_VALID_TO = 51,
        RULE_ITEM_UOM = 52,
        RULE_ITEM_DISCOUNT = 53,
        RULE_REFERENCE_INVOICE = 54,
        RULE_EXPORT_IDENTIFIER = 55,
        RULE_WAY_INVOICE_NUM = 56,
        RULE_DIPLOMAT_IDENTIFIER = 57,
        RULE_HUMANITARIAN_PROJECT = 58,
        RULE_MDA_WITH_HELD = 59,
        RULE_REFERENCE_ID = 60,
        RULE_CASHIER = 61,
        RULE_TENDERED_AMOUNT = 62,
        RULE_CHANGE_AMOUNT = 63,
        RULE_ITEM_EAN = 64,
        RULE_ITEM_PRICE = 65,
        RULE_CUSTOMER_COUNTRY = 66,
        RULE_CUSTOMER_REGION = 67,
        RULE_CUSTOMER_CITY = 68,
        RULE_CUSTOMER_ADDRESS = 69,
        RULE_CUSTOMER_TYPE = 70,
        #endregion
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        AmountInclusive,
        CustomerIdentifier,
        CustomerMobile,
        CustomerVrn,
        ExchangeRate,
        Footer,
        GrossAmount,
        Header,
        InvoiceTime,
        ModelIdentifier,
        NetAmount,
        PaymentMethod,
        ReceiptNumber,
        Reference,
        Rounding,
        ServiceCharge,
        TaxAmountA,
        TaxAmountB,
        TaxAmountC,
        TaxExempted,
        TaxRateA,
        TaxRateB,
        TaxRateC,
        TaxRateD,
        TaxRateE,
        Text,
        TotalExclusive,
        TotalInclusive,
        TotalAmount = RULE_TOTAL_GROSS,
        TotalTax = RULE_TOTAL_TAX,
        Discount = RULE_SUBTOTAL_DISCOUNT,
        Quantity = RULE_ITEM_QTY,
        Currency = RULE_CURRENCY,
        InvoiceDate = RULE_INVOICE_DATE,
        CustomerName = RULE_CUSTOMER_NAME,
        CustomerTin = RULE_CUSTOMER_TIN,
        CustomerIdType = RULE_CUSTOMER_ID_TYPE,
        CustomerId = RULE_CUSTOMER_ID,
        InvoiceNumber = RULE_INVOICE_NO,
    }

    /// <summary>
    /// NEXT_ROW_SEARCH is 1, NEXT_COLUMN_SEARCH is 2 and REFERENCE_SEARCH is 3.
    /// </summary>
    public enum SearchType
    {
        NONE = 0,
        NEXT_ROW_SEARCH,
        NEXT_COLUMN_SEARCH,
        REFERENCE_SEARCH,
        // the layout designer's (VFDAdmin MainForm) name: a reference search finds the value in the
        // token's own word, so the designer takes that word as the value too
        OnLeftWithInformattionOnRight = REFERENCE_SEARCH,
    }


    public enum IndexType
    {
        NORMAL = 0,
        REVERSE

    }

    /// <summary>
    /// RIGHT is 0, so an unset TextAlign field reads as RIGHT.
    /// </summary>
    public enum TextAlign
    {
        RIGHT = 0,
        CENTRE,
        LEFT
    }

    /// <summary>
    /// Values start at 100, with WITH_IN_COLUMN at 101 and ACROSS_COLUMNS at 102, so the default 0
    /// of an unset field names no member.
    /// </summary>
    public enum DESCRIPTION_EXTENTION_TYPE
    {
        SINGLE_LINE = 100,
        WITH_IN_COLUMN,
        ACROSS_COLUMNS
    }

    /// <summary>
    /// WITH_CURRENCY is 2, and an unset field's 0 names no format.
    /// </summary>
    public enum AmountFormats
    {
        WITHOUT_CURRENCY = 1,
        WITH_CURRENCY,
       
    }

    /// <summary>
    /// GRAND_TOTAL counts out to 32. Codes differ from GuiRulesType for the same field: ITEM_CODE
    /// is 8 but RULE_ITEM_CODE is 40, so a numeric cast between these enums names a different
    /// field.
    /// </summary>
    public enum TagType
    {
        #region TAG TYPE
        INVOICE_TYPE_NONE = 0,
        VENDOR_TIN,
        INVOICE_NUMBER,
        INVOICE_DATE,
        CUSTOMER_TIN,
        CUSTOMER_NAME,
        CUSTOMER_ID,
        CUSTOMER_ID_TYPE,
        ITEM_CODE,
        ITEM_DESC,
        ITEM_QTY,
        ITEM_UOM,
        ITEM_DISCOUNT,
        ITEM_AMT,
        SUBTOTAL,
        SUBTOTAL_DISCOUNT,
        TAX_1_NET,
        TAX_1_VALUE,
        TAX_2_NET,
        TAX_2_VALUE,
        TAX_3_NET,
        TAX_3_VALUE,
        TAX_4_NET,
        TAX_4_VALUE,
        TAX_5_NET,
        TAX_5_VALUE,
        TAX_6_NET,
        TAX_6_VALUE,
        TAX_7_NET,
        TAX_7_VALUE,
        TAX_8_NET,
        TAX_8_VALUE,
        GRAND_TOTAL,
        CURRENCY,
        REFERENCE_INVOICE,
        REFERENCE_ID,
        ITEM_PRICE,
        CURRENCY_EXCHANGE_RATE,
        ITEM_GRID_END_POINT,
        VIRTUAL_LINE_ITEM1,
        CUSTOMER_ADDRESS,
        CUSTOMER_BUILDING_NUMBER,
        CUSTOMER_CITY,
        CUSTOMER_REGION,
        CUSTOMER_COUNTRY,
        CUSTOMER_POSTAL_ZONE,
        CUSTOMER_PLOT_IDENTIFICATION,
        CREDIT_NOTE_INSTRUCTION_NOTE,
        #endregion
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        CustomerEmail,
        CustomerMobile,
        ItemTaxCode,
        ItemVat,
        PaymentMode,
        ReceiptNumber,
        Remarks,
        Time,
        Tin,
        TotalVat,
        Currency = CURRENCY,
        CustomerIdType = CUSTOMER_ID_TYPE,
        CustomerIdValue = CUSTOMER_ID,
        CustomerName = CUSTOMER_NAME,
        Date = INVOICE_DATE,
        Discount = SUBTOTAL_DISCOUNT,
        ExchangeRate = CURRENCY_EXCHANGE_RATE,
        InvoiceNumber = INVOICE_NUMBER,
        ItemAmount = ITEM_AMT,
        ItemCode = ITEM_CODE,
        ItemDiscount = ITEM_DISCOUNT,
        ItemUnit = ITEM_UOM,
        Name = ITEM_DESC,
        NetAmountA = TAX_1_NET,
        NetAmountB = TAX_2_NET,
        NetAmountC = TAX_3_NET,
        NetAmountD = TAX_4_NET,
        NetAmountE = TAX_5_NET,
        NetAmountF = TAX_6_NET,
        NetAmountG = TAX_7_NET,
        NetAmountH = TAX_8_NET,
        None = INVOICE_TYPE_NONE,
        Quantity = ITEM_QTY,
        ReferenceNumber = REFERENCE_ID,
        TotalAmount = GRAND_TOTAL,
        UnitPrice = ITEM_PRICE,
        VatAmountA = TAX_1_VALUE,
        VatAmountB = TAX_2_VALUE,
        VatAmountC = TAX_3_VALUE,
        VatAmountD = TAX_4_VALUE,
    }

    /// <summary>
    /// ITEM_AMOUNT is 8 and ITEM_TOKEN1 to ITEM_TOKEN5 take 9 to 13.
    /// </summary>
    public enum ItemToken
    {
        ITEM_SERIAL = 0,
        ITEM_CODE,
        ITEM_DESC,
        ITEM_EAN,
        ITEM_QTY,
        ITEM_UOM,
        ITEM_PRICE,
        ITEM_DISCOUNT,
        ITEM_AMOUNT,
        ITEM_TOKEN1,
        ITEM_TOKEN2,
        ITEM_TOKEN3,
        ITEM_TOKEN4,
        ITEM_TOKEN5
    }

    /// <summary>
    /// Same names and values as DiscountType (None 0, Flat 1, Percent 2), so a cast between them
    /// keeps the name.
    /// </summary>
    public enum DIscountCategory
    {
        None,
        Flat,
        Percent
    }

    /// <summary>
    /// After 555000 the codes count up to 555004 for FAILED_TO_GET_ALLOWED_CURRENCY_LIST.
    /// CAPTURED_VALUE_IS_NOT_ALLOWED_CURRENCY is set to 555005, then the count continues at 555006
    /// and ends at 555010 for UNKNOWN_ERROR_WHILE_TRAINING.
    /// </summary>
    public enum TrainingErrors
    {
        TAG_TEXT_NULL_OR_EMPTY = 555000,
        TAG_TEXT_VALUE_NULL_OR_EMPTY,
        DATE_IS_NOT_IN_GIVEN_FORMAT,
        TIN_IS_NOT_IN_ALLOWED_FORMAT,
        FAILED_TO_GET_ALLOWED_CURRENCY_LIST,   
        CAPTURED_VALUE_IS_NOT_ALLOWED_CURRENCY = 555005,
        CAPTURED_DECIMAL_VALUE_CONTAINS_INVALID_FRACTION_VALUE = 555006,
        CAPTURED_VALUE_IS_NOT_VALID_DECIMAL_VALUE,
        CURRENCY_SYMBOL_NOT_FOUND_WITH_GRANDTOTAL_AMOUNT_FORMAT2,
        CAPTURED_VALUE_IS_NOT_CAPTURABLE,
        UNKNOWN_ERROR_WHILE_TRAINING
    }


    /// <summary>
    /// AssumptionOutcome repeats these names with the same values 0 to 4, so a cast keeps the name.
    /// </summary>
    public enum AssumptionBehaviour
    {
        NOT_REQUIRED = 0 ,
        NO_TAX_PAIR_IN_MODEL ,
        ONLY_STANDARD_VAT_VALUE_CAPTURED,
        ONLY_EXEMPTED_TAX_NET_CAPTURED,
        ONLY_STANDARD_VAT_NET_CAPTURED
        
    }

    public enum AssumptionOutcome
    {
        NOT_REQUIRED = 0,
        NO_TAX_PAIR_IN_MODEL,
        ONLY_STANDARD_VAT_VALUE_CAPTURED,
        ONLY_EXEMPTED_TAX_NET_CAPTURED, 
        ONLY_STANDARD_VAT_NET_CAPTURED  
    }

    /// <summary>
    /// CASH to CREDIT_TRANSFER run 0 to 12. OTHERS is fixed at 99, so a mode added after
    /// CREDIT_TRANSFER gets 13.
    /// </summary>
    public enum PayMode
    {
        CASH = 0,
        CREDIT_CARD ,
        CHEQUE,
        MOBILE_MONEY,
        VOUCHERS,
        LOYALTY_POINTS,
        PROMOTIONS,
        EWALLETS,
        DEBIT_CARD,
        CREDIT,
        COUPON,
        BANK_TRANSFER,
        CREDIT_TRANSFER,
        OTHERS =99

    }

    /// <summary>
    /// POSTPAID is 2, and an unset field's 0 names neither type.
    /// </summary>
    public enum ServiceType
    {
        PREPAID = 1 ,
        POSTPAID

    }


    public enum DiscountType
    {
        None,
        Flat,
        Percent
    }

    /// <summary>
    /// The three reason codes follow RA_NAME as 1, 2 and 3.
    /// </summary>
    public enum AddtionalParameters
    {
        RA_NAME = 0 , 
        TAX_ZERO_RATED_REASON_CODE ,
        TAX_EXEMPTED_REASON_CODE ,
        NO_SUBJECT_TO_VAT_REASON_CODE
    }

    /// <summary>
    /// Type of Sale
    /// </summary>
    public enum TypeOfSale
    {
        /// <summary>
        /// Normal Sales
        /// </summary>
        Normal = 0,

        /// <summary>
        /// Export sales
        /// </summary>
        Export = 1,

        /// <summary>
        /// Diplomat Sales
        /// </summary>
        Diplomat = 2,

        /// <summary>
        /// Humanitarian Project Sales
        /// </summary>
        HumanitarionProject = 3,

        /// <summary>
        /// MDA With Withheld Sales
        /// </summary>
        MdaWithheld = 4,

        /// <summary>
        /// B2B Sales
        /// </summary>
        B2b = 5,

        /// <summary>
        /// Others
        /// </summary>
        Other = 99

    }

}
