/*
 * Pairs the current firmware version string with an array of FirmwareHistory entries. The array is
 * stored and returned by reference, not copied.
 */
namespace Torvemex.VFDBox.Common
{
    public class FirmwareChange
    {
        private string currentVersion;
        private Torvemex.VFDBox.Common.FirmwareHistory[] changes;

        public string CurrentVersion 
        {
	        get { return currentVersion; }
	        set { currentVersion = value; }
        }


        public Torvemex.VFDBox.Common.FirmwareHistory[] Changes 
        {
	        get { return changes; }
	        set { changes = value; }
        }
    }
}
