/*
 * Holds tax registration details as plain properties: number, date, VAT status, ZThreshold and a
 * timestamp. The date, threshold and timestamp are strings, so parsing and formatting fall to the
 * caller. VatStatus is an int whose values this class does not define.
 */
using System;


namespace Torvemex.VFDBox.Common
{
    public class Registration
    {
        string registrationNumber;
        string registrationDate;
        int vatStatus;
        string zThreshold;
        string timeStamp;

        public Registration()
        {
        }

        public string RegistrationNumber
        {
            get { return registrationNumber; }
            set { registrationNumber = value; }
        }

        public string RegistrationDate
        {
            get { return registrationDate; }
            set { registrationDate = value; }
        }

        public int VatStatus
        {
            get { return vatStatus; }
            set { vatStatus = value; }
        }

        public String ZThreshold
        {
            get { return zThreshold; }
            set { zThreshold = value; }
        }

        public String TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; }
        }
    }
}
