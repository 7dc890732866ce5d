using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[DebuggerNonUserCode]
[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
public sealed class ImageResources
{
    private static ResourceManager _resourceManager;
    private static CultureInfo _culture;

    internal ImageResources()
    {
    }

    public static ResourceManager GetResourceManager()
    {
        if (_resourceManager == null)
        {
            _resourceManager = new ResourceManager(EncodedStrings.Get(-482700051), typeof(ImageResources).Assembly);
        }
        return _resourceManager;
    }

    public static CultureInfo GetCulture()
    {
        return _culture;
    }

    public static void SetCulture(CultureInfo culture)
    {
        _culture = culture;
    }

    public static Bitmap LoadBitmap1()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700102), _culture);
    }

    public static Icon LoadIcon1()
    {
        return (Icon)GetResourceManager().GetObject(EncodedStrings.Get(-482700116), _culture);
    }

    public static Bitmap LoadBitmap2()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700452), _culture);
    }

    public static Icon LoadIcon2()
    {
        return (Icon)GetResourceManager().GetObject(EncodedStrings.Get(-482700465), _culture);
    }

    public static Icon LoadIcon3()
    {
        return (Icon)GetResourceManager().GetObject(EncodedStrings.Get(-482700420), _culture);
    }

    public static Bitmap LoadBitmap3()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700517), _culture);
    }

    public static Bitmap LoadBitmap4()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700544), _culture);
    }

    public static Bitmap LoadBitmap5()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700491), _culture);
    }

    public static Bitmap LoadBitmap6()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700506), _culture);
    }

    public static Bitmap LoadBitmap7()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700504), _culture);
    }

    public static Bitmap LoadBitmap8()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700345), _culture);
    }

    public static Bitmap LoadBitmap9()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700298), _culture);
    }

    public static Bitmap LoadBitmap10()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700313), _culture);
    }

    public static Bitmap LoadBitmap11()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700396), _culture);
    }

    public static Bitmap LoadBitmap12()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700414), _culture);
    }

    public static Bitmap LoadBitmap13()
    {
        return (Bitmap)GetResourceManager().GetObject(EncodedStrings.Get(-482700366), _culture);
    }
}
