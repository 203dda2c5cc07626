namespace ZenreNor.Mobile.Core.Encryption
{
    /// <summary>
    /// Determines the behavior for caching the encryption key
    /// </summary>
    public enum EncryptionKeyCachingStrategy
    {
        /// <summary>
        /// Removes the encryption key from the cache when logging out
        /// </summary>
        /// <remarks>Causes offline mutations to be retained after restarting the app, even without having valid login credentials.</remarks>
        RemoveFromCacheOnLoggedIn,

        /// <summary>
        /// Removes the encryption key from the cache when terminating the app or logging out
        /// </summary>
        /// <remarks>Causes offline mutations to be removed when restarting the app, since valid login credentials are required to performs offline mutations.</remarks>
        RemoveFromCacheOnAppTermination,

        /// <summary>
        /// Never keeps the encryption key in the cache: it is read from the secure storage every time it is used
        /// </summary>
        AlwaysRetrieveKeyFromSecureStorage,
    }
}
