/*
 * Fetches the relevant problems of a dossier as a collection. The dossier reference is stored by
 * the base class, which also supplies the result class and level. The attributes declare the
 * operation and the "DossierProblemTemplate" data template the call needs.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Dossier.Constants;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.DossierProblem
{
    /// <summary>
    /// Service call definition for connecting multiple relevant problems for the dossier .
    /// </summary>
    [RequiresHasOperation(typeof(IDossierProblemServiceAsync), nameof(IDossierProblemServiceAsync.GetRelevantProblemsAsync))]
    [RequiresHasDataTemplate("DossierProblemTemplate")]
    internal class GetRelevantProblemsServiceCallDefinition : GetBaseDossierProblemsServiceCallDefinition
    {
        /// <summary>
        /// Passes the dossier reference to the base, which keeps it in _dossierId.
        /// </summary>
        public GetRelevantProblemsServiceCallDefinition(HiXObjectReference dossierId) : base(dossierId)
        {
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name must match the RequiresHasDataTemplate attribute above. The
            // options use Views.DossierProblem with data included.
            ServiceQueryOptions viewOptions = CreateQueryOptions(context, "DossierProblemTemplate", Views.DossierProblem, ServiceDataOptions.IncludeData);

            // Identical to the sibling problem definitions apart from calling
            // GetRelevantProblemsAsync.
            return await GetService(context).GetRelevantProblemsAsync(_dossierId, viewOptions);
        }
    }
}
