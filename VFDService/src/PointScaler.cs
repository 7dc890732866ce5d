/*
 * Converts between decimal units and integer points on a 0 to 10000 grid. SetPosition stores the
 * full extent in hundredths, ToScreenPoint scales a position onto the grid, and ToUnits maps a
 * grid point back to units. ParseInvariantPoint parses text coordinates under a fixed culture and
 * then scales them.
 */
using System.Drawing;
using System.Globalization;
using System.Threading;

internal sealed class PointScaler
{
    private Point scale;
    /// <summary>
    /// This is the grid size that matches the 10000 factor used in ToScreenPoint, so ToUnits
    /// reverses that mapping.
    /// </summary>
    private Point fullScale = new Point(10000, 10000);

    public PointScaler()
    {
    }

    public PointScaler(double x, double y)
    {
        SetPosition(x, y);
    }

    public Point GetFullScalePoint()
    {
        return fullScale;
    }

    /// <summary>
    /// The cast truncates toward zero, so 12.349 becomes 1234 and anything below 0.01 becomes 0.
    /// </summary>
    private int ToFixed(double value)
    {
        return (int)(value * 100d);
    }

    private double FromFixed(int value)
    {
        return value / 100d;
    }

    /// <summary>
    /// This must run before ToScreenPoint. With the default constructor, or with an extent under
    /// 0.01, the scale stays zero and the division throws DivideByZeroException.
    /// </summary>
    public void SetPosition(double x, double y)
    {
        scale.X = ToFixed(x);
        scale.Y = ToFixed(y);
    }

    public Point ToScreenPoint(double x, double y)
    {
        int fixedX = ToFixed(x);
        int fixedY = ToFixed(y);
        // For example, with SetPosition(200, 100) the scale is (20000, 10000), and (50, 25)
        // becomes (5000*10000/20000, 2500*10000/10000) = (2500, 2500). The products use int
        // arithmetic, so inputs above about 2147.48 overflow.
        return new Point(fixedX * 10000 / scale.X, fixedY * 10000 / scale.Y);
    }

    public Point ParseInvariantPoint(string x, string y)
    {
        double parsedX, parsedY;
        // The thread culture is swapped for the parse and then restored in finally, so the
        // caller's culture comes back even when parsing throws.
        CultureInfo previousCulture = Thread.CurrentThread.CurrentCulture;
        CultureInfo parseCulture = new CultureInfo(StringResolver.ResolveString(-1998129628));
        Thread.CurrentThread.CurrentCulture = parseCulture;
        try
        {
            parsedX = double.Parse(x, parseCulture);
            parsedY = double.Parse(y, parseCulture);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = previousCulture;
        }
        return ToScreenPoint(parsedX, parsedY);
    }

    public void ToUnits(Point point, out double x, out double y)
    {
        // This reverses ToScreenPoint: with scale (20000, 10000), the point (2500, 2500) gives
        // fixed values of 5000 and 2500, which are 50.00 and 25.00 units.
        int fixedX = point.X * scale.X / fullScale.X;
        int fixedY = point.Y * scale.Y / fullScale.Y;
        x = FromFixed(fixedX);
        y = FromFixed(fixedY);
    }
}
