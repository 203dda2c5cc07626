/*
 * Adds a patient to a personal list, sending a description and a reason along with the list
 * reference. It returns an exchange object paired with an AddPatientToPersonalListStatus. All
 * three values are captured at construction and sent unchanged on execution. No patient reference
 * is passed in this call.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.FavoriteList
{
    /// <summary>
    /// Declares the favorite-list operation this definition depends on.
    /// </summary>
    [RequiresHasOperation(typeof(IFavoriteListServiceAsync), nameof(IFavoriteListServiceAsync.AddPatientToPersonalListAsync))]
    internal class AddPatientToFavoritelListServiceCallDefinition : HasServiceCallDefinition<IFavoriteListServiceAsync, ExchangeObjectWithStatus<AddPatientToPersonalListStatus>>
    {
        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Help;

        /// <inheritdoc/>
        protected override string ResultClassId => "DOSSIER_LIJST";

        /// <summary>
        /// The only definition in this set that overrides DataAccessMode, here to
        /// ReadWriteUseCache, since the call adds an entry rather than only reading.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.ReadWriteUseCache;

        private string _description;
        private string _reason;
        private HiXObjectReference _selectedListId;

        /// <summary>
        /// The parameter order (list, description, reason) matches the order of the service
        /// arguments.
        /// </summary>
        public AddPatientToFavoritelListServiceCallDefinition(HiXObjectReference selectedListId, string description, string reason)
        {
            _description = description;
            _reason = reason;
            _selectedListId = selectedListId;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeObjectWithStatus<AddPatientToPersonalListStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Uses no template and no view, only the IncludeData flag.
            var viewOptions = CreateViewOptions(context, null, null, ServiceDataOptions.IncludeData);

            // The awaited result carries a status value next to the object, so callers can read
            // the outcome from it.
            return await GetService(context).AddPatientToPersonalListAsync(_selectedListId, _description, _reason, viewOptions);
        }
    }
}
