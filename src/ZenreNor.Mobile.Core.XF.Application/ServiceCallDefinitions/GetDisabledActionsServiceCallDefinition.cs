/*
 * Defines the call that fetches disabled actions from the mobile service as a collection at
 * resource level, shaped by a named data template.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Mobile.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Core.XF.Application.ServiceCallDefinitions
{
    /// <summary>
    /// Both attributes must name what ExecuteCallAsync uses: the operation it invokes and the
    /// template it puts into the query options.
    /// </summary>
    [RequiresHasOperation(typeof(IMobileServiceAsync), nameof(IMobileServiceAsync.GetMyDisabledActionsAsync))]
    [RequiresHasDataTemplate(DisabledActionsTemplate)]
    internal sealed class GetDisabledActionsServiceCallDefinition : HasCollectionServiceCallDefinition<IMobileServiceAsync>
    {
        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The query options combine the call context, the disabled actions template and
            // ServiceDataOptions.Base.
            var queryOptions = CreateQueryOptions(context, DisabledActionsTemplate, dataOptions: ServiceDataOptions.Base);
            return GetService(context).GetMyDisabledActionsAsync(queryOptions);
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level { get; } = ClientActionHelperLevel.Resource;

        private const string DisabledActionsTemplate = "DisabledActionsTemplate";
    }
}
