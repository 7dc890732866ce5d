/*
 * Adds an object payload to BaseResponse; a deserialized value comes back as a JToken that callers
 * must convert themselves.
 */
using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDIssueCertificateResponse : BaseResponse
    {
        private object _responsedata;
        public object ResponseData
        {
            get
            {
                return _responsedata;
            }
            set
            {
                _responsedata = value;
            }
        }
    }
}
