/*
 * Serves read-only service calls from a persistent read cache and refreshes entries shortly before
 * they expire. The call kind, the cache permission and the refresh reason come from ambient values
 * held by FlowTracer. Calls that are not reads, or where caching is not allowed, go straight to
 * the provider. Cache entries are keyed by the selected environment, the current patient and user,
 * the action and its serialized parameters. Every live result of a cacheable read is written back
 * with the configured lifetime.
 */
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Has
{
    public sealed class RefreshAheadCacheStrategy : ICallStrategy
    {
        private readonly TimeSpan _cacheLifetime;
        private readonly TimeSpan _refreshOffset;
        /// <summary>
        /// Lazy resolution defers the service locator lookups until the first cached read rather
        /// than running them at construction.
        /// </summary>
        private readonly Lazy<IEnrollmentService> _enrollmentService =
            new Lazy<IEnrollmentService>(ServiceLocator.Default.GetService<IEnrollmentService>);
        private readonly Lazy<IReadCache> _readCache =
            new Lazy<IReadCache>(ServiceLocator.Default.GetService<IReadCache>);

        public RefreshAheadCacheStrategy(TimeSpan cacheLifetime, TimeSpan refreshOffset)
        {
            _cacheLifetime = cacheLifetime;
            _refreshOffset = refreshOffset;
        }

        /// <summary>
        /// Two calls share an entry only when environment, patient, user, action and every
        /// serialized parameter match; a missing service call context leaves the patient id null.
        /// </summary>
        private ReadCacheKey CreateReadCacheKey(ActionInfo info)
        {
            FlowTracer.TryGet(out ServiceCallContext context);
            string environmentId = _enrollmentService.Value.SelectedEnvironment?.Id;
            string patientId = context?.PatientId;
            return new ReadCacheKey
            {
                EnvironmentId = environmentId,
                PatientId = patientId,
                SerializedParameters = MobileJsonSerializer.Serialize(CreateReadCacheParameters(info)),
                Uri = info.Action,
                UserId = ApplicationInfo.CurrentUserId,
            };
        }

        private List<ReadCacheParameter> CreateReadCacheParameters(ActionInfo info)
        {
            var parameters = new List<ReadCacheParameter>();
            // Parameters are kept in the action's order, so the same values in the same order give
            // the same serialized key.
            foreach (var parameter in info.Parameters)
            {
                // A null value is stored as null, but its declared type is still recorded, so null
                // arguments of different types give different keys.
                parameters.Add(new ReadCacheParameter
                {
                    Name = parameter.Name,
                    SerializedValue = parameter.ParameterValue == null
                        ? null
                        : MobileJsonSerializer.Serialize(parameter.ParameterValue, parameter.ParameterType),
                    ValueType = parameter.ParameterType.AssemblyQualifiedName
                });
            }
            return parameters;
        }

        public async Task<object> ExecuteAsync(ClientActionHelperConnectionProvider provider, ActionInfoContext context)
        {
            if (IsReadCall() && IsReadCacheAllowed())
            {
                // A forced refresh skips the cache read but still writes the live result,
                // replacing the entry.
                if (!IsRefreshForced())
                {
                    var now = DateTime.UtcNow;
                    var item = await ReadFromCacheAsync(context.Action).ConfigureAwait(continueOnCapturedContext: false);
                    // Missing or expired entries fall through to the live call below.
                    if (item != null && !item.IsExpired(now))
                    {
                        // Shifting the clock forward by the offset tests whether expiry is near.
                        // Example: with a 10 minute lifetime and a 2 minute offset, an entry 9
                        // minutes old is still returned but also triggers a background refresh.
                        if (item.IsExpired(now + _refreshOffset))
                            ExecuteLiveAsync(provider, context);
                        return item.Data;
                    }
                }
                return await ExecuteLiveAsync(provider, context).ConfigureAwait(continueOnCapturedContext: false);
            }
            // Non-cacheable calls neither read nor write the cache.
            return await provider.ExecuteActionAsync(context).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Returns the live result without waiting for the cache write to complete.
        /// </summary>
        private async Task<object> ExecuteLiveAsync(ClientActionHelperConnectionProvider provider, ActionInfoContext context)
        {
            var result = await provider.ExecuteActionAsync(context).ConfigureAwait(continueOnCapturedContext: false);
            WriteToCacheAsync(context.Action, result, GetCallClassId());
            return result;
        }

        /// <summary>
        /// The class id comes from the flow context and is null when none is registered.
        /// </summary>
        private string GetCallClassId()
        {
            if (!FlowTracer.TryGet(out IClassIdProvider classIdProvider))
                return null;
            return classIdProvider.ClassId;
        }

        private bool IsReadCacheAllowed()
        {
            // Like IsReadCall, this returns false when FlowTracer holds no value, so a call
            // lacking either tag is never read from or written to the cache.
            if (!FlowTracer.TryGet(out ServiceCallDefinitionCacheMode cacheMode))
                return false;
            return cacheMode == ServiceCallDefinitionCacheMode.Allowed;
        }

        private bool IsReadCall()
        {
            if (!FlowTracer.TryGet(out ServiceCallDefinitionDataAccessMode dataAccessMode))
                return false;
            return dataAccessMode == ServiceCallDefinitionDataAccessMode.Read;
        }

        private bool IsRefreshForced()
        {
            if (!FlowTracer.TryGet(out DataRetrievalReason dataRetrievalReason))
                return false;
            return dataRetrievalReason == DataRetrievalReason.Refresh;
        }

        private Task<ReadCacheResult> ReadFromCacheAsync(ActionInfo info)
        {
            var readKey = CreateReadCacheKey(info);
            return _readCache.Value.ReadAsync(readKey, info.ReturnType);
        }

        private Task WriteToCacheAsync(ActionInfo info, object data, string dataClassId)
        {
            var readKey = CreateReadCacheKey(info);
            return _readCache.Value.WriteAsync(readKey, data, info.ReturnType, dataClassId, _cacheLifetime);
        }
    }
}
