/*
 * Saves a changed function request. It turns the model into post values, sends them with the
 * request's object id to the radiology service's update operation, and returns the exchange object
 * with its post status. DataAccessMode marks the call as an update.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Repositories;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IRadiologyServiceAsync), nameof(IRadiologyServiceAsync.UpdateFunctionRequestAsync))]
    internal class UpdateFunctionRequestServiceCallDefinition : HasServiceCallDefinition<IRadiologyServiceAsync, ExchangeObjectWithStatus<PostObjectStatus>>
    {
        private static string _view = ApplicationInfo.ApplicationViewFolder + "UpdateDraftFunctionRequestView";
        private readonly IFunctionRequest _functionRequest;

        protected override ClientActionHelperLevel Level { get { return ClientActionHelperLevel.Application; } }

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.Update;

        protected override string ResultClassId { get; } = "RONTGEN_RONTAANV";

        public UpdateFunctionRequestServiceCallDefinition(IFunctionRequest functionRequest)
        {
            _functionRequest = functionRequest;
        }

        protected override async Task<ExchangeObjectWithStatus<PostObjectStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            // The post values are built from the model when the call executes, not when the
            // definition is constructed.
            var result = _functionRequest.CreateResult<PostValues>();
            // The view is the shared update view from FunctionRequestRepository, which the get
            // definition also uses.
            var options = CreateViewOptions(context, string.Empty, FunctionRequestRepository.FunctionRequestUpdateView, ServiceDataOptions.Creator | ServiceDataOptions.Modifier);

            // The object id taken from the model tells the service which request to update.
            return await GetService(context).UpdateFunctionRequestAsync(_functionRequest.ObjectId, result, options);
        }
    }
}
