namespace LangResources.Common {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ErrorMessage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ErrorMessage() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LangResources.Common.ErrorMessage", typeof(ErrorMessage).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string COM_1000 {
            get {
                return ResourceManager.GetString("COM-1000", resourceCulture);
            }
        }
        
        public static string COM1 {
            get {
                return ResourceManager.GetString("COM-1", resourceCulture);
            }
        }
        
        public static string COM1001 {
            get {
                return ResourceManager.GetString("COM-1001", resourceCulture);
            }
        }
        
        public static string COM101 {
            get {
                return ResourceManager.GetString("COM-101", resourceCulture);
            }
        }
        
        public static string COM102 {
            get {
                return ResourceManager.GetString("COM-102", resourceCulture);
            }
        }
        
        public static string COM103 {
            get {
                return ResourceManager.GetString("COM-103", resourceCulture);
            }
        }
        
        public static string COM104 {
            get {
                return ResourceManager.GetString("COM-104", resourceCulture);
            }
        }
        
        public static string COM105 {
            get {
                return ResourceManager.GetString("COM-105", resourceCulture);
            }
        }
        
        public static string COM106 {
            get {
                return ResourceManager.GetString("COM-106", resourceCulture);
            }
        }
        
        public static string COM107 {
            get {
                return ResourceManager.GetString("COM-107", resourceCulture);
            }
        }
        
        public static string COM108 {
            get {
                return ResourceManager.GetString("COM-108", resourceCulture);
            }
        }
        
        public static string COM109 {
            get {
                return ResourceManager.GetString("COM-109", resourceCulture);
            }
        }
        
        public static string COM11 {
            get {
                return ResourceManager.GetString("COM-11", resourceCulture);
            }
        }
        
        public static string COM110 {
            get {
                return ResourceManager.GetString("COM-110", resourceCulture);
            }
        }
        
        public static string COM111 {
            get {
                return ResourceManager.GetString("COM-111", resourceCulture);
            }
        }
        
        public static string COM112 {
            get {
                return ResourceManager.GetString("COM-112", resourceCulture);
            }
        }
        
        public static string COM113 {
            get {
                return ResourceManager.GetString("COM-113", resourceCulture);
            }
        }
        
        public static string COM12 {
            get {
                return ResourceManager.GetString("COM-12", resourceCulture);
            }
        }
        
        public static string COM13 {
            get {
                return ResourceManager.GetString("COM-13", resourceCulture);
            }
        }
        
        public static string COM14 {
            get {
                return ResourceManager.GetString("COM-14", resourceCulture);
            }
        }
        
        public static string COM1409 {
            get {
                return ResourceManager.GetString("COM-1409", resourceCulture);
            }
        }
        
        public static string COM1410 {
            get {
                return ResourceManager.GetString("COM-1410", resourceCulture);
            }
        }
        
        public static string COM15 {
            get {
                return ResourceManager.GetString("COM-15", resourceCulture);
            }
        }
        
        public static string COM16 {
            get {
                return ResourceManager.GetString("COM-16", resourceCulture);
            }
        }
        
        public static string COM17 {
            get {
                return ResourceManager.GetString("COM-17", resourceCulture);
            }
        }
        
        public static string COM1751 {
            get {
                return ResourceManager.GetString("COM-1751", resourceCulture);
            }
        }
        
        public static string COM18 {
            get {
                return ResourceManager.GetString("COM-18", resourceCulture);
            }
        }
        
        public static string COM19 {
            get {
                return ResourceManager.GetString("COM-19", resourceCulture);
            }
        }
        
        public static string COM2 {
            get {
                return ResourceManager.GetString("COM-2", resourceCulture);
            }
        }
        
        public static string COM20 {
            get {
                return ResourceManager.GetString("COM-20", resourceCulture);
            }
        }
        
        public static string COM2000 {
            get {
                return ResourceManager.GetString("COM-2000", resourceCulture);
            }
        }
        
        public static string COM2001 {
            get {
                return ResourceManager.GetString("COM-2001", resourceCulture);
            }
        }
        
        public static string COM2003 {
            get {
                return ResourceManager.GetString("COM-2003", resourceCulture);
            }
        }
        
        public static string COM2004 {
            get {
                return ResourceManager.GetString("COM-2004", resourceCulture);
            }
        }
        
        public static string COM21 {
            get {
                return ResourceManager.GetString("COM-21", resourceCulture);
            }
        }
        
        public static string COM2301 {
            get {
                return ResourceManager.GetString("COM-2301", resourceCulture);
            }
        }
        
        public static string COM2302 {
            get {
                return ResourceManager.GetString("COM-2302", resourceCulture);
            }
        }
        
        public static string COM2351 {
            get {
                return ResourceManager.GetString("COM-2351", resourceCulture);
            }
        }
        
        public static string COM2352 {
            get {
                return ResourceManager.GetString("COM-2352", resourceCulture);
            }
        }
        
        public static string COM2353 {
            get {
                return ResourceManager.GetString("COM-2353", resourceCulture);
            }
        }
        
        public static string COM3 {
            get {
                return ResourceManager.GetString("COM-3", resourceCulture);
            }
        }
        
        public static string COM3159 {
            get {
                return ResourceManager.GetString("COM-3159", resourceCulture);
            }
        }
        
        public static string COM3164 {
            get {
                return ResourceManager.GetString("COM-3164", resourceCulture);
            }
        }
        
        public static string COM4 {
            get {
                return ResourceManager.GetString("COM-4", resourceCulture);
            }
        }
        
        public static string COM5 {
            get {
                return ResourceManager.GetString("COM-5", resourceCulture);
            }
        }
        
        public static string COM502 {
            get {
                return ResourceManager.GetString("COM-502", resourceCulture);
            }
        }
        
        public static string COM512 {
            get {
                return ResourceManager.GetString("COM-512", resourceCulture);
            }
        }
        
        public static string COM514 {
            get {
                return ResourceManager.GetString("COM-514", resourceCulture);
            }
        }
        
        public static string COM515 {
            get {
                return ResourceManager.GetString("COM-515", resourceCulture);
            }
        }
        
        public static string COM518 {
            get {
                return ResourceManager.GetString("COM-518", resourceCulture);
            }
        }
        
        public static string COM521 {
            get {
                return ResourceManager.GetString("COM-521", resourceCulture);
            }
        }
        
        public static string COM522 {
            get {
                return ResourceManager.GetString("COM-522", resourceCulture);
            }
        }
        
        public static string COM523 {
            get {
                return ResourceManager.GetString("COM-523", resourceCulture);
            }
        }
        
        public static string COM524 {
            get {
                return ResourceManager.GetString("COM-524", resourceCulture);
            }
        }
        
        public static string COM525 {
            get {
                return ResourceManager.GetString("COM-525", resourceCulture);
            }
        }
        
        public static string COM526 {
            get {
                return ResourceManager.GetString("COM-526", resourceCulture);
            }
        }
        
        public static string COM527 {
            get {
                return ResourceManager.GetString("COM-527", resourceCulture);
            }
        }
        
        public static string COM528 {
            get {
                return ResourceManager.GetString("COM-528", resourceCulture);
            }
        }
        
        public static string COM529 {
            get {
                return ResourceManager.GetString("COM-529", resourceCulture);
            }
        }
        
        public static string COM530 {
            get {
                return ResourceManager.GetString("COM-530", resourceCulture);
            }
        }
        
        public static string COM531 {
            get {
                return ResourceManager.GetString("COM-531", resourceCulture);
            }
        }
        
        public static string COM532 {
            get {
                return ResourceManager.GetString("COM-532", resourceCulture);
            }
        }
        
        public static string COM534 {
            get {
                return ResourceManager.GetString("COM-534", resourceCulture);
            }
        }
        
        public static string COM544 {
            get {
                return ResourceManager.GetString("COM-544", resourceCulture);
            }
        }
        
        public static string COM553 {
            get {
                return ResourceManager.GetString("COM-553", resourceCulture);
            }
        }
        
        public static string COM555 {
            get {
                return ResourceManager.GetString("COM-555", resourceCulture);
            }
        }
        
        public static string COM556 {
            get {
                return ResourceManager.GetString("COM-556", resourceCulture);
            }
        }
        
        public static string COM557 {
            get {
                return ResourceManager.GetString("COM-557", resourceCulture);
            }
        }
        
        public static string COM558 {
            get {
                return ResourceManager.GetString("COM-558", resourceCulture);
            }
        }
        
        public static string COM6 {
            get {
                return ResourceManager.GetString("COM-6", resourceCulture);
            }
        }
        
        public static string COM604 {
            get {
                return ResourceManager.GetString("COM-604", resourceCulture);
            }
        }
        
        public static string COM7 {
            get {
                return ResourceManager.GetString("COM-7", resourceCulture);
            }
        }
        
        public static string COM8 {
            get {
                return ResourceManager.GetString("COM-8", resourceCulture);
            }
        }
        
        public static string COM905 {
            get {
                return ResourceManager.GetString("COM-905", resourceCulture);
            }
        }
        
        public static string COM906 {
            get {
                return ResourceManager.GetString("COM-906", resourceCulture);
            }
        }
        
        public static string COM907 {
            get {
                return ResourceManager.GetString("COM-907", resourceCulture);
            }
        }
        
        public static string COM99 {
            get {
                return ResourceManager.GetString("COM-99", resourceCulture);
            }
        }
        
        public static string CommMgrInitError {
            get {
                return ResourceManager.GetString("CommMgrInitError", resourceCulture);
            }
        }
        
        public static string DriverBRequestTimeout {
            get {
                return ResourceManager.GetString("DriverBRequestTimeout", resourceCulture);
            }
        }
        
        public static string DriverBUnavailable {
            get {
                return ResourceManager.GetString("DriverBUnavailable", resourceCulture);
            }
        }
        
        public static string E_1 {
            get {
                return ResourceManager.GetString("E-1", resourceCulture);
            }
        }
        
        public static string E_10 {
            get {
                return ResourceManager.GetString("E-10", resourceCulture);
            }
        }
        
        public static string E_10000 {
            get {
                return ResourceManager.GetString("E-10000", resourceCulture);
            }
        }
        
        public static string E_10001 {
            get {
                return ResourceManager.GetString("E-10001", resourceCulture);
            }
        }
        
        public static string E_10002 {
            get {
                return ResourceManager.GetString("E-10002", resourceCulture);
            }
        }
        
        public static string E_10003 {
            get {
                return ResourceManager.GetString("E-10003", resourceCulture);
            }
        }
        
        public static string E_1001 {
            get {
                return ResourceManager.GetString("E-1001", resourceCulture);
            }
        }
        
        public static string E_1002 {
            get {
                return ResourceManager.GetString("E-1002", resourceCulture);
            }
        }
        
        public static string E_1003 {
            get {
                return ResourceManager.GetString("E-1003", resourceCulture);
            }
        }
        
        public static string E_1004 {
            get {
                return ResourceManager.GetString("E-1004", resourceCulture);
            }
        }
        
        public static string E_1005 {
            get {
                return ResourceManager.GetString("E-1005", resourceCulture);
            }
        }
        
        public static string E_1006 {
            get {
                return ResourceManager.GetString("E-1006", resourceCulture);
            }
        }
        
        public static string E_1007 {
            get {
                return ResourceManager.GetString("E-1007", resourceCulture);
            }
        }
        
        public static string E_1008 {
            get {
                return ResourceManager.GetString("E-1008", resourceCulture);
            }
        }
        
        public static string E_1051 {
            get {
                return ResourceManager.GetString("E-1051", resourceCulture);
            }
        }
        
        public static string E_1052 {
            get {
                return ResourceManager.GetString("E-1052", resourceCulture);
            }
        }
        
        public static string E_1101 {
            get {
                return ResourceManager.GetString("E-1101", resourceCulture);
            }
        }
        
        public static string E_1102 {
            get {
                return ResourceManager.GetString("E-1102", resourceCulture);
            }
        }
        
        public static string E_1103 {
            get {
                return ResourceManager.GetString("E-1103", resourceCulture);
            }
        }
        
        public static string E_151 {
            get {
                return ResourceManager.GetString("E-151", resourceCulture);
            }
        }
        
        public static string E_200 {
            get {
                return ResourceManager.GetString("E-200", resourceCulture);
            }
        }
        
        public static string E_300 {
            get {
                return ResourceManager.GetString("E-300", resourceCulture);
            }
        }
        
        public static string E_314 {
            get {
                return ResourceManager.GetString("E-314", resourceCulture);
            }
        }
        
        public static string E_315 {
            get {
                return ResourceManager.GetString("E-315", resourceCulture);
            }
        }
        
        public static string E_402 {
            get {
                return ResourceManager.GetString("E-402", resourceCulture);
            }
        }
        
        public static string E_403 {
            get {
                return ResourceManager.GetString("E-403", resourceCulture);
            }
        }
        
        public static string E_404 {
            get {
                return ResourceManager.GetString("E-404", resourceCulture);
            }
        }
        
        public static string E_5 {
            get {
                return ResourceManager.GetString("E-5", resourceCulture);
            }
        }
        
        public static string E_5000 {
            get {
                return ResourceManager.GetString("E-5000", resourceCulture);
            }
        }
        
        public static string E_5001 {
            get {
                return ResourceManager.GetString("E-5001", resourceCulture);
            }
        }
        
        public static string E_5002 {
            get {
                return ResourceManager.GetString("E-5002", resourceCulture);
            }
        }
        
        public static string E_5003 {
            get {
                return ResourceManager.GetString("E-5003", resourceCulture);
            }
        }
        
        public static string E_5005 {
            get {
                return ResourceManager.GetString("E-5005", resourceCulture);
            }
        }
        
        public static string E_5006 {
            get {
                return ResourceManager.GetString("E-5006", resourceCulture);
            }
        }
        
        public static string E_5007 {
            get {
                return ResourceManager.GetString("E-5007", resourceCulture);
            }
        }
        
        public static string E_5008 {
            get {
                return ResourceManager.GetString("E-5008", resourceCulture);
            }
        }
        
        public static string E_5009 {
            get {
                return ResourceManager.GetString("E-5009", resourceCulture);
            }
        }
        
        public static string E_501 {
            get {
                return ResourceManager.GetString("E-501", resourceCulture);
            }
        }
        
        public static string E_5010 {
            get {
                return ResourceManager.GetString("E-5010", resourceCulture);
            }
        }
        
        public static string E_5011 {
            get {
                return ResourceManager.GetString("E-5011", resourceCulture);
            }
        }
        
        public static string E_5012 {
            get {
                return ResourceManager.GetString("E-5012", resourceCulture);
            }
        }
        
        public static string E_5013 {
            get {
                return ResourceManager.GetString("E-5013", resourceCulture);
            }
        }
        
        public static string E_5014 {
            get {
                return ResourceManager.GetString("E-5014", resourceCulture);
            }
        }
        
        public static string E_5015 {
            get {
                return ResourceManager.GetString("E-5015", resourceCulture);
            }
        }
        
        public static string E_5016 {
            get {
                return ResourceManager.GetString("E-5016", resourceCulture);
            }
        }
        
        public static string E_5017 {
            get {
                return ResourceManager.GetString("E-5017", resourceCulture);
            }
        }
        
        public static string E_5018 {
            get {
                return ResourceManager.GetString("E-5018", resourceCulture);
            }
        }
        
        public static string E_5019 {
            get {
                return ResourceManager.GetString("E-5019", resourceCulture);
            }
        }
        
        public static string E_502 {
            get {
                return ResourceManager.GetString("E-502", resourceCulture);
            }
        }
        
        public static string E_5022 {
            get {
                return ResourceManager.GetString("E-5022", resourceCulture);
            }
        }
        
        public static string E_5023 {
            get {
                return ResourceManager.GetString("E-5023", resourceCulture);
            }
        }
        
        public static string E_5025 {
            get {
                return ResourceManager.GetString("E-5025", resourceCulture);
            }
        }
        
        public static string E_5026 {
            get {
                return ResourceManager.GetString("E-5026", resourceCulture);
            }
        }
        
        public static string E_5027 {
            get {
                return ResourceManager.GetString("E-5027", resourceCulture);
            }
        }
        
        public static string E_5029 {
            get {
                return ResourceManager.GetString("E-5029", resourceCulture);
            }
        }
        
        public static string E_503 {
            get {
                return ResourceManager.GetString("E-503", resourceCulture);
            }
        }
        
        public static string E_5030 {
            get {
                return ResourceManager.GetString("E-5030", resourceCulture);
            }
        }
        
        public static string E_5031 {
            get {
                return ResourceManager.GetString("E-5031", resourceCulture);
            }
        }
        
        public static string E_5032 {
            get {
                return ResourceManager.GetString("E-5032", resourceCulture);
            }
        }
        
        public static string E_5033 {
            get {
                return ResourceManager.GetString("E-5033", resourceCulture);
            }
        }
        
        public static string E_5034 {
            get {
                return ResourceManager.GetString("E-5034", resourceCulture);
            }
        }
        
        public static string E_5035 {
            get {
                return ResourceManager.GetString("E-5035", resourceCulture);
            }
        }
        
        public static string E_5036 {
            get {
                return ResourceManager.GetString("E-5036", resourceCulture);
            }
        }
        
        public static string E_504 {
            get {
                return ResourceManager.GetString("E-504", resourceCulture);
            }
        }
        
        public static string E_5040 {
            get {
                return ResourceManager.GetString("E-5040", resourceCulture);
            }
        }
        
        public static string E_5041 {
            get {
                return ResourceManager.GetString("E-5041", resourceCulture);
            }
        }
        
        public static string E_5042 {
            get {
                return ResourceManager.GetString("E-5042", resourceCulture);
            }
        }
        
        public static string E_505 {
            get {
                return ResourceManager.GetString("E-505", resourceCulture);
            }
        }
        
        public static string E_506 {
            get {
                return ResourceManager.GetString("E-506", resourceCulture);
            }
        }
        
        public static string E_507 {
            get {
                return ResourceManager.GetString("E-507", resourceCulture);
            }
        }
        
        public static string E_52 {
            get {
                return ResourceManager.GetString("E-52", resourceCulture);
            }
        }
        
        public static string E_53 {
            get {
                return ResourceManager.GetString("E-53", resourceCulture);
            }
        }
        
        public static string E_54 {
            get {
                return ResourceManager.GetString("E-54", resourceCulture);
            }
        }
        
        public static string E_55 {
            get {
                return ResourceManager.GetString("E-55", resourceCulture);
            }
        }
        
        public static string E_56 {
            get {
                return ResourceManager.GetString("E-56", resourceCulture);
            }
        }
        
        public static string E_57 {
            get {
                return ResourceManager.GetString("E-57", resourceCulture);
            }
        }
        
        public static string E_58 {
            get {
                return ResourceManager.GetString("E-58", resourceCulture);
            }
        }
        
        public static string E_59 {
            get {
                return ResourceManager.GetString("E-59", resourceCulture);
            }
        }
        
        public static string E_60 {
            get {
                return ResourceManager.GetString("E-60", resourceCulture);
            }
        }
        
        public static string E_601 {
            get {
                return ResourceManager.GetString("E-601", resourceCulture);
            }
        }
        
        public static string E_602 {
            get {
                return ResourceManager.GetString("E-602", resourceCulture);
            }
        }
        
        public static string E_603 {
            get {
                return ResourceManager.GetString("E-603", resourceCulture);
            }
        }
        
        public static string E_604 {
            get {
                return ResourceManager.GetString("E-604", resourceCulture);
            }
        }
        
        public static string E_605 {
            get {
                return ResourceManager.GetString("E-605", resourceCulture);
            }
        }
        
        public static string E_606 {
            get {
                return ResourceManager.GetString("E-606", resourceCulture);
            }
        }
        
        public static string E_607 {
            get {
                return ResourceManager.GetString("E-607", resourceCulture);
            }
        }
        
        public static string E_608 {
            get {
                return ResourceManager.GetString("E-608", resourceCulture);
            }
        }
        
        public static string E_609 {
            get {
                return ResourceManager.GetString("E-609", resourceCulture);
            }
        }
        
        public static string E_61 {
            get {
                return ResourceManager.GetString("E-61", resourceCulture);
            }
        }
        
        public static string E_610 {
            get {
                return ResourceManager.GetString("E-610", resourceCulture);
            }
        }
        
        public static string E_611 {
            get {
                return ResourceManager.GetString("E-611", resourceCulture);
            }
        }
        
        public static string E_62 {
            get {
                return ResourceManager.GetString("E-62", resourceCulture);
            }
        }
        
        public static string E_66 {
            get {
                return ResourceManager.GetString("E-66", resourceCulture);
            }
        }
        
        public static string E_67 {
            get {
                return ResourceManager.GetString("E-67", resourceCulture);
            }
        }
        
        public static string E2000 {
            get {
                return ResourceManager.GetString("E2000", resourceCulture);
            }
        }
        
        public static string E2001 {
            get {
                return ResourceManager.GetString("E2001", resourceCulture);
            }
        }
        
        public static string E2002 {
            get {
                return ResourceManager.GetString("E2002", resourceCulture);
            }
        }
        
        public static string E2003 {
            get {
                return ResourceManager.GetString("E2003", resourceCulture);
            }
        }
        
        public static string E2004 {
            get {
                return ResourceManager.GetString("E2004", resourceCulture);
            }
        }
        
        public static string E2005 {
            get {
                return ResourceManager.GetString("E2005", resourceCulture);
            }
        }
        
        public static string E2006 {
            get {
                return ResourceManager.GetString("E2006", resourceCulture);
            }
        }
        
        public static string E2007 {
            get {
                return ResourceManager.GetString("E2007", resourceCulture);
            }
        }
        
        public static string E2008 {
            get {
                return ResourceManager.GetString("E2008", resourceCulture);
            }
        }
        
        public static string E2009 {
            get {
                return ResourceManager.GetString("E2009", resourceCulture);
            }
        }
        
        public static string E2010 {
            get {
                return ResourceManager.GetString("E2010", resourceCulture);
            }
        }
        
        public static string E2011 {
            get {
                return ResourceManager.GetString("E2011", resourceCulture);
            }
        }
        
        public static string E2012 {
            get {
                return ResourceManager.GetString("E2012", resourceCulture);
            }
        }
        
        public static string errorAssemblyErrorMessage {
            get {
                return ResourceManager.GetString("errorAssemblyErrorMessage", resourceCulture);
            }
        }
        
        public static string ErrorOccured {
            get {
                return ResourceManager.GetString("ErrorOccured", resourceCulture);
            }
        }
        
        public static string ESDActivatedMsg {
            get {
                return ResourceManager.GetString("ESDActivatedMsg", resourceCulture);
            }
        }
        
        public static string KeyMissingWithErrorTypeMessage {
            get {
                return ResourceManager.GetString("KeyMissingWithErrorTypeMessage", resourceCulture);
            }
        }
        
        public static string KeyMissingWithSuccessTypeMessage {
            get {
                return ResourceManager.GetString("KeyMissingWithSuccessTypeMessage", resourceCulture);
            }
        }
        
        public static string ListenerPortChangedMsg {
            get {
                return ResourceManager.GetString("ListenerPortChangedMsg", resourceCulture);
            }
        }
        
        public static string MandatoryFieldErrorMsg {
            get {
                return ResourceManager.GetString("MandatoryFieldErrorMsg", resourceCulture);
            }
        }
        
        public static string ZProccessedMsg {
            get {
                return ResourceManager.GetString("ZProccessedMsg", resourceCulture);
            }
        }
    }
}
