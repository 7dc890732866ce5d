/*
 * Publishes named string keys, each fetched from StringResources by a fixed number, as static
 * members so that code can refer to setting and status entries by name. The names cover serial and
 * TCP connection options, business location and taxpayer fields, and device and SIM identity. They
 * also cover APN and FTP settings, scheduler run times, counters, block and recovery states, and
 * firmware update flags. Almost all are static fields resolved once when the type initialises.
 * CUMULATIVE_NUMBER and ASCENDING_NUMBER are properties that call StringResources each time they
 * are read.
 */
namespace Torvemex.VFDBox.Common
{
    public class EsdMetaConstants
    {
        /// <summary>
        /// The constructor does nothing and every member is static, so an instance carries no data;
        /// read the members through the type name.
        /// </summary>
        public EsdMetaConstants()
        {
        }

        /// <summary>
        /// Static initialisers run in textual order, at or before the first use of the type's
        /// static fields. If StringResources throws during that step, it surfaces as a
        /// TypeInitializationException, and every field of this type becomes unavailable for the
        /// rest of the process.
        /// </summary>
        public static string TCP_PORT_NUMBER = StringResources.Get(-208691526);
        public static string TCP_BROADCAST_PORT_NUM = StringResources.Get(-208691552);
        /// <summary>
        /// The entries from SERIAL_PORT through HANDSHAKE name the serial link options (port, baud
        /// rate, data bits, parity, stop bits and handshake), alongside the TCP port entries above.
        /// </summary>
        public static string SERIAL_PORT = StringResources.Get(-208691893);
        public static string BAUD_RATE = StringResources.Get(-208691851);
        public static string BUTTON_TO_SHOW = StringResources.Get(-208692891);
        public static string CONNECTION_PORT = StringResources.Get(-208692162);
        public static string DATA_BIT = StringResources.Get(-208691867);
        public static string PARITY = StringResources.Get(-208691942);
        public static string STOP_BIT = StringResources.Get(-208691959);
        public static string HANDSHAKE = StringResources.Get(-208691906);
        public static string SERIAL = StringResources.Get(-208691922);
        /// <summary>
        /// The names from AREA down to UIN match the location and taxpayer properties of EsdMeta.
        /// Nothing in this class maps one to the other.
        /// </summary>
        public static string AREA = StringResources.Get(-208692133);
        public static string AREA_CODE = StringResources.Get(-208691797);
        public static string BUS_TYPE = StringResources.Get(-208691813);
        public static string LOCATION = StringResources.Get(-208691782);
        public static string COMPANY_NAME = StringResources.Get(-208691730);
        public static string REGION = StringResources.Get(-208691771);
        public static string STREET = StringResources.Get(-208692148);
        public static string PLOT_NUMBER = StringResources.Get(-208692157);
        public static string FLOOR = StringResources.Get(-208692111);
        public static string SHOP_NUMBER = StringResources.Get(-208691832);
        public static string SUPPLIER_TIN = StringResources.Get(-208691720);
        public static string TIN = StringResources.Get(-208691757);
        public static string TRADING_AS = StringResources.Get(-208692123);
        public static string UIN = StringResources.Get(-208691751);
        /// <summary>
        /// These are public static fields, not readonly or const, so an assignment anywhere changes
        /// the key for every later reader in the process.
        /// </summary>
        public static string APN = StringResources.Get(-208692204);
        public static string FM_TESTER_FIELD = StringResources.Get(-208693182);
        public static string FIRMWARE_CHECKSUM = StringResources.Get(-208692243);
        public static string FIRMWARE_VERSION = StringResources.Get(-208692226);
        public static string HARDWARE_CHANGED = StringResources.Get(-208693675);
        public static string IMEI = StringResources.Get(-208691999);
        public static string IMSI = StringResources.Get(-208692070);
        public static string MAC_ADDRESS = StringResources.Get(-208693694);
        public static string MODEL = StringResources.Get(-208692054);
        public static string MANUFACTURERE = StringResources.Get(-208692386);
        public static string STATE = StringResources.Get(-208691983);
        public static string LINEAR_BLOCK_UI = StringResources.Get(-208693019);
        public static string REGISTRATION_DATE = StringResources.Get(-208692360);
        public static string USERNAME = StringResources.Get(-208692188);
        public static string PASSWORD = StringResources.Get(-208692011);
        public static string SERVER_IP = StringResources.Get(-208692210);
        public static string SUPPLIER = StringResources.Get(-208692405);
        public static string SIM_PORVIDER = StringResources.Get(-208692087);
        public static string SIM_NUMBER = StringResources.Get(-208692041);
        public static string VRN = StringResources.Get(-208692375);
        public static string XTEA_KEY = StringResources.Get(-208692845);
        public static string ZSCHEDULE = StringResources.Get(-208692381);
        public static string BACKUP_SCHEDULE = StringResources.Get(-208693144);
        /// <summary>
        /// The APN_ entries group the mobile data connection settings. The ..._ERROR and
        /// ..._LAST_RUN_TIME entries name error texts and scheduler timestamps.
        /// </summary>
        public static string ABRUPT_SERVICE_STOP_ERROR = StringResources.Get(-208693088);
        public static string APN_CONNECTION_NAME = StringResources.Get(-208692339);
        public static string APN_PASSWORD = StringResources.Get(-208692665);
        public static string APN_PROXY_PORT = StringResources.Get(-208692315);
        public static string APN_PROXY_SERVER_ADDRESS = StringResources.Get(-208692295);
        public static string APN_USERNAME = StringResources.Get(-208692646);
        public static string APN_MCC = StringResources.Get(-208692624);
        public static string APN_MNC = StringResources.Get(-208692634);
        public static string AUTOMATIC_BACKUP_ERROR = StringResources.Get(-208693322);
        public static string BACKUP_SCHEDULER_LAST_RUN_TIME = StringResources.Get(-208693226);
        public static string BLOCK_REASON_TEXT = StringResources.Get(-208692780);

