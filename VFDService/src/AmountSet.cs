/// <summary>
/// Holds eight separate decimal amounts for one transaction, covering payment types, adjustments
/// such as discount and rounding, tax and change. Every getter returns its field unchanged, and
/// every setter overwrites only its own field. No setter recalculates another amount, so nothing
/// here keeps the eight values consistent with each other. For example, setting cash to 50 and card
/// to 30 leaves the change amount as it was. Because the type is decimal, fractions such as 0.10
/// are kept exactly, without binary rounding.
/// </summary>
internal sealed class AmountSet
{
    private decimal cashAmount;
    private decimal cardAmount;
    private decimal voucherAmount;
    private decimal discountAmount;
    private decimal taxAmount;
    private decimal serviceAmount;
    private decimal roundingAmount;
    private decimal changeAmount;

    public decimal GetCashAmount()
    {
        return cashAmount;
    }

    public void SetCashAmount(decimal value)
    {
        cashAmount = value;
    }

    public decimal GetCardAmount()
    {
        return cardAmount;
    }

    public void SetCardAmount(decimal value)
    {
        cardAmount = value;
    }

    public decimal GetVoucherAmount()
    {
        return voucherAmount;
    }

    public void SetVoucherAmount(decimal value)
    {
        voucherAmount = value;
    }

    public decimal GetDiscountAmount()
    {
        return discountAmount;
    }

    public void SetDiscountAmount(decimal value)
    {
        discountAmount = value;
    }

    public decimal GetTaxAmount()
    {
        return taxAmount;
    }

    public void SetTaxAmount(decimal value)
    {
        taxAmount = value;
    }

    public decimal GetServiceAmount()
    {
        return serviceAmount;
    }

    public void SetServiceAmount(decimal value)
    {
        serviceAmount = value;
    }

    public decimal GetRoundingAmount()
    {
        return roundingAmount;
    }

    public void SetRoundingAmount(decimal value)
    {
        roundingAmount = value;
    }

    public decimal GetChangeAmount()
    {
        return changeAmount;
    }

    public void SetChangeAmount(decimal value)
    {
        changeAmount = value;
    }
}
