/*
 * Keeps client log entries in a SQLite-backed LoggingCache and hands them out as upload batches.
 * Every public logging method funnels into LogAsync, which fills in a default exception type and
 * message before storing the entry. The constructor registers the service with the upload
 * scheduler, which later asks for batches. ProvideUploadBatchAsync reads all cached entries,
 * converts them to ExtendedClientLog records, builds a repository caller, and clears the cached
 * entries before returning it. Unhandled exceptions are stored and then, for an authenticated
 * user, uploaded at once instead of waiting for the scheduler.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Logging;
using ZenreNor.Mobile.Core.Logging.Cache;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Client.Connectivity;
using ZenreNor.PlatformServices.ClientLog.Contracts;
using ZenreNor.PlatformServices.Component.Interface.AppEnvironment;
using ZenreNor.PlatformServices.Diagnostics;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class LogService : ILogService, IUploadBatchProvider
    {
        private const string DatabaseFile = "LogCache.db3";
        private readonly LoggingCache _cache;

        private IUploadScheduler UploadScheduler => ServiceLocator.Default.GetService<IUploadScheduler>();
        private IDeviceInfo DeviceInfo => ServiceLocator.Default.GetService<IDeviceInfo>();

        /// <summary>
        /// Reported to the upload scheduler through IUploadBatchProvider; it is true for every
        /// batch.
        /// </summary>
        public bool RetryWhenFailed => true;

        /// <summary>
        /// userUri is passed to LoggingCache; callers that omit it get "DefaultUri".
        /// </summary>
        public LogService(ISQLiteAsyncConnectionProvider connectionProvider, string userUri = "DefaultUri")
        {
            if (connectionProvider == null)
            {
                throw new ArgumentNullException(nameof(connectionProvider));
            }

            _cache = new LoggingCache(connectionProvider.GetConnection(DatabaseFile), userUri);
            // From here on the scheduler can request batches, so the cache must already exist,
            // which is why it is created first.
            UploadScheduler.RegisterBatchProvider(this);
        }

        /// <summary>
        /// Goes through the two-argument LogAsync, which captures the current stack trace.
        /// </summary>
        public async void LogError(string message)
        {
            await LogAsync(LogLevel.Error, message);
        }

        /// <summary>
        /// The full type name is stored as the exception type. A null message is treated as empty
        /// by concatenation: message null and exception text "Timeout" give " Timeout".
        /// </summary>
        private async Task LogException(LogLevel level, Exception exception, string message)
        {
            var exceptionType = exception.GetType().ToString();
            await LogAsync(level, message + " " + exception.Message, exception.StackTrace, exceptionType);
        }

        private async Task LogUnhandledException(Exception exception)
        {
            // GetBaseException returns the exception itself when there is no inner one, so it is
            // only logged here when it differs from the exception logged below.
            Exception inner = exception.GetBaseException();
            // A wrapped root cause is stored as its own Unhandled entry before the outer
            // exception.
            if (inner != null && inner != exception) 
            {
                await LogException(LogLevel.Unhandled, inner, null);
            }
            if (exception is HttpConnectionProviderException)
            {
                HttpConnectionProviderException connectionProviderException = (HttpConnectionProviderException)exception;
                // Example: HttpCode 404 with message "Not found" gives "HTTP statuscode: 404, Not
                // found", and LogException then appends the exception message again after a space.
                string message = string.Format("HTTP statuscode: {0}, {1}", connectionProviderException.HttpCode, connectionProviderException.Message);
                await LogException(LogLevel.Unhandled, connectionProviderException, message);
            }
            else
            {
                await LogException(LogLevel.Unhandled, exception, null);
            }
        }

        public async Task LogUnhandledExceptionAsync(Exception exception)
        {
            await LogUnhandledException(exception);
            // Only an authenticated user uploads here; otherwise the entries wait in the cache for
            // the scheduler.
            if(ServiceLocator.Default.GetService<IAuthenticationService>().IsAuthenticated)
            {
                var caller = await ProvideUploadBatchAsync();
                // Null means the cache held no entries.
                if (caller != null)
                {
                    await caller.ExecuteAsync();
                }
            }
        }

        public void LogException(Exception exception)
        {
            LogException(LogLevel.Error, exception, null);
        }

        public void LogException(Exception exception, string message)
        {
            LogException(LogLevel.Error, exception, message);
        }

        /// <summary>
        /// Notice and Verbose store an empty stack trace, while LogError and the one-argument
        /// LogWarning capture one.
        /// </summary>
        public async void LogNotice(string message)
        {
            await LogAsync(LogLevel.Notice, message, string.Empty);
        }

        public async void LogNotice(string message, string stackTrace)
        {
            await LogAsync(LogLevel.Notice, message, stackTrace);
        }

        public async void LogWarning(string message)
        {
            await LogAsync(LogLevel.Warning, message);
        }

        public async void LogWarning(string message, string stackTrace)
        {
            await LogAsync(LogLevel.Warning, message, stackTrace);
        }

        public async void LogVerbose(string message)
        {
            await LogAsync(LogLevel.Verbose, message, string.Empty);
        }

        public async Task<IEnumerable<PersistedLogItem>> GetLogItemsAsync()
        {
            return await _cache.GetPersistedLogItemsAsync();
        }

        public async Task ClearLogsFromAsync(DateTime date)
        {
            await _cache.ClearAllUpToDateAsync(date);
        }

        public async Task ClearLogsForCurrentSessionAsync()
        {
            await _cache.ClearForCurrentSessionAsync();
        }

        public async Task ClearAllLogsAsync()
        {
            await _cache.ClearAllLogsAsync();
        }

        [SuppressMessage("Microsoft.Usage", "CA1806:Do not ignore method results", Justification = "We are not interested in the result of the statement.")]
        private Task LogAsync(LogLevel level, string message)
        {
            // StackTrace(2) skips the two innermost frames, so this helper and its direct caller
            // are left out of the stored trace.
            return LogAsync(level, message, new System.Diagnostics.StackTrace(2).ToString());
        }

        private async Task LogAsync(LogLevel level, string message, string stacktrace, string exceptionType = null)
        {
            // Example: a Warning with no exception type is stored with the type "Warning".
            exceptionType = exceptionType ?? level.ToString();

            // Null, empty and whitespace-only messages are all replaced, so every stored entry has
            // message text.
            if (string.IsNullOrWhiteSpace(message))
            {
                message = "No exception message";
            }

            await _cache.AddLogItemToCacheAsync(level, message, stacktrace, exceptionType);
        }

        /// <summary>
        /// ProvideUploadBatchAsync is passed as a delegate rather than called, so no cache reading
        /// happens here.
        /// </summary>
        IUploadBatch IUploadBatchProvider.ProvideUploadBatch()
        {
            return new UploadBatch(ProvideUploadBatchAsync);
        }

        public async Task<IServiceCaller> ProvideUploadBatchAsync()
        {
            var repository = ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ILogRepository>();
            var persistedItems = await _cache.GetPersistedLogItemsAsync();
            var clientLogs = new ExtendedClientLog[persistedItems.Count];

            if (persistedItems.Count == 0)
            {
                return null;
            }

            // One repository query per batch decides for every entry whether its stack trace is
            // appended to its message.
            bool includeStackTraceInMessage = await IncludeStackTraceAsync();

            for (int i = 0; i < persistedItems.Count; i++)
            {
                var clientLog = ConvertToClientLog(persistedItems[i], includeStackTraceInMessage);
                clientLogs[i] = clientLog;
            }
            IServiceCaller caller = repository.LogCollectionServiceCaller(clientLogs);
            // Only the entries read (up to the last one's time) are cleared, once the caller is built
            // and before it runs, so a failed upload is not resent from the cache.
            await _cache.ClearAllUpToDateAsync(persistedItems[persistedItems.Count - 1].Time);
            return caller;
        }

        /// <summary>
        /// With the flag set, the stack trace is appended straight after the message with no
        /// separator. Each record gets a new ClientCorrelationId, and ThreadId is that of the
        /// thread doing the conversion, not the one that logged.
        /// </summary>
        private ExtendedClientLog ConvertToClientLog(PersistedLogItem logItem, bool includeStackTraceInMessage)
        {
            var level = ConvertLogLevelToEventTraceLevel(logItem.Level);
            var message = includeStackTraceInMessage ? logItem.Message + logItem.StackTrace : logItem.Message;

            ExtendedClientLog mobileClientLog = new ExtendedClientLog //NOSONAR 
            {
                Category = ApplicationInfo.AppCategory,
                ProcessId = 0,
                Timestamp = logItem.Time,
                ThreadId = System.Environment.CurrentManagedThreadId,
                ProcessName = AppEnvironmentProvider.Provider.AppEnvironment.ProcessName,
                Level = level,
                IsZenreNorEvent = true,
                ClientCorrelationId = Guid.NewGuid(),
                ServiceRequestCorrelationId = Guid.Empty,
                Host = DeviceInfo.UniqueDeviceId,
                LogMessage = message,
                Tag = "Mobi",
                StackTrace = logItem.StackTrace,
                LogUserId = logItem.LogUserId,
                Action = logItem.Action,
                ExceptionType = logItem.ExceptionType
            };

            return mobileClientLog;
        }

        /// <summary>
        /// Any level not listed below stays EventTraceLevel.Off.
        /// </summary>
        private EventTraceLevel ConvertLogLevelToEventTraceLevel(LogLevel logLevel)
        {
            var result = EventTraceLevel.Off;

            switch (logLevel)
            {
                case LogLevel.Unhandled:
                    result = EventTraceLevel.Critical;
                    break;

                case LogLevel.Error:
                    result = EventTraceLevel.Error;
                    break;

                case LogLevel.Warning:
                    result = EventTraceLevel.Warning;
                    break;

                case LogLevel.Notice:
                    result = EventTraceLevel.Information;
                    break;

                case LogLevel.Verbose:
                    result = EventTraceLevel.Verbose;
                    break;
            }

            return result;
        }

        /// <summary>
        /// The same repository query that decides whether stack traces go into messages.
        /// </summary>
        private Task<bool> IncludeStackTraceAsync()
        {
            return ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ILogRepository>().IsLogItemStackTraceAvailableAsync();
        }
    }
}
