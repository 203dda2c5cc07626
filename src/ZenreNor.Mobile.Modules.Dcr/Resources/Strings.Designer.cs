namespace ZenreNor.Mobile.Modules.Dcr.Resources
{
    /// <summary>
    ///   Strongly-typed and parameterized string resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings()
        {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenreNor.Mobile.Modules.Dcr.Resources.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static string AttentionsHeader
        {
            get
            {
                return ResourceManager.GetString("AttentionsHeader", resourceCulture);
            }
        }
        
        internal static string AttentionsTitle
        {
            get
            {
                return ResourceManager.GetString("AttentionsTitle", resourceCulture);
            }
        }
        
        internal static string ContinueMessage
        {
            get
            {
                return ResourceManager.GetString("ContinueMessage", resourceCulture);
            }
        }
        
        internal static string DefaultTitle
        {
            get
            {
                return ResourceManager.GetString("DefaultTitle", resourceCulture);
            }
        }
        
        internal static string DeleteFailed
        {
            get
            {
                return ResourceManager.GetString("DeleteFailed", resourceCulture);
            }
        }
        
        internal static string DeleteHeader
        {
            get
            {
                return ResourceManager.GetString("DeleteHeader", resourceCulture);
            }
        }
        
        internal static string DeleteRegistrationDialogQuestion
        {
            get
            {
                return ResourceManager.GetString("DeleteRegistrationDialogQuestion", resourceCulture);
            }
        }
        
        internal static string EditHeader
        {
            get
            {
                return ResourceManager.GetString("EditHeader", resourceCulture);
            }
        }
        
        internal static string ErrorCancel
        {
            get
            {
                return ResourceManager.GetString("ErrorCancel", resourceCulture);
            }
        }
        
        internal static string ErrorDescription
        {
            get
            {
                return ResourceManager.GetString("ErrorDescription", resourceCulture);
            }
        }
        
        internal static string ErrorTitle
        {
            get
            {
                return ResourceManager.GetString("ErrorTitle", resourceCulture);
            }
        }
        
        internal static string FieldChangeErrorDescription
        {
            get
            {
                return ResourceManager.GetString("FieldChangeErrorDescription", resourceCulture);
            }
        }
        
        internal static string FieldTypeNotSupported
        {
            get
            {
                return ResourceManager.GetString("FieldTypeNotSupported", resourceCulture);
            }
        }
        
        internal static string IsolationIndicationsHeader
        {
            get
            {
                return ResourceManager.GetString("IsolationIndicationsHeader", resourceCulture);
            }
        }
        
        internal static string IsolationIndicationsTitle
        {
            get
            {
                return ResourceManager.GetString("IsolationIndicationsTitle", resourceCulture);
            }
        }
        
        internal static string MedicalHistory
        {
            get
            {
                return ResourceManager.GetString("MedicalHistory", resourceCulture);
            }
        }
        
        internal static string MedicalHistoryActionDescription
        {
            get
            {
                return ResourceManager.GetString("MedicalHistoryActionDescription", resourceCulture);
            }
        }
        
        internal static string NoClientFieldsText
        {
            get
            {
                return ResourceManager.GetString("NoClientFieldsText", resourceCulture);
            }
        }
        
        internal static string NoDeleteRights
        {
            get
            {
                return ResourceManager.GetString("NoDeleteRights", resourceCulture);
            }
        }
        
        internal static string NoEditRights
        {
            get
            {
                return ResourceManager.GetString("NoEditRights", resourceCulture);
            }
        }
        
        internal static string NoResultText
        {
            get
            {
                return ResourceManager.GetString("NoResultText", resourceCulture);
            }
        }
        
        internal static string PostErrorDescription
        {
            get
            {
                return ResourceManager.GetString("PostErrorDescription", resourceCulture);
            }
        }
        
        internal static string SearchHeader
        {
            get
            {
                return ResourceManager.GetString("SearchHeader", resourceCulture);
            }
        }
    }
}
