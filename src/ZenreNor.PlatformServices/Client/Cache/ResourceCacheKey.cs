using System;

namespace ZenreNor.PlatformServices.Client.Cache 
{
    /// <summary>
    ///     A cache key to define elements in the lookup
    /// </summary>
    public class ResourceCacheKey : IViewCacheKey
    {
        /// <summary>
        ///     Performs an equality check between both <see cref="ResourceCacheKey"/> elements.
        /// </summary>
        /// <param name="obj">The object to compare against.</param>
        /// <returns>True, if the given <paramref name="obj"/> is a <see cref="ResourceCacheKey"/> with the same <see cref="Uri"/>; otherwise false</returns>
        /// <remarks>This equality is based on the Uri.</remarks>
        public override bool Equals(object obj)
        {
            var ck = obj as ResourceCacheKey;
            // This goes through the overloaded operator, which handles null by reference before
            // calling Equals, so it does not recurse.
            if (ck == (ResourceCacheKey)null)
            {
                return false;
            }
            if (!string.Equals(Uri, ck.Uri, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            return true;
        }

        /// <inheritdoc/>
        public static bool operator ==(ResourceCacheKey a, ResourceCacheKey b)
        {
            // ReferenceEquals avoids re-entering this operator, and two nulls compare equal.
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
            {
                return false;
            }
            return a.Equals(b);
        }

        /// <inheritdoc/>
        public static bool operator !=(ResourceCacheKey a, ResourceCacheKey b)
        {
            return !(a == b);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // This must use the same comparer as Equals so that keys differing only in case hash
            // alike.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Uri);
        }

        /// <inheritdoc cref="ResourceCacheKey"/>
        public ResourceCacheKey(string uri)
        {
            // Empty strings are refused too, so Uri is never null or empty when hashed or
            // compared.
            if (string.IsNullOrEmpty(uri)) throw new ArgumentNullException(nameof(uri));
            Uri = uri;
        }

        /// <summary>
        ///     The Uri in <see cref="string"/> format
        /// </summary>
        public string Uri { get; private set; }
    }
}
