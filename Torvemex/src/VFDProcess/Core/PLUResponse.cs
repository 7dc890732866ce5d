/*
 * Returns a list of items with the status fields, plus an untyped AdditionalData slot that starts
 * null and whose contents nothing here defines.
 */
namespace Torvemex.VFDProcess.Core
{
    public class PLUResponse : BaseResponse
    {
        public Item[] Items;
        object objAdditionalData = null;
        public object AdditionalData
        {
            get
            {
                return objAdditionalData;
            }
            set
            {
                objAdditionalData = value;
            }
        }
    }
}
