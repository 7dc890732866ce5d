/*
 * Two int enums: ElementType starts at 1, so a default 0 matches neither member, and
 * DownloadedMessageStatus's default 0 is SUCCESS.
 */
namespace Torvemex.VFDBox.Common
{
    /// <summary>
    ///  This enum holds types of message elements
    /// </summary>
    public enum ElementType:int
    {
        PLAIN_TEXT=1,
        TOKEN=2,
        // names the service (VFDService) uses
        PlainText = PLAIN_TEXT,
        TimeFormatted = 3
    }

    /// <summary>
    /// Message status.
    /// </summary>
    public enum DownloadedMessageStatus : int
    {
        SUCCESS = 0,
        FAILURE=1,
        DUPLICATE=2
    }
}
