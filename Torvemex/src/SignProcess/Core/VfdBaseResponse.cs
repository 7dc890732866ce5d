/*
 * Base for device replies, holding a success flag and an error code; any field not passed to a
 * constructor stays zero.
 */
namespace Torvemex.SignProcess.Core
{
    public class VfdBaseResponse
    {
        public VfdBaseResponse() { }

        public VfdBaseResponse(int Success)
        {
            this.suc = Success;
        }

        public VfdBaseResponse(int Success, int ErrorCode)
        {
            this.suc = Success;
            this.err = ErrorCode;
        }

        public int suc;
        public int err;


    }
}
