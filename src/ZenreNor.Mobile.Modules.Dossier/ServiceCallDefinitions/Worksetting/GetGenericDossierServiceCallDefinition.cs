/*
 * Fetches one generic dossier of the patient in context as a single object. It shares the
 * "DOSSIER_GENDOSS" result class and the GenericDossier view with the plural generic-dossiers
 * definition. This one builds view options, not query options, and gets back one object.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.Worksetting
{
    /// <summary>
    /// Service call definition for connecting a generic dossier of a patient.
    /// </summary>
    [RequiresHasOperation(typeof(IWorksettingServiceAsync), nameof(IWorksettingServiceAsync.GetPatientGenericDossierAsync))]
    internal class GetGenericDossierServiceCallDefinition : HasObjectServiceCallDefinition<IWorksettingServiceAsync>
    {
        /// <inheritdoc />
        protected override string ResultClassId { get; } = "DOSSIER_GENDOSS";

        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Help;

        /// <inheritdoc/>
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // No template is named. The view is Views.GenericDossier with data included.
            var options = CreateViewOptions(context, null, Views.GenericDossier, ServiceDataOptions.IncludeData);

            // The patient is not passed. Only the options go to the worksetting operation.
            return await GetService(context).GetPatientGenericDossierAsync(options);
        }
    }
}
