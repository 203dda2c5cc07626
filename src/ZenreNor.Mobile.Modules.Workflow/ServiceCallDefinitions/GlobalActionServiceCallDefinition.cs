/*
 * Runs a global action on a single order and returns that order as a read-mode, cacheable call.
 * When the stored order reference is virtual, ExecuteCallAsync first resolves it to a real object
 * id through the repetition and start moment and writes that id back to _orderId. It then wraps
 * the id in a one-item ORDERCOM_ORDER collection for DoGlobalActionAsync. The four constructor
 * values form the cache inputs, and DefaultResult builds a root object keyed on the current order
 * reference.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Workflow.Extensions;
using ZenreNor.PlatformServices.Shared.Common;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    [FriendlyName("Workflow", "GlobalActionServiceCallDefinition_Name")]
    internal class GlobalActionServiceCallDefinition : HasObjectServiceCallDefinition<IOrderServiceAsync>, ISupportsCache
    {
        /// <summary>
        /// Not readonly because ExecuteCallAsync overwrites it with the resolved id of a virtual
        /// order; the cache inputs and DefaultResult read whichever value it holds at that moment.
        /// </summary>
        private HiXObjectReference _orderId;
        private readonly HiXObjectReference _repetitionId;
        private readonly DateTime _startDateTime;
        private readonly HiXObjectReference _globalActionId;

        protected override ClientActionHelperLevel Level
        {
            get { return ClientActionHelperLevel.DirectOperationMHADataNeededAssumed; }
        }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
        {
            get { return ServiceCallDefinitionDataAccessMode.Read; }
        }

        IEnumerable<CacheInput> ISupportsCache.Inputs
        {
            get
            {
                // The order id is yielded as it stands when the inputs are enumerated, so the
                // inputs read before and after a virtual id is resolved may differ.
                yield return CacheInput.For("orderId", _orderId);
                yield return CacheInput.For("repetitionId", _repetitionId);
                yield return CacheInput.For("startDateTime", _startDateTime);
                yield return CacheInput.For("globalActionId", _globalActionId);
            }
        }

        protected override string ResultClassId { get; } = "ORDERCOM_ORDER";

        public GlobalActionServiceCallDefinition(HiXObjectReference orderId, HiXObjectReference repetitionId, DateTime startDateTime, HiXObjectReference globalActionId)
        {
            _orderId = orderId;
            _repetitionId = repetitionId;
            _startDateTime = startDateTime;
            _globalActionId = globalActionId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            if (_orderId.IsVirtual())
            {
                //The ObjectID needs to be fetched for a repetitive order
                _orderId = (await GetService(context).GetRepetitionOrderForStartMomentAsync(_repetitionId, _startDateTime, CreateViewOptions(context))).ObjectId;
            }

            var viewOptions = CreateQueryOptions(context, "Orders");

            // Single throws unless the service returns exactly one object, which matches the
            // one-item collection sent.
            return (await GetService(context).DoGlobalActionAsync(new HiXCollectionReference("ORDERCOM_ORDER") { _orderId }, _globalActionId, viewOptions)).Single();
        }

        protected override ExchangeObject DefaultResult
        {
            get
            {
                var creator = new ExchangeObjectCreator();
                var key = creator.CreateObjectKey(_orderId);

                return creator.CreateRootObject(key);
            }
        }
    }
}
