/*
 * Zero means no processing is needed, and the active statuses rise from 6600 for download to 6603
 * for acknowledgement sent.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    /// <summary>
    /// Message Status, for use by SQLite software.
    /// </summary>
    public enum MessageStatus
    {
        PROCESSING_NOT_REQUIRED=0,
        DOWNLOADED=6600,
        PROCESSING= 6601,
        PROCESSED= 6602,
        ACK_SENT = 6603
    }
}
