using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;

namespace ZenreNor.Mobile.Modules.OR.Filter.Base
{
    public abstract class BaseFilterOption<T> : Notifier, IBaseFilterOption<T>
    {
        #region Fields

        private readonly IBaseFilter _filterData;
        private ZenreNor.Mobile.Core.Filtering.Filter _filter;

        /// <summary>
        /// _initial holds the last loaded value, and IsChanged compares the current selection
        /// against it.
        /// </summary>
        protected T _initial;
        protected T _selected;

        #endregion

        #region Abstract properties

        /// <inheritdoc />
        public abstract string SelectedTitle { get; }

        /// <summary>
        /// Key to use when persisting.
        /// </summary>
        protected abstract string PersistencyServiceId { get; }

        /// <summary>
        /// Resource key of the ViewCell that should be used to display this filter.
        /// </summary>
        public abstract string TableViewViewCellResourceKey { get; }

        #endregion

        #region Abstract methods

        /// <inheritdoc />
        public abstract Task LoadPersistedFilterOptionAsync();

        /// <inheritdoc />
        public abstract Task SaveFilterOptionAsync();

        /// <summary>
        /// Method to check if the current filteroption has changed
        /// </summary>
        /// <returns>True if option has been changed, false if not</returns>
        protected abstract bool IsFilterOptionChanged(T initialValue, T newValue);

        /// <inheritdoc />
        public abstract Task<bool> IsFilterOptionActiveAsync();

        /// <summary>
        /// Creates the filter object
        /// </summary>
        /// <returns>The filter</returns>
        protected abstract ZenreNor.Mobile.Core.Filtering.Filter CreateFilter();

        #endregion

        #region Access to frequently used services

        /// <summary>
        /// These are looked up from the service locator on every access and are never cached.
        /// </summary>
        protected static IPersistencyService PersistencyService => ServiceLocator.Default.GetService<IPersistencyService>();
        protected static IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();
        protected static IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        #endregion

        /// <summary>
        /// Constructor that needs to have the parent instance of the filter, so it can validate if the filter has been changed.
        /// </summary>
        /// <param name="filterData">Parent of this filteroption</param>
        protected BaseFilterOption(IBaseFilter filterData)
        {
            // The parent may be null; Selected only notifies it when it is a BaseFilter.
            _filterData = filterData;
        }

        #region Properties

        /// <inheritdoc />
        public virtual T Selected
        {
            get => _selected;
            set
            {
                // May seem unnecessary, but is needed to update the UI when the Selected value is cleared.
                _selected = CoerceValue(_filterData, value);
                // This runs before the notifications so that dependent options are updated first.
                OnFilterValueChanged(_filterData);
                RaisePropertyChanged(nameof(Selected));
                RaisePropertyChanged(nameof(HasSelected));
                // Notifying the parent resets its cached change flag, so HasFilterChanged is
                // recalculated on the next read.
                if (_filterData is BaseFilter bf)
                {
                    bf.RaiseHasFilterChanged();
                }
            }
        }

        /// <summary>
        /// Indicates whether the selected value differs from the initially loaded value.
        /// </summary>
        public bool IsChanged => IsFilterOptionChanged(_initial, Selected);

        /// <inheritdoc />
        public bool HasSelected => Selected != null;

        #endregion

        #region Coercing and changed methods

        /// <summary>
        /// Virtual method to add additional behavior when the filter selection has changed. Used to update other parts of the filter based on the new value.
        /// </summary>
        /// <param name="filterData">Parent of this filteroption</param>
        protected virtual void OnFilterValueChanged(IBaseFilter filterData)
        {
        }

        /// <summary>
        /// Virtual method used to overrule the set value of the filter. 
        /// </summary>
        /// <param name="filterData">Parent of this filteroption</param>
        /// <param name="newValue">Value to set</param>
        /// <returns>Some other value or the same value, based on the desired behavior</returns>
        protected virtual T CoerceValue(IBaseFilter filterData, T newValue)
        {
            // Default behavior is to return the same value
            return newValue;
        }

        /// <summary>
        /// Used while loading: it skips coercion, OnFilterValueChanged and the parent notification,
        /// so a load does not mark the filter as changed.
        /// </summary>
        internal void SetSelectedWithoutTrigger(T selected)
        {
            _selected = selected;
            RaisePropertyChanged(nameof(Selected));
        }

        #endregion

        #region Persisting

        protected static Tobject GetObjectForCurrentUser<Tobject>(string objectId)
        {
            return PersistencyService.GetObjectForCurrentUser<PersistedWrapper, Tobject>(objectId);
        }

        /// <summary>
        /// Each call replaces the stored value for this id for the current user.
        /// </summary>
        protected static void PersistForCurrentUser(object data, string objectId)
        {
            PersistencyService.PersistForCurrentUser(new PersistedWrapper(data, objectId, null));
        }

        #endregion

        /// <inheritdoc />
        public ZenreNor.Mobile.Core.Filtering.Filter Filter
        {
            get
            {
                // The filter is created once, on first use, and then reused even if the selection
                // changes later.
                if (_filter == null)
                {
                    _filter = CreateFilter();
                }

                return _filter;
            }
        }
    }
}
