/*
 * Holds the settings an invoice is checked against: the closing time of the current fiscal day,
 * the RA name, the day status, the date and time formats learned in training, and a test flag.
 * Each property reads and writes its own backing field with no checks, so callers must set every
 * value they rely on.
 */
using System;

namespace Torvemex.VFDBox.Kernel
{
    /// <summary>
    /// Model for invoice validation parameters
    /// </summary>
    public class ValidationParameters
    {
        /// <summary>
        /// Closing time of the current fiscal day
        /// </summary>
        private DateTime _CurrentFiscalClosingTime;

        /// <summary>
        /// RA Name used in Invoice Make request. 
        /// </summary>
        private string _RAName;

        /// <summary>
        /// Day Status at validation time.
        /// </summary>
        private int _DayStatus;

        /// <summary>
        /// Invoice DateTime Format captured while training.
        /// </summary>
        private string _InvoiceDateTimeFormat;

        /// <summary>
        /// Invoice Time Format captured while training.
        /// </summary>
        private string _InvoiceTimeFormat;

        /// <summary>
        /// Is test invoice
        /// </summary>
        private bool _IsTest = false;

        #region Properties

        /// <summary>
        /// If never assigned, this reads DateTime.MinValue, because nothing in the class sets it.
        /// </summary>
        public DateTime CurrentFiscalClosingTime
        {
            get { return _CurrentFiscalClosingTime; }
            set { _CurrentFiscalClosingTime = value; }
        }

        public string RAName
        {
            get { return _RAName; }
            set { _RAName = value; }
        }

        public int DayStatus
        {
            get{return _DayStatus;}
            set{_DayStatus = value;}
        }

        /// <summary>
        /// The setter stores any string unchanged and an unset format reads null, so callers must
        /// check it before using it to parse a date.
        /// </summary>
        public string InvoiceDateTimeFormat
        {
            get { return _InvoiceDateTimeFormat; }
            set { _InvoiceDateTimeFormat = value; }
        }

        public string InvoiceTimeFormat
        {
            get { return _InvoiceTimeFormat; }
            set { _InvoiceTimeFormat = value; }
        }

        /// <summary>
        /// The field starts explicitly at false, so an invoice counts as not a test until a caller
        /// sets this.
        /// </summary>
        public bool IsTest
        {
            get { return _IsTest; }
            set { _IsTest = value; }
        }
        #endregion
    }
}
