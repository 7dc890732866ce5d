/*
 * Separators that TextCapture uses to cut words and word groups out of a receipt line: a single
 * space ends a numeric word, a double space ends a group such as a date written in pieces.
 */
namespace Torvemex.VFDBox.Core.Common
{
    public static class ConstStrings
    {
        public const string wordSplitStringsForDate = "  ";
        public const string wordSplitStringsForNumeric = " ";
    }
}
