/// <summary>
/// Groups net and tax totals, an array of tax rates and an AmountSet as private state.
/// </summary>
internal sealed class TaxSummary
{
    private decimal netTotal;
    private decimal taxTotal;
    private decimal[] taxRates;
    private AmountSet amounts;
}
