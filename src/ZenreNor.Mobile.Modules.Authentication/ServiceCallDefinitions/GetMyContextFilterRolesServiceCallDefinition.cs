/*
 * Lists the signed-in user's context filter roles as a collection tagged with the role class id,
 * through the system service at user level, and the attribute names the operation it depends on.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

namespace ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions
{
    /// <summary>
    /// The context filter roles of the signed-in user.
    /// </summary>
    [RequiresHasOperation(typeof(ISystemServiceAsync), nameof(ISystemServiceAsync.GetMyContextFilterRolesAsync))]
    internal sealed class GetMyContextFilterRolesServiceCallDefinition : HasCollectionServiceCallDefinition<ISystemServiceAsync>
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = SystemConfigurationContractConstants.ContextFilterRole.ClassId;

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Query options are built from the context alone, so no data template is requested,
            // and the collection is returned as the service gives it.
            return GetService(context).GetMyContextFilterRolesAsync(CreateQueryOptions(context));
        }
    }
}
