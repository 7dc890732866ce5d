/*
 * A named class of codes that holds its CodeData entries, a Use flag and the four inherited custom
 * fields.
 */
namespace Torvemex.VFDProcess.Core
{
    public class CodeClass : CustomFields
    {
        private string _ClassCode;
        private string _ClassName;
        private string _ClassDescription;
        private bool _Use;
        /// <summary>
        /// CodeList is null until assigned, and the Use flags on the class and on its codes are
        /// only stored, never consulted in this class.
        /// </summary>
        private CodeData[] _CodeList;

        public CodeClass() { }

        public string ClassCode
        {
            get { return _ClassCode; }
            set { _ClassCode = value; }
        }

        public string ClassName
        {
            get { return _ClassName; }
            set { _ClassName = value; }
        }

        public string ClassDescription
        {
            get { return _ClassDescription; }
            set { _ClassDescription = value; }
        }

        public bool Use
        {
            get { return _Use; }
            set { _Use = value; }
        }

        public CodeData[] CodeList
        {
            get { return _CodeList; }
            set { _CodeList = value; }
        }
    }
}
