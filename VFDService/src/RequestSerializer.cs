/*
 * Wraps fiscal sign and credit-note requests in a VfdRequest envelope and serializes it to bytes,
 * and turns a receipt into text. In each envelope, the alternateAction flag chooses which of two
 * resolved constant strings goes into the act field. The data field holds the request object after
 * Global.SerializeObject has serialized it.
 */
using Torvemex.VFDBox.Common.VFDZero;
using VFD.GlobalCommon;
using VFD.GlobalCommon.v1_2;

internal sealed class RequestSerializer
{
    internal byte[] SerializeSignRequest(byte[] payload, SignRequestJson signRequest, bool alternateAction)
    {
        VfdRequest request = new VfdRequest();
        // Both request methods use the same pair of act values for the same flag, so a change to
        // one pair must be made in the other too.
        if (alternateAction)
        {
            request.act = StringResolver.ResolveString(-1998140203);
        }
        else
        {
            request.act = StringResolver.ResolveString(-1998140379);
        }
        // The request is serialized on its own first and stored as data, then the whole envelope
        // is serialized again to produce the returned bytes.
        request.data = Global.SerializeObject(signRequest);
        return Global.Serialize<VfdRequest>(request);
    }

    internal byte[] SerializeCreditNoteRequest(byte[] payload, CreditNoteSignRequestJson creditNoteRequest, bool alternateAction)
    {
        VfdRequest request = new VfdRequest();
        if (alternateAction)
        {
            request.act = StringResolver.ResolveString(-1998140203);
        }
        else
        {
            request.act = StringResolver.ResolveString(-1998140379);
        }
        request.data = Global.SerializeObject(creditNoteRequest);
        return Global.Serialize<VfdRequest>(request);
    }

    /// <summary>
    /// Unlike the two request methods, the receipt gets no envelope or act value and is returned as
    /// serialized text rather than bytes.
    /// </summary>
    internal string SerializeReceipt(byte[] payload, ReceiptJson receipt, bool alternateAction)
    {
        return Global.SerializeObject(receipt);
    }
}
