/*
 * Error fields inherited by the reply types: code, title, numeric status, detail and a list of
 * messages.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraCommonErrorResponse
    {
        public string ErrorCode;
        public string Title;
        public int Status;
        public string Detail;
        public string[] Errors;
    }
}
