/*
 * Extends BaseResponse with one object-typed ResponseData property over a private field, so
 * readers must cast or convert whatever value it holds.
 */
using Torvemex.VFDProcess.Core;
namespace Torvemex.VFDProcess.CoreClasses
{
    public class VFDServerCertificateResponse : BaseResponse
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
