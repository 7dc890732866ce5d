/*
 * Fixed values the capture engine reads: model defaults and the GuiRuleType labels of the tax
 * tags (Torvemex.VFDBox.Common InvoiceTagTableEntry.GuiRuleType spells a rule without RULE_ and with spaces), the
 * tax type names of the tax configuration, the column separators of the rendered text, the item
 * grid's multi-page setting, and the training error codes under the names A2AClasses uses.
 */
using System.Collections.Generic;
using Torvemex.VFDBox.Common.Xml;

namespace Torvemex.VFDBox.Kernel
{
    internal static class ModelConstants
    {
        public const string DefaultItemQuantity = "1";
        public const string DefaultPaymentModeID = "1";
        public const string GUI_Tax_1 = "TAX 1 VALUE";
        public const string GUI_Tax_2 = "TAX 2 VALUE";
        public const string GUI_Tax_3 = "TAX 1 NET";
        public const string GUI_Tax_4 = "TAX 2 NET";
        public const string GUI_Tax_5 = "TAX 3 NET";
    }

    internal static class VFDEssentials
    {
        public const string TAX_TYPE_DIRECT = "direct";
        public const string TAX_TYPE_INDIRECT = "indirect";
        public const string TAX_TYPE_EXEMPT = "exempt";
        public const string TAX_TYPE_ERA = "era";
        public const string TAX_TYPE_STAX = "tax5";
        public const string TAX_TYPE_TAX6 = "tax6";
        public const string TAX_TYPE_TAX7 = "tax7";
        public const string TAX_TYPE_TAX8 = "tax8";
    }

    internal static class Constants
    {
        public const string COLUMN_SEPARATOR = DataCapturing.Delimiter;
        public const string PLACEHOLDER = "\t";
    }

    internal static class TwcItemReadingGridMultiPageSettings
    {
        public const int NonGridMultiPageHaving = (int)ItemGridMultipageType.ITEM_GRID_TOKENS_PRESENT_ONLY_ON_FIRST_PAGE;
    }

    public static class VFDErrors
    {
        public enum Errors : long
        {
            ERR_TOKENTEXT_IS_NOTSELECTED = TrainingErrors.TAG_TEXT_NULL_OR_EMPTY,
            ERR_TOKENVALUE_IS_NOTSELECTED = TrainingErrors.TAG_TEXT_VALUE_NULL_OR_EMPTY,
            ERR_DATE_NOT_ACCORDING_TO_FORMAT = TrainingErrors.DATE_IS_NOT_IN_GIVEN_FORMAT,
            ERR_TIN_FORMAT_NOT_MATCHING = TrainingErrors.TIN_IS_NOT_IN_ALLOWED_FORMAT,
            ERR_NO_CURRENCY_LIST = TrainingErrors.FAILED_TO_GET_ALLOWED_CURRENCY_LIST,
            ERR_CURRENCY_DOESNT_MATCH_WITH_THE_CURRENCY_CODES_OF_TENANT = TrainingErrors.CAPTURED_VALUE_IS_NOT_ALLOWED_CURRENCY,
            ERR_TOKENVALUE_INVALID = TrainingErrors.CAPTURED_DECIMAL_VALUE_CONTAINS_INVALID_FRACTION_VALUE,
            ERR_TOKENVALUE_CANT_BE_PARSED = TrainingErrors.CAPTURED_VALUE_IS_NOT_VALID_DECIMAL_VALUE,
            ERR_CURRENCY_NOT_VLIDATED = TrainingErrors.CURRENCY_SYMBOL_NOT_FOUND_WITH_GRANDTOTAL_AMOUNT_FORMAT2,
            ERR_TOKENVALUE_IS_NOT_FOUND = TrainingErrors.CAPTURED_VALUE_IS_NOT_CAPTURABLE,
            ERR_UNABLE_TO_CREATE_TOKENVALUE_OF_INVOICE = TrainingErrors.UNKNOWN_ERROR_WHILE_TRAINING
        }
    }

    /// <summary>
    /// A synonym found in the rendered text: the row it was found in, and the whole row's text.
    /// </summary>
    internal class RectItem
    {
        public Coordinates TextRect { get; set; }
        public string RowText { get; set; }
    }

    /// <summary>
    /// A label synonym of a training token with every row it occurs in.
    /// </summary>
    internal class TokenSearchItem
    {
        public string SearchText { get; set; }
        public List<RectItem> RectItemList { get; set; }
    }
}
