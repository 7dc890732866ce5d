/*
 * Turns a captured sale into a JSON request for signing, either a receipt request or a credit note
 * request, and reads offline-signed receipts back out of the local invoice store. The two builders
 * copy fields from a CapturedData into a newly built request tree. Through SignObj they also
 * return the CapturedData itself, serialized with Newtonsoft.Json. The readers work the other way:
 * they load InvoiceSignData rows through ManageInvoiceSignData and deserialize each stored SignObj
 * back into a CapturedData, so the JSON shape of CapturedData is what links the two halves.
 * IsFirstAttempt only controls logging, and the readers log store and parse errors instead of
 * throwing them.
 */
using System;
using System.Collections.Generic;
using Torvemex.SignProcess.Core;
using Torvemex.VFDBox.Core.Logging;
using VFD.GlobalCommon.v1_2;
using VFD.GlobalCommon;
using Torvemex.VFDBox.Common;
using VFD.DBManager;
using GlobalCommon = VFD.GlobalCommon.v1_2;

namespace Torvemex.VFDBox.VFDOperationManager
{
    public partial class VfdOperations
    {
        /// <summary>
        /// Builds a receipt sign request by creating every nested object first and then copying
        /// values one to one from objFinalResult; the only work beyond copying is casts and date
        /// formatting through FormatDateTime. There is no try/catch, so a failure such as a short
        /// Taxes list reaches the caller. IsFirstAttempt only turns off the diagnostic logging, so
        /// a retry can rebuild the same request without repeating log lines; the returned object
        /// and SignObj are identical either way.
        /// </summary>
        public static VFD.GlobalCommon.SignRequestJson _GetSignRequestObject(Torvemex.VFDBox.Kernel.CapturedData objFinalResult, out string SignObj, bool IsFirstAttempt = true)
        {
            // Each nested object must exist before its fields are set below, or those assignments
            // would dereference null.
            VFD.GlobalCommon.SignRequestJson objJson = new VFD.GlobalCommon.SignRequestJson();
            objJson.ejreq = new VFD.GlobalCommon.EjRequest();
            objJson.ejreq.deviceinfo = new VFD.GlobalCommon.DeviceInfo();
            objJson.ejreq.receipt = new VFD.GlobalCommon.Receipt();
            objJson.ejreq.receipt.total = new VFD.GlobalCommon.Total();
            objJson.ejreq.receipt.items = new VFD.GlobalCommon.Items();
            // Totals are copied as they stand; grandtotalbase takes TotalBase next to the currency
            // and rate, and no conversion is done here.
            objJson.ejreq.receipt.total.grandtotal = objFinalResult.Total;
            objJson.ejreq.receipt.total.subtotal = objFinalResult.SubTotal;
            objJson.ejreq.receipt.total.disc = objFinalResult.Discount;
            objJson.ejreq.receipt.total.disctype = objFinalResult.DiscountType;
            // The casts to short and int assume the source values fit those types.
            objJson.ejreq.receipt.rectype = (short)objFinalResult.ReceiptType;
            objJson.ejreq.receipt.invoicenum = objFinalResult.InvoiceNumber;
            objJson.ejreq.receipt.date = FormatDateTime(objFinalResult.InvoiceDate);
            objJson.ejreq.deviceinfo.dutyroaster = objFinalResult.DutyRoaster;
            objJson.ejreq.deviceinfo.regid = objFinalResult.RegId;
            objJson.ejreq.receipt.dc = (int)objFinalResult.DC;
            objJson.ejreq.receipt.gc = (int)objFinalResult.GC;
            objJson.ejreq.receipt.znum = (int)objFinalResult.ZNum;
            objJson.ejreq.receipt.total.currency = objFinalResult.Currency;
            objJson.ejreq.receipt.total.rate = objFinalResult.ExcRate;
            objJson.ejreq.receipt.total.grandtotalbase = objFinalResult.TotalBase;

            // Payee is always created, so the request carries an empty payee when the source has
            // none; only the log line depends on IsFirstAttempt.
            objJson.ejreq.receipt.payee = new VFD.GlobalCommon.Payee();
            if (objFinalResult.Payee != null)
            {
                objJson.ejreq.receipt.payee.name = objFinalResult.Payee.Name;
                objJson.ejreq.receipt.payee.id = objFinalResult.Payee.IDNumber;
                objJson.ejreq.receipt.payee.type = objFinalResult.Payee.ID;
            }
            else
            {
                if(IsFirstAttempt)
                VFDLogger.LogInfoMessage("Payee object not contain anything.You can manage the payee in purchase mode.");
            }

            // Customer is also always present in the request; with no source customer its fields
            // keep their defaults and nothing is logged.
            objJson.ejreq.receipt.customer = new VFD.GlobalCommon.Customer();
            if (objFinalResult.Customer != null)
            {
                objJson.ejreq.receipt.customer.tin = objFinalResult.Customer.TIN;
                objJson.ejreq.receipt.customer.name = objFinalResult.Customer.Name;
                objJson.ejreq.receipt.customer.id = objFinalResult.Customer.IDNumber;
                objJson.ejreq.receipt.customer.type = objFinalResult.Customer.ID;
            }

            //Items
            if (objFinalResult.InvoiceItems != null)
            {
                // The item array is sized to the source array, so an empty source gives an empty
                // array and the loop is skipped; request item i always matches InvoiceItems[i].
                objJson.ejreq.receipt.items.item = new VFD.GlobalCommon.Item[objFinalResult.InvoiceItems.Length];
                if (objFinalResult.InvoiceItems.Length > 0)
                {
                    //Items
                    for (int Loop = 0; Loop < objFinalResult.InvoiceItems.Length; Loop++)
                    {
                        // Item details are logged only on the first attempt, but the copy that
                        // follows runs on every attempt.
                        if (IsFirstAttempt)
                        {
                            VFDLogger.LogInfoMessage("Items[" + Loop.ToString());
                            VFDLogger.LogInfoMessage("        ItemId: " + objFinalResult.InvoiceItems[Loop].ItemCode);
                            VFDLogger.LogInfoMessage("      ItemDesc: " + objFinalResult.InvoiceItems[Loop].ItemDesc);
                            VFDLogger.LogInfoMessage("       ItemQty: " + objFinalResult.InvoiceItems[Loop].ItemQuantity.ToString());
                            VFDLogger.LogInfoMessage("   ItemTaxCode: " + objFinalResult.InvoiceItems[Loop].ItemTaxType);
                            VFDLogger.LogInfoMessage("       ItemAmt: " + objFinalResult.InvoiceItems[Loop].Amount.ToString());
                            VFDLogger.LogInfoMessage("       ItemUOM: " + objFinalResult.InvoiceItems[Loop].ItemUnitOfMeasurement);
                        }
                        objJson.ejreq.receipt.items.item[Loop] = new VFD.GlobalCommon.Item();
                        objJson.ejreq.receipt.items.item[Loop].id = objFinalResult.InvoiceItems[Loop].ItemCode;
                        objJson.ejreq.receipt.items.item[Loop].desc = objFinalResult.InvoiceItems[Loop].ItemDesc;
                        objJson.ejreq.receipt.items.item[Loop].qty = objFinalResult.InvoiceItems[Loop].ItemQuantity;
                        objJson.ejreq.receipt.items.item[Loop].taxcode = objFinalResult.InvoiceItems[Loop].ItemTaxType;
                        objJson.ejreq.receipt.items.item[Loop].amt = objFinalResult.InvoiceItems[Loop].Amount;
                        objJson.ejreq.receipt.items.item[Loop].uom = objFinalResult.InvoiceItems[Loop].ItemUnitOfMeasurement;
                        objJson.ejreq.receipt.items.item[Loop].disc = objFinalResult.InvoiceItems[Loop].PerItemDiscount;
                        objJson.ejreq.receipt.items.item[Loop].disctype = objFinalResult.InvoiceItems[Loop].DiscountType;
                        objJson.ejreq.receipt.items.item[Loop].hsn = objFinalResult.InvoiceItems[Loop].HSN;
                    }
                }
            }
            else
            {
                // A null item list still gives an empty array rather than null, so the request
                // always has an item array; the request is returned anyway, and the error log is
                // the only signal.
                objJson.ejreq.receipt.items.item = new VFD.GlobalCommon.Item[0];
                if (IsFirstAttempt)
                {
                    VFDLogger.LogErrorMessage("No items in this process,you cannot send blank invoices to TRA");
                }
            }


            // All eight tax slots are always filled by position from Taxes[0] to Taxes[7], so
            // Taxes must hold at least eight entries; fewer entries, or a null Taxes, make the
            // indexing throw, and nothing here catches it.
            objJson.ejreq.receipt.total.tax1 = new VFD.GlobalCommon.Tax1();
            objJson.ejreq.receipt.total.tax2 = new VFD.GlobalCommon.Tax2();
            objJson.ejreq.receipt.total.tax3 = new VFD.GlobalCommon.Tax3();
            objJson.ejreq.receipt.total.tax4 = new VFD.GlobalCommon.Tax4();
            objJson.ejreq.receipt.total.tax5 = new VFD.GlobalCommon.Tax5();
            objJson.ejreq.receipt.total.tax6 = new VFD.GlobalCommon.Tax6();
            objJson.ejreq.receipt.total.tax7 = new VFD.GlobalCommon.Tax7();
            objJson.ejreq.receipt.total.tax8 = new VFD.GlobalCommon.Tax8();
            objJson.ejreq.receipt.total.tax1.value = objFinalResult.Taxes[0].TaxValue;
            objJson.ejreq.receipt.total.tax2.value = objFinalResult.Taxes[1].TaxValue;
            objJson.ejreq.receipt.total.tax3.value = objFinalResult.Taxes[2].TaxValue;
            objJson.ejreq.receipt.total.tax4.value = objFinalResult.Taxes[3].TaxValue;
            objJson.ejreq.receipt.total.tax5.value = objFinalResult.Taxes[4].TaxValue;
            objJson.ejreq.receipt.total.tax6.value = objFinalResult.Taxes[5].TaxValue;
            objJson.ejreq.receipt.total.tax7.value = objFinalResult.Taxes[6].TaxValue;
            objJson.ejreq.receipt.total.tax8.value = objFinalResult.Taxes[7].TaxValue;
            objJson.ejreq.receipt.total.tax1.net = objFinalResult.Taxes[0].TaxNet;
            objJson.ejreq.receipt.total.tax2.net = objFinalResult.Taxes[1].TaxNet;
            objJson.ejreq.receipt.total.tax3.net = objFinalResult.Taxes[2].TaxNet;
            objJson.ejreq.receipt.total.tax4.net = objFinalResult.Taxes[3].TaxNet;
            objJson.ejreq.receipt.total.tax5.net = objFinalResult.Taxes[4].TaxNet;
            objJson.ejreq.receipt.total.tax6.net = objFinalResult.Taxes[5].TaxNet;
            objJson.ejreq.receipt.total.tax7.net = objFinalResult.Taxes[6].TaxNet;
            objJson.ejreq.receipt.total.tax8.net = objFinalResult.Taxes[7].TaxNet;

            objJson.ejreq.receipt.total.paymentfield = objFinalResult.PaymentField;
            objJson.ejreq.receipt.total.paymentmode = (short)objFinalResult.PaymentMode;

            //Service Detail
            objJson.ejreq.receipt.servicedetail = new VFD.GlobalCommon.Servicedetail();
            // servicedetail is created before this check so that the sale-type override below
            // always has an object to write to. The custom fields are shifted by one: CustomField1
            // goes to customfield0, and so on up to CustomField6 in customfield5.
            if (objFinalResult.ServiceDetails != null)
            {
                objJson.ejreq.receipt.servicedetail.type = (short)objFinalResult.ServiceDetails.ServiceType;
                objJson.ejreq.receipt.servicedetail.customfield0 = objFinalResult.ServiceDetails.CustomField1;
                objJson.ejreq.receipt.servicedetail.customfield1 = objFinalResult.ServiceDetails.CustomField2;
                objJson.ejreq.receipt.servicedetail.customfield2 = objFinalResult.ServiceDetails.CustomField3;
                objJson.ejreq.receipt.servicedetail.customfield3 = objFinalResult.ServiceDetails.CustomField4;
                objJson.ejreq.receipt.servicedetail.customfield4 = objFinalResult.ServiceDetails.CustomField5;
                objJson.ejreq.receipt.servicedetail.customfield5 = objFinalResult.ServiceDetails.CustomField6;
                objJson.ejreq.receipt.servicedetail.validfrom = FormatDateTime(objFinalResult.ServiceDetails.ValidFrom);
                objJson.ejreq.receipt.servicedetail.validto = FormatDateTime(objFinalResult.ServiceDetails.ValidTo);
            }
            else
            {
                if (IsFirstAttempt)
                {
                    VFDLogger.LogErrorMessage("This device does not contain services details information");
                }
            }
            // For sale types 1, 2 and 3, WayInvoiceNum replaces what CustomField6 put in
            // customfield5, and it also fills that field when ServiceDetails was null. This step
            // must stay after the copy above, or the copy would overwrite it. For example, with
            // SaleType 2 and CustomField6 set, the request still sends WayInvoiceNum.
            if (objFinalResult.SaleType == 1 || objFinalResult.SaleType == 2 || objFinalResult.SaleType == 3)
            {
                objJson.ejreq.receipt.servicedetail.customfield5 = objFinalResult.WayInvoiceNum;
            }



            // paymentdetails is assigned only when the source list has entries; with a null or
            // empty list the field keeps the default of the Total type. Entry i mirrors
            // PaymentDetails[i].
            if (objFinalResult.PaymentDetails != null && objFinalResult.PaymentDetails.Count > 0)
            {
                objJson.ejreq.receipt.total.paymentdetails = new VFD.GlobalCommon.AdditionalPaymentDetails[objFinalResult.PaymentDetails.Count];
                for (int Loop = 0; Loop < objJson.ejreq.receipt.total.paymentdetails.Length; Loop++)
                {
                    objJson.ejreq.receipt.total.paymentdetails[Loop] = new VFD.GlobalCommon.AdditionalPaymentDetails();
                    objJson.ejreq.receipt.total.paymentdetails[Loop].amt = objFinalResult.PaymentDetails[Loop].Amount;
                    objJson.ejreq.receipt.total.paymentdetails[Loop].desc = objFinalResult.PaymentDetails[Loop].Description;
                    objJson.ejreq.receipt.total.paymentdetails[Loop].mode = objFinalResult.PaymentDetails[Loop].Mode;
                }
            }

            // Location and Gps are sent as empty objects; no coordinates are copied from
            // objFinalResult.
            objJson.ejreq.receipt.location = new VFD.GlobalCommon.Location();
            objJson.ejreq.receipt.location.gps = new VFD.GlobalCommon.Gps();

            objJson.ejreq.logdate = objFinalResult.LogDate;
            objJson.ejreq.receipt.fullrec = objFinalResult.ReceiptContents;

            // SignObj is the serialized source CapturedData, not the request built above. That is
            // the JSON form GetLocalVerifiedReceipts and ParseCapturedDataObject deserialize from
            // a stored SignObj. It is computed on every attempt; only logging it depends on
            // IsFirstAttempt.
            SignObj = Newtonsoft.Json.JsonConvert.SerializeObject(objFinalResult);
            if (IsFirstAttempt)
            {
                VFDLogger.LogInfoMessage("SignObj: " + SignObj);
            }

            return objJson;
        }

