/*
 * Runs a global action through TryGlobalActionAsync on the order that a repetition yields for a
 * start moment. Unlike GlobalActionServiceCallDefinition, ExecuteCallAsync resolves the order id
 * on every run, whatever order id was passed in. It overwrites _orderId with the resolved id and
 * hands it, the action id and new view options to the service. The result class id is empty.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Two attributes, one for each of the two service methods that ExecuteCallAsync calls.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.TryGlobalActionAsync))]
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.GetRepetitionOrderForStartMomentAsync))]
    public class TryGlobalActionForRepetitionOrderOldServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, OrderModel>, IPerformLiveCallDuringOfflineMode
    {
        private HiXObjectReference _orderId;
        private readonly HiXObjectReference _repetitionId;
        private readonly DateTime _startDateTime;
        private readonly HiXObjectReference _globalActionId;

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.DirectOperationMHADataNeededAssumed; }
        }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Read;

        protected override string ResultClassId { get; } = String.Empty;

        public TryGlobalActionForRepetitionOrderOldServiceCallDefinition(HiXObjectReference orderId, HiXObjectReference repetitionId, DateTime startDateTime, HiXObjectReference globalActionId) 
        {
            _orderId = orderId;
            _repetitionId = repetitionId;
            _startDateTime = startDateTime;
            _globalActionId = globalActionId;
        }

        protected override async Task<OrderModel> ExecuteCallAsync(ServiceCallContext context)
        {
            //The ObjectID needs to be fetched for a repetitive order
            _orderId = (await GetService(context).GetRepetitionOrderForStartMomentAsync(_repetitionId, _startDateTime, CreateViewOptions(context))).ObjectId;

            // Two round trips per run: the lookup's ObjectId replaces _orderId, so running the
            // call again looks the order up again and overwrites the field once more.
            var viewOptions = CreateViewOptions(context);

            return await GetService(context).TryGlobalActionAsync(_orderId, _globalActionId, viewOptions);
        }
    }
}
