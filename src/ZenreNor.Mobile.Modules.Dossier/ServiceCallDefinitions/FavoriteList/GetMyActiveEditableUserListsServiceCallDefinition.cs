/*
 * Lists the active user lists the current user may edit, as a collection. There are no constructor
 * parameters, so every instance issues the same query. It uses the same result class, view and
 * level as the patient user-list definition, and only the service operation differs.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.FavoriteList
{
    /// <summary>
    /// Service call definition for obtaining multiple active user lists which are editable for the current practitioner
    /// </summary>
    [RequiresHasOperation(typeof(IFavoriteListServiceAsync), nameof(IFavoriteListServiceAsync.GetMyActiveEditableUserListsAsync))]
    public class GetMyActiveEditableUserListsServiceCallDefinition : HasCollectionServiceCallDefinition<IFavoriteListServiceAsync>
    {
        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Help;

        /// <inheritdoc/>
        protected override string ResultClassId => "DOSSIER_LIJSTGEB";

        /// <inheritdoc/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No template name is given. The query uses Views.UserListItems with data included.
            var viewOptions = CreateQueryOptions(context, null, Views.UserListItems, ServiceDataOptions.IncludeData);

            // Calls the non-patient variant of the editable-list operation and returns its
            // collection.
            return await GetService(context).GetMyActiveEditableUserListsAsync(viewOptions);
        }
    }
}
