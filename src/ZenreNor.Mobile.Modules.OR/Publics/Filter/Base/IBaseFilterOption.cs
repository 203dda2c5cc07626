using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.OR.Publics.Filter.Base
{
    /// <summary>
    /// An option of a filter, whose choice is kept for the current user.
    /// </summary>
    public interface IBaseFilterOption
    {
        /// <summary>
        /// The title of the chosen value.
        /// </summary>
        string SelectedTitle { get; }

        /// <summary>
        /// Whether the choice differs from the persisted one.
        /// </summary>
        bool IsChanged { get; }

        /// <summary>
        /// Whether a value is chosen.
        /// </summary>
        bool HasSelected { get; }

        /// <summary>
        /// The resource key of the cell that shows the option.
        /// </summary>
        string TableViewViewCellResourceKey { get; }

        /// <summary>
        /// The filter shown in the filter screen for the option.
        /// </summary>
        ZenreNor.Mobile.Core.Filtering.Filter Filter { get; }

        /// <summary>
        /// Loads the persisted choice.
        /// </summary>
        Task LoadPersistedFilterOptionAsync();

        /// <summary>
        /// Persists the choice.
        /// </summary>
        Task SaveFilterOptionAsync();

        /// <summary>
        /// Whether the option can be used with the server.
        /// </summary>
        Task<bool> IsFilterOptionActiveAsync();
    }
}
