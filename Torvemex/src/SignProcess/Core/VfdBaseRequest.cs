/*
 * Base for device request messages, where act names the action and data carries any payload.
 */
namespace Torvemex.SignProcess.Core
{
    public abstract class VfdBaseRequest
    {
        public VfdBaseRequest() { }

        public VfdBaseRequest(string action)
        {
            this.act = action;
        }

        public string act;
        public object data;
    }
}
