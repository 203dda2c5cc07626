namespace ZenreNor.PlatformServices.Client.Resources {
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CSClientAppLog {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CSClientAppLog() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenreNor.PlatformServices.Client.Resources.CSClientAppLog", typeof(CSClientAppLog).Assembly);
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
        internal static string CSClientAppLog_ConnectionProviderPerformanceInformation_description {
            get {
                return ResourceManager.GetString("CSClientAppLog.ConnectionProviderPerformanceInformation.description", resourceCulture);
            }
        }
        internal static string CSClientAppLog_ConnectionProviderPerformanceInformation_messageLayout {
            get {
                return ResourceManager.GetString("CSClientAppLog.ConnectionProviderPerformanceInformation.messageLayout", resourceCulture);
            }
        }
        internal static string CSClientAppLog_description {
            get {
                return ResourceManager.GetString("CSClientAppLog.description", resourceCulture);
            }
        }
        internal static string CSClientAppLog_FailedToSendClientAppLog_description {
            get {
                return ResourceManager.GetString("CSClientAppLog.FailedToSendClientAppLog.description", resourceCulture);
            }
        }
        internal static string CSClientAppLog_FailedToSendClientAppLog_messageLayout {
            get {
                return ResourceManager.GetString("CSClientAppLog.FailedToSendClientAppLog.messageLayout", resourceCulture);
            }
        }
        internal static string CSClientAppLog_GetCurrentProcessFailed_description {
            get {
                return ResourceManager.GetString("CSClientAppLog.GetCurrentProcessFailed.description", resourceCulture);
            }
        }
        internal static string CSClientAppLog_GetCurrentProcessFailed_messageLayout {
            get {
                return ResourceManager.GetString("CSClientAppLog.GetCurrentProcessFailed.messageLayout", resourceCulture);
            }
        }
    }
}
