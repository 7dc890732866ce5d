/// <summary>
/// Stores a width, height and scale as doubles behind plain get and set methods, and each setter
/// accepts any value, including zero, negative or NaN, with no checks.
/// </summary>
public sealed class SizeMetrics
{
    private double width;
    private double height;
    private double scale;

    public double GetWidth()
    {
        return width;
    }

    public void SetWidth(double value)
    {
        width = value;
    }

    public double GetHeight()
    {
        return height;
    }

    public void SetHeight(double value)
    {
        height = value;
    }

    public double GetScale()
    {
        return scale;
    }

    public void SetScale(double value)
    {
        scale = value;
    }
}
