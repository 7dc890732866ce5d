/*
 * Images of the admin UI. The art is not in the tree: each member gives a blank placeholder of the
 * size the forms show it at (busy/loading animations, the settings button, the file-kind icons of
 * the receipt list).
 */
using System.Drawing;

public static class ImageResources
{
    private static Bitmap Blank(int width, int height)
    {
        return new Bitmap(width, height);
    }

    public static Bitmap apj() { return Blank(32, 32); }
    public static Bitmap aps() { return Blank(24, 24); }
    public static Bitmap GetLoaderImage() { return Blank(32, 32); }
    public static Bitmap GetLoadingImage() { return Blank(32, 32); }
    public static Bitmap GetWaitImage() { return Blank(32, 32); }
    public static Bitmap Loading { get { return Blank(32, 32); } }
    public static Bitmap ImagePortPrinter() { return Blank(16, 16); }
    public static Bitmap ImageReceiptRoll() { return Blank(16, 16); }
    public static Bitmap ImageTIFF() { return Blank(16, 16); }
    public static Bitmap ImagePDF() { return Blank(16, 16); }
    // the layout designer's toolbar
    public static Bitmap ApplyFixIcon() { return Blank(24, 24); }
    public static Bitmap RunCheckIcon() { return Blank(24, 24); }
    public static Bitmap AddRuleIcon() { return Blank(24, 24); }
    public static Bitmap DeleteRuleIcon() { return Blank(24, 24); }
    public static Bitmap OpenModelIcon() { return Blank(24, 24); }
    public static Bitmap SaveModelIcon() { return Blank(24, 24); }
    public static Bitmap CloseModelIcon() { return Blank(24, 24); }
    public static Bitmap NewModelIcon() { return Blank(24, 24); }
}
