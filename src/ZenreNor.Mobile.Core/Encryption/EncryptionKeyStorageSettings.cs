using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Encryption
{
    /// <summary>
    /// Provides the key, caching strategy and storage scope information needed for securely storing the encryption key for stores.
    /// </summary>
    public class EncryptionKeyStorageSettings
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="key">The name of the key as how it will be stored on the iOS/Android keystore and the desktop registry.</param>
        /// <param name="encryptionKeyCachingStrategy">The caching strategy for the encryption key.</param>
        /// <param name="storageScope">The scope to use when storing the encryption key.</param>
        public EncryptionKeyStorageSettings(string key, EncryptionKeyCachingStrategy encryptionKeyCachingStrategy, StorageScope storageScope)
        {
            Key = key;
            EncryptionKeyCachingStrategy = encryptionKeyCachingStrategy;
            StorageScope = storageScope;
        }

        /// <summary>
	    /// The name of the key as how it will be stored on the iOS/Android keystore and the desktop registry.
	    /// </summary>
        public string Key { get; private set; }

        /// <summary>
	    /// The caching strategy of the encryption key.
	    /// </summary>
        public EncryptionKeyCachingStrategy EncryptionKeyCachingStrategy { get; private set; }

        /// <summary>
	    /// The storage scope at which the encryption key should be saved.
	    /// </summary>
        public StorageScope StorageScope { get; private set; }
        
        /// <summary>
        /// Only objects of exactly the same runtime type are equal; a subclass instance never
        /// equals a base one.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }

            EncryptionKeyStorageSettings encryptionKeyStorageSettings = (EncryptionKeyStorageSettings)obj;

            // Scopes are compared by their storage prefix, so two different scope objects with the
            // same prefix count as equal.
            return encryptionKeyStorageSettings.Key == Key
                && encryptionKeyStorageSettings.EncryptionKeyCachingStrategy == EncryptionKeyCachingStrategy
                && encryptionKeyStorageSettings.StorageScope.GetStoragePrefix() == StorageScope.GetStoragePrefix();
        }

        public override int GetHashCode()
        {
            // This uses the same three parts as Equals so that equal settings give equal hash
            // codes. A null Key throws here.
            return Key.GetHashCode() + EncryptionKeyCachingStrategy.GetHashCode() + StorageScope.GetStoragePrefix().GetHashCode();
        }
    }
}
