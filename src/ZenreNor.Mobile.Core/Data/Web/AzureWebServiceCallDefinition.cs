/*
 * Base for web service definitions whose base address depends on ApplicationInfo.AzureEnvironment
 * and whose request address adds a version segment and a resource path. Subclasses supply Version
 * and Resource and may turn on the application id header.
 */
using System;
using System.Collections.Generic;
using ZenreNor.Mobile.Core.Services;

namespace ZenreNor.Mobile.Core.Data.Web
{
    public abstract class AzureWebServiceCallDefinition : WebServiceCallDefinition
    {
        protected abstract string Version { get; }
        protected virtual bool IncludeHeaderAppId => false;

        protected AzureWebServiceCallDefinition()
        {
            // Production and acceptance each get their own host; development and any other value
            // use the same local address.
            switch (ApplicationInfo.AzureEnvironment)
            {
                case AzureEnvironment.Production:
                    BaseUri = new Uri("https://mobileenrollment-prd.enrollment.example/api");
                    break;
                case AzureEnvironment.Acceptation:
                    BaseUri = new Uri("https://mobileenrollment-acc.enrollment.example/api");
                    break;

                case AzureEnvironment.Development:
                    BaseUri = new Uri("https://localhost/api");
                    break;

                default:
                    BaseUri = new Uri("https://localhost/api");
                    break;
            }
        }

        protected override IEnumerable<KeyValuePair<string, string>> GetExtraHeaders()
        {
            var headers = new Dictionary<string, string>();
            // The application id header is sent only when a subclass overrides IncludeHeaderAppId
            // to return true; otherwise the header set is empty.
            if (IncludeHeaderAppId)
                headers.Add("x-csappid", ApplicationInfo.ApplicationId);
            return headers;
        }

        protected override Uri GetUri(Uri baseUri)
        {
            if (string.IsNullOrEmpty(Resource) || string.IsNullOrEmpty(Version))
                throw new Exception("Resource or Version cannot be null or empty.");
            // Built from the BaseUri property set in the constructor. For Version "2" and Resource
            // "items", the result is BaseUri followed by "/v2/items".
            return new Uri(string.Format("{0}/v{1}/{2}", BaseUri, Version, Resource));
        }
    }
}
