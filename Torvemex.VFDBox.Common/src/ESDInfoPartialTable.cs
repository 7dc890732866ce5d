/*
 * Pairs a change number with a timestamp string in two public fields, both set by the constructor.
 */
namespace Torvemex.VFDBox.Common
{
    public class ESDInfoPartialTable
    {
        public int ChangeNumber;
        public string TimeStamp;

        public ESDInfoPartialTable(int ChangeNumber, string TimeStamp)
        {
            this.ChangeNumber = ChangeNumber;
            this.TimeStamp = TimeStamp;
        }
    }
}