        /// <summary>
        /// Builds the credit note version of the receipt request. The request, credit note and
        /// total come from the v1_2 types, while items, taxes, device info and location still use
        /// VFD.GlobalCommon. It copies the same totals, counters, items and taxes as
        /// _GetSignRequestObject but carries no payee, customer, service detail, receipt type or
        /// payment fields. Like the receipt builder it has no catch, so bad input throws to the
        /// caller, and IsFirstAttempt only controls logging.
        /// </summary>
        public static VFD.GlobalCommon.v1_2.CreditNoteSignRequestJson _GetSignRequestObjectforCreditNote(Torvemex.VFDBox.Kernel.CapturedData objFinalResult, out string SignObj, bool IsFirstAttempt = true)
        {

            VFD.GlobalCommon.v1_2.CreditNoteSignRequestJson objJson = new VFD.GlobalCommon.v1_2.CreditNoteSignRequestJson();
            objJson.cnreq = new VFD.GlobalCommon.v1_2.CnRequest();
            objJson.cnreq.deviceinfo = new VFD.GlobalCommon.DeviceInfo();
            objJson.cnreq.creditnote = new VFD.GlobalCommon.v1_2.CreditNote();
            objJson.cnreq.creditnote.total = new VFD.GlobalCommon.v1_2.Total();
            objJson.cnreq.creditnote.items = new VFD.GlobalCommon.Items();
            objJson.cnreq.creditnote.total.grandtotal = objFinalResult.Total;
            objJson.cnreq.creditnote.total.subtotal = objFinalResult.SubTotal;
            objJson.cnreq.creditnote.total.disc = objFinalResult.Discount;
            objJson.cnreq.creditnote.total.disctype = objFinalResult.DiscountType;
            // The credit note number is taken from InvoiceNumber, and refinvoicenum links it to
            // the credited invoice through ReferenceInvoiceNumber.
            objJson.cnreq.creditnote.cnnum = objFinalResult.InvoiceNumber;
            objJson.cnreq.creditnote.date = FormatDateTime(objFinalResult.InvoiceDate);
            objJson.cnreq.creditnote.refinvoicenum = objFinalResult.ReferenceInvoiceNumber;
            objJson.cnreq.deviceinfo.dutyroaster = objFinalResult.DutyRoaster;
            objJson.cnreq.deviceinfo.regid = objFinalResult.RegId;
            objJson.cnreq.creditnote.dc = (int)objFinalResult.DC;
            objJson.cnreq.creditnote.gc = (int)objFinalResult.GC;
            objJson.cnreq.creditnote.znum = (int)objFinalResult.ZNum;
            objJson.cnreq.creditnote.total.currency = objFinalResult.Currency;
            objJson.cnreq.creditnote.total.rate = objFinalResult.ExcRate;
            objJson.cnreq.creditnote.total.grandtotalbase = objFinalResult.TotalBase;

            //Items
            if (objFinalResult.InvoiceItems != null)
            {
                // Same sizing rule as for receipts: one request item per source item, in the same
                // order, and an empty array for an empty source.
                objJson.cnreq.creditnote.items.item = new VFD.GlobalCommon.Item[objFinalResult.InvoiceItems.Length];
                if (objFinalResult.InvoiceItems.Length > 0)
                {
                    //Items
                    for (int Loop = 0; Loop < objFinalResult.InvoiceItems.Length; Loop++)
                    {
                        if (IsFirstAttempt)
                        {
                            VFDLogger.LogInfoMessage("Items[" + Loop.ToString());
                            VFDLogger.LogInfoMessage("        ItemId: " + objFinalResult.InvoiceItems[Loop].ItemCode);
                            VFDLogger.LogInfoMessage("      ItemDesc: " + objFinalResult.InvoiceItems[Loop].ItemDesc);
                            VFDLogger.LogInfoMessage("       ItemQty: " + objFinalResult.InvoiceItems[Loop].ItemQuantity.ToString());
                            VFDLogger.LogInfoMessage("   ItemTaxCode: " + objFinalResult.InvoiceItems[Loop].ItemTaxType);
                            VFDLogger.LogInfoMessage("       ItemAmt: " + objFinalResult.InvoiceItems[Loop].Amount.ToString());
                            VFDLogger.LogInfoMessage("       ItemUOM: " + objFinalResult.InvoiceItems[Loop].ItemUnitOfMeasurement);
                        }
                        objJson.cnreq.creditnote.items.item[Loop] = new VFD.GlobalCommon.Item();
                        objJson.cnreq.creditnote.items.item[Loop].id = objFinalResult.InvoiceItems[Loop].ItemCode;
                        objJson.cnreq.creditnote.items.item[Loop].desc = objFinalResult.InvoiceItems[Loop].ItemDesc;
                        objJson.cnreq.creditnote.items.item[Loop].qty = objFinalResult.InvoiceItems[Loop].ItemQuantity;
                        objJson.cnreq.creditnote.items.item[Loop].taxcode = objFinalResult.InvoiceItems[Loop].ItemTaxType;
                        objJson.cnreq.creditnote.items.item[Loop].amt = objFinalResult.InvoiceItems[Loop].Amount;
                        objJson.cnreq.creditnote.items.item[Loop].uom = objFinalResult.InvoiceItems[Loop].ItemUnitOfMeasurement;
                        objJson.cnreq.creditnote.items.item[Loop].disc = objFinalResult.InvoiceItems[Loop].PerItemDiscount;
                        objJson.cnreq.creditnote.items.item[Loop].disctype = objFinalResult.InvoiceItems[Loop].DiscountType;
                        objJson.cnreq.creditnote.items.item[Loop].hsn = objFinalResult.InvoiceItems[Loop].HSN;
                    }
                }
            }
            else
            {
                // A null item list becomes an empty array; here the message is logged at info
                // level, and the request is still returned.
                objJson.cnreq.creditnote.items.item = new VFD.GlobalCommon.Item[0];
                if (IsFirstAttempt)
                {
                    VFDLogger.LogInfoMessage("No items in this process,you cannot send blank invoices to TRA");
                }
            }


            // As for receipts, Taxes must hold at least eight entries, read by position into tax1
            // to tax8.
            objJson.cnreq.creditnote.total.tax1 = new VFD.GlobalCommon.Tax1();
            objJson.cnreq.creditnote.total.tax2 = new VFD.GlobalCommon.Tax2();
            objJson.cnreq.creditnote.total.tax3 = new VFD.GlobalCommon.Tax3();
            objJson.cnreq.creditnote.total.tax4 = new VFD.GlobalCommon.Tax4();
            objJson.cnreq.creditnote.total.tax5 = new VFD.GlobalCommon.Tax5();
            objJson.cnreq.creditnote.total.tax6 = new VFD.GlobalCommon.Tax6();
            objJson.cnreq.creditnote.total.tax7 = new VFD.GlobalCommon.Tax7();
            objJson.cnreq.creditnote.total.tax8 = new VFD.GlobalCommon.Tax8();
            objJson.cnreq.creditnote.total.tax1.value = objFinalResult.Taxes[0].TaxValue;
            objJson.cnreq.creditnote.total.tax2.value = objFinalResult.Taxes[1].TaxValue;
            objJson.cnreq.creditnote.total.tax3.value = objFinalResult.Taxes[2].TaxValue;
            objJson.cnreq.creditnote.total.tax4.value = objFinalResult.Taxes[3].TaxValue;
            objJson.cnreq.creditnote.total.tax5.value = objFinalResult.Taxes[4].TaxValue;
            objJson.cnreq.creditnote.total.tax6.value = objFinalResult.Taxes[5].TaxValue;
            objJson.cnreq.creditnote.total.tax7.value = objFinalResult.Taxes[6].TaxValue;
            objJson.cnreq.creditnote.total.tax8.value = objFinalResult.Taxes[7].TaxValue;
            objJson.cnreq.creditnote.total.tax1.net = objFinalResult.Taxes[0].TaxNet;
            objJson.cnreq.creditnote.total.tax2.net = objFinalResult.Taxes[1].TaxNet;
            objJson.cnreq.creditnote.total.tax3.net = objFinalResult.Taxes[2].TaxNet;
            objJson.cnreq.creditnote.total.tax4.net = objFinalResult.Taxes[3].TaxNet;
            objJson.cnreq.creditnote.total.tax5.net = objFinalResult.Taxes[4].TaxNet;
            objJson.cnreq.creditnote.total.tax6.net = objFinalResult.Taxes[5].TaxNet;
            objJson.cnreq.creditnote.total.tax7.net = objFinalResult.Taxes[6].TaxNet;
            objJson.cnreq.creditnote.total.tax8.net = objFinalResult.Taxes[7].TaxNet;

            // Empty location and GPS objects, as in the receipt request.
            objJson.cnreq.creditnote.location = new VFD.GlobalCommon.Location();
            objJson.cnreq.creditnote.location.gps = new VFD.GlobalCommon.Gps();

            objJson.cnreq.logdate = objFinalResult.LogDate;
            objJson.cnreq.creditnote.fullrec = objFinalResult.ReceiptContents;

            // SignObj again holds the serialized CapturedData, so credit notes and receipts share
            // one stored format.
            SignObj = Newtonsoft.Json.JsonConvert.SerializeObject(objFinalResult);
            if (IsFirstAttempt)
            {
                VFDLogger.LogInfoMessage("SignObj: " + SignObj);
            }

            return objJson;
        }

