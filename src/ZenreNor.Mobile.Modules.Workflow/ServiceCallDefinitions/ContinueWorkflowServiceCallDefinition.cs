using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions
{
    /// <summary>
    /// Continues workflow with processdata values.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), nameof(IOrderServiceAsync.ContinueWorkflowAsync))]
    [RequiresHasDataTemplate(dataTemplate)]
    internal class ContinueWorkflowServiceCallDefinition : HasServiceCallDefinition<IOrderServiceAsync, ExchangeObject>, IPerformLiveCallDuringOfflineMode
    {
        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ModificationAccess;

        /// <summary>
        /// Also named by the RequiresHasDataTemplate attribute, so the response always uses this
        /// template whatever is passed to the constructor.
        /// </summary>
        private const string dataTemplate = "WorkflowProcessData";
        private string _view;
        private HiXObjectReference _workflowProcessDataId;
        private Dictionary<HiXObjectReference, PostValue> _results;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "ORDERCOM_PROCDATA";

        /// <summary>
        /// Creates a new <see cref="ContinueWorkflowServiceCallDefinition"/>.
        /// </summary>
        /// <param name="workflowProcessDataId">Id of the processeddata for the request.</param>
        /// <param name="results">Results matching the elements in the given process data element.</param>
        /// <param name="dataTemplate">
        /// Not used; the response always uses the process data template.
        /// </param>
        /// <param name="view">View for the response.</param>
        public ContinueWorkflowServiceCallDefinition(
            HiXObjectReference workflowProcessDataId,
            Dictionary<HiXObjectReference, PostValue> results,
            string dataTemplate = null,
            string view         = null)
        {
            // The dataTemplate argument is deliberately not stored; the constant above is always
            // used.
            _workflowProcessDataId = workflowProcessDataId;
            _results               = results;
            _view                  = view;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Order;

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var serviceViewOptions = CreateViewOptions(context, dataTemplate, _view);

            // The results are keyed by the references of the elements in the process data, and the
            // values are posted as given.
            return await GetService(context).ContinueWorkflowAsync(_workflowProcessDataId, _results, serviceViewOptions);
        }
    }
}
