/*
 * Stores login sessions in an SQLite database file, opened through a lazy connection. Each session
 * records the encrypted user name, a hash of the selected environment id, the app version and id,
 * and a tracking id. Every table method first awaits InitializeStorageAsync, which creates the
 * session table on first use. User lookups keep active sessions whose environment hash and
 * decrypted user name (compared case-insensitively) match the current user scope. The static
 * CurrentSessionId is set on creation and by the user lookups, and cleared on logon, on
 * deprecation and when the current session is deleted; LegacySessionId is set only by the lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Encryption;
using ZenreNor.Mobile.Core.Exceptions;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class SessionService : ISessionService, IInternalSessionService, ISupportsEncryption
    {
        /// <summary>
        /// The connection is created on the first access to Value; the true flag makes that
        /// creation thread-safe.
        /// </summary>
        private readonly Lazy<SQLite.SQLiteAsyncConnection> _connection;
        private readonly ISQLiteAsyncConnectionProvider _connectionProvider;
        /// <summary>
        /// Once true, InitializeStorageAsync skips the sqlite_master query.
        /// </summary>
        private volatile bool _isInitialized; // tells whether the storage was initialized or not

        /** Database name with sessions */
        private const string DataBaseFile = "SessionStore.db3";

        /// <summary>
        /// Guid.Empty means no current session.
        /// </summary>
        public static Guid CurrentSessionId { get; private set; }
        public static string LegacySessionId { get; private set; }

        #region TableProxy Properties

        /// <summary>
        /// Built anew on each access with the same key name, so every encrypt and decrypt call in
        /// this class uses the same stored key.
        /// </summary>
        private EncryptionKeyStorageSettings EncryptionKeyStorageSettings =>
            new EncryptionKeyStorageSettings("SessionStorageKey", EncryptionKeyCachingStrategy.RemoveFromCacheOnAppTermination, StorageScope.CreateForApp());

        #endregion




        // =========
        // Properties
        // =========
        #region Properties

        private IEncryptionService EncryptionService => ServiceLocator.Default.GetService<IEncryptionService>();
        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        #endregion

        // ==========
        // Constructors
        // ==========
        #region Constructors
        public SessionService(ISQLiteAsyncConnectionProvider connectionProvider)
        {
            if (connectionProvider == null)
            {
                throw new ArgumentNullException(nameof(connectionProvider));
            }
            _connectionProvider = connectionProvider;
            _connection = new Lazy<SQLite.SQLiteAsyncConnection>(() => connectionProvider.GetConnection(DataBaseFile), true);
            // A new logon clears the current session id, so a session must be found again or
            // created for the new user.
            MessagingService.Subscribe<UserLoggedOnMessage>(this, (msg) => CurrentSessionId = Guid.Empty);

            // Not awaited, so the constructor returns while the mapping lookup runs. The method
            // reads _connection.Value before its first await, so the database connection is opened
            // here rather than on the first table call.
            RegisterSessionTableAsync();
        }
        #endregion

        #region CRUD Methods

        public async Task<Session> CreateSessionAsync()
        {
            // Null when no user name or no selected environment is known; then nothing is stored
            // and no created message is sent.
            var userScope = GetUserScope();
            if (userScope == null)
            {
                return null;
            }

            await InitializeStorageAsync();



            // A new session starts in Preparing, so the lookups that only return Active sessions
            // do not see it until its state is updated.
            var createdSession = new Session()
            {
                EncryptedUserId = await EncryptDataAsync(userScope.Username),
                EnvironmentHash = HashString(userScope.EnvironmentId),
                AppVersion = ServiceLocator.Default.GetService<IApplicationVersionRetriever>().Version,
                AppId = ApplicationInfo.ApplicationId,
                State = SessionState.Preparing,
                TrackingId = Guid.NewGuid()
            };
            // Only a negative result is treated as a failed insert; zero passes this check.
            if (await _connection.Value.InsertAsync(createdSession) < 0)
            {
                throw new Exception("Saving the session did not succeed.");
            }

            // Set before the created message is sent, so message handlers already see the new id.
            CurrentSessionId = createdSession.TrackingId;

            // Send session created message
            MessagingService.Send(new SessionCreatedMessage(), this);

            return createdSession;
        }

        public async Task UpdateSessionAsync(Session session)
        {
            await InitializeStorageAsync();
            // Storage is initialized even when session is null, before the exception is thrown;
            // DeleteSessionAsync instead ignores null.
            if (session == null)
            {
                throw new NullReferenceException("Session to update cannot be null");
            }
            await _connection.Value.UpdateAsync(session);
        }

        public async Task<Session> GetActiveSessionForUserAsync()
        {
            var userScope = GetUserScope();
            if (userScope == null)
            {
                return null;
            }

            // Only the hash of the environment id is stored, so the current id is hashed the same
            // way and compared in the query.
            var environmentHash = HashString(userScope.EnvironmentId);

            await InitializeStorageAsync();
            var activeSessions = await _connection.Value.Table<Session>().Where(x => x.State == SessionState.Active && x.EnvironmentHash == environmentHash)
                .ToListAsync();
            // RemoveAt(i--) keeps the index on the element that shifted into the removed slot. For
            // example, with [A, B, C] and B not matching at i = 1, B is removed, i becomes 0, and
            // the loop's increment brings it back to 1, which is now C.
            for (var i = 0; i < activeSessions.Count; i++)
            {
                var item = activeSessions[i];
                string itemName = null;
                try
                {
                    itemName = await DecryptDataAsync<string>(item.EncryptedUserId);
                }
                catch (EncryptionException tEx)
                {
                    // One undecryptable session aborts the whole lookup, and the exception carries
                    // that session.
                    throw new SessionCorruptedException(item, "EncryptionKey was lost", tEx);
                }
                if (!string.Equals(itemName, userScope.Username, StringComparison.OrdinalIgnoreCase))
                {
                    activeSessions.RemoveAt(i--);
                }
            }
            if (activeSessions.Count < 1)
            {
                return null;
            }

            // The query sets no order, so "first" is whichever matching session the table returned
            // first.
            CurrentSessionId = activeSessions.FirstOrDefault()?.TrackingId ?? Guid.Empty;
            // Null when the session's Id is null.
            LegacySessionId = activeSessions.FirstOrDefault()?.Id?.ToString();
            return activeSessions.FirstOrDefault();
        }

        private async Task<int> GetActiveSessionsAmountAsync()
        {
            await InitializeStorageAsync();

            // Counts active sessions of all users and environments.
            return await _connection.Value.Table<Session>().Where(x => x.State == SessionState.Active).CountAsync();
        }

        #region InitializeTableProxy

        private async Task EnsureTableExists<TTable>() where TTable : new()
        {
            if (!await TableExistsAsync<TTable>(_connection.Value))
            {
                await _connection.Value.CreateTableAsync<TTable>();
            }
        }

        private async Task RegisterSessionTableAsync()
        {
            var tableInfo = await _connection.Value.GetMappingAsync<Session>();
            ((IInternalPersistencyService) ServiceLocator.Default.GetService<IPersistencyService>()).RegisterTable(_connection.Value.DatabasePath, tableInfo);
        }

        private async Task<bool> TableExistsAsync<TTable>(SQLite.SQLiteAsyncConnection connection) where TTable : new()
        {
            var tableName = typeof(TTable).Name;
            var attr = typeof(TTable).GetTypeInfo().GetCustomAttribute<SQLite.TableAttribute>();
            if (attr != null)
            {
                tableName = attr.Name;
            }
            // Looks up the table by its TableAttribute name if present, otherwise by class name; a
            // null result means no such table.
            var value = await connection.ExecuteScalarAsync<string>("SELECT name FROM sqlite_master WHERE type='table' AND name=?", tableName);
            return value != null;
        }
        #endregion

        private async Task InitializeStorageAsync()
        {
            if (!_isInitialized)
            {
                await EnsureTableExists<Session>();
                _isInitialized = true;
            }
        }

        public async Task DeleteSessionAsync(Session session)
        {
            await InitializeStorageAsync();
            if (session == null)
            {
                // A null session is ignored rather than rejected.
                return;
            }
            await _connection.Value.DeleteAsync(session);
        }

        /// <summary>
        /// Deletes every active session, in any environment, whose decrypted user name differs
        /// case-insensitively from usernameToBeExcluded. It returns false at the first failed
        /// delete, leaving later sessions in place; a decryption failure throws instead of
        /// returning false.
        /// </summary>
        public async Task<bool> DeleteAllOtherActiveSessionsAsync(string usernameToBeExcluded)
        {
            await InitializeStorageAsync();
            var activeSessions = await _connection.Value.Table<Session>().Where((session) => session.State == SessionState.Active).ToListAsync();
            foreach (var activeSession in activeSessions)
            {
                string sessionName = null;
                try
                {
                    sessionName = await DecryptDataAsync<string>(activeSession.EncryptedUserId);
                }
                catch (EncryptionException tEx)
                {
                    throw new SessionCorruptedException(activeSession, "EncryptionKey was lost", tEx);
                }
                if (!string.Equals(sessionName, usernameToBeExcluded, StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        await DeleteSessionAsync(activeSession);
                    }
                    catch
                    {
                        // The finally block below still runs before this return.
                        return false;
                    }
                    finally
                    {
                        // Cleared only when the deleted session is the current one, also
                        // when the delete fails.
                        if (activeSession.TrackingId == CurrentSessionId)
                        {
                            CurrentSessionId = Guid.Empty;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reachable only through IInternalSessionService. Each active session is set to Deprecated
        /// and saved; it returns false at the first failed update, leaving the remaining sessions
        /// active.
        /// </summary>
        async Task<bool> IInternalSessionService.DeprecateAllActiveSessionsAsync()
        {
            await InitializeStorageAsync();
            var activeSessions = await _connection.Value.Table<Session>().Where((session) => session.State == SessionState.Active).ToListAsync();
            foreach (var activeSession in activeSessions)
            {
                try
                {
                    activeSession.State = SessionState.Deprecated;
                    await UpdateSessionAsync(activeSession);
                }
                catch
                {
                    return false;
                }
                finally
                {
                    // Runs on every pass, so whenever at least one active session exists the
                    // current id is cleared, whether or not it belonged to the deprecated session;
                    // with no active sessions it is left unchanged.
                    CurrentSessionId = Guid.Empty;
                }
            }
            return true;
        }

        public async Task<bool> HasActiveSessionsAsync()
        {
            var activeSessionsAmount = await GetActiveSessionsAmountAsync();
            return activeSessionsAmount > 0;
        }

        /// <summary>
        /// Besides answering, a match sets CurrentSessionId and LegacySessionId from the first
        /// matching session.
        /// </summary>
        public async Task<bool> HasActiveSessionForUserAsync()
        {
            var userScope = GetUserScope();
            if (userScope == null)
            {
                return false;
            }

            await InitializeStorageAsync();
            var sessionsForUser = await GetActiveSessionsForUserAsync();
            if (sessionsForUser.Any())
            {
                CurrentSessionId = sessionsForUser.First().TrackingId;
                LegacySessionId = sessionsForUser.First().Id?.ToString();
                return true;
            }
            return false;
        }

        public async Task<IList<Session>> GetActiveSessionsForUserAsync()
        {
            var userScope = GetUserScope();
            if (userScope == null)
            {
                return new List<Session>();
            }

            await InitializeStorageAsync();
            var environmentHash = HashString(userScope.EnvironmentId);
            var activeSessionsForUser = new List<Session>();
            var allActiveSessions = await _connection.Value.Table<Session>().Where(s => s.State == SessionState.Active).ToListAsync();
            foreach (var session in allActiveSessions)
            {
                string sessionName = null;
                try
                {
                    sessionName = await DecryptDataAsync<string>(session.EncryptedUserId);
                }
                catch (EncryptionException tEx)
                {
                    throw new SessionCorruptedException(session, "EncryptionKey was lost", tEx);
                }
                // The doubled negation means the environment hashes are equal; both the name and
                // the environment must match.
                if (string.Equals(sessionName, userScope.Username, StringComparison.OrdinalIgnoreCase) && !(session.EnvironmentHash != environmentHash))
                {
                    activeSessionsForUser.Add(session);
                }
            }
            return activeSessionsForUser;
        }

        #endregion

        #region Encryption Methods

        Task<TData> ISupportsEncryption.DecryptDataAsync<TData>(string stream)
        {
            return DecryptDataAsync<TData>(stream);
        }

        private async Task<TData> DecryptDataAsync<TData>(string stream)
        {
            if (stream == null)
            {
                // A session with a null EncryptedUserId decrypts to null for a string, which never
                // equals the non-null user name from GetUserScope, so such sessions are skipped
                // rather than failing.
                return default(TData);
            }

            return DeserializeData<TData>(await EncryptionService.DecryptStringAsync(stream, EncryptionKeyStorageSettings));
        }

        Task<string> ISupportsEncryption.EncryptDataAsync<TData>(TData data, bool useLegacy)
        {
            return EncryptDataAsync(data, useLegacy);
        }

        /// <summary>
        /// Two formats exist: with useLegacy the object goes straight to the encryption service;
        /// otherwise it is serialized to JSON and encrypted as a string, which matches
        /// DecryptDataAsync's decrypt-then-deserialize path.
        /// </summary>
        private async Task<string> EncryptDataAsync<TData>(TData data, bool useLegacy = false)
        {
            if (useLegacy)
            {
                return await EncryptionService.EncryptDataAsync(data, EncryptionKeyStorageSettings);
            }

            return await EncryptionService.EncryptStringAsync(SerializeData(data), EncryptionKeyStorageSettings);
        }

        /// <summary>
        /// Turns the encryption service's hash bytes into Base64 text, which is what
        /// EnvironmentHash stores and the queries compare.
        /// </summary>
        private string HashString(string data)
        {
            var hash = EncryptionService.HashString(data);
            return Convert.ToBase64String(hash ?? new byte[0], 0, hash.Length);
        }


        private string SerializeData<TData>(TData data)
        {
            return MobileJsonSerializer.Serialize(data);
        }

        private TData DeserializeData<TData>(string stream)
        {
            return MobileJsonSerializer.Deserialize<TData>(stream);
        }

        #endregion

        /// <summary>
        /// Returns active sessions of every user in the current environment; an empty list when
        /// there is no user scope.
        /// </summary>
        public async Task<IList<Session>> GetActiveSessionsAsync()
        {
            var sessions = new List<Session>();
            var userScope = GetUserScope();
            if (userScope == null)
            {
                return sessions;
            }

            await InitializeStorageAsync();

            var environmentHash = HashString(userScope.EnvironmentId);

            sessions = await _connection.Value.Table<Session>().Where((s) => s.State == SessionState.Active && s.EnvironmentHash == environmentHash).ToListAsync();

            return sessions;
        }

        /// <summary>
        /// Returns null when either the user name or the selected environment id is null; empty
        /// strings still pass this check.
        /// </summary>
        private IUserScope GetUserScope()
        {
            var username = ApplicationInfo.CurrentUserName;
            var environmentId = ServiceLocator.Default.GetService<IEnrollmentService>().SelectedEnvironment?.Id;

            if (username == null || environmentId == null)
            {
                return null;
            }

            return new UserScope(username, environmentId);
        }
    }
}
