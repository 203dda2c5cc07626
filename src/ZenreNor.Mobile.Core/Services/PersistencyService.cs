/*
 * Stores arbitrary objects as serialized rows of one PersistedObject table in a SQLite file, keyed
 * by group, object id and, for scoped data, an environment id and a serialized hash of the user
 * name. Public methods validate their arguments, build a filter from these keys and pass it to
 * private helpers that read, upsert, or read-and-delete rows through one lazily created
 * connection. Every write records the data structure version reported by the versioning service
 * for the stored type. A SQLite "corrupt" result during a write or delete triggers removal of the
 * database file, a fresh connection and a rebuilt table. Table mappings registered per database
 * file let ClearAllSQLiteStorage empty every known table later.
 */
using ZenreNor.Mobile.Core.Exceptions;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Tools;
using SQLite;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Services
{
    internal sealed class PersistencyService : IPersistencyService, IInternalPersistencyService, IDisposable
    {
        private const string DatabaseFile = "PersistencyStore.db3";

        /// <summary>
        /// Keyed by database file path; because RegisterTable uses TryAdd, the first mapping
        /// registered for a path is kept and later ones for the same path are ignored.
        /// </summary>
        private readonly ConcurrentDictionary<string, TableMapping> _databaseFilenamesAndTableMappings = new ConcurrentDictionary<string, TableMapping>();
        private readonly ISQLiteConnectionProvider _connectionProvider;
        /// <summary>
        /// Resolved once when the instance is created, so these services must already be registered
        /// with the locator before construction.
        /// </summary>
        private readonly IEncryptionService _encryptionService = ServiceLocator.Default.GetService<IEncryptionService>();
        private readonly ILogService _logService = ServiceLocator.Default.GetService<ILogService>();

        /// <summary>
        /// Not readonly because DeleteCorruptDatabaseAsync replaces it with a new Lazy, so later
        /// calls open a fresh connection to the recreated file.
        /// </summary>
        private Lazy<SQLiteConnection> _connection;

        /// <summary>
        /// Resolved on every access rather than at construction; the constructor path through
        /// InitializeDatabase never uses it, so it may be registered later.
        /// </summary>
        private IDataVersioningService DataVersioningService => ServiceLocator.Default.GetService<IDataVersioningService>();

        public PersistencyService(ISQLiteConnectionProvider connectionProvider)
        {

            // The connection is only opened on the first read of Value, but InitializeDatabase
            // reads it right away, so the file is opened during construction.
            _connection = new Lazy<SQLiteConnection>(() => connectionProvider.GetConnection(DatabaseFile));
            _connectionProvider = connectionProvider;
            InitializeDatabase();
        }

        private void InitializeDatabase()
        {
            // TableExists also returns false when its query fails, in which case creation is
            // attempted anyway.
            if (!TableExists<PersistedObject>())
            {
                _connection.Value.CreateTable<PersistedObject>();
            }

            // Records this file's path with the table mapping so ClearAllSQLiteStorage can empty
            // the table; after a recreate the path is unchanged, so this second registration is a
            // no-op.
            RegisterTable(_connection.Value.DatabasePath, _connection.Value.GetMapping<PersistedObject>());
        }

        public TResult GetObject<TObject, TResult>(string objectId)
        {
            #region " Code Contracts "

            // Rejects null, empty and whitespace-only ids.
            if (string.IsNullOrWhiteSpace(objectId))
            {
                throw new ArgumentNullException(nameof(objectId));
            }

            #endregion

            // Matches on group and id only, across all environments and users; if more than one
            // row matches, SingleOrDefault throws inside ReadObjectFromDatabase and
            // default(TResult) is returned.
            Expression<Func<PersistedObject, bool>> filter =
                po => po.Group == typeof(TObject).FullName && po.ObjectId == objectId;
            return ReadObjectFromDatabase<TResult>(filter);
        }

        public TResult GetObjectForCurrentUser<TObject, TResult>(string objectId)
        {
            #region " Code Contracts "

            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentNullException(nameof(objectId));
            }

            #endregion

            // Throws NoEnvironmentChosenException before any database access when no environment
            // is selected.
            string currentEnvironment = GetCurrentEnvironmentId();
            // The user is stored as the serialized hash of the user name, built exactly as
            // PersistForCurrentUser builds it, so the equality test matches rows written there.
            string serializedUser = SerializeData(_encryptionService.HashString(ApplicationInfo.CurrentUserName), typeof(string));

            Predicate<PersistedObject> tempFilter =
                po => po.Group == typeof(TObject).FullName && po.ObjectId == objectId && po.UserId == serializedUser;

            Predicate<PersistedObject> filter = GetEnvironmentFilter(tempFilter, currentEnvironment);

            // The expression only wraps a delegate call; ReadObjectFromDatabase compiles it, so
            // the Where runs as LINQ to Objects over every row of the table rather than as SQL.
            Expression<Func<PersistedObject, bool>> filterExpression = po => filter.Invoke(po);

            return ReadObjectFromDatabase<TResult>(filterExpression);
        }

        public PersistedObject PersistObject<TObject>(TObject data) where TObject : ISupportsPersistency
        {
            #region " Code Contracts "

            if (data == null) { throw new ArgumentNullException(nameof(data)); }

            #endregion

            // The group is the static type argument's name, whereas PersistForCurrentUser uses the
            // runtime type; storing through an interface type argument therefore lands in the
            // interface's group.
            var group = typeof(TObject).FullName;
            Predicate<PersistedObject> filter = po => po.Group == group && po.ObjectId == data.ObjectId;
            // Environment and user are left null on new rows, so these objects are shared by all
            // environments and users.
            return WriteObjectToDatabase(data, filter, group, null, null);
        }

        public PersistedObject PersistForCurrentUser<TObject>(TObject data) where TObject : ISupportsPersistency
        {
            #region " Code Contracts "

            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            #endregion

            string currentEnvironmentId = GetCurrentEnvironmentId();

            string currentUser = ApplicationInfo.CurrentUserName;
            if (string.IsNullOrEmpty(currentUser))
            {
                // When nobody is signed in, a PersistedWrapper may supply its own UserId as the
                // fallback owner.
                if (!string.IsNullOrEmpty((data as PersistedWrapper)?.UserId))
                {
                    currentUser = (data as PersistedWrapper)?.UserId;
                }
            }

            if (string.IsNullOrEmpty(currentUser))
            {
                _logService.LogWarning("No current user available");
                // Returns null rather than throwing when neither source yields a user.
                return null;
            }

            // Both the signed-in name and the wrapper fallback are hashed and serialized the same
            // way before being stored.
            string serializedUser = SerializeData(_encryptionService.HashString(currentUser), typeof(string));

            // Uses the runtime type name as group, so a derived instance is stored under its own
            // type, not under TObject.
            return WriteObjectToDatabaseForCurrentUser(data, data.GetType().FullName, currentEnvironmentId, serializedUser);
        }

        public IEnumerable<TResult> GetCollection<TObject, TResult>() where TObject : ISupportsPersistency
        {
            // No environment or user restriction: returns every stored object of this group.
            Expression<Func<PersistedObject, bool>> filter = po => po.Group == typeof(TObject).FullName;
            return GetCollection<TResult>(filter);
        }

        public IEnumerable<PersistedObject> PersistCollection<TObject>(IEnumerable<TObject> data) where TObject : ISupportsPersistency
        {
            #region " Code Contracts "

            if (data == null) { throw new ArgumentNullException(nameof(data)); }

            #endregion

            // Each element is stored independently and ToArray forces this to happen now; failed
            // writes appear as null entries, so the result has one entry per input element.
            return data.Select(PersistObject).ToArray();
        }

        public IEnumerable<TResult> ReleaseCollection<TObject, TResult>() where TObject : ISupportsPersistency
        {
            Expression<Func<PersistedObject, bool>> filter = po => po.Group == typeof(TObject).FullName;
            // Reads and deletes every row of the group, in all environments and for all users.
            return ReadAndDeleteCollectionFromDatabase<TResult>(filter);
        }

        #region " InternalPersistencyService "

        /// <summary>
        /// Lets the caller pick the group explicitly instead of deriving it from the type name.
        /// </summary>
        public PersistedObject PersistObject<TObject>(TObject data, string group) where TObject : ISupportsPersistency
        {
            #region " Code Contracts "

            if (string.IsNullOrWhiteSpace(group))
            {
                throw new ArgumentNullException(nameof(group));
            }

            #endregion

            Predicate<PersistedObject> filter = po => po.Group == group && po.ObjectId == data.ObjectId;
            return WriteObjectToDatabase(data, filter, group, null, null);
        }

        public TResult GetObjectForGroup<TResult>(string objectId, string group)
        {
            #region " Code Contracts "

            if (string.IsNullOrWhiteSpace(objectId))
            {
                throw new ArgumentNullException(nameof(objectId));
            }

            if (string.IsNullOrWhiteSpace(group))
            {
                throw new ArgumentNullException(nameof(group));
            }

            #endregion

            // Both keys are required here; unlike GetObject, the group is a free string rather
            // than a type name.
            Expression<Func<PersistedObject, bool>> filter = po => po.ObjectId == objectId && po.Group == group;
            return ReadObjectFromDatabase<TResult>(filter);
        }

        public IEnumerable<TResult> GetCollection<TResult>(Expression<Func<PersistedObject, bool>> filter)
        {
            #region " Code Contracts "

            if (filter == null) { throw new ArgumentNullException(nameof(filter)); }

            #endregion

            return ReadCollectionFromDatabase<TResult>(filter);
        }

        public IEnumerable<TResult> GetCollectionForObjectId<TObject, TResult>(string objectId, string group) where TObject : ISupportsPersistency
        {
            #region " Code Contracts "

            if (string.IsNullOrWhiteSpace(objectId))
            {
                throw new ArgumentNullException(nameof(objectId));
            }

            if (string.IsNullOrWhiteSpace(group))
            {
                throw new ArgumentNullException(nameof(group));
            }

            #endregion

            // Throws when no environment is selected, before the filter is built.
            string currentEnvironment = GetCurrentEnvironmentId();

            Predicate<PersistedObject> tempFilter = po => po.ObjectId == objectId && po.Group == group;
            Predicate<PersistedObject> filter = GetEnvironmentFilter(tempFilter, currentEnvironment);

            Expression<Func<PersistedObject, bool>> filterExpression = po => filter.Invoke(po);

            // The environment restriction is added on top of the id and group test; rows with a
            // null environment are excluded.
            return GetCollection<TResult>(filterExpression);
        }

        public IEnumerable<TResult> GetCollectionForGroup<TResult>(string group)
        {
            #region " Code Contracts "

            // Only null and empty are rejected here; a whitespace group passes and simply matches
            // rows with that exact group.
            if (string.IsNullOrEmpty(group))
            {
                throw new ArgumentNullException(nameof(group));
            }

            #endregion

            Expression<Func<PersistedObject, bool>> filter = po => po.Group == group;
            return GetCollection<TResult>(filter);
        }

        public IEnumerable<TResult> GetCollectionForCurrentEnvironment<TObject, TResult>() where TObject : ISupportsPersistency
        {
            // Only the group's objects for the current environment are returned.
            string currentEnvironment = GetCurrentEnvironmentId();
            Predicate<PersistedObject> tempFilter = po => po.Group == typeof(TObject).FullName;
            Predicate<PersistedObject> filter = GetEnvironmentFilter(tempFilter, currentEnvironment);
            Expression<Func<PersistedObject, bool>> filterExpression = po => filter.Invoke(po);
            return GetCollection<TResult>(filterExpression);
        }

        /// <summary>
        /// Deletion happens eagerly when this is called, even if the returned collection is never
        /// enumerated.
        /// </summary>
        public IEnumerable<TResult> ReleaseCollection<TResult>(Expression<Func<PersistedObject, bool>> filter)
        {
            #region " Code Contracts "

            if (filter == null) { throw new ArgumentNullException(nameof(filter)); }

            #endregion

            return ReadAndDeleteCollectionFromDatabase<TResult>(filter);
        }

        public IEnumerable<TResult> ReleaseCollection<TResult>(string group)
        {
            #region " Code Contracts "

            if (string.IsNullOrWhiteSpace(group))
            {
                throw new ArgumentNullException(nameof(group));
            }

            #endregion

            Expression<Func<PersistedObject, bool>> filter = po => po.Group == group;
            return ReleaseCollection<TResult>(filter);
        }

        public IEnumerable<TResult> ReleaseCollectionForObjectId<TResult>(string objectId)
        {
            #region " Code Contracts "

            if (string.IsNullOrWhiteSpace(objectId))
            {
                throw new ArgumentNullException(nameof(objectId));
            }

            #endregion

            // Matches the id in every group, environment and user, so all rows sharing this id are
            // removed.
            Expression<Func<PersistedObject, bool>> filter = po => po.ObjectId == objectId;
            return ReleaseCollection<TResult>(filter);
        }

        public IEnumerable<TResult> ReleaseCollectionForCurrentEnvironment<TObject, TResult>() where TObject : ISupportsPersistency
        {
            string currentEnvironment = GetCurrentEnvironmentId();


            // Same scope as GetCollectionForCurrentEnvironment, but the matching rows are deleted
            // after being read.
            Predicate<PersistedObject> tempFilter = po => po.Group == typeof(TObject).FullName;
            Predicate<PersistedObject> filter = GetEnvironmentFilter(tempFilter, currentEnvironment);

            Expression<Func<PersistedObject, bool>> filterExpression = po => filter.Invoke(po);

            return ReleaseCollection<TResult>(filterExpression);
        }

        #endregion

        #region " Private methods "

        /// <summary>
        /// Deletes the corrupt database and logs a message.
        /// </summary>
        private async Task DeleteCorruptDatabaseAsync(Exception exception)
        {
            // The connection is disposed first so the file is no longer held open while it is
            // deleted.
            _connection.Value.Dispose();

            // Asks the provider for the path rather than reading it from the disposed connection.
            string databasePath = _connectionProvider.GetDatabasePath(DatabaseFile);
            bool deleted = false;
            try
            {
                System.IO.File.Delete(databasePath);
                deleted = true;
            }
            catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException)
            {
                ServiceLocator.Default.GetService<ILogService>().LogException(e, "Failed to delete corrupt database");
            }

            // Counts as deleted only if the file is really gone afterwards, not merely because
            // Delete did not throw.
            deleted = deleted && !System.IO.File.Exists(databasePath);

            // Replaced even when deletion failed, so the next access reopens the existing or
            // recreated file.
            _connection = new Lazy<SQLiteConnection>(() => _connectionProvider.GetConnection(DatabaseFile));
            if (deleted)
            {
                // Recreates the PersistedObject table in the new file; the re-registration is
                // ignored because the path key already exists.
                InitializeDatabase();
                ServiceLocator.Default.GetService<ILogService>().LogException(
                    exception,
                    "Deleted corrupt database because of this error");

                string title = ServiceLocator.Default.GetService<IResourceService>().GetResource("Errors", "DatabaseRemoved_Title");
                string message = ServiceLocator.Default.GetService<IResourceService>().GetResource("Errors", "DatabaseRemoved");

                // RunOnUIThreadAsync yields a task whose result is the alert's own task, so the
                // double await waits until the alert has finished, not just until it was
                // scheduled.
                await await ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThreadAsync(() =>
                    ServiceLocator.Default.GetService<INavigationService>().DisplayAlertAsync(title, message, null, null));
            }
        }


        /// <summary>
        /// Upsert helper: the filter identifies the existing row, while group, environmentId and
        /// userId are only used when a new row must be inserted.
        /// </summary>
        private PersistedObject WriteObjectToDatabase<TObject>(TObject data, Predicate<PersistedObject> filter, string group, string environmentId, string userId) where TObject : ISupportsPersistency
        {
            try
            {
                // Wrappers can name the type whose version applies; otherwise the version of
                // TObject is used, and it may be null.
                int? version = DataVersioningService.GetDataStructureVersion((data as PersistedWrapper)?.DataTypeForVersioning ?? typeof(TObject));

                // SingleOrDefault throws if the filter matches two rows; the general catch below
                // then turns this into a null result.
                PersistedObject item = _connection.Value.Table<PersistedObject>().SingleOrDefault(po => filter.Invoke(po));
                if (item != null)
                {
                    // Only the payload and version change; group, environment and user of the
                    // existing row are kept.
                    item.UpdateDataStream(data);
                    item.DataStructureVersion = version;
                    _connection.Value.Update(item);

                }
                else
                {
                    item = new PersistedObject(data, group, environmentId, userId, version);
                    _connection.Value.Insert(item);
                }

                return item;
            }
            catch (SQLiteException exception) when (exception.Result == SQLite3.Result.Corrupt)
            {
                // Starts the delete-and-recreate cleanup, then falls through to return null.
                DeleteCorruptDatabaseAsync(exception);
            }
            catch (Exception e)
            {
                LogException(e);
            }

            // Reached only after an exception; callers get null both for a corrupt database and
            // for any other failure.
            return null;
        }

        private PersistedObject WriteObjectToDatabaseForCurrentUser<TObject>(TObject data, string group, string environmentId, string userId) where TObject : ISupportsPersistency
        {
            Predicate<PersistedObject> filter;
            // PersistForCurrentUser gets the id from GetCurrentEnvironmentId, which throws on
            // blank, so from that caller the environment test is always added.
            if (!string.IsNullOrWhiteSpace(environmentId))
            {
                Predicate<PersistedObject> tmpFilter = po => po.Group == group && po.ObjectId == data.ObjectId && po.UserId == userId;
                filter = po => tmpFilter(po) && po.Environment == environmentId;
            }
            else
            {
                filter = po => po.Group == group && po.ObjectId == data.ObjectId && po.UserId == userId;
            }

            return WriteObjectToDatabase(data, filter, group, environmentId, userId);
        }

        /// <summary>
        /// Returns default(TResult) both when nothing matches and when querying or deserializing
        /// throws, so callers cannot tell these apart.
        /// </summary>
        private TResult ReadObjectFromDatabase<TResult>(Expression<Func<PersistedObject, bool>> filter)
        {
            TResult result = default;

            try
            {
                PersistedObject item = _connection.Value.Table<PersistedObject>().Where(filter.Compile()).SingleOrDefault();
                if (item != null)
                {
                    result = DeserializeData<TResult>(item.DataStream);
                }
            }
            catch (Exception e)
            {
                LogException(e);
            }

            return result;
        }

        /// <summary>
        /// An iterator: nothing runs until the result is enumerated, and each new enumeration
        /// queries the table again.
        /// </summary>
        private IEnumerable<TResult> ReadCollectionFromDatabase<TResult>(Expression<Func<PersistedObject, bool>> filter)
        {
            IEnumerable<PersistedObject> persistedObjects = null;

            try
            {
                // The query sits in its own try because a yield cannot appear inside a try that
                // has a catch; on failure the sequence is simply empty.
                persistedObjects = _connection.Value.Table<PersistedObject>().Where(filter.Compile()).ToArray();
            }
            catch (Exception e)
            {
                LogException(e);
            }

            if (persistedObjects != null && persistedObjects.Any())
            {
                foreach (PersistedObject item in persistedObjects)
                {
                    // Deserialization is outside any try, so a bad payload throws to whoever is
                    // enumerating.
                    TResult result = DeserializeData<TResult>(item.DataStream);
                    yield return result;
                }
            }
        }

        /// <summary>
        /// Unlike ReadCollectionFromDatabase this runs eagerly and materializes the results before
        /// returning.
        /// </summary>
        private IEnumerable<TResult> ReadAndDeleteCollectionFromDatabase<TResult>(Expression<Func<PersistedObject, bool>> filter)
        {
            IEnumerable<PersistedObject> persistedObjects = null;

            try
            {
                persistedObjects = _connection.Value.Table<PersistedObject>().Where(filter.Compile()).ToArray();
            }
            catch (Exception e)
            {
                LogException(e);
            }

            List<TResult> result = new List<TResult>();
            if (persistedObjects != null && persistedObjects.Any())
            {
                foreach (PersistedObject item in persistedObjects)
                {
                    try
                    {
                        // The row is deleted only after it deserializes; a payload that fails to
                        // deserialize is skipped and stays in the table.
                        TResult obj = DeserializeData<TResult>(item.DataStream);
                        result.Add(obj);

                        // If the delete fails, the object has already been added, so it is
                        // returned while its row remains.
                        _connection.Value.Delete(item);
                    }
                    catch (SQLiteException exception) when (exception.Result == SQLite3.Result.Corrupt)
                    {
                        DeleteCorruptDatabaseAsync(exception);
                    }
                    catch (Exception e)
                    {
                        LogException(e);
                    }
                }
            }

            // Wrapped read-only so callers cannot change the list of released objects.
            return new ReadOnlyCollection<TResult>(result);
        }

        #endregion

        #region " Dispose "
        public void Dispose()
        {
            // Reading Value creates the connection if it was never opened, only to dispose it.
            _connection.Value.Dispose();
        }

        #endregion

        #region " De/Serialization "

        /// <summary>
        /// Serializes the data.
        /// </summary>
        /// <typeparam name="TDataType">The type of the data type.</typeparam>
        /// <param name="data">The data.</param>
        /// <returns>
        /// The serialized data.
        /// </returns>
        internal static string SerializeData<TDataType>(TDataType data)
        {
            return MobileJsonSerializer.Serialize(data);
        }

        /// <summary>
        /// Serializes the data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <returns>
        /// The serialized data.
        /// </returns>
        internal static string SerializeData(object data, Type dataType)
        {
            return SerialisationTool.SerializeDataToString(data, dataType);
        }

        private TData DeserializeData<TData>(string dataStream)
        {
            // Counterpart of the generic SerializeData, so payloads must have been written with
            // the same serializer.
            return MobileJsonSerializer.Deserialize<TData>(dataStream);

        }

        #endregion

        #region " SQLiteConnection helper methods "

        public bool TableExists<T>()
        {
            try
            {
                // Looks the table up in the SQLite schema by the type's short name, passed as a
                // parameter; this finds the table only when it is named after the class.
                string cmdText = "SELECT name FROM sqlite_master WHERE type='table' AND name=?";
                object argsText = typeof(T).Name;

                string result = _connection.Value.CreateCommand(cmdText, argsText).ExecuteScalar<string>();
                return result != null;
            }
            catch (Exception e)
            {
                LogException(e);
            }

            // Any failure yields false, the same answer as for a missing table.
            return false;
        }

        private void LogException(Exception e)
        {
        }

        public bool TableContainsColumn<T>(string columnName)
        {
            try
            {
                // Column names are compared with ordinal equality, so a different case counts as
                // absent.
                return _connection.Value.GetTableInfo(typeof(T).Name).Any(x => x.Name == columnName);
            }
            catch (Exception e)
            {

                LogException(e);
            }

            return false;
        }

        public void AddColumn<T>(string columnName)
        {
            try
            {
                // Embedded double quotes are doubled so the name stays one quoted identifier: a"b
                // becomes "a""b". The new column is typed VARCHAR(100).
                _connection.Value.CreateCommand("ALTER TABLE " + typeof(T).Name + " ADD COLUMN \"" + columnName.Replace("\"", "\"\"") + "\" VARCHAR(100) ").ExecuteNonQuery();
            }
            catch (SQLiteException exception) when (exception.Result == SQLite3.Result.Corrupt)
            {
                DeleteCorruptDatabaseAsync(exception);
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        #endregion

        #region SelectedEnvironment
        private string GetCurrentEnvironmentId()
        {
            // A missing selected environment and a blank id are treated alike.
            string currentEnvironmentId = ServiceLocator.Default.GetService<IEnrollmentService>().SelectedEnvironment?.Id;
            if (string.IsNullOrWhiteSpace(currentEnvironmentId))
            {
                string description = "currentEnvironment ID was null";
                // The failure is recorded in the enrollment service's change history before the
                // exception is thrown.
                ServiceLocator.Default.GetService<IEnrollmentService>().LogSelectedEnviromentChangeHistory(description);
                throw new NoEnvironmentChosenException("currentEnvironment");
            }

            return currentEnvironmentId;
        }

        private Predicate<PersistedObject> GetEnvironmentFilter(Predicate<PersistedObject> filter, string environmentId)
        {

            Predicate<PersistedObject> environmentFilter = filter;

            // Returns a new predicate that requires the original test and an exact environment
            // match; rows without an environment never pass.
            return po => environmentFilter.Invoke(po) && po.Environment == environmentId;
        }



        #endregion


        /// <summary>
        /// Gets an enumerable of all the objects in de database.
        /// </summary>
        /// <returns>All persisted objects.</returns>
        public IEnumerable<PersistedObject> GetAllObjects()
        {
            // Deferred query on the current connection: rows are read when the result is
            // enumerated, not when this returns.
            return _connection.Value.Table<PersistedObject>().AsEnumerable();
        }

        /// <summary>
        /// This method deletes an object from the database.
        /// </summary>
        /// <param name="objectId">The id of the object which needs to be deleted.</param>
        public void DeleteObject(string objectId)
        {
            // Matches the id in every group, environment and user.
            Expression<Func<PersistedObject, bool>> filter = po => po.ObjectId == objectId;
            IEnumerable<PersistedObject> persistedObjects = null;
            try
            {
                persistedObjects = _connection.Value.Table<PersistedObject>().Where(filter.Compile()).ToArray();
            }
            catch (Exception e)
            {
                LogException(e);
            }

            // Each row is deleted in its own try, so one failing delete does not stop the rest.
            if (persistedObjects != null && persistedObjects.Any())
            {
                foreach (PersistedObject item in persistedObjects)
                {
                    try
                    {
                        _connection.Value.Delete(item);
                    }
                    catch (SQLiteException exception) when (exception.Result == SQLite3.Result.Corrupt)
                    {
                        DeleteCorruptDatabaseAsync(exception);
                    }
                    catch (Exception e)
                    {
                        LogException(e);
                    }
                }
            }
        }

        public int? GetDataStructureVersionForObject(string objectId, StorageScopeType storageScopeType)
        {
            #region " Code Contract"

            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentNullException(nameof(objectId));
            }

            #endregion

            // Any scope value not handled below keeps this match-all filter.
            Expression<Func<PersistedObject, bool>> filter = _ => true;
            // Read before the switch, so even App scope throws when no environment is selected.
            string currentEnvironment = GetCurrentEnvironmentId();
            switch (storageScopeType)
            {
                case StorageScopeType.RightsUser:
                    throw new NotSupportedException("RightsUser is not supported");
                case StorageScopeType.App:
                    // App scope ignores environment and user, so the id must be unique across the
                    // whole table.
                    filter = po => po.ObjectId == objectId;
                    break;
                case StorageScopeType.Environment:
                    filter = po => po.ObjectId == objectId && po.Environment == currentEnvironment;
                    break;
                case StorageScopeType.User:
                    {
                        string serializedUser = SerializeData(_encryptionService.HashString(ApplicationInfo.CurrentUserName), typeof(string));
                        // User scope ties the lookup to both the hashed current user and the
                        // current environment, mirroring how PersistForCurrentUser writes rows.
                        filter = po => po.ObjectId == objectId && po.UserId == serializedUser && po.Environment == currentEnvironment;
                        break;
                    }
            }

            // No try here: a second matching row makes SingleOrDefault throw, and database errors
            // reach the caller.
            PersistedObject item = _connection.Value.Table<PersistedObject>().Where(filter.Compile()).SingleOrDefault();
            if (item == null)
            {
                // A missing row is reported by exception; a found row can still return a null
                // version if none was stored.
                throw new ObjectNotInPersistencyException("No entry found in PersistencyService for id " + objectId);
            }

            return item.DataStructureVersion;
        }

        public void ClearAllSQLiteStorage(params string[] filesToSkip)
        {
            foreach (var tableMapping in _databaseFilenamesAndTableMappings)
            {
                // Skip entries are matched as suffixes of the registered path, so passing
                // PersistencyStore.db3 keeps this service's own table.
                if (filesToSkip.Any(tableMapping.Key.EndsWith))
                {
                    continue;
                }

                // DeleteAll removes the rows but keeps the table, and each file gets its
                // connection from the provider.
                _connectionProvider.GetConnection(tableMapping.Key).DeleteAll(tableMapping.Value);
            }
        }

        public void RegisterTable(string datebaseFilename, TableMapping tableMapping)
        {
            // The first mapping registered for a file wins; a repeated registration leaves the
            // dictionary unchanged.
            _databaseFilenamesAndTableMappings.TryAdd(datebaseFilename, tableMapping);
        }
    }
}