        /// <summary>
        /// Unlike the fields, this property calls StringResources.Get on every read, so it cannot
        /// be reassigned and performs a fresh lookup each time.
        /// </summary>
        public static string CUMULATIVE_NUMBER
        {
            get { return StringResources.Get(-208693652); }
        }

        public static string EJ_BATCH_SIZE = StringResources.Get(-208693307);
        public static string EJ_UPLOAD_SCHEME = StringResources.Get(-208693284);
        public static string FISCAL_MEMORY_SIZE = StringResources.Get(-208693063);
        public static string FTP_PATH = StringResources.Get(-208692876);
        public static string LAST_SERVER_CONNECTION_TIME = StringResources.Get(-208692682);
        public static string MSG_SCHEDULER_LAST_RUN_TIME = StringResources.Get(-208692716);
        public static string UNBLOCK_REASON_TEXT = StringResources.Get(-208692740);

        /// <summary>
        /// Resolved on each read like CUMULATIVE_NUMBER, while the nearby SIGN_ and EJ_ counter
        /// keys are fields resolved once.
        /// </summary>
        public static string ASCENDING_NUMBER
        {
            get { return StringResources.Get(-208693733); }
        }

        public static string SIGN_DATE = StringResources.Get(-208692546);
        public static string EJ_COUNTER = StringResources.Get(-208693263);
        public static string SIGN_COUNTER = StringResources.Get(-208692595);
        public static string SIM_CHANGED = StringResources.Get(-208693280);
        public static string ESD_Type = StringResources.Get(-208692279);
        public static string RE_REG_NOT_COMPLETING = StringResources.Get(-208693358);
        /// <summary>
        /// The ..._B4_REG entries are separate keys from FTP_PATH, PASSWORD and USERNAME, so code
        /// must choose which of the two it means.
        /// </summary>
        public static string PASSWORD_FTP_B4_REG = StringResources.Get(-208693398);
        public static string FTP_PATH_B4_REG = StringResources.Get(-208693492);
        public static string MACHINE_ACCESS_MODE = StringResources.Get(-208693160);
        public static string LISTENER_PORT_CHANGED_TEXT = StringResources.Get(-208693203);
        public static string LAST_ESD_ERROR = StringResources.Get(-208692022);
        public static string NEXT_FLASH_ADDRESS = StringResources.Get(-208692462);
        public static string PRINT_SIGNED_INVOICE = StringResources.Get(-208692528);
        public static string USERNAME_FTP_B4_REG = StringResources.Get(-208693440);
        public static string Z_THRESHOLD = StringResources.Get(-208692257);
        public static string MESSAGING_SCHEDULE = StringResources.Get(-208692256);
        public static string NEXT_FISCAL_ADDRESS = StringResources.Get(-208692427);
        /// <summary>
        /// FIRMWARE_UPDATE_NEEDED, FW_UPDATE_COMMAND_NUMBER and the RECOVERY_ entries name flag and
        /// status entries. Nothing here ties them to DownloadManager's status codes.
        /// </summary>
        public static string FIRMWARE_UPDATE_NEEDED = StringResources.Get(-208692976);
        public static string FW_UPDATE_COMMAND_NUMBER = StringResources.Get(-208692937);
        public static string RECOVERY_MESSAGE = StringResources.Get(-208693000);
        public static string RECOVERY_NEEDED = StringResources.Get(-208693038);
        public static string RECOVERY_STATUS = StringResources.Get(-208693101);
        public static string SEND_Z_REPORT_MANDATORY_INDICATOR = StringResources.Get(-208692491);
        public static string SIGNAL_LEVEL = StringResources.Get(-208692762);
        public static string SUSPENSION_REASON_CODE = StringResources.Get(-208692911);
        public static string MODEM_REINIT_ERROR = StringResources.Get(-208692562);
        public static string MACHINE_IP = StringResources.Get(-208692864);
        public static string MACHINE_TCP_PORT = StringResources.Get(-208692813);
        public static string UPLOAD_ALL_RECEIPTS = StringResources.Get(-208693446);
    }
}
