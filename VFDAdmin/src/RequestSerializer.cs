/*
 * Serializes a newly built VfdRequest into bytes through Global.Serialize.
 */
using VFD.GlobalCommon;

internal sealed class RequestSerializer
{
    internal byte[] SerializeRequest(byte[] logObject)
    {
        return Global.Serialize<VfdRequest>(new VfdRequest());
    }
}
