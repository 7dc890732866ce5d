/// <summary>
/// Holds a primary and a secondary text that anyone can read, but the setters are private, so only
/// code inside this class can change either value.
/// </summary>
internal sealed class TextPair
{
    private string primaryText;
    private string secondaryText;

    public string GetPrimaryText()
    {
        return primaryText;
    }

    private void SetPrimaryText(string value)
    {
        primaryText = value;
    }

    public string GetSecondaryText()
    {
        return secondaryText;
    }

    private void SetSecondaryText(string value)
    {
        secondaryText = value;
    }
}
