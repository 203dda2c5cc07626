using System;

namespace ZenreNor.PlatformServices.Client.Cache {
    /// <summary>
    /// A cache key for an included skinned view, which must be unique for all loaded included skinned views
    /// </summary>
    public class ViewIncludeCacheKey : IViewCacheKey {
        /// <summary>
        /// Constructs a new <see cref="ViewIncludeCacheKey"/>
        /// </summary>
        /// <param name="appId">The AppId</param>
        /// <param name="viewMode">The ViewMode</param>
        /// <param name="viewUri">The view uri</param>
        public ViewIncludeCacheKey(string appId, string viewMode, string viewUri) {
            // Empty strings are rejected like null, both with ArgumentNullException, so every key
            // has three non-empty parts.
            if(string.IsNullOrEmpty(appId)) {
                throw new ArgumentNullException(nameof(appId));
            }
            if(string.IsNullOrEmpty(viewMode)) {
                throw new ArgumentNullException(nameof(viewMode));
            }
            if(string.IsNullOrEmpty(viewUri)) {
                throw new ArgumentNullException(nameof(viewUri));
            }

            AppId = appId;
            ViewMode = viewMode;
            ViewUri = viewUri ?? string.Empty;
        }

        /// <summary>
        /// Gets the AppId
        /// </summary>
        public string AppId { get; private set; }

        /// <summary>
        /// Gets the view mode (such as device class/smaller-greater larger-greater xml/browser)
        /// </summary>
        public string ViewMode { get; private set; }

        /// <summary>
        /// Gets the view uri
        /// </summary>
        public string ViewUri { get; private set; }

        public override bool Equals(object obj) {
            var key = obj as ViewIncludeCacheKey;
            if(key == null) {
                return false;
            }
            // AppId matches case-sensitively, while ViewMode and ViewUri ignore case, so
            // "Mobile"/"a.xsl" equals "mobile"/"A.XSL" only under the same AppId.
            if(!string.Equals(AppId, key.AppId, StringComparison.Ordinal)) {
                return false;
            }
            if(!string.Equals(ViewMode, key.ViewMode, StringComparison.OrdinalIgnoreCase)) {
                return false;
            }
            if(!string.Equals(ViewUri, key.ViewUri, StringComparison.OrdinalIgnoreCase)) {
                return false;
            }
            return true;
        }

        public static bool operator ==(ViewIncludeCacheKey a, ViewIncludeCacheKey b) {
            // Two nulls are equal here; the "is null" test below avoids re-entering this operator.
            if(ReferenceEquals(a, b)) {
                return true;
            }
            if(a is null || b is null) {
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(ViewIncludeCacheKey a, ViewIncludeCacheKey b) {
            return !(a == b);
        }

        public override int GetHashCode() {
            // Each comparer must match the one Equals uses for that field, or equal keys would
            // hash differently and miss in a cache.
            return StringComparer.Ordinal.GetHashCode(AppId) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(ViewMode) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(ViewUri);
        }
    }
}
