/*
 * Lists the ward locations available to the current user, with the same data template, view,
 * LocalFirst access, no-cache mode and result class as the organisational-unit variant. It takes
 * no constructor arguments, so every instance issues the same request.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Admittance.Constants;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Admittance.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IAdmittanceServiceAsync), nameof(IAdmittanceServiceAsync.GetWardLocationsForCurrentUserAsync))]
    [RequiresHasDataTemplate("AdmittanceLocationDataTemplate")]
    internal class GetWardLocationsServiceCallDefinition : HasCollectionServiceCallDefinition<IAdmittanceServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Frontend;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.LocalFirst;
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.None;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Sharing the template and view with the organisational-unit variant gives both calls
            // results of the same shape.
            var queryOptions = CreateQueryOptions(context, "AdmittanceLocationDataTemplate", Views.WardLocationsForAdmittanceFilterView);

            return await GetService(context).GetWardLocationsForCurrentUserAsync(queryOptions);
        }

        protected override string ResultClassId => "CSZISLIB_LOCATION";
    }
}
