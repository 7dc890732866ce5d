/*
 * Holds the IRN and issue date of a referenced document as plain strings; the date is kept as text
 * and is never parsed or checked here.
 */
namespace Torvemex.SignProcess.Core
{
    public class ReferenceDetails
    {
        private string _IRN;
        private string _IssueDate;

        public ReferenceDetails() { }

        public string IRN 
        {
            get { return _IRN; }
            set { _IRN = value; }
        }

        public string IssueDate 
        {
            get { return _IssueDate; }
            set { _IssueDate = value; }
        }
    }
}
