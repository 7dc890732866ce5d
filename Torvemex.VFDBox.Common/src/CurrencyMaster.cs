/*
 * Holds one currency's settings as a plain mutable record: the code, the exchange rate, the rate
 * date, the invoice-by-currency flag and its identifier list. No value is validated or converted,
 * so callers fill and read each property directly.
 */
using System;
using System.Collections.Generic;

namespace Torvemex.VFDBox.Common
{
    public class CurrencyMaster
    {
        private string currencyCode;
        private decimal excRate;
        /// <summary>
        /// Kept as text and never parsed here, so any date format passes through unchanged.
        /// </summary>
        private string asOnDate;
        /// <summary>
        /// Stored as an int with no range check, so any integer is accepted, not just zero or one.
        /// </summary>
        private int iBC;
        /// <summary>
        /// Starts null because the constructor creates no list, so callers must assign a list
        /// before adding identifiers.
        /// </summary>
        private List<String> currencyIdentifiers;

        public CurrencyMaster()
        {

        }
        /// <summary>
        /// Currency code of this entry.
        /// </summary>
        public string CurrencyCode
        {
            set { currencyCode = value; }
            get { return currencyCode; }
        }

        /// <summary>
        /// Exchange rate for the given currency.
        /// </summary>
        public decimal ExcRate
        {
            set { excRate = value; }
            get { return excRate; }
        }

        /// <summary>
        /// Date on which the exchange rate was updated.
        /// </summary>
        public string AsOnDate
        {
            set { asOnDate = value; }
            get { return asOnDate; }
        }

        /// <summary>
        /// Invoice by Currency flag.
        /// </summary>
        public int IBC
        {
            set { iBC = value; }
            get { return iBC; }
        }

        /// <summary>
        /// Invoice by Currency identifiers.
        /// </summary>
        public List<String> CurrencyIdentifiers
        {
            set { currencyIdentifiers = value; }
            get { return currencyIdentifiers; }
        }
    }
}
