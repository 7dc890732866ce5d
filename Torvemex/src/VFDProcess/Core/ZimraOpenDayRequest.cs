/*
 * Adds the fiscal day number and the day's opening as text to the shared ZIMRA parameters. Each is
 * a property over a private field, so the number starts at zero and the text at null.
 */
using System;

namespace Torvemex.VFDProcess.Core
{
    public class ZimraOpenDayRequest : ZimraRequestParameter
    {
        public ZimraOpenDayRequest()
        {
        }

        private int fiscalDayNo;

        public int FiscalDayNo
        {
            get { return fiscalDayNo; }
            set { fiscalDayNo = value; }
        }

        private String fiscalDayOpened;

        public String FiscalDayOpened
        {
            get { return fiscalDayOpened; }
            set { fiscalDayOpened = value; }
        }
    }
}
