using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Create an order and retrieve the process data for the first step.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.CreateOrderDraftAndGetProcessDataAsync))]
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.CreateOrderDraftAndGetProcessDataWithLinkedObjectAsync))]
    [RequiresHasDataTemplate(dataTemplate)]
    internal class CreateOrderAndRetrieveFirstStepServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>
    {
        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ModificationAccess;

        private const string dataTemplate = "WorkflowProcessData";
        private HiXObjectReference _definitionId;
        private HiXObjectReference _linkedObjectId;
        private string _view;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "ORDERCOM_PROCDATA";

        /// <summary>
        /// Creates a new <see cref="CreateOrderAndRetrieveFirstStepServiceCallDefinition"/>.
        /// </summary>
        /// <param name="definitionId">Id of the orderdefinition.</param>
        /// <param name="linkedObjectId">Exch structure of the object linked to the order in the application.</param>
        /// <param name="view">The desired view of the call.</param>
        public CreateOrderAndRetrieveFirstStepServiceCallDefinition(HiXObjectReference definitionId, HiXObjectReference linkedObjectId, string view)
        {
            _definitionId   = definitionId;
            _linkedObjectId = linkedObjectId;
            _view           = view;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Order;

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var serviceViewOptions = CreateViewOptions(context, dataTemplate, _view);

            // A linked object selects the linked variant; both operations are required by the
            // attributes, since either may be called.
            if (_linkedObjectId != null)
                return await GetService(context).CreateOrderDraftAndGetProcessDataWithLinkedObjectAsync(_definitionId, _linkedObjectId, serviceViewOptions);

            return await GetService(context).CreateOrderDraftAndGetProcessDataAsync(_definitionId, serviceViewOptions);
        }
    }
}
