using System.Collections.Generic;
using System.Linq.Expressions;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Storage of ISupportsPersistency objects, scoped by object id, by group or by current user.
    /// </summary>
    public interface IPersistencyService
    {
        /// <summary>
        /// Call this method to persist object data.
        /// This method may only be called from a thread pool thread or from the UI thread.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        PersistedObject PersistObject<TObject>(TObject data) where TObject : ISupportsPersistency;

        /// <summary>
        /// Call this method to persist object data.
        /// This method may only be called from a thread pool thread or from the UI thread.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        PersistedObject PersistForCurrentUser<TObject>(TObject data) where TObject : ISupportsPersistency;

        /// <summary>
        /// Persists each item and returns one PersistedObject per input item.
        /// </summary>
        IEnumerable<PersistedObject> PersistCollection<TObject>(IEnumerable<TObject> data) where TObject : ISupportsPersistency;

        /// <summary>
        /// TObject selects the stored type and TResult is the type handed back to the caller.
        /// </summary>
        TResult GetObject<TObject, TResult>(string objectId);

        IEnumerable<TResult> GetCollection<TObject, TResult>() where TObject : ISupportsPersistency;

        /// <summary>
        /// Release variants return and remove the stored items, while Get variants leave them in
        /// storage.
        /// </summary>
        IEnumerable<TResult> ReleaseCollection<TObject, TResult>() where TObject : ISupportsPersistency;

        TResult GetObjectForCurrentUser<TObject, TResult>(string objectId);

        /// <summary>
        /// The filter runs over the stored PersistedObject records, not over the deserialized
        /// results.
        /// </summary>
        IEnumerable<TResult> ReleaseCollection<TResult>(Expression<System.Func<PersistedObject, bool>> filter);

        IEnumerable<TResult> ReleaseCollectionForObjectId<TResult>(string objectId);

        IEnumerable<TResult> GetCollectionForGroup<TResult>(string group);

        IEnumerable<TResult> ReleaseCollection<TResult>(string group);

        /// <summary>
        /// Objects stored with a group are read back through GetObjectForGroup or
        /// GetCollectionForGroup with the same group.
        /// </summary>
        PersistedObject PersistObject<TObject>(TObject data, string group) where TObject : ISupportsPersistency;

        TResult GetObjectForGroup<TResult>(string objectId, string group);

        /// <summary>The version of an object or null if it doesnt exist yet</summary>
        int? GetDataStructureVersionForObject(string objectId, StorageScopeType storageScopeType);

        /// <summary>Immediatly delete an persistedObject</summary>
        /// <param name="objectId">The id of the object</param>
        void DeleteObject(string objectId);
    }
}
