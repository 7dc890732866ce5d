/*
 * Defines the integer codes shared across the device software: return codes, button flags, device
 * type, exception codes, acknowledgement kinds, message answers and types, device status, error
 * kinds and journal upload choices. Each member has an explicit number, so its int value stays
 * fixed when members are reordered or added. Casting any int to one of these enums succeeds even
 * when no member has that number, so raw values can be checked with Enum.IsDefined.
 * EJReceiptOptions has no separate zero member, so its default is ALL_RECEIPT.
 */
using System;

namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// Used By Terminal App , DocOtic
    /// </summary>
    public enum CommonReturnCodes
    {
        /// <summary>
        /// OK is 0 and every failure code is negative. An unset value reads as OK, and a test for
        /// less than zero catches every listed failure.
        /// </summary>
        OK = 0,
        UNKNOWN = -1,
        UNABLE_TO_SET_FM_PARAMS_FROM_REGISTRY = -2,
        EXCEPTION_OCCURRED = -5
    }

    /// <summary>
    /// Members are single bits 1, 2, 4 and 8, so they can be combined with | and tested with &amp;.
    /// SEND_Z | RESEND_Z gives 0x0A, and (value &amp; SEND_Z) != 0 finds SEND_Z in it. NONE is 0
    /// and adds nothing to a combination.
    /// </summary>
    public enum ButtonType
    {
        NONE = 0x00,
        CONNECT_TO_SERVER = 0x01,
        SEND_Z = 0x02,
        UPDATE_FIRMWARE = 0x04,
        RESEND_Z = 0x08
    }

    /// <summary>
    /// UnDefined at 0 is the default, which keeps an uninitialised value apart from ESD.
    /// </summary>
    public enum Efd_Type
    {
        UnDefined = 0,
        ESD = 1
    }

    /// <summary>
    /// Codes run without gaps from 0 to 20, grouped by the comments below. A new code needs an
    /// unused number, because C# allows two members with the same value, and they would then be
    /// indistinguishable.
    /// </summary>
    public enum CustomExceptionCode
    {
        //common
        CUSTOM_EX_GENERIC = 0,
        CUSTOM_EX_ARGUMENT_NULL = 1,

        //SocketService_mt
        CUSTOM_EX_SOCKET_GENERIC = 2,
        CUSTOM_EX_SOCKET_CONNECTION_TIMEOUT = 3,
        CUSTOM_EX_SOCKET_CONNECTION_ABORTED = 4,
        CUSTOM_EX_SOCKET_CONNECTION_REFUSED = 5,

        //__mt_MessageSerializeDeserialize
        CUSTOM_EX_MESSAGE_SERIALIZE = 6,
        CUSTOM_EX_MESSAGE_DESERIALIZE = 7,

        //__mt_Tax
        CUSTOM_EX_XMLPARSER_READ_ERR_GENERIC = 8,
        CUSTOM_EX_XMLPARSER_WRITE_ERR_GENERIC = 9,
        CUSTOM_EX_XMLDATAMAAGER_WARNING_GENERIC = 10,
        CUSTOM_EX_XMLDATAMAAGER_ERR_GENERIC = 11,

        //__mt_Ethernet
        CUSTOM_EX_ETH_INVALID_MESSAGE = 12,
        CUSTOM_EX_FMUSERIAL_ERR_GENERIC = 13,
        CUSTOM_EX_DRVB_SERVICE_DISABLED = 14,
        CUSTOM_EX_SOCKET_WHILE_STARTING_DAEMON = 15,
        CUSTOM_EX_DOCOTIC_FAILED_TO_READ_INPUT_FILE = 16,

        //vendor server (VFDClientCommon.Utility)
        iLicenseExpired = 17,
        iGenericServerError = 18,
        iUnableToCommunicateWithLicenseKE = 19,
        iConfigurationNotFound = 20,
        // the service (VFDService)
        elePortInvoicePrintError = 21,
        PortAlreadyInUse = CUSTOM_EX_SOCKET_WHILE_STARTING_DAEMON,
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        E_NO_CONFIGURATION_VALUE = elePortInvoicePrintError + 1,
        FILE_DOES_NOT_EXISTS,
        INVALID_PRINTER,
        InvoiceDataNull,
        TwcNotAvailable,
        // the admin UI (VFDAdmin SettingsForm): reading and writing Config.xml
        ReadFileError = CUSTOM_EX_XMLPARSER_READ_ERR_GENERIC,
        DriverconfigurationUpdateError = CUSTOM_EX_XMLPARSER_WRITE_ERR_GENERIC
    }
    /// <summary>
    /// This Enum is used for handling Ack Messages
    /// </summary>
    public enum AcknowledgementType
    {
        /// <summary>
        /// None type Indicatgs that there are no ack messages in queue.
        /// </summary>
        NONE = 0,

        /// <summary>
        /// Indicates Z_ACK message 
        /// </summary>
        Z_ACK = 1,

        /// <summary>
        /// Indictaes Ack messaeg after Z , since Other ack Message does not require Date checking
        /// </summary>
        OTHER_ACK = 2

    }



    //enumerations
    /// <summary>
    /// /// Summary:
        ///     Give the Possible Responses
        /// </summary>
    public enum ESDCommMessageAnswer : int
    {
        /// <summary>
        /// UNKNOWN is -1 and the answers start at 1. default(ESDCommMessageAnswer) is therefore 0,
        /// which matches no member and is neither UNKNOWN nor SUCCESS.
        /// </summary>
        UNKNOWN = -1,
        SUCCESS = 1,
        ERROR = 2,
        TRY_AGAIN = 3,
        REQUEST_SAVED = 4,
        INVALID_COMMAND = 5
    }

    /// <summary>
    /// /// Summary:
    ///     Defines Message Types
    /// </summary>
    public enum ESDMessageType : int
    {
        /// <summary>
        /// Values run without gaps from UnDefined at 0 to EJ at 31, and default(ESDMessageType) is
        /// UnDefined.
        /// </summary>
        UnDefined=0,
        /// <summary>
        ///  Holds header Changes Message
        /// </summary>
        HEADERCHANGES = 1,
        /// <summary>
        ///  Holds Header Message
        /// </summary>
        HEADER = 2,
        /// <summary>
        /// Holds Block Message
        /// </summary>
        BLOCK = 3,
        /// <summary>
        /// Holds Disable Vat Message
        /// </summary>
        DISABLEVAT = 4,
        /// <summary>
        /// Holds Enable Vat Message
        /// </summary>
        ENABLEVAT = 5,
        /// <summary>
        /// Holds Firmware Update Message
        /// </summary>
        FWUPDATE = 6,
        /// <summary>
        /// Holds Footer Message
        /// </summary>
        FOOTER = 7,
        /// <summary>
        /// Holds Tax Rate Message
        /// </summary>
        TAXRATE = 8,
        /// <summary>
        /// Holds UnBlock Message
        /// </summary>
        UNBLOCK = 9,
        /// <summary>
        /// Holds EJ By Date Message
        /// </summary>
        EJBYDATE = 10,
        /// <summary>
        /// Holds P By Date Message
        /// </summary>
        PBYDATE = 11,
        /// <summary>
        /// Holds Status Message
        /// </summary>
        STATUS = 12,
        /// <summary>
        /// Holds Vat Changes Message
        /// </summary>
        VATCHANGES = 13,
        /// <summary>
        /// Holds Z By Date Message
        /// </summary>
        ZBYDATE = 14,
        /// <summary>
        /// Holds Message Message
        /// </summary>
        MESSAGE = 15,

        /// <summary>
        /// Holds Registration Message
        /// </summary>
        REG = 16,
       
        /// <summary>
        /// Holds ZReport message
        /// </summary>
        Z=17,

        /// <summary>
        /// Holds Acknowledgment Message
        /// </summary>
        ACK=18,
        /// <summary>
        /// Holds Registration Acknowledgment Message
        /// </summary>
        REGACK=19,

        /// <summary>
        /// Holds Set DateTime Message for ESD
        /// </summary>
        SETDATETIME=20,
        /// <summary>
        /// Holds Status message for device serial number and receipt statistics.
        /// </summary>
        DEVICEUPDATE = 21,
        /// <summary>
        /// Holds message acknowledgement message
        /// </summary>
        MESSAGEACKNOWLEDGEMENT=22,
        /// <summary>
        /// Holds message request for header.
        /// </summary>
        CURRENTHEADER=23,
        /// <summary>
        /// Holds message request for footer.
        /// </summary>
        CURRENTFOOTER =24,
        /// <summary>
        /// Holds message request for datetime.
        /// </summary>
        CURRENTDATETIME =25,

        /// <summary>
        /// Holds Suspend message
        /// </summary>
        SUSPEND = 26,

        /// <summary>
        /// Holds Reinstate message
        /// </summary>
        REINSTATE = 27,

        /// <summary>
        /// Holds Invoice copy message
        /// </summary>
        INVOICECOPY = 28,

        /// <summary>
        /// Holds DF acknowledgement message
        /// </summary>
        FWUPDATEACKNOWLEDGEMENT = 29,

        /// <summary>
        /// Holds Recovery message
        /// </summary>
        RECOVERY = 30,

        /// <summary>
        /// Holds EJ message
        /// </summary>
        EJ = 31
    }

    /// <summary>
    /// Summary:
    ///     Define ESD Status
    /// </summary>
    public enum ESD_STATUS : int
    {
        /// <summary>
        /// UNDEFINED at 0 is the default, and the statuses run from 1 to 12 in declaration order.
        /// That numeric order does not by itself define which status may follow which.
        /// </summary>
        UNDEFINED=0,
        /// <summary>
        ///     Holds blank status.
        /// </summary>
        BLANK = 1,

        /// <summary>
        ///     Holds Connection Save  status.
        /// </summary>
        CONNECTION_SAVE = 2,

        /// <summary>
        /// Connected
        /// </summary>
        CONNECTED = 3,
        /// <summary>
        /// Modem setting saved
        /// </summary>
        MODEM_SETTING_SAVE = 4,
        /// <summary>
        /// Activate Requested
        /// </summary>
        ACTIVATE_REQUESTED = 5,

        /// <summary>
        /// Activation failed
        /// </summary>
        ACTIVATE_FAIL = 6,
        /// <summary>
        /// Activated
        /// </summary>
        ACTIVATED = 7,

        /// <summary>
        /// Blocked
        /// </summary>
        BLOCKED = 8,

        /// <summary>
        /// Reregistration requested
        /// </summary>
        RE_REGISTRATION_REQUESTED = 9,
        /// <summary>
        /// Reregistration failed
        /// </summary>
        RE_REGISTRATION_FAIL = 10,
        /// <summary>
        /// Suspended
        /// </summary>
        SUSPENDED = 11,
        /// <summary>
        /// Recovered
        /// </summary>
        RECOVERED = 12
    }

    /// <summary>
    ///     Define ESD Error Types
    /// </summary>
    public enum ESD_ERROR_TYPE:int
    {
        /// <summary>
        /// Error kinds 1 to 6 share names with ZReportData's Cmos through PaperOut counters, but no
        /// code here links a value to its counter. UNDEFINED at 0 is the default.
        /// </summary>
        UNDEFINED=0,
        /// <summary>
        /// CMOS
        /// </summary>
        CMOS = 1,

        /// <summary>
        /// Efd Reset
        /// </summary>
        EFD_RESET = 2,

        /// <summary>
        /// Printer Disconection
        /// </summary>
        PRINTER_DISCONNECTION = 3,

        /// <summary>
        /// Fiscla Memory disconnection
        /// </summary>
        FISCAL_MEMORY_DISCONNECTION = 4,

        /// <summary>
        /// Service intervention
        /// </summary>
        SERVICE_INTERVENTION = 5,

        /// <summary>
        /// Paper Out
        /// </summary>
        PAPER_OUT = 6
    }

    /// <summary>
    /// Summary:
    /// This enum will be used to define Electronic Journal Uploading Scheme
    /// </summary>
    public enum EJUploadScheme
    {
        /// <summary>
        /// Default value
        /// </summary>
        UNDEFINED = 0,

        /// <summary>
        /// Send immediately i.e. after every transaction
        /// </summary>
        IMMEDIATE = 1,

        /// <summary>
        /// Send as a batch from time to time
        /// </summary>
        SEND_AS_BATCH =2,

        /// <summary>
        /// Send along with Z report for that Day
        /// </summary>
        SEND_WITH_Z =3
    }

    /// <summary>
    /// Summary:
    /// This enum will be used to define what type of receipts Electronic Journal should carry
    /// </summary>
    public enum EJReceiptOptions
    {
        /// <summary>
        /// All receipts i.e. Fiscal as well as non-fiscal receipts
        /// </summary>
        ALL_RECEIPT =0,

        /// <summary>
        /// Claimable receipts - All fiscal + non fiscal receipts that cannot be claimed for discount
        /// </summary>
        CLAIMABLE_RECEIPT =1
    }
}
