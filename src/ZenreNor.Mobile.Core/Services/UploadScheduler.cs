/*
 * Queues service callers and runs them one after another when UploadAsync is called. Each run
 * first asks every registered batch provider for a caller and queues it. Then it takes the writer
 * lock and empties the queue, giving a context to any caller without one and executing it. Callers
 * that did not finish with retrieved data are logged. Those marked for retry become the queue for
 * the next run, while others are dropped. Any exception is logged by UploadAsync and not rethrown.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Services.Interface;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    /// <summary>
    /// Uploads a batch of servicecalls together
    /// </summary>
    internal class UploadScheduler : IUploadScheduler
    {
        /// <summary>
        /// Read and replaced only while _writerLock is held.
        /// </summary>
        private Queue<CallJobItem> _uploadQueue;
        private List<IUploadBatchProvider> _uploadBatchProviders;
        /// <summary>
        /// A semaphore with one slot serializes adding items and uploading; it is not reentrant, so
        /// code holding it must not call AddItemAsync.
        /// </summary>
        private SemaphoreSlim _writerLock;
        private ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        public UploadScheduler()
        {
            _writerLock = new SemaphoreSlim(1);
            _uploadBatchProviders = new List<IUploadBatchProvider>();
            _uploadQueue = new Queue<CallJobItem>();
        }

        public void RegisterBatchProvider(IUploadBatchProvider uploadBatch)
        {
            if (uploadBatch == null)
                throw new ArgumentNullException("uploadBatch");
            _uploadBatchProviders.Add(uploadBatch);
        }

        private async Task UploadCallsAsync()
        {
            var failedItems = new Queue<CallJobItem>();
            CallJobItem item = null;
            // Batches are queued before the lock is taken, because AddItemAsync waits on the same
            // lock and would never get it inside the loop.
            await ExecuteBatchesAsync();
            await _writerLock.WaitAsync();
            try
            {
                while (_uploadQueue.Count > 0)
                {
                    item = _uploadQueue.Dequeue();

                    var serviceCaller = item.Caller;
                    if (serviceCaller.Context == null)
                    {
                        var context = await CreateContextForServiceCallerAsync(serviceCaller);
                        serviceCaller.Context = context;
                    }
                    // ServiceCaller.ExecuteAsync reports failure through its status rather than
                    // throwing, so the status is checked next.
                    await serviceCaller.ExecuteAsync();

                    if (serviceCaller.RetrievalStatus != DataRetrievalStatus.DataRetrieved)
                    {
                        var definition = (serviceCaller as IServiceCallDefinitionProvider)?.Definition;
                        // For a versioned definition the active version's type is logged, since it
                        // names the request that actually ran.
                        var definitionName = definition is IVersioner versioner ? versioner.ActiveVersion?.GetType().Name : definition?.GetType().Name;
                        LogService.LogWarning($"Failed to upload: {definitionName} {Environment.NewLine} {serviceCaller.LastKnownError}");
                        if (item.RetryWhenFailed)
                            failedItems.Enqueue(item);
                    }
                }
                // Example: after A succeeds, B fails with retry and C fails without it, the next
                // run starts with only B.
                _uploadQueue = failedItems;
            }
            catch
            {
                // Keep earlier retryable failures and the unprocessed items queued, and the current
                // item after them when it may be retried, as a failed item is.
                while (_uploadQueue.Count > 0)
                    failedItems.Enqueue(_uploadQueue.Dequeue());
                if (item != null && item.RetryWhenFailed)
                    failedItems.Enqueue(item);
                _uploadQueue = failedItems;
                // Rethrown after the queue is restored, so UploadAsync logs it and the lock is
                // released in finally.
                throw;
            }
            finally
            {
                _writerLock.Release();
            }

        }

        private async Task<ServiceCallContext> CreateContextForServiceCallerAsync(IServiceCaller serviceCaller)
        {
            // A caller without a context gets a new sealed one, as a ServiceCaller gets when it is made.
            if (serviceCaller.Context == null)
            {
                var created = new ServiceCallContext();
                created.Seal();
                return created;
            }

            // Without a patient id the existing context is returned as is.
            if (string.IsNullOrEmpty(serviceCaller.Context.PatientId))
                return serviceCaller.Context;

            // Make a new context for the cache job item with the correct patient so we don't overwrite any data
            var context = serviceCaller.Context.Clone();
            context.IsOffline = false;
            await context.SetPatientIdAsync(context.PatientId);
            // Sealed last, because the ServiceCaller Context setter rejects an unsealed context.
            context.Seal();
            return context;
        }

        public async Task AddItemAsync(IServiceCaller serviceCaller, bool retryWhenFailed)
        {
            if (serviceCaller == null)
                throw new ArgumentNullException("serviceCaller");
            await _writerLock.WaitAsync();
            try
            {
                // Each job item records the current session id and gets a new Guid.
                _uploadQueue.Enqueue(new CallJobItem(serviceCaller, retryWhenFailed, SessionService.CurrentSessionId, Guid.NewGuid()));
            }
            finally
            {
                _writerLock.Release();
            }
        }

        private async Task ExecuteBatchesAsync()
        {
            // A provider whose batch yields no caller adds nothing to this run.
            foreach (var batchProvider in _uploadBatchProviders)
            {
                var batch = batchProvider.ProvideUploadBatch();
                var serviceCaller = await batch.ProvideServiceCallerAsync();
                if (serviceCaller != null)
                {
                    await AddItemAsync(serviceCaller, batch.RetryWhenFailed);
                }
            }
        }

        public async Task UploadAsync()
        {
            try
            {
                await UploadCallsAsync();
            }
            catch (Exception e)
            {
                var logService = ServiceLocator.Default.GetOptionalService<ILogService>();
                logService?.LogException(e,"Failed to upload data");
            }
        }
    }
}
