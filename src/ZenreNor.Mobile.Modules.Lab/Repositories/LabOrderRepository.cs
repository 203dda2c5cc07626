/*
 * Builds service callers for lab orders by wrapping a service call definition from this module in
 * a caller made by the inherited Factory. Every method except GetLabOrderDefinitionAsync returns
 * its caller unexecuted, so the consumer decides when the request runs. GetLabOrderDefinitionAsync
 * instead runs its call at once and wraps the raw model in a LabOrderDefinition. Object callers
 * map the single result to LabOrder. Collection callers map each item to ExtractMoment, Origin or
 * Material. The two update callers return the raw ExchangeObject.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Lab.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using PostValues = ZenreNor.PlatformServices.Shared.Protocol.PostValues;

namespace ZenreNor.Mobile.Modules.Lab.Repositories
{
    internal class LabOrderRepository : Repository, ILabOrderRepository
    {
        public IServiceCaller<ILabOrder> GetAddLabOrderServiceCaller(HiXObjectReference labOrderDefinitionId, HiXObjectReference workflowId)
        {
            // The caller maps the server result to the concrete LabOrder and exposes it as
            // ILabOrder.
            return Factory.CreateObjectServiceCaller<ILabOrder, LabOrder>(new AddLabOrderServiceCallDefinition(labOrderDefinitionId, workflowId));
        }

        public IServiceCaller<ILabOrder> GetLabOrderServiceCaller(HiXObjectReference labOrderId)
        {
            return Factory.CreateObjectServiceCaller<ILabOrder, LabOrder>(new GetLabOrderServiceCallDefinition(labOrderId));
        }

        public async Task<ILabOrderDefinition> GetLabOrderDefinitionAsync(HiXObjectReference definitionId)
        {
            GetOrderDefinitionServiceCallDefinition serviceCallDefinition = new GetOrderDefinitionServiceCallDefinition(definitionId);
            var serviceCaller = Factory.CreateServiceCaller(serviceCallDefinition);
            // The call is awaited here, so a failing request surfaces from this method itself
            // rather than from a caller held by the consumer.
            return new LabOrderDefinition(await serviceCaller.ExecuteAsync());
        }
        
        public IServiceCaller<ExchangeObject> GetUpdateLabOrderServiceCaller(ILabOrder labOrder, PostValues postValues)
        {
            // The server's ExchangeObject is returned unmapped, and the definition reads the
            // order's ObjectId only when the caller executes.
            return Factory.CreateServiceCaller(new UpdateLabOrderServiceCallDefinition(labOrder, postValues));
        }

        public IServiceCaller<ExchangeObject> GetUpdateLabOrderWithExtractMomentServiceCaller(HiXObjectReference labOrderId, HiXObjectReference extractMomentId)
        {
            return Factory.CreateServiceCaller(new UpdateLabOrderWithExtractMomentServiceCallDefinition(labOrderId, extractMomentId));
        }

        public IServiceCaller<IEnumerable<IExtractMoment>> GetExtractMomentsLookupForLabOrderServiceCaller(HiXObjectReference labOrderId, HiXObjectReference workflowId, string dataTemplate, string view = null)
        {
            // view defaults to null and is passed unchanged to the definition, which hands it to
            // CreateQueryOptions together with dataTemplate.
            return Factory.CreateCollectionServiceCaller<IExtractMoment, ExtractMoment>(new GetExtractMomentsLookupForLabOrderServiceCallDefinition(labOrderId, workflowId, dataTemplate, view));
        }

        public IServiceCaller<IEnumerable<IOrigin>> GetOriginsLookupForLabOrderServiceCaller(HiXObjectReference labOrderId, string dataTemplate, string view = null)
        {
            return Factory.CreateCollectionServiceCaller<IOrigin, Origin>(new GetOriginsLookupForLabOrderServiceCallDefinition(labOrderId, dataTemplate, view));
        }

        public IServiceCaller<IEnumerable<IMaterial>> GetMaterialsLookupForLabOrderServiceCaller(HiXObjectReference labOrderId, string dataTemplate, string view = null)
        {
            return Factory.CreateCollectionServiceCaller<IMaterial, Material>(new GetMaterialsLookupForLabOrderServiceCallDefinition(labOrderId, dataTemplate, view));
        }
    }
}
