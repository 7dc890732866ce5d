/*
 * Defines two shapes of a tariff-code record. HSN exposes named properties for code, name, tax
 * code, type, measurement type and unit, and a combined code-name text, all stored as given.
 * HsnData keeps short public fields in the same order as its constructor, plus a class and a
 * numeric tax id that HSN has no slot for. No mapping between the two appears here.
 */
namespace Torvemex.VFDProcess.Core
{
    public class HSN
    {
        string strHSNCode;
        string strHSNName;
        string strTaxCode;
        string strHSNType;
        string strHSNMsmtType;
        string strHSNMsmtUnit;
        string strHSNCodeName;

        public string HSNCode
        {
            set
            {
                strHSNCode = value;
            }
            get
            {
                return strHSNCode;
            }
        }
        public string HSNName
        {
            set
            {
                strHSNName = value;
            }
            get
            {
                return strHSNName;
            }
        }
        public string TaxCode
        {
            set
            {
                strTaxCode = value;
            }
            get
            {
                return strTaxCode;
            }
        }
        public string HSNType
        {
            set
            {
                strHSNType = value;
            }
            get
            {
                return strHSNType;
            }
        }
        public string MeasurementType
        {
            set
            {
                strHSNMsmtType = value;
            }
            get
            {
                return strHSNMsmtType;
            }
        }
        public string MeasurementUnit
        {
            set
            {
                strHSNMsmtUnit = value;
            }
            get
            {
                return strHSNMsmtUnit;
            }
        }
        /// <summary>
        /// Held separately from HSNCode and HSNName; nothing here builds it from them.
        /// </summary>
        public string HSNCodeName
        {
            set
            {
                strHSNCodeName = value;
            }
            get
            {
                return strHSNCodeName;
            }
        }
    }

    public class HsnData
    {
        public string cod;
        public string des;
        public string typ;
        public string hclass;
        public string mtyp;
        public string munit;
        public string txcod;
        public int txid;

        /// <summary>
        /// This is the only constructor, so every HsnData must be created with all eight values at
        /// once. A serializer that builds one has to supply them through these parameters.
        /// </summary>
        public HsnData(string cod, string des, string typ, string hclass, string mtyp,
                        string munit, string txcod, int txid)
        {
            this.cod = cod;
            this.des = des;
            this.typ = typ;
            this.hclass = hclass;
            this.mtyp = mtyp;
            this.munit = munit;
            this.txcod = txcod;
            this.txid = txid;
        }
    }
}
