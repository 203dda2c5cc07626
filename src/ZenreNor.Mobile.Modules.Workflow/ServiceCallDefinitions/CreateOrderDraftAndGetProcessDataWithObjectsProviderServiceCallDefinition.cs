/*
 * Creates an order draft from an order definition and returns its process data as an
 * ExchangeObject. Which of three service operations is called depends on the optional ids that
 * were given. An objects provider id wins and is sent together with the linked object id.
 * Otherwise a linked object id selects the linked-object operation, and with neither id only the
 * definition id is sent.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Create an order and retrieve the process data with the objects provided by the objectsProviderId.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.CreateOrderDraftAndGetProcessDataWithObjectsProviderAsync))]
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.CreateOrderDraftAndGetProcessDataWithLinkedObjectAsync))]
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.CreateOrderDraftAndGetProcessDataAsync))]
    [RequiresHasDataTemplate(dataTemplate)]
    internal class CreateOrderDraftAndGetProcessDataWithObjectsProviderServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ModificationAccess;

        private const string dataTemplate = "WorkflowProcessData";
        private HiXObjectReference _definitionId;
        private HiXObjectReference _linkedObjectId;
        /// <summary>
        /// Optional. When it is non-null, it alone picks the operation, whatever _linkedObjectId
        /// holds. The constructor takes it before linkedObjectId, so callers must keep that order.
        /// </summary>
        private HiXObjectReference _objectsProviderId;
        private string _view;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "ORDERCOM_PROCDATA";

        /// <summary>
        /// Creates a new <see cref="CreateOrderDraftAndGetProcessDataWithObjectsProviderServiceCallDefinition"/>.
        /// </summary>
        /// <param name="definitionId">Id of the orderdefinition.</param>
        /// <param name="objectsProviderId">The objects provider to run.</param>
        /// <param name="linkedObjectId">Exch structure of the object linked to the order in the application.</param>
        /// <param name="view">The desired view of the call.</param>
        public CreateOrderDraftAndGetProcessDataWithObjectsProviderServiceCallDefinition(
            HiXObjectReference definitionId,
            HiXObjectReference objectsProviderId,
            HiXObjectReference linkedObjectId,
            string view)
        {
            _definitionId    = definitionId;
            _linkedObjectId  = linkedObjectId;
            _objectsProviderId = objectsProviderId;
            _view            = view;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Order;

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var serviceViewOptions = CreateViewOptions(context, dataTemplate, _view);
            // Set after the options are built and before any branch, so all three calls ask for
            // object validation. CreateOrderAndRetrieveFirstStepServiceCallDefinition does not set
            // this flag.
            serviceViewOptions.ValidateObjects = true;

            // Example: provider P and no linked object sends (definition, P, null) to the
            // objects-provider operation. No provider but linked object L sends (definition, L) to
            // the linked-object operation.
            if (_objectsProviderId != null)
                return await GetService(context).CreateOrderDraftAndGetProcessDataWithObjectsProviderAsync(_definitionId, _objectsProviderId, _linkedObjectId, serviceViewOptions);

            if (_linkedObjectId != null)
                return await GetService(context).CreateOrderDraftAndGetProcessDataWithLinkedObjectAsync(_definitionId, _linkedObjectId, serviceViewOptions);

            // Reached only when both optional ids are null.
            return await GetService(context).CreateOrderDraftAndGetProcessDataAsync(_definitionId, serviceViewOptions);
        }
    }
}
