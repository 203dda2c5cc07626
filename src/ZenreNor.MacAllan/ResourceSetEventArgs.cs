using System;
using System.Resources;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Provides information about a <see cref="ResourceSet"/>.
    /// </summary>
    public class ResourceSetEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceSetEventArgs"/> class.
        /// </summary>
        /// <param name="resourceSet">The resource set.</param>
        public ResourceSetEventArgs(ResourceSet? resourceSet)
        {
            // Null is allowed and passed on unchanged.
            ResourceSet = resourceSet;
        }

        /// <summary>
        /// The resource set.
        /// </summary>
        public ResourceSet? ResourceSet { get; }
    }
}
