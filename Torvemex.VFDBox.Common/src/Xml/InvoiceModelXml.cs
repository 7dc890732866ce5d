/*
 * Defines the enums that describe an invoice model: which field a rule or tag stands for, how a
 * value is looked for on the page, how item descriptions and item grids spread over lines and
 * pages, and how text is aligned. GuiRulesType and ModelTagType name largely the same fields but
 * number them differently up to PAYEE_NAME, from where both run 34 to 93 in the same order.
 * Several enums start at 1, so a zero-initialised field of those types holds no named member; the
 * rest default to their first member.
 */
using System.Security.Permissions;

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;




namespace Torvemex.VFDBox.Common.Xml
{
    #region MODEL RECEIPT INVOICE NORMAL INVOICE Enumerations  =================================

    /// <summary>
    /// Numbered NONE 0, TRAINING 1, NORMAL 2, TEST 3, so a field never assigned reads NONE; the
    /// trailing comma after TEST adds no member.
    /// </summary>
    public enum DrvAOperationMode
    {
        NONE,
        TRAINING,
        NORMAL,
        TEST,
        // names the service (VFDService) uses: PRINT trains a layout on demand, BATCH is the test run
        PRINT = TRAINING,
        BATCH = TEST,
        ePortInvoicePrinting,
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        Retail,
        Trident,
        Batch = BATCH,
    }
    #endregion

