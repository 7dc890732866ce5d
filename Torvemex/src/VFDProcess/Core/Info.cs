/*
 * Maps an XML element named info onto public string fields using XmlSerializer, one attribute per
 * field. Callers read receipt numbers, totals and status values as raw text, without number or
 * date parsing.
 */
using System.Xml.Serialization;


namespace Torvemex.VFDProcess.Core
{
    [XmlRoot("info")]
    public class Info
    {
        /// <summary>
        /// Each XML attribute name is the field name exactly, case included. Renaming a field such
        /// as CU_number changes which attribute it matches, and a missing attribute leaves its
        /// field null.
        /// </summary>
        [XmlAttribute]
        public string action;
        [XmlAttribute]
        public string receipt_number;
        [XmlAttribute]
        public string middleware_invoice_number;
        [XmlAttribute]
        public string qr_code_link;
        [XmlAttribute]
        public string type;
        [XmlAttribute]
        public string lasterror;
        [XmlAttribute]
        public string lastreceipt;
        [XmlAttribute]
        public string trader_sys_number;
        [XmlAttribute]
        public string date;
        [XmlAttribute]
        public string CU_number;
        [XmlAttribute]
        public string nip;
        [XmlAttribute]
        public string trader_sys_number_EX;
        [XmlAttribute]
        public string uniqueno;
        [XmlAttribute]
        public string isfiscal;
        [XmlAttribute]
        public string TotalInvoiceAmount;
        [XmlAttribute]
        public string TotalTaxableAmount;
        [XmlAttribute]
        public string TotalTaxAmount;


        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object before it
        /// fills the fields.
        /// </summary>
        public Info()
        {
        }
    }
}
