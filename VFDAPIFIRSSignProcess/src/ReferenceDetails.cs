/*
 * Refers to an earlier invoice by its irn and issue date; SignRequestJson holds a list of these.
 */
namespace VFDAPIFIRSSignProcess
{
    public class ReferenceDetails
    {
        public string irn { get; set; }
        public string issue_date { get; set; }
    }
}
