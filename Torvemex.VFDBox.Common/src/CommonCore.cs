/*
 * Declares shared enumerations with no behaviour of their own: device memory kinds, database
 * targets, tax categories, save and update scenarios, record kinds, output path settings, sign
 * request input kinds, device return codes, receipt kinds, upload states and response shapes.
 * Several enums start at 1, so their default value of 0 matches no named member.
 */
using System;
using System.IO.Compression;
using System.Management;
using System.Net.NetworkInformation;

using Microsoft.Win32;

namespace Torvemex.VFDBox.Common
{
    public enum MemoryType
    {
        SPI_FLASH = 0,
        FISCAL_MEMORY = 1
    }

    /// <summary>
    /// Values start at 1, so default(TargetDatabase) is 0 and matches neither COMMON nor SPECIFIC.
    /// </summary>
    public enum TargetDatabase
    {
        COMMON = 1,
        SPECIFIC = 2,
        PLU = SPECIFIC,
        ClientDatabase = SPECIFIC,
        Provided = SPECIFIC,
        Network = SPECIFIC,
        CommonDatabase = COMMON,
        Common = COMMON
    }

    /// <summary>
    /// Each TaxTypeN carries the value N, so casting an int from 1 to 8 gives the matching member,
    /// and 0 or a fresh field gives TaxTypeUnknown. Other ints still cast without error but match
    /// no named member.
    /// </summary>
    public enum TaxType
    {
        TaxTypeUnknown = 0,

        TaxType1 = 1,

        TaxType2 = 2,

        TaxType3 = 3,

        TaxType4 = 4,

        TaxType5 = 5,

        TaxType6 = 6,

        TaxType7 = 7,

        TaxType8 = 8,
        Direct = TaxType1,
        Era = TaxType4
    }

    /// <summary>
    ///  Enum for different save/update scenarios for Tax Payment records
    /// </summary>
    public enum TaxSaveMode
    {
        /// <summary>
        ///  All the existing records are 1 year newer than the new one. So insert the new one.
        /// </summary>
        INSERT_NEW = 1,

        /// <summary>
        ///  All the existing records are 1 year older than the new one.
        /// So update the latest record. and move the existing record to history
        /// </summary>
        INSERT_LATEST_MOVE_EXISTING_TO_HISTORY,

        /// <summary>
        ///  One of the existing records is the same year as the new one.
        /// So update this existing record.
        /// </summary>
        UPDATE_EXISTING,

        /// <summary>
        ///  One of the existing records is the same year as the new one,
        /// but old price is bigger then the new. So no need for update.
        /// </summary>
        NO_UPDATE_REQUIRED,
        Insert = INSERT_NEW,
        Update = UPDATE_EXISTING,
        InsertButDontUse = NO_UPDATE_REQUIRED + 1,
        InsertButCouldntUse
    }

    /// <summary>
    ///  Enum for types of save to database
    /// </summary>
    public enum SaveMode
    {
        INSERT = 1,
        /// <summary>
        /// UPDATE takes the implicit value 2, one more than INSERT.
        /// </summary>
        UPDATE,
        ProductionSave
    }

    /// <summary>
    ///  Enum RECORD_TYPE checks what kind of record we have incoming. Else 0
    /// </summary>
    public enum RECORD_TYPE
    {
        /// <summary>
        ///  UNDEFINED = 0
        /// </summary>
        UNDEFINED = 0,

        /// <summary>
        ///  REGISTRATION = 1
        /// </summary>
        REGISTRATION = 1,

        /// <summary>
        ///  HEADER = 2
        /// </summary>
        HEADER = 2,

        /// <summary>
        ///  TAXRATE = 3
        /// </summary>
        TAXRATE = 3,

        /// <summary>
        ///  FOOTER = 4
        /// </summary>
        FOOTER = 4,

        /// <summary>
        ///  Z = 5
        /// </summary>
        Z = 5,

        /// <summary>
        ///  FWUPDATE = 6
        /// </summary>
        FWUPDATE = 6
    }

    /// <summary>
    /// Values run 1 to 3, so an uninitialised value of 0 matches no named setting.
    /// </summary>
    public enum OutputDirectoryPathSetttings
    {
        DEFAULT = 1,
        FLAT = 2,
        CUSTOM = 3
    }

    public enum SignRequestIncomingType
    {
        DEFAULT = 0,
        TEXT = 1,
        PORT = 2,
        // names the service (VFDService) uses
        None = DEFAULT,
        Stream = PORT,
        Pdf = 3,
        // names the layout designer (VFDAdmin MainForm) uses: new ones after the last member, then aliases
        Automatic,
        Manual,
        Send,
        Sign,
        SignRequestIncomingType_online,
    }

    /// <summary>
    /// Every code is negative and the values run without gaps from -52 down to -69, one per member
    /// in declaration order.
    /// </summary>
    public enum FMCommonReturnCodes
    {
        NO_RESPONSE = -52,
        WRONG_MESSAGE_LENGTH = -53,
        ENDING_DELIMITER_MISSING = -54,
        CHECKSUM_ERROR = -55,
        NO_COMMAND_SPECIFIED = -56,
        COMMAND_NOT_FOUND = -57,
        MACHINE_WRONG_CHECKSUM = -58,
        MACHINE_RECEIVER_TIMEOUT_GENERAL_ERROR = -59,
        MACHINE_WRONG_PARAMETER = -60,
        MACHINE_UNKNOWN_COMMAND = -61,
        NO_PORT_SPECIFIED_OR_WRONG_PORT_PARAMETERS = -62,
        CANT_SET_DATE_TIME_IN_PAST = -63,
        CANT_PARSE_MACHINE_INFO = -64,
        RESPONSE_COMMAND_CODE_IS_DIFFERENT_FROM_REQUEST_COMMAND_CODE = -65,
        ACCESS_DENIED = -66,
        UNABLE_TO_CONTINUE_AS_FISCAL_MACHINE_IS_LOW_ON_MEMORY = -67,
        UNABLE_TO_COMPRESS_DATA = -68,
        UNABLE_TO_UNCOMPRESS_DATA = -69
    }

    /// <summary>
    /// NONE is 0, so a default or uninitialised ReceiptType reads as NONE.
    /// </summary>
    public enum ReceiptType
    {
        NONE = 0,
        INVOICE = 1,
        RECEIPT = 2,
        CREDIT_NOTE = 3,
        DEBIT_NOTE = 4
    }

    /// <summary>
    /// NOT_UPLOADED is 0, so default(ReceiptUploadStatus) is NOT_UPLOADED. The later states take 1
    /// to 3 in declaration order.
    /// </summary>
    public enum ReceiptUploadStatus
    {
        NOT_UPLOADED = 0,
        UPLOADED = 1,
        SUCCESSED = 2,
        FAILED = 3
    }

    public enum ResponseToReturn
    {
        DATA_ONLY = 1,
        /// <summary>
        /// FULL_RESPONSE_OBJECT takes the implicit value 2, and 0 matches no member.
        /// </summary>
        FULL_RESPONSE_OBJECT
    }

    /// <summary>
    /// Kinds of document whose names Global keeps for output paths.
    /// </summary>
    public enum DocumentStatus
    {
        Register,
        Receipt,
        Refund,
        EOD,
        Credit
    }

    /// <summary>
    /// Output path tokens of the Driver A configuration.
    /// </summary>
    public enum DRIVERACONFIG
    {
        DriverA,
        BatchOutput
    }
}
