/*
 * Builds the relay connection list for an environment. It asks the authentication repository's
 * relay metadata service for the endpoints in the "mobile" group and appends the application id to
 * each. If the call reports an error, returns no metadata or lists no mobile endpoints, it falls
 * back to the single endpoint stored in the relay data. Every connection carries the relay key as
 * a custom header.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Modules.Authentication.Helpers
{
    internal static class HasRelayServer
    {
        /// <summary>
        ///     Calculate the HasRelay connection infos.
        /// </summary>
        /// <param name="hasRelay"><see cref="HasRelayData"/></param>
        /// <returns>List of <see cref="ConnectionInfo"/></returns>
        internal static async Task<List<ConnectionInfo>> CreateConnectionInfosAsync(HasRelayData hasRelay)
        {
            var connectionInfos = new List<ConnectionInfo>();
            // No relay data means no relay connections. EnrollmentHelper still adds its intranet
            // and internet entries after these.
            if (hasRelay == null)
            {
                return connectionInfos;
            }

            var repositoryService = ServiceLocator.Default.GetService<IRepositoryService>();
            var relayServiceCaller = repositoryService.GetRepository<IHiXAuthenticationRepository>().GetRelayMetadataServiceCaller(hasRelay.EnvironmentId);

            var relayResult = await relayServiceCaller.ExecuteAsync();
            var relayMetadata = relayResult.Result;
            // The metadata is used only when the caller records no error and a result actually
            // came back.
            if (relayServiceCaller.LastKnownError == null && relayMetadata != null)
            {
                foreach (var hasRelayEndpoint in GetHasRelayEndpoints(relayMetadata))
                {
                    connectionInfos.Add(CreateConnectionInfo(hasRelay, hasRelayEndpoint, true));
                }
            }

            // The fallback endpoint is used as stored, without the application id suffix, and
            // nothing is added if it is null or empty.
            if (connectionInfos.Count == 0)
            {
                var hasRelayConnectionInfo = CreateConnectionInfo(hasRelay, hasRelay.HASRelayEndPoint, false);
                if (hasRelayConnectionInfo != null)
                {
                    connectionInfos.Add(hasRelayConnectionInfo);
                }
            }

            return connectionInfos;
        }

        private static IEnumerable<string> GetHasRelayEndpoints([NotNull] RelayMetadata relayMetadata)
        {
            // Group names match regardless of case, so "Mobile" also counts. The query is lazy and
            // is evaluated while the caller iterates it.
            return relayMetadata.Endpoints.Where(p => string.Equals(p.Group, "mobile", System.StringComparison.OrdinalIgnoreCase))
                .Select(endpoint => endpoint.Endpoint);
        }

        private static ConnectionInfo CreateConnectionInfo(HasRelayData hasRelay, string hasRelayEndPoint, bool appendApplicationId)
        {
            if (string.IsNullOrEmpty(hasRelayEndPoint))
            {
                return null;
            }

            if (appendApplicationId)
            {
                // An endpoint E becomes E + "/" + the application id.
                hasRelayEndPoint += "/" + ApplicationInfo.ApplicationId;
            }

            var customHeaders = new[] { new KeyValuePair<string, string>("ZenreNor-Relay-ApiKey", hasRelay.RelayKey) };
            return new ConnectionInfo(hasRelayEndPoint, customHeaders);
        }
    }
}
