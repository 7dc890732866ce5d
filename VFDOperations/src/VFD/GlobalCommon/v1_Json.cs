/*
 * Version 1.1 and 1.2 JSON shapes: the credit-note sign request ("cnreq"), its offline wrapper
 * and sign response, and the HSN download reply kept by VfdOperations (Torvemex's shape).
 */
namespace VFD.GlobalCommon.v1_1
{
    public class CreditNoteSignResponseJson { public CnResponse cnres; }
    public class CnResponse { public CredeitNoteRes creditnote; public string logdate; public string regid; }
    /// <summary>
    /// v1_1 is nested in VFD.GlobalCommon, so the unqualified Signature resolves to
    /// VFD.GlobalCommon.Signature.
    /// </summary>
    public class CredeitNoteRes { public Signature signature; public int rescode; public string qrurl; public string cnnum; }
    /// <summary>
    /// The class inherits every member of the VFDProcess type and adds none.
    /// </summary>
    public class HsnResponseDataJson : Torvemex.VFDProcess.Core.HsnResponseDataJson { }
}

namespace VFD.GlobalCommon.v1_2
{
    public class CreditNoteSignRequestJson { public CnRequest cnreq; }
    public class CnRequest { public DeviceInfo deviceinfo; public CreditNote creditnote; public string logdate; }
    public class CreditNote
    {
        public string cnnum; public string date; public string refinvoicenum; public int dc; public int gc; public int znum;
        public Total total; public Items items; public Location location; public string fullrec;
    }
    /// <summary>
    /// Inside v1_2 this Total hides VFD.GlobalCommon.Total, and CreditNote.total resolves to it. It
    /// has both disc and discount and no payment fields. Its Tax1 to Tax8, like DeviceInfo, Items
    /// and Location, resolve to the outer namespace.
    /// </summary>
    public class Total
    {
        public decimal grandtotal; public decimal subtotal; public decimal disc; public decimal discount; public short disctype;
        public string currency; public decimal rate; public decimal grandtotalbase;
        public Tax1 tax1; public Tax2 tax2; public Tax3 tax3; public Tax4 tax4;
        public Tax5 tax5; public Tax6 tax6; public Tax7 tax7; public Tax8 tax8;
    }
    /// <summary>
    /// The relative name v1_1 resolves through the shared VFD.GlobalCommon parent namespace.
    /// </summary>
    public class CreditNoteOfflineSignRequestJson { public CnRequest cnreq; public v1_1.CreditNoteSignResponseJson signresponse; }
}
