/*
 * Adds an expiry date to BaseResponse, kept as raw text, so any parsing into a date is left to
 * callers.
 */
using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDLicenseValidationResponse : BaseResponse
    {
        private string _expirydate;

        public string ExpiryDate
        {
            get
            {
                return _expirydate;
            }
            set
            {
                _expirydate = value;
            }
        }
    }
}
