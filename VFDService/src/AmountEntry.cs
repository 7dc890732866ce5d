/// <summary>
/// Pairs a text label with a decimal amount, both set through the constructor and kept as public
/// fields.
/// </summary>
public sealed class AmountEntry
{
    public string Label;
    public decimal Amount;

    public AmountEntry(string label, decimal amount)
    {
        Label = label;
        Amount = amount;
    }
}
