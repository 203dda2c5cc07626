/*
 * Defines the request that fetches one lab order definition from the lab configuration service. It
 * returns the contract model LabOrderDefinitionModel rather than an exchange object, and the
 * repository wraps that model in LabOrderDefinition.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions
{
    internal class GetOrderDefinitionServiceCallDefinition : HasServiceCallDefinition<ILabConfigurationServiceAsync, PlatformServices.Lab.Contracts.Data.LabOrderDefinitionModel>
    {
        protected override string ResultClassId { get; } = "ORDERLAB_AANVRDEF";

        private readonly HiXObjectReference _definitionId;

        public GetOrderDefinitionServiceCallDefinition(HiXObjectReference definitionId)
        {
            _definitionId = definitionId;
        }

        /// <summary>
        /// This call uses the CoreData helper level, unlike the order and lookup calls in this
        /// module, which use Detailed.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.CoreData;

        protected override async Task<PlatformServices.Lab.Contracts.Data.LabOrderDefinitionModel> ExecuteCallAsync(ServiceCallContext context)
        {
            // These view options carry no data template or view path, unlike the update calls,
            // which pass both.
            var options = CreateViewOptions(context);
            return await GetService(context).GetLabOrderDefinitionAsync(_definitionId, options);
        }
    }
}
