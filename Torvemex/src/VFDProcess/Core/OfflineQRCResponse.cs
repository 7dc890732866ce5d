/*
 * A response carrying an array of QR code strings along with the status fields.
 */
namespace Torvemex.VFDProcess.Core
{
    public class OfflineQRCResponse : BaseResponse
    {
        public string[] QRCStrings;
    }
}
