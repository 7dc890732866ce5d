/*
 * Serial port settings read from the Driver A configuration (Global.GetCOmSettings).
 */
namespace Torvemex.VFDBox.Common
{
    public class COMSettings
    {
        public string PortName { get; set; }
        public string Parity { get; set; }
        public string FlowControl { get; set; }
        public int DataBit { get; set; }
        public int BaudRate { get; set; }
        public int StopBit { get; set; }
    }
}
