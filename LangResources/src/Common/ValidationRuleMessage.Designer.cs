namespace LangResources.Common {
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Unused Resource class")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ValidationRuleMessage {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ValidationRuleMessage() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LangResources.Common.ValidationRuleMessage", typeof(ValidationRuleMessage).Assembly);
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
        
        public static string DataContextModelError {
            get {
                return ResourceManager.GetString("DataContextModelError", resourceCulture);
            }
        }
        
        public static string DecimalTypeValue {
            get {
                return ResourceManager.GetString("DecimalTypeValue", resourceCulture);
            }
        }
        
        public static string HasError {
            get {
                return ResourceManager.GetString("HasError", resourceCulture);
            }
        }
        
        public static string IntTypeValue {
            get {
                return ResourceManager.GetString("IntTypeValue", resourceCulture);
            }
        }
        
        public static string RegexValidation {
            get {
                return ResourceManager.GetString("RegexValidation", resourceCulture);
            }
        }
        
        public static string TextRequired {
            get {
                return ResourceManager.GetString("TextRequired", resourceCulture);
            }
        }
        
        public static string ValueMustBeNumber {
            get {
                return ResourceManager.GetString("ValueMustBeNumber", resourceCulture);
            }
        }
    }
}
