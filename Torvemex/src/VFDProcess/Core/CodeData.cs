/*
 * One code entry with a name, description, Use flag, sort position and the four inherited custom
 * fields.
 */
namespace Torvemex.VFDProcess.Core
{
    public class CodeData : CustomFields
    {
        private string _Code;
        private string _Name;
        private string _Description;
        private bool _Use;
        /// <summary>
        /// SortOrder defaults to 0 and nothing here sorts by it, so entries left unset all share
        /// that value.
        /// </summary>
        private int _SortOrder;

        public CodeData() { }
        
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public bool Use
        {
            get { return _Use; }
            set { _Use = value; }
        }
        
        public int SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }
    }
}
