using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SQLite;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Operation obly for the library it self and not for clients. We had to split the interface, 
    /// otherwise the service wont resolve correctly.
    /// </summary>
    internal interface IInternalPersistencyService : IPersistencyService
    {
        /// <summary>
        /// Gets the collection of the specified type.
        /// </summary>
        /// <typeparam name="TResult">The desired type of the collection items.</typeparam>
        /// <param name="filter">Optional filter.</param>
        /// <returns>The collection with the specified filter.</returns>
        IEnumerable<TResult> GetCollection<TResult>(Expression<Func<PersistedObject, bool>> filter);
        /// <summary>
        /// Gets the collection of the specified ObjectId.
        /// </summary>
        /// <typeparam name="TObject">Type of object to be saved.</typeparam>
        /// <typeparam name="TResult">The desired type of the collection items.</typeparam>
        /// <param name="objectId">Id of the stored object.</param>
        /// <param name="group">Name of collection to store the object.</param>
        /// <returns>The collection with the specified filter.</returns>
        IEnumerable<TResult> GetCollectionForObjectId<TObject, TResult>(string objectId, string group) where TObject : ISupportsPersistency;
        /// <summary>
        /// Gets the collection for current environment for the specified object.
        /// </summary>
        /// <typeparam name="TObject">Type of object to be saved.</typeparam>
        /// <typeparam name="TResult">The desired type of the collection items.</typeparam>
        /// <returns>The collection for the current environment</returns>
        IEnumerable<TResult> GetCollectionForCurrentEnvironment<TObject, TResult>() where TObject : ISupportsPersistency;
        /// <summary>
        /// Releases the collection for current environment.
        /// </summary>
        /// <typeparam name="TObject">Type of the object.</typeparam>
        /// <typeparam name="TResult">Collection of TResult.</typeparam>
        /// <returns>The collection for the current environment</returns>
        IEnumerable<TResult> ReleaseCollectionForCurrentEnvironment<TObject, TResult>() where TObject : ISupportsPersistency;
        /// <summary>
        /// Tables the exists.
        /// </summary>
        /// <typeparam name="T">Type of table to check if it exists</typeparam>
        /// <returns>true if table exists else false.</returns>
        bool TableExists<T>();
        /// <summary>
        /// Tables the contains column.
        /// </summary>
        /// <typeparam name="T">Type of table to check if it contains  column</typeparam>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>true if table contains column else false.</returns>
        bool TableContainsColumn<T>(string columnName);
        /// <summary>
        /// Adds the column.
        /// </summary>
        /// <typeparam name="T">Type of table to add column</typeparam>
        /// <param name="columnName">Name of the column.</param>
        void AddColumn<T>(string columnName);
        /// <summary>
        /// Gets all objects.
        /// </summary>
        /// <returns>All objects as <see cref="PersistedObject"/></returns>
        IEnumerable<PersistedObject> GetAllObjects();
        /// <summary>
        /// Clears all SQLite storage except for the provided file names.
        /// </summary>
        /// <param name="filesToSkip">Name files to leave unaffected.</param>
        void ClearAllSQLiteStorage(params string[] filesToSkip);

        /// <summary>
        /// Registers an SQLite-net table mapping against the database file at the given path.
        /// </summary>
        void RegisterTable(string datebasePath, TableMapping tableMapping);
    }
}
