/*
 * Holds a device's Imei and SimNumber, with an optional SimExtendedInfo carrying a signal level
 * and provider.
 */
namespace Torvemex.VFDBox.Common
{
    public class SimInfoParameters
    {
        public string Imei;
        public string SimNumber;
        public SimExtendedInfo objSimExtendedInfo;

        /// <summary>
        /// With this constructor objSimExtendedInfo stays null, so readers must check it before
        /// using SignalLevel or Provider.
        /// </summary>
        public SimInfoParameters(string Imei, string SimNumber)
        {
            this.Imei = Imei;
            this.SimNumber = SimNumber;
        }

        public SimInfoParameters(string Imei, string SimNumber, int SignalLevel, string Provider)
        {
            this.Imei = Imei;
            this.SimNumber = SimNumber;
            objSimExtendedInfo = new SimExtendedInfo(SignalLevel, Provider);
        }
    }

    public class SimExtendedInfo
    {
        public int SignalLevel;
        public string Provider;
        /// <summary>
        /// Leaves SignalLevel at 0 and Provider null.
        /// </summary>
        public SimExtendedInfo() { }
        public SimExtendedInfo(int SignalLevel, string Provider)
        {
            this.SignalLevel = SignalLevel;
            this.Provider = Provider;
        }
    }
}
