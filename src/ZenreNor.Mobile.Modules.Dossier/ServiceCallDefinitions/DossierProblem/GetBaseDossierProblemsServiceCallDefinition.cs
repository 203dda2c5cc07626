/*
 * Serves as the shared base for dossier-problem collection calls. It fixes the result class id and
 * the Help level, and stores the dossier reference. ExecuteCallAsync stays abstract, so each
 * subclass chooses which problem operation to call with that reference.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Dossier.ServiceCallDefinitions.DossierProblem
{   
    /// <summary>
    /// Base Service call definition for connecting multiple dossier problems for the dossier .
    /// </summary>
    public abstract class GetBaseDossierProblemsServiceCallDefinition : HasCollectionServiceCallDefinition<IDossierProblemServiceAsync>
    {
        /// <inheritdoc />
        protected override string ResultClassId { get; }  = "DOSSIER_DOSSPRBLM";

        /// <summary>
        /// Set once in the constructor. Subclasses read it as the dossier argument when they call
        /// the service.
        /// </summary>
        protected readonly HiXObjectReference _dossierId;

        /// <inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Help;

        /// <summary>
        /// Because the class is abstract, this constructor runs only through derived constructors
        /// such as base(dossierId).
        /// </summary>
        public GetBaseDossierProblemsServiceCallDefinition(HiXObjectReference dossierId)
        {
            // Stored as given. A null reference is passed on to the service.
            _dossierId = dossierId;
        }

        /// <inheritdoc/>
        protected abstract override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context);
    }
}
