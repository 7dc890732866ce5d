/*
 * A device request that adds a hash byte array to the action and payload.
 */
namespace Torvemex.SignProcess.Core
{
    public class VfdRequest : VfdBaseRequest
    {
        public VfdRequest() { }
        public VfdRequest(string action) :base(action  ) { }
        public byte[] hash;
    }
}