        /// <summary>
        /// Collects both kinds of offline-signed documents for one TIN by delegating to the receipt
        /// reader and the credit note reader. Nothing is caught here, so any exception from those
        /// readers reaches the caller.
        /// </summary>
        public static void GetLocalSignedReceipts(string BusinessTIN, string TinIdentifier,
        out List<VFD.GlobalCommon.OfflineSignRequestJson> lReceipts,
        out List<int> ReceiptSaleType,
        out List<int> RectType,
        out List<VFD.GlobalCommon.v1_2.CreditNoteOfflineSignRequestJson> lCreditNotes,
        out List<int> CreditNoteSaleType)
        {
            // These empty lists assign the out parameters up front; the two calls below must
            // assign their own out arguments, so all five are replaced.
            lReceipts = new List<VFD.GlobalCommon.OfflineSignRequestJson>();
            lCreditNotes = new List<VFD.GlobalCommon.v1_2.CreditNoteOfflineSignRequestJson>();
            ReceiptSaleType = new List<int>();
            RectType = new List<int>();
            CreditNoteSaleType = new List<int>();
            lReceipts = GetLocalVerifiedReceiptsAsSignReqObject(BusinessTIN, TinIdentifier, out ReceiptSaleType, out RectType);
            lCreditNotes = GetLocalVerifiedReceiptsAsCreditNoteSignReqObject(BusinessTIN, TinIdentifier, out CreditNoteSaleType);
        }

