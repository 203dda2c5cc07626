using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.CoreData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions
{
    /// <summary>
    /// Definition for the 'GetCoreDataForObjectAsync' service method in the Core Data service.
    /// </summary>
    [RequiresHasOperation(typeof(ICoreDataServiceAsync), "GetCoreDataForObjectAsync")]
    internal class GetCoreDataForObjectServiceCallDefinition : HasCollectionServiceCallDefinition<ICoreDataServiceAsync>
    {
        /// <summary>
        /// Holds the group id. Together with the main object id it picks which core data rows the
        /// call returns.
        /// </summary>
        private HiXObjectReference _coreDataGroupId;
        private readonly HiXObjectReference _mainObjectId;

        /// <inheritdoc cref="ServiceCallDefinition2.ResultClassId"/>
        protected override string ResultClassId => ObjectClassIds.DossierKerngegeven;

        /// <inheritdoc cref="ServiceCallDefinition2.Level"/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Dynamic;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetCoreDataForObjectServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="coreDataGroupId">Id of the Core Data Group for the main core data object to retrieve.</param>
        /// <param name="mainObjectId">Id of the main object to retrieve for the Core Data Group.</param>
        public GetCoreDataForObjectServiceCallDefinition(HiXObjectReference coreDataGroupId, HiXObjectReference mainObjectId)
        {
            _coreDataGroupId = coreDataGroupId;
            _mainObjectId = mainObjectId;
        }

        /// <inheritdoc cref="HasCollectionServiceCallDefinition&lt;TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The core data rows for the group and its main object come back through the patient
            // context core view and its row template.
            var queryOptions = CreateQueryOptions(context, "CoreDataRowTemplate", Views.PatientContextCore, ServiceDataOptions.ProcessResults);
            // Both ids are passed through unchecked, so the service decides how a null group or
            // object is handled.
            return await GetService(context).GetCoreDataForObjectAsync(_coreDataGroupId, _mainObjectId, queryOptions);
        }

    }
}
