/*
 * The kernel's message texts (its resource file is not in the tree): the log lines that the item
 * readers add to their message lists, and the PDF library's licence key, left as the redacted
 * placeholder.
 */
namespace Torvemex.VFDBox.Kernel
{
    internal static class Resources
    {
        public const string LicenseKey = "<DOCOTIC-LICENSE-KEY>";
        public const string NO_TWC_COMP_TEXTS_FOUND = "No texts found on page ";
        public const string ITEM_TAG_DESC_MISSING = "Item description tag is missing";
        public const string NO_INV_ITEMS_FOUND = "No invoice items found";
        public const string MERGED_TWC_COMPONENT_MISSING = "PDF document not found: ";
        public const string DATA_GRAB_EXCEPTION = "Item capture failed: ";
        public const string DATA_GRAB_STACK_TRACE = "Stack trace: ";
        public const string PDF_TWC_COMPONENT_NULL = "PDF document is null";
        public const string PDF_TWC_NO_PAGES = "PDF document has no pages";
        public const string INV_ITEM_TAGS_FOUND = "Item header tags found";
        public const string STARTING_ITEM_READ = "Starting item read";
        public const string DESC_TAG_FOUND = "Item end tag found";
        public const string DESC_CONTROLLED_ID_FOUND = "Description text found: ";
        public const string DATA_CAPTURE_HEADER_NOT_FOUND_ERROR = "Item grid header not found on page";
        public const string DATA_CAPTURE_PDF_FOOTER_CHECK_FAILED = "Item grid footer check failed: ";
        public const string DATA_CAPTURING_PARSING_ERROR = "Item grid parsing error: ";
        public const string DATA_CAPTURING_UNIT_MISMATCH_WITH_CONFIGURE = "Unit does not match the configured units: ";
        public const string DATA_CAPTURING_READ_AS = " read as ";
        public const string DATA_CAPTURING_GRID_VALUE_CAPTURING = "Item grid value ";
    }
}