        /// <summary>
        /// Returns the raw offline-signed rows of one receipt type for BusinessTin, taken directly
        /// from the store. TinIdentifier appears only in the error log. A store failure is logged
        /// and gives an empty list, so callers cannot tell an error apart from having nothing to
        /// upload.
        /// </summary>
        public static List<InvoiceSignData> GetLocallySignedReceipt(string BusinessTin, string TinIdentifier, int ReceiptType)
        {
            List<InvoiceSignData> m_lClaims = new List<InvoiceSignData>();
            try
            {
                //Read The All Invoice 
                m_lClaims = VFD.DBManager.ManageInvoiceSignData.lOfflineSignedInvoice(BusinessTin, ReceiptType);
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error getting Local Sign Receipts for " + TinIdentifier + " with TIN " + BusinessTin);
                VFDLogger.LogErrorMessage(ex.Message);
            }
            return m_lClaims;
        }

        /// <summary>
        /// Works like GetLocallySignedReceipt but selects stored rows by fiscal day instead of
        /// receipt type; errors likewise give an empty list.
        /// </summary>
        public static List<InvoiceSignData> GetAllLocallySignedReceipt(string BusinessTin, string TinIdentifier,int CurrentFiscalDay)
        {
            List<InvoiceSignData> m_lClaims = new List<InvoiceSignData>();
            try
            {
                //Read The All Invoice 
                m_lClaims = VFD.DBManager.ManageInvoiceSignData.lOfflineSignedInvoiceDayWise(BusinessTin, CurrentFiscalDay);
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Error getting Local Sign Receipts for " + TinIdentifier + " with TIN " + BusinessTin);
                VFDLogger.LogErrorMessage(ex.Message);
            }
            return m_lClaims;
        }

