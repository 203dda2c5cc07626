namespace ZenreNor.Mobile.Core.Resources {
    /// <summary>
    /// Strongly-typed access to the Commands texts of the core (Commands.resx).
    /// </summary>
    internal class Commands {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Commands() {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenreNor.Mobile.Core.Resources.Commands", typeof(Commands).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
