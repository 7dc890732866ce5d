/*
 * Adds the fiscal day number, day date text and receipt counter as public fields rather than
 * properties.
 */
using System;

namespace Torvemex.VFDProcess.Core
{
    public class ZimraCloseDayRequestParams : ZimraRequestParameter
    {
        public int FiscalDayNo;

        public String FiscalDayDate;
             
        public int ReceiptCounter;

        public ZimraCloseDayRequestParams()
        {
        }
    }
}