    /// <summary>
    /// Each member is the previous one plus 1, so inserting or removing a member shifts every later
    /// value; RULE_EMPTY5 to RULE_EMPTY run -6 to -1, which puts RULE_INVOICE at 0 and makes it,
    /// not an empty rule, the value of an unassigned field.
    /// </summary>
    public enum GuiRulesType
    {
        RULE_EMPTY5 = -6,
        RULE_EMPTY4 = -5,
        RULE_EMPTY3 = -4,
        RULE_EMPTY2 = -3,
        RULE_EMPTY1 = -2,
        RULE_EMPTY = -1,
        /// <summary>
        /// RULE_EMPTY + 1 is 0; following the chain, RULE_TOTAL_GROSS is 1, RULE_TAX_1_NET 2, and
        /// each tax slot takes a NET then a VALUE, ending with RULE_TAX_8_VALUE at 17.
        /// </summary>
        RULE_INVOICE = RULE_EMPTY + 1,
        RULE_TOTAL_GROSS = RULE_INVOICE + 1,
        RULE_TAX_1_NET = RULE_TOTAL_GROSS + 1,
        RULE_TAX_1_VALUE = RULE_TAX_1_NET + 1,
        RULE_TAX_2_NET = RULE_TAX_1_VALUE + 1,
        RULE_TAX_2_VALUE = RULE_TAX_2_NET + 1,
        RULE_TAX_3_NET = RULE_TAX_2_VALUE + 1,
        RULE_TAX_3_VALUE = RULE_TAX_3_NET + 1,
        RULE_TAX_4_NET = RULE_TAX_3_VALUE + 1,
        RULE_TAX_4_VALUE = RULE_TAX_4_NET + 1,
        RULE_TAX_5_NET = RULE_TAX_4_VALUE + 1,
        RULE_TAX_5_VALUE = RULE_TAX_5_NET + 1,
        RULE_TAX_6_NET = RULE_TAX_5_VALUE + 1,
        RULE_TAX_6_VALUE = RULE_TAX_6_NET + 1,
        RULE_TAX_7_NET = RULE_TAX_6_VALUE + 1,
        RULE_TAX_7_VALUE = RULE_TAX_7_NET + 1,
        RULE_TAX_8_NET = RULE_TAX_7_VALUE + 1,
        RULE_TAX_8_VALUE = RULE_TAX_8_NET + 1,
        RULE_TAXFREE_NET = RULE_TAX_8_VALUE + 1,
        RULE_TOTAL_TAX = RULE_TAXFREE_NET + 1,
        /// <summary>
        /// RULE_CUSTOMER_TIN works out to 20 while ModelTagType.INVOICE_CUSTOMER_TIN is 6; below 34
        /// the two enums share neither numbers nor always names.
        /// </summary>
        RULE_CUSTOMER_TIN = RULE_TOTAL_TAX + 1,
        RULE_PAYMENT_MODE = RULE_CUSTOMER_TIN + 1,
        RULE_SUBTOTAL_DISCOUNT = RULE_PAYMENT_MODE + 1,
        RULE_NAME_IDENTIFIER_1 = RULE_SUBTOTAL_DISCOUNT + 1,
        RULE_NAME_IDENTIFIER_2 = RULE_NAME_IDENTIFIER_1 + 1,
        RULE_INVOICE_NO = RULE_NAME_IDENTIFIER_2 + 1,
        RULE_VENDOR_TIN = RULE_INVOICE_NO + 1,
        RULE_INVOICE_SEPARATOR = RULE_VENDOR_TIN + 1,
        RULE_TAXABLE_VALUE = RULE_INVOICE_SEPARATOR + 1,
        RULE_CD_NOTE_NUMBER = RULE_TAXABLE_VALUE + 1,
        RULE_CD_NOTE_DATE = RULE_CD_NOTE_NUMBER + 1,
        RULE_CD_INVOICE_NUMBER = RULE_CD_NOTE_DATE + 1,
        RULE_CD_INVOICE_DATE = RULE_CD_INVOICE_NUMBER + 1,
        RULE_CD_DIFFERENTIAL_VALUE = RULE_CD_INVOICE_DATE + 1,
        /// <summary>
        /// RULE_PAYEE_NAME works out to 34, RULE_INVOICE plus 34 steps, the same number
        /// ModelTagType.PAYEE_NAME is given explicitly.
        /// </summary>
        RULE_PAYEE_NAME = RULE_CD_DIFFERENTIAL_VALUE + 1,
        RULE_PAYEE_ID = RULE_PAYEE_NAME + 1,
        RULE_PAYEE_ID_TYPE = RULE_PAYEE_ID + 1,
        RULE_CUSTOMER_NAME = RULE_PAYEE_ID_TYPE + 1,
        RULE_CUSTOMER_ID = RULE_CUSTOMER_NAME + 1,
        RULE_CUSTOMER_ID_TYPE = RULE_CUSTOMER_ID + 1,
        RULE_ITEM_CODE = RULE_CUSTOMER_ID_TYPE + 1,
        RULE_ITEM_DESC = RULE_ITEM_CODE + 1,
        RULE_ITEM_QTY = RULE_ITEM_DESC + 1,
        RULE_ITEM_TAX = RULE_ITEM_QTY + 1,
        RULE_ITEM_AMT = RULE_ITEM_TAX + 1,
        RULE_SUBTOTAL = RULE_ITEM_AMT + 1,
        RULE_CURRENCY = RULE_SUBTOTAL + 1,
        RULE_PAYMENT_FIELD = RULE_CURRENCY + 1,
        RULE_INVOICE_DATE = RULE_PAYMENT_FIELD + 1,
        RULE_SERVICE_TYPE = RULE_INVOICE_DATE + 1,
        RULE_SERVICE_VALID_FROM = RULE_SERVICE_TYPE + 1,
        RULE_SERVICE_VALID_TO = RULE_SERVICE_VALID_FROM + 1,
        RULE_ITEM_UOM = RULE_SERVICE_VALID_TO + 1,
        RULE_ITEM_DISCOUNT = RULE_ITEM_UOM + 1,
        RULE_REFERENCE_INVOICE = RULE_ITEM_DISCOUNT + 1,
        RULE_EXPORT_IDENTIFIER = RULE_REFERENCE_INVOICE + 1,
        RULE_WAY_INVOICE_NUM = RULE_EXPORT_IDENTIFIER + 1,
        RULE_DIPLOMAT_IDENTIFIER = RULE_WAY_INVOICE_NUM + 1,
        RULE_HUMANITARIAN_PROJECT = RULE_DIPLOMAT_IDENTIFIER + 1,
        RULE_MDA_WITH_HELD = RULE_HUMANITARIAN_PROJECT + 1,
        RULE_REFERENCE_ID = RULE_MDA_WITH_HELD + 1,
        RULE_CASHIER = RULE_REFERENCE_ID + 1,
        RULE_TENDERED_AMOUNT = RULE_CASHIER + 1,
        RULE_CHANGE_AMOUNT = RULE_TENDERED_AMOUNT + 1,
        RULE_ITEM_EAN = RULE_CHANGE_AMOUNT + 1,
        RULE_ITEM_PRICE = RULE_ITEM_EAN + 1,
        RULE_CUSTOMER_COUNTRY = RULE_ITEM_PRICE + 1,
        RULE_CUSTOMER_REGION = RULE_CUSTOMER_COUNTRY + 1,
        RULE_CUSTOMER_CITY = RULE_CUSTOMER_REGION + 1,
        RULE_CUSTOMER_ADDRESS = RULE_CUSTOMER_CITY + 1,
        RULE_CUSTOMER_TYPE = RULE_CUSTOMER_ADDRESS + 1,
        RULE_ITEM_GRID_END_POINT = RULE_CUSTOMER_TYPE + 1,
        RULE_CURRENCY_EXCHANGE_RATE = RULE_ITEM_GRID_END_POINT + 1,
        RULE_VIRTUAL_LINE_ITEM1 = RULE_CURRENCY_EXCHANGE_RATE + 1,
        RULE_CUSTOMER_BUILDING_NUMBER = RULE_VIRTUAL_LINE_ITEM1 + 1,
        RULE_CUSTOMER_POSTAL_ZONE = RULE_CUSTOMER_BUILDING_NUMBER + 1,
        RULE_TAX_FREE_REASON_CODE = RULE_CUSTOMER_POSTAL_ZONE + 1,
        RULE_ZERO_RATED_REASON_CODE = RULE_TAX_FREE_REASON_CODE + 1,
        /// <summary>
        /// Spelled IDENITIFICATION, while ModelTagType has CUSTOMER_PLOT_IDENTIFICATION; both are
        /// 78, so they agree by number but not by name once the RULE_ prefix is dropped.
        /// </summary>
        RULE_CUSTOMER_PLOT_IDENITIFICATION = RULE_ZERO_RATED_REASON_CODE + 1,
        RULE_NO_SUBJECT_TO_VAT_REASON_CODE = RULE_CUSTOMER_PLOT_IDENITIFICATION + 1,
        RULE_CREDIT_NOTE_INSTRUCTION_NOTE = RULE_NO_SUBJECT_TO_VAT_REASON_CODE + 1,
        RULE_SUMMARY_ITEM = RULE_CREDIT_NOTE_INSTRUCTION_NOTE + 1,
        RULE_INVOICE_TIME = RULE_SUMMARY_ITEM + 1,
        RULE_CUSTOMER_VAT_NUMBER = RULE_INVOICE_TIME + 1,
        RULE_CUSTOMER_EMAIL = RULE_CUSTOMER_VAT_NUMBER + 1,
        RULE_CUSTOMER_BUSINESS_DESC = RULE_CUSTOMER_EMAIL + 1,
        RULE_CUSTOMER_TELEPHONE = RULE_CUSTOMER_BUSINESS_DESC + 1,
        RULE_TRANSACTION_TYPE = RULE_CUSTOMER_TELEPHONE + 1,
        RULE_ITEM_FEE = RULE_TRANSACTION_TYPE + 1,
        RULE_ITEM_FEE_PERCENT = RULE_ITEM_FEE + 1,
        RULE_ITEM_DISCOUNT_PERCENT = RULE_ITEM_FEE_PERCENT + 1,
        RULE_SUBTOTAL_FEE = RULE_ITEM_DISCOUNT_PERCENT + 1,
        RULE_CUSTOMER_STATE = RULE_SUBTOTAL_FEE + 1,
        RULE_CUSTOMER_GOVT_CODE = RULE_CUSTOMER_STATE + 1,
        RULE_TAXFREE_REASON_CODE = RULE_TAX_FREE_REASON_CODE,
        RULE_ZERORATED_REASON_CODE = RULE_ZERO_RATED_REASON_CODE,
        RULE_NOSUBJECTTOVAT_REASON_CODE = RULE_NO_SUBJECT_TO_VAT_REASON_CODE,
        RULE_CUSTOMER_PLOT_IDETIFICATION = RULE_CUSTOMER_PLOT_IDENITIFICATION,
        RULE_CUSTOMER_TEL = RULE_CUSTOMER_TELEPHONE,
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        Add = RULE_CUSTOMER_GOVT_CODE + 1,
        AdditionalDataHSN,
        AdditionalTaxTax,
        Addresse,
        Amount,
        AmountInclusive,
        BARCODE,
        BARCODECOLUMN,
        BillAmt,
        BimappedLoginID,
        BlockCodeFound,
        BlockCodeLocate,
        BlockCodeSame,
        Branch,
        BuyerName,
        BuyerTin,
        BuyerTinIdentifier,
        CATTOTALTITLE,
        CUSTOMER_TIN,
        ConditionalHSNCode,
        ConditionalHSNHeadings,
        ConditionalHSNTaxRate,
        ConditionalHSNTaxSummaries,
        ConditionalHSNTaxratesInHeadings,
        ControlNumber,
        ControlNumberFound,
        CurrentStatus,
        CustomerData,
        CustomerIdentifier,
        CustomerMobile,
        CustomerVrn,
        DESCRIPTION,
        DESCRIPTIONCOLUMN,
        Date,
        DoNotSave,
        Exempt,
        ExemptAmount,
        ExemptTaxItem,
        ExtendedLine,
        Footer,
        GrossAmount,
        HSNCode,
        HSNName,
        HSNTaxRate,
        HSNTaxRatesInHeadings,
        HSNTaxSummaries,
        Header,
        ITEMQUANTITY,
        ITEMQUANTITYCOLUMN,
        InvoiceHSN,
        InvoiceType,
        ModelIdentifier,
        MsgToCustmr,
        Name,
        NetAmount,
        Notes,
        Office,
        OrderNumber,
        PAYMENTAMOUNT,
        PAYMENTAMOUNTTOTAL,
        PaidTillAmount,
        PanTag,
        PaymentMethod,
        PaymentTypes,
        RO_DATE,
        RO_NO,
        RO_TIN,
        RateAmount,
        RateCode,
        RatePercent,
        ReceiptNumber,
        ReceiverId,
        Reference,
        RefundExchange,
        Rounding,
        Route,
        SERVICE_CHARGES_SC_ON_VAT,
        SERVICE_CHARGES_SC_ON_VAT_BASED_ON_DECIMAL,
        SUMMARYAMOUNTDUE,
        SUMMARYEDITABLE,
        SUMMARYITEMS,
        SUMMARYTENDER,
        SellerTinIdentificaion,
        SerialNumber,
        ServiceCharge,
        SplitPrice,
        SubTotalExcludingTax,
        SupplierAddressTag,
        SupplierDate,
        TAX_IDENTIFICATION_NO,
        TIN,
        TOTALPRICE,
        TOTALPRICECOLUMN,
        TOTALTITLE,
        TOTAL_AMT_SALES,
        TOTAL_AMT_SALES_SERVICE_CHARGE,
        TOTAL_AMT_SALES_VAT,
        TOTAL_AMT_SALES_VAT_SERVICE_CHARGE,
        TOTAL_AMT_SERVICE_CHARGE_VAT_SALES,
        TOTAL_AMT_TAX_SALES,
        TOTAL_AMT_TAX_SERVICE_CHARGE_SALES,
        TOTAL_AMT_TOTAL_TAX_SALES,
        Tax,
        TaxAmount,
        TaxAmountA,
        TaxAmountB,
        TaxAmountC,
        TaxAmountUnit,
        TaxCalcResult,
        TaxExempted,
        TaxNonTaxAmount,
        TaxRateA,
        TaxRateAmount,
        TaxRateB,
        TaxRateC,
        TaxRateD,
        TaxRateE,
        TaxableAmount,
        TaxableAmountUnit,
        TaxableNonTaxAmount,
        TaxableTaxAmount,
        TaxableTaxAmountUnit,
        TaxableTaxNonTaxAmount,
        Terminal,
        Text,
        Time,
        TimeStamp,
        Tin,
        Total,
        TotalEx,
        TotalExclusive,
        TotalInapplicableforDummy,
        TotalInclusive,
        TotalTaxAmount,
        TotalTaxableAmount,
        TotalVat,
        VAT_CORPORATE,
        VAT_CORPORATE_BASED_ON_DECIMAL,
        VAT_ON_SC,
        VAT_ON_SC_BASED_ON_DECIMAL,
        VAT_ON_VAT_AMT,
        VAT_ON_VAT_AMT_BASED_ON_DECIMAL,
        VatNumber,
        VfdData,
        VfdRtd,
        Void,
        ZNumber,
        CustomerPhone,
        CashierName = RULE_CASHIER,
        CreditNoteDate = RULE_CD_NOTE_DATE,
        CreditNoteNumber = RULE_CD_NOTE_NUMBER,
        Currency = RULE_CURRENCY,
        CustomerAddress = RULE_CUSTOMER_ADDRESS,
        CustomerId = RULE_CUSTOMER_ID,
        CustomerIdType = RULE_CUSTOMER_ID_TYPE,
        CustomerName = RULE_CUSTOMER_NAME,
        CustomerTin = RULE_CUSTOMER_TIN,
        Discount = RULE_SUBTOTAL_DISCOUNT,
        ExchangeRate = RULE_CURRENCY_EXCHANGE_RATE,
        InvoiceDate = RULE_INVOICE_DATE,
        InvoiceNumber = RULE_INVOICE_NO,
        InvoiceTime = RULE_INVOICE_TIME,
        ItemAmount = RULE_ITEM_AMT,
        ItemVat = RULE_ITEM_TAX,
        NetAmountA = RULE_TAX_1_NET,
        None = RULE_EMPTY,
        PaymentMode = RULE_PAYMENT_MODE,
        Quantity = RULE_ITEM_QTY,
        TotalAmount = RULE_TOTAL_GROSS,
        TotalTax = RULE_TOTAL_TAX,
        UnitPrice = RULE_ITEM_PRICE,
        VatAmountA = RULE_TAX_1_VALUE,
        VatAmountC = RULE_TAX_3_VALUE,
        CstmName = RULE_CUSTOMER_NAME,
    }
#if DUPLICATE_OF_TEXTPOSITION // the TextPosition.cs copy is the one built
    /// <summary>
    /// NONE is 0 and so the default, then LEFT 1, CENTER 2, RIGHT 3; ValueTextAlign orders its
    /// members differently, so casting LEFT (1) across by number gives CENTRE.
    /// </summary>
    public enum HorizontalAlignementType
    {
        NONE,
        LEFT,
        CENTER,
        RIGHT
    }
#endif

