using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;

namespace ZenreNor.Mobile.Modules.Authentication.ServiceCallDefinitions
{
    /// <summary>
    /// The signed-in user's context filter for one context filter role.
    /// </summary>
    [RequiresHasOperation(typeof(ISystemServiceAsync), nameof(ISystemServiceAsync.GetMyContextFilterForContextFilterRoleAsync))]
    internal sealed class GetMyContextFilterForContextFilterRoleServiceCallDefinition : HasObjectServiceCallDefinition<ISystemServiceAsync>
    {
        private readonly string _contextFilterRoleId;

        /// <summary>
        /// The context filter of the role with this id; an empty id asks for the filter without a role.
        /// </summary>
        public GetMyContextFilterForContextFilterRoleServiceCallDefinition(string contextFilterRoleId)
        {
            _contextFilterRoleId = contextFilterRoleId;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = SystemConfigurationContractConstants.ContextFilter.ClassId;

        /// <inheritdoc />
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            return GetService(context).GetMyContextFilterForContextFilterRoleAsync(_contextFilterRoleId, CreateViewOptions(context, SystemConfigurationContractConstants.ContextFilter.DataTemplates.Default));
        }
    }
}
