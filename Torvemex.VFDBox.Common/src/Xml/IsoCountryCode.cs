/*
 * Turns a numeric ISO 3166 country code into a record of the code, an upper-case full name and a
 * short name, for the few countries listed in ISO_CODES. All three values are set once in the
 * constructor and cannot be changed afterwards.
 */
using System;

namespace Torvemex.VFDBox.Common.Xml
{
    public class IsoCountryCode
    {
        /// <summary>
        /// Each value is the numeric country code, so a raw code casts directly onto its member.
        /// </summary>
        public enum ISO_CODES
        {
            UNKNOWN = 0,
            KENYA = 404,
            TANZANIA = 834,
            ZIMBAWE = 716,
            GREECE = 300

        }

        private ISO_CODES m_IsoCode;
        private string m_FullName;
        private string m_ShortName;
        /// <summary>
        /// Casts the int straight to the enum, which accepts any value; the switch then sets the
        /// names. An unlisted code such as 999 is reset to UNKNOWN, with full name "UNKNOWN" and an
        /// empty short name.
        /// </summary>
        public IsoCountryCode(int code)
        {
            Code = (ISO_CODES)code;
            switch (Code)
            {
                case ISO_CODES.KENYA:
                    {
                        FullName = "KENYA";
                        ShortName = "KEN";
                        break;
                    }
                case ISO_CODES.TANZANIA:
                    {
                        FullName = "TANZANIA";
                        ShortName = "TZA";
                        break;
                    }
                case ISO_CODES.ZIMBAWE:
                    {
                        FullName = "ZIMBABWE";
                        ShortName = "ZW";
                        break;
                    }
                case ISO_CODES.GREECE:
                    {
                        FullName = "GREECE";
                        ShortName = "EL";
                        break;
                    }
                default:
                    {
                        FullName = "UNKNOWN";
                        ShortName = String.Empty;
                        Code = ISO_CODES.UNKNOWN;
                        break;
                    }

            }

        }

        public ISO_CODES Code
        {
            get { return m_IsoCode;  }
            private set {  m_IsoCode = value;}
        }

        public string FullName
        {
            get { return m_FullName; }
            private set {   m_FullName = value; }
        }

        public string ShortName
        {
            get { return m_ShortName; }
            private set { m_ShortName = value;}
        }
    }
}
