/*
 * Serves as one static toolbox for the whole application. Lookup tables turn numeric error codes
 * and Driver A response codes into resource keys, and reader methods pull the culture, serial
 * number and COM port settings out of the Driver A XML configuration. Other helpers format
 * timestamps, parse amounts and currencies, hash and checksum files, compress text, build backup
 * paths and write raw bytes to serial or parallel ports. Static fields are initialised once, in
 * declaration order, when the type is first touched; so objConfig must exist before VFDErrorCodes
 * appends its identifiers, and FirmwareFileList scans the installation folder at that moment.
 * Database credential helpers combine configured folders with a password decrypted from the
 * registry. Screen texts are resolved by GetStringAccordngCulture from the language resources,
 * with the product short name substituted for $PN$.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using Torvemex.VFDBox.Core.Logging;
using System.Threading;
using System.Resources;
using System.Reflection;
using Torvemex.VFDBox.Core.Configuration;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.IO;
using System.IO.Compression;
using Torvemex.VFDBox.Common.Xml;
using System.Xml;
using System.Net.NetworkInformation;
using Torvemex.VFDBox.Core.Interfaces; 
using System.Management;
using Torvemex.VFDBox.Core.Cryptography;
using EFDMS.EncryptionManager.TeaCrypto;
using EFDMS.EncryptionManager;
using Microsoft.Win32;
using System.Diagnostics;
using CryptoCore = Torvemex.VFDBox.Core.Cryptography;
using System.Security.Cryptography;
using Timer = System.Timers.Timer;

namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// Not declared static, because the timer helpers further down are instance members; callers
    /// must create a Global object to use SetPolling and its companions, while everything else is
    /// reached through the type.
    /// </summary>
    public partial class Global
    {
        public static string OutputPathTokenInitalizer = "%{";
        public static string OutputPathTokenTerminator = "}";

        /// <summary>
        /// Public mutable statics with no locking in this class, so any thread can read or
        /// overwrite them at any time; DeviceDate stays null until something assigns it.
        /// </summary>
        public static int DeviceReceiptNum = 0;
        public static DateTime? DeviceDate = null;


        /// <summary>
        /// Tags where a message came from; the explicit values 0 and 1 matter wherever the enum is
        /// stored or cast to an int.
        /// </summary>
        public enum MessageOrigin
        {
            GUI = 0,
            DriverA = 1
        }
        /// <summary>
        /// Printer names that IsRestrictedPrinter compares against the last segment of a printer
        /// path, ignoring case and surrounding spaces.
        /// </summary>
        private static string[] RestrictedPrinters = new string[]
        {
            "RESTRICTED_PRINTER_1",
            "RESTRICTED_PRINTER_2",
            "RESTRICTED_PRINTER_3",
            "RESTRICTED_PRINTER_4"
        };
        /// <summary>
        /// Single Config shared by the static helpers. Static field initialisers run in textual
        /// order, so this field has to stay above VFDErrorCodes: several error texts there append
        /// objConfig.TinIdentifier or TaxpayerIdentifier while the type loads and would hit a null
        /// reference otherwise. Those identifiers are captured once at load time, whereas
        /// ConvertDrvAResponseCodeToMessage creates a new Config on each call.
        /// </summary>
        private static Config objConfig = new Config();

        //Language
        public static Dictionary<string, string> LanguageDictionery = new Dictionary<string, string>
        {
            {"ENGLISH","en-Us"},
            {"PORTUGUSE","pt-PT"},
            {"FRENCH","fr-Fr"},
            {"ARABIC","ar-OM"}
        };
        
        //OutputPathTokens
        public static Dictionary<string,int> OutputPathTokens= new Dictionary<string, int>
        {
            {"DriverA",(int)DRIVERACONFIG.DriverA},
            {"BatchOutputFolder",(int)DRIVERACONFIG.BatchOutput}
        };
        
        //Error Codes
        public static Dictionary<long, string> VFDErrorCodes = new Dictionary<long, string>()
        {
            {0, "OK"},
            {1001, "ERROR_1001"},
            {1002, "ERROR_1002"},
            {1003, "ERROR_1003"},
            {1004, "ERROR_1004"},
            {1005, "ERROR_1005"},
            {1006, "ERROR_1006"},
            {1007, "ERROR_1007"},
            {1008, "ERROR_1008"},
            {1009, "ERROR_1009"},
            {1010, "ERROR_1010"},
            {1011, "ERROR_1011"},
            {1012, "ERROR_1012"},
            {1013, "ERROR_1013"},
            {1014, "ERROR_1014"},
            {1015, "ERROR_1015"},
            {1016, "ERROR_1016"},
            {1017, "ERROR_1017"},
            {1018, "ERROR_1018"},
            {1019, "ERROR_1019"},
            {1020, "ERROR_1020"},
            {1021, "ERROR_1021 " + objConfig.TinIdentifier + "."},
            {1022, "ERROR_1022"},
            {1023, "ERROR_1023"},
            {1024, "ERROR_1024"},
            {1025, "ERROR_1025"},
            {1026, "ERROR_1026"},
            {1027, "ERROR_1027"},
            {1028, "ERROR_1028"},
            {1029, "ERROR_1029"},
            {1030, "ERROR_1030"},
            {1031, "ERROR_1031"},
            {1032, "ERROR_1032"},
            {1033, "ERROR_1033"},
            {1034, "ERROR_1034"},
            {1035, "ERROR_1035"},
            {1036, "ERROR_1036"},
            {1037, "ERROR_1037"},
            {1038, "ERROR_1038"},
            {1039, "ERROR_1039"},
            {1040, "ERROR_1040"},
            {1041, "ERROR_1041"},
            {1042, "ERROR_1042"},
            {1043, "ERROR_1043"},
            {1044, "ERROR_1044"},
            {1045, "ERROR_1045"},
            {1046, "ERROR_1046 " + objConfig.TaxpayerIdentifier + "."},
            {1047, "ERROR_1047"},
            {1048, "ERROR_1048"},
            {1049, "ERROR_1049"},
            {1050, "ERROR_1050 " + objConfig.TinIdentifier + "."},
            {1051, "ERROR_1051"},
            {1052, "ERROR_1052"},
            {-3, "ERROR_-3"},
            {-4, "6201_02_METADATA_ERROR"},
            {-11, "ERROR_-11"},
            {-16, "ERROR_-16"},
            {-17, "ERROR_-17"},
            {-18, "ERROR_-18"},
            {-19, "ERROR_-19"},
            {-20, "ERROR_-20"},
            {-25, "ERROR_-25"},
            {-27, "ERROR_-27"},
            {-28, "ERROR_-28"},
            {-43, "ERROR_-43"},
            {-44, "ERROR_-44"},
            {-51, "ERROR_-51"},
            {-1003, "ERROR_-1003"},
            {-1004, "ERROR_-1004"},
            {-1008, "ERROR_-1008"},
            {-1037, "ERROR_-1037"},
            {-1098, "ERROR_-1098"},
            {-1101, "ERROR_-1101"},
            {-1104, "ERROR_-1104"},
            {-1122, "ERROR_-1122"},
            {-1125, "ERROR_-1125"},
            {-1126, "ERROR_-1126"},
            {-1127, "ERROR_-1127"},
            {9999, "ERROR_9999"},
            {1415, "ERROR_1415"},
            {1416, "ERROR_1416"},
            {1417, "ERROR_1417"},
            {1418, "ERROR_1418"},
            {1404, "ERROR_1404"},
            {1406, "ERROR_1406"},
            {2001, "ERROR_2001"},
            {2002, "ERROR_2002"},
            {2004, "ERROR_2004"},
            {2005, "ERROR_2005"},
            {2006, "ERROR_2006"},
            {2007, "ERROR_2007"},
            {2008, "ERROR_2008"},
            {3001, "ERROR_3001"},
            {3002, "ERROR_3002"},
            {3003, "ERROR_3003"},
            {3004, "ERROR_3004"},
            {3005, "ERROR_3005"},
            {3006, "ERROR_3006"},
            {3007, "ERROR_3007"},
            {3008, "ERROR_3008"},
            {3009, "ERROR_3009"},
            {3010, "ERROR_3010"},
            {3011, "ERROR_3011"},
            {3012, "ERROR_3012"},
            {3013, "ERROR_3013"},
            {3014, "ERROR_3014"},
            {3015, "ERROR_3015"},
            {3016, "ERROR_3016 " + objConfig.TinIdentifier + " ERROR_3016_END"},
            {5000, "ERROR_5000"},
            {5001, "ERROR_5001"},
            {5002, "ERROR_5002"},
            {5003, "ERROR_5003"},
            {5004, "ERROR_5004"},
            {5005, "ERROR_5005"},
            {6000, "ERROR_6000"},
            {6001, "ERROR_6001"},
            {6002, "ERROR_6002"},
            {6003, "ERROR_6003"},
            {6004, "ERROR_6004"},
            {9000, "ERROR_9000"},
            {9001, "ERROR_9001"},
            {7504, "ERROR_7504"},
            {10001, "ERROR_10001"},
            {10002, "ERROR_10002"},
            {10003, "ERROR_10003"},
            {10004, "ERROR_10004"},
            {10005, "ERROR_10005"},
            {10006, "ERROR_10006"},
            {10007, "ERROR_10007"},
            {10008, "ERROR_10008"},
            {10009, "ERROR_10009"},
            {10101, "ERROR_10101"},
            {10102, "ERROR_10102"},
            {10103, "ERROR_10103"},
            {10104, "ERROR_10104"},
            {10105, "ERROR_10105"},
            {10106, "ERROR_10106"},
            {10107, "ERROR_10107"},
            {10108, "ERROR_10108"},
            {10109, "ERROR_10109"},
            {10110, "ERROR_10110"},
            {10111, "ERROR_10111"},
            {10112, "ERROR_10112"},
            {10113, "ERROR_10113"},
            {10114, "ERROR_10114"},
            {10115, "ERROR_10115"},
            {10116, "ERROR_10116"},
            {30000, "ERROR_30000"},
            {30001, "ERROR_30001"},
            {30002, "ERROR_30002"},
            {30003, "ERROR_30003"},
            {30004, "ERROR_30004"},
            {30005, "ERROR_30005"},
            {30006, "ERROR_30006"},
            {30007, "ERROR_30007"},
            {30008, "ERROR_30008"},
            {30009, "ERROR_30009"},
            {30010, "ERROR_30010"},
            {30011, "ERROR_30011"},
            {30012, "ERROR_30012"},
            {30013, "ERROR_30013"},
            {30014, "ERROR_30014"},
            {30015, "ERROR_30015"},
            {30016, "ERROR_30016"},
            {30017, "ERROR_30017"},
            {30018, "ERROR_30018"},
            {30019, "ERROR_30019"},
            {30020, "ERROR_30020"},
            {30021, "ERROR_30021"},
            {30022, "ERROR_30022"},
            {30023, "ERROR_30023"},
            {30024, "ERROR_30024"},
            {30025, "ERROR_30025"},
            {30026, "ERROR_30026"},
            {30027, "ERROR_30027"},
            {30028, "ERROR_30028"},
            {30029, "ERROR_30029"},
            {30100, "ERROR_30100"},
            {30101, "ERROR_30101"},
            {30102, "ERROR_30102"},
            {30103, "ERROR_30103"},
            {30104, "ERROR_30104"},
            {30105, "ERROR_30105"},
            {30106, "ERROR_30106"},
            {30107, "ERROR_30107"},
            {30108, "ERROR_30108"},
            {30109, "ERROR_30109"},
            {30110, "ERROR_30110"},
            {30111, "ERROR_30111"},
            {30112, "ERROR_30112"},
            {30113, "ERROR_30113"},
            {30114, "ERROR_30114"},
            {30115, "ERROR_30115"},
            {30116, "ERROR_30116"},
            {30117, "ERROR_30117"},
            {30118, "ERROR_30118"},
            {30119, "ERROR_30119"},
            {30120, "ERROR_30120"},
            {30121, "ERROR_30121"},
            {30122, "ERROR_30122"},
            {30124, "ERROR_30124"},
            {30125, "ERROR_30125"},
            {30126, "ERROR_30126"},
            {30127, "ERROR_30127"},
            {30128, "ERROR_30128"},
            {30129, "ERROR_30129"},
            {30130, "ERROR_30130"},
            {30131, "ERROR_30131"},
            {30132, "ERROR_30132"},
            {30133, "ERROR_30133"},
            {30134, "ERROR_30134"},
            {30135, "ERROR_30135"},
            {30136, "ERROR_30136"},
            {30137, "ERROR_30137"},
            {30138, "ERROR_30138"},
            {30139, "ERROR_30139"},
            {30140, "ERROR_30140"},
            {30141, "ERROR_30141"},
            {30142, "ERROR_30142"},
            {30143, "ERROR_30143"},
            {30144, "ERROR_30144"},
            {30145, "ERROR_30145"},
            {30146, "ERROR_30146"},
            {30200, "ERROR_30200"},
            {30201, "ERROR_30201"},
            {30202, "ERROR_30202"},
            {30203, "ERROR_30203"},
            {30204, "ERROR_30204"},
            {30205, "ERROR_30205"},
            {30206, "ERROR_30206"},
            {30207, "ERROR_30207"},
            {30208, "ERROR_30208"},
            {30209, "ERROR_30209"},
            {30210, "ERROR_30210"},
            {30211, "ERROR_30211"},
            {30212, "ERROR_30212"},
            {30213, "ERROR_30213"},
            {30214, "ERROR_30214"},
            {30215, "ERROR_30215"},
            {30216, "ERROR_30216"},
            {30300, "ERROR_30300"},
            {30400, "ERROR_30400"},
            {30401, "ERROR_30401"},
            {30402, "ERROR_30402"},
            {30403, "ERROR_30403"},
            {30404, "ERROR_30404"},
            {30405, "ERROR_30405"},
            {30407, "ERROR_30407"},
            {30408, "ERROR_30408"},
            {30409, "ERROR_30409"},
            {30410, "ERROR_30410"},
            {30411, "ERROR_30411"},
            {30412, "ERROR_30412"},
            {30413, "ERROR_30413"},
            {30414, "ERROR_30414"},
            {30415, "ERROR_30415"},
            {30416, "ERROR_30416"},
            {30700, "ERROR_30700"},
            {30701, "ERROR_30701"},
            {30702, "ERROR_30702"},
            {30703, "ERROR_30703"},
            {30704, "ERROR_30704"},
            {30705, "ERROR_30705"},
            {30706, "ERROR_30706"},
            {30707, "ERROR_30707"},
            {30708, "ERROR_30708"},
            {30709, "ERROR_30709"},
            {30710, "ERROR_30710"},
            {41001, "ERROR_41001"},
            {41002, "ERROR_41002"},
            {41003, "ERROR_41003"},
            {41004, "ERROR_41004"},
            {41005, "ERROR_41005"},
            {41006, "ERROR_41006"},
            {41007, "ERROR_41007"},
            {51001, "ERROR_51001"},
            {51002, "ERROR_51002"},
            {51003, "ERROR_51003"},
            {51004, "ERROR_51004"},
            {51005, "ERROR_51005"},
            {51006, "ERROR_51006"},
            {51007, "ERROR_51007"},
            {51008, "ERROR_51008"},
            {51009, "ERROR_51009"},
            {51010, "ERROR_51010"},
            {51011, "ERROR_51011"},
            {51012, "ERROR_51012"},
            {51013, "ERROR_51013"},
            {51014, "ERROR_51014"},
            {51015, "ERROR_51015"},
            {51016, "ERROR_51016"},
            {51017, "ERROR_51017 " + objConfig.TinIdentifier},
            {51018, "ERROR_51018"},
            {51019, "ERROR_51019"},
            {99000, "ERROR_99000"},
            {99001, "ERROR_99001"},
            {99002, "ERROR_99002"},
            {99003, "ERROR_99003"},
            {99004, "ERROR_99004"},
            {99005, "ERROR_99005"},
            {99007, "ERROR_99007"},
            {99008, "ERROR_30706"},
            {99009, "ERROR_99009"},
            {99010, "ERROR_30708"},
            {99011, "ERROR_30709"},
            {99012, "ERROR_99012"},
            {99100, "ERROR_30207"},
            {99101, "ERROR_30208"},
            {99102, "ERROR_30209"},
            {99103, "ERROR_30210"},
            {99104, "ERROR_30211"},
            {99105, "ERROR_30212"},
            {99106, "ERROR_30213"},
            {99107, "ERROR_30214"},
            {99108, "ERROR_30215"},
            {99110, "ERROR_99110"},
            {99111, "ERROR_99111"},
            {99112, "ERROR_99112"},
            {99113, "ERROR_99113"},
            {99114, "ERROR_99114"},
            {99115, "ERROR_99115"},
            {99116, "ERROR_99116"},
            {99117, "ERROR_99117"},
            {1010000, "ERROR_1010000"},
            {1010001, "ERROR_1010001"},
            {1010002, "ERROR_1010002"},
            {1010003, "ERROR_1010003"},
            {1010004, "ERROR_1010004"},
            {1010005, "ERROR_1010005"},
            {1010006, "ERROR_1010006"},
            {1010007, "ERROR_1010007"},
            {1010008, "ERROR_1010008"},
            {-460, "ERROR_-460"},
            {-461, "ERROR_-461"},
            {-462, "ERROR_-462"},
            {-465, "ERROR_-465"},
            {-464, "ERROR_-465"},
            {-1000000, "ERROR_-1000000"},
            {-408, "ERROR_-408"},
            {-409, "ERROR_-409"},
            {-410, "ERROR_-410"},
            {-411, "ERROR_-411"},
            {-412, "ERROR_-412"},
            {-413, "ERROR_-413"},
            {-414, "ERROR_-414"},
            {-405, "ERROR_-405"},
            {-404, "ERROR_-404"},
            {-406, "ERROR_-406 " + objConfig.TinIdentifier + " ERROR_-406_MID " + objConfig.TinIdentifier + "."},
            {-407, "ERROR_-407"},
            {-415, "ERROR_-415"},
            {-416, "ERROR_-416"},
            {-417, "ERROR_-417"},
            {-418, "ERROR_-418 " + objConfig.TinIdentifier + " ERROR_-418_END"},
            {-419, "ERROR_-419 " + objConfig.TinIdentifier},
            {-420, "ERROR_-420 " + objConfig.TinIdentifier + " ERROR_-420_MID " + objConfig.TinIdentifier},
            {-421, "ERROR_3016 " + objConfig.TinIdentifier + " ERROR_-421_MID " + objConfig.TinIdentifier},
            {-422, "ERROR_-422"},
            {-423, "ERROR_-423"},
            {-424, "ERROR_-424"},
            {-425, "ERROR_-425"},
            {-426, "ERROR_-426"},
            {-427, "ERROR_-427"},
            {-428, "ERROR_-428"},
            {-429, "ERROR_-429"},
            {-430, "ERROR_-430"},
            {-431, "ERROR_-431"},
            {-432, "ERROR_-432"},
            {-433, "ERROR_-433"},
            {-434, "ERROR_-434"},
            {-435, "ERROR_-435"},
            {-438, "ERROR_-438"},
            {-439, "ERROR_-439"},
            {-440, "ERROR_-440"},
            {-441, "ERROR_-441"},
            {-442, "ERROR_-442"},
            {-443, "ERROR_-443"},
            {-444, "ERROR_-444"},
            {-445, "ERROR_-445"},
            {-446, "ERROR_-446"},
            {-447, "ERROR_-447"},
            {-452, "ERROR_-452"},
            {-453, "ERROR_-453"},
            {-454, "ERROR_-454"},
            {-456, "ERROR_-456"},
            {-457, "ERROR_-457"},
            {-458, "ERROR_-458"},
            {-459, "ERROR_-459"},
            {-469, "ERROR_-469"},
            {-470, "ERROR_-470"},
            {-524, "ERROR_-524"},
            {-471, "ERROR_-471"},
            {-472, "ERROR_-472"},
            {-473, "ERROR_-473"},
            {-474, "ERROR_-474"},
            {-475, "ERROR_-475"},
            {-476, "ERROR_-476"},
            {-477, "ERROR_-477"},
            {-488, "ERROR_-488"},
            {-489, "ERROR_-489"},
            {-490, "ERROR_-490"},
            {-491, "ERROR_-491"},
            {-492, "ERROR_-492"},
            {-493, "ERROR_-493"},
            {-494, "ERROR_-494"},
            {-495, "ERROR_-495"},
            {-496, "ERROR_-496"},
            {-497, "ERROR_-497"},
            {-498, "ERROR_-498"},
            {-499, "ERROR_-499"},
            {-500, "ERROR_-500"},
            {-501, "ERROR_-501"},
            {-502, "ERROR_-502"},
            {-503, "" },
            {-505, "ERROR_-505"},
            {-506, "ERROR_-506"},
            {-507, "ERROR_-507"},
            {-508, "ERROR_-508"},
            {-509, "ERROR_-509"},
            {-510, "ERROR_-510"},
            {-511, "ERROR_-511"},
            {-512, "ERROR_-512"},
            {-514, "ERROR_-514"},
            {-513, "ERROR_-513"},
            {-515, "ERROR_-515"},
            {-516, "ERROR_-516"},
            {-517, "ERROR_-517"},
            {-518, "ERROR_-518"},
            {-468, "ERROR_-468"},
            {-519, "ERROR_-519"},
            {-520, "ERROR_-520"},
            {-521, "ERROR_-521"},
            {-522, "ERROR_-522"},
            {-523, "ERROR_-523"},
            {-527, "ERROR_-527"},
            {-528, "ERROR_-528"},
            {-529, "ERROR_-529"},
            {-530, "ERROR_-530"},
            {-531, "ERROR_-531"},
            {-102, "ERROR_-102"},
            {-9999, "ERROR_-9999"},
            {-9992, "ERROR_-9992"},
            {-9991, "ERROR_-9991"},
            {-9990, "ERROR_-9990"},
            {-9989, "ERROR_-9989"},
            {-9987, "ERROR_-9987"},
            {-9986, "ERROR_-9986"},
            {-9985, "ERROR_-9985"},
            {-600, "ERROR_-600"},
            {-601, "ERROR_-601"},
            {-602, "ERROR_-602"},
            {-603, "ERROR_-603"},
            {-604, "ERROR_-604"},
            {-605, "ERROR_-605"},
            {-606, "ERROR_-606"},
            {-607, "ERROR_-607"},
            {-608, "ERROR_-608"},
            {-609, "ERROR_-609"},
            {-612, "ERROR_-612"},
            {-613, "ERROR_-613"},
            {-614, "ERROR_-614"},
            {-615, "ERROR_-615"},
            {-616, "ERROR_-616"},
            {-617, "ERROR_-617"},
            {-618, "ERROR_-618"},
            {-619, "ERROR_-619"},
            {-9984, "ERROR_-9984"},
            {-9983, "ERROR_-9983"},
            {-9982, "ERROR_-9982"},
            {-9981, "ERROR_-9981"},
            {-9980, "ERROR_-9980"},
            {-9979, "ERROR_-9979"},
            {-9998, "ERROR_-9998"},
            {-9994, "ERROR_-9994"},
            {-9993, "ERROR_-9993"},
            {-9996, "ERROR_-9996"},
            {-9997, "ERROR_-9997"},
            {-9995, "ERROR_-9995"},
            {-9910, "ERROR_-9910"},
            {-9911, "ERROR_-9911"},
            {-8500, "ERROR_-8500"},
            {-8501, "ERROR_-8501"},
            {-8502, "ERROR_-8502"},
            {-8503, "ERROR_-8503"},
            {-8504, "ERROR_-8504"},
            {-8505, "ERROR_-8505"},
            {-8506, "ERROR_-8506"},
            {-437, "ERROR_-437"},
            {-7003, "ERROR_-7003"},
            {-7000, "ERROR_-7000"},
            {-7001, "ERROR_-7001"},
            {-7002, "ERROR_-7002"},
            {-7004, "ERROR_-7004"},
            {-7005, "ERROR_-7005"},
            {-7006, "ERROR_-7006"},
            {-7007, "ERROR_-7007"},
            {-7008, "ERROR_-7008"},
            {-7009, "ERROR_-7009"},
            {-7010, "ERROR_-7010"},
            {-7011, "ERROR_-7011"},
            {-7012, "ERROR_-7012"},
            {-7013, "ERROR_-7013"},
            {-7014, "ERROR_-7014"},
            {-7015, "ERROR_-7015"},
            {-7016, "ERROR_-7016"},
            {-7017, "ERROR_-7017"},
            {-7018, "ERROR_-7018"},
            {-7019, "ERROR_-7019"},
            {-7020, "ERROR_-7020"},
            {-7021, "ERROR_-7021"},
            {-7022, "ERROR_-7022"},
            {-7023, "ERROR_-7023"},
            {-7024, "ERROR_-7024"},
            {-7025, "ERROR_-7025"},
            {-7026, "ERROR_-7026"},
            {-7027, "ERROR_-7027"},
            {-7028, "ERROR_-7028"},
            {-7029, "ERROR_-7029"},
            {-7030, "ERROR_-7030"},
            {-7031, "ERROR_-7031"},
            {-7032, "ERROR_-7032"},
            {-7033, "ERROR_-7033"},
            {-7100, "ERROR_-7100"},
            {-7101, "ERROR_-7101"},
            {-7102, "ERROR_-7102"},
            {-7103, "ERROR_-7103"},
            {-7104, "ERROR_-7104"},
            {-7105, "ERROR_-7105"},
            {-7106, "ERROR_-7106"},
            {-7107, "ERROR_-7107"},
            {-7108, "ERROR_-7108"},
            {-7109, "ERROR_-7109"},
            {-7110, "ERROR_-7110"},
            {-7111, "ERROR_-7111"},
            {-7112, "ERROR_-7112"},
            {-7113, "ERROR_-7113"},
            {-7114, "ERROR_-7114"},
            {-7115, "ERROR_-7115"},
            {-7116, "ERROR_-7116"},
            {-7117, "ERROR_-7117"},
            {-7118, "ERROR_-7118"},
            {-7034, "ERROR_-7034"},
            {-7035, "ERROR_-7035"},
            {-7036, "ERROR_-7036"},
            {-7037, "ERROR_-7037"},
            {-7038, "ERROR_-7038"},
            {-7039, "ERROR_-7039"},
            {-7040, "ERROR_-7040"},
            {-7041, "ERROR_-7041"},
            {-7042, "ERROR_-7042"},
            {-7043, "ERROR_-7043"},
            {-7044, "ERROR_-7044"},
            {-7045, "ERROR_-7045"},
            {-7046, "ERROR_-7046"},
            {-7047, "ERROR_-7047"},
            {-7048, "ERROR_-7048"},
            {-7049, "ERROR_-7049"},
            {-7050, "ERROR_-7050"},
            {-7051, "ERROR_-7051"},
            {-7052, "ERROR_-7052"},
            {-8000, "ERROR_-8000"},
            {-8001, "ERROR_-8001"},
            {-8009, "ERROR_-8009"},
            {-8010, "ERROR_-8010"},
            {-8011, "ERROR_-8011"},
            {-8012, "ERROR_-8012"},
            {-8013, "ERROR_-8013"},
            {-8014, "ERROR_-8014"},
            {-8015, "ERROR_-8015"},
            {-8016, "ERROR_-8016"},
            {-8017, "ERROR_-8017"},
            {-8018, "ERROR_-8018"},
            {-6001, "ERROR_-6001"},
            {-6002, "ERROR_-6002"},
            {-5000, "ERROR_-5000"},
            {-5001, "ERROR_-5001"},
            {-5002, "ERROR_-5002"},
            {-5003, "ERROR_-5003"},
            {-5004, "ERROR_-5004"},
            {-5005, "ERROR_-5005"},
            {-5006, "ERROR_-5006"},
            {-5007, "ERROR_-5007"},
            {-5008, "ERROR_-5008"},
            {-5009, "ERROR_-5009"},
            {500, "ERROR_500"},
            {401, "ERROR_401"},
            {400, "ERROR_400"},
            {404, "ERROR_404"},
            {204, "ERROR_204"},
            {403, "ERROR_403"}
        };

        /// <summary>
        /// Maps DocumentStatus values, cast to int, to names; GetValuesofDocumentbyId turns any id
        /// not listed here into an empty string.
        /// </summary>
        public static Dictionary<int, string> DocumentParser = new Dictionary<int, string>
        {
            {(int)DocumentStatus.Register,"Register"},
            {(int)DocumentStatus.Receipt,"Document"},
            {(int)DocumentStatus.Refund,"Refund"},
            {(int)DocumentStatus.EOD,"DayPrint"},
            {(int)DocumentStatus.Credit,"Credit"}
        };

        /// <summary>
        /// File names only. GetDatabaseCredentials and GetDriverADatabaseCredentials join
        /// DriverADatabaseName with the configured DirPath, GetSpecificDatabaseCredentials puts
        /// IndividualDB under a per-TIN folder, and GetBackupDBKey reads DBBackupKeyFile from the
        /// user's temp folder.
        /// </summary>
        public static string ESDDatabaseName = "EsdDACore.db";
        public static string DBBackupKeyFile = "dbkey.dat";

        /// <summary>
        /// XTea key of the proxy passcode and auth token saved in Config.xml (VFDClientCommon Utility reads the
        /// passcode back with the same key).
        /// </summary>
        public const string SecurityKey = "Torvemex";

        /// <summary>
        /// The admin UI's daily batch export (VFDAdmin InvoiceRecord.GetBatchResult) reads the signed
        /// receipts of a business database as EDTR_TABLE, numbered by their row id; IsBatchMember
        /// is the receipt's batch number.
        /// </summary>
        public const string INVOICE_TABLE = "EDTR_TABLE";
        public const string INVOICE_DATE_COL = "DateTime";
        public const string INVOICE_NUMBER_COL = "InvoiceNumber";
        public const string AUTH_HASH_COL = "Hash";
        public const string QRC_STRING_COL = "QRCString";
        public const string RESPONSE_CODE_COL = "ResponseCode";
        public const string SELECT_BATCH_REPORT = "SELECT * FROM (SELECT Id AS EDTRNUMBER, DateTime, InvoiceNumber, Hash, QRCString, ResponseCode, BatchNumber AS IsBatchMember FROM InvoiceSignData) AS " + INVOICE_TABLE;

        /// <summary>
        /// Verification page that a receipt's QR text is appended to when it is not a URL itself.
        /// </summary>
        public static string ETIMS_URL = "https://etims.example/verify/";

        public static string DriverADatabaseName = "DriverADACore.db";
        public static string IndividualDB = "DriverADACore.db";
        
        public static string DataSeprator;
        public static string OldDataSeparator = ",";
        /// <summary>
        /// Built by decoding the single byte 0x1F as UTF-8, which gives a one-character control
        /// string; OldDataSeparator is the plain comma.
        /// </summary>
        public static string NewDataSeparator = GetString(new byte[] { 0x1F });
        public static string ActivatedTaxesSymbol = "*";
        public static string InActivatedTaxesSymbol = "#";
        public static string MsgIdentifierSeprator = "_";
        /// <summary>
        /// Format strings for DateTime.ToString and exact parsing; DateTimeDbFormat is the
        /// fourteen-digit layout used by FormatDateTime(DateTime?) and the same pattern
        /// ReadDateFromCommand accepts.
        /// </summary>
        public static string MsgIdentifierDateFormat = "yyyyMMdd";
        public static string MsgIdentifierTimeFormat = "HHmmss";
        public static string FileDateFormat = "ddMMyy";
        public static string FileTimeFormat = "HHmm";
        public static string DateTimeDbFormat = "yyyyMMddHHmmss";
        public static string DateInvoiceFormat = "ddMMyyyy";
        public static string TimeInvoiceFormat = "HHmmss";

        public static string CertificateKeyName = "AccessProRTKeyName";
        public static string PrivateKeyKeyName = "PrivateKeyKeyName";
        //Scan receipt timeout
        public static long DriverATimeOutDuration = 30;//In Seconds
        public static char CarriageReturn = '\r';
        public static char NewLine = '\n';
        /// <summary>
        /// Computed once during type initialisation. The first two paths come from
        /// GetInstallationPath, and the third is whatever .config file GetClientConfigName finds at
        /// that moment, or an empty string when there is none. GetChecksum() hashes these files in
        /// this order, so reordering or adding entries changes every checksum; GetVersion reads the
        /// file version of entry 0.
        /// </summary>
        private static string[] FirmwareFileList = new string[]
        {
            Global.GetInstallationPath() + "\\VFDBox_BDA.exe",
            Global.GetInstallationPath() + "\\VFDBox_BDA.exe.config",
            Global.GetClientConfigName()
        };
        /// <summary>
        /// Hardware communication start code.
        /// </summary>
        public const Int16 STX = 0x02;
        /// <summary>
        /// Hardware communication command start code.
        /// </summary>
        public const Int16 SOH = 0x01;
        /// <summary>
        /// Hardware communication end code.
        /// </summary>
        public const Int16 ETX = 0x03;

        /// <summary>
        /// Frame and transfer limits kept as const. C# copies const values into calling assemblies
        /// at compile time, so changing one here means rebuilding every assembly that uses it.
        /// </summary>
        public const Int32 MIN_REQUEST_FRAME_LENGTH = 10;
        public const Int32 MIN_REPLY_FRAME_LENGTH = 17;
        public const Int32 MAX_DATA_LENGTH = 200;
        public const Int32 PRINTER_MAX_DATA_LENGTH = 512;

        public const Int32 FLASH_MAX_WRITE_BYTES_AT_A_TIME = 32;
        public const Int32 FLASH_MAX_READ_BYTES_AT_A_TIME = 32;

        public const Int32 FISCAL_MAX_WRITE_BYTES_AT_A_TIME = 32;
        public const Int32 FISCAL_MAX_READ_BYTES_AT_A_TIME = 32;

        public const MemoryType DefaultMemoryType = MemoryType.FISCAL_MEMORY;

        public const string ApplicationFolderName = "VFDBox";
        /// <summary>
        /// Registry subkey and value name read by GetDatabasePassword; that value holds the
        /// encrypted database password.
        /// </summary>
        public const string RegistrySubKey = "Software\\" + "VFDBox";
        public const string FirmwareFolderName = "Firmware";
        public const string REGISTRY_DB_KEY_NAME = "Seed";

        /// <summary>
        /// Win32 CreateFile imported for PrintLPT, which needs a raw handle to a port name;
        /// SetLastError lets a caller read the Win32 error code of a failed open through
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CreateFile", SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string FileName, FileAccess DesiredAccess, uint ShareMode, IntPtr SecurityAttributes, FileMode CreationDisposition, uint FlagsAndAttributes, IntPtr TemplateFile);

        /// <summary>
        /// Pass-throughs to the shared Config. The int SaleType is cast to Core.Interfaces.SaleType
        /// without a range check, since C# accepts any int in an enum cast, so an undefined value
        /// reaches Config unchanged.
        /// </summary>
        public static TaxType GetTaxType(TaxType InputTaxType, int SaleType)
        {
            return (TaxType)objConfig.GetTaxType((Core.Interfaces.TaxType)InputTaxType, (Core.Interfaces.SaleType)SaleType);
        }

        public static bool DoesTaxCalculationRequired(TaxType InputTaxType, int SaleType)
        {
            return objConfig.DoesTaxCalculationRequired((Core.Interfaces.TaxType)InputTaxType, (Core.Interfaces.SaleType)SaleType);
        }

        public static bool DoesItemGridValidationRequired()
        {
            return objConfig.DoesItemGridValidationRequired();
        }

        public static bool DoesExportCheckRequired()
        {
            return objConfig.DoesExportCheckRequired();
        }

        public static bool DoesSubtotalNeedsToBeCalculatedFromItemAmountOnly(int SaleType)
        {
            return objConfig.DoesSubtotalNeedsToBeCalculatedFromItemAmountOnly((Core.Interfaces.SaleType)SaleType);
        }

        public static bool DoesTaxValueNeedsBeDeductedFromItemAmount()
        {
            return objConfig.DoesTaxValueNeedsBeDeductedFromItemAmount();
        }

        /// <summary>
        /// Reads the TIN regex list from a fresh Config on each call and copies it to an array;
        /// returns null, not an empty array, when the list itself is null.
        /// </summary>
        public static string[] GetTINFormats()
        {
            string [] TINArr = null;
            Core.Interfaces.CustomValidation objTINFormatList = new Config().GetTINFormat();
            if (objTINFormatList.FormatList != null)
            {
                TINArr = objTINFormatList.FormatList.ToArray();    
            }
            return TINArr;
        }
        /// <summary>
        /// Tries each configured regex in order and stops at the first match. Regex.IsMatch
        /// succeeds on any matching substring, so a pattern without ^ and $ anchors accepts a TIN
        /// that merely contains a valid run. With no patterns the result stays false.
        /// </summary>
        public static bool VerifyTIN(string TIN)
        {
            bool IsValid = false;
            Core.Interfaces.CustomValidation objTINFormatList = new Config().GetTINFormat();
            if (objTINFormatList.FormatList.Count > 0)
            {
                foreach (string FormatRegex in objTINFormatList.FormatList)
                {
                    VFDLogger.LogErrorMessage("Verifying TIN" + TIN + "Format" + FormatRegex);
                    Regex MyRegex = new Regex(FormatRegex);
                    IsValid =  MyRegex.IsMatch(TIN);
                    if (IsValid)
                    {
                        break;
                    }
                }
            }
            return IsValid;

        }
        public static string GetlegitimateTIN(string Input)
        {
            return new Config().GetlegitimateTIN(Input);
        }

        /// <summary>
        /// Collects an amount token from the left. Digits, letters, '.', ',' and '$' are kept, and
        /// the scan stops at the first other character or when a separator repeats the character
        /// just before it; a leading separator is then dropped. For 'USh1,500.00 paid' it returns
        /// 'USh1,500.00', stopping at the space. For '..5' the second dot ends the scan, leaving
        /// '.', which the trim reduces to an empty string.
        /// </summary>
        public static string GetAmountTokenfromString(string ContainerString)
        {
            string OutputAmount = string.Empty;

            // Holds the previous character. Starting with a space means a separator at position
            // zero is never treated as a repeat.
            char StringAtPos = ' ';//Empty

            foreach (char MyChar in ContainerString)
            {

                if (char.IsDigit(MyChar) || MyChar == '.' || MyChar == ',' || char.IsLetter(MyChar))
                {
                    if (MyChar == '.' || MyChar == ',')
                    {
                        // Only an identical neighbour stops the scan, so '.,' passes while ',,'
                        // ends it.
                        if (StringAtPos == MyChar)
                        {
                            break;
                        }
                        else
                        {
                            OutputAmount += MyChar.ToString();
                        }
                    }
                    else
                    {
                        OutputAmount += MyChar.ToString();
                    }
                }
                else if (MyChar == '$')
                {
                    OutputAmount += MyChar.ToString();
                }
                else
                {

                    break;

                }
                StringAtPos = MyChar;
            }
            if (OutputAmount.Length > 0 && (OutputAmount.Substring(0, 1) == "," || OutputAmount.Substring(0, 1) == "."))
            {
                OutputAmount = OutputAmount.Substring(1);
            }

            return OutputAmount;
        }

        /// <summary>
        /// Mirror of GetAmountTokenfromString that works from the right end. The string is
        /// reversed, scanned with the same rules, and the collected characters are reversed back.
        /// For 'Total: 1,250.00' the reversed scan stops at the space and yields '1,250.00'.
        /// Letters are kept as well, so 'Total1.5' comes back whole.
        /// </summary>
        public static string GetAmountvaluefromString(string ContainerString)
        {
            string OutputAmount = string.Empty;
            //Get the Sequence amount string from Right to Left

            char StringAtPos = ' ';//Empty

            string FlippedString = new string(ContainerString.ToCharArray().Reverse().ToArray());
            foreach (char MyChar in FlippedString)
            {

                if (char.IsDigit(MyChar) || MyChar == '.' || MyChar == ',' || char.IsLetter(MyChar))
                {
                    if (MyChar == '.' || MyChar == ',')
                    {
                        if (StringAtPos == MyChar)
                        {
                            break;
                        }
                        else
                        {
                            OutputAmount += MyChar.ToString();
                        }
                    }
                    else
                    {
                        OutputAmount += MyChar.ToString();
                    }
                }
                else if (MyChar == '$')
                {
                    OutputAmount += MyChar.ToString();
                }
                else
                {

                    break;

                }
                StringAtPos = MyChar;
            }
            // The reversal is undone before the leading-separator trim, so the trim applies to the
            // start of the amount as written.
            OutputAmount = new string(OutputAmount.ToCharArray().Reverse().ToArray());
            if (OutputAmount.Length > 0 && (OutputAmount.Substring(0, 1) == "," || OutputAmount.Substring(0, 1) == "."))
            {
                OutputAmount = OutputAmount.Substring(1);
            }

            return OutputAmount;
        }

        /// <summary>
        /// Keeps only characters that char.IsLetter accepts, so 'USh 1,000' gives 'USh';
        /// enumerating a null input throws.
        /// </summary>
        public static string GetFilteredString(string Temp)
        {
            string strFiltered = string.Empty;
            foreach (char MyChar in Temp)
            {
                if (char.IsLetter(MyChar))
                {
                    strFiltered += MyChar.ToString();
                }
            }
            return strFiltered;
        }

        /// <summary>
        /// Returns -1 for a key that is not in OutputPathTokens; the lookup is case-sensitive, so
        /// 'driverA' is not found.
        /// </summary>
        public static int GetOutputPathTokenValue(string key)
        {
            int Tokenvalue = -1;
            if (OutputPathTokens.ContainsKey(key))
            {
                Tokenvalue = OutputPathTokens[key];
            }
            return Tokenvalue;
        }

        /// <summary>
        /// Array sources
        /// http://es.wikipedia.org/wiki/Anexo:Unicode/Arabe
        /// 
        /// See http://en.wikipedia.org/wiki/Arabic_Presentation_Forms-B
        /// </summary>
        public static bool HasArabicGlyphs(string text)
        {
            // Returns true at the first character inside any of the four code-point ranges, and
            // false when none is found, an empty string included; a null text throws at
            // ToCharArray.
            foreach (char theChar in text.ToCharArray())
            {
                if (theChar >= '\u0600' && theChar <= '\u06FF')
                {
                    return true;
                }
                if (theChar >= '\u0750' && theChar <= '\u077F')
                {
                    return true;
                }
                if (theChar >= '\uFB50' && theChar <= '\uFC3F')
                {
                    return true;
                }
                if (theChar >= '\uFE70' && theChar <= '\uFEFC')
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// For a key in VFDErrorCodes, the text comes back with ': ' and the code appended and
        /// '$PN$' replaced by the product short name, so 1001 gives 'ERROR_1001: 1001'. Key 0
        /// returns its text alone, 'OK', and a missing key gives 'Error key: ' plus the number.
        /// Some codes share another code's text, for example 99100 through 99108 reuse those of
        /// 30207 through 30215. -503 maps to an empty text, so it returns ': -503'.
        /// </summary>
        public static string GetValueofError(long Key)
        {
            string KeyValue = string.Empty;
            if (VFDErrorCodes.ContainsKey(Key))
            {
                VFDErrors ErrorName = (VFDErrors)Enum.Parse(typeof(VFDErrors), Key.ToString(), false);
                if (string.IsNullOrEmpty(KeyValue))
                {
                    if (Key == 0)
                    {
                        KeyValue = VFDErrorCodes[Key];
                        return KeyValue;
                    }
                    else
                    {
                        KeyValue = VFDErrorCodes[Key] + ": " + Key.ToString();
                        KeyValue = KeyValue.Replace("$PN$", objConfig.ProductShortName);
                        return KeyValue;
                    }
                }
                else
                {
                    if (Key == 0)
                    {
                        return KeyValue;
                    }
                    return KeyValue + ": " + Key.ToString();
                }
                
            }
            else
            {
                return "Error key: " + Key.ToString();
            }
        }

        #region Language Methodes : European and Arabic

        /// <summary>
        /// This method returns the culture code according to the Language name.
        /// </summary>
        /// <param name="LanguageName"></param>
        /// <returns></returns>
        public static string GetLanguageCulture(string LanguageName)
        {
            // The lookup is case-sensitive against the upper-case names in LanguageDictionery, so
            // anything else, 'English' included, falls back to 'en-Us'; a null name makes
            // ContainsKey throw.
            string Culture = string.Empty;
            if (LanguageDictionery.ContainsKey(LanguageName))
            {
                Culture = LanguageDictionery[LanguageName];
            }
            else
            {
                Culture = "en-Us";
            }
            return Culture;
        }

        /// <summary>
        /// This method returns the localized text of the key for the given culture.
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="strCulture"></param>
        /// <returns></returns>
        public static string GetStringAccordngCulture(string Key, string strCulture)
        {
            // Get Rid of special Characters from Key.
            string key = Key;

            // Line breaks and full stops are stripped, so a caption such as 'Save.' or a
            // multi-line label looks up the key 'Save'; resource keys therefore never contain
            // those characters.
            key = key.Replace("\r", string.Empty);
            key = key.Replace("\n", string.Empty);
            key = key.Replace("\r\n", string.Empty);
            key = key.Replace(".", string.Empty);

            string GetString = string.Empty;

            try
            {
                // get the corresponding name from the language resource files. 
                CultureInfo cult = CultureInfo.CreateSpecificCulture(strCulture);
                // A resource manager is created on each call and reads LangResources.Languages.Res
                // for the specific culture, falling back through parent cultures to the neutral
                // resources. A missing key yields null, which is returned as it is. An unknown
                // culture name makes CreateSpecificCulture throw, which is logged and leaves the
                // empty string. The $PN$ placeholder is replaced only in non-empty texts.
                GetString = new ResourceManager("LangResources.Languages.Res",typeof(LangResources.Languages.Res).Assembly).GetString(key, cult);
                if (GetString != null && GetString.Length > 0)
                    GetString = GetString.Replace("$PN$", objConfig.ProductShortName);
            }
            catch (Exception e)
            {
                VFDLogger.LogErrorMessage("GetStringAccordingCulture:" + e.Message);
            }

            return GetString;
        }

        /// <summary>
        /// Text of a resource key in the configured language, or the key itself when the
        /// resources hold no text for it.
        /// </summary>
        public static string GetResourceValue(string Key)
        {
            string Value = GetStringAccordngCulture(Key, GetLanguageCulture(GetCulture()));
            return string.IsNullOrEmpty(Value) ? Key : Value;
        }

        /// <summary>
        /// Sets the localized title of each component for the given culture.
        /// </summary>
        /// <param name="ComponentList"></param>
        /// <param name="Culture"></param>
        public static void LoadCulture(Dictionary<object, string> ComponentList, string Culture)
        {
            // Each entry pairs a target object with its resource key. Controls get the translation
            // in Text and CustomString objects get it in Name; any other key type is skipped. A
            // null or empty translation leaves the current text untouched, so untranslated keys
            // keep their designer text.
            foreach (KeyValuePair<object, string> ComponentKey in ComponentList)
            {
                string ChangedText = GetStringAccordngCulture(ComponentKey.Value, Culture);

                if (ChangedText != null && ChangedText.Length > 0)
                {
                    if (ComponentKey.Key is System.Windows.Forms.Control)
                    {
                        ((System.Windows.Forms.Control)ComponentKey.Key).Text = ChangedText;
                    }
                    else if (ComponentKey.Key is CustomString)
                    {
                        ((CustomString)ComponentKey.Key).Name = ChangedText;
                    }
                }
            }

        }

        /// <summary>
        /// Get the Language saved in the Driver A configuration file.
        /// </summary>
        public static string GetCulture()
        {
            // Loads the Driver A configuration file and returns its Language. The catches only
            // log. Afterwards a Config that is still null is replaced by a default ConfigDrvA
            // whose Language is then returned; a Config that was loaded
            // before the failure still supplies Language.
            string Culture = string.Empty;
            DriverAFileConfiguration objConfigFile = null;
            bool isException = false;
            try
            {
                objConfigFile = new DriverAFileConfiguration();
                DataManager objXmlManager = new DataManager();
                objConfigFile.Config = objXmlManager.GetDatafromConfig(objConfigFile.FileName);
                Culture = objConfigFile.Config.Language;
            #region Catch Custom Exception
            }
            catch (CustomException custEx)
            {
                isException = true;
                if (custEx.Error_code.Equals(CustomExceptionCode.CUSTOM_EX_XMLDATAMAAGER_WARNING_GENERIC))
                {
                    VFDLogger.LogErrorMessage(custEx.Error_description);
                }
                else
                {
                    VFDLogger.LogErrorMessage( custEx.Error_description);
                }
            }
            #endregion
            #region Catch Exception
            catch (Exception Ex)
            {
                isException = true;
                VFDLogger.LogErrorMessage("General exception in fetchig data from config : " + Ex.ToString());
            }
            #endregion
            if (isException == true)
            {
                if (objConfigFile.Config == null)
                {
                    objConfigFile.Config = new ConfigDrvA();
                    Culture = objConfigFile.Config.Language;
                }
                else
                {
                    Culture = objConfigFile.Config.Language;
                }
            }
            return Culture;
        }
        #endregion
        public static string GetValuesofDocumentbyId(int Key)
        {
            if (DocumentParser.ContainsKey(Key))
            {
                return DocumentParser[Key];
            }
            else
            {
                return "";
            }
        }

        #region Common Methods
        /// <summary>
        /// Setting the DoubleBuffered option to prevent flickering of cursor in datagridview.
        /// </summary>
        /// <param name="c"></param>
        public static void SetDoubleBuffered(System.Windows.Forms.Control c)
        {
            // Returns early in a Remote Desktop session and leaves the control unchanged.
            // DoubleBuffered is protected on Control, so it is set through reflection with the
            // NonPublic and Instance binding flags.
            if (System.Windows.Forms.SystemInformation.TerminalServerSession)
                return;

            System.Reflection.PropertyInfo aProp =
                  typeof(System.Windows.Forms.Control).GetProperty(
                        "DoubleBuffered",
                        System.Reflection.BindingFlags.NonPublic |
                        System.Reflection.BindingFlags.Instance);

            aProp.SetValue(c, true, null);
        }

        /// <summary>
        /// Fix for Decimal PArse TryParse and ToString while using more than 3 precisions.
        /// </summary>
        /// <param name="_currentCulture"></param>
        public static void SetThreadCulture(CultureInfo _currentCulture = null)
        {
            // Defaults to the invariant culture, so decimal parsing and formatting on this thread
            // use '.' as decimal point and ',' as group separator. Only the calling thread's
            // CurrentCulture changes, not CurrentUICulture or other threads. GetAmountCurrency and
            // GetFilterText call decimal.TryParse without a culture, so their results depend on
            // this setting.
            try
            {
                VFDLogger.LogDebugMessage("---------------SetThreadCulture-----------------");
                if (_currentCulture == null)
                {
                    _currentCulture = CultureInfo.InvariantCulture;
                }
                VFDLogger.LogDebugMessage("Before:" + Thread.CurrentThread.CurrentCulture.DisplayName);
                VFDLogger.LogDebugMessage("After :" + _currentCulture.DisplayName);
                Thread.CurrentThread.CurrentCulture = _currentCulture;
                VFDLogger.LogDebugMessage("---------------SetThreadCulture-----------------");
            }
            catch (Exception e)
            {
                VFDLogger.LogErrorMessage("Exception in fetchig data from config");
                VFDLogger.HandleExceptions(e);
            }
        }
        /// <summary>
        /// Fix for Decimal PArse TryParse and ToString while using more than 3 precisions.
        /// </summary>
        public static CultureInfo GetDriverBCulture()
        {
            // Always the invariant culture, the same default SetThreadCulture applies.
            return CultureInfo.InvariantCulture;
        }

        #endregion

        #region Configuration Accesser methods
        /// <summary>
        /// Both properties build a new Config on every read instead of using the shared objConfig.
        /// </summary>
        public static int NumberOfHeaders
        {
            get { return (int)new Config().NumberOfHeaders; }
        }

        public static int NumberofTaxes
        {
            get
            {
                return new Config().Taxes.Count();
            }
        }
        /// <summary>
        /// Loads the assembly named by Config.AssemblyName and returns one of its embedded PNG
        /// resources: the assembly name plus '_TestData.png' when TestLogo is true, or
        /// '_RealData.png' otherwise. Returns null when the resource is absent; Assembly.Load
        /// throws if the assembly cannot be found.
        /// </summary>
        public static byte[] GetLogoArr(bool TestLogo)
        {

            Config objConfig = new Config();
            Stream MyStream = System.Reflection.Assembly.Load(Config.AssemblyName).GetManifestResourceStream(Config.AssemblyName + (TestLogo ? "_TestData.png" : "_RealData.png"));
            if (MyStream != null)
            {
                byte[] Buffer = GetByteArray(MyStream);
                return Buffer;
            }
            return null;
        }

        /// <summary>
        /// Picks the resource from TestLogo, using the same names and the same null result as the
        /// single-argument overload.
        /// </summary>
        public static byte[] GetLogoArr(bool TestLogo, bool IsNonLegal)
        {
            Config objConfig = new Config();
            Stream MyStream = System.Reflection.Assembly.Load(Config.AssemblyName).GetManifestResourceStream(Config.AssemblyName + (TestLogo ? "_TestData.png" : "_RealData.png"));
            if (MyStream != null)
            {
                byte[] Buffer = GetByteArray(MyStream);
                return Buffer;
            }
            return null;
        }


        /// <summary>
        /// Returns RANameShort or RAName from a freshly created Config.
        /// </summary>
        public static string GetRAName(bool isShortRANameRequired=false)
        {
            Config objConfig = new Config();
            if (isShortRANameRequired)
                return objConfig.RANameShort;
            return objConfig.RAName;
        }

        /// <summary>
        /// Copies the stream from its current position to the end in 16 KB blocks and returns the
        /// bytes; the input stream is not closed here, so the caller keeps ownership.
        /// </summary>
        public static byte[] GetByteArray(System.IO.Stream input)
        {
            byte[] read = new byte[16*1024];
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                int count;
                while ((count = input.Read(read, 0, read.Length)) > 0)
                {
                    ms.Write(read, 0, count);
                }
                return ms.ToArray();
            }
        }
        #endregion

        #region Others

        #region Setting Paths and Names
        /// <summary>
        /// Root of the drive that holds the Windows folder, for example 'C:\'. It ends in a
        /// separator, so callers append folder names directly.
        /// </summary>
        public static string GetWindowInstallationPath()
        {
            // Mono has no Windows folder (an empty name, which GetPathRoot refuses): the root of the
            // temp folder's file system stands in for its drive.
            string WindowsFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows);
            return System.IO.Path.GetPathRoot(WindowsFolder.Length > 0 ? WindowsFolder : System.IO.Path.GetTempPath());

        }

        /// <summary>
        /// Common application data folder plus 'VFDBox' and a trailing backslash, for example
        /// 'C:\ProgramData\VFDBox\' on a usual setup; GetSerialFilePathName builds on it.
        /// </summary>
        public static string GetDataPath()
        {
            return Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\" + ApplicationFolderName + @"\";

        }

        /// <summary>
        /// Builds '&lt;root&gt;Program Files (x86)\VFDBox\' on a 64-bit OS, or
        /// '&lt;root&gt;Program Files\VFDBox\' otherwise, on the Windows drive, with a trailing
        /// backslash; FirmwareFileList, GetClientConfigName and the checksum all depend on this
        /// path.
        /// </summary>
        public static string GetInstallationPath()
        {
            string ProgramFolder = OsUtils.Is64bitOS() ? @"Program Files (x86)\" : @"Program Files\";
            return GetWindowInstallationPath() + ProgramFolder + ApplicationFolderName + "\\";
        }

        /// <summary>
        /// Returns the full path of the first '*.config' file listed by DirectoryInfo.GetFiles in
        /// the installation folder, or an empty string when the folder is missing or has none.
        /// GetFiles guarantees no order, so with several config files the choice is not fixed.
        /// </summary>
        public static string GetClientConfigName()
        {
            string sConfigName = string.Empty;
            DirectoryInfo di = new DirectoryInfo(Global.GetInstallationPath());
            if (di.Exists)
            {
                FileInfo firstConfigFile = di.GetFiles("*.config").FirstOrDefault<FileInfo>();
                sConfigName = (firstConfigFile != null) ? firstConfigFile.FullName : string.Empty;
            }
            return sConfigName;
        }

        #endregion

        #region DateTimeParser


        /// <summary>
        /// Any Input format, Output in the given format
        /// </summary>
        /// <param name="objTempDate"></param>
        /// <returns></returns>
        public static string FormatDateTime(DateTime? objTempDate, string DbFormat)
        {
            // Round-trips the value through its current-culture string form before applying the
            // format, so sub-second parts are lost. If that string cannot be parsed back, tempDate
            // is DateTime.MinValue, and that value gets formatted. A null input returns an empty
            // string.
            string strDate = string.Empty;
            DateTime tempDate = new DateTime();
            if (objTempDate != null)
            {
                DateTime.TryParse(objTempDate.ToString(), out tempDate);
                strDate = tempDate.ToString(DbFormat);
            }
            return strDate;
        }

        /// <summary>
        /// Any Input format Output yyyyMMddTHHmmss
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string FormatDateTimeForRequest(DateTime? dt)
        {
            // Writes year, month and day, a literal 'T', then hour, minute and second. Every part
            // except the year is padded to two digits with 'D2'; the year is written as its plain
            // number. Null gives an empty string.
            if (!dt.HasValue)
                return string.Empty;

            DateTime val = dt.Value;

            return String.Concat(String.Concat(String.Concat(String.Concat(val.Year, val.Month.ToString("D2")), val.Day.ToString("D2")),
                "T", val.Hour.ToString("D2")), val.Minute.ToString("D2")) + val.Second.ToString("D2");
        }

        /// <summary>
        /// Any Input format Output yyyyMMddHHmmss (14 digits)
        /// </summary>
        /// <param name="objTempDate"></param>
        /// <returns></returns>
        public static string FormatDateTime(DateTime? objTempDate)
        {
            // Same round-trip as the two-argument overload, then formatted with DateTimeDbFormat
            // into fourteen digits.
            string strDate = string.Empty;
            DateTime tempDate = new DateTime();
            if (objTempDate != null)
            {
                DateTime.TryParse(objTempDate.ToString(), out tempDate);
                strDate = FormatDateTime(tempDate, DateTimeDbFormat);
            }
            return strDate;
        }

        /// <summary>
        /// Any Input format Output yyyyMMdd000000 (14 digits) (From time)
        /// </summary>
        /// <param name="objTempDate"></param>
        /// <returns></returns>
        public static string FormatFromDateTime(DateTime? objTempDate)
        {
            string strDate = string.Empty;
            DateTime tempDate = new DateTime();
            if (objTempDate != null)
            {
                DateTime.TryParse(objTempDate.ToString(), out tempDate);
                // Drops the time of day, so the result ends in '000000', the start of that day,
                // suitable as the lower bound of a range.
                tempDate = new DateTime(tempDate.Year, tempDate.Month, tempDate.Day, 0, 0, 0);
                strDate = FormatDateTime(tempDate);
            }
            return strDate;
        }

        /// <summary>
        /// Any Input format Output yyyyMMddHHmmss (14 digits) (To Time)
        /// </summary>
        /// <param name="objTempDate"></param>
        /// <returns></returns>
        public static string FormatToDateTime(DateTime? objTempDate)
        {
            string strDate = string.Empty;
            DateTime tempDate = new DateTime();
            if (objTempDate != null)
            {
                DateTime.TryParse(objTempDate.ToString(), out tempDate);
                // Rebuilds the value from whole seconds and keeps the time, so only the sub-second
                // part is dropped; the result is the instant itself, not the end of the day.
                tempDate = new DateTime(tempDate.Year, tempDate.Month, tempDate.Day,
                                       tempDate.Hour, tempDate.Minute, tempDate.Second);
                strDate = FormatDateTime(tempDate);
            }
            return strDate;
        }


        /// <summary>
        /// A method to read DateTime values parsed from command xml.
        /// </summary>
        /// <param name="strDateStringFetcgedFromCommandXML"></param>
        /// <param name="dtConvertedDate"></param>
        /// <returns></returns>
        public static bool ReadDateFromCommand(string strDateStringFetcgedFromCommandXML, out DateTime dtConvertedDate)
        {
            // Accepts exactly fourteen digits in DateTimeDbFormat order, independent of culture;
            // AssumeLocal gives the parsed value DateTimeKind.Local. Anything else, surrounding
            // spaces included, returns false and sets dtConvertedDate to DateTime.MinValue.
            return DateTime.TryParseExact(strDateStringFetcgedFromCommandXML,
                "yyyyMMddHHmmss",
                CultureInfo.InvariantCulture,
                DateTimeStyles.AssumeLocal,
                out dtConvertedDate);
        }

        #endregion

        #region Timer Methods
        /// <summary>
        /// Set a polling in seconds and a callback timer.
        /// </summary>
        /// <param name="nTimeOutInterval"></param>
        /// <param name="TimeoutCallback"></param>
        public Timer SetPolling(int nTimeOutInterval, System.Timers.ElapsedEventHandler TimeoutCallback, bool AutoReset = false)
        {
            // The interval is given in seconds and multiplied by 1000. Zero or negative values
            // make the Timer constructor throw ArgumentException, and values above 2147483
            // overflow the int product. With AutoReset false the callback fires once. The timer
            // starts at once, and Elapsed runs on a thread-pool thread, so callbacks that touch
            // forms must marshal to the UI thread.
            Timer MyTimer = new Timer(nTimeOutInterval * 1000);//Convert to Milliseconds
            MyTimer.Elapsed += new System.Timers.ElapsedEventHandler(TimeoutCallback);
            MyTimer.AutoReset = AutoReset;
            MyTimer.Enabled = true;//We Start Now.
            return MyTimer;
        }

        /// <summary>
        /// Reset the polling interval.
        /// </summary>
        /// <param name="objTimer"></param>
        /// <param name="SignalTime"></param>
        /// <param name="DelayInMinutes"></param>
        public void ResetPollingInterval(Timer objTimer, DateTime? SignalTime, int DelayInMinutes)
        {
            // The new interval is DelayInMinutes in milliseconds, for example 3 minutes gives
            // 180000. Subtracting the base time from the wake-up time cancels the base, so
            // SignalTime does not change the value. Setting Interval on a running timer restarts
            // its count from now; zero or negative minutes make the setter throw.
            DateTime TempMyDateAndTime = ((SignalTime == null) ? DateTime.Now : SignalTime.Value);
            DateTime TempWakeUpDateAndTime = TempMyDateAndTime.AddMinutes(DelayInMinutes);
            objTimer.Interval = (int)(TempWakeUpDateAndTime - TempMyDateAndTime).TotalMilliseconds;
        }
        /// <summary>
        /// Reset the polling interval with a random interval
        /// </summary>
        /// <param name="objTimer"></param>
        /// <param name="DateAndTime"></param>
        public void ResetRandomPollingInterval(Timer objTimer, DateTime? DateAndTime)
        {
            // Random.Next(1, 6) yields 1 to 5 minutes because the upper bound is exclusive. A new
            // Random seeded from the clock is made on every call, so calls close together can get
            // the same delay.
            int Delay = new Random().Next(1, 6);
            ResetPollingInterval(objTimer, DateAndTime, Delay);
        }


        /// <summary>
        /// Pause a polling.
        /// </summary>
        /// <param name="objTimer"></param>
        public void SuspendPolling(Timer objTimer)
        {
            // Disables the timer without disposing it, so setting Enabled to true restarts it
            // later; a null timer is ignored.
            if (objTimer != null)
            {
                objTimer.Enabled = false;//Pauses
            }
        }
        #endregion

        #region Network


        /// <summary>
        /// This method returns the local IP Address of the System
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIPAddress()
        {
            // Resolves the machine's own host name and returns the first IPv4 address in the list.
            // The host needs at least one: with none, FirstOrDefault gives null and the ToString
            // call throws.
            var host = Dns.GetHostEntry(Dns.GetHostName());
            return host.AddressList.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork).ToString();
        }

        /// <summary>
        /// Fetches the All configured ehternet cards mAC addresses and returns all or the 
        /// one which is not available in the arugument
        /// </summary>
        /// <param name="OldAddress"></param>
        /// <returns></returns>
        public static string GetMacAddress(string OldAddress=null)
        {
            // Returns OldAddress when an Ethernet adapter that is up still reports it. Otherwise
            // it returns the address of the last such adapter in enumeration order, or null when
            // there is none.
            return GetMacAddress(GetEthernetCardsMacAddresses(), OldAddress); 
        }

        private static string[] GetEthernetCardsMacAddresses()
        {
            List<string> macAddresses = new List<string>();

            // Only adapters of type Ethernet that are currently up are counted, so wireless or
            // disconnected adapters never appear; PhysicalAddress.ToString gives the hex digits
            // without separators.
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet && nic.OperationalStatus == OperationalStatus.Up)
                {
                    macAddresses.Add(nic.GetPhysicalAddress().ToString());
                }
            }
            // An empty list is reported as null, so the overload below can log the missing
            // adapter.
            if (macAddresses.Count > 0)
                return macAddresses.ToArray();
            return null;
        }

        /// <summary>
        /// Walks the whole list, remembering the latest entry. With adapters A, B and C, oldAddress
        /// B returns B at once, while oldAddress Z or null runs to the end and returns C.
        /// </summary>
        private static string GetMacAddress(string[] macAddresses, string oldAddress)
        {
            string currentMacAddress = null;
            if (macAddresses == null)
            {
                VFDLogger.LogErrorMessage("Host does not have any Ethernet Card");
                return null;
            }
            foreach (string MacAddress in macAddresses)
            {
                currentMacAddress = MacAddress;
                if (oldAddress != null && oldAddress == MacAddress)
                {
                    return MacAddress;
                }
            }
            return currentMacAddress;
        }


        /// <summary>
        /// Fix for Port already open in use exception. Returns IPAddress for Localhost and AddressFamily to
        /// use IP4,. OSSocket opens the next available port to communicate.
        /// </summary>
        /// <returns></returns>
        public static int GetAvailablePort()
        {
            // Binding to port 0 lets the operating system assign a free TCP port on the local IPv4
            // address from GetLocalIPAddress. The number is read from LocalEndPoint, and the
            // socket is disposed before returning, so the caller binds that port again itself.
            int port = 0;

            using (Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                sock.Bind(new IPEndPoint(IPAddress.Parse(Global.GetLocalIPAddress()), 0));
                port = ((IPEndPoint)sock.LocalEndPoint).Port;
            }
            return port;
        }

        #endregion

        #endregion

        #region Database, Files and Hardware
        /// <summary>
        /// Returns two pairs: DataSource, which is the configured DirPath joined with
        /// DriverADatabaseName, and Password from GetDatabasePassword. The password is null when
        /// the registry value is missing. Any exception while building the pairs is logged and
        /// makes the whole result null.
        /// </summary>
        public static KeyValuePair<string, string>[] GetDatabaseCredentials()
        {
            try
            {
                KeyValuePair<string, string>[] Credentials = new KeyValuePair<string, string>[2];
                SignatureDriversFileConfiguration objConfigFile = new SignatureDriversFileConfiguration();
                VFDLogger.LogInfoMessage("Database path : " + objConfigFile.DirPath);
                Credentials[0] = new KeyValuePair<string, string>("DataSource", Path.Combine(objConfigFile.DirPath, DriverADatabaseName));
                Credentials[1] = new KeyValuePair<string, string>("Password", GetDatabasePassword());
                return Credentials;
            }
            catch (Exception Ex)
            {
                VFDLogger.HandleExceptions(Ex);
                return null;
            }
        }

        /// <summary>
        /// Same as GetDatabaseCredentials, but the data source is
        /// '&lt;DirPathDrvA&gt;\&lt;BusinessTIN&gt;\DriverADACore.db', the folder
        /// CreateBuisnessDirectoryReady prepares. A null BusinessTIN makes Path.Combine throw,
        /// which is caught and gives null.
        /// </summary>
        public static KeyValuePair<string, string>[] GetSpecificDatabaseCredentials(string BusinessTIN)
        {
            try
            {
                KeyValuePair<string, string>[] Credentials = new KeyValuePair<string, string>[2];
                DriverAFileConfiguration objConfigFile = new DriverAFileConfiguration();
                VFDLogger.LogInfoMessage("Database path : " + Path.Combine(objConfigFile.DirPathDrvA, BusinessTIN, IndividualDB));
                Credentials[0] = new KeyValuePair<string, string>("DataSource", Path.Combine(objConfigFile.DirPathDrvA, BusinessTIN, IndividualDB));
                Credentials[1] = new KeyValuePair<string, string>("Password", GetDatabasePassword());
                return Credentials;
            }
            catch (Exception Ex)
            {
                VFDLogger.HandleExceptions(Ex);
                return null;
            }
        }

        /// <summary>
        /// Returns only the DataSource pair and does not read the registry password.
        /// </summary>
        public static KeyValuePair<string, string>[] GetDriverADatabaseCredentials()
        {
            try
            {
                KeyValuePair<string, string>[] Credentials = new KeyValuePair<string, string>[1];
                SignatureDriversFileConfiguration objConfigFile = new SignatureDriversFileConfiguration();
                Credentials[0] = new KeyValuePair<string, string>("DataSource", Path.Combine(objConfigFile.DirPath, DriverADatabaseName));
                objConfigFile = null;
                return Credentials;
            }
            catch (Exception Ex)
            {
                VFDLogger.HandleExceptions(Ex);
                return null;
            }
        }

        /// <summary>
        /// Reads the encrypted password from the 'Seed' value under RegistrySubKey through
        /// RegistryManipulation, then decrypts it with XTea through EncryptDecryptText. A missing
        /// or whitespace value is logged and gives null.
        /// </summary>
        private static string GetDatabasePassword()
        {
            RegistryManipulation objManipulation = new RegistryManipulation(RegistrySubKey);
            string EncryptedPassword = objManipulation.Read(REGISTRY_DB_KEY_NAME);
            if (string.IsNullOrWhiteSpace(EncryptedPassword))
            {
                VFDLogger.LogErrorMessage("Database key not found in registry");
                return null;
            }
            return EncryptDecryptText(EncryptedPassword, "<DATABASE_PASSWORD_KEY>", false);
        }

        /// <summary>
        /// IsEncrypt picks the direction: XTea.EncryptString when true and XTea.Decrypt when false,
        /// both called with the same Key string.
        /// </summary>
        public static string EncryptDecryptText(string InText, string Key, bool IsEncrypt)
        {
            string OutText;
            XTea objTea = new XTea();
            if (IsEncrypt)
            {
                OutText = objTea.EncryptString(InText, Key);
            }
            else
            {
                OutText = objTea.Decrypt(InText, Key);
            }
            return OutText;
        }

        /// <summary>
        /// Reads the whole file into memory. Any failure, such as a missing file or denied access,
        /// is logged and returns null instead of throwing.
        /// </summary>
        public static byte[] _ReadFromFile(string FilePathName)
        {
            byte[] Contents = null;
            try
            {
                Contents = File.ReadAllBytes(FilePathName);
            }
            catch (Exception Ex)
            {
                VFDLogger.HandleExceptions(Ex);
            }
            return Contents;
        }

        public static string GetBackupDBKey()
        {
            // Path.GetTempPath ends with a separator, so plain concatenation gives a valid path in
            // the current user's temp folder. A missing or unreadable file leads to null through
            // DecryptBackupDBKey.
            return DecryptBackupDBKey(_ReadFromFile(Path.GetTempPath() + DBBackupKeyFile));
        }

        /// <summary>
        /// Decrypts with CryptoCore.Crypt using the password from GetBackupKeyPassword, then
        /// decodes the result as UTF-8. A null at either step is logged and returned as null.
        /// </summary>
        private static string DecryptBackupDBKey(byte[] EncryptedKey)
        {
            if (EncryptedKey == null)
            {
                VFDLogger.LogErrorMessage("Backup database key file could not be read");
                return null;
            }
            byte[] DecryptedKey = new CryptoCore.Crypt().Decrypt(EncryptedKey, GetBackupKeyPassword());
            if (DecryptedKey == null)
            {
                VFDLogger.LogErrorMessage("Backup database key could not be decrypted");
                return null;
            }
            return GetString(DecryptedKey);
        }

        private static string GetBackupKeyPassword()
        {
            return "<BACKUP_KEY_PASSWORD>";
        }

        public static string GetEncryptionKeyInXML()
        {
            return "<XML_ENCRYPTION_KEY>";
        }

        /// <summary>
        /// Creates or overwrites the file with the given bytes. If the write fails, for example
        /// because the folder does not exist, it logs and returns false.
        /// </summary>
        public static bool SaveFile(string FilePathName, byte[] Contents)
        {
            bool isSuccess = false;
            try
            {
                File.WriteAllBytes(FilePathName, Contents);
                isSuccess = true;
            }
            catch (Exception Ex)
            {
                VFDLogger.HandleExceptions(Ex);
            }
            return isSuccess;
        }

        public static string GetSerialFilePathName()
        {
            return Path.Combine(GetDataPath(), "Serial.dat");
        }

        /// <summary>
        /// Each byte becomes two upper-case hex digits, padded with a leading zero, so {0x0A, 0xFF}
        /// gives '0AFF'; a null array throws.
        /// </summary>
        public static string ConvertSignHexToString(byte[] hash_data)
        {
            string HexString = string.Empty;
            for (int Index = 0; Index < hash_data.Length; Index++)
            {
                string HexByte = Convert.ToString((int)hash_data[Index], 16).PadLeft(2, '0');
                HexString += HexByte.ToUpper();
            }
            return HexString;
        }

        public static string GetVersion(string FWVersion)
        {
            string Version = string.Empty;
            string FileVersion = string.Empty;
            if (!string.IsNullOrWhiteSpace(FWVersion))
            {
                Version = FWVersion + ".";
            }
            try
            {
                FileVersion = FileVersionInfo.GetVersionInfo(FirmwareFileList[0]).FileVersion;
                VFDLogger.LogInfoMessage("File version of " + FirmwareFileList[0] + " : " + FileVersion);
                // Captures the leading 'digits.digits' pair, so the build and revision parts are
                // dropped.
                Regex VersionRegex = new Regex(@"^(\d+\.\d+)", RegexOptions.IgnoreCase);
                Match VersionMatch = VersionRegex.Match(FileVersion);
                if (VersionMatch.Success)
                {
                    FileVersion = VersionMatch.Groups[1].ToString();
                }
                else
                {
                    VFDLogger.LogErrorMessage("Unable to parse file version : " + FileVersion);
                }
            }
            catch (Exception Ex)
            {
                VFDLogger.HandleExceptions(Ex);
            }
            Version += FileVersion;
            return Version;
        }

        /// <summary>
        /// Version of the running program, as its assembly gives it.
        /// </summary>
        public static string App_Version
        {
            get { return Application.ProductVersion; }
        }

        public static string GetChecksum()
        {
            return GetChecksum(FirmwareFileList);
        }

        /// <summary>
        /// Appends every non-blank file, in list order, to one memory stream and hashes the
        /// combined bytes, so the checksum depends on both content and order. Blank entries, such
        /// as an empty config name, are skipped. Any failure, such as a missing file, is logged and
        /// returns null rather than a partial hash.
        /// </summary>
        public static string GetChecksum(string[] FileList)
        {
            string Checksum = null;
            MemoryStream AllFilesContents = null;
            try
            {
                AllFilesContents = new MemoryStream();
                foreach (string FileName in FileList)
                {
                    if (!string.IsNullOrWhiteSpace(FileName))
                    {
                        VFDLogger.LogInfoMessage("Adding file to checksum : " + FileName);
                        using (FileStream SourceFile = File.OpenRead(FileName))
                        {
                            // Each file is appended after the previous one in the shared stream,
                            // with nothing between them.
                            SourceFile.CopyTo(AllFilesContents);
                        }
                    }
                }
                // Hashing happens only after every file has been read, so one unreadable file
                // aborts the whole checksum.
                Checksum = GetChecksum(AllFilesContents);
            }
            catch (Exception Ex)
            {
                VFDLogger.HandleExceptions(Ex);
            }
            finally
            {
                if (AllFilesContents != null)
                {
                    AllFilesContents.Dispose();
                }
            }
            return Checksum;
        }

        /// <summary>
        /// Computes MD5 over the stream's whole buffer, since ToArray ignores Position, and returns
        /// 32 upper-case hex digits. For a null stream or a hashing error, the untouched initial
        /// 16-byte array is formatted instead.
        /// </summary>
        public static string GetChecksum(MemoryStream AllFilesContents)
        {
            byte[] Hash = new byte[16];
            try
            {
                using (MD5 objMd5 = MD5.Create())
                {
                    if (AllFilesContents != null)
                    {
                        Hash = objMd5.ComputeHash(AllFilesContents.ToArray());
                    }
                    else
                    {
                        VFDLogger.LogErrorMessage("No contents to compute checksum");
                    }
                }
            }
            catch (Exception Ex)
            {
                VFDLogger.HandleExceptions(Ex);
            }
            return BitConverter.ToString(Hash).Replace("-", string.Empty);
        }

        /// <summary>
        /// Adds all bytes into a 16-bit sum that wraps modulo 65536. {0xFF, 0xFF, 0x02} gives 512,
        /// and 300 bytes of 0xFF total 76500, which wraps to 10964. A null array throws.
        /// </summary>
        public static ushort CalculateChecksum(byte[] arrData)
        {
            ushort Checksum = 0;
            for (int Index = 0; Index < arrData.Length; Index++)
            {
                Checksum += arrData[Index];
            }
            return Checksum;
        }

        /// <summary>
        /// Packs bytes two at a time, the first as the high byte and the second as the low byte.
        /// {0x12, 0x34, 0x56} gives {0x1234, 0x5600}, because an odd trailing byte is paired with a
        /// zero low byte. An empty array returns null.
        /// </summary>
        public static ushort[] MakeBytePairs(byte[] arrInput)
        {
            ushort[] BytePairs = null;
            char HighByte = ' ';
            char LowByte = ' ';
            bool isPairComplete = false;
            if (arrInput.Length == 0)
            {
                return BytePairs;
            }
            // Ceiling of the length over two: 3 bytes need 2 slots, and 4 bytes also need 2.
            BytePairs = new ushort[(int)Math.Ceiling(arrInput.Length / 2d)];
            int Index = 0;
            for (; Index < arrInput.Length; Index++)
            {
                if (Index % 2 == 0)
                {
                    isPairComplete = false;
                    HighByte = (char)arrInput[Index];
                }
                else
                {
                    LowByte = (char)arrInput[Index];
                    BytePairs[Index / 2] = (ushort)(HighByte * 256 + LowByte);
                    isPairComplete = true;
                }
            }
            // After the loop Index equals the input length, so for an odd length Index / 2 is the
            // last slot, the one still waiting for its low byte.
            if (!isPairComplete)
            {
                LowByte = '\0';
                BytePairs[Index / 2] = (ushort)(HighByte * 256 + LowByte);
            }
            return BytePairs;
        }

        /// <summary>
        /// UTF-8, so characters outside ASCII take two to four bytes; GetString reverses it.
        /// </summary>
        public static byte[] GetBytes(string strText)
        {
            return Encoding.UTF8.GetBytes(strText);
        }

        /// <summary>
        /// Opens the named serial port with the given settings, writes all bytes and closes the
        /// port again in finally. Parity and StopBits arrive as ints cast to the System.IO.Ports
        /// enums, so 0 means Parity.None and 1 means StopBits.One. Any failure shows a message box,
        /// which needs a UI context, then logs and returns false.
        /// </summary>
        public static bool PrintToPort(byte[] DataToPrint, string PortName, int BaudRate, int DataBits, int Parity, int StopBits)
        {
            bool isSuccess = false;
            SerialPort objPort = null;
            try
            {
                objPort = new SerialPort(PortName);
                objPort.BaudRate = BaudRate;
                objPort.DataBits = DataBits;
                objPort.Parity = (System.IO.Ports.Parity)Parity;
                objPort.StopBits = (System.IO.Ports.StopBits)StopBits;
                VFDLogger.LogInfoMessage("Opening port for printing");
                objPort.Open();
                objPort.Write(DataToPrint, 0, DataToPrint.Length);
                isSuccess = true;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Unable to print : " + Ex.Message);
                VFDLogger.LogErrorMessage("PrintToPort failed : " + Ex.Message);
            }
            finally
            {
                if (objPort != null && objPort.IsOpen)
                {
                    objPort.Close();
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Opens the port name, such as 'LPT1', through CreateFile with share mode 0, so no other
        /// handle may share it. The handle is wrapped in a FileStream that owns and closes it, and
        /// all bytes are written. An invalid handle logs and returns false, and so does any
        /// exception.
        /// </summary>
        public static bool PrintLPT(string PortName, byte[] Data)
        {
            bool isSuccess = false;
            try
            {
                SafeFileHandle PortHandle = CreateFile(PortName, FileAccess.Write, 0, IntPtr.Zero, FileMode.OpenOrCreate, 0, IntPtr.Zero);
                if (!PortHandle.IsInvalid)
                {
                    using (FileStream PortStream = new FileStream(PortHandle, FileAccess.ReadWrite))
                    {
                        PortStream.Write(Data, 0, Data.Length);
                        PortStream.Close();
                    }
                    return true;
                }
                VFDLogger.LogErrorMessage("Unable to open the printer port");
                return isSuccess;
            }
            catch (Exception Ex)
            {
                string ErrorMessage = Ex.Message;
                VFDLogger.LogErrorMessage("PrintLPT failed : " + ErrorMessage);
                return isSuccess;
            }
        }

        public static string GetString(byte[] arrBytes)
        {
            return Encoding.UTF8.GetString(arrBytes);
        }

        public static string GetString(byte[] arrBytes, int Index, int Count)
        {
            return Encoding.UTF8.GetString(arrBytes, Index, Count);
        }

        /// <summary>
        /// Doubles single quotes for SQL string literals, so it's becomes it''s; null or empty
        /// input gives an empty string.
        /// </summary>
        public static string EncodeQuotes(string InputTxt)
        {
            string OutputTxt = InputTxt;
            if (string.IsNullOrEmpty(InputTxt))
            {
                OutputTxt = string.Empty;
            }
            else
            {
                OutputTxt = InputTxt.Replace("'", "''");
            }
            return OutputTxt;
        }

        /// <summary>
        /// Doubles double quotes the same way, so a"b becomes a""b; null or empty input gives an
        /// empty string.
        /// </summary>
        public static string EncodeDoubleQuotes(string InputTxt)
        {
            string OutputTxt = InputTxt;
            if (string.IsNullOrEmpty(InputTxt))
            {
                OutputTxt = string.Empty;
            }
            else
            {
                OutputTxt = InputTxt.Replace("\"", "\"\"");
            }
            return OutputTxt;
        }

        /// <summary>
        /// Always returns 'DRIVERA_REQ_1_PROGRAMMING', which ParseMsgIdentifier splits into
        /// '1_PROGRAMMING' and 'PROGRAMMING'.
        /// </summary>
        public static string GenerateMessageIdentifierForProgramming()
        {
            string Origin = "DRIVERA";
            string Request = "REQ";
            string Number = "1";
            string Empty = string.Empty;
            return Origin + "_" + Request + "_" + Number + "_" + Empty + "PROGRAMMING";
        }

        /// <summary>
        /// SHA-1 of the ASCII bytes of s, as 40 upper-case hex digits without dashes. ASCIIEncoding
        /// turns every non-ASCII character into '?', so texts that differ only in non-ASCII
        /// characters at the same positions hash alike.
        /// </summary>
        public static string GetHash(string s)
        {
            SHA1CryptoServiceProvider objSha1 = new SHA1CryptoServiceProvider();
            byte[] InputBytes = new ASCIIEncoding().GetBytes(s);
            return BitConverter.ToString(objSha1.ComputeHash(InputBytes)).Replace("-", string.Empty);
        }

        /// <summary>
        /// Runs ServiceControl.exe from the application base folder, with the service name and the
        /// action as arguments. The 'runas' verb asks Windows for elevation, which works because
        /// ProcessStartInfo defaults to UseShellExecute true on .NET Framework. The call blocks
        /// until the helper exits and returns its exit code. If starting fails, for example when
        /// the user declines the elevation prompt, the message goes to the console and -1 is
        /// returned.
        /// </summary>
        public static int StartElevatedProcess(string ServiceName, string action)
        {
            try
            {
                ProcessStartInfo objStartInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServiceControl.exe"), ServiceName + " " + action)
                {
                    Verb = "runas",
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                Process objProcess = new Process()
                {
                    EnableRaisingEvents = true,
                    StartInfo = objStartInfo
                };
                objProcess.Start();
                objProcess.WaitForExit();
                return objProcess.ExitCode;
            }
            catch (Exception Ex)
            {
                Console.WriteLine(Ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Checks that every file in the folder can be opened exclusively. Each file gets up to
        /// three attempts, with a 35-second wait after every failed one, so a single stuck file
        /// costs about 105 seconds. The method then returns false without checking the remaining
        /// files. A missing or empty folder counts as released and returns true.
        /// </summary>
        public static bool ReleaseAllResource(string DirectoryPath)
        {
            bool isReleased = true;
            try
            {
                DirectoryInfo objDirectory = new DirectoryInfo(DirectoryPath);
                if (objDirectory.Exists)
                {
                    FileInfo[] Files = objDirectory.GetFiles();
                    if (Files.Length != 0)
                    {
                        foreach (FileInfo objFile in Files)
                        {
                            int Attempt = 1;
                            bool isLocked = true;
                            while (Attempt <= 3 && isLocked)
                            {
                                try
                                {
                                    // FileShare.None fails with IOException while any other handle
                                    // to the file is open, which is how a file in use is detected;
                                    // the stream is closed straight away.
                                    using (FileStream objStream = objFile.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                                    {
                                        isLocked = false;
                                        VFDLogger.LogInfoMessage("File is free : " + objFile.Name);
                                        objStream.Close();
                                        objStream.Dispose();
                                        GC.Collect();
                                    }
                                }
                                catch (IOException IoEx)
                                {
                                    isLocked = true;
                                    VFDLogger.LogInfoMessage("File is in use : " + objFile.Name + " Reason : " + IoEx.Message + " Attempt : " + Attempt.ToString());
                                    // Sleeping blocks the calling thread, so calling this from the
                                    // UI thread freezes the window during each wait.
                                    Thread.Sleep(new TimeSpan(0, 0, 35));
                                    Attempt++;
                                }
                                catch (Exception Ex)
                                {
                                    isLocked = true;
                                    VFDLogger.LogInfoMessage("Unable to access file : " + objFile.Name + " Reason : " + Ex.Message + " Attempt : " + Attempt.ToString());
                                    Thread.Sleep(new TimeSpan(0, 0, 35));
                                    Attempt++;
                                }
                            }
                            if (isLocked)
                            {
                                isReleased = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        VFDLogger.LogInfoMessage("No files found in directory : " + objDirectory.FullName);
                    }
                }
                else
                {
                    VFDLogger.LogInfoMessage("Directory not found : " + objDirectory.FullName);
                }
            }
            catch (Exception Ex)
            {
                VFDLogger.LogInfoMessage("ReleaseAllResource failed : " + Ex.Message);
                isReleased = false;
            }
            return isReleased;
        }

        /// <summary>
        /// Ensures the folder exists and returns the folder, name and extension joined, so 'D:\bk'
        /// and 'inv1' give 'D:\bk\inv1.pdf'. A blank folder gives an empty string and creates
        /// nothing. Path.Combine over a one-element array returns that element unchanged.
        /// </summary>
        public static string GetBackupPdfPathAndFileName(string BackupFilePath, string backupFileName, string strFileExtension = ".pdf")
        {
            new DriverAFileConfiguration();
            string FilePath = string.Empty;
            if (!string.IsNullOrWhiteSpace(BackupFilePath))
            {
                FilePath = Path.Combine(new string[] { BackupFilePath });
                if (!Directory.Exists(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                }
                FilePath = Path.Combine(FilePath, backupFileName) + strFileExtension;
            }
            else
            {
                FilePath = string.Empty;
            }
            return FilePath;
        }

        /// <summary>
        /// Builds a path from a space-separated signature string: field 0 names the file, and field
        /// 3 is cut into five two-character folder levels under DirPathSignedBackup. For 'A B C
        /// 0102030405' the result is '&lt;DirPathSignedBackup&gt;\01\02\03\04\05\A_0102030405.pdf'.
        /// The string needs at least four fields and field 3 needs at least ten characters,
        /// otherwise indexing throws. Folders are created only when bCreateDir is true.
        /// </summary>
        public static string GetBackupPdfFileName(string strSign, bool bCreateDir = false, string strFileExtension = ".pdf")
        {
            DriverAFileConfiguration objConfigFile = new DriverAFileConfiguration();
            string FilePath = string.Empty;
            if (!string.IsNullOrWhiteSpace(strSign))
            {
                string[] SignParts = strSign.Split(new char[] { ' ' });
                List<string> PathParts = new List<string>() { objConfigFile.DirPathSignedBackup };
                string SignDate = SignParts[3];
                PathParts.Add(SignDate.Substring(0, 2));
                PathParts.Add(SignDate.Substring(2, 2));
                PathParts.Add(SignDate.Substring(4, 2));
                PathParts.Add(SignDate.Substring(6, 2));
                PathParts.Add(SignDate.Substring(8, 2));
                FilePath = Path.Combine(PathParts.ToArray());
                if (bCreateDir && !Directory.Exists(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                }
                FilePath = Path.Combine(FilePath, SignParts[0] + "_" + SignParts[3]) + strFileExtension;
            }
            else
            {
                FilePath = string.Empty;
            }
            return FilePath;
        }

        /// <summary>
        /// FileInfo.Name keeps only the last path segment, so a printer path like '\\host\name' is
        /// compared as 'name', ignoring case and surrounding spaces. A path that FileInfo rejects
        /// is logged and treated as not restricted.
        /// </summary>
        public static bool IsRestrictedPrinter(string strPrinterName)
        {
            bool isRestricted = false;
            try
            {
                if (!string.IsNullOrWhiteSpace(strPrinterName))
                {
                    string PrinterName = new FileInfo(strPrinterName).Name;
                    if (RestrictedPrinters.Contains(PrinterName.Trim(), StringComparer.InvariantCultureIgnoreCase))
                    {
                        isRestricted = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                VFDLogger.LogErrorMessage("Unable to check the restricted printer");
                VFDLogger.HandleExceptions(Ex);
            }
            return isRestricted;
        }

        /// <summary>
        /// Draws one random byte at a time from the cryptographic generator and keeps it only when
        /// it is an ASCII letter or digit. 62 of the 256 byte values pass, so about four bytes are
        /// drawn per character on average. The loop ends when the string reaches Length exactly, so
        /// Length 0 returns an empty string at once.
        /// </summary>
        public static string GenerateRandomString(int Length = 20)
        {
            string RandomString = string.Empty;
            using (RNGCryptoServiceProvider objRng = new RNGCryptoServiceProvider())
            {
                while (RandomString.Length != Length)
                {
                    byte[] RandomByte = new byte[1];
                    objRng.GetBytes(RandomByte);
                    // Casting a byte gives a char between U+0000 and U+00FF, so only the ASCII
                    // letters and digits of the accepted set can get through.
                    char RandomChar = (char)RandomByte[0];
                    if ("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789".Contains(RandomChar))
                    {
                        RandomString += RandomChar.ToString();
                    }
                }
            }
            return RandomString;
        }

        /// <summary>
        /// Creates a new, uniquely named folder under the user's temp path and returns its full
        /// path; nothing here deletes it again.
        /// </summary>
        public static string GetTemporaryDirectory()
        {
            string TempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(TempDirectory);
            return TempDirectory;
        }
        #endregion

           /// <summary>
           /// Translates each token to its GUI rule type through GetType. Tokens without a mapping
           /// come back as RULE_EMPTY5; they are logged and left out of the result.
           /// </summary>
           public static Dictionary<Xml.GuiRulesType, string> GetUITokens(Dictionary<Tokens, string> InputTokenList)
        {
            Dictionary<Xml.GuiRulesType, string> OutputTokenList = new Dictionary<Xml.GuiRulesType, string>();
            foreach (var MyToken in InputTokenList)
            {
                Xml.GuiRulesType mType = GetType(MyToken.Key);
                if (mType != Xml.GuiRulesType.RULE_EMPTY5)
                    OutputTokenList.Add(mType, MyToken.Value);
                else
                    VFDLogger.LogErrorMessage("Parse Error for Token:" + MyToken.Value);
            }
            return OutputTokenList;
        }

        /// <summary>
        /// Static helper taking a Tokens argument, separate from object.GetType(). Any token not
        /// listed in the switch stays RULE_EMPTY5.
        /// </summary>
        private static Xml.GuiRulesType GetType(Tokens MyToken)
        {
            Xml.GuiRulesType MyType = GuiRulesType.RULE_EMPTY5;
            switch (MyToken)
            {

                case Tokens.RetailGoodsNetToken:
                    MyType = GuiRulesType.RULE_TAX_4_NET;
                    break;
                case Tokens.RetailTaxToken:
                    MyType = GuiRulesType.RULE_TAX_4_VALUE;
                    break;
                case Tokens.ZeroRetailRatedDescrptionToken:
                    MyType = GuiRulesType.RULE_TAX_FREE_REASON_CODE;
                    break;
                case Tokens.SupplyChainRetailRatedDescrptionToken:
                    MyType = GuiRulesType.RULE_ZERO_RATED_REASON_CODE;
                    break;
                case Tokens.OutOfScopeToken:
                    MyType = GuiRulesType.RULE_NO_SUBJECT_TO_VAT_REASON_CODE;
                    break;
                case Tokens.PlotIdentificationToken:
                    MyType = GuiRulesType.RULE_CUSTOMER_PLOT_IDENITIFICATION;
                    break;
                case Tokens.CustomerRegionToken:
                    MyType = GuiRulesType.RULE_CUSTOMER_REGION;
                    break;
                case Tokens.Email:
                    MyType = GuiRulesType.RULE_CUSTOMER_EMAIL;
                    break;
                case Tokens.Telephone:
                    MyType = GuiRulesType.RULE_CUSTOMER_TELEPHONE;
                    break;
                case Tokens.BusinessDescriptionToken:
                    MyType = GuiRulesType.RULE_CUSTOMER_BUSINESS_DESC;
                    break;
                case Tokens.TransactionTypeToken:
                    MyType = GuiRulesType.RULE_TRANSACTION_TYPE;
                    break;
                case Tokens.CustomerState:
                    MyType = GuiRulesType.RULE_CUSTOMER_STATE;
                    break;
                case Tokens.CustomerGovtCode:
                    MyType = GuiRulesType.RULE_CUSTOMER_GOVT_CODE;
                    break;
            }
            return MyType;
        }
        /// <summary>
        /// Returns the configuration wrapper, with Config loaded only when the file exists;
        /// otherwise Config keeps whatever the DriverAFileConfiguration constructor set. Load
        /// errors are not caught here.
        /// </summary>
        public static DriverAFileConfiguration ReadConfigSettings()
        {
            DataManager objXmlMale = new DataManager();
            var objAccessConfiguration = new DriverAFileConfiguration();
            if (File.Exists(objAccessConfiguration.FileName))
                objAccessConfiguration.Config = objXmlMale.GetDatafromConfig(objAccessConfiguration.FileName);
            return objAccessConfiguration;

        }
        /// <summary>
        /// Sanitize strings
        /// </summary>
        /// <param name="Input"></param>
        /// <returns></returns>
        public static string SanitizeString(string Input)
        {
            // Null or empty input is returned unchanged. Only U+00A0 and U+00AD are shifted down
            // by 128, becoming a plain space and '-', so 'a', U+00A0, 'b' gives 'a b'. Every other
            // character, extended or not, is copied as it is.
            if (string.IsNullOrEmpty(Input))
                return Input;

            string OutPut = string.Empty;
            char[] CharAtPos = Input.ToCharArray();

            //Loop through the sting, checking  each character to see how its treated.
            foreach (char Chatcter in CharAtPos)
            {
                //To get the ascii value of the character
                int Convertedvalue = Convert.ToInt32(Chatcter);

                if (Convertedvalue > 127)
                {
                    //Treat extended characters
                    if (Convertedvalue == 160 || Convertedvalue == 173) //To remove the on-ascii extended characters //0xA0
                        Convertedvalue = Convertedvalue - 128;
                }

                OutPut += Convert.ToChar(Convertedvalue).ToString();
            }

            return OutPut;
        }

        public static bool CreateBuisnessDirectoryReady(string BusinessTIN)
        {
            bool isSuccess = false;
            try
            {
                // Copies the template database files from '<DirPathDrvA>\SourceDB' into
                // '<DirPathDrvA>\<BusinessTIN>'. Existing destination files are never overwritten,
                // and the template's first-level subfolders are recreated empty, without their
                // contents. Returns true when every step finishes; a missing template folder or
                // any copy error ends in false.
                string DBDirPath = Path.Combine(new DriverAFileConfiguration().DirPathDrvA, BusinessTIN);
                DirectoryInfo SourceDirectory = new DirectoryInfo(Path.Combine(new DriverAFileConfiguration().DirPathDrvA, "SourceDB"));

                if (!SourceDirectory.Exists)
                {
                    VFDLogger.LogErrorMessage("Source Folder not found, Full EFD DB is missing! Please Reinstall the Software.");
                    return isSuccess;
                }

                //Files and Folders
                DirectoryInfo[] SourceDirSubDirectoryInfo = SourceDirectory.GetDirectories();

                //Create Folder
                if (!Directory.Exists(DBDirPath))
                {
                    Directory.CreateDirectory(DBDirPath);
                }

                foreach (FileInfo SourceFile in SourceDirectory.GetFiles())
                {
                    string DestinationFilePath = Path.Combine(DBDirPath, SourceFile.Name);
                    if (!File.Exists(DestinationFilePath))
                    {
                        SourceFile.CopyTo(DestinationFilePath, false);
                    }
                    else
                    {
                        VFDLogger.LogInfoMessage("File already Exists in Destination Path");
                    }
                }

                foreach (DirectoryInfo SourceDirSubDirectory in SourceDirSubDirectoryInfo)
                {
                    string DestinationDirSubDirectory = Path.Combine(DBDirPath, SourceDirSubDirectory.Name);
                    if (!Directory.Exists(DestinationDirSubDirectory))
                    {
                        Directory.CreateDirectory(DestinationDirSubDirectory);
                    }
                }
                isSuccess = true;
            }
            catch
            {
                VFDLogger.LogInfoMessage("Device init Birectory Failed, Please Reinstall the Software");
            }
            return isSuccess;
        }
        /// <summary>
        /// Device serial number is read from the Driver A configuration
        /// </summary>
        /// <returns></returns>
        public static string GetSerial()
        {
            // Loads the Driver A configuration and returns its Serial. If loading throws and
            // Config is still null, a default ConfigDrvA supplies the Serial. If Config was
            // already loaded, the value read so far is kept, and it can be empty.
            string Serial = string.Empty;
            DriverAFileConfiguration objConfigFile = null;
            bool isException = false;
            try
            {
                objConfigFile = new DriverAFileConfiguration();
                DataManager objXmlManager = new DataManager();
                objConfigFile.Config = objXmlManager.GetDatafromConfig(objConfigFile.FileName);
                Serial = objConfigFile.Config.Serial;
            #region Catch Custom Exception
            }
            catch (CustomException custEx)
            {
                isException = true;
                if (custEx.Error_code.Equals(CustomExceptionCode.CUSTOM_EX_XMLDATAMAAGER_WARNING_GENERIC))
                {
                    VFDLogger.LogErrorMessage(custEx.Error_description);
                }
                else
                {
                    VFDLogger.LogErrorMessage( custEx.Error_description);
                }
            }
            #endregion
            #region Catch Exception
            catch (Exception Ex)
            {
                isException = true;
                VFDLogger.LogErrorMessage("General exception in fetchig data from config : " + Ex.ToString());
            }
            #endregion
            if (isException == true && objConfigFile.Config == null)
            {
                objConfigFile.Config = new ConfigDrvA();
                Serial = objConfigFile.Config.Serial;
            }
            return Serial;
        }
        /// <summary>
        /// Builds COM settings from the Driver A configuration. Data bits, baud rate and stop bits
        /// go through Convert.ToInt32, so a null text becomes 0 and non-numeric text throws
        /// FormatException. If loading fails before Config is set, the defaults of a new ConfigDrvA
        /// are used. If a conversion fails after Config is loaded, the partly filled COMSettings
        /// created earlier is returned.
        /// </summary>
        public static COMSettings GetCOmSettings()
        {
            COMSettings objCOMport = null;
            DriverAFileConfiguration objConfigFile = null;
            bool isException = false;
            try
            {
                objConfigFile = new DriverAFileConfiguration();
                DataManager objXmlManager = new DataManager();
                objConfigFile.Config = objXmlManager.GetDatafromConfig(objConfigFile.FileName);
                objCOMport = new COMSettings();
                objCOMport.PortName = objConfigFile.Config.COMPort;
                objCOMport.Parity = objConfigFile.Config.Parity;
                objCOMport.FlowControl = objConfigFile.Config.FlowControl;
                objCOMport.DataBit = Convert.ToInt32(objConfigFile.Config.Databit);
                objCOMport.BaudRate = Convert.ToInt32(objConfigFile.Config.BaudRate);
                objCOMport.StopBit = Convert.ToInt32(objConfigFile.Config.Stopbit);
            #region Catch Custom Exception
            }
            catch (CustomException custEx)
            {
                isException = true;
                if (custEx.Error_code.Equals(CustomExceptionCode.CUSTOM_EX_XMLDATAMAAGER_WARNING_GENERIC))
                {
                    VFDLogger.LogErrorMessage(custEx.Error_description);
                }
                else
                {
                    VFDLogger.LogErrorMessage( custEx.Error_description);
                }
            }
            #endregion
            #region Catch Exception
            catch (Exception Ex)
            {
                isException = true;
                VFDLogger.LogErrorMessage("General exception in fetchig data from config : " + Ex.ToString());
            }
            #endregion
            if (isException == true)
            {
                if (objConfigFile.Config == null)
                {
                    objConfigFile.Config = new ConfigDrvA();
                    objCOMport = new COMSettings();
                    objCOMport.PortName = objConfigFile.Config.COMPort;
                    objCOMport.Parity = objConfigFile.Config.Parity;
                    objCOMport.FlowControl = objConfigFile.Config.FlowControl;
                    objCOMport.DataBit = Convert.ToInt32(objConfigFile.Config.Databit);
                    objCOMport.BaudRate = Convert.ToInt32(objConfigFile.Config.BaudRate);
                    objCOMport.StopBit = Convert.ToInt32(objConfigFile.Config.Stopbit);
                }
            }
            return objCOMport;

        }
        /// <summary>
        /// Does nothing when no settings are available, and only logs when the configured port name
        /// is empty; otherwise the text goes through a StreamWriter with its default UTF-8
        /// encoding.
        /// </summary>
        public static void PrintToDevice(string Text)
        {
            COMSettings objCOMport = GetCOmSettings();
            if (objCOMport != null)
            {
                if (!String.IsNullOrEmpty(objCOMport.PortName))
                {
                    using (TextWriter tw = new StreamWriter(objCOMport.PortName))
                    {
                        tw.Write(Text);
                    }
                }
                else
                {
                    VFDLogger.LogErrorMessage( "Printable port is empty in PrintToDevice");
                }


            }
        }
        /// <summary>
        /// Fixed choices in which key and value are the same text, so a bound list shows and
        /// returns identical strings.
        /// </summary>
        public static Dictionary<string, string> GetSerialPortDataBits()
        {
            try
            {
                Dictionary<string, string> Databit = new Dictionary<string, string>()
            {
                {"7","7"},
                {"8","8"},
                {"9","9"},
                {"10","10"}
            };
                return Databit;
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Unable to get Serial Port Parameters" + ex.Message);
                return null;
            }
        }
        public static string GetDaemonIp()
        {
            return (IPAddress.Loopback).ToString();//Is "127.0.0.1" 
        }
        /// <summary>
        /// Returns null, not an empty dictionary, when the machine has no serial ports, and uses
        /// each port name as both key and value. Any exception, a duplicate name on Add included,
        /// is logged and also gives null.
        /// </summary>
        public static Dictionary<string, string> GetCOMPorts()
        {
            try
            {
                Dictionary<string, string> COMPorts = null;
                string[] ports = SerialPort.GetPortNames();
                if (ports.Length > 0)
                {
                    COMPorts = new Dictionary<string, string>();
                    foreach (string port in ports)
                    {
                        COMPorts.Add(port, port);
                    }
                }
                return COMPorts;
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Unable to get Serial Ports :" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Gzip-compresses the UTF-8 text and Base64-encodes it with a line break every 76
        /// characters; Convert.FromBase64String followed by Unzip restores the text.
        /// </summary>
        public static string GetBase64String(string Input)
        {
            return Convert.ToBase64String(Zip(Input), Base64FormattingOptions.InsertLineBreaks);
        }

        public static byte[] Zip(string str)
        {
            using (var msi = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            using (var mso = new MemoryStream())
            {
                // The GZipStream must be disposed before ToArray so that it writes its final block
                // and footer; reading mso inside this using block would give truncated data.
                // MemoryStream.ToArray still works after the stream is closed.
                using (var gs = new GZipStream(mso, CompressionMode.Compress))
                {
                    CopyTo(msi, gs);
                }

                return mso.ToArray();
            }
        }

        /// <summary>
        /// Reverses Zip: decompresses the gzip bytes and decodes them as UTF-8. Input that is not
        /// gzip makes GZipStream throw InvalidDataException.
        /// </summary>
        public static string Unzip(byte[] bytes)
        {
            using (var msi = new MemoryStream(bytes))
            using (var mso = new MemoryStream())
            {
                using (var gs = new GZipStream(msi, CompressionMode.Decompress))
                {
                    CopyTo(gs, mso);
                }

                return Encoding.UTF8.GetString(mso.ToArray());
            }
        }

        /// <summary>
        /// Copies from the source's current position to its end in 4 KB blocks; neither stream is
        /// flushed or closed here, which leaves that to the callers' using blocks.
        /// </summary>
        public static void CopyTo(Stream src, Stream dest)
        {
            byte[] bytes = new byte[4096];

            int cnt;

            while ((cnt = src.Read(bytes, 0, bytes.Length)) != 0)
            {
                dest.Write(bytes, 0, cnt);
            }
        }

        /// <summary>
        /// This method extracts the Amount and Currency from a Structure and stores
        /// them in an Output Structure . The input would looks like USh189 or $1000 or 10
        /// </summary>
        /// <param name="Input"></param>
        /// <param name="CentSeprator"></param>
        /// <returns></returns>
        public static AmountCurrency GetAmountCurrency(string Input, string CentSeprator)
        {
            // Splits the input into amount characters (digits, ',', '.', '-', '+') and currency
            // characters (letters and symbols such as '$'), and drops everything else, spaces
            // included. 'USh189' gives currency 'USh' and amount 189; '$1000' gives '$' and 1000.
            // decimal.TryParse uses the thread's current culture; when it rejects the amount text,
            // the first number from ExtractValidDecimalValue is tried. If that fails too, Amount
            // keeps its default, while IsAmountStringFound still shows that amount characters were
            // present.
            AmountCurrency objAmountCurrm = new AmountCurrency();

            // Removes U+0010 control characters before scanning.
            string InputConverted = Input.Replace("\u0010", string.Empty);

            //Fetch the amount and currency..
            string CurrencyPattern = string.Empty;
            string AmountPattern = string.Empty;
            decimal fInputAmount;
            foreach (char MychArr in InputConverted)
            {
                if (char.IsDigit(MychArr) || MychArr == ',' || MychArr == '.' || MychArr == '-' || MychArr == '+')
                {
                    AmountPattern += MychArr.ToString();
                }
                else if (char.IsLetter(MychArr) || char.IsSymbol(MychArr))
                {
                    CurrencyPattern += MychArr.ToString();
                }
            }

            if (!string.IsNullOrEmpty(AmountPattern))
            {
                objAmountCurrm.IsAmountStringFound = true;
            }
            if (decimal.TryParse(AmountPattern, out fInputAmount))
            {
                objAmountCurrm.Amount = fInputAmount;
            }
            else
            {
                if (objAmountCurrm.IsAmountStringFound)
                {
                    List<string> MyDecimalValues = ExtractValidDecimalValue(AmountPattern, CentSeprator);
                    if (MyDecimalValues != null && MyDecimalValues.Count > 0)
                    {
                        if (decimal.TryParse(MyDecimalValues[0], out fInputAmount))
                        {
                            objAmountCurrm.Amount = fInputAmount;
                        }
                    }
                }
            }

            // Known spellings are normalised to 'USh' or '$U'. Other currency text is lower-cased
            // and compared with CurrencyIdentifiers, so only lower-case list entries can match,
            // and a match yields BaseCurrency. With no match the currency defaults to '$'.
            if (CurrencyPattern == "USh" || CurrencyPattern == "USH" || CurrencyPattern == "USSHS" || CurrencyPattern == "UShs")
            {
                objAmountCurrm.Currency = "USh";
            }
            else if (CurrencyPattern == "$U" || CurrencyPattern == "$u")
            {
                objAmountCurrm.Currency = "$U";
            }
            else
            {
                List<string> CurrencyIdentifiers = objConfig.CurrencyIdentifiers;
                if (CurrencyIdentifiers.Count > 0)
                {
                    foreach (string Key in CurrencyIdentifiers)
                    {
                        if (CurrencyPattern.ToLower() == Key)
                        {
                            objAmountCurrm.Currency = objConfig.BaseCurrency;
                            break;
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(objAmountCurrm.Currency))
                objAmountCurrm.Currency = "$";

            return objAmountCurrm;
        }

        /// <summary>
        /// Extracts all the possible patterns in decimal from a string
        /// </summary>
        /// <param name="InputText"></param>
        /// <param name="DecimalSymbol"></param>
        /// <returns></returns>
        public static List<string> ExtractValidDecimalValue(string InputText, string DecimalSymbol)
        {
            // Removes whichever separator is not the decimal symbol, then returns every regex
            // match of digits with an optional fractional part. With DecimalSymbol '.', '1,234.5'
            // becomes '1234.5' and yields ['1234.5']; with ',' the dots are removed instead. Any
            // other symbol leaves the text unchanged.
            List<string> OutputDecimalValues = new List<string>();
            if (DecimalSymbol == ".")
            {
                InputText = InputText.Replace(",", string.Empty);
            }
            else if (DecimalSymbol == ",")
            {
                InputText = InputText.Replace(".", string.Empty);
            }
            Regex objRegex = new Regex(@"\b[0-9]+((.|\,)[0-9]+)?\b");
            foreach (Match MyMatch in objRegex.Matches(InputText))
            {
                OutputDecimalValues.Add(MyMatch.Value);
            }

            return OutputDecimalValues;
        }


        /// <summary>
        /// Normalises an amount to a plain decimal string, or returns an empty string. Only digits,
        /// '.' and '-' are kept, so commas vanish: with '.' as the cent separator, '1,250.00'
        /// becomes '1250.00'. With ',', each comma first becomes ',.', so '12,50' ends as '12.50'
        /// once the comma is dropped.
        /// </summary>
        public static string GetFilterText(string Input, string CentSeprator)
        {
            string FilteredString;
            string CorrectedString = string.Empty;
            FilteredString = Input.Replace("\u0010", string.Empty);
            if (CentSeprator == ",")
            {
                //Attempt to sanitize the decimal part of the input.
                FilteredString = FilteredString.Replace(".", string.Empty);
                FilteredString = FilteredString.Replace(CentSeprator, ",.");
                // Dots are dropped first as thousands separators, so '1.234,56' turns into
                // '1234,.56' and ends as '1234.56'; with ',' as CentSeprator this Replace
                // leaves the text as it is.
                FilteredString = FilteredString.Replace(",", CentSeprator);
                FilteredString = FilteredString.Replace('#', '.');
            }

            string CurrencyPattern = string.Empty;
            string AmountPattern = string.Empty;
            decimal fInputAmount;
            foreach (char MychArr in FilteredString)
            {
                if (char.IsDigit(MychArr) || MychArr == '.' || MychArr == '-')
                {
                    AmountPattern += MychArr.ToString();
                }
                else if (char.IsLetter(MychArr) || char.IsSymbol(MychArr))
                {
                    CurrencyPattern += MychArr.ToString();
                }
            }
            if (AmountPattern.Length > 0)
            {
                // A trailing '.' is cut, so '12.' gives '12'.
                if (AmountPattern.Substring(AmountPattern.Length - 1) == ".")
                {
                    AmountPattern = AmountPattern.Substring(0, AmountPattern.Length - 1);
                }
            }
            if (decimal.TryParse(AmountPattern, out fInputAmount))
            {
                CorrectedString = AmountPattern;
            }
            return CorrectedString;
        }
        /// <summary>
        /// Button Mouse Enter
        /// </summary>
        /// <param name="btnControl"></param>
        public static void ButtonMouseEnter(Button btnControl)
        {
            // Sets a fixed hover background and leaves ForeColor as it is.
            System.Drawing.Color myColor = System.Drawing.Color.FromArgb(0x0002, 0x0096, 0x00ff);
            btnControl.BackColor = myColor;
        }

        /// <summary>
        /// Button Mouse Leave
        /// </summary>
        /// <param name="btnControl"></param>
        public static void ButtonMouseLeave(Button btnControl)
        {
            // Restores a fixed background and forces white text, undoing any text colour set
            // elsewhere.
            System.Drawing.Color myColor = System.Drawing.Color.FromArgb(0x0002, 0x00A8, 0x00f3);
            btnControl.BackColor = myColor;
            btnControl.ForeColor = System.Drawing.Color.White;

        }

        #region Configuration Driver Paths

        #region Querytoken Cmds

        public static string PdfHashConstant
        {
            get { return "<PDF_HASH_CONSTANT>"; }
        }

        public static string BackupFilesExtension
        {
            get { return @"*"; }
        }

        public static string AdditionalFile
        {
            get { return @"*"; }
        }
        #endregion
        
        /// <summary>
        /// Encodes the text as UTF-8 and compresses it with Conversions.Compression, which fills
        /// the ref array that starts out empty; UnCompressData returns bytes, not text, so callers
        /// decode with GetString.
        /// </summary>
        public static byte[] CompressData(string TextToCompress)
        {
            byte[] UnCompressedData = Global.GetBytes(TextToCompress);
            byte[] CompressedData = new byte[0];
            EFDMS.EncryptionManager.Conversions.Compression(UnCompressedData, ref CompressedData);
            return CompressedData;
        }

        public static byte[] UnCompressData(byte[] CompressedData)
        {
            return EFDMS.EncryptionManager.Conversions.Decompress(CompressedData);
        }

        
        /// <summary>
        /// 
        /// Extracts command name from Msg identifier.
        /// 
        /// Parses msg identifier as per format in tax payer SDK
        /// </summary>
        /// <param name="MsgIdentifier"></param>
        /// <returns></returns>
        public static bool ParseMsgIdentifier(string MsgIdentifier, ref string sCommandNumber, ref string sCommandName)
        {
            // The pattern finds an underscore, one digit, any underscores, then a letter or digit
            // and at least one more character up to the end, ignoring case. For
            // 'DRIVERA_REQ_1_PROGRAMMING', group 1 is '1_PROGRAMMING' and group 2 is
            // 'PROGRAMMING', so sCommandNumber receives '1_PROGRAMMING' and sCommandName the
            // upper-cased 'PROGRAMMING'. Without such a run it logs and returns false, and the ref
            // values stay untouched.
            Regex reg = new Regex(@"_(\d_*([0-9A-Z].+?))${1}", RegexOptions.IgnoreCase);
            Group G1, G2;

            Match MyMatch = reg.Match(MsgIdentifier);
            if (MyMatch.Success)
            {
                G1 = MyMatch.Groups[1];
                G2 = MyMatch.Groups[2];
            }
            else
            {
                VFDLogger.LogErrorMessage("Not able to Parse Message Identifier : " + MsgIdentifier + " _(number)command format is expected ");
                return false;
            }


            sCommandNumber = G1.ToString();
            sCommandName = G2.ToString().ToUpper();
            return true;
        }


        /// <summary>
        /// From 1st JAN 1970
        /// </summary>
        /// <returns></returns>
        public static Double GetCurrentTimeStamp()
        {
            // Uses DateTime.Now, so the count follows local time rather than UTC and includes
            // fractional seconds; Math.Abs makes the result positive whatever the order of the
            // subtraction.
            return (Math.Abs((new DateTime(1970, 1, 1).Subtract(DateTime.Now).TotalSeconds)));
        }

        /// <summary>
        /// Converts Driver A response codes to message.
        /// 
        /// FR: 6.3.23
        /// </summary>
        /// <param name="nResponseCode"></param>
        /// <returns></returns>
        public static string ConvertDrvAResponseCodeToMessage(long nResponseCode)
        {
            // Maps Driver A response codes to resource keys, with 'Response Code:' plus the number
            // as the fallback, so an unlisted -99 returns 'Response Code:-99'. -402, -403 and -404
            // share one key. -5040 and -5043 share a key with the actual code appended, so -5040
            // gives 'RESPONSE_-5043 -5040'. Texts that mention the TIN identifier read it from a
            // new Config on each call, so they follow the current configuration.
            string sResponseMsg = "Response Code:" + nResponseCode;

            try
            {
                string ResponseText = string.Empty;
                switch (nResponseCode)
                {
                    case 0:
                        ResponseText = "OK";
                        break;

                    case -71:
                        ResponseText = "RESPONSE_-71";
                        break;

                    case -77:
                        ResponseText = "RESPONSE_-77";
                        break;

                    case -402:
                    case -403:
                    case -404:
                        ResponseText = "RESPONSE_-404";
                        break;

                    case -5009:
                        ResponseText = "RESPONSE_-5009";
                        break;

                    case -5011:
                        ResponseText = "RESPONSE_-5011";
                        break;

                    case -5012:
                        ResponseText = "RESPONSE_-5012";
                        break;

                    case -5013:
                        ResponseText = "RESPONSE_-5013";
                        break;

                    case -5014:
                        ResponseText = "RESPONSE_-5014";
                        break;

                    case -5015:
                        ResponseText = "RESPONSE_-5015";
                        break;

                    case -5016:
                        ResponseText = "RESPONSE_-5016";
                        break;

                    case -5017:
                        ResponseText = "RESPONSE_-5017";
                        break;

                    case -5020:
                        ResponseText = "RESPONSE_-5020";
                        break;

                    case -5021:
                        ResponseText = "RESPONSE_-5021";
                        break;

                    case -5028:
                        ResponseText = "RESPONSE_-5028 " + new Config().TinIdentifier;
                        break;

                    case -5029:
                        ResponseText = "RESPONSE_-5029";
                        break;

                    case -5031:
                        ResponseText = "RESPONSE_-5031";
                        break;

                    case -5034:
                        ResponseText = "RESPONSE_-5034";
                        break;

                    case -5035:
                        ResponseText = "ERROR_-420 " + new Config().TinIdentifier + " RESPONSE_-5035_END";
                        break;

                    case -5038:
                        ResponseText = "RESPONSE_-5038";
                        break;

                    case -5040:
                    case -5043:
                        ResponseText = "RESPONSE_-5043 " + nResponseCode;
                        break;

                    case -5041:
                        ResponseText = "RESPONSE_-5041";
                        break;

                    case -5042:
                        ResponseText = "RESPONSE_-5042";
                        break;

                    case -5045:
                        ResponseText = "RESPONSE_-5045";
                        break;

                    case -5060:
                        ResponseText = "RESPONSE_-5060";
                        break;

                    case -5062:
                        ResponseText = "RESPONSE_-5062";
                        break;

                    case -5063:
                        ResponseText = "RESPONSE_-5063";
                        break;

                    case -5074:
                        ResponseText = "RESPONSE_-5074";
                        break;

                    case -5075:
                        ResponseText = "RESPONSE_-5075";
                        break;

                    case -20002:
                        ResponseText = "RESPONSE_-20002 " + nResponseCode;
                        break;

                    case -20021:
                        ResponseText = "RESPONSE_-20021";
                        break;

                    case -20022:
                        ResponseText = "RESPONSE_-20022 " + new Config().TinIdentifier;
                        break;

                    case -20023:
                        ResponseText = "RESPONSE_-20023 " + new Config().TinIdentifier;
                        break;

                    case -20024:
                        ResponseText = "RESPONSE_-20024 " + new Config().TinIdentifier;
                        break;

                    case -20025:
                        ResponseText = "RESPONSE_-20025";
                        break;

                    case -20028:
                        ResponseText = "RESPONSE_-20028";
                        break;

                    case -20029:
                        ResponseText = "RESPONSE_-20029 " + new Config().TinIdentifier + " RESPONSE_-20029_END";
                        break;
                }
                if (!string.IsNullOrWhiteSpace(ResponseText))
                {
                    sResponseMsg = ResponseText;
                }
            }
            catch (Exception Ex)
            {
                VFDLogger.LogErrorMessage("Exception in fetchig data from ConvertDrvAResponseCodeToMessage : " + Ex.Message);
            }
            return sResponseMsg;
        }

         /// <summary>
         /// Returns a two-element array: an executable path and its command line. The command line
         /// is '/t' followed by the quoted PDF path, the printer name and the location string with
         /// '/id' appended. OsUtils.IsAppRunning64bit decides which location is used, and that
         /// location, which already ends in the executable name, is the executable path.
         /// </summary>
         public static string[] AlternatePrintMethodCredentials(string pdftoprint,string PrinterName,string BasePath)
        {
           
            string AcrobatRunMLocation;
            string CompletePrintCommand;

            if (OsUtils.IsAppRunning64bit())
            {
                AcrobatRunMLocation = BasePath + @"\ACRORD32.EXE";
                CompletePrintCommand = string.Format(@"/t ""{0}"" ""{1}"" ""{2}""", pdftoprint, PrinterName,
                            AcrobatRunMLocation + "/id");
    
            }
            else
            {
                AcrobatRunMLocation = BasePath + @"\Program (x86)\Adobe\Reader 9.0\Reader\AcroRd32.exe";
                CompletePrintCommand = string.Format(@"/t ""{0}"" ""{1}"" ""{2}""", pdftoprint, PrinterName,
                            AcrobatRunMLocation+"/id");
            }

            string AcrobatRunMName = AcrobatRunMLocation;

            string[] AlternateMethodCredentials = { AcrobatRunMName, CompletePrintCommand };
           
            return AlternateMethodCredentials;
        }

        /// <summary>
        /// A VendorTIN adds a TIN subfolder. For logging, '_Log' is appended, giving
        /// '&lt;base&gt;\&lt;TIN&gt;_Log', and nothing is created. Otherwise today's date as
        /// yyyyMMdd is added as a further subfolder and created if missing, so 'D:\out' with TIN
        /// '123' gives 'D:\out\123\' plus the date folder.
        /// </summary>
        public static string FormatBatchOutput(string strDrvAConfigBatchOutput, string VendorTIN = "", bool bLogger = false)
        {
            if (!string.IsNullOrEmpty(VendorTIN))
            {
                strDrvAConfigBatchOutput = Path.Combine(strDrvAConfigBatchOutput, VendorTIN);
            }
            if (bLogger)
            {
                strDrvAConfigBatchOutput += "_Log";
                return strDrvAConfigBatchOutput;
            }
            strDrvAConfigBatchOutput = Path.Combine(strDrvAConfigBatchOutput, DateTime.Now.ToString("yyyyMMdd"));
            if (!Directory.Exists(strDrvAConfigBatchOutput))
            {
                Directory.CreateDirectory(strDrvAConfigBatchOutput);
            }
            return strDrvAConfigBatchOutput;
        }

        #endregion
        #region Regex Patterns
        public static string DuplicateInvoiceIdentifier
        {
            get { return "20013"; }
        }

        public static string TestModeInvoiceIdentifier
        {
            get { return "02013"; }
        }

        public static string DMServerIdentifier
        {
            get { return "_s_"; }
        }

         public static string DMAuthTokenIdentifier
        {
            get { return "_a_"; }
        }
         
         public static string DMStatusIdentifier
        {
            get { return "_d_"; }
        }
         
         public static string DMDutyRoasterIdentifier
         {
             get { return "_g_"; }
         }
        

         public static string DMDeviceIdIdentifier
         {
             get { return "_i_"; }
         }

         public static string DMClientIdIdentifier
         {
             get { return "_c_"; }
         }
         public static string DMCMP
         {
             get { return "p2dx"; }
         }

         public static string DMIMC
         {
             get { return "ic2dx"; }
         }
#endregion

        /// <summary>
        /// Parses a date according to the given format.
        /// </summary>
        /// <param name="strDate"></param>
        /// <param name="strFormat"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static bool ParseDateAccordingToFormat(string strDate, string strFormat, out DateTime dt)
        {
            // Exact match against strFormat with the invariant culture and no styles, so leading
            // or trailing spaces make it fail; on failure dt is DateTime.MinValue.
            return DateTime.TryParseExact(strDate, strFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
        }
    }
}
