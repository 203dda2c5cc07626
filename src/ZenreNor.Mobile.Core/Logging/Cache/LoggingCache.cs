using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite;

namespace ZenreNor.Mobile.Core.Logging.Cache
{
    /// <summary>
    /// Keeps the log entries of one user uri in a SQLite table until they are uploaded or cleared.
    /// </summary>
    internal sealed class LoggingCache
    {
        private readonly SQLiteAsyncConnection _connection;
        private readonly string _userUri;
        private readonly Lazy<Task> _tableCreated;

        /// <summary>
        /// Creates a cache on the connection for the entries of the given user uri.
        /// </summary>
        public LoggingCache(SQLiteAsyncConnection connection, string userUri)
        {
            _connection = connection ?? throw new ArgumentNullException(nameof(connection));
            _userUri = userUri;
            _tableCreated = new Lazy<Task>(() => _connection.CreateTableAsync<LogRow>(), true);
        }

        /// <summary>
        /// Adds an entry, stamped with the current time and log user id.
        /// </summary>
        public async Task AddLogItemToCacheAsync(LogLevel level, string message, string stackTrace, string exceptionType)
        {
            await _tableCreated.Value;
            await _connection.InsertAsync(new LogRow
            {
                UserUri = _userUri,
                Level = level,
                Time = DateTime.UtcNow,
                Message = message,
                StackTrace = stackTrace,
                LogUserId = ApplicationInfo.LogUserId,
                ExceptionType = exceptionType
            });
        }

        /// <summary>
        /// Gets the entries of this user uri, oldest first.
        /// </summary>
        public async Task<List<PersistedLogItem>> GetPersistedLogItemsAsync()
        {
            await _tableCreated.Value;
            var rows = await _connection.Table<LogRow>().Where(row => row.UserUri == _userUri).OrderBy(row => row.Id).ToListAsync();
            return rows.Select(row => new PersistedLogItem(row.Level, row.Time, row.Message, row.StackTrace, row.LogUserId, row.Action, row.ExceptionType)).ToList();
        }

        /// <summary>
        /// Removes the entries of this user uri logged up to and including the date.
        /// </summary>
        public async Task ClearAllUpToDateAsync(DateTime date)
        {
            await _tableCreated.Value;
            await _connection.Table<LogRow>().DeleteAsync(row => row.UserUri == _userUri && row.Time <= date);
        }

        /// <summary>
        /// Removes the entries of this user uri.
        /// </summary>
        public async Task ClearForCurrentSessionAsync()
        {
            await _tableCreated.Value;
            await _connection.Table<LogRow>().DeleteAsync(row => row.UserUri == _userUri);
        }

        /// <summary>
        /// Removes all entries, of every user uri.
        /// </summary>
        public async Task ClearAllLogsAsync()
        {
            await _tableCreated.Value;
            await _connection.DeleteAllAsync<LogRow>();
        }

        /// <summary>
        /// One stored log entry.
        /// </summary>
        [Table("LogItems")]
        private sealed class LogRow
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            [Indexed]
            public string UserUri { get; set; }

            public LogLevel Level { get; set; }

            public DateTime Time { get; set; }

            public string Message { get; set; }

            public string StackTrace { get; set; }

            public string LogUserId { get; set; }

            public string Action { get; set; }

            public string ExceptionType { get; set; }
        }
    }
}
