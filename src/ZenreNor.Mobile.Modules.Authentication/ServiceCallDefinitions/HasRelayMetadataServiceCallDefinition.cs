using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Enrollment.ServiceCallDefinitions;

namespace ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions
{
    /// <summary>
    /// Reads the HAS relay endpoints of an environment from the active enrollment service, at
    /// "v2.0/relays/{environmentId}" relative to its address; no authorization is sent.
    /// </summary>
    internal sealed class HasRelayMetadataServiceCallDefinition : EnrollmentServiceCallDefinitionBase<RelayMetadata>
    {
        private const string ApiVersion = "v2.0";

        private readonly string _environmentId;

        /// <summary>
        /// The relay metadata of the environment with this id.
        /// </summary>
        public HasRelayMetadataServiceCallDefinition(string environmentId)
            : base(ServiceLocator.Default.GetService<IEnrollmentService>().ActiveConnectionCluster, false)
        {
            _environmentId = environmentId;
        }

        /// <inheritdoc />
        protected override string Resource { get; set; } = "relays";

        /// <inheritdoc />
        protected override Uri GetUri()
        {
            return new Uri(BaseUri, $"{ApiVersion}/{Resource}/{_environmentId}");
        }

        /// <inheritdoc />
        protected override Task<RelayMetadata> ExecuteCallAsync(ServiceCallContext context)
        {
            return GetAsync<RelayMetadata>();
        }
    }
}