    /// <summary>
    /// Runs from 1 to 4, so 0, the value of an unassigned field, names no member.
    /// </summary>
    public enum ItemDescriptionExpansionType
    {
        NORMAL = 1,
        DESCRIPTION_EXPANDS_WITHIN_COLUMN_AND_ITEM_ON_FIRST_LINE,
        DESCRIPTION_EXPANDS_ACROSS_COULMNS_AND_OTHER_CONTENT_ON_NEXT_LINE,
        DESCRIPTION_EXPANDS_WITHIN_COULMN_AND_ITEM_ON_LAST_LINE
    } ;

    /// <summary>
    /// This enum defines the handling of Item Grid tokens which span multiple pages
    /// </summary>
    public enum ItemGridMultipageType
    {
        /// <summary>
        /// Value 1; ITEM_GRID_TOKENS_PRESENT_ONLY_ON_FIRST_PAGE follows as 2, and 0 names no
        /// member.
        /// </summary>
        ITEM_GRID_TOKEN_PRESENT_ON_EACH_PAGE = 1, // present on each page (tagging committed to the last row of both the pages)
        ITEM_GRID_TOKENS_PRESENT_ONLY_ON_FIRST_PAGE // ( tagging done only on the first page)
    }

    /// <summary>
    /// Members take implicit values from SEARCH_NONE at 0 to FIXED_LOCATION at 18, so a numeric
    /// value kept elsewhere changes if a member is inserted before it; each row or column kind
    /// except the two PREVIOUS ones has a numeric twin placed right after it.
    /// </summary>
    public enum ModelSearchType
    {
        /// <summary>
        /// No search in digitized copy
        /// </summary>
        SEARCH_NONE,

