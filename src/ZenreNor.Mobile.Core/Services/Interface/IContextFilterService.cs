using ZenreNor.Mobile.Core.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Selection can involve the user. SelectContextFilterRolesIfAvailableAsync and
    /// GetCurrentContextFilterAsync only complete once a role has been selected, so awaiting them
    /// may wait on user input. GetCurrentContextFilterRole returns at once and falls back to the
    /// first selectable role when none has been chosen. Handlers of SelectedContextFilterChanged
    /// are asynchronous.
    /// </summary>
    public interface IContextFilterService
    {
        /// <summary>
        /// Event that is triggered when the context filter selection has changed.
        /// </summary>
        event AsyncEventHandler<System.EventArgs> SelectedContextFilterChanged;

        /// <summary>
        /// Gets the context filter role currently selected by the user.
        /// If no filter is selected the first item in the selectableRoles is selected as currently selected context filter role.
        /// </summary>
        /// <returns>Returns the context filter role or default if 'default' is selected</returns>
        IObjectModel GetCurrentContextFilterRole();

        /// <summary>
        /// Get the selectable context filter roles.
        /// </summary>
        /// <returns>Returns the selectable context filter roles.</returns>
        IEnumerable<IObjectModel> GetContextFilterRoles();

        /// <summary>
        /// Ask the user to select the current context filter role if this is possible.
        /// </summary>
        /// <returns>The awaitable task that can only be completed if a context filter role has been selected.</returns>
        Task SelectContextFilterRolesIfAvailableAsync();

        /// <summary>
        /// Gets the currently selected context may ask the user to select a context.
        /// </summary>
        /// <returns>The awaitable task that can only be completed if a context filter role has been selected.</returns>
        Task<IObjectModel> GetCurrentContextFilterAsync();

        /// <summary>
        /// Filter a collection of <see cref="IObjectModel"/> using the context filter.
        /// When the context filter is not present the collection is filtered with the current environment.
        /// </summary>
        /// <param name="unfilteredCollection">Unfiltered collection to filter on the context filter.</param>
        /// <returns>Returns a filtered <see cref="IEnumerable{IObjectModel}"/> to use.</returns>

        Task<IEnumerable<IObjectModel>> FilterOnContextFilterRoleAsync(IEnumerable<IObjectModel> unfilteredCollection);
    }
}
