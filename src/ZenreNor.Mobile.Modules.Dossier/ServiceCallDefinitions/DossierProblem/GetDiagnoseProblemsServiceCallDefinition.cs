/*
 * Fetches the diagnosis problems of a dossier as a collection. The stored reference comes from the
 * base class, which also supplies the result class and level. Both attributes declare what the
 * call needs: the operation and the "DossierProblemTemplate" data template.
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
    /// Service call definition for connecting multiple diagnosis problems for the dossier .
    /// </summary>
    [RequiresHasOperation(typeof(IDossierProblemServiceAsync), nameof(IDossierProblemServiceAsync.GetDiagnoseProblemsAsync))]
    [RequiresHasDataTemplate("DossierProblemTemplate")]
    public class GetDiagnoseProblemsServiceCallDefinition : GetBaseDossierProblemsServiceCallDefinition
    {
        /// <summary>
        /// Hands the dossier reference to the base, which stores it in _dossierId.
        /// </summary>
        public GetDiagnoseProblemsServiceCallDefinition(HiXObjectReference dossierId) : base(dossierId)
        {
        }

        /// <inheritdoc/>
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The template name here matches the one in RequiresHasDataTemplate, so a rename must
            // change both places. The options use Views.DossierProblem and request data.
            ServiceQueryOptions viewOptions = CreateQueryOptions(context, "DossierProblemTemplate", Views.DossierProblem, ServiceDataOptions.IncludeData);

            // This operation is the only thing that sets this definition apart from the other and
            // relevant problem definitions.
            return await GetService(context).GetDiagnoseProblemsAsync(_dossierId, viewOptions);
        }
    }
}
