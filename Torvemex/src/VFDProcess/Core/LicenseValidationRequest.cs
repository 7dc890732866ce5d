/*
 * Pairs a device serial with a licence key for a licence check. The property names are camel-case,
 * so serialization based on member names emits exactly those keys.
 */
namespace Torvemex.VFDProcess.Core
{
    public class LicenseValidationRequest
    {
        string strdeviceSerial;
        string strlicenseKey;

        public string deviceSerial
        {
            get
            {
                return strdeviceSerial;
            }
            set
            {
                strdeviceSerial = value;
            }
        }

        public string licenseKey
        {
            get
            {
                return strlicenseKey;
            }
            set
            {
                strlicenseKey = value;
            }
        }
    }
}
