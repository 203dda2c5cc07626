using System;

namespace ZenreNor.PlatformServices.Client.Cache {
    /// <summary>
    /// A cache key for a loaded xsl document, which must be unique for all loaded xsl documents
    /// </summary>
    public class XslCacheKey : IViewCacheKey {

        /// <summary>
        /// Constructs a new <see cref="XslCacheKey"/>
        /// </summary>
        /// <param name="viewMode">The ViewMode</param>
        /// <param name="viewUri">The view uri</param>
        public XslCacheKey(string viewMode, string viewUri) {
            // Empty strings also raise ArgumentNullException, so both parts are always non-empty.
            if(string.IsNullOrEmpty(viewMode)) {
                throw new ArgumentNullException(nameof(viewMode));
            }
            if(string.IsNullOrEmpty(viewUri)) {
                throw new ArgumentNullException(nameof(viewUri));
            }
            ViewMode = viewMode;
            ViewUri = viewUri ?? string.Empty;
        }

        /// <summary>
        /// Gets the view mode (such as device class/smaller-greater larger-greater xml/browser)
        /// </summary>
        public string ViewMode { get; private set; }

        /// <summary>
        /// Gets the view uri
        /// </summary>
        public string ViewUri { get; private set; }

        public override bool Equals(Object obj) {
            var key = obj as XslCacheKey;
            if (key == null) {
                return false;
            }
            // Both fields ignore case: "Browser"/"Main.xsl" equals "browser"/"main.XSL".
            if (!string.Equals(ViewMode, key.ViewMode, StringComparison.OrdinalIgnoreCase)) {
                return false;
            }
            if (!string.Equals(ViewUri, key.ViewUri, StringComparison.OrdinalIgnoreCase)) {
                return false;
            }
            return true;
        }

        public static bool operator ==(XslCacheKey a, XslCacheKey b) {
            // Two nulls are equal; "is null" below keeps this operator from calling itself.
            if(ReferenceEquals(a, b)) {
                return true;
            }
            if(a is null || b is null) {
                return false;
            }
            return a.Equals(b);
        }

        public static bool operator !=(XslCacheKey a, XslCacheKey b) {
            return !(a == b);
        }

        public override int GetHashCode() {
            // OrdinalIgnoreCase hashing matches Equals, so keys that differ only by case hash the
            // same. XOR also gives mode "a" with uri "b" the same hash as mode "b" with uri "a";
            // Equals still tells them apart.
            return StringComparer.OrdinalIgnoreCase.GetHashCode(ViewMode) ^ StringComparer.OrdinalIgnoreCase.GetHashCode(ViewUri);
        }
    }
}
