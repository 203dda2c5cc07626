using System.Collections.Generic;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.Publics.Repositories
{
    /// <summary>
    /// Creates the service callers for lab orders.
    /// </summary>
    public interface ILabOrderRepository : IRepository
    {
        /// <summary>
        /// A caller that adds a lab order of the given definition to the given workflow.
        /// </summary>
        IServiceCaller<ILabOrder> GetAddLabOrderServiceCaller(HiXObjectReference labOrderDefinitionId, HiXObjectReference workflowId);

        /// <summary>
        /// A caller for one lab order.
        /// </summary>
        IServiceCaller<ILabOrder> GetLabOrderServiceCaller(HiXObjectReference labOrderId);

        /// <summary>
        /// A caller that posts the given values of a lab order.
        /// </summary>
        IServiceCaller<ExchangeObject> GetUpdateLabOrderServiceCaller(ILabOrder labOrder, PostValues postValues);

        /// <summary>
        /// A caller that sets the extraction moment of a lab order.
        /// </summary>
        IServiceCaller<ExchangeObject> GetUpdateLabOrderWithExtractMomentServiceCaller(HiXObjectReference labOrderId, HiXObjectReference extractMomentId);

        /// <summary>
        /// A caller for the extraction moments a lab order can take.
        /// </summary>
        IServiceCaller<IEnumerable<IExtractMoment>> GetExtractMomentsLookupForLabOrderServiceCaller(HiXObjectReference labOrderId, HiXObjectReference workflowId, string dataTemplate, string view = null);

        /// <summary>
        /// A caller for the origins a lab order can take.
        /// </summary>
        IServiceCaller<IEnumerable<IOrigin>> GetOriginsLookupForLabOrderServiceCaller(HiXObjectReference labOrderId, string dataTemplate, string view = null);

        /// <summary>
        /// A caller for the materials a lab order can take.
        /// </summary>
        IServiceCaller<IEnumerable<IMaterial>> GetMaterialsLookupForLabOrderServiceCaller(HiXObjectReference labOrderId, string dataTemplate, string view = null);
    }
}
