/*
 * Describes one service of a given ServiceType, with its validity window and six free text fields.
 * Every member is a plain get/set pair over a private field, so the object holds whatever it is
 * given and checks nothing.
 */
using System;

namespace Torvemex.SignProcess.Core
{
    public class ServiceDetailsData
    {
        private ServiceType _ServiceType;
        /// <summary>
        /// If left unset, both dates stay at DateTime.MinValue, and nothing here makes sure that
        /// ValidFrom comes before ValidTo.
        /// </summary>
        private DateTime _ValidFrom;
        private DateTime _ValidTo;
        /// <summary>
        /// The six custom fields are independent strings with no fixed meaning in this class, and
        /// each is null until assigned.
        /// </summary>
        private string _CustomField1;
        private string _CustomField2;
        private string _CustomField3;
        private string _CustomField4;
        private string _CustomField5;
        private string _CustomField6;

        public ServiceDetailsData()
        {
        }

        public ServiceType ServiceType 
        {   get { return _ServiceType; }
            set { _ServiceType = value; }
        }
        public DateTime ValidFrom 
        { 
            get { return _ValidFrom; }
            set { _ValidFrom = value; }
        }
        public DateTime ValidTo 
        { 
            get { return _ValidTo; }
            set { _ValidTo = value; }
        }
        public string CustomField1 
        { 
            get { return _CustomField1; }
            set { _CustomField1 = value; }
        }
        public string CustomField2 
        {
            get { return _CustomField2; }
            set { _CustomField2 = value; }
        }
        public string CustomField3 
        {
            get { return _CustomField3; }
            set { _CustomField3 = value; }
        }
        public string CustomField4 
        {
            get { return _CustomField4; }
            set { _CustomField4 = value; }
        }
        public string CustomField5 
        {
            get { return _CustomField5; }
            set { _CustomField5 = value; }
        }
        public string CustomField6 
        {
            get { return _CustomField6; }
            set { _CustomField6 = value; }
        }
    }
}
