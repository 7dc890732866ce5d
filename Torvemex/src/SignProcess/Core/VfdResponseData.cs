/*
 * Abstract reply layer that adds a payload object and a hash byte array to the success and error
 * codes.
 */
namespace Torvemex.SignProcess.Core
{
    public abstract class VfdResponseData : VfdBaseResponse
    {
        public VfdResponseData() { }

        public VfdResponseData(int success) : base(success) { }

        public VfdResponseData(int success, int nErrorCode) : base(success,nErrorCode) { }

        public object data;
        public byte[] hash;
    }
}
