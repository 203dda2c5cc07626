namespace ZenreNor.Mobile.Core.Resources {
    /// <summary>
    /// Strongly-typed access to the Permissions texts of the core (Permissions.resx).
    /// </summary>
    internal class Permissions {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Permissions() {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenreNor.Mobile.Core.Resources.Permissions", typeof(Permissions).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
