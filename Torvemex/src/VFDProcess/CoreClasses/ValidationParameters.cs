/*
 * Mutable holder for four settings: a fiscal closing time, a name, a numeric day status and a
 * format string for invoice date-times. It has no logic of its own; members keep their defaults
 * (DateTime.MinValue, null, zero) until a caller assigns them.
 */
using System;

namespace Torvemex.VFDProcess.CoreClasses
{
    public class ValidationParameters
    {
        private DateTime _currentfiscalclosingtime;
        private string _raname;
        private int _daystatus;
        private string _invoiceDateTimeFormat;

        public ValidationParameters()
        {
        }

        /// <summary>
        /// Reads DateTime.MinValue when never assigned, so callers cannot tell an unset time from a
        /// real one without checking for that value.
        /// </summary>
        public DateTime CurrentFiscalClosingTime
        {
            get
            {
                return _currentfiscalclosingtime;
            }

            set
            {
                _currentfiscalclosingtime = value;
            }
        }

        public string RAName
        {
            get
            {
                return _raname;
            }

            set
            {
                _raname = value;
            }
        }

        public int DayStatus
        {
            get
            {
                return _daystatus;
            }

            set
            {
                _daystatus = value;
            }
        }

        public string InvoiceDateTimeFormat
        {
            get
            {
                return _invoiceDateTimeFormat;
            }

            set
            {
                _invoiceDateTimeFormat = value;
            }
        }
    }
}
