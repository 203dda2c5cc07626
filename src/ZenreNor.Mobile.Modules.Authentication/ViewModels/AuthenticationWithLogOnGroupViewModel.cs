/*
 * Adds log-on group selection to authentication view models. The group list is fetched through the
 * log-on group repository's service caller. Only when that list holds at least one entry is the
 * LogOnGroup/DoSelectLogOnGroup action run with it, and that action's result becomes the selected
 * group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Authentication.Helpers;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Modules.Authentication.Publics.Repositories;
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Authentication.ViewModels
{
    internal abstract class AuthenticationWithLogOnGroupViewModel<TAuthenticationMethod> : BaseAuthenticationViewModel<TAuthenticationMethod>
        where TAuthenticationMethod : AuthenticationMethod
    {
        protected override async Task<IObjectModel> GetSelectedLogOnGroupAsync()
        {
            var logOnGroups = await GetLogOnGroups();
            // A null or empty list skips the selection action and yields null.
            if (logOnGroups != null && logOnGroups.Any())
            {
                return await ActionLink.ExecuteAsync<IObjectModel>("LogOnGroup/DoSelectLogOnGroup", logOnGroups);
            }
            return null;
        }

        private async Task<IEnumerable<IObjectModel>> GetLogOnGroups()
        {
            var serviceCaller = RepositoryService.GetRepository<ILogOnGroupRepository>().GetMyLogOnGroupsServiceCaller();
            // With no caller available, the empty list makes the override above return null.
            if (serviceCaller == null)
            {
                return Enumerable.Empty<IObjectModel>();
            }

            SetCallingContext(serviceCaller);
            var logOnGroups = await serviceCaller.ExecuteAsync();
            return logOnGroups.Result;
        }
    }
}
