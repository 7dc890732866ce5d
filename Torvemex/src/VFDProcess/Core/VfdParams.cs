/*
 * Holds the short string keys used as request parameter names and the HTTP header names, grouped
 * by the service they belong to. All of them are compile-time constants, so their values are
 * copied into every assembly that references them; changing a value means rebuilding those callers
 * as well.
 */
using System;

namespace Torvemex.VFDProcess.Core
{
    public class VfdParams
    {

        //**************************************************************************************//
        //Request specific parameters

        //Parameters for core service

        public const String AUTH_TOKEN = "auth-token";
        /// <summary>
        /// Nothing here checks these names, so a changed value only works if the receiving side
        /// reads the same name.
        /// </summary>
        public const String CLIENT_IP = "cip";


        //Parameters for update Service

        public const String VERSION = "ver"; //client version
        /// <summary>
        /// VERSION and CLIENT_VERSION are distinct keys with different values, so the update group
        /// and the NTR group each keep their own version parameter.
        /// </summary>
        public const String UPDATE_FILENAME = "u_file"; //Name of the file that sends as request parameter
        

        //Parameters for NTR processor

        public const String DEVICE_ID = "did";
        public const String CLIENT_ID = "cid";
        public const String PRICE_INCLUDES_TAX = "pit";
        public const String TYPE = "typ";
        public const String ORG_TYPE = "ot";
        public const String START_FROM = "sf";
        public const String DISPLAY_COUNT = "dc";
        public const String ORG_TIN = "otin";
        public const String EFD_ID = "efdid";
        public const String INVOICE_NUMBER = "inv_no";
        public const String FOR_EXPORT = "exp"; // For generate exported sale PDF.
        public const String LAST_UPDATED_ON = "lupdon";
        public const String CLIENT_VERSION = "cv";
        public const String MESSAGE_TOKEN = "msg_tok";
        public const String API_VERSION_INVOKED = "api_ver";

        //**************************************************************************************//

        public const String MESSAGING = "MSGING";
        public const String USERNAME = "usr";
        public const String PASSWORD = "pwd";
        public const String STARTING_RECORD = "sr";
        public const String ACTION = "act";

        //Parameters for SMS Processor
        public const String SMS_SENDER = "sender";
        public const String SMS_RECEIVER = "receiver";
        public const String SMS_MESSAGE_DATA = "msgdata";
        public const String SMS_RECEIVE_TIME = "recvtime";
        public const String SMS_MSG_ID = "msgid";

        /// <summary>
        /// The firmware version and checksum keys follow the SMS group but are not part of it.
        /// </summary>
        public const String FIRMWARE_VERSION = "frmver";
        public const String FIRMWARE_CHKSUM = "frmchksum";

        //*****************************************************************************************//
        //Common - Http Headers
        public const String CONTENT_TYPE = "Content-Type";
        /// <summary>
        /// Header names are written out in full, unlike the short parameter keys above, so
        /// CLIENT_ID2 and CLIENT_ID have different values and cannot be swapped.
        /// </summary>
        public const String CLIENT_ID2 = "client-id";
        public const String ACCESS_KEY = "access-key";
    }
}
