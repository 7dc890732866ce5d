/*
 * Carries four string values exposed as DC, GC, ZGROSS and ZNUM. Each property reads and writes
 * its own field with no parsing, so numeric-looking values stay text and default to null.
 */
namespace Torvemex.VFDBox.Common
{
    using System;

    public class DriverMeta
    {
        private string gc;
        private string dC;
        private string zNUM;
        private string zGROSS;

        public string DC
        {
            get { return this.dC; }
            set { this.dC = value; }
        }

        public string GC
        {
            get { return this.gc; }
            set { this.gc = value; }
        }

        public string ZGROSS
        {
            get { return this.zGROSS; }
            set { this.zGROSS = value; }
        }

        public string ZNUM
        {
            get { return this.zNUM; }
            set { this.zNUM = value; }
        }
    }
}
