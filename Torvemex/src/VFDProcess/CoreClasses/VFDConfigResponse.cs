/*
 * Adds an untyped payload to BaseResponse; when Newtonsoft.Json reads it, the value arrives as a
 * JToken, not a specific class.
 */
using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDConfigResponse : BaseResponse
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
