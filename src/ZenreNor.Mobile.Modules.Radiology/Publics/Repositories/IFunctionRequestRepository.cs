using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Radiology.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.Publics.Repositories
{
    /// <summary>
    /// Function requests, their items, procedure codes and clinical states.
    /// </summary>
    public interface IFunctionRequestRepository : IRepository
    {
        /// <summary>
        /// Makes a procedure code of an exchange object.
        /// </summary>
        IFunctionProcedureCode GetFunctionProcedureCodeFromExchangeObject(ExchangeObject obj);

        /// <summary>
        /// Gets the items of a function request.
        /// </summary>
        IServiceCaller<IEnumerable<IObjectModel>> GetFunctionRequestItemsForFunctionRequestServiceCaller(HiXObjectReference functionRequestId);

        /// <summary>
        /// Gets a function request.
        /// </summary>
        IServiceCaller<IFunctionRequest> GetFunctionRequestServiceCaller(HiXObjectReference functionRequestId);

        /// <summary>
        /// Saves a function request.
        /// </summary>
        IServiceCaller<ExchangeObjectWithStatus<PostObjectStatus>> GetUpdateFunctionRequestServiceCaller(IFunctionRequest functionRequest);

        /// <summary>
        /// Makes a draft function request from a request definition in a workflow.
        /// </summary>
        IServiceCaller<IFunctionRequest> GetAddDraftFunctionRequestServiceCaller(HiXObjectReference functionRequestId, HiXObjectReference workflowId);

        /// <summary>
        /// Gets the clinical states a function request can have.
        /// </summary>
        IServiceCaller<IEnumerable<IClinicalState>> GetFunctionRequestClinicalStatussesServiceCaller();
    }
}