        /// <summary>
        /// Loads offline-signed rows of one receipt type and turns each stored SignObj back into a
        /// CapturedData. The four lists are parallel: index i of SaleType, RectType and OfflineProp
        /// describes lReceipts[i], because all four are added to together, and only after a row
        /// parses.
        /// </summary>
        public static List<CapturedData> GetLocalVerifiedReceipts(string BusinessTin, string TinIdentifier,int RecType,
            out List<int> SaleType,
            out List<int> RectType,
            out List<OfflineSignProperties> OfflineProp)
        {
            List<CapturedData> lReceipts = new List<CapturedData>();
            SaleType = new List<int>();
            RectType = new List<int>();
            OfflineProp = new List<OfflineSignProperties>();
            try
            {
                //Read The All Invoice 
                List<InvoiceSignData> lClaims = new List<InvoiceSignData>();
                lClaims = VFD.DBManager.ManageInvoiceSignData.lOfflineSignedInvoice(BusinessTin, RecType);

                // An empty result skips the loop and returns four empty lists.
                if (lClaims.Count > 0)
                {
                    VFDLogger.LogInfoMessage("Processing " + lClaims.Count.ToString() + " offline receipts for " + BusinessTin);
                    foreach (InvoiceSignData claim in lClaims)
                    {
                        // A row whose SignObj deserializes to null, or is malformed JSON, is
                        // logged and skipped in every list, so the lists stay aligned and the
                        // loop goes on.
                        CapturedData receipt = null;
                        try
                        {
                            receipt = (CapturedData)Newtonsoft.Json.JsonConvert.DeserializeObject(claim.SignObj, typeof(CapturedData));
                        }
                        catch (Exception exRow)
                        {
                            VFDLogger.LogErrorMessage(exRow.Message);
                        }
                        if (receipt == null)
                        {
                            VFDLogger.LogErrorMessage("_CreateCapturedDataPacket, Sign request object is not valid JSON String");
                        }
                        else
                        {
                            // Hash and QRCString from the stored row are kept in OfflineProp next
                            // to the receipt, so the caller gets them without reading the store
                            // again.
                            OfflineSignProperties op = new OfflineSignProperties();
                            op.Hash = claim.Hash;
                            op.QRC = claim.QRCString;
                            lReceipts.Add(receipt);
                            SaleType.Add(claim.SaleType);
                            RectType.Add(claim.RectType);
                            OfflineProp.Add(op);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a null list from the store failing at Count, is logged,
                // and the lists built so far are returned instead of an exception.
                VFDLogger.LogErrorMessage("Error getting Local Sign Receipts for " + TinIdentifier + " with TIN " + BusinessTin);
                VFDLogger.LogErrorMessage(ex.Message);
            }

            return lReceipts;
        }

        /// <summary>
        /// Reads the customer name and TIN back from a stored SignObj string. It returns null when
        /// the JSON gives no object or parsing fails. When the receipt has no customer, it returns
        /// a ParsedInvoiceData with unset customer fields. Callers must check for null before using
        /// the result.
        /// </summary>
        public static ParsedInvoiceData ParseCapturedDataObject(string SignReqObject)
        {
            ParsedInvoiceData ParseInvoice = null;
            try
            {
                CapturedData receipt = (CapturedData)Newtonsoft.Json.JsonConvert.DeserializeObject(SignReqObject, typeof(CapturedData));
                if (receipt == null)
                {
                    VFDLogger.LogErrorMessage("_CreateCapturedDataPacket, Sign request object is not valid JSON String");
                    return ParseInvoice;
                }
                ParseInvoice = new ParsedInvoiceData();
                if (receipt.Customer != null)
                {
                    ParseInvoice.CustomerName = receipt.Customer.Name;
                    // The customer TIN is returned as CustomerPIN.
                    ParseInvoice.CustomerPIN = receipt.Customer.TIN;
                }
                
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Can't parse the captured data object to extract customer details");
                VFDLogger.LogErrorMessage(ex.Message);
                ParseInvoice = null;
            }
            return ParseInvoice;
        }
    }
}
