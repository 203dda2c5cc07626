using System;

namespace ZenreNor.Mobile.Core.Data.Web
{
    /// <summary>
    /// Constants used for the generic webrequest service.
    /// </summary>
    public static class WebServiceConstants
    {
        /// <summary>
        /// Gzip encoding token.
        /// </summary>
        public const string Gzip = "gzip";

        /// <summary>
        /// Quality for Gzip encoding if gzip is the only requested encoding
        /// </summary>
        /// <remarks>If Gzip is accompanied by any other token, the highest quality value is used.</remarks>
        public const double GzipQuality = 1.0;

        /// <summary>
        /// Deflate encoding token.
        /// </summary>
        public const string Deflate = "deflate";

        /// <summary>
        /// Quality for Deflate encoding if deflate is the only requested encoding
        /// </summary>
        /// <remarks>If deflate is accompanied by any other token, the highest quality value is used.</remarks>
        public const double DeflateQuality = 0.5;

        /// <summary>
        /// Headers used by the webservice cache.
        /// </summary>
        public static class Headers
        {
            /// <summary>
            /// Basic authentication prefix
            /// </summary>
            public const string Basic = "Basic";
        }

        /// <summary>
        /// Media types used for serializing objects.
        /// </summary>
        public static class MediaType
        {
            /// <summary>
            /// JavaScript Object Notation serialization.
            /// </summary>
            public const string ApplicationJson = "application/json";

            /// <summary>
            /// Extensible Markup Language serialization.
            /// </summary>
            public const string ApplicationXml = "application/xml";
        }
    }
}
