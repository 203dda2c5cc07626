/*
 * Keeps a multiselect filter selection as a list of objects from the service caller's data source
 * and persists it per user as a list of id strings under PersistencyServiceId. Loading maps saved
 * ids back to data source items, fetching data first if retrieval never started. It sets both the
 * initial and selected values without notifying the parent filter. Saving turns the selected items
 * into ids, stores them and reloads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.OR.Filter.Base
{
    public abstract class BaseMultiselectServiceCallerFilterOption<T> : BaseServiceCallerFilterOption<List<object>, T>
    {
        protected abstract bool IsIdOfObject(T value, string id);

        protected virtual string FilterTitleSeperator => ResourceService.GetResource("OR", "OR_FilterTitle_MultiSelect_Seperator");

        protected BaseMultiselectServiceCallerFilterOption(IBaseFilter filterData,
            IServiceCaller<IEnumerable<T>> serviceCaller) : base(filterData, serviceCaller)
        {
        }

        #region Persisting

        public override async Task LoadPersistedFilterOptionAsync()
        {
            // A null or empty saved list takes the else branch, so both values become empty lists
            // rather than null and HasSelected stays true.
            List<string> savedKeys = GetObjectForCurrentUser<List<string>>(PersistencyServiceId);
            if (savedKeys != null && savedKeys.Count != 0)
            {
                // Make sure there is something to retrieve and that it has been loaded 
                if (ServiceCaller.RetrievalStatus == DataRetrievalStatus.DataRetrievalNotInitiated)
                {
                    await ServiceCaller.ExecuteAsync();
                }

                // Filter out all objects that are saved as selected
                var objects = GetItemsFromIdList(savedKeys);

                _initial = objects;
                SetSelectedWithoutTrigger(objects);
            }
            else
            {
                _initial = new List<object>();
                SetSelectedWithoutTrigger(new List<object>());
            }
        }

        private List<object> GetItemsFromIdList(List<string> ids)
        {
            List<object> objects = new List<object>();
            
            foreach (var id in ids)
            {
                // Ids without a match are dropped: saved ids "a" and "b" with only "a" in the data
                // source give one item, and a repeated id adds the same object twice.
                var value = ServiceCaller.DataSource.FirstOrDefault(obj => IsIdOfObject(obj, id));

                if (value != null)
                {
                    objects.Add(value);
                }
            }

            return objects;
        }

        public override async Task SaveFilterOptionAsync()
        {
            var list = new List<string>();

            if (Selected != null && Selected.Count > 0)
            {
                // Items that aren't ObjectModel are skipped and never persisted; GetIdFromObject
                // keeps only the first id of each by default.
                list = Selected
                    .OfType<ObjectModel>()
                    .Select(GetIdFromObject)
                    .ToList();
            }

            PersistForCurrentUser(list, PersistencyServiceId);

            // Reloading sets _initial from what was just stored, so IsChanged then compares
            // against the saved state.
            await LoadPersistedFilterOptionAsync();
        }

        /// <summary>
        /// Get the id of the specific object.
        /// </summary>
        /// <param name="objectModel">Object to get the id of</param>
        /// <returns>The first id of the object</returns>
        protected virtual string GetIdFromObject(ObjectModel objectModel)
        {
            return ((CustomObjectModel<ExchangeObject>) objectModel).ObjectId.ObjectIds[0];
        }

        #endregion

        protected override string GetDisplayValue()
        {
            if (string.IsNullOrWhiteSpace(FilterTitleField))
            {
                return string.Empty;
            }

            if (Selected == null || Selected.Count == 0)
            {
                return string.Empty;
            }

            // A null title for an object becomes an empty entry, so titles "A" and null give "A"
            // followed by the separator.
            return string.Join(FilterTitleSeperator,
                Selected.OfType<ObjectModel>().Select(GetTitleForObjectModel));
        }
    }
}
