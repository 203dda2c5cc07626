using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.CoreData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions
{
    /// <summary>
    /// Definition for the 'GetCoreDataGroupAsync' service method in the CoreDataConfiguration service.
    /// </summary>
    [RequiresHasOperation(typeof(ICoreDataConfigurationServiceAsync), "GetCoreDataGroupAsync")]
    internal class GetCoreDataGroupServiceCallDefinition : HasObjectServiceCallDefinition<ICoreDataConfigurationServiceAsync>
    {
        private HiXObjectReference _coreDataGroupId;

        /// <inheritdoc cref="ServiceCallDefinition2.ResultClassId"/>
        protected override string ResultClassId => ObjectClassIds.DossierKerngroep;

        /// <inheritdoc cref="ServiceCallDefinition2.Level"/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Meta;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetCoreDataGroupServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="coreDataGroupId">Id of the Core Data Group to retrieve.</param>
        public GetCoreDataGroupServiceCallDefinition(HiXObjectReference coreDataGroupId)
        {
            // The group id is stored as given and only used when the call is executed.
            _coreDataGroupId = coreDataGroupId;
        }

        /// <inheritdoc cref="HasObjectServiceCallDefinition2&lt;TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // No view name is passed here, so only the group data template shapes the result.
            var viewOptions = CreateViewOptions(context, "CoreDataGroupTemplate", null, ServiceDataOptions.ProcessResults);
            // The group is fetched as configuration data, which matches the Meta level, not
            // per-patient data.
            return await GetService(context).GetCoreDataGroupAsync(_coreDataGroupId, viewOptions);
        }

    }
}
