/*
 * The named constants of StringTable that SettingsForm uses, written from their names and callers:
 * number and date-format separators, the date segment letters (first letter of a segment,
 * lower-cased), the masked-token character, the default exchange rate and the five-part
 * format of a date/amount template row. Key is the XTea key of the saved proxy passcode and
 * auth token, the same as Global.SecurityKey.
 */
public static partial class StringTable
{
    public static readonly string Key = Torvemex.VFDBox.Common.Global.SecurityKey;
    public const string Value = ".";
    public const string Comma = ",";
    public const string MaskChar = "*";
    public const string ExChangeRate = "1";
    public const string ExChangeRateOne = "1";
    public const string NoVatReasonCodeSplit = "-";
    public const string IdArrSplitString = "/";
    public const string QooutedStringRight = " ";
    public const string QooutedSingleStringLeft = "'";
    public const string DayFD = "d";
    public const string MonthFM = "m";
    public const string YearFY = "y";
    public const string ItemNameClass = "yyyy";
    public const string RateClass = "MM";
    public const string QtyClass = "dd";
    public const string AppenderScaffold = "{0}{1}{2}{3}{4}";
    public const string AmountSeperatorSingleLine = "1";
    public const string AmountSeperatorThousandSignal = "000";
}
