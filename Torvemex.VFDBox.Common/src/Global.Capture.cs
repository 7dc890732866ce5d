/*
 * The part of Global that the capture kernel (Torvemex.VFDBox.Kernel) reads: the amount formats, the sale types
 * (numbered as the kernel's GetSaleType returns them: 0 none found, 1 export, 2 diplomat, 3
 * humanitarian), the currency IBC flag, and the tokens that split captured text into columns.
 */
namespace Torvemex.VFDBox.Common
{
    public partial class Global
    {
        public enum AmountFormat
        {
            _Normal = 1,
            BilalDecoding = 2
        }

        public enum SaleType
        {
            i_Taxable = 0,
            ii_ZeroRated = 1,
            iii_TaxFreeSale = 2,
            iv_NotSubjectToVat = 3,
            v_ExpCustomFromEastAfrica = 4
        }

        public enum IBC
        {
            No = 0,
            Yes = 1
        }

        public const string DuplicateStringToken = " ";
        public const char DuplicateStringCharToken = ' ';
        public const string NegativeToken1 = "-";
        public const string NegativeToken2 = "(";
        public const string LineFeedChar = "\n";
        public const string CarriageReturnChar = "\r";
    }
}
