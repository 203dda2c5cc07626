/*
 * Lists the active patient user lists the current user may edit, as a collection. It takes no
 * parameters because the service works from the call context. It shares the "DOSSIER_LIJSTGEB"
 * result class and the UserListItems view with the non-patient user-list definition.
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
    /// Service call definition for obtaining multiple active patient user lists which are editable for the current practitioner
    /// </summary>
    [RequiresHasOperation(typeof(IFavoriteListServiceAsync), nameof(IFavoriteListServiceAsync.GetMyActiveEditablePatientUserListsAsync))]
    public class GetMyActiveEditablePatientUserListsServiceCallDefinition : HasCollectionServiceCallDefinition<IFavoriteListServiceAsync>
    {
        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Help;

        /// <inheritdoc/>
        protected override string ResultClassId => "DOSSIER_LIJSTGEB";

        /// <inheritdoc/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // No template name is given. The query uses Views.UserListItems and requests data.
            var viewOptions = CreateQueryOptions(context, null, Views.UserListItems, ServiceDataOptions.IncludeData);

            // Only the operation name separates this from
            // GetMyActiveEditableUserListsServiceCallDefinition.
            return await GetService(context).GetMyActiveEditablePatientUserListsAsync(viewOptions);
        }
    }
}
