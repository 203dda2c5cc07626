using System;
using System.Collections.Generic;
using System.Globalization;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// Maps a group name to one lazily created text resource store; a group can be registered only
    /// once.
    /// </summary>
    internal sealed class ResourceService : IResourceService
    {
        // Dictionary of registered repositories. The key of the dictionary is the name of the repository (e.g. Common), the value is the repository itself
        private readonly Dictionary<string, Lazy<IResourceRepository>> _registeredRepositories = new Dictionary<string, Lazy<IResourceRepository>>();

        #region Registration

        /// <summary>
        /// Add a repository to the repositories collection
        /// </summary>
        /// <param name="group">The group where the repository belongs to</param>
        /// <param name="repositoryGenerator">The repository method that will transform the json into a ResourceCollection</param>
        /// <exception cref="ArgumentNullException">Triggered when the 'group' or 'repositoryName' argument is null or empty</exception>
        /// <exception cref="Exception">Triggered when the given repository has already been added</exception>
        public void RegisterRepository(string group, Func<IResourceRepository> repositoryGenerator)
        {
            if (string.IsNullOrWhiteSpace(@group))
            {
                throw new ArgumentNullException(nameof(@group));
            }
            if (repositoryGenerator == null)
            {
                throw new ArgumentNullException(nameof(repositoryGenerator));
            }
            lock (_registeredRepositories)
            {
                if (_registeredRepositories.ContainsKey(@group))
                {
                    throw new Exception("A resource repository of group " + @group + " has already been registered");
                }
                // The generator runs on the first GetRepository for this group, not at
                // registration.
                _registeredRepositories[@group] = new Lazy<IResourceRepository>(repositoryGenerator);
            }
        }
        #endregion

        #region Retrieval

        public IResourceRepository GetRepository(string group)
        {
            if (string.IsNullOrWhiteSpace(@group))
            {
                throw new ArgumentNullException(nameof(@group));
            }
            lock (_registeredRepositories)
            {
                if (!_registeredRepositories.ContainsKey(@group))
                {
                    throw new Exception("No resource repository of group " + @group + " has been registered");
                }
                // Lazy.Value is read under the lock, so the first creation of a store blocks other
                // lookups until it finishes.
                return _registeredRepositories[@group].Value;
            }
        }
        #endregion

        #region Resource getters
        public string GetResource(string key)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }
            // Splits on both separators, so "Common.Title" and "Common/Title" both give group
            // "Common" and key "Title"; a key with a second separator, such as "A.B.C", gives
            // three parts and is rejected.
            var keys = key.Split('.', '/');
            if (keys == null || keys.Length != 2)
            {
                throw new FormatException("Resource key '" + key + "' should be formatted like GROUP.RESOURCE or GROUP/RESOURCE");
            }
            return GetResource(keys[0], keys[1]);
        }

        public string GetResource(string group, string key)
        {
            // Uses the culture of the calling thread at call time.
            return GetResource(group, key, CultureInfo.CurrentCulture);
        }

        public string GetResource(string group, string key, CultureInfo culture)
        {
            return GetRepository(group).GetResource(key, culture);
        }
        #endregion
    }
}
