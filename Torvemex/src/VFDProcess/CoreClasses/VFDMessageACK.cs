/*
 * Acknowledgement record with public fields, so Newtonsoft.Json writes these exact member names,
 * including lower-case ones.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDMessageACK
    {
        public string MessageToken;
        public string RegId;
        public string Cmdid;
        public string processdate;
        public int acdcode;
        public string logdate;
    }
}
