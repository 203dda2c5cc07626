/*
 * Turns a configured tenant value into the authority URL for Microsoft sign-in. Create tries, in
 * order, an absolute URI, then a GUID, then the common endpoint when mayUseCommon is set, and
 * returns null otherwise; GetAuthorityUrlAsString maps the stored choice back to a URL string.
 */
using System;

namespace ZenreNor.Mobile.Core.Models.Authentication
{
    internal class AzureAuthority : IAzureAuthority
    {
        private const string Common = "common";
        private static readonly Uri BaseMicrosoftLoginUri = new Uri("https://login.microsoftonline.com/");

        public Guid TenantIdGuid { get; private set; }
        public Uri TenantUri { get; private set; }
        public bool MayUseCommon { get; private set; }


        private AzureAuthority() { }

        public static IAzureAuthority Create(string tenantId, bool mayUseCommon = false)
        {
            // A null tenantId throws NullReferenceException here.
            tenantId = tenantId.Trim();
            var output = new AzureAuthority
            {
                MayUseCommon = mayUseCommon
            };
            // A value that parses as an absolute URI becomes the whole authority and is never
            // tried as a GUID.
            if (Uri.TryCreate(tenantId, UriKind.Absolute, out var uri))
            {
                output.TenantUri = uri;
                output.TenantIdGuid = Guid.Empty;
                return output;
            }

            if (Guid.TryParse(tenantId, out var guid))
            {
                output.TenantUri = null;
                output.TenantIdGuid = guid;
                return output;
            }

            if (mayUseCommon)
            {
                return output;
            }

            return null;
        }

        public string GetAuthorityUrlAsString()
        {
            var uri = GetAuthorityUrl();
            // A null authority URL comes back as an empty string.
            return uri?.AbsoluteUri ?? string.Empty;
        }

        private Uri GetAuthorityUrl()
        {
            // With mayUseCommon and an unparsable tenant, the result is the base login URI with
            // "common" appended; a GUID tenant gives that base followed by the GUID in its
            // hyphenated lowercase form.
            if (TenantIdGuid == Guid.Empty && TenantUri == null && MayUseCommon)
            {
                return new Uri(BaseMicrosoftLoginUri, Common);
            }

            if (TenantIdGuid == Guid.Empty && TenantUri != null)
            {
                return TenantUri;
            }

            if (TenantIdGuid == Guid.Empty && TenantUri == null)
            {
                return null;
            }

            return new Uri(BaseMicrosoftLoginUri, TenantIdGuid.ToString());
        }
    }
}
