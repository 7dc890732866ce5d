/*
 * Adds an object-typed payload to BaseResponse; after deserialization it holds a JToken that
 * readers convert to a concrete type.
 */
using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDCompositeConfigResponse : BaseResponse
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
