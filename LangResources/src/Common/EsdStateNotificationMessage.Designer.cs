namespace LangResources.Common {
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Unused Resource class")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class EsdStateNotificationMessage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EsdStateNotificationMessage() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LangResources.Common.EsdStateNotificationMessage", typeof(EsdStateNotificationMessage).Assembly);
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
        
        public static string Activate_Fail {
            get {
                return ResourceManager.GetString("Activate_Fail", resourceCulture);
            }
        }
        
        public static string Activate_Requested {
            get {
                return ResourceManager.GetString("Activate_Requested", resourceCulture);
            }
        }
        
        public static string Blank {
            get {
                return ResourceManager.GetString("Blank", resourceCulture);
            }
        }
        
        public static string BlankLink {
            get {
                return ResourceManager.GetString("BlankLink", resourceCulture);
            }
        }
        
        public static string Block {
            get {
                return ResourceManager.GetString("Block", resourceCulture);
            }
        }
        
        public static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }
        
        public static string ConnectedLink {
            get {
                return ResourceManager.GetString("ConnectedLink", resourceCulture);
            }
        }
        
        public static string LastEsdError {
            get {
                return ResourceManager.GetString("LastEsdError", resourceCulture);
            }
        }
        
        public static string Modem_Setting_Save {
            get {
                return ResourceManager.GetString("Modem_Setting_Save", resourceCulture);
            }
        }
        
        public static string Modem_Setting_SaveLink {
            get {
                return ResourceManager.GetString("Modem_Setting_SaveLink", resourceCulture);
            }
        }
        
        public static string Re_Registration_Fail {
            get {
                return ResourceManager.GetString("Re_Registration_Fail", resourceCulture);
            }
        }
        
        public static string Re_Registration_Requested {
            get {
                return ResourceManager.GetString("Re_Registration_Requested", resourceCulture);
            }
        }
        
        public static string Recoved {
            get {
                return ResourceManager.GetString("Recoved", resourceCulture);
            }
        }
        
        public static string RecovedLink {
            get {
                return ResourceManager.GetString("RecovedLink", resourceCulture);
            }
        }
        
        public static string ReRegNotCompleting {
            get {
                return ResourceManager.GetString("ReRegNotCompleting", resourceCulture);
            }
        }
        
        public static string SimParamsChanged {
            get {
                return ResourceManager.GetString("SimParamsChanged", resourceCulture);
            }
        }
        
        public static string Suspended {
            get {
                return ResourceManager.GetString("Suspended", resourceCulture);
            }
        }
        
        public static string UnBlock {
            get {
                return ResourceManager.GetString("UnBlock", resourceCulture);
            }
        }
        
        public static string UnConfigTcpPort {
            get {
                return ResourceManager.GetString("UnConfigTcpPort", resourceCulture);
            }
        }
        
        public static string UnConfigTcpPortLink {
            get {
                return ResourceManager.GetString("UnConfigTcpPortLink", resourceCulture);
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
    }
}
