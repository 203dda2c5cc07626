namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Looks up the texts that actions, folders and parameters name by resource key.
    /// </summary>
    internal static class MacAllanResources
    {
        /// <summary>
        /// Returns the text of the key from the engine's resource provider; in design mode, or
        /// when the key is not found, the key itself.
        /// </summary>
        public static string FindResource(string key)
        {
            IResourceProvider resourceProvider = MacAllanEngine.ResourceProvider;
            if (resourceProvider.IsInDesignMode)
            {
                return key;
            }

            return resourceProvider.TryGetResource(key) ?? key;
        }
    }
}
