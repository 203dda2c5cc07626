using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions
{
    /// <summary>
    /// Definition for the 'GetActiveFavoriteListItemsAsync' service method in the FavoriteList service.
    /// </summary>
    [RequiresHasOperation(typeof(IFavoriteListServiceAsync), "GetActiveFavoriteListItemsAsync")]
    [RequiresHasDataTemplate("FavoriteListItemTemplate")]
    internal class GetActiveFavoriteListItemsServiceCallDefinition : GetFavoriteListItemsBaseServiceCallDefinition<IFavoriteListServiceAsync>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetActiveFavoriteListItemsServiceCallDefinition"/> class.
        /// </summary>
        /// <param name="favoriteListId">Id of the favorite list to get.</param>
        public GetActiveFavoriteListItemsServiceCallDefinition(HiXObjectReference favoriteListId)
            : base(favoriteListId)
        {
        }

        /// <inheritdoc cref="HasPagedCollectionServiceCallDefinition&lt;T, TService&gt;.ExecuteCallAsync"/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The shared query options keep this call on the same template, view and sort order as
            // the plain favourite list items call.
            return await GetService(context).GetActiveFavoriteListItemsAsync(_favoriteListId, GetServiceQueryOptions(context));
        }
    }
}
