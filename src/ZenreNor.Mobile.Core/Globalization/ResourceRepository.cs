using System;
using System.Globalization;
using System.Resources;

namespace ZenreNor.Mobile.Core.Globalization
{
    /// <summary>
    /// Repository for retrieving embedded resources from a .RESX file through its <see cref="ResourceManager"/>.
    /// </summary>
    public class ResourceRepository : IResourceRepository
    {
        private readonly ResourceManager _resourceManager;

        /// <summary>
        /// Creates a repository that reads its resources from the resource manager.
        /// </summary>
        /// <param name="resourceManager">The resource manager of the .RESX file.</param>
        public ResourceRepository(ResourceManager resourceManager)
        {
            _resourceManager = resourceManager ?? throw new ArgumentNullException(nameof(resourceManager));
        }

        /// <summary>
        /// Retrieves the specified resource key in the culture of the calling thread.
        /// </summary>
        /// <param name="key">The resource key to retrieve.</param>
        public string GetResource(string key)
        {
            return GetResource(key, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Retrieves the specified resource key in the corresponding culture; null when the key is unknown.
        /// </summary>
        /// <param name="key">The resource key to retrieve.</param>
        /// <param name="culture">The culture info to retrieve the correct value for.</param>
        public string GetResource(string key, CultureInfo culture)
        {
            return _resourceManager.GetString(key, culture);
        }
    }
}
