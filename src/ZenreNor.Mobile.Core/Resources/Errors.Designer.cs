namespace ZenreNor.Mobile.Core.Resources {
    /// <summary>
    /// Strongly-typed access to the Errors texts of the core (Errors.resx).
    /// </summary>
    internal class Errors {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Errors() {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenreNor.Mobile.Core.Resources.Errors", typeof(Errors).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
