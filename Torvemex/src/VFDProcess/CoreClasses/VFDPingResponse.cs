using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    /// <summary>
    /// Adds an object-typed payload to BaseResponse; deserialized content is a JToken for callers
    /// to convert.
    /// </summary>
    public class VFDPingResponse : BaseResponse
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
