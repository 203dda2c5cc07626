/*
 * Fetches one object for a practitioner: the preferred active generic dossier, obtained from the
 * worksetting service. The attribute names the operation the definition depends on. The
 * practitioner reference is stored at construction and sent unchanged when the call runs.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.DossierProblem
{
    /// <summary>
    /// Service call definition for obtaining the current active dossier for the indicated practitioner.
    /// </summary>
    [RequiresHasOperation(typeof(IWorksettingServiceAsync), nameof(IWorksettingServiceAsync.GetPreferredActiveGenericDossierForPractitionerAsync))]
    public class GetCurrentActiveDossierForPractitionerServiceCallDefinition : HasObjectServiceCallDefinition<IWorksettingServiceAsync>
    {
        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Help;

        /// <summary>
        /// Written only by the constructor and read once in ExecuteCallAsync.
        /// </summary>
        private HiXObjectReference _practitionerId;

        /// <summary>
        /// The reference is kept as given, and a null value flows through to the service.
        /// </summary>
        public GetCurrentActiveDossierForPractitionerServiceCallDefinition(HiXObjectReference practitionerId)
        {
            _practitionerId = practitionerId;
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Passes no template and no view name, so the options carry only the IncludeData flag.
            var options = CreateViewOptions(context, null, null, ServiceDataOptions.IncludeData);

            // Awaits the worksetting operation with the stored practitioner and returns its single
            // exchange object.
            return await GetService(context).GetPreferredActiveGenericDossierForPractitionerAsync(_practitionerId, options);
        }
    }
}
