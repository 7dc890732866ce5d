/*
 * Holds a file name with its checksum; both are fixed at construction and only exposed through
 * getters, so an instance never changes afterwards.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class UpdateFiles
    {
        private string _name;
        private string _checksum;
        public UpdateFiles(string Filename, string Checksum)
        {
            _name = Filename;
            _checksum = Checksum;
        }

        public string Filename
        {
            get
            {
                return _name;
            }
        }

        public string Checksum
        {
            get
            {
                return _checksum;
            }
        }
    }
}
