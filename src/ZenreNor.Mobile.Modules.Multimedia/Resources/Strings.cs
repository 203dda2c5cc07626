namespace ZenreNor.Mobile.Modules.Multimedia.Resources
{
    /// <summary>
    /// Strongly-typed access to the module's string resources (Strings.resx).
    /// </summary>
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("ZenreNor.Mobile.Modules.Multimedia.Resources.Strings", global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(Strings)).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
