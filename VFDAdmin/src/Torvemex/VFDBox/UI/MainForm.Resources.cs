/*
 * The designer's resource strings (Properties.Resources). Their .resx is not in the tree, so their
 * texts are unknown: each, like the admin UI's other missing messages, gives its own name.
 */
namespace Torvemex.VFDBox.UI.Properties
{
    /// <summary>
    /// Every getter returns a compile-time constant produced by nameof, so renaming a property also
    /// changes the text callers receive, and no culture-based lookup takes place.
    /// </summary>
    public static class Resources
    {
        public static string MainForm_ConfigInvoiceType_INVOICE_NO { get { return nameof(MainForm_ConfigInvoiceType_INVOICE_NO); } }
        public static string MainForm_ConfigInvoiceType_INVOICE_Number { get { return nameof(MainForm_ConfigInvoiceType_INVOICE_Number); } }
        public static string MainForm_ConfigInvoiceType_ORDER_NO { get { return nameof(MainForm_ConfigInvoiceType_ORDER_NO); } }
        public static string MainForm_ConfigInvoiceType_Order_Number { get { return nameof(MainForm_ConfigInvoiceType_Order_Number); } }
        /// <summary>
        /// The IsRuleValid keys differ only in their suffix, and each returns exactly its own name,
        /// such as "MainForm_IsRuleValid__comma", so no two keys share a text.
        /// </summary>
        public static string MainForm_IsRuleValid__ { get { return nameof(MainForm_IsRuleValid__); } }
        public static string MainForm_IsRuleValid__comma { get { return nameof(MainForm_IsRuleValid__comma); } }
        public static string MainForm_IsRuleValid__dot { get { return nameof(MainForm_IsRuleValid__dot); } }
        public static string MainForm_IsRuleValid_TinText { get { return nameof(MainForm_IsRuleValid_TinText); } }
        public static string MainForm_NumberExtractionRegex { get { return nameof(MainForm_NumberExtractionRegex); } }
        /// <summary>
        /// The four ReverseSearch names differ only in underscore and "n" placement, yet each
        /// returns a distinct string.
        /// </summary>
        public static string MainForm_ReverseSearch_n___ { get { return nameof(MainForm_ReverseSearch_n___); } }
        public static string MainForm_ReverseSearch___n___ { get { return nameof(MainForm_ReverseSearch___n___); } }
        public static string MainForm_ReverseSearch_n___n___ { get { return nameof(MainForm_ReverseSearch_n___n___); } }
        public static string MainForm_ReverseSearch____n { get { return nameof(MainForm_ReverseSearch____n); } }
    }
}
