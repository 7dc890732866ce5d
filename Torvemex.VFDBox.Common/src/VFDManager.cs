/*
 * Pairs a record id with a VFD serial string; both are plain get/set properties that start at 0
 * and null.
 */
using System.Security.Cryptography;
using Torvemex.VFDBox.Common.Xml;
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common
{
    public class VFDManager
    {
        public VFDManager() { }
        long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        string _vfdSerial;
        public string VFDSerial
        {
            get { return _vfdSerial; }
            set { _vfdSerial = value; }
        }
    }
}
