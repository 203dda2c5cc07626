/*
 * Fetches the order that a repetition yields for one start moment: the constructor stores the
 * repetition reference and start time, and ExecuteCallAsync builds view options named "Orders"
 * from the call context and passes all three to GetRepetitionOrderForStartMomentAsync, returning
 * the ExchangeObject it gets back.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    internal class GetRepetitionOrderServiceCallDefinition : HasObjectServiceCallDefinition<IOrderServiceAsync>
    {
        private readonly HiXObjectReference _repetitionId;
        private readonly DateTime _startDateTime;

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.DirectOperationMHADataNeededAssumed; }
        }

        protected override string ResultClassId { get; } = "ORDERCOM_ORDER";

        public GetRepetitionOrderServiceCallDefinition(HiXObjectReference repetitionId, DateTime startDateTime)
        {
            _repetitionId = repetitionId;
            _startDateTime = startDateTime;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The "Orders" name is passed here, whereas the same lookup inside
            // GlobalActionServiceCallDefinition calls CreateViewOptions with the context alone.
            var options = CreateViewOptions(context, "Orders");

            return await GetService(context).GetRepetitionOrderForStartMomentAsync(_repetitionId, _startDateTime, options);
        }
    }
}
