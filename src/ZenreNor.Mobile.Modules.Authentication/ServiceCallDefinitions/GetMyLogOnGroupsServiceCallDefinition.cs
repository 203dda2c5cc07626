/*
 * Lists the log-on groups of the signed-in user as a collection tagged with the log-on group class
 * id, calling the system service at user level.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

namespace ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions
{
    /// <summary>
    /// The log-on groups the signed-in user belongs to.
    /// </summary>
    [RequiresHasOperation(typeof(ISystemServiceAsync), nameof(ISystemServiceAsync.GetMyLogOnGroupsForUserAsync))]
    internal sealed class GetMyLogOnGroupsServiceCallDefinition : HasCollectionServiceCallDefinition<ISystemServiceAsync>
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = SystemConfigurationContractConstants.LogOnGroup.ClassId;

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Unlike the other collection call here, the query options name the log-on group's
            // default data template, so that template is passed to the service with the request.
            return GetService(context).GetMyLogOnGroupsForUserAsync(CreateQueryOptions(context, SystemConfigurationContractConstants.LogOnGroup.DataTemplates.Default));
        }
    }
}
