using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;

namespace ZenreNor.Mobile.Modules.OR.Filter.Base
{
    /// <summary>
    /// Base service call definition for single select filter options
    /// </summary>
    /// <typeparam name="T">Type of the filter option</typeparam>
    public abstract class BaseSingleSelectServiceCallDefinition<T> : BaseServiceCallerFilterOption<T, T>
    {
        /// <summary>
        /// Determines if the value's Id matches the given id
        /// </summary>
        /// <param name="value">Value to be tested</param>
        /// <param name="id">Id to be matched</param>
        /// <returns>True if the value's Id matches the given Id</returns>
        protected abstract bool IsIdOfObject(T value, string id);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filterData">Filter data of the to be used filter</param>
        /// <param name="serviceCaller">Service caller to be used by this service call definition</param>
        protected BaseSingleSelectServiceCallDefinition(IBaseFilter filterData,IServiceCaller<IEnumerable<T>> serviceCaller)
            : base(filterData, serviceCaller)
        {
        }

        /// <summary>
        /// Loads the persisted filter option of the logged in user
        /// </summary>
        /// <returns>Task</returns>
        public override async Task LoadPersistedFilterOptionAsync()
        {
            // The persisted value is the Id string written by SaveFilterOptionAsync; null or empty
            // means nothing was chosen.
            var id = GetObjectForCurrentUser<string>(PersistencyServiceId);

            // With no stored Id both the initial and the selected value are reset, so a cleared
            // filter does not keep an earlier choice.
            if (string.IsNullOrEmpty(id))
            {
                _initial = default;
                SetSelectedWithoutTrigger(default);
                return;
            }

            // The data source is only fetched when it has not been received yet, so repeated loads
            // reuse the list already retrieved.
            if (ServiceCaller.RetrievalStatus == DataRetrievalStatus.NotReceived)
            {
                await ServiceCaller.ExecuteAsync();
            }

            // If the stored Id is no longer in the data source, the selection becomes default
            // instead of failing.
            var persistedObject = ServiceCaller.DataSource.FirstOrDefault(obj => IsIdOfObject(obj, id));
            // _initial is kept equal to the selection so the restored state counts as the starting
            // point.
            _initial = persistedObject;
            SetSelectedWithoutTrigger(persistedObject);
        }

        /// <summary>
        /// Saves the selected filter option for the logged in user
        /// </summary>
        /// <returns>Task</returns>
        public async override Task SaveFilterOptionAsync()
        {
            // An empty string is stored when nothing is selected or the selection is not an
            // ObjectModel, which the loader reads back as "no selection".
            var persistValue = string.Empty;
            if (Selected is ObjectModel objectModel)
            {
                persistValue = objectModel[IdField].Value as string;
            }
            PersistForCurrentUser(persistValue, PersistencyServiceId);
            // Reloading after saving makes the selection match exactly what was persisted,
            // resolved against the current data source.
            await LoadPersistedFilterOptionAsync();
        }

        /// <inheritdoc />
        protected override string GetDisplayValue()
        {
            // Without a title field no text can be looked up, so an empty display value is shown.
            if (string.IsNullOrWhiteSpace(FilterTitleField))
            {
                return string.Empty;
            }

            var selectedObject = Selected as ObjectModel;
            if (selectedObject == null)
            {
                return string.Empty;
            }

            // A missing field yields null here rather than an empty string.
            return selectedObject[FilterTitleField]?.DisplayValue;
        }
    }
}
