using System;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Specifies the resource group and resource key of a model property its friendly name.
    /// </summary>
    public sealed class FriendlyNameAttribute : Attribute
    {
        /// <summary>
        /// Initializes an instance of the <see cref="FriendlyNameAttribute"/> class.
        /// </summary>
        /// <param name="resourceGroup">The resource group of the friendly name.</param>
        /// <param name="resourceKey">The resource key of the friendly name.</param>
        public FriendlyNameAttribute(string resourceGroup, string resourceKey)
        {
            // Both values are required; null throws, though empty strings are accepted.
            ResourceGroup = resourceGroup ?? throw new ArgumentNullException(nameof(resourceGroup));
            ResourceKey = resourceKey ?? throw new ArgumentNullException(nameof(resourceKey));
        }

        /// <summary>
        /// Gets the resource group of the friendly name.
        /// </summary>
        public string ResourceGroup { get; }

        /// <summary>
        /// Gets the resource key of the friendly name.
        /// </summary>
        public string ResourceKey { get; }
    }
}
