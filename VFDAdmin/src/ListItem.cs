/// <summary>
/// Holds a display text paired with any object value. The two-argument constructor fills both
/// through the setters. ToString returns the text, so the item prints as its text, or null if the
/// text was never set.
/// </summary>
public sealed class ListItem
{
    private string _strText;
    private object _objValue;

    public ListItem()
    {
    }

    public ListItem(string text, object val)
    {
        this.SetText(text);
        this.SetValue(val);
    }
    public string GetText()
    {
        return this._strText;
    }
    public void SetText(string value)
    {
        this._strText = value;
    }
    public object GetValue()
    {
        return this._objValue;
    }
    public void SetValue(object value)
    {
        this._objValue = value;
    }
    public override string ToString()
    {
        return this.GetText();
    }
}