        /// <summary>
        /// string is exact in the page
        /// </summary>
        SEARCH_TEXT,

        /// <summary>
        /// The cells absolute to the start-co-ordinates of the box
        /// </summary>
        SEARCH_COORDINATE,

        /// <summary>
        /// The text immediately preceeding the tag
        /// </summary>
        SEARCH_LAST_TEXT,

        /// <summary>
        /// The cells contains the string identifier in it 
        /// </summary>
        SEARCH_IDENTIFIER_TEXT,

        /// <summary>
        /// The cell is in nth row
        /// </summary>
        N_ROW,

        /// <summary>
        /// The cell is in nth Numeric row
        /// </summary>
        N_NUMERIC_ROW,

        /// <summary>
        /// The cell is in next column
        /// </summary>
        NEXT_COLUMN,

        /// <summary>
        /// The cell is in next Numeric column
        /// </summary>
        NEXT_NUMERIC_COLUMN,

        /// <summary>
        /// The cell is in last column
        /// </summary>
        LAST_COLUMN,

        /// <summary>
        /// The cell is in last Numeric column
        /// </summary>
        LAST_NUMERIC_COLUMN,

        /// <summary>
        /// The cell is in nth column
        /// </summary>
        N_COLUMN,

        /// <summary>
        /// The cell is in nth Numeric column
        /// </summary>
        N_NUMERIC_COLUMN,

