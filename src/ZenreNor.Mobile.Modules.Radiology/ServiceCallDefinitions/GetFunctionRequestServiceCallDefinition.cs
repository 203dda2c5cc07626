/*
 * Loads one function request as a single object for the update view. Before building the view
 * options, it asks the version checker to choose a data template.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Radiology.Repositories;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IRadiologyServiceAsync), nameof(IRadiologyServiceAsync.GetFunctionRequestAsync))]
    internal class GetFunctionRequestServiceCallDefinition : BaseFunctionRequestServiceCallDefinition
    {
        private readonly HiXObjectReference _functionRequestId;

        protected override ClientActionHelperLevel Level { get { return ClientActionHelperLevel.Application; } }

        public GetFunctionRequestServiceCallDefinition(HiXObjectReference functionRequestId)
        {
            _functionRequestId = functionRequestId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The candidates are passed newest-numbered first: V3, then V2, then the unnumbered
            // template. The awaited result is the name used for the view options.
            var template = await VersionChecker.DataTemplateVersionerAsync(FunctionRequestRepository.FunctionRequestDataTemplateV3, FunctionRequestRepository.FunctionRequestDataTemplateV2, FunctionRequestRepository.FunctionRequestDataTemplate);

            // This is the same view the update definition uses, so loading and saving a request
            // share one view.
            var options = CreateViewOptions(context, template, FunctionRequestRepository.FunctionRequestUpdateView, ServiceDataOptions.Creator | ServiceDataOptions.Modifier);
            return await GetService(context).GetFunctionRequestAsync(_functionRequestId, options);
        }
    }
}
