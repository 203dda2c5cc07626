/*
 * Fetches all generic dossiers of the patient in context as a collection. It shares the result
 * class and GenericDossier view with the single-dossier definition. Because a collection is
 * returned, it builds query options rather than view options.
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
    /// Service call definition for connecting all generic dossiers of the patient in the patient context.
    /// </summary>
    [RequiresHasOperation(typeof(IWorksettingServiceAsync), nameof(IWorksettingServiceAsync.GetPatientGenericDossiersAsync))]
    internal class GetGenericDossiersServiceCallDefinition : HasCollectionServiceCallDefinition<IWorksettingServiceAsync>
    {
        /// <inheritdoc />
        protected override string ResultClassId { get; } = "DOSSIER_GENDOSS";

        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Help;

        /// <inheritdoc/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // Query options with no template, Views.GenericDossier, and data included.
            var options = CreateQueryOptions(context, null, Views.GenericDossier, ServiceDataOptions.IncludeData);

            // The patient is not passed. The service returns the whole collection of generic
            // dossiers.
            return await GetService(context).GetPatientGenericDossiersAsync(options);
        }
    }
}
