/*
 * Describes one currency: its code, a decimal exchange rate, an as-on date kept as text, an
 * integer IBC and a list of identifier strings. The fields are plain backing stores without
 * checks.
 */
using System.Collections.Generic;

namespace Torvemex.VFDBox.Kernel
{
    public class CurrencyDetails
    {
        private string currencyCode;

        public string CurrencyCode
        {
            get { return currencyCode; }
            set { currencyCode = value; }
        }
        private decimal excRate;

        public decimal ExcRate
        {
            get { return excRate; }
            set { excRate = value; }
        }
        private string asOnDate;

        public string AsOnDate
        {
            get { return asOnDate; }
            set { asOnDate = value; }
        }
        private int iBC;

        public int IBC
        {
            get { return iBC; }
            set { iBC = value; }
        }
        /// <summary>
        /// Stays null until a list is assigned, so callers must set it before adding identifiers or
        /// searching them.
        /// </summary>
        private List<string> identifiers;

        public List<string> Identifiers
        {
            get { return identifiers; }
            set { identifiers = value; }
        }
    }
}
