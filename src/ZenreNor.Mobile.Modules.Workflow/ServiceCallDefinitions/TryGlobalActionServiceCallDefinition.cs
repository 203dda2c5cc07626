/*
 * Applies a global action to an order through the order service and returns the updated
 * OrderModel. It also takes part in caching. Inputs exposes the order and global action references
 * as the values that identify this call. GenerateMutation describes how the cached order changes:
 * it sets the order's IsCompleted field according to whether the action matches the AFG constant.
 * Both references are fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using static ZenreNor.Mobile.Modules.Workflow.Constants;
using ZenreNor.Mobile.Modules.Workflow.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using ZenreNor.PlatformServices.Workflow.Contracts.Models;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <inheritdoc cref="HasServiceCallDefinition{TService,TResult}" />
    /// <summary>
    /// Rerpesents the definition of the servicecall that applies a globalaction to an order.
    /// </summary>
    [FriendlyName("Workflow", "TryGlobalActionServiceCallDefinition_Name")]
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.TryGlobalActionAsync))]
    internal class TryGlobalActionServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, OrderModel>, ISupportsCache, ISupportsMutation, IPerformLiveCallDuringOfflineMode
    {
        private readonly HiXObjectReference _orderId;
        private readonly HiXObjectReference _globalActionId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.HasMinimal;

        protected override string ResultClassId { get; } = "ORDERCOM_ORDER";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode
            => ServiceCallDefinitionDataAccessMode.ReadWrite;

        /// <summary>
        /// Evaluated lazily through yield, so each enumeration reads the fields again. Because both
        /// fields are readonly, the yielded pair is the same every time.
        /// </summary>
        public IEnumerable<CacheInput> Inputs
        {
            get
            {
                yield return CacheInput.For("orderId", _orderId);
                yield return CacheInput.For("globalActionId", _globalActionId);
            }
        }

        /// <summary>
        /// ctor
        /// </summary>
        public TryGlobalActionServiceCallDefinition(HiXObjectReference orderId, HiXObjectReference globalActionId)
        {
            _orderId = orderId;
            _globalActionId = globalActionId;
        }

        /// <inheritdoc/>
        protected override async Task<OrderModel> ExecuteCallAsync(ServiceCallContext context)
        {
            var service = GetService(context);
            return await service.TryGlobalActionAsync(_orderId, _globalActionId, CreateViewOptions(context));
        }

        /// <inheritdoc />
        /// <summary>
        /// Generates an <see cref="T:ZenreNor.Mobile.Core.Data.Cache.IMutationBuilder" /> that determines how this service call definition modifies the cache for the specified data source.
        /// </summary>
        /// <param name="factory">The factory.</param>
        public IMutationBuilder GenerateMutation(IMutationFactory factory)
        {
            // The mutation targets the cached object identified by the order reference, not the
            // global action.
            var builder = factory.Update(_orderId);

            // Only the first object id of the action reference is compared with
            // Constants.GlobalActions.AFG. For example, an action whose first id equals AFG gives
            // true, and any other first id gives false.
            var isComplete = _globalActionId.ObjectIds.FirstOrDefault() == Constants.GlobalActions.AFG;
            // The field is written in every case, so a non-matching action sets IsCompleted to
            // false instead of leaving it as it was.
            builder.MutateField("IsCompleted", ExchangeFieldValueType.Boolean, isComplete);

            return builder;
        }
    }
}
