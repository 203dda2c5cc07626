/*
 * Loads one radiology request definition as a single object from the radiology configuration
 * service, identified by the reference given at construction.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Radiology.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Radiology.ServiceCallDefinitions
{
    internal class GetRadiologyRequestServiceCallDefinition : HasObjectServiceCallDefinition<IRadiologyConfigurationServiceAsync>
    {
        private const string RadiologyDataTemplate = "RadiologyRequestDefinition";

        private readonly HiXObjectReference _definitionId;

        /// <summary>
        /// This definition asks for the Integration client action level, unlike the Application
        /// level that most radiology definitions here use.
        /// </summary>
        protected override ClientActionHelperLevel Level { get { return ClientActionHelperLevel.Integration; } }

        protected override string ResultClassId { get; } = "RONTGEN_RONTAADF";

        public GetRadiologyRequestServiceCallDefinition(HiXObjectReference definitionId)
        {
            _definitionId = definitionId;
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The fixed template is used with no view, and creator and modifier data are requested
            // as in the other definitions.
            var options = CreateViewOptions(context, RadiologyDataTemplate, null, ServiceDataOptions.Creator | ServiceDataOptions.Modifier);
            return await GetService(context).GetRadiologyRequestDefinitionAsync(_definitionId, options);
        }
    }
}
