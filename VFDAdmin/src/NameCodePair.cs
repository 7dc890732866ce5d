/// <summary>
/// Holds a name string paired with an integer code. ToString returns the name. A new instance
/// starts with a null name and a code of zero.
/// </summary>
public sealed class NameCodePair
{
    private string _strValue;
    private int _iIndex;

    public NameCodePair()
    {
    }

    public string GetName()
    {
        return this._strValue;
    }

    public void SetName(string value)
    {
        this._strValue = value;
    }

    public int GetCode()
    {
        return this._iIndex;
    }

    public void SetCode(int value)
    {
        this._iIndex = value;
    }

    public override string ToString()
    {
        return this.GetName();
    }
}
