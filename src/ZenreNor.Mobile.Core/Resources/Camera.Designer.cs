namespace ZenreNor.Mobile.Core.Resources {
    /// <summary>
    /// Strongly-typed access to the Camera texts of the core (Camera.resx).
    /// </summary>
    internal class Camera {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Camera() {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZenreNor.Mobile.Core.Resources.Camera", typeof(Camera).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
