/*
 * Runs a global action on a repeating order from a given start date and returns the resulting
 * OrderModel. The four references and the start date are fixed in the constructor. On execution
 * the class gets the order service from the context and forwards the repetition, the start date
 * and the global action, together with view options derived from the context. The definition is
 * declared read-write, carries the IPerformLiveCallDuringOfflineMode marker and requires the
 * Orders data template.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using static ZenreNor.Mobile.Modules.Workflow.Constants;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Servicecall for completing an repeatingorder with start date.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.TryGlobalActionForRepetitionOrderAsync))]
    [RequiresHasDataTemplate(RequiredDataTemplates.Orders)]
    public class TryGlobalActionForRepetitionOrderServiceCallDefinition :
        HasServiceCallDefinition<IOrderServiceAsync, OrderModel>, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _orderId;
        private readonly HiXObjectReference _repetitionId;
        /// <summary>
        /// Passed to the service exactly as given; this class applies no time zone conversion or
        /// range check to it.
        /// </summary>
        private readonly DateTime _startDateTime;
        private readonly HiXObjectReference _globalActionId;
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HasMinimal;
        /// <summary>
        /// Declared read-write, unlike the read-only report and widget definitions.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWrite;
        protected override string ResultClassId { get; } = string.Empty;

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="repetitionId">The <see cref="HiXObjectReference"/> to the repetition.</param>
        /// <param name="startDateTime">The date from which the function should be executed.</param>
        /// <param name="globalActionId">The <see cref="HiXObjectReference"/> to the global action.</param>
        /// <param name="orderId">The <see cref="HiXObjectReference"/> to the order.</param>
        public TryGlobalActionForRepetitionOrderServiceCallDefinition(HiXObjectReference orderId, HiXObjectReference repetitionId,
            DateTime startDateTime, HiXObjectReference globalActionId)
        {
            _orderId = orderId;
            _repetitionId = repetitionId;
            _startDateTime = startDateTime;
            _globalActionId = globalActionId;
        }

        /// <inheritdoc/>
        protected override async Task<OrderModel> ExecuteCallAsync(ServiceCallContext context)
        {
            var service = GetService(context);
            // The view options are built from the context alone, with no data template or view
            // name given.
            return await service.TryGlobalActionForRepetitionOrderAsync(_repetitionId, _startDateTime, _globalActionId,
                CreateViewOptions(context));
        }
    }
}
