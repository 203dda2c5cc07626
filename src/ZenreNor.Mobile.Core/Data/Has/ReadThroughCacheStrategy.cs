using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.Mobile.Core.Data.Has
{
    /// <summary>
    /// This strategy executes all ServiceCallDefinition-based calls to the server. Data is
    /// read from cache if it is available and not expired. If the data is expired or not
    /// available in cache, the data is retrieved from the server and that fetched data is written to the cache.
    /// </summary>
    public sealed class ReadThroughCacheStrategy : ICallStrategy
    {
        private readonly TimeSpan _cacheLifetime;
        private readonly Lazy<IEnrollmentService> _enrollmentService = new Lazy<IEnrollmentService>(ServiceLocator.Default.GetService<IEnrollmentService>);
        private readonly Lazy<IReadCache> _readCache = new Lazy<IReadCache>(ServiceLocator.Default.GetService<IReadCache>);

        public ReadThroughCacheStrategy(TimeSpan cacheLifetime)
        {
            _cacheLifetime = cacheLifetime;
        }

        private ReadCacheKey CreateReadCacheKey(ActionInfo info)
        {
            // The key covers environment, patient, user, action and serialized parameters, so
            // cached data is never shared across patients, users or environments.
            FlowTracer.TryGet(out ServiceCallContext context);

            string environmentId = _enrollmentService.Value.SelectedEnvironment?.Id;
            string patientId = context?.PatientId;

            var cacheKey = new ReadCacheKey
            {
                EnvironmentId = environmentId,
                PatientId = patientId,
                SerializedParameters = MobileJsonSerializer.Serialize(CreateReadCacheParameters(info)),
                Uri = info.Action,
                UserId = ApplicationInfo.CurrentUserId
            };

            return cacheKey;
        }

        private List<ReadCacheParameter> CreateReadCacheParameters(ActionInfo info)
        {
            return info.Parameters.Select(p => new ReadCacheParameter
            {
                Name = p.Name,
                SerializedValue = p.ParameterValue == null ? null : MobileJsonSerializer.Serialize(p.ParameterValue, p.ParameterType),
                ValueType = p.ParameterType.AssemblyQualifiedName,
            }).ToList();
        }

        public async Task<object> ExecuteAsync(ClientActionHelperConnectionProvider provider, ActionInfoContext context)
        {
            // Only read calls in a flow that allows caching are cached; writes and unmarked flows
            // always go straight to the server.
            if (IsReadCall() && IsReadCacheAllowed())
            {
                // A forced refresh skips the cache read but still stores the fresh result below.
                if (!IsRefreshForced())
                {
                    ReadCacheResult cacheResult = await ReadFromCacheAsync(context.Action).ConfigureAwait(false);
                    if (cacheResult != null && !cacheResult.IsExpired())
                    {
                        return cacheResult.Data;
                    }
                }

                object data = await provider.ExecuteActionAsync(context).ConfigureAwait(false);

                // The write is not awaited, so the data returns without waiting for the cache, and
                // a failed write does not reach the caller.
                WriteToCacheAsync(context.Action, data, GetCallClassId());

                return data;
            }

            return await provider.ExecuteActionAsync(context).ConfigureAwait(false);
        }

        private string GetCallClassId()
        {
            // The class id comes from the flow, so the HasServiceCallDefinition override of
            // ResultClassId decides what is stored with the data.
            return FlowTracer.TryGet(out IClassIdProvider classIdProvider)
                ? classIdProvider.ClassId
                : null;
        }

        /// <summary>
        /// Determines whether the current flow indicates that the read cache is allowed to be used.
        /// </summary>
        /// <returns><c>true</c> if read cache allowed; otherwise, <c>false</c>.</returns>
        private bool IsReadCacheAllowed()
        {
            return FlowTracer.TryGet(out ServiceCallDefinitionCacheMode cacheMode)
                ? cacheMode == ServiceCallDefinitionCacheMode.Allowed
                : false;
        }

        /// <summary>
        /// Determines whether the current flow indicates that a read is being requested. 
        /// This is done by checking if there is a <see cref="ServiceCallDefinitionDataAccessMode"/> in the current execution flow. 
        /// If one is present then we conclude a read is being requested.
        /// </summary>
        /// <returns><c>true</c> if is read call; otherwise, <c>false</c>.</returns>
        private bool IsReadCall()
        {
            return FlowTracer.TryGet(out ServiceCallDefinitionDataAccessMode dataAccessMode)
                ? dataAccessMode == ServiceCallDefinitionDataAccessMode.Read
                : false;
        }

        /// <summary>
        /// Determines whether the current flow indicates that a refresh of the data is being forced.
        /// </summary>
        /// <returns><c>true</c> if a forced refresh; otherwise, <c>false</c>.</returns>
        private bool IsRefreshForced()
        {
            return FlowTracer.TryGet(out DataRetrievalReason retrievalReason)
                ? retrievalReason == DataRetrievalReason.Refresh
                : false;
        }

        private Task<ReadCacheResult> ReadFromCacheAsync(ActionInfo info)
        {
            ReadCacheKey key = CreateReadCacheKey(info);

            return _readCache.Value.ReadAsync(key, info.ReturnType);
        }

        private Task WriteToCacheAsync(ActionInfo info, object data, string dataClassId)
        {
            ReadCacheKey key = CreateReadCacheKey(info);

            return _readCache.Value.WriteAsync(key, data, info.ReturnType, dataClassId, _cacheLifetime);
        }
    }
}
