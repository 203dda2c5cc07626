using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Views;
using ZenreNor.Mobile.Modules.Authentication.ViewModels;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Authentication.Controllers
{
    /// <summary>
    /// Controller for managing log on group selection dialogs.
    /// </summary>
    [DisableConfig]
    public class LogOnGroupController : ActionController
    {
        /// <summary>
        /// Gets the select log on groups view view model pair.
        /// </summary>
        /// <param name="logOnGroups">The log on groups.</param>
        /// <returns>The select log on group view view model pair.</returns>
        public ViewResult GetSelectLogOnGroupViewModelPair(IEnumerable<IObjectModel> logOnGroups)
        {
            // The groups go to the view model when the view is built. The result is the group the
            // user picks, or null.
            return new ViewResult<ISelectLogOnGroupView>(() => new SelectLogOnGroupViewModel(logOnGroups));
        }

        /// <summary>
        /// Displays the select log on group view.
        /// </summary>
        /// <param name="logOnGroups">The log on groups.</param>
        /// <returns>The selected <see cref="ILogOnGroup"/>.</returns>
        public ShowViewResult<ILogOnGroup?> DoSelectLogOnGroup(IEnumerable<IObjectModel> logOnGroups)
        {
            // The groups travel as the single action argument to GetSelectLogOnGroupViewModelPair,
            // so that method must keep a matching parameter list.
            return new ShowViewResult<ILogOnGroup?>($"{Name}/{nameof(GetSelectLogOnGroupViewModelPair)}", new object[] { logOnGroups })
            {
                // The picker is always shown as a modal, unlike the context filter picker, whose
                // mode the caller chooses.
                Mode = ShowViewMode.Modal
            };
        }
    }
}
