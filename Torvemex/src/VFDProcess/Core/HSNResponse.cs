/*
 * Reports tariff-code changes since UpdatedOn as three arrays of updated, added and deleted
 * records, any of which may be null. HsnResponseDataJson mirrors this with short names and an
 * integer status.
 */
namespace Torvemex.VFDProcess.Core
{
    public class HSNResponse : BaseResponse
    {
        public string UpdatedOn;
        public HSN[] UpdatedHSN;
        public HSN[] AddedHSN;
        public HSN[] DeletedHSN;
        object objAdditionalData = null;
        public HSNResponse()
        {
        }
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

    public class HsnResponseDataJson
    {
        public string updon;
        public HsnData[] upd;
        public HsnData[] pls;
        public HsnData[] del;
        public int status;
    }
}
