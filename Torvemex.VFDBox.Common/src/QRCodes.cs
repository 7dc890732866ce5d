/*
 * Record for one stored QR string with its id, the text, an int active flag and a VFDId, all plain
 * get/set properties without checks.
 */
namespace Torvemex.VFDBox.Common
{
    public class QRCodes
    {
        long id;
        string qRString;
        int isActive;
        int vFDId;

        public QRCodes()
        {
        }
        
        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        public string QRString
        {
            get { return qRString; }
            set { qRString = value; }
        }
           
        public int IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        public int VFDId
        {
            get { return vFDId; }
            set { vFDId = value; }
        }
    }
}
