/*
 * Supplies the key strings that name invoice fields, each passed through Lang.To at the moment the
 * property is read. Nothing is cached, so every get calls Lang.To again and reflects whatever it
 * returns then. The tax fields come in eight numbered bands, 0 to 7, each with a Net and a Val
 * entry, followed by tax-free, customer, payment, discount, name and invoice identity fields. The
 * instance constructor exists, but every member is static, so no instance is needed.
 */
namespace Torvemex.VFDBox.Common
{
    public class InvoiceConstants
    {
        public InvoiceConstants() { }
        public static string TotalGross
        {
            get
            {
                // Every getter follows this form, a fixed key string passed to Lang.To, so
                // renaming a property is harmless but changing a key string changes which entry is
                // looked up.
                return Lang.To("InvoiceTotalGross");
            }
        }
        public static string TaxGross
        {
            get
            {
                return Lang.To("InvoiceTaxGross");
            }
        }
        /// <summary>
        /// Band 0 starts here; bands 1 to 7 repeat the Net then Val pattern with the number changed
        /// in both property name and key.
        /// </summary>
        public static string Tax0Net
        {
            get
            {
                return Lang.To("InvoiceTax0Net");
            }
        }
        public static string Tax0Val
        {
            get
            {
                return Lang.To("InvoiceTax0Val");
            }
        }
        public static string Tax1Net
        {
            get
            {
                return Lang.To("InvoiceTax1Net");
            }
        }
        public static string Tax1Val
        {
            get
            {
                return Lang.To("InvoiceTax1Val");
            }
        }
        public static string Tax2Net
        {
            get
            {
                return Lang.To("InvoiceTax2Net");
            }
        }
        public static string Tax2Val
        {
            get
            {
                return Lang.To("InvoiceTax2Val");
            }
        }
        public static string Tax3Net
        {
            get
            {
                return Lang.To("InvoiceTax3Net");
            }
        }
        public static string Tax3Val
        {
            get
            {
                return Lang.To("InvoiceTax3Val");
            }
        }
        public static string Tax4Net
        {
            get
            {
                return Lang.To("InvoiceTax4Net");
            }
        }
        public static string Tax4Val
        {
            get
            {

                return Lang.To("InvoiceTax4Val");
            }
        }
        public static string Tax5Net
        {
            get
            {
                return Lang.To("InvoiceTax5Net");
            }
        }
        public static string Tax5Val
        {
            get
            {

                return Lang.To("InvoiceTax5Val");
            }
        }
        public static string Tax6Net
        {
            get
            {
                return Lang.To("InvoiceTax6Net");
            }
        }
        public static string Tax6Val
        {
            get
            {
                return Lang.To("InvoiceTax6Val");
            }
        }
        public static string Tax7Net
        {
            get
            {
                return Lang.To("InvoiceTax7Net");
            }
        }
        public static string Tax7Val
        {
            get
            {
                return Lang.To("InvoiceTax7Val");
            }
        }
        public static string TaxFreeNet
        {
            get
            {
                // The key string here ends in Amout rather than Net; any resource table or caller
                // must use it exactly as written.
                return Lang.To("InvoiceTaxfreeAmout");
            }
        }
        public static string CustomerTin
        {
            get
            {
                return Lang.To("InvoiceCustomerTIN");
            }
        }
        /// <summary>
        /// Cash, Cheque and Card are separate keys, one per payment form.
        /// </summary>
        public static string Cash
        {
            get
            {
                return Lang.To("InvoiceCash");
            }
        }
        public static string Cheque
        {
            get
            {
                return Lang.To("InvoiceCheque");
            }
        }
        public static string Card
        {
            get
            {
                return Lang.To("InvoiceCard");
            }
        }
        public static string Discount
        {
            get
            {
                return Lang.To("InvoiceDiscount");
            }
        }
        /// <summary>
        /// NameIdentifier1 and NameIdentifier2 differ only in the trailing digit of their keys.
        /// </summary>
        public static string NameIdentifier1
        {
            get
            {
                return Lang.To("InvoiceNameIdentifier1");
            }
        }
        public static string NameIdentifier2
        {
            get
            {
                return Lang.To("InvoiceNameIdentifier2");
            }
        }
        public static string InvoiceNumber
        {
            get
            {
                // Every key here carries the Invoice prefix, which gives the doubled
                // InvoiceInvoiceNumber.
                return Lang.To("InvoiceInvoiceNumber");
            }
        }
        public static string VendorTin
        {
            get
            {
                return Lang.To("InvoiceVendorTIN");
            }
        }
    }
}
