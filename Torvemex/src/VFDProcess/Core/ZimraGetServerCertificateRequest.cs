/*
 * Adds a thumbprint string, null until set, to the shared ZIMRA parameters through a plain
 * property over its field.
 */
using System;

namespace Torvemex.VFDProcess.Core
{
    public class ZimraGetServerCertificateRequest : ZimraRequestParameter
    {
        public ZimraGetServerCertificateRequest()
        {
        }

        private String thumbPrint;

        public String ThumbPrint
        {
            get { return thumbPrint; }
            set { thumbPrint = value; }
        }
    }
}
