using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.OR.Publics.Filter.Base;

namespace ZenreNor.Mobile.Modules.OR.Filter.Base
{
    public abstract class BaseFilter : Notifier, IBaseFilter
    {
        /// <summary>
        /// Null means the change state must be recalculated on the next read; RaiseHasFilterChanged
        /// sets it back to null.
        /// </summary>
        private bool? _hasFilterChanged;

        /// <inheritdoc />
        public virtual bool HasFilterChanged
        {
            get
            {
                if (!_hasFilterChanged.HasValue)
                {
                    _hasFilterChanged = GetHasFilterChanged();
                }

                return _hasFilterChanged.Value;
            }
        }

        /// <inheritdoc />
        public virtual string FilterTitle => CreateFilterTitle();

        /// <summary>
        /// Seperator to use in between filter options in the title
        /// </summary>
        protected virtual string FilterTitleSeperator => ServiceLocator.Default.GetService<IResourceService>().GetResource("OR", "OR_FilterTitle_Seperator");

        /// <inheritdoc />
        public virtual bool HasActiveFilterOptions => GetHasActiveFilterOptions();

        /// <inheritdoc />
        public abstract IEnumerable<IBaseFilterOption> GetFilterOptions();

        /// <inheritdoc />
        public virtual async Task CancelFilterDataAsync()
        {
            // Cancelling reloads the saved state, which overwrites unsaved selections in every
            // option.
            await LoadPersistedFilterDataAsync();
        }

        /// <inheritdoc />
        public virtual async Task LoadFilterDataAsync()
        {
            await LoadPersistedFilterDataAsync();
        }

        /// <inheritdoc />
        public virtual async Task SaveFilterDataAsync()
        {
            // Options are saved one at a time in the order GetFilterOptions yields them.
            foreach (IBaseFilterOption filterOption in GetFilterOptions())
            {
                if (filterOption != null) // Shouldn't be possible, but if so, just skip filteroption and leave the old value
                {
                    await filterOption.SaveFilterOptionAsync();
                }
            }
        }

        /// <inheritdoc />
        public virtual void RaiseHasFilterChanged()
        {
            // Clearing the cache before raising the notification makes listeners read a freshly
            // calculated value.
            _hasFilterChanged = null; // Reset the filter settings
            RaisePropertyChanged(nameof(HasFilterChanged));
            RaisePropertyChanged(nameof(FilterTitle));
            RaisePropertyChanged(nameof(HasActiveFilterOptions));
        }

        /// <inheritdoc />
        public virtual async Task InitializeServiceCallersAsync()
        {
            foreach (IBaseFilterOption filterOption in GetFilterOptions())
            {
                // Only options that fetch their choices from a service need initialising; the
                // others are skipped.
                if (filterOption is IBaseServiceCallerFilterOption filterServiceCallerOption)
                {
                    await filterServiceCallerOption.InitializeServiceCallerAsync();
                }
            }
        }

        #region PRIVATE METHODS

        /// <summary>
        /// Load the previous state of the filter.
        /// </summary>
        protected virtual async Task LoadPersistedFilterDataAsync()
        {
            foreach (IBaseFilterOption filterOption in GetFilterOptions())
            {
                if (filterOption != null) // Shouldn't be possible, but if so, just skip filteroption and leave the old value
                {
                    await filterOption.LoadPersistedFilterOptionAsync();
                }
            }

            // Loading uses SetSelectedWithoutTrigger, which raises no parent notification, so
            // title and active state are refreshed here once.
            RaisePropertyChanged(nameof(FilterTitle));
            RaisePropertyChanged(nameof(HasActiveFilterOptions));
        }

        /// <summary>
        /// Creates a title for the filter based on all the filter options added.
        /// </summary>
        /// <returns>Title of the filter</returns>
        private string CreateFilterTitle()
        {
            // With no non-blank option titles this gives an empty string.
            return string.Join(FilterTitleSeperator, GetFilterOptionTitles());
        }

        private IEnumerable<string> GetFilterOptionTitles()
        {
            foreach (IBaseFilterOption filterOption in GetFilterOptions())
            {
                if (filterOption != null && // Shouldn't be possible, but if so, just ignore it.
                    !string.IsNullOrWhiteSpace(filterOption.SelectedTitle)) // If title is empty, ignore it
                {
                    yield return filterOption.SelectedTitle;
                }
            }
        }

        /// <summary>
        /// Checks of any of the filteroptions were changed.
        /// </summary>
        /// <returns>True, if any filteroption has changed, false if not</returns>
        private bool GetHasFilterChanged()
        {
            // Any returns false for an empty sequence, and null options count as unchanged.
            return GetFilterOptions().Any(f => f?.IsChanged == true); // If no filteroptions, or all null, skip
        }

        /// <summary>
        /// Checks if one of the filter options has been given a value.
        /// </summary>
        /// <returns>True, if there is an option out of the list of options, false if not.</returns>
        private bool GetHasActiveFilterOptions()
        {
            // An empty list also counts as selected here, because only null means nothing is
            // selected.
            return GetFilterOptions().Any(f => f?.HasSelected == true); // If no filteroptions, or all null, skip
        }

        #endregion
    }
}
