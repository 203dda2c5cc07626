/*
 * Handles service calls while the app works offline. Reads do nothing here and report success.
 * Writes are either sent live, for definitions marked to run live during offline mode, or
 * validated, queued in the upload cache and recorded as mutations, after which change messages are
 * sent. Failures while writing to the cache are logged and swallowed. Definitions that implement
 * IVersioner are replaced by their active version first, and view accessors come from the offline
 * view cache except for live-call definitions.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Cache;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.Mobile.Core
{
    internal sealed class OfflineServiceCall : ServiceCall
    {
        /// <summary>
        /// Created on the first live write and reused for later ones.
        /// </summary>
        private readonly Lazy<OnlineServiceCall> _liveCall;

        private ICacheService CacheService => ServiceLocator.Default.GetOptionalService<ICacheService>();

        private IMessagingService MessagingService => ServiceLocator.Default.GetOptionalService<IMessagingService>();

        /// <summary>
        /// Unwraps a versioned definition to its active version before deciding where the view
        /// comes from.
        /// </summary>
        protected internal override IViewAccessor GetViewAccessor(IServiceCallDefinition definition, ServiceCallContext context)
        {

            if (definition is IVersioner versioner)
            {
                definition = versioner.ActiveVersion;
            }

            if (definition is IPerformLiveCallDuringOfflineMode)
            {
                return base.GetViewAccessor(definition, context);
            }
            return context.InternalHasContext.OfflineViewCacheAccessor.GetAccessor<IViewAccessor>();
        }

        public OfflineServiceCall(IServiceCallDefinition definition) : base(definition)
        {
            _liveCall = new Lazy<OnlineServiceCall>(() => new OnlineServiceCall(definition));
        }

        protected override async Task<ServiceCallResult> ExecuteAsync(IServiceCallDefinition definition, ServiceCallContext context)
        {
            switch (definition.DataAccessMode)
            {
                case ServiceCallDefinitionDataAccessMode.Read:
                    break;
                case ServiceCallDefinitionDataAccessMode.Write:
                    if (definition is IVersioner versioner)
                    {
                        definition = versioner.ActiveVersion;
                    }

                    if (definition is IPerformLiveCallDuringOfflineMode)
                    {
                        // A fresh online context is used. It gets the current patient id only for
                        // patient-level definitions when a patient is selected, and it is sealed
                        // before the call.
                        ServiceCallContext liveContext = new ServiceCallContext() { IsOffline = false };
                        if (definition is IHasServiceCallDefinition hasServiceCallDefinition
                            && hasServiceCallDefinition.Level == ClientActionHelperLevel.Patient
                            && ApplicationServices.Instance.CurrentPatientId != null)
                        {
                            await liveContext.SetPatientIdAsync(ApplicationServices.Instance.CurrentPatientId);
                        }
                        liveContext.Seal();
                        // Exceptions from the live call propagate, and no mutations are recorded
                        // when it fails.
                        var result = await _liveCall.Value.InternalExecuteAsync(definition, liveContext);

                        // Also write mutations for this call, since they were not written because the cache call previously failed
                        await TryCreateMutationsAsync(definition);

                        return result;
                    }

                    // A validation failure throws before anything is queued, and it is not caught
                    // by the logging block below.
                    if (definition is ISupportsValidation validatableCall)
                    {
                        var validationResult = await validatableCall.ValidateAsync();
                        if (!validationResult.IsValid)
                        {
                            throw new ValidationException(validationResult);
                        }
                    }
                    // The call is queued first because the upload id it returns is passed to the
                    // mutations. Any failure here is logged and the write still reports success.
                    try
                    {
                        // Add item to upload queue (UploadId might be required for mutation)
                        var uploadId = await AddCallToQueueAsync(definition, context);
                        await TryCreateMutationsAsync(definition, uploadId);
                        // ChangesCommittedMessage is skipped for hidden definitions, but
                        // OfflineItemAddedMessage is sent for every write that reaches this point.
                        if (!IsHidden(definition))
                        {
                            MessagingService?.Send(new ChangesCommittedMessage(definition), this);
                        }

                        MessagingService?.Send(new OfflineItemAddedMessage(), this);
                    }
                    catch (Exception ex)
                    {
                        // It is important to fail silently
                        var logService = ServiceLocator.Default.GetService<ILogService>();
                        logService.LogException(ex, $"Write to cache failed for {definition.GetType().Name}");
                    }

                    break;
                default:
                    // Unknown access modes throw before any result is produced.
                    throw new NotSupportedException($"DataAccessMode {definition.DataAccessMode} is not supported");
            }

            // Ignore offline failure, and report caching as succesfull
            return new ServiceCallResult() { DidExecute = true };
        }

        /// <summary>
        /// Without a cache service the upload id is null and nothing is queued. A definition that
        /// does not implement ISupportsCache throws, and the caller logs that exception.
        /// </summary>
        private Task<int?> AddCallToQueueAsync(IServiceCallDefinition definition, ServiceCallContext context)
        {
            var cacheService = CacheService;
            if (cacheService == null)
            {
                return Task.FromResult<int?>(null);
            }
            IUploadCache uploadCache = cacheService.Upload;
            if (!(definition is ISupportsCache))
            {
                throw new InvalidOperationException("Definition " + definition?.GetType().Name + " does not support ISupportsCache");
            }

            return uploadCache.WriteAsync(definition as ISupportsCache, context);
        }

        /// <summary>
        /// Tries to create and register mutations of the given definition.
        /// </summary>
        /// <param name="definition">The service call definition for which changes are applied.</param>
        /// <param name="uploadId">The upload id, or <c>null</c> if not available.</param>
        /// <returns><c>True</c> if the mutations were succesfully registered, otherwise <c>False</c>.</returns>
        private async Task<bool> TryCreateMutationsAsync(IServiceCallDefinition definition, int? uploadId = null)
        {
            // Returns false when the definition carries no mutations or when no internal mutation
            // service is available. The live path calls it without an upload id.
            if (definition is ISupportsMutation definitionWithMutations)
            {
                var mutationService = ServiceLocator.Default.GetOptionalService<IOfflineMutationService>() as IInternalOfflineMutationService;
                if (mutationService == null)
                {
                    return false;
                }

                await mutationService.AddMutationsAsync(definitionWithMutations, uploadId);
                return true;
            }

            return false;
        }
    }
}
