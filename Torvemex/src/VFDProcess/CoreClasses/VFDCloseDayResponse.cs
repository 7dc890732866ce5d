/*
 * Adds an untyped payload to BaseResponse; Newtonsoft.Json fills object members with JToken values
 * that callers must convert.
 */
using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDCloseDayResponse : BaseResponse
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
