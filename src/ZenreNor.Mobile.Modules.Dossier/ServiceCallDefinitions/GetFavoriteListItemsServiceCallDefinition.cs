using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions
{
    /// <summary>
    /// Definition for the 'GetItemsForFavoriteListAsync' service method in the PatientRecord service.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientRecordServiceAsync), "GetItemsForFavoriteListAsync")]
    [RequiresHasDataTemplate("FavoriteListItemTemplate")]
    internal class GetFavoriteListItemsServiceCallDefinition : GetFavoriteListItemsBaseServiceCallDefinition<IPatientRecordServiceAsync>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetFavoriteListItemsServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="favoriteListId">Id of the favorite list to get.</param>
        public GetFavoriteListItemsServiceCallDefinition(HiXObjectReference favoriteListId)
            : base(favoriteListId)
        {
        }

        /// <inheritdoc cref="HasPagedCollectionServiceCallDefinition&lt;T, TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Uses the same query options helper as the active items call, so both return the same
            // template, view and order.
            return await GetService(context).GetItemsForFavoriteListAsync(_favoriteListId, GetServiceQueryOptions(context));
        }
    }
}
