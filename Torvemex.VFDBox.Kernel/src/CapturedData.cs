/*
 * Holds one captured receipt or invoice as settable properties that other code fills and reads;
 * AddInvoiceItemData is the only logic. The Is...Available and Is...Captured flags record which
 * parts of the receipt were found, apart from the values themselves, so a zero or null value can
 * be told from one that was never captured.
 */
using System;
using System.Collections.Generic;
using Torvemex.SignProcess.Core;

namespace Torvemex.VFDBox.Kernel
{
    public class CapturedData
    {
        public ReceiptIdentifier ReceiptType { get; set; }
        public UserData Customer { get; set; }
        public UserData Payee { get; set; }
        public decimal SubTotal { get; set; }
           
        public string Currency { get;  set; }
           
        public decimal ExcRate { get;  set; }
     
        public string PaymentField { get;  set; }           

        public List<InvoiceItemData> lstInvoiceItems { get; set; }
        public ServiceDetailsData ServiceDetails { get; set; }

        public string InvoiceNumber { get; set; }
        public DateTime InvoiceDate { get; set; }
        public long PaymentMode { get; set; }

        public TaxData[] Taxes { get; set; }         

        public string VendorTIN { get; set; }
        public string CapturedVendorTIN { get; set; }
        public string capturedCustomerTIN { get; set; }
         
        public decimal Total { get; set; }
        public decimal TotalBase { get; set; }         
        public decimal Discount { get; set; }
        public short DiscountType { get; set; }

        public string ReferenceInvoiceNumber { get; set; }

        public int SaleType { get; set; }
        public string WayInvoiceNum { get; set; }

        public string ReferenceID { get; set; }
        
        public bool IsSaleTypeAmbiguous { get; set; }
        public bool IsSubtotalTokenAvailable { get; set; }
        public bool IsSubtotalDiscountTokenAvailable { get; set; }

        public bool IsCurrencyTokenAvailable { get; set; }


        public bool IsAnyTaxNetCaptured { get; set; }        
        public bool IsAnyTaxValueCaptured { get; set; }        

        public bool IsExNetCaptured { get; set; }

        public string ReceiptContents { get; set; }

        public long GC { get; set; }
        public long DC { get; set; }
        public long ZNum { get; set; }
        public string DutyRoaster { get; set; }
        public string RegId { get; set; }
        public string LogDate { get; set; }
        public int PageSize { get; set; }
        public AssumptionOutcome AssumptionKey { get; set; }

        public List<PaymentDetails> PaymentDetails { get; set; }

        /// <summary>
        /// Kept apart from lstInvoiceItems: AddInvoiceItemData never fills this array, and nothing
        /// here keeps the two in step.
        /// </summary>
        public InvoiceItemData[] InvoiceItems { get; set; }

        /// <summary>
        /// Replaces the list with the caller's reference rather than appending or copying, so later
        /// changes to the argument show through here. Passing null leaves lstInvoiceItems null,
        /// because the list made just before is overwritten at once.
        /// </summary>
        public void AddInvoiceItemData(List<InvoiceItemData> InvoiceItems)
        {
            if (lstInvoiceItems == null) { lstInvoiceItems = new List<InvoiceItemData>(); }
            lstInvoiceItems = InvoiceItems;
        }
    }
}
