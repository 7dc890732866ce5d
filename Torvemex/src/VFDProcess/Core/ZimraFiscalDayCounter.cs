/*
 * Pairs one currency code with a list of DayCounter entries, each exposed through a plain get/set
 * property over a private field. The constructor does not create the list, so DayCounter stays
 * null until a caller assigns it. Code that adds entries must create the list first.
 */
using System.Collections.Generic;

namespace Torvemex.VFDProcess.Core
{
    public class ZimraFiscalDayCounter
    {
        public ZimraFiscalDayCounter()
        {
        }

        private string currencyCode;

        /// <summary>
        /// Indicates the code of the currency in ISO 4217 Alpha-3 format
        /// </summary>
        public string CurrencyCode
        {
            get
            {
                return currencyCode;
            }
            set
            {
                currencyCode = value;
            }
        }

        private List<DayCounter> dayCounter;

        /// <summary>
        /// Represents the collection of DayCounter objects    required by ZIMRA portal
        /// </summary>
        public List<DayCounter> DayCounter
        {
            get
            {
                return dayCounter;
            }
            set
            {
                dayCounter = value;
            }
        }
    }
}