        /// <summary>
        /// The cell is in nth row (multiple values)- this is used for line item purposes
        /// where the description is likely to span multiple rows
        /// </summary>
        N_ROW_MULTIPLE,

        /// <summary>
        /// The cell is in nth Numeric row (multiple values)- this is used for line item purposes
        /// where the description is likely to span multiple rows
        /// </summary>
        N_NUMERIC_ROW_MULTIPLE,
        /// <summary>
        /// PREVIOUS_ROW is 15 and REFERENCE_SEARCH 16, the only members with no doc comment;
        /// PREVIOUS_COLUMN comes next at 17, away from NEXT_COLUMN at 7.
        /// </summary>
        PREVIOUS_ROW,
        REFERENCE_SEARCH,

        /// <summary>
        /// The cell is in previous column
        /// </summary>
        PREVIOUS_COLUMN,


        /// <summary>
        /// fixed location relative to either the boundary or the header/footer or any other defined keyword (ie extent of the invoice)
        /// </summary>
        FIXED_LOCATION,
        // names the kernel (Torvemex.VFDBox.Kernel) uses
        Pattern_Match,
        Pattern_Match_Invert,
        Pattern_Match_Date,
        Pattern_Match_Date_Invert,
        Pattern_Match_TIN,
        Pattern_Match_TIN_Invert,
        Pattern_Match_Multi_Line,
        Static,
        GUI,
        ItemGrid,
        Invoice,
        AMOUNT,
        RelativeSearchFromDisconnectedText,
        TEXT = SEARCH_TEXT,
        // names the service (VFDService) uses
        None = SEARCH_NONE,
        Text = SEARCH_TEXT,
        Rect = SEARCH_COORDINATE,
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        ModelSearchTypeQrCode = RelativeSearchFromDisconnectedText + 1,
    };

