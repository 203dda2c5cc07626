using ZenreNor.Mobile.Core.Filtering;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Admittance.Classes
{
    /// <summary>
    /// Registry that can execute filter listener callbacks.
    /// </summary>
    public class FilterListenerRegistry
    {
        /// <summary>
        /// One callback per filter id; not synchronized, so use from a single thread.
        /// </summary>
        private Dictionary<string, Func<object, Task>> _filterListeners = new Dictionary<string, Func<object, Task>>();

        /// <summary>
        /// Registers the callback for filter listening with the specified <paramref name="id"/>
        /// </summary>
        /// <typeparam name="T">The type of the object that the callback executes on.</typeparam>
        /// <param name="id">The id that uniquely identifies a filter.</param>
        /// <param name="callback">
        /// The callback function that is invoked when filter is applied. The object passed to the callback is the <see cref="Filter.SelectedObject"/>.
        /// The parameter is of type <typeparamref name="T"/> and nullable. When the given object is null or not of type T the default value of the type is given.
        /// </param>
        public void RegisterFilterListener<T>(string id, Action<T> callback)    
        {
            // Wraps the synchronous callback as an already completed task so both overloads share
            // one store.
            RegisterFilterListener<T>(id, obj =>
            {
                callback(obj);
                
                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// Registers the asynchronous callback for filter listening with the specified <paramref name="id"/>
        /// </summary>
        /// <typeparam name="T">The type of the object that the callback executes on.</typeparam>
        /// <param name="id">The id that uniquely identifies a filter.</param>
        /// <param name="asyncCallback">
        /// The callback function that is invoked when filter is applied. The object passed to the callback is the <see cref="Filter.SelectedObject"/>.
        /// The parameter is of type <typeparamref name="T"/> and nullable. When the given object is null or not of type T the default value of the type is given.
        /// </param>
        public void RegisterFilterListener<T>(string id, Func<T, Task> asyncCallback)
        {
            // A second registration for the same id is silently ignored; the first callback stays
            // until RemoveFilterListener.
            if (_filterListeners.ContainsKey(id))
            {
                return;
            }

            _filterListeners.Add(id, (obj) => asyncCallback(DetermineObjectValue<T>(obj)));
        }

        private T DetermineObjectValue<T> (object obj)
        {
            // Null or a value of another type yields default(T), for example false for bool,
            // instead of a cast exception.
            if (obj == null || !typeof(T).IsAssignableFrom(obj.GetType()))
            {
                return default(T);
            }

            return (T)obj;
        }

        /// <summary>
        /// Removes the filter listener with the specified identity.
        /// </summary>
        /// <param name="id">The identity.</param>
        public void RemoveFilterListener(string id)
        {
            _filterListeners.Remove(id);
        }

        /// <summary>
        /// Executes the callbacks that are registered for the specified filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        public async Task ApplyFilterAsync(IFilter filter)
        {
            // Filters without a registered listener are ignored.
            if (!_filterListeners.ContainsKey(filter.Id))
            {
                return;
            }

            await _filterListeners[filter.Id].Invoke(filter.SelectedObject);
        }
    }
}
