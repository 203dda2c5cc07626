using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions
{
    /// <summary>
    /// Definition for paged queries of the favorite list items.
    /// </summary>
    internal abstract class GetFavoriteListItemsBaseServiceCallDefinition<TService> : HasPagedCollectionServiceCallDefinition<TService>
        where TService : class
    {
        /// <summary>
        /// A dotted path from the list item to the patient's list name, used as the only sort key.
        /// </summary>
        private const string _pathToSort = "Patient.Naam.Lijstnaam";
        /// <summary>
        /// Protected so that each derived call can pass the list id to its own service method.
        /// </summary>
        protected readonly HiXObjectReference _favoriteListId;

        /// <inheritdoc cref="ServiceCallDefinition2.ResultClassId"/>
        protected override string ResultClassId => ObjectClassIds.DossierLijstobj;

        /// <inheritdoc cref="ServiceCallDefinition2.Level"/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetFavoriteListItemsBaseServiceCallDefinition&lt;TService&gt;"/> class.
        /// </summary>
        /// <param name="currentFavoriteListId">The current favorite list.</param>
        public GetFavoriteListItemsBaseServiceCallDefinition(HiXObjectReference currentFavoriteListId)
        {
            _favoriteListId = currentFavoriteListId;
        }

        /// <inheritdoc cref="HasPagedCollectionServiceCallDefinition&lt;T, TService&gt;.ExecuteCallAsync"/>
        protected abstract override System.Threading.Tasks.Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context);

        /// <summary>
        /// Helper method to get the query options with the standard values for the favorite list items call.
        /// </summary>
        /// <param name="context">The current context.</param>
        /// <returns>The query options.</returns>
        protected ServiceQueryOptions GetServiceQueryOptions(ServiceCallContext context)
        {
            // ProcessResults data options here match those used by the other calls
            // in this module.
            ServiceQueryOptions serviceQueryOptions = CreateQueryOptions(context, "FavoriteListItemTemplate", Views.FavoriteListItem, ServiceDataOptions.ProcessResults);
            // Any sort options already on the created query options are replaced, so items always
            // come back sorted by the patient's list name.
            serviceQueryOptions.SortOptions = new SortOptionItems { new SortOption(_pathToSort, SortDirection.Ascending) };
            return serviceQueryOptions;
        }
    }
}
