using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.OR.Publics.Filter.Base
{
    /// <summary>
    /// A filter made of filter options whose choices are kept for the current user.
    /// </summary>
    public interface IBaseFilter
    {
        /// <summary>
        /// Whether any filter option differs from its persisted choice.
        /// </summary>
        bool HasFilterChanged { get; }

        /// <summary>
        /// The titles of the chosen filter options, joined.
        /// </summary>
        string FilterTitle { get; }

        /// <summary>
        /// Whether any filter option has a choice.
        /// </summary>
        bool HasActiveFilterOptions { get; }

        /// <summary>
        /// The filter options of the filter.
        /// </summary>
        IEnumerable<IBaseFilterOption> GetFilterOptions();

        /// <summary>
        /// Drops the unsaved choices by loading the persisted ones.
        /// </summary>
        Task CancelFilterDataAsync();

        /// <summary>
        /// Loads the persisted choices of the filter options.
        /// </summary>
        Task LoadFilterDataAsync();

        /// <summary>
        /// Persists the choices of the filter options.
        /// </summary>
        Task SaveFilterDataAsync();

        /// <summary>
        /// Recomputes whether the filter has changed and reports it.
        /// </summary>
        void RaiseHasFilterChanged();

        /// <summary>
        /// Runs the service callers of the filter options that have one.
        /// </summary>
        Task InitializeServiceCallersAsync();
    }
}
