/*
 * Retrieves the user's physicians as a collection and takes part in caching through
 * ISupportsCache, whose Inputs are null. It queries with the "Physician" template and the view
 * name held by PhysicianRepository, so that view name is kept in one place.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.WhatsNew.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.WhatsNew.Contracts;

namespace ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions
{
    /// <summary>
    /// This CallDefinition calls the GetMyPhysicians HAS method.
    /// </summary>
    [RequiresHasOperation(typeof (IWhatsNewServiceAsync), nameof(IWhatsNewServiceAsync.GetMyPhysiciansAsync))]
    [RequiresHasDataTemplate("Physician")]
    public class GetMyPhysiciansServiceCallDefinition : HasCollectionServiceCallDefinition<IWhatsNewServiceAsync>, ISupportsCache
    {
        /// <inheritdoc />
        protected override string ResultClassId { get; } = "CSZISLIB_ARTS";

        /// <inheritdoc />
        public IEnumerable<CacheInput> Inputs => null;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.PatientUserAction;

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Data is requested back. The view name comes from the repository constant instead of
            // the application view folder prefix that the other calls in this module use.
            var serviceQueryOptions = CreateQueryOptions(context, "Physician", PhysicianRepository.PhysicianView, ServiceDataOptions.ReturnData);
            
            return await GetService(context).GetMyPhysiciansAsync(serviceQueryOptions);
        }
    }
}
