/*
 * Pairs a captured receipt with the signature data produced for it when signing offline, keeping
 * the two objects side by side without linking or checking them. OfflineSignProperties starts with
 * every string empty rather than null, so a receipt whose signature has not been filled in yet
 * reads as empty values.
 */
namespace Torvemex.SignProcess.Core
{
    /// <summary>
    /// Receipt and SignatureData both start null, so a new instance needs each one assigned before
    /// use.
    /// </summary>
    public class OfflineSignedReceipt
    {
        private CapturedData receipt;

        public CapturedData Receipt
        {
            get { return receipt; }
            set { receipt = value; }
        }
        private OfflineSignProperties signInfo;

        public OfflineSignProperties SignatureData
        {
            get { return signInfo; }
            set { signInfo = value; }
        }
    }

    public class OfflineSignProperties
    {

        private string qrc;

        public string QRC
        {
            get { return qrc; }
            set { qrc = value; }
        }
        private string serial;

        public string Serial
        {
            get { return serial; }
            set { serial = value; }
        }
        private string dutyRoaster;

        public string DutyRoaster
        {
            get { return dutyRoaster; }
            set { dutyRoaster = value; }
        }
        private string hash;

        public string Hash
        {
            get { return hash; }
            set { hash = value; }
        }
        private string signature;

        public string Signature
        {
            get { return signature; }
            set { signature = value; }
        }

        public OfflineSignProperties()
        {
            QRC = string.Empty;
            Serial = string.Empty;
            DutyRoaster = string.Empty;
            Hash = string.Empty;
            Signature = string.Empty;
        }
    }
}
