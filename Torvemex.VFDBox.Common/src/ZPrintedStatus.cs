/*
 * Declares ZPrintedStatus, a two-state result with SUCCESS as 0 and FAILURE as 1, the only type
 * these directives lead into.
 */
using System.Net.Mail;
using System.IO.Pipes;
using System.Net.NetworkInformation;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Management;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;
using System.ServiceProcess;

namespace Torvemex.VFDBox.Common
{
    public enum ZPrintedStatus
    {
        SUCCESS,
        FAILURE
    }
}
