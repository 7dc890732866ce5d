/*
 * Holds one fiscal day closing as a mutable record: when the day opened and closed, its counter
 * and status, and the signature data made for it. Every property is a plain get/set over a backing
 * field with no checks, so values start at 0 or null until a caller fills them.
 */
using System.Security.Cryptography;
using Torvemex.VFDBox.Common.Xml;
using System.Windows.Forms;

namespace Torvemex.VFDBox.Common
{
    public class VFDFiscalDayHistory
    {
        public VFDFiscalDayHistory() { }
        long _id;
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        long _vfdConfigId;
        public long VFDConfigId
        {
            get { return _vfdConfigId; }
            set { _vfdConfigId = value; }
        }

        /// <summary>
        /// Close and open times are kept as strings, so their format is whatever the caller writes;
        /// nothing here parses or compares them.
        /// </summary>
        string _closeDayDateTime;
        public string CloseDayDateTime
        {
            get { return _closeDayDateTime; }
            set { _closeDayDateTime = value; }
        }

        long _closeDayCounter;
        public long CloseDayCounter
        {
            get { return _closeDayCounter; }
            set { _closeDayCounter = value; }
        }

        /// <summary>
        /// Signature, its hash and the certificate thumbprint are three independent strings; none
        /// is computed from another here, so a caller sets all three together.
        /// </summary>
        string _signature;
        public string Signature
        {
            get { return _signature; }
            set { _signature = value; }
        }

        string _signatureHash;
        public string SignatureHash
        {
            get { return _signatureHash; }
            set { _signatureHash = value; }
        }

        string _signatureCertificateThumbprint;
        public string SignatureCertificateThumbprint
        {
            get { return _signatureCertificateThumbprint; }
            set { _signatureCertificateThumbprint = value; }
        }


        int _closeDayStatus;
        public int CloseDayStatus
        {
            get { return _closeDayStatus; }
            set { _closeDayStatus = value; }
        }

        string _openDateTime;
        public string OpenDateTime
        {
            get { return _openDateTime; }
            set { _openDateTime = value; }
        }

    }
}
