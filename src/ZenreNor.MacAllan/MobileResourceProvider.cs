/*
 * Looks up text resources through the registered IResourceService, moving keys that start with
 * MacAllan_ under a MacAllan/ prefix.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.MacAllan
{
    internal sealed class MobileResourceProvider : IResourceProvider
    {
        #region Construction

        private MobileResourceProvider()
        {
            //empty
        }

        #endregion

        #region IResourceProvider Members

        public bool IsInDesignMode { get; }

        public string GetResource(string key)
        {
            // For example, MacAllan_Title becomes MacAllan/MacAllan_Title. TryGetResource repeats
            // the check, but the rewritten key starts with MacAllan/ and so is not prefixed twice.
            if (key.StartsWith("MacAllan_"))
            {
                key = $"MacAllan/{key}";
            }

            // A missing resource throws, and the message shows the rewritten key.
            return TryGetResource(key) ?? throw new KeyNotFoundException($"Resource '{key}' not found");
        }

        #endregion

        #region Private API

        /// <summary>
        /// Resolved on every access, not cached.
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        public string TryGetResource(string key)
        {
            if (key.StartsWith("MacAllan_"))
            {
                key = $"MacAllan/{key}";
            }

            return ResourceService.GetResource(key);
        }

        #endregion

        #region Public API

        public static MobileResourceProvider Create()
        {
            return new MobileResourceProvider();
        }

        #endregion
    }
}
