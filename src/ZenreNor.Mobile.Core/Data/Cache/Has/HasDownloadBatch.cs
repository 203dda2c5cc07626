using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Data.Cache.Has
{
    /// <summary>
    /// Base class for <see cref="IDownloadBatch"/> instances. Contains several methods to easily add a service call to a single call.
    /// It is preferable to include all service call that should be made inside one batch, or at the very least the service calls that
    /// correspond to the same layout.
    /// 
    /// When a call is registered with a <see cref="HasDownloadBatch"/>, it will automatically download it's dependencies, so
    /// a service call with a specific layout may be reused.
    /// </summary>
    public abstract class HasDownloadBatch : IDownloadBatch
    {
        /// <summary>
        /// Service that makes it possible to get resources from internal / external / mobile core sources.
        /// </summary>
        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        protected IHasCommunicationService HasCommunicationService => ServiceLocator.Default.GetService<IHasCommunicationService>();

        Task IDownloadBatch.DownloadAsync(IRepositoryService repositoryService, DownloadSettings settings, IProgress<DataSynchronizationState> progress, CancellationTokenSource cancellationTokenSource)
            => this.DownloadAsync(repositoryService, settings, progress, cancellationTokenSource);

        protected abstract Task DownloadAsync(IRepositoryService repositoryService, DownloadSettings settings, IProgress<DataSynchronizationState> progress, CancellationTokenSource cancellationTokenSource);

        /// <summary>
        /// Crates HAS_CallContext from user context, volatile: not patient specific.
        /// </summary>
        /// <returns></returns>
        protected ServiceCallContext CreateContext()
        {
            // Not tied to a patient. It is sealed so that callers who share the context cannot
            // change it.
            var context = new ServiceCallContext { IsOffline = false, UseCache = true };
            context.Seal();
            return context;
        }

        /// <summary>
        /// Crates HAS_CallContext from user context, with a volatile patient context.
        /// </summary>
        /// <param name="patientId"></param>
        /// <returns></returns>
        protected async Task<ServiceCallContext> CreateContextForPatientAsync(string patientId)
        {
            // Each patient gets its own context. A NullReferenceException while setting the
            // patient becomes a logged warning and a null result.
            ServiceCallContext context = new ServiceCallContext { IsOffline = false, UseCache = true };
            try
            {
                await context.SetPatientIdAsync(patientId);
            }
            catch (NullReferenceException)
            {
                var logService = ServiceLocator.Default.GetService<ILogService>();
                logService.LogWarning($"Cannot download for patient {patientId}. This could be because the patient is deceased or not allowed.");
                // Callers must handle null and skip downloads for this patient.
                return null;
            }
            context.Seal();
            return context;
        }

        /// <summary>
        /// Assigns the given <paramref name="context"/> to the <paramref name="caller"/>.
        /// </summary>
        protected IServiceCaller SetContext(IServiceCaller caller, ServiceCallContext context)
        {
            // Returns the same caller, so the context can be set inline while building the call.
            caller.Context = context;
            return caller;
        }

        /// <summary>
        /// Assigns the given <paramref name="context"/> to the <paramref name="caller"/>.
        /// </summary>
        protected IServiceCaller<TResult> SetContext<TResult>(IServiceCaller<TResult> caller, ServiceCallContext context)
        {
            caller.Context = context;
            return caller;
        }
    }
}
