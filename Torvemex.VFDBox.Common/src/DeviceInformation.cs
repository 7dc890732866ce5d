/*
 * Holds one device's identifiers and the last number used for each kind of invoice or receipt, as
 * plain get/set properties with no validation or logic.
 */
namespace Torvemex.VFDBox.Common
{
    public class DeviceInformation
    {
        /// <summary>
        /// The two identifiers are kept as strings, while Id and VFDId are longs. Strings start
        /// null and longs start at 0 until assigned.
        /// </summary>
        private string controlUnitId;
        private string deviceId;
        private long id;
        /// <summary>
        /// Each Last... counter only stores what it is given. Nothing here increments or checks it,
        /// so code that issues a new number must write the new value back itself.
        /// </summary>
        private long lastPurchaseInvoiceNumber;
        private long lastSalesInvoiceNumber;
        private long lastSalesReceiptNumber;
        private long lastTisInvoiceNumber;
        private long vfdId;

        public string ControlUnitId
        {
            get { return  controlUnitId;  }
            set {  controlUnitId = value;  }
        }

        public string DeviceId
        {
            get { return  deviceId;  }
            set {  deviceId = value;  }
        }

        public long Id
        {
            get { return  id;  }
            set {  id = value;  }
        }

        public long LastPurchaseInvoiceNumber
        {
            get { return  lastPurchaseInvoiceNumber;  }
            set {  lastPurchaseInvoiceNumber = value;  }
        }

        public long LastSalesInvoiceNumber
        {
            get { return  lastSalesInvoiceNumber;  }
            set {  lastSalesInvoiceNumber = value;  }
        }

        public long LastSalesReceiptNumber
        {
            get { return  lastSalesReceiptNumber;  }
            set {  lastSalesReceiptNumber = value;  }
        }

        public long LastTisInvoiceNumber
        {
            get { return  lastTisInvoiceNumber;  }
            set {  lastTisInvoiceNumber = value;  }
        }

        public long VFDId
        {
            get { return  vfdId;  }
            set {  vfdId = value;  }
        }
    }
}