    /// <summary>
    /// Values are implicit except PAYEE_NAME = 34: INVOICE_TYPE_NONE to CD_DIFFERENTIAL_VALUE fill
    /// 0 to 19, 20 to 33 stay unnamed, and counting resumes at 34.
    /// </summary>
    public enum ModelTagType
    {
        INVOICE_TYPE_NONE,
        INVOICE_TGROSS,
        INVOICE_TAX_VALUE,
        INVOICE_TAX_NET,
        INVOICE_TAX_GROSS,
        INVOICE_TAX_FREE,
        INVOICE_CUSTOMER_TIN,
        INVOICE_PAYMENT_MODE,
        INVOICE_SUBTOTAL_DISCOUNT,
        INVOICE_NAME_IDENTIFIER_1,
        INVOICE_NAME_IDENTIFIER_2,
        INVOICE_NO,
        VENDOR_TIN,
        INVOICE_SEPARATOR,
        TAXABLE_VALUE,
        CD_NOTE_NUMBER,
        CD_NOTE_DATE,
        CD_INVOICE_NUMBER,
        CD_INVOICE_DATE,
        CD_DIFFERENTIAL_VALUE,
        /// <summary>
        /// The explicit 34 lines this member and every later one up with the GuiRulesType member
        /// for the same field, ending at CUSTOMER_GOVT_CODE as 93 in both; changing it or the order
        /// after it breaks that match.
        /// </summary>
        PAYEE_NAME = 34,
        PAYEE_ID,
        PAYEE_ID_TYPE,
        CUSTOMER_NAME,
        CUSTOMER_ID,
        CUSTOMER_ID_TYPE,
        ITEM_CODE,
        ITEM_DESC,
        ITEM_QTY,
        ITEM_TAX,
        ITEM_AMT,
        SUBTOTAL,
        CURRENCY,
        PAYMENT_FIELD,
        INVOICE_DATE,
        SERVICE_TYPE,
        SERVICE_VALID_FROM,
        SERVICE_VALID_TO,
        ITEM_UOM,
        ITEM_DISCOUNT,
        REFERENCE_INVOICE,
        EXPORT_IDENTIFIER,
        WAY_INVOICE_NUM,
        DIPLOMAT_IDENTIFIER,
        HUMANITARIAN_PROJECT,
        MDA_WITH_HELD,
        REFERENCE_ID,
        CASHIER,
        TENDERED_AMOUNT,
        CHANGE_AMOUNT,
        ITEM_EAN,
        ITEM_PRICE,
        CUSTOMER_COUNTRY,
        CUSTOMER_REGION,
        CUSTOMER_CITY,
        CUSTOMER_ADDRESS,
        CUSTOMER_TYPE,
        ITEM_GRID_END_POINT,
        /// <summary>
        /// Unlike its neighbours it keeps the RULE_ prefix, so its name matches the GuiRulesType
        /// member in full; value 72 in both.
        /// </summary>
        RULE_CURRENCY_EXCHANGE_RATE,
        VIRTUAL_LINE_ITEM1,
        CUSTOMER_BUILDING_NUMBER,
        CUSTOMER_POSTAL_ZONE,
        TAX_FREE_REASON_CODE,
        ZERO_RATED_REASON_CODE,
        CUSTOMER_PLOT_IDENTIFICATION,
        NO_SUBJECT_TO_VAT_REASON_CODE,
        CREDIT_NOTE_INSTRUCTION_NOTE,
        SUMMARY_ITEM,
        INVOICE_TIME,
        CUSTOMER_VAT_NUMBER,
        CUSTOMER_EMAIL,
        CUSTOMER_BUSINESS_DESC,
        CUSTOMER_TELEPHONE,
        TRANSACTION_TYPE,
        ITEM_FEE,
        ITEM_FEE_PERCENT,
        ITEM_DISCOUNT_PERCENT,
        SUBTOTAL_FEE,
        CUSTOMER_STATE,
        CUSTOMER_GOVT_CODE,
        // names the kernel (Torvemex.VFDBox.Kernel) uses: new kinds after the last member, then aliases of existing ones
        End_of_Document,
        LastItem,
        ItemHeaderOrder,
        PageSplitHeight,
        AMOUNT,
        GRANDTOTAL,
        SUPPLIERTOTAL,
        TAX,
        DATEFORMAT,
        TAXPC,
        TIMEFORMAT,
        DISCOUNT,
        DISCOUNTPC,
        CHARGE,
        CHARGEPC,
        ROUNDING,
        TAXABLEAMOUNT,
        TAXCODE,
        EXEMPTAMOUNT,
        CASHPAID,
        CHANGE,
        CARDPAID,
        TIP,
        DEPOSIT,
        AfterTextValue,
        BetweenTextValue,
        BetweenTextIncludeAlphaNumericOnly,
        BetweenTextIncludeAlphabeticOnly,
        BetweenTextIncludeDecimalOnly,
        BetweenTextIncludeEmailAddress,
        BetweenTextIncludeIntegerOnly,
        BetweenTextIncludeScript,
        BetweenTextValidDate,
        BetweenTextValidDateTime,
        BetweenTextWithinBounds,
        MultiLangInvoiceTotal,
        MultiLangInvoiceDelivery,
        SpecialPositionValue,
        // kinds the service (VFDService) checks a model for
        InvoiceInfo,
        TaxType,
        ReceiptIdentifier,
        FuelItemSold,
        NormalItemSold,
        BdsReferenceId,
        CustomerAttributeSellerTaxID,
        CustomerAttributeSellerTIN,
        CustomerAttributeTaxpayerName,
        Unknow = INVOICE_TYPE_NONE,
        Payment_Mode = INVOICE_PAYMENT_MODE,
        Item_Value = ITEM_AMT,
        Item_Name = ITEM_DESC,
        Item_No = ITEM_CODE,
        Item_Price = ITEM_PRICE,
        Item_Qty = ITEM_QTY,
        Item_Discount = ITEM_DISCOUNT,
        Item_Tax = ITEM_TAX,
        UOM = ITEM_UOM,
        CustomerCountry = CUSTOMER_COUNTRY,
        CustomerRegion = CUSTOMER_REGION,
        CustomerCity = CUSTOMER_CITY,
        CustomerAddress = CUSTOMER_ADDRESS,
        CustomerType = CUSTOMER_TYPE,
        VirtualItem1 = VIRTUAL_LINE_ITEM1,
        SummaryItem = SUMMARY_ITEM,
        ItemGridEndToken = ITEM_GRID_END_POINT,
        CustomerBuildingNumber = CUSTOMER_BUILDING_NUMBER,
        CustomerPostalZone = CUSTOMER_POSTAL_ZONE,
        CustomerEmail = CUSTOMER_EMAIL,
        CustomerBusinessDescription = CUSTOMER_BUSINESS_DESC,
        CustomerTelephone = CUSTOMER_TELEPHONE,
        TaxFreeReason = TAX_FREE_REASON_CODE,
        ZeroRatedReason = ZERO_RATED_REASON_CODE,
        NotSubjectToVatReason = NO_SUBJECT_TO_VAT_REASON_CODE,
        CreditNoteInstructionNote = CREDIT_NOTE_INSTRUCTION_NOTE,
        InvoiceTime = INVOICE_TIME,
        CustomerPlotIdentification = CUSTOMER_PLOT_IDENTIFICATION,
        Invoice_Number = INVOICE_NO,
        InvoiceDate = INVOICE_DATE,
        Currency = CURRENCY,
        Currency_CE_Rate = RULE_CURRENCY_EXCHANGE_RATE,
        Vendor_TIN = VENDOR_TIN,
        Subtotal = SUBTOTAL,
        SubtotalDiscount = INVOICE_SUBTOTAL_DISCOUNT,
        Total = INVOICE_TGROSS,
        VatVal = INVOICE_TAX_VALUE,
        NetTax = INVOICE_TAX_NET,
        ReferenceInvoiceNumber = REFERENCE_INVOICE,
        Customer_ID_NUMBER = CUSTOMER_ID,
        Customer_Name = CUSTOMER_NAME,
        CustomerID_Type = CUSTOMER_ID_TYPE,
        Customer_TIN = INVOICE_CUSTOMER_TIN,
        Payment_Payee_ID = PAYEE_ID_TYPE,
        Payment_Payee_ID_Number = PAYEE_ID,
        Payment_Payee_Name = PAYEE_NAME,
        Reference_Identifier = REFERENCE_ID,
        WayInvoiceNumber = WAY_INVOICE_NUM,
        Cashier = CASHIER,
        TanderedAmount = TENDERED_AMOUNT,
        ChangeAmount = CHANGE_AMOUNT,
        Customer_VAT_Number = CUSTOMER_VAT_NUMBER,
        ItemCodeValue = ITEM_CODE,
        ItemEANValue = ITEM_EAN,
        ItemUnitOfMeasurementValue = ITEM_UOM,
        ItemTotalValue = ITEM_AMT,
        ItemQuantityValue = ITEM_QTY,
        ItemPriceValue = ITEM_PRICE,
        ItemDescriptionValue = ITEM_DESC,
        ItemDiscountValue = ITEM_DISCOUNT,
        Desc = ITEM_DESC,
        Code = ITEM_CODE,
        Rate = ITEM_PRICE,
        UnitOfMeasurement = ITEM_UOM,
        Amount = ITEM_AMT,
        ItemQuantity = ITEM_QTY,
        SpecialDiscount = ITEM_DISCOUNT,
        ITEM_DESCRIPTION = ITEM_DESC,
        ITEM_AMOUNT = ITEM_AMT,
        ITEM_QUANTITY = ITEM_QTY,
        ITEM_UNIT_OF_MEASUREMENT = ITEM_UOM,
        CODE = ITEM_CODE,
        UNITOFMES = ITEM_UOM,
        DESC = ITEM_DESC,
        DISCOUNTAMOUNT = ITEM_DISCOUNT,
        EAN = ITEM_EAN,
        LINETOTAL = ITEM_AMT,
        QUANTITY = ITEM_QTY,
        TAXRATE = ITEM_TAX,
        TOTAL = INVOICE_TGROSS,
        // names the service (VFDService) uses
        InvoiceNumber = INVOICE_NO,
        ReferenceInvoice = REFERENCE_INVOICE,
        Tax1Val = INVOICE_TAX_VALUE,
        Tax1Net = INVOICE_TAX_NET,
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        AdditionalDataHSN = CustomerAttributeSellerTaxID + 1,
        HSNCode,
        HSNHeadings,
        HSNName,
        HSNTaxRate,
        HSNTaxRatesInHeadings,
        HSNTaxSummaries,
        InvBillAmount,
        InvBillData,
        InvCreditAmount,
        InvCustomerDetails,
        InvDiscount,
        InvProductData,
        InvSignId,
        InvSignTaxNumber,
        InvSignTransactionId,
        InvTotalSum,
        InvVatSum,
        InvVatSumEx,
        InvoiceHSN,
        ItemTaxCode,
        PrinterIdentBoxNumber,
        PrinterIdentBranchId,
        PrinterIdentBusinessAddress,
        PrinterIdentBusinessId,
        PrinterIdentBusinessLocation,
        PrinterIdentBusinessName,
        PrinterIdentCompanyTaxNumber,
        PrinterIdentDeviceId,
        PrinterIdentPAGA,
        PrinterIdentRecoveryPin,
        RdmCheckAccount,
        RdmCheckCardNumber,
        ReceiptNumber,
        Remarks,
        Tin,
        CustomerIdType = CUSTOMER_ID_TYPE,
        CustomerIdValue = CUSTOMER_ID,
        CustomerMobile = CUSTOMER_TELEPHONE,
        CustomerName = CUSTOMER_NAME,
        Date = INVOICE_DATE,
        Discount = INVOICE_SUBTOTAL_DISCOUNT,
        ExchangeRate = RULE_CURRENCY_EXCHANGE_RATE,
        ItemAmount = ITEM_AMT,
        ItemCode = ITEM_CODE,
        ItemDiscount = ITEM_DISCOUNT,
        ItemUnit = ITEM_UOM,
        ItemVat = ITEM_TAX,
        Name = ITEM_DESC,
        NetAmount = INVOICE_TAX_NET,
        PaymentMode = INVOICE_PAYMENT_MODE,
        Quantity = ITEM_QTY,
        ReferenceNumber = REFERENCE_ID,
        Time = INVOICE_TIME,
        TotalAmount = INVOICE_TGROSS,
        TotalVat = INVOICE_TAX_GROSS,
        UnitPrice = ITEM_PRICE,
        VatAmount = INVOICE_TAX_VALUE,
    };

