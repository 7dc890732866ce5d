/*
 * Status values, error codes and names that the managers and VfdOperations share: fiscal-day
 * states (the ZIMRA day state numbers where they exist), error codes of the ZIMRA line, server
 * command states (the CommandStatus numbers), download states, and the constants the requests use.
 */

namespace VFD.DBManager
{
    /// <summary>
    /// No member has the value 3, so casting 3 to this enum gives an unnamed value that matches
    /// none of the names below.
    /// </summary>
    public enum VFDFiscalDayStatus
    {
        FISCALDAYCLOSED = 1,
        FISCALDAYOPENED = 2,
        FISCALDAYCLOSEFAILED = 4,
        FISCALDAYSUCCESSFULLYCLOSED = 5,
        FISCALDEVICEOFFLINE = 6,
        FISCALDEVICEFULL = 7
    }

    /// <summary>
    /// Its values 1 and 2 equal FISCALDAYCLOSED and FISCALDAYOPENED, so an int cast between the two
    /// enums keeps its meaning for those two values only.
    /// </summary>
    public enum FiscalDayStatusResponse { FiscalDayClosed = 1, FiscalDayOpened = 2 }

    public enum InvoiceRequestStatusOperationMode { REQUEST_STATUS_OPEN_DAY = 2 }

    public enum VFDDeviceOperationMode { MODE_A = 1, MODE_B = 2 }

    /// <summary>
    /// Its underlying type is long, so a member casts to a long nErr value without narrowing. Its
    /// codes run from -7101 to -7113, UploadErrorCodes from -7121 to -7124 and ErrorCodes from
    /// -7131 to -7133. Apart from the 0 that RESULT_OK and ErrorCodes.Success share, no code
    /// repeats across the three.
    /// </summary>
    public enum ErrorOneClientEnum : long
    {
        RESULT_OK = 0,
        ERROR_UNKNOWN = -7101,
        ERROR_VFD_CONFIG = -7102,
        ERROR_VFD_CONFIG_NULL = -7103,
        ERROR_FDAY_CLOSED = -7104,
        ERROR_FDAY_CLOSED_SUCCESS = -7105,
        ERROR_FDAY_CLOSEFAILD = -7106,
        ERROR_FDAY_DEVICEOFFLINE = -7107,
        ERROR_FDAY_FISCALDEVICEFULL = -7108,
        ERROR_FDAY_ALREADY_SCHEDULED = -7109,
        ERROR_INVOICE_PREPARE_ON_PREVIOUS_FISCALDAY = -7110,
        ERROR_NOT_FOUND_PREVIOUS_RECEIPT = -7111,
        ERROR_PARSING_REFERENCE_RECEIPT = -7112,
        NO_RECEIPTS_FOUND = -7113
    }

    /// <summary>
    /// This enum is int-based, unlike ErrorOneClientEnum, so storing a member in a long error value
    /// needs an explicit cast.
    /// </summary>
    public enum UploadErrorCodes
    {
        PreviousReceiptHashNotFound = -7121,
        InvoiceFiscalDayNotOpenedInDevice = -7122,
        InvoiceFiscalCloseTimeConversionError = -7123,
        ValidatingConfig = -7124
    }

    /// <summary>
    /// no_error is 0, the same number as RESULT_OK and ErrorCodes.Success.
    /// </summary>
    public static class MediatorResponseCodes { public const int no_error = 0; }

    public enum HSNOperations { CHECK_DUPLICATE_HSN_BY_HSNCODE = 1 }

    public static class FieldTypes { public const string NotApplicable = "NA"; }

    /// <summary>
    /// No member has the value 2.
    /// </summary>
    public enum EnumReceiptType { RECEIPT = 1, CN = 3 }

    /// <summary>
    /// CASH is a short, the same type as Total.paymentmode, so it can be assigned without a cast.
    /// </summary>
    public static class PaymentMode { public const short CASH = 0; }

    public static class CMPCode { public const string NONNTR = "NONNTR"; }

    /// <summary>Download states of a version row (DownloadManager.Status), by Torvemex.VFDBox.Common DownloadManager's codes.</summary>
    public enum DownloadStatus
    {
        /// <summary>
        /// Each member takes its value from a DownloadManager constant, so a rebuild keeps the two
        /// equal. Those constants must be compile-time integral constants for the enum to compile.
        /// </summary>
        DOWNLOADING = Torvemex.VFDBox.Common.DownloadManager.DOWNLOAD_STARTED,
        DOWNLOADED = Torvemex.VFDBox.Common.DownloadManager.DOWNLOAD_COMPLETED,
        FAILED = Torvemex.VFDBox.Common.DownloadManager.DOWNLOADING_FAILED
    }

    public enum MODULES { VFDProcess = 0, LocalServer = 1 }

    public static class VFDConstants
    {
        public const string API_GET = "GET";
        public const string ENCODING_UTF = "application/json; charset=utf-8";
        public const string HSNMaster = "HSNMaster";
    }

    public static class VFDCoreResKeys { public const string CONST_PROCESS_DLL_NAME = "VFDAPIFIRSSignProcess"; }

    public static class BCResKeys
    {
        public enum IS_COMMAND_PROCESSED { NOT_PROCESSED = 0, PROCESSED = 1 }
        /// <summary>
        /// Each name is set to a CommandStatus member, so a stored CommandStatus value casts
        /// directly to this enum. NEW pairs with DOWNLOADED and RECEIVED pairs with ACK_SENT.
        /// </summary>
        public enum BCSERVER_COMMAND_STATUS
        {
            BCSERVER_CMD_STATUS_NEW = CommandStatus.DOWNLOADED,
            BCSERVER_CMD_STATUS_PROCESSING = CommandStatus.PROCESSING,
            BCSERVER_CMD_STATUS_PROCESSED = CommandStatus.PROCESSED,
            BCSERVER_CMD_STATUS_RECEIVED = CommandStatus.ACK_SENT
        }
        public const string MESSAGE_RES_MSG_NULL = "No messages in server response";
        public const string SRVRCMD_EXE_ERR_UPDATE_SVR_CMDS_TABLE = "Unable to update the server command table";
    }
}

namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// The codes are long constants in the -7131 to -7133 range, apart from Success, which is 0.
    /// </summary>
    public static class ErrorCodes
    {
        public const long Success = 0;
        public const long UnknownException = -7131;
        public const long CompleteCertificateEmpty = -7132;
        public const long PrivateKeyPasswordEmpty = -7133;
    }

    /// <summary>Kinds of server commands and messages, as stored in ServerCommands.Param2.</summary>
    public static class NetCommands
    {
        public const string SETTINGS = "settings";
        public const string INFORMATION = "information";
        public const string QR = "qr";
        public const string STATUS = "status";
        public const string FILE = "file";
    }
}

namespace Torvemex.VFDProcess.CoreClasses
{
    public static class BCReqKeys { public const string CLEARMESSAGE = "clearmessage"; }
}
