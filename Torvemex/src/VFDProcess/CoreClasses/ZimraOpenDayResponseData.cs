/*
 * Open-day reply with a fiscal day number and an operation id, both strings, on top of the
 * inherited error fields.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraOpenDayResponseData : ZimraCommonErrorResponse
    {
        private string _fiscalday;
        private string _operationid;

        /// <summary>
        /// Text rather than a number, so any formatting in the reply survives unchanged.
        /// </summary>
        public string FiscalDayNo
        {
            get
            {
                return _fiscalday;
            }

            set
            {
                _fiscalday = value;
            }
        }

        public string OperationID
        {
            get
            {
                return _operationid;
            }

            set
            {
                _operationid = value;
            }
        }
    }
}