    /// <summary>
    /// VERTICAL is 1 and HORIZONTAL 2; no member is 0.
    /// </summary>
    public enum OrientationType
    {
        VERTICAL = 1,
        HORIZONTAL,
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        Landscape = HORIZONTAL,
        Portrait = VERTICAL,
    };

    /// <summary>
    /// PRINT_NONE_AND_LEAVE is 0, so an unassigned field holds it; PRINT_NONE_AND_DELETE is 1.
    /// </summary>
    public enum PrintFileStoreOption
    {
        PRINT_NONE_AND_LEAVE,
        PRINT_NONE_AND_DELETE,
        // names the service (VFDService) uses
        eDelete = PRINT_NONE_AND_DELETE,
        RetainPrintFile,
        DoNotRetainPrintFile,
        // names the admin UI (VFDAdmin SettingsForm) uses
        Store = RetainPrintFile,
        NotStore = DoNotRetainPrintFile
    }

    /// <summary>
    /// Defines where the text should be positioned
    /// within the grid cell
    /// </summary>
    public enum ValueTextAlign
    {
        /// <summary>
        /// RIGHT is 0 and so the default, then CENTRE 1 and LEFT 2; there is no NONE member, unlike
        /// the two alignment enums.
        /// </summary>
        RIGHT = 0,
        CENTRE,
        LEFT,
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        Center = CENTRE,
    }

#if DUPLICATE_OF_TEXTPOSITION // the TextPosition.cs copy is the one built
    /// <summary>
    /// NONE 0 as default, then TOP 1, CENTER 2, BOTTOM 3, numbered position for position like
    /// HorizontalAlignementType.
    /// </summary>
    public enum VerticalAlignementType
    {
        NONE,
        TOP,
        CENTER,
        BOTTOM
    }
#endif
}
