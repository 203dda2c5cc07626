/*
 * Lets the user choose a context filter role. DoSelectContextFilterRole returns a show-view result
 * that routes to GetSelectContextFilterRoleViewModelPair by name and passes the roles as its
 * argument, and that method builds the view model from them.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Authentication.Publics.Views;
using ZenreNor.Mobile.Modules.Authentication.ViewModels;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Authentication.Controllers
{
    [DisableConfig]
    internal class ContextFilterController : ActionController
    {
        public ViewResult GetSelectContextFilterRoleViewModelPair(IEnumerable<IObjectModel> contextFilterRoles)
        {
            return new ViewResult<ISelectContextFilterRoleView>(() => new SelectContextFilterRolesViewModel(contextFilterRoles));
        }

        public ShowViewResult<IContextFilterRole?> DoSelectContextFilterRole(
            IEnumerable<IObjectModel> contextFilterRoles,
            ShowViewMode viewMode)
        {
            // The route combines the controller Name with nameof, and the roles go in the argument
            // array; animation is off and the caller picks the view mode.
            return new ShowViewResult<IContextFilterRole?>($"{Name}/{nameof(GetSelectContextFilterRoleViewModelPair)}", new object[] { contextFilterRoles })
            {
                IsAnimated = false,
                Mode = viewMode
            };
        }
    }
}
