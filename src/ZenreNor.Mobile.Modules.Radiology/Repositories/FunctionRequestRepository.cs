/*
 * Builds service callers for draft function requests. Each method wraps a service call definition
 * in a caller from the inherited Factory, naming the interface callers see and the concrete model
 * the returned exchange data is turned into. The template and view constants here are read by the
 * get and update call definitions, so changing them changes what those calls request.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Radiology.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.Mobile.Modules.Radiology.Publics.Repositories;
using ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Repositories
{
    internal class FunctionRequestRepository : Repository, IFunctionRequestRepository
    {
        /// <summary>
        /// These three template names are tried by GetFunctionRequestServiceCallDefinition in the
        /// order V3, then V2, then this unnumbered one.
        /// </summary>
        public const string FunctionRequestDataTemplate = "DraftFunctionRequestTemplate";
        public const string FunctionRequestDataTemplateV2 = "DraftFunctionRequestTemplate2";
        public const string FunctionRequestDataTemplateV3 = "DraftFunctionRequestTemplate3";
        
        /// <summary>
        /// This is built once, when the type is first used, by appending the view name to the
        /// application view folder. The get and update definitions both use it.
        /// </summary>
        public static string FunctionRequestUpdateView = ApplicationInfo.ApplicationViewFolder + "UpdateDraftFunctionRequestView";

        public IFunctionProcedureCode GetFunctionProcedureCodeFromExchangeObject(ExchangeObject obj)
        {
            // No service call happens here; the exchange object is wrapped straight into a model.
            return new FunctionProcedureCode(obj);
        }

        public IServiceCaller<IEnumerable<IObjectModel>> GetFunctionRequestItemsForFunctionRequestServiceCaller(HiXObjectReference functionRequestId)
        {
            return Factory.CreateCollectionServiceCaller<IObjectModel, FunctionRequestItem>(new GetFunctionRequestItemsForFunctionRequestServiceCallDefinition(functionRequestId));
        }

        public IServiceCaller<IFunctionRequest> GetFunctionRequestServiceCaller(HiXObjectReference functionRequestId)
        {
            return Factory.CreateObjectServiceCaller<IFunctionRequest, FunctionRequest>(new GetFunctionRequestServiceCallDefinition(functionRequestId));
        }

        public IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> GetUpdateFunctionRequestServiceCaller(IFunctionRequest functionRequest)
        {
            // Unlike the other callers, this one returns the raw exchange object with its post
            // status rather than a mapped model.
            return Factory.CreateServiceCaller(new UpdateFunctionRequestServiceCallDefinition(functionRequest));
        }

        public IServiceCaller<IFunctionRequest> GetAddDraftFunctionRequestServiceCaller(HiXObjectReference functionRequestId, HiXObjectReference workflowId)
        {
            return Factory.CreateObjectServiceCaller<IFunctionRequest, FunctionRequest>(new AddDraftFunctionRequestServiceCallDefinition(functionRequestId, workflowId));
        }

        public IServiceCaller<IEnumerable<IClinicalState>> GetFunctionRequestClinicalStatussesServiceCaller()
        {
            return Factory.CreateCollectionServiceCaller<IClinicalState, ClinicalState>(new GetFunctionRequestClinicalStatussesServiceCallDefinition());
        }
    }
}
