/*
 * Fills one CapturedDataTags record from a parsed invoice or receipt by walking the tag list of
 * the applied template. CaptureData first runs one pass over the tags to set presence flags. It
 * then reads each header tag through a search helper chosen by the tag's search type, and stores
 * the value in the field for that tag type. Item column tags and the payment mode tag are held
 * back and read after that loop, together with the eight-slot tax table, the items and the payment
 * details. A PdfDocument is opened only when positioned text is needed and is disposed in finally.
 * Failures are added to Logs instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Torvemex.VFDBox.Common;
using BitMiracle.Docotic.Pdf;
using Torvemex.VFDBox.Common.Xml;

namespace Torvemex.VFDBox.Kernel
{
    /// <summary>
    /// Data capturing class.
    /// </summary>
    public partial class DataCapturing
    {
        /// <summary>
        /// Capture Data from the parsed PDF file.
        /// </summary>
        /// <param name="AppliedModel">Model applied on PDF file</param>
        /// <param name="ItemGridRegEx">Regular expression for the item grid</param>
        /// <returns>Captured data</returns>
        public CapturedDataTags CaptureData(string DateFormat, string TimeFormat, string[] TINFormat, 
            ref List<string> Logs, Model AppliedModel = null,
            int AmountFormat = 1,
            string ItemGridRegEx = "",
            string RegExOrder = "", string InputPDfFIleName  = "",bool IsGraphicCapturing = false)
        {
            // Returned unchanged from the catch block, so an exception during capture gives back a
            // partly filled record, or null if the failure happens before the record is created.
            // In that case the amount format and other taxes are not applied, so callers must
            // handle both outcomes.
            CapturedDataTags Ret = null;
            // Opened only when positioned text is needed: graphic capturing of header tags, or
            // graphic item-grid reading. The finally block disposes it, so the file is released
            // whichever path opened it.
            PdfDocument pddoc = null;
            try
            {
               // With no template nothing is searched and no record is created here.
               if (AppliedModel != null)
               {
                    /* Declaration Start */
                    List<InvoiceTagTableEntry> itemParams = null;
                    // Kept out of the main loop and read only after it, once Total has been
                    // captured.
                    InvoiceTagTableEntry paymentModeTag = null;
                    // Eight slots for each tax kind, indexed by Vat_type minus one, so Vat_type 1
                    // fills slot 0 and Vat_type 8 fills slot 7. A Vat_type outside 1 to 8 throws,
                    // which ends capture through the catch block.
                    string[] arrReceivedVat = new string[8];
                    string[] arrReceivedVatNet = new string[8];
                    bool isPaymentMode = false;
                    // Set by the pre-pass to the Y coordinate of the Item_Value tag's first value
                    // rectangle. The inverted date search uses it as the item grid start.
                    int itemGridStart = 0;
                    // Built from a captured VirtualItem1 tag. It is appended to the tag-based
                    // items only when at least one real item passes validation.
                    Item SumamryItem = null;
                    // True when a SummaryItem tag exists. It selects the last item fallback, which
                    // builds a single item from Total.
                    bool IsVirtualItem1 = false;
                    bool IsSubtotalToken,
                   IsSubtotal2Token,
                   IsItemValueToken,
                   IsTaxable,
                   IsTax1Token,
                   IsTax2Token,
                   IsTax3Token,
                    IsExNetCaptured,
                    IsAnyTaxNetToken,
                    IsAnyTaxValToken,
                    IsItemQuantityPresent,
                    IsCurrencyCapturingTokenAvailable,
                    IsCurrencyExcChargeCapturingTokenAvailable;
                    // Becomes true once any VatVal or NetTax value is captured. It decides whether
                    // the tax table is filled from captured values or left with empty strings.
                    bool isReceivedVat = false;
                    // One pass over the tag list sets every presence flag before any extraction.
                    // The main loop needs IsItemValueToken to hold back item tags, and the
                    // assumption key needs the tax flags, so this call must come first.
                    this.IsSubtotalAvailableInit(AppliedModel.TagTableList,
                    out IsSubtotalToken, out IsSubtotal2Token, out IsItemValueToken,
                    out IsTax1Token, out IsTaxable, out IsExNetCaptured,
                    out IsTax2Token, out IsTax3Token, out IsCurrencyCapturingTokenAvailable,
                    out itemGridStart, out IsItemQuantityPresent,
                    out IsCurrencyExcChargeCapturingTokenAvailable,
                    out IsAnyTaxNetToken,
                    out IsAnyTaxValToken);

                    Ret = new CapturedDataTags();
                    // Presence flags are copied onto the result so later stages can tell a tag
                    // that was missing from the template apart from a tag that was present but
                    // captured nothing.
                    Ret.IsSubtotalTokenAvailable = IsSubtotalToken;
                    Ret.IsSubtotalDiscountTokenAvailable = IsSubtotal2Token;
                    Ret.IsExNetCaptured = IsExNetCaptured;
                    Ret.IsCurrencyTokenAvailable = IsCurrencyCapturingTokenAvailable;
                    Ret.IsCurrencyExcRateTokenAvailable = IsCurrencyExcChargeCapturingTokenAvailable;
                    Ret.ReceiptType = AppliedModel.DocType;
                    Ret.PageSize = AppliedModel.PageSize;
                    // Both start false and are set true only by the matching tag cases in the loop
                    // below.
                    Ret.IsVirtualItem1Found = false;
                    Ret.IsItemGridEndTokenExist = false;
                    /* Declaration End */
                    string strReceivedValue = string.Empty;
                    // Reset for every tag, together with the captured value, so a value from one
                    // tag can never be stored under the next tag's type.
                    bool isExchangeCaptured;
                    bool isReceivedCaptured = false;
                    bool isReceivedVatApplied = false;
                    // These flags record that NetTax and VatVal tags exist in the template, not
                    // that values were captured.
                    Ret.IsAnyTaxNetCaptured = IsAnyTaxNetToken;
                    Ret.IsAnyTaxValCaptured = IsAnyTaxValToken;

                    #region Assumption Key
                    // The assumption key is derived only when there is no item grid. It comes from
                    // which taxable, tax and ex-net tags the pre-pass found.
                    if (!IsItemValueToken)
                    {
                        Ret.AssumptionKey = (int)this.GetAssumptionBehaviour(IsTaxable, IsTax1Token,
                          IsExNetCaptured, IsTax2Token, IsTax3Token);
                    }
                    #endregion

                    // License data is registered before the document is constructed, because every
                    // graphic read in the loop uses this one instance.
                    if (IsGraphicCapturing)
                    {
                        BitMiracle.Docotic.LicenseManager.AddLicenseData("DOCOTIC-LICENSE-KEY-PLACEHOLDER");
                        // Opened once from the input file name and shared by all graphic searches,
                        // including the item-grid read later on.
                        pddoc = new PdfDocument(InputPDfFIleName);
                    }
                    #region Data Captring
                    // Tags are handled in list order. When two tags have the same type, a later
                    // captured value overwrites an earlier one.
                    foreach (InvoiceTagTableEntry itEnt in AppliedModel.TagTableList)
                    {
                        strReceivedValue = string.Empty;
                        isExchangeCaptured = isReceivedCaptured = isReceivedVatApplied = false;
                        // Null entries in the template are skipped without error.
                        if (itEnt != null)
                        {

                            // PageSplitHeight entries carry layout data rather than a value, so
                            // they bypass both switches.
                            if (itEnt.Type != ModelTagType.PageSplitHeight)
                            {
                                // The continue skips both switches for the payment mode tag. Its
                                // details are extracted after the loop from the stored tag, and
                                // when the template has several such tags the last one is used.
                                if (itEnt.Type == ModelTagType.Payment_Mode)
                                {
                                    paymentModeTag = itEnt;
                                    isPaymentMode = true;
                                    Ret.IsPaymentModeTokenAvailable = true;
                                    continue;
                                }
                                // Marks that the template has a time tag, even if no value is
                                // captured for it.
                                if (itEnt.Type == ModelTagType.InvoiceTime)
                                {
                                    Ret.IsInvoiceTimeExist = true;
                                }

                                // A SummaryItem tag is still searched below. Its presence alone
                                // enables the single-item fallback.
                                if (itEnt.Type == ModelTagType.SummaryItem)
                                {
                                    IsVirtualItem1 = true;
                                }
                                else if (itEnt.Type == ModelTagType.Customer_TIN)
                                {
                                    // Records that the template has a customer TIN tag, separately
                                    // from whether a value was found.
                                    Ret.ISCustomerTINExist = true;
                                }
                                // When an item grid exists, every item column tag is only
                                // collected here, and continue keeps it out of the per-tag search.
                                // The columns are read together afterwards.
                                if (IsItemValueToken)
                                {
                                    if (itEnt.Type == ModelTagType.Item_Value ||
                                        itEnt.Type == ModelTagType.Item_Name ||
                                        itEnt.Type == ModelTagType.Item_No ||
                                        itEnt.Type == ModelTagType.Item_Discount ||
                                        itEnt.Type == ModelTagType.Item_Qty ||
                                        itEnt.Type == ModelTagType.UOM ||
                                        itEnt.Type == ModelTagType.Item_Price ||
                                        itEnt.Type == ModelTagType.Item_Tax)
                                    {
                                        // Created lazily, so the list stays null when the template
                                        // has no item tags. When IsItemValueToken is true the
                                        // Item_Value entry always reaches this add, so the later
                                        // itemParams[0] access has an element.
                                        if (itemParams == null)
                                        {
                                            itemParams = new List<InvoiceTagTableEntry>();
                                        }
                                        itemParams.Add(itEnt);
                                        continue;
                                    }
                                }
                                /* Reading all tags from pdf */
                                switch (((SearchItem)itEnt).SearchType)
                                {
                                    case ModelSearchType.Pattern_Match:
                                        // In graphic mode the overload that takes the document
                                        // reads positioned text. Its last argument, false, marks a
                                        // non-TIN read.
                                        if (IsGraphicCapturing)
                                        {
                                            isReceivedCaptured = this.CaptureTokenValueBelowToken(itEnt, pddoc, out strReceivedValue, out isExchangeCaptured,
                                               out isReceivedVatApplied, ref Logs, false);
                                        }
                                        else
                                        {
                                            // The text-based read uses both the date format and
                                            // the time format.
                                            isReceivedCaptured = this.CaptureValueAtSameLine_V1(itEnt, out strReceivedValue,
                                           out isExchangeCaptured, out isReceivedVatApplied, DateFormat, TimeFormat);
                                        }

                                        break;
                                    // Inverted matches always use the text-based read, even when
                                    // graphic capturing is on.
                                    case ModelSearchType.Pattern_Match_Invert:
                                        isReceivedCaptured = this.CaptureValueAtSameLine_V1(itEnt, out strReceivedValue,
                                            out isExchangeCaptured, out isReceivedVatApplied, DateFormat, TimeFormat);
                                        break;
                                    // Dates use the graphic read when enabled. Otherwise the text
                                    // read gets only the date format.
                                    case ModelSearchType.Pattern_Match_Date:
                                        if (IsGraphicCapturing)
                                        {
                                            isReceivedCaptured = this.CaptureTokenValueBelowToken(itEnt, pddoc, out strReceivedValue, out isExchangeCaptured,
                                               out isReceivedVatApplied, ref Logs, false);
                                        }
                                        else
                                        {
                                            isReceivedCaptured = this.CaptureValueAtSameLine(itEnt, out strReceivedValue,
                                             out isExchangeCaptured, out isReceivedVatApplied, DateFormat);
                                        }
                                        break;
                                    // The inverted date search also receives the item grid start
                                    // coordinate found by the pre-pass.
                                    case ModelSearchType.Pattern_Match_Date_Invert:
                                        isReceivedCaptured = this.CaptureValueUsingSpecialPosition(itEnt, out strReceivedValue,
                                            out isExchangeCaptured, out isReceivedVatApplied, itemGridStart, DateFormat);
                                        break;
                                    // TIN tags pass true to the graphic overload. Without graphic
                                    // capturing they use the dedicated TIN reader.
                                    case ModelSearchType.Pattern_Match_TIN:
                                        if (IsGraphicCapturing)
                                        {
                                            isReceivedCaptured = this.CaptureTokenValueBelowToken(itEnt, pddoc, out strReceivedValue, out isExchangeCaptured,
                                               out isReceivedVatApplied, ref Logs, true);
                                        }
                                        else
                                        {
                                            isReceivedCaptured = this.CaptureValueAtSameLine_V2(itEnt, out strReceivedValue,
                                               out isExchangeCaptured, out isReceivedVatApplied, DateFormat, TimeFormat);
                                        }
                                        break;
                                    case ModelSearchType.Pattern_Match_TIN_Invert:
                                        isReceivedCaptured = this.CaptureValueAtSameLine_V2(itEnt, out strReceivedValue,
                                             out isExchangeCaptured, out isReceivedVatApplied, DateFormat, TimeFormat);
                                        break;
                                    // A multi-line search needs a list of accepted formats: the
                                    // date format for InvoiceDate, or TINFormat for the vendor and
                                    // customer TIN tags. For any other tag type, or an empty
                                    // TINFormat, isReceivedCaptured stays false and nothing is
                                    // stored.
                                    case ModelSearchType.Pattern_Match_Multi_Line:
                                        string[] extFormats = null;
                                        if (itEnt.Type == ModelTagType.InvoiceDate)
                                        {
                                            extFormats = new string[1];
                                            extFormats[0] = DateFormat;
                                        }
                                        else if (itEnt.Type == ModelTagType.Vendor_TIN || itEnt.Type == ModelTagType.Customer_TIN)
                                        {
                                            extFormats = TINFormat;
                                        }
                                        if (extFormats != null && extFormats.Length > 0)
                                        {
                                            // Receives the whole tag list and the template's
                                            // rendered text, so the value can be located relative
                                            // to other tags.
                                            isReceivedCaptured = this.CaptureManualValue(itEnt, extFormats, AppliedModel.TagTableList, AppliedModel.Twc.RenderedText, out strReceivedValue);
                                        }

                                        break;
                                    // Static, GUI and ItemGrid tags run no search here, so
                                    // isReceivedCaptured stays false and their type case below
                                    // stores nothing.
                                    case ModelSearchType.Static:
                                        break;
                                    case ModelSearchType.GUI:
                                        break;
                                    case ModelSearchType.ItemGrid:
                                        break;
                                }
                                // Maps the value just captured onto the result field for this tag
                                // type. Every case stores the value only when the search reported
                                // success. Cases with no body are types that are handled elsewhere
                                // or never stored.
                                switch (itEnt.Type)
                                {
                                    case ModelTagType.Unknow:
                                        break;
                                    case ModelTagType.End_of_Document:
                                        break;
                                    case ModelTagType.Payment_Mode:
                                        break;
                                    case ModelTagType.LastItem:
                                        break;
                                    case ModelTagType.ItemHeaderOrder:
                                        break;
                                    case ModelTagType.PageSplitHeight:
                                        break;
                                    case ModelTagType.Item_Value:
                                        break;
                                    case ModelTagType.Item_Name:
                                        break;
                                    case ModelTagType.Item_No:
                                        break;
                                    case ModelTagType.Item_Price:
                                        break;
                                    case ModelTagType.Item_Qty:
                                        break;
                                    case ModelTagType.Item_Discount:
                                        break;
                                    case ModelTagType.Item_Tax:
                                        break;
                                    case ModelTagType.UOM:
                                        break;
                                    case ModelTagType.CustomerCountry:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerCountry = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.CustomerRegion:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerRegion = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.CustomerCity:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerCity = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.CustomerAddress:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerAddress = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.CustomerType:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerType = strReceivedValue;
                                        }
                                        break;
                                    // Turns the captured value into an extra item. Amount and
                                    // price are both the captured value, the description is the
                                    // tag's search text, and the quantity is the default.
                                    case ModelTagType.VirtualItem1:
                                        if (isReceivedCaptured)
                                        {
                                            // A later VirtualItem1 tag replaces this item, because
                                            // only one summary item is kept.
                                            SumamryItem = new Item();
                                            SumamryItem.Amount = strReceivedValue;
                                            SumamryItem.ItemDesc = ((SearchItem)itEnt).Text;
                                            SumamryItem.ItemPrice = strReceivedValue;
                                            SumamryItem.ItemQuantity = ModelConstants.DefaultItemQuantity;
                                            Ret.IsVirtualItem1Found = true;
                                        }
                                        break;
                                    case ModelTagType.SummaryItem:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.SummaryItem = strReceivedValue;
                                        }
                                        break;
                                    // Only the existence of the end token matters here. Its
                                    // captured text is discarded.
                                    case ModelTagType.ItemGridEndToken:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.IsItemGridEndTokenExist = true;
                                        }
                                        break;
                                    case ModelTagType.CustomerBuildingNumber:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerBuildingNumber = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.CustomerPostalZone:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerPostalZone = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.CustomerEmail:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerEmail = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.CustomerBusinessDescription:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerBusinessDescription = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.CustomerTelephone:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerTelephone = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.TaxFreeReason:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.TaxFreeReason = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.ZeroRatedReason:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.ZeroRatedReason = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.NotSubjectToVatReason:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.NotSubjectToVatReason = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.CreditNoteInstructionNote:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CreditNoteInstructionNote = strReceivedValue;
                                        }
                                        break;


                                    case ModelTagType.InvoiceTime:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.InvoiceTime = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.CustomerPlotIdentification:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerPlotIdentification = strReceivedValue;
                                        }
                                        break;

                                    case ModelTagType.Invoice_Number:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.InvoiceNumber = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.InvoiceDate:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.InvoiceDate = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.Currency:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.Currency = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.Currency_CE_Rate:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CurrencyExchangeRate = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.Vendor_TIN:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.VendorTIN = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.Subtotal:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.SubTotal = strReceivedValue;
                                        }

                                        break;
                                    // DiscountType is set to 1 whenever a subtotal discount value
                                    // is captured.
                                    case ModelTagType.SubtotalDiscount:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.Discount = strReceivedValue;
                                            Ret.DiscountType = 1;
                                        }

                                        break;
                                    case ModelTagType.Total:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.Total = strReceivedValue;
                                        }
                                        break;
                                    // The tax value goes to the slot chosen by Vat_type. For
                                    // example, Vat_type 3 with a captured value of 18.00 stores
                                    // 18.00 in arrReceivedVat[2].
                                    case ModelTagType.VatVal:
                                        if (isReceivedCaptured)
                                        {
                                            isReceivedVat = true;
                                            arrReceivedVat[itEnt.Vat_type - 1] = strReceivedValue;
                                        }

                                        break;
                                    // The net amount uses the same Vat_type slot scheme as the tax
                                    // value, so a tax's net and value end up in the same
                                    // TaxDetail.
                                    case ModelTagType.NetTax:
                                        if (isReceivedCaptured)
                                        {
                                            isReceivedVat = true;
                                            arrReceivedVatNet[itEnt.Vat_type - 1] = strReceivedValue;

                                        }
                                        break;

                                    case ModelTagType.ReferenceInvoiceNumber:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.ReferenceInvoiceNumber = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.Customer_ID_NUMBER:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustIDNum = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.Customer_Name:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustName = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.CustomerID_Type:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustIDType = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.Customer_TIN:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustTIN = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.Payment_Payee_ID:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.PayeeID = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.Payment_Payee_ID_Number:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.PayeeIDNumber = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.Payment_Payee_Name:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.PayeeName = strReceivedValue;
                                        }

                                        break;
                                    case ModelTagType.Reference_Identifier:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.ReferenceID = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.WayInvoiceNumber:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.WayInvoiceNum = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.Cashier:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.Cashier = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.TanderedAmount:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.TanderedAmount = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.ChangeAmount:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.ChangeAmount = strReceivedValue;
                                        }
                                        break;
                                    case ModelTagType.Customer_VAT_Number:
                                        if (isReceivedCaptured)
                                        {
                                            Ret.CustomerVATNumber = strReceivedValue;
                                        }

                                        break;

                                }
                            }
                        }
                    }
                    #endregion
                    #region Tax Calculations
                    // When at least one tax is captured, each of the eight TaxDetail entries gets
                    // its captured net and value, or an empty string, so no entry or field is
                    // null. For example, if only VatVal with Vat_type 1 is captured as 15.00,
                    // Taxes[0] holds TaxNet "" and TaxVal 15.00, and Taxes[1] to Taxes[7] hold
                    // empty strings.
                    if (isReceivedVat)
                    {

                        Ret.Taxes = new TaxDetail[arrReceivedVat.Length];
                        for (int i = 0; i < arrReceivedVat.Length; i++)
                        {
                            Ret.Taxes[i] = new TaxDetail();
                            if (!string.IsNullOrEmpty(arrReceivedVatNet[i]))
                            {
                                Ret.Taxes[i].TaxNet = arrReceivedVatNet[i];
                            }
                            else
                            {
                                Ret.Taxes[i].TaxNet = string.Empty;
                            }
                            if (!string.IsNullOrEmpty(arrReceivedVat[i]))
                            {
                                Ret.Taxes[i].TaxVal = arrReceivedVat[i];
                            }
                            else
                            {
                                Ret.Taxes[i].TaxVal = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        // With no captured tax the table still has eight entries with empty
                        // strings, so consumers can index any slot without checking for null.
                        Ret.Taxes = new TaxDetail[8];
                        for (int i = 0; i < arrReceivedVat.Length; i++)
                        {
                            Ret.Taxes[i] = new TaxDetail();
                            Ret.Taxes[i].TaxNet = string.Empty;
                            Ret.Taxes[i].TaxVal = string.Empty;
                        }
                    }
                    #endregion
                    /* Item Reading */
                    if (IsItemValueToken)
                    {
                        List<Item> itms = new List<Item>();
                        // Only the first collected item tag's search type is checked. An inverted
                        // date search selects the text-based extractor whatever the graphic
                        // setting is.
                        if (((SearchItem)itemParams[0]).SearchType == ModelSearchType.Pattern_Match_Date_Invert)
                        {
                            // This overload reads the grid using only the tags and the template.
                            itms = this.GetDataByCoorY(itemParams, AppliedModel, ref Logs);
                        }
                        else if (AppliedModel.Twc.IsGraphicBasedCapturing == 1)
                        {
                            // Opens the document here when the main loop did not already do so,
                            // for example when header tags were read as text.
                            if (pddoc == null)
                            {
                                BitMiracle.Docotic.LicenseManager.AddLicenseData("DOCOTIC-LICENSE-KEY-PLACEHOLDER");
                                pddoc = new PdfDocument(InputPDfFIleName);
                            }

                            // Graphic extraction is tried only when the first item tag stores a
                            // rectangle with a width. If that read returns no items, the standard
                            // extractor is run as a second attempt.
                            if (this.IsDataInGraphicalFormat(itemParams[0]))
                            {
                                Logs.Add("Graphical Data capturing using pdf document text selection");
                                itms = this.GetItems(itemParams, AppliedModel, pddoc, ref Logs);
                                if (itms == null || itms.Count == 0)
                                {
                                    Logs.Add("Graphical Data capturing failed. Falling back to Standard capturing");
                                    itms = GetDataByCoorY2(itemParams, AppliedModel, ref Logs);
                                }
                            }
                            else
                            {
                                Logs.Add("Item section Tags does not contain rectangle info. Switching to standard data capturing mode.");
                                // Without rectangle data the positioned-text reader has nothing to
                                // use, so the standard extractor is used directly.
                                itms = GetDataByCoorY2(itemParams, AppliedModel, ref Logs);
                            }
                        }
                        else
                        {
                            Logs.Add("Non-Graphic data capturing mode selected");
                            itms = GetDataByCoorY2(itemParams, AppliedModel, ref Logs);
                        }
                        // Each extracted item is checked against the collected column tags, and
                        // only items that pass are kept. Quantity is forced to the default when
                        // the template has no Item_Qty tag.
                        if (itms != null && itms.Count > 0)
                        {
                            List<Item> finalItems = new List<Item>();
                            for (int i = 0; i < itms.Count; i++)
                            {
                                if (this.IsValidItem(itms[i], itemParams))
                                {
                                    if (!IsItemQuantityPresent)
                                    {
                                        itms[i].ItemQuantity = ModelConstants.DefaultItemQuantity;
                                    }
                                    finalItems.Add(itms[i]);
                                }
                            }
                            // The summary item is appended last, and only if at least one real
                            // item passed. If none passed, InvoiceItems stays unset and the
                            // summary item is dropped.
                            if (finalItems.Count > 0)
                            {
                                if (SumamryItem != null)
                                {
                                    finalItems.Add(SumamryItem);
                                }

                                Ret.InvoiceItems = finalItems.ToArray();
                            }
                        }
                    }
                    /* RegEx based Item Reading */
                    else if (!string.IsNullOrEmpty(ItemGridRegEx) && !string.IsNullOrEmpty(RegExOrder))
                    {
                        List<Item> itms = new List<Item>();
                        bool isItemQuantityCaptured = false;
                        // The extractor reports through its out parameter whether a quantity group
                        // was filled.
                        itms = this.CaptureGridDataWithPattern(AppliedModel, ItemGridRegEx, RegExOrder, out isItemQuantityCaptured);
                        if (itms != null && itms.Count > 0)
                        {
                            Ret.InvoiceItems = new Item[itms.Count];
                            for (int i = 0; i < itms.Count; i++)
                            {
                                // Descriptions that contain Arabic glyphs are rebuilt line by
                                // line, and each Arabic line has its characters reversed.
                                if (!string.IsNullOrEmpty(itms[i].ItemDesc) && Torvemex.VFDBox.Common.Global.HasArabicGlyphs(itms[i].ItemDesc))
                                {
                                    string tempItems = this.SplitReceivedVatSectionTrimExtraNewLines(itms[i].ItemDesc, false);
                                    itms[i].ItemDesc = tempItems;
                                }
                                Ret.InvoiceItems[i] = itms[i];
                                // When no quantity was captured, every item gets the default
                                // quantity, even if a description is present.
                                if (!isItemQuantityCaptured)
                                {
                                    Ret.InvoiceItems[i].ItemQuantity = ModelConstants.DefaultItemQuantity;
                                }
                            }
                        }
                    }
                    else if (IsVirtualItem1)
                    {
                        Ret.InvoiceItems = new Item[1];
                        Ret.InvoiceItems[0] = new Item();
                        Ret.InvoiceItems[0].Amount = Ret.Total;
                        Ret.InvoiceItems[0].ItemDesc = Ret.SummaryItem;
                        Ret.InvoiceItems[0].ItemPrice = Ret.Total;
                        Ret.InvoiceItems[0].ItemQuantity = ModelConstants.DefaultItemQuantity;
                    }
                    #region Payment Code reading
                    // With a payment mode tag, each extracted detail is copied field by field into
                    // a new object. An empty or null result leaves PaymentDetails unset.
                    if (isPaymentMode)
                    {

                        List<PaymentDetail> pCode = this.GetPaymentDetails(paymentModeTag, AppliedModel);
                        if (pCode != null && pCode.Count > 0)
                        {
                            Ret.PaymentDetails = new PaymentDetail[pCode.Count];
                            for (int i = 0; i < pCode.Count; i++)
                            {
                                Ret.PaymentDetails[i] = new PaymentDetail();
                                Ret.PaymentDetails[i].Amount = pCode[i].Amount;
                                Ret.PaymentDetails[i].Description = pCode[i].Description;
                                Ret.PaymentDetails[i].Mode = pCode[i].Mode;
                                Ret.PaymentDetails[i].Identifier = pCode[i].Identifier;
                            }
                        }
                    }
                    else
                    {
                        // Without a payment mode tag the code assumes one cash payment equal to
                        // Total, with an empty description and the default identifier.
                        PaymentDetail pDetail = new PaymentDetail();
                        pDetail.Amount = Ret.Total;
                        pDetail.Description = string.Empty;
                        pDetail.Mode = PayMode.CASH;
                        pDetail.Identifier = ModelConstants.DefaultPaymentModeID;
                        Ret.PaymentDetails = new PaymentDetail[1];
                        Ret.PaymentDetails[0] = pDetail;
                    }

                    if (IsExtraTagsAllowed)
                    {
                        bool IsSaleTypeAmbiguous;
                        string SalesSpecificHSN;
                        // The sale type comes back with an ambiguity flag and a sale-specific HSN,
                        // and both are stored beside it.
                        Ret.SaleType = this.GetSaleType(AppliedModel, out IsSaleTypeAmbiguous,
                         out  SalesSpecificHSN);
                        Ret.IsSaleTypeAmbiguous = IsSaleTypeAmbiguous;
                        Ret.SalesSpecificHSN = SalesSpecificHSN;
                    }
                    #endregion
                    Ret.ReceiptContents = Common.GetBase64String(RenderedText);
               }
                // Amount formatting is applied to the whole record after capture. The configured
                // other taxes are added after that.
                Ret = this.FormatDecimalValue(Ret, AmountFormat);
                this.SetFinalOtherTaxes(AppliedModel, ref Ret);
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown. The message is added to Logs and the method still
                // returns the current Ret.
                Logs.Add("Failed to capture data from PDF. Reason: " + ex.Message);
            }
            finally
            {
                // Disposes whichever path opened the document, including when an exception was
                // caught.
                if(pddoc!=null)
                pddoc.Dispose();
            }
            return Ret;
        }

        /// <summary>
        /// Looks only at the first rectangle of the given tag. A width above zero means the
        /// template stored graphic coordinates for it. An empty rectangle list throws.
        /// </summary>
        private bool IsDataInGraphicalFormat(InvoiceTagTableEntry itParam)
        {
            bool returnValue = false;

            if (((SearchItem)itParam).RectItemList[0].ValueRect.StartGraphicRect.Width > 0)
            {
                returnValue = true;
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        //Validate the item values captured from the document
        private bool IsValidItem(Item itm, List<InvoiceTagTableEntry> itemParams)
        {
            // An item is valid only when each collected Item_Value, Item_Qty and Item_Price tag
            // has a non-empty matching field in which ExtractValidDecimalValue finds at least one
            // decimal value. Other column types are not checked. For example, an Amount of 12.50
            // passes if a decimal is extracted, and an empty Amount fails.
            bool isValied = true;
            for (int i = 0; i < itemParams.Count; i++)
            {
                // Stops at the first failed check, because later tags cannot make the item valid
                // again.
                if (!isValied)
                {
                    break;
                }

                switch (itemParams[i].Type)
                {
                    case ModelTagType.Item_Value:
                        if (!string.IsNullOrEmpty(itm.Amount))
                        {
                            // An unparsable Amount fails the item even though the field is
                            // non-empty.
                            List<string> arrDecValues = ExtractValidDecimalValue(itm.Amount);
                            if (arrDecValues == null || arrDecValues.Count == 0)
                            {
                                isValied = false;
                            }
                        }
                        else
                        {
                            isValied = false;
                        }

                        break;
                    case ModelTagType.Item_Qty:
                        if (!string.IsNullOrEmpty(itm.ItemQuantity))
                        {
                            List<string> arrDecValues = ExtractValidDecimalValue(itm.ItemQuantity);
                            if (arrDecValues == null || arrDecValues.Count == 0)
                            {
                                isValied = false;
                            }
                        }
                        else
                        {
                            isValied = false;
                        }
                        break;
                    // Item numbers are never validated, so any text or an empty value is accepted.
                    case ModelTagType.Item_No:
                        break;
                    case ModelTagType.Item_Price:
                        if (!string.IsNullOrEmpty(itm.ItemPrice))
                        {
                            List<string> arrDecValues = ExtractValidDecimalValue(itm.ItemPrice);
                            if (arrDecValues == null || arrDecValues.Count == 0)
                            {
                                isValied = false;
                            }
                        }
                        else
                        {
                            isValied = false;
                        }

                        break;
                    default:
                        break;
                }
            }
            return isValied;
        }

        /// <summary>
        /// Function to set final other taxes inforamtion 
        /// </summary>
        private void SetFinalOtherTaxes(Model AppliedModel, ref CapturedDataTags tags)
        {
            // OtherTaxes is always replaced with a new object, so values from an earlier call
            // never carry over.
            tags.OtherTaxes = new OtherTaxes();
            // Each of the five tax slots is copied only when its selected flag equals 1. An
            // unselected slot keeps the defaults of the new object.
            if (AppliedModel.Twc.IsOtherTaxesOnInvoices == 1)
            {
                tags.OtherTaxes.IsAnyOtherTaxApplicable = true;
                if (AppliedModel.Twc.IsTax1Selected == 1)
                {
                    tags.OtherTaxes.IsTax1Applicable = true;
                    tags.OtherTaxes.Tax1Percentage = AppliedModel.Twc.Tax1Percentage;
                }
                if (AppliedModel.Twc.IsTax2Selected == 1)
                {
                    tags.OtherTaxes.IsTax2Applicable = true;
                    tags.OtherTaxes.Tax2Percentage = AppliedModel.Twc.Tax2Percentage;
                }
                if (AppliedModel.Twc.IsTax3Selected == 1)
                {
                    tags.OtherTaxes.IsTax3Applicable = true;
                    tags.OtherTaxes.Tax3Percentage = AppliedModel.Twc.Tax3Percentage;
                }
                if (AppliedModel.Twc.IsTax4Selected == 1)
                {
                    tags.OtherTaxes.IsTax4Applicable = true;
                    tags.OtherTaxes.Tax4Percentage = AppliedModel.Twc.Tax4Percentage;
                }
                if (AppliedModel.Twc.IsTax5Selected == 1)
                {
                    tags.OtherTaxes.IsTax5Applicable = true;
                    tags.OtherTaxes.Tax5Percentage = AppliedModel.Twc.Tax5Percentage;
                }
            }
            else
            {
                // With other taxes switched off, no percentages are copied at all.
                tags.OtherTaxes.IsAnyOtherTaxApplicable = false;
            }
        }



        /// <summary>
        /// Splits the text on Model.NewLine and drops empty lines. Each line that contains Arabic
        /// glyphs has its characters reversed, and the lines are rejoined with Model.NewLine. For
        /// example, "abc", an empty line and then "xyz" comes back as "abc" and "xyz" on two lines.
        /// A null itemName throws at the split.
        /// </summary>
        private string SplitReceivedVatSectionTrimExtraNewLines(string itemName,bool isReverse)
        {
            string[] splitItems = itemName.Split(new string[] { Model.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            string delemiter = Model.NewLine;
            if (isReverse)
            {
                delemiter = Model.NewLine;
            }
            string retItems = string.Empty;
            if (splitItems != null && splitItems.Length > 0)
            {
                foreach (string item in splitItems)
                {
                    if (Torvemex.VFDBox.Common.Global.HasArabicGlyphs(item))
                    {
                        // Each line is prefixed with the delimiter, so the result starts with one
                        // delimiter before the final Trim.
                        retItems += delemiter +  new string(item.Reverse().ToArray());

                    }
                    else
                    {
                        retItems += delemiter +  item;
                    }
                }
            }
            // Trim removes surrounding whitespace, including the leading delimiter when the
            // newline string is made of whitespace.
            return retItems.Trim();
        }

        /// <summary>
        /// Function to find whether subtotal related tags are in the tagtable list
        /// </summary>
        /// <param name="TagTableList">Tag Tableist to be searched</param>
        /// <param name="IsSubtotal">Flag to be set if subtotal tag contain in the list</param>
        /// <param name="IsSubtotalDiscount">Flag to be set if subtotal discount tag contain in the list</param>
        /// <param name="IsItemValue">Flag to be set if item value tag contain in the list</param>
        /// <param name="IsTax1">Flag to be set if tax1 tag contain in the list</param>
        /// <param name="IsTaxable">Flag to be set if taxable tag contain in the list</param>
        /// <param name="IsExNetVat">Flag to be set if exnetvat tag contain in the list</param>
        /// <param name="IsTax2">Flag to be set if tax2 tag contain in the list</param>
        /// <param name="IsTax3">Flag to be set if tax3 tag contain in the list</param>
        /// <param name="isCurrencyTag">Flag to be set if currency tag contain in the list</param>
        /// <param name="ItemGridStartIndex">Start Y-Cordinate for the item grid</param>
        /// <param name="isItemQuantityTag">Flag to be set if item quantity tag contain in the list</param>
        /// <param name="isExchangeChargeTag">Flag to be set if currency exchange rate tag contain in the list</param>
        /// <param name="isAnyTaxNetTag">Flag to be set if any net tax tag contain in the list</param>
        /// <param name="isAnyTaxValTag">Flag to be set if any vat value tag contain in the list</param>
        private void IsSubtotalAvailableInit(List<InvoiceTagTableEntry> TagTableList, out bool IsSubtotal,
            out bool IsSubtotalDiscount, out bool IsItemValue,
            out bool IsTax1, out bool IsTaxable, out bool IsExNetVat,
            out bool IsTax2, out bool IsTax3, out bool isCurrencyTag, out int ItemGridStartIndex,
            out bool isItemQuantityTag, out bool isExchangeChargeTag,
            out bool isAnyTaxNetTag, out bool isAnyTaxValTag)
        {
            // Every flag starts false and the grid start starts at 0, so an empty tag list reports
            // no tags at all. A null list throws in the foreach.
            IsSubtotal =  IsSubtotalDiscount = IsItemValue
            =  IsTax1 =  IsTaxable =  IsExNetVat
            =  IsTax2 =  IsTax3 
            =  isCurrencyTag = isExchangeChargeTag =
            isItemQuantityTag =  isAnyTaxNetTag =  isAnyTaxValTag =  false;

            ItemGridStartIndex = 0;
            foreach (InvoiceTagTableEntry ent in TagTableList)
            {
                // Null entries are skipped, matching how the main capture loop treats them.
                if (ent != null)
                {
                    switch (ent.Type)
                    {
                        case ModelTagType.Item_Qty:
                            isItemQuantityTag = true;
                            break;
                        case ModelTagType.Subtotal:
                            IsSubtotal = true;
                            break;
                        case ModelTagType.SubtotalDiscount:
                            IsSubtotalDiscount = true;
                            break;
                        case ModelTagType.Item_Value:
                            // The grid start is the Y coordinate of the tag's first value
                            // rectangle cast to TwcPoint. When several Item_Value tags exist, the
                            // last one sets it.
                            ItemGridStartIndex = ((TwcPoint)((SearchItem)ent).RectItemList[0].ValueRect).CoorY;
                            IsItemValue = true;
                            break;
                        case ModelTagType.VatVal:
                            isAnyTaxValTag = true;
                            // Every VatVal tag sets the any-value flag. Only the GUI rule types
                            // for tax 1 and tax 2 set their own flags.
                            if (ent.GuiRuleType == ModelConstants.GUI_Tax_1)
                            {
                                IsTax1 = true;
                            }
                            else if (ent.GuiRuleType == ModelConstants.GUI_Tax_2)
                            {
                                IsTax2 = true;
                            }
                            break;
                        case ModelTagType.NetTax:
                            isAnyTaxNetTag = true;
                            // Every NetTax tag sets the any-net flag. GUI rule types 3, 4 and 5
                            // set the taxable, ex-net and tax 3 flags respectively.
                            if (ent.GuiRuleType == ModelConstants.GUI_Tax_3)
                            {
                                IsTaxable = true;
                            }
                            else if (ent.GuiRuleType == ModelConstants.GUI_Tax_4)
                            {
                                IsExNetVat = true;
                            }
                            else if (ent.GuiRuleType == ModelConstants.GUI_Tax_5)
                            {
                                IsTax3 = true;
                            }
                            break;
                        case ModelTagType.Currency:
                            isCurrencyTag = true;
                            break;
                        case ModelTagType.Currency_CE_Rate:
                            isExchangeChargeTag = true;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }
}
