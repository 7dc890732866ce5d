/*
 * JSON shapes of the EJ ("ejreq") sign request, its offline-sign wrapper and the Z report that the
 * client posts to the server, with the request envelope, header names and end points they use.
 * Field names are the wire names; the classes hold data only.
 */
namespace VFD.GlobalCommon
{
    /// <summary>
    /// The classes use public fields named as the wire keys, so this object serialises as an object
    /// under the key "ejreq".
    /// </summary>
    public class SignRequestJson { public EjRequest ejreq; }
    public class EjRequest { public DeviceInfo deviceinfo; public Receipt receipt; public string logdate; }
    public class DeviceInfo { public string dutyroaster; public string regid; }
    public class Receipt
    {
        public short rectype; public string invoicenum; public string date; public int dc; public int gc; public int znum;
        public Total total; public Items items; public Payee payee; public Customer customer;
        public Servicedetail servicedetail; public Location location; public string fullrec;
    }
    public class Total
    {
        /// <summary>
        /// Amounts are decimal, so they carry no binary rounding. The disc amount sits beside
        /// disctype, which is a short.
        /// </summary>
        public decimal grandtotal; public decimal subtotal; public decimal disc; public short disctype;
        public string currency; public decimal rate; public decimal grandtotalbase;
        /// <summary>
        /// Tax1 to Tax8 add no members to Tax, so each of the eight slots carries the same value
        /// and net pair. The separate types only give each slot its own type name.
        /// </summary>
        public Tax1 tax1; public Tax2 tax2; public Tax3 tax3; public Tax4 tax4;
        public Tax5 tax5; public Tax6 tax6; public Tax7 tax7; public Tax8 tax8;
        /// <summary>
        /// paymentdetails is an array of extra payment entries, each with its own amount,
        /// description and short mode.
        /// </summary>
        public string paymentfield; public short paymentmode; public AdditionalPaymentDetails[] paymentdetails;
    }
    public class Tax { public decimal value; public decimal net; }
    public class Tax1 : Tax { }
    public class Tax2 : Tax { }
    public class Tax3 : Tax { }
    public class Tax4 : Tax { }
    public class Tax5 : Tax { }
    public class Tax6 : Tax { }
    public class Tax7 : Tax { }
    public class Tax8 : Tax { }
    /// <summary>
    /// The array is wrapped under "item", so a receipt's lines nest as items.item[...].
    /// </summary>
    public class Items { public Item[] item; }
    public class Item
    {
        /// <summary>
        /// qty is decimal, so fractional quantities can be sent.
        /// </summary>
        public string id; public string desc; public decimal qty; public string taxcode; public decimal amt;
        public string uom; public decimal disc; public short disctype; public string hsn;
    }
    public class Payee { public string name; public string id; public string type; }
    public class Customer { public string tin; public string name; public string id; public string type; }
    public class Servicedetail
    {
        public short type; public string customfield0; public string customfield1; public string customfield2;
        public string customfield3; public string customfield4; public string customfield5; public string validfrom; public string validto;
    }
    public class AdditionalPaymentDetails { public decimal amt; public string desc; public short mode; }
    public class Location { public Gps gps; }
    public class Gps { public string lat; public string lng; }

    /// <summary>
    /// The request is carried unchanged beside the signed response, so both travel in one object.
    /// </summary>
    public class OfflineSignRequestJson { public EjRequest ejreq; public SignResponseJson signresponse; }
    public class SignResponseJson { public EjResponse ejres; }
    public class EjResponse { public EJResponseReceipt receipt; public string logdate; public string regid; }
    /// <summary>
    /// rescode is an int here, while ZReportResponse.rescode is a long.
    /// </summary>
    public class EJResponseReceipt { public Signature signature; public string controlnum; public int rescode; public string qrurl; public string invoicenum; }
    public class Signature { public string hash; public string dated; public int gc; public int dc; public string serial; public decimal taxamt; public decimal totalamt; }

    public class ZReportRequestJson { public ZReport zreport; }
    /// <summary>
    /// znumber is a long, while Receipt.znum is an int.
    /// </summary>
    public class ZReport { public ZTotals totals; public Payments payments; public ZDeviceInfo deviceinfo; public string zdate; public string logdate; public long znumber; }
    public class ZTotals
    {
        public decimal dailytotalamount; public decimal gross; public decimal corrections; public decimal discounts;
        public Tax1 tax1; public Tax2 tax2; public Tax3 tax3; public Tax4 tax4;
        public Tax5 tax5; public Tax6 tax6; public Tax7 tax7; public Tax8 tax8;
    }
    public class Payments { public decimal cash; public decimal cheque; public decimal cc; }
    public class ZDeviceInfo { public string regdate; public string user; public string regid; public string fwchecksum; public string fwversion; }
    public class ZReportResponseJson { public ZResponse zres; }
    public class ZResponse { public ZReportResponse zreport; }
    public class ZReportResponse { public long rescode; public string chksum; public long znum; public ZPayment payment; }
    /// <summary>
    /// cash and cheques are typed as object, so this class fixes no shape for them. The
    /// deserializer chooses their runtime types.
    /// </summary>
    public class ZPayment { public object cash; public object cheques; }

    /// <summary>Request envelope: the action (a name or an action code), the data and its HMAC.</summary>
    public class VfdRequest { public object act; public object data; public byte[] hash; }

    public enum ClientActions { cmdOfflineSignRequest = 11 }

    public static class Constants
    {
        public static class HeaderNames
        {
            public const string AuthToken = "AuthToken";
            public const string DeviceId = "DeviceId";
            public const string MacAddress = "MacAddress";
            public const string ClientVersion = "ClientVersion";
        }
        public static class EndPoints { public const string ZReport = "zreport"; }
        public static class CommandType { public const string CMD_ZRETURN = "ZRETURN"; }
        /// <summary>
        /// Its value, -476, lies outside all the -71xx code ranges in the error enums and classes.
        /// </summary>
        public const long VFD_TAX_RANGE_INVALID = -476;
        /// <summary>
        /// The text ends with ": ", so an exception message can be appended straight after it.
        /// </summary>
        public const string MSG_EXP_OCCURED = "Exception occurred: ";
    }
}
