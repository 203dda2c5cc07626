/*
 * Maps filter ids to typed callbacks and, when a filter is applied, hands that filter's selected
 * object to the callback under its id. Synchronous callbacks are wrapped as completed tasks, so
 * both overloads share one dictionary.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Filtering;

namespace ZenreNor.Mobile.Modules.Consult.Utilities
{
    public class FilterListenerRegistry
    {
        private Dictionary<string, System.Func<object, Task>> _filterListeners = new Dictionary<string, System.Func<object, Task>>();

        public void RegisterFilterListener<T>(string id, System.Action<T> callback)
        {
            RegisterFilterListener<T>(id, (T obj) =>
            {
                callback.Invoke(obj);
                return Task.CompletedTask;
            });
        }

        public void RegisterFilterListener<T>(string id, System.Func<T, Task> asyncCallback)
        {
            // A second registration under an id that is already present is ignored, so the first
            // callback stays until RemoveFilterListener is called.
            if (_filterListeners.ContainsKey(id))
            {
                return;
            }

            _filterListeners.Add(id, (object obj) => asyncCallback.Invoke(DetermineObjectValue<T>(obj)));
        }

        private T DetermineObjectValue<T>(object obj)
        {
            // A null or non-matching selection gives default(T), for example null for a reference
            // type, instead of throwing an invalid cast.
            if (obj == null || !typeof(T).IsAssignableFrom(obj.GetType()))
            {
                return default;
            }

            return (T)obj;
        }

        public void RemoveFilterListener(string id)
        {
            _filterListeners.Remove(id);
        }

        public async Task ApplyFilterAsync(IFilter filter)
        {
            // Filters with no registered listener are skipped silently.
            if (!_filterListeners.ContainsKey(filter.Id))
            {
                return;
            }

            await _filterListeners[filter.Id].Invoke(filter.SelectedObject);
        }
    }
}
