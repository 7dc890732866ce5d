/*
 * Base class that gives four free string fields, CF1 to CF4, to the types derived from it, such as
 * CodeClass and CodeData; all start null and have no fixed meaning here.
 */
namespace Torvemex.VFDProcess.Core
{
    public class CustomFields
    {
        private string _CF1;
        private string _CF2;
        private string _CF3;
        private string _CF4;

        public CustomFields() { }

        public string CF1
        {
            get { return _CF1; }
            set { _CF1 = value; }
        }

        public string CF2
        {
            get { return _CF2; }
            set { _CF2 = value; }
        }

        public string CF3
        {
            get { return _CF3; }
            set { _CF3 = value; }
        }

        public string CF4
        {
            get { return _CF4; }
            set { _CF4 = value; }
        }
    }
}
