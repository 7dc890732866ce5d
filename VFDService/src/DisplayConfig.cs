/*
 * Holds a display mode, tag type and index, and construction passes the default DisplayMode to
 * SetMode.
 */
using Torvemex.VFDBox.Common.Xml;

public sealed partial class DisplayConfig
{
    private DisplayMode mode;
    private ModelTagType tagType;
    private int index;

    public DisplayConfig()
    {
        SetMode(default(DisplayMode));
    }
}
