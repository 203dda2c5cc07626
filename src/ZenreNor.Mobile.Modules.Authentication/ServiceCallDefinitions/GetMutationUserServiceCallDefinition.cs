/*
 * Fetches the user that mutations are recorded under, as one exchange object tagged with the user
 * class id, through the system service at user level. The attribute ties this definition to the
 * service operation it calls.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

namespace ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions
{
    /// <summary>
    /// The user that mutations are recorded under for the current session.
    /// </summary>
    [RequiresHasOperation(typeof(ISystemServiceAsync), nameof(ISystemServiceAsync.GetCurrentMutationUserAsync))]
    internal sealed class GetMutationUserServiceCallDefinition : HasObjectServiceCallDefinition<ISystemServiceAsync>
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = SystemConfigurationContractConstants.User.ClassId;

        /// <inheritdoc />
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Query options come from the context alone, with no named data template, unlike the
            // log-on groups call, which passes its default one.
            return GetService(context).GetCurrentMutationUserAsync(CreateQueryOptions(context));
        }
    }
}
