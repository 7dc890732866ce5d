/// <summary>
/// Holds an item name and description behind plain public getters and setters, and stores each
/// value exactly as given, including null.
/// </summary>
public sealed class ItemDescriptor
{
    private string name;
    private string description;

    public string GetName()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }

    public string GetDescription()
    {
        return description;
    }

    public void SetDescription(string value)
    {
        description = value;
    }
}
