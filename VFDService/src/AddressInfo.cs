/// <summary>
/// Holds three label strings, each with a public getter and setter that store and return the value
/// as given. None of them checks for null or empty, and no label depends on another.
/// </summary>
public sealed class AddressInfo
{
    private string primaryLabel;
    private string secondaryLabel;
    private string tertiaryLabel;

    public string GetPrimaryLabel()
    {
        return primaryLabel;
    }

    public void SetPrimaryLabel(string value)
    {
        primaryLabel = value;
    }

    public string GetSecondaryLabel()
    {
        return secondaryLabel;
    }

    public void SetSecondaryLabel(string value)
    {
        secondaryLabel = value;
    }

    public string GetTertiaryLabel()
    {
        return tertiaryLabel;
    }

    public void SetTertiaryLabel(string value)
    {
        tertiaryLabel = value;
    }
}
