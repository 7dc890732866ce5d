/*
 * Ping reply: operation id and an integer reporting frequency, zero if absent.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraPingResponse : ZimraCommonErrorResponse
    {
        public string OperationID;
        public int ReportingFrequency;
    }
}
