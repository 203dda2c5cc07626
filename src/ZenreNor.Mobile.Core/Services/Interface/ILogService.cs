using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Provides error, warning, notice and verbose levels, and both LogException overloads log as
    /// errors. Warnings and notices can optionally carry a stack trace. Log items are persisted
    /// locally, and GetLogItemsAsync returns those not yet uploaded. The three clearing methods
    /// differ in scope: everything, only the current session, or entries older than a date. Apart
    /// from the retrieval and clearing methods, LogUnhandledExceptionAsync is the only awaited
    /// call.
    /// </summary>
    public interface ILogService
    {
        /// <summary>
        /// Logs the provided message as an error.
        /// </summary>
        /// <param name="message">The error message</param>
        void LogError(string message);

        /// <summary>
        /// Logs the provided exception as an error.
        /// </summary>
        /// <param name="exception">Exception to log.</param>
        void LogException(Exception exception);

        /// <summary>
        /// Logs the provided message and exception as an error.
        /// </summary>
        /// <param name="exception">Exception to log.</param>
        /// <param name="message">The message to log that is related to the exception.</param>
        void LogException(Exception exception, string message);

        /// <summary>
        /// Logs the provided message as a wanring.
        /// </summary>
        /// <param name="message">The warning message</param>
        void LogWarning(string message);

        /// <summary>
        /// Logs the provided message and stacktrace as a wanring.
        /// </summary>
        /// <param name="message">The warning message</param>
        void LogWarning(string message, string stackTrace);

        /// <summary>
        /// Logs the provided message as a notice.
        /// </summary>
        /// <param name="message">The notice message</param>
        void LogNotice(string message);

        /// <summary>
        /// Logs the provided message and stacktrace as a notice.
        /// </summary>
        /// <param name="message">The notice message</param>
        void LogNotice(string message, string stackTrace);

        /// <summary>
        /// Logs the provided message as a verbose.
        /// </summary>
        /// <param name="message">The verbose message</param>
        void LogVerbose(string message);

        /// <summary>
        /// Gets all unuploaded log items.
        /// </summary>
        /// <returns>The persisted log items.</returns>
        Task<IEnumerable<PersistedLogItem>> GetLogItemsAsync();

        /// <summary>
        /// Clears all local persisted logs.
        /// </summary>
        Task ClearAllLogsAsync();

        /// <summary>
        /// Only clears logs for the current session.
        /// </summary>
        /// <returns></returns>
        Task ClearLogsForCurrentSessionAsync();

        /// <summary>
        /// Clears logs that are older than the provided date.
        /// </summary>
        Task ClearLogsFromAsync(DateTime date);

        /// <summary>
        /// Logs an unhandled exception that was either caughted by the native platform.
        /// </summary>
        /// <returns></returns>
        Task LogUnhandledExceptionAsync(Exception innerException);
    }
}
