/*
 * Retrieves the order fields object for a given reference from the order configuration service.
 * The reference is stored at construction. On execution the class builds view options from the
 * OrderFields data template and then calls the service. The definition requires that template and
 * carries the IPerformLiveCallDuringOfflineMode marker.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using static ZenreNor.Mobile.Modules.Workflow.Constants;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Retrieves the Orderfields for the given objectID.
    /// </summary>
    /// <seealso cref="ZenreNor.Mobile.Core.Data.Has.HasServiceCallDefinition{ZenreNor.PlatformServices.Workflow.Contracts.IOrderConfigurationServiceAsync, ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject}" />
    [RequiresHasOperation(typeof(IOrderConfigurationServiceAsync), nameof(IOrderConfigurationServiceAsync.GetOrderFieldsAsync))]
    [RequiresHasDataTemplate(RequiredDataTemplates.OrderFields)]
    internal class WorkflowOrderFieldsServiceCallDefinition : HasServiceCallDefinition<
        IOrderConfigurationServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        /// <summary>
        /// Passed to the service unchanged; it is not checked for null here.
        /// </summary>
        private HiXObjectReference _orderFieldsId;

        protected override string ResultClassId { get; } = "ORDERCOM_FIELDS";

        /// <inheritdoc />
        /// <summary>Initializes a new instance of the <see cref="WorkflowOrderFieldsServiceCallDefinition" /> class.</summary>
        /// <param name="orderFieldsId">The order fields id.</param>
        public WorkflowOrderFieldsServiceCallDefinition(
            HiXObjectReference orderFieldsId)
        {
            _orderFieldsId = orderFieldsId;
        }

        /// <summary>
        /// Uses the HasLimited level, like the report lookups, instead of the HasMinimal level used
        /// by the TryGlobalAction and validate definitions.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HasLimited;

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var service = GetService(context);
            // Only the data template is named here; no view is passed, unlike
            // ValidateOrderServiceCallDefinition.
            var serviceViewOptions = CreateViewOptions(context, RequiredDataTemplates.OrderFields);

            return await service.GetOrderFieldsAsync(_orderFieldsId, serviceViewOptions);
        }
    }
}
