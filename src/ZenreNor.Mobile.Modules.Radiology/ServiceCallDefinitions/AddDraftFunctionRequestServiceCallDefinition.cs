/*
 * Asks the radiology service to create a new draft function request from a definition and a
 * workflow. It returns the draft in an editable update view, typed by the shared RONTGEN_RONTAANV
 * result class from the base definition.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Radiology.Repositories;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IRadiologyServiceAsync), "AddDraftFunctionRequestAsync")]
    internal class AddDraftFunctionRequestServiceCallDefinition : BaseFunctionRequestServiceCallDefinition
    {
        /// <summary>
        /// Marks the call as form-level for the client action helper, with get-only data access.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Form;
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.GetOnly;

        private readonly HiXObjectReference _workFlowId;
        private readonly HiXObjectReference _functionRequestDefinitionId;

        /// <summary>
        /// The definition id comes first here, and ExecuteCallAsync passes it first to
        /// AddDraftFunctionRequestAsync, so callers must keep this order.
        /// </summary>
        public AddDraftFunctionRequestServiceCallDefinition(HiXObjectReference functionRequestDefinitionId, HiXObjectReference workFlowId)
        {
            _functionRequestDefinitionId = functionRequestDefinitionId;
            _workFlowId = workFlowId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // VersionChecker picks the view selector from the template name
            // "DraftFunctionRequestTemplate3" and two fallback names. The chosen name, the
            // function request update view and OnlyServices data options then make up the view
            // options for the call.
            string viewSelector = await VersionChecker.DataTemplateVersionerAsync("DraftFunctionRequestTemplate3", "DraftFunctionRequestTemplate",
                "DraftFunctionRequestTemplate");
            ServiceViewOptions viewOptions = CreateViewOptions(context, viewSelector,
                FunctionRequestRepository.FunctionRequestUpdateView, ServiceDataOptions.OnlyServices);
            return await GetService(context).AddDraftFunctionRequestAsync(_functionRequestDefinitionId, _workFlowId, viewOptions);
        }
    }
}
