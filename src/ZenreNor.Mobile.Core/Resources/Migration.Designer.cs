namespace ZenreNor.Mobile.Core.Resources {
    /// <summary>
    /// Strongly-typed access to the Migration texts of the core (Migration.resx).
    /// </summary>
    internal class Migration {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Migration() {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenreNor.Mobile.Core.Resources.Migration", typeof(Migration).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
