namespace ZenreNor.MacAllan.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenreNor.MacAllan.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string MacAllan_CanExecuteMethodAttribute_CannotExecute {
            get {
                return ResourceManager.GetString("MacAllan_CanExecuteMethodAttribute_CannotExecute", resourceCulture);
            }
        }
        
        internal static string MacAllan_CannotExecuteAction_Disabled {
            get {
                return ResourceManager.GetString("MacAllan_CannotExecuteAction_Disabled", resourceCulture);
            }
        }
        
        internal static string MacAllan_CannotExecuteAction_Message {
            get {
                return ResourceManager.GetString("MacAllan_CannotExecuteAction_Message", resourceCulture);
            }
        }
        
        internal static string MacAllan_CannotExecuteAction_Reason {
            get {
                return ResourceManager.GetString("MacAllan_CannotExecuteAction_Reason", resourceCulture);
            }
        }
        
        internal static string MacAllan_CannotExecuteAction_Throw {
            get {
                return ResourceManager.GetString("MacAllan_CannotExecuteAction_Throw", resourceCulture);
            }
        }
        
        internal static string MacAllan_CannotExecuteAction_Title {
            get {
                return ResourceManager.GetString("MacAllan_CannotExecuteAction_Title", resourceCulture);
            }
        }
        
        internal static string MacAllan_CanPrepare_CannotPrepareParameter {
            get {
                return ResourceManager.GetString("MacAllan_CanPrepare_CannotPrepareParameter", resourceCulture);
            }
        }
        
        internal static string MacAllan_Exception_ActionResultFromAction {
            get {
                return ResourceManager.GetString("MacAllan_Exception_ActionResultFromAction", resourceCulture);
            }
        }
    }
}
