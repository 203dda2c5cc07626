namespace ZenreNor.Mobile.Modules.PredefinedText.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenreNor.Mobile.Modules.PredefinedText.Resources.Strings", global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(Strings)).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
    }
}
