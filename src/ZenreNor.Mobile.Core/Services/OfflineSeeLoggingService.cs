/*
 * Records see-log entries for a collection, an object or a page. Each log method asks the
 * see-logging repository for a service caller and runs it under a context tied to the current
 * patient. When the repository gives no caller, the log method returns a completed task, so
 * callers can always await it. ExecuteSeeLogAsync reads the current patient id, builds and seals a
 * ServiceCallContext for it, attaches that context to the caller and only then executes the call.
 */
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.SeeLogging;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.MacAllan;

using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class OfflineSeeLoggingService : ISeeLoggingService
    {
        /// <summary>
        /// The repository is resolved through the service locator on every access and is not
        /// cached, so each log call uses whatever repository is registered at that moment.
        /// </summary>
        private ISeeLoggingRepository SeeLoggingRepository =>
            ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ISeeLoggingRepository>();

        private IUploadScheduler UploadScheduler => ServiceLocator.Default.GetService<IUploadScheduler>();

        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1);

        public Task LogCollectionAsync(IActionExecutingContext actionExecutingContext,
            HiXCollectionReference collectionId)
        {
            var repoServiceCaller = SeeLoggingRepository.LogCollectionServiceCaller(actionExecutingContext, collectionId);
            // A null caller means the repository has nothing to log, so no patient check is done
            // and no context is built.
            return repoServiceCaller != null ? ExecuteSeeLogAsync(repoServiceCaller) : Task.CompletedTask;
        }

        public Task LogObjectAsync(IActionExecutingContext actionExecutingContext, HiXObjectReference objectId)
        {
            var repoServiceCaller = SeeLoggingRepository.LogObjectServiceCaller(actionExecutingContext, objectId);
            return repoServiceCaller != null ? ExecuteSeeLogAsync(repoServiceCaller) : Task.CompletedTask;
        }

        public Task LogPageAsync(IActionExecutingContext actionExecutingContext)
        {
            var repoServiceCaller = SeeLoggingRepository.LogPageServiceCaller(actionExecutingContext);
            return repoServiceCaller != null ? ExecuteSeeLogAsync(repoServiceCaller) : Task.CompletedTask;
        }

        public async Task ExecuteSeeLogAsync(IServiceCaller<ZenreNor.PlatformServices.Shared.Security.SeeLogResult> serviceCaller)
        {
            var patientIdString = ApplicationServices.Instance.CurrentPatientId;
            // Without a current patient there is no id to put into the context, so the entry is
            // dropped and an error is logged instead of throwing.
            if (patientIdString is null)
            {
                ServiceLocator.Default.GetService<ILogService>().LogError(
                    "Attempted to add seelog while no patient is set");
                return;
            }

            // Failures while building the context are logged and swallowed, but failures from
            // ExecuteAsync below are not caught here and reach the caller.
            try
            {
                serviceCaller.Context = await GetContext(patientIdString);
            }
            catch (System.Exception exception)
            {
                ServiceLocator.Default.GetService<ILogService>().LogException(exception);
                return;
            }
            await serviceCaller.ExecuteAsync();
        }

        private async Task<ServiceCallContext> GetContext(string patientId)
        {
            var context = new ServiceCallContext
            {
                IsOffline = false,
            };

            // The patient id is assigned asynchronously and before Seal, so the sealed context
            // already carries it.
            await context.SetPatientIdAsync(patientId);
            context.Seal();

            return context;
        }
    }
}
