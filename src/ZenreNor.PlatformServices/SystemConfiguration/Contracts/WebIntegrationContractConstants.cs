/*
 * Holds string constants for web links: the class id used in the web integration contract
 * attributes, field names, data template names, HTTP header names, a content-type lookup and keys
 * for secure parameters.
 */
using System;
using System.Collections.Generic;

namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
    public static class WebIntegrationContractConstants
    {
        public static class WebLink
        {
            public const string ClassId = "WEBINT_WEBLINK";

            public static class Fields
            {
                public const string Id = "ID";
                /// <summary>
                /// The stored field name differs from the constant's name, so refer to it through
                /// this constant.
                /// </summary>
                public const string Description = "Omschrijving";
                public const string Url = "Url";
                public const string Context = "Context";
            }

            public static class DataTemplate
            {
                public const string WebLinkTemplate = "WebLinkTemplate";
                public const string WebLinkTemplateV2 = "WebLinkTemplateV2";
            }

            public static class HttpHeaders
            {
                public const string ContentType = "Content-Type";
                public const string UserAgent = "User-Agent";                    
            }

            /// <summary>
            /// Maps a short content-type name to its MIME type, e.g. "JSON" gives
            /// "application/json"; the default comparer is case-sensitive, so "json" finds no
            /// entry.
            /// </summary>
            public static Dictionary<String, String> ContentTypeFieldMapping = new Dictionary<string, string>()
            {
                {"UrlEncoded", "application/x-www-form-urlencoded"},
                {"XML", "application/xml"},
                {"JSON", "application/json"}
            };

            /// <summary>
            /// Holds the RSA signature algorithm identifiers and the short keys that name the
            /// symmetrically encrypted URL string, the encrypted symmetric password and the
            /// initialization vector.
            /// </summary>
            public static class SecureParameters
            {
                public const String Sha256RSAOid = "1.2.840.113549.1.1.11";
                public const String Sha512RSAOid = "1.2.840.113549.1.1.13";
                public const string SymmetricallyEncryptedUrlStringKey = "SEUS";
                public const string EncryptedSymmetricPasswordKey = "ESP";
                public const string InitializationVectorKey = "IV";
            }
        }

    }
}
