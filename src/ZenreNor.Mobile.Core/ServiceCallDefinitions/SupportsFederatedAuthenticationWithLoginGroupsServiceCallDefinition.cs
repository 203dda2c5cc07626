using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Authentication.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.ServiceCallDefinitions
{
    /// <summary>
    /// Its availability tells whether the server supports federated authentication with log on groups; it is asked before a user is
    /// signed on.
    /// </summary>
    [RequiresHasOperation(typeof(IAuthenticationServiceAsync), nameof(IAuthenticationServiceAsync.SupportsFederatedAuthenticationWithLoginGroupsAsync))]
    internal sealed class SupportsFederatedAuthenticationWithLoginGroupsServiceCallDefinition : HasServiceCallDefinition<IAuthenticationServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.None;

        protected override Task ExecuteCallAsync(ServiceCallContext context) => GetService(context).SupportsFederatedAuthenticationWithLoginGroupsAsync();
    }
}
