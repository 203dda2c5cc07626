using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Publics.Views;
using ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports;
using ZenreNor.Mobile.Modules.Nursing.ViewModels;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Nursing.Controllers
{
    /// <summary>
    /// This controller opens the list of a patient's active problems.
    /// </summary>
    internal sealed class ProblemRegistrationController : ActionController
    {
        /// <summary>
        /// Gets the active problems view.
        /// </summary>
        /// <param name="patient">The patient for which the problems needs to be searched.</param>
        /// <param name="view">The custom problem view.</param>
        [UsesServiceCallDefinition(typeof(GetProblemRegistrationsForPatientServiceCallDefinition))]
        [ActionText("Nursing/ActiveProblemsViewTitle")]        
        public ShowViewResult<VoidResult> ActiveProblems([BelongsToLogic("PATIENT_PATIENT")] HiXObjectReference patient, [BelongsToLogic("VPK_CPVIEW")] HiXObjectReference view = null, [BelongsToLogic("CONSULT_CAREINSTANCE")] HiXObjectReference careInstanceType = null, [BelongsToLogic("VPK_DEFSOURCE")] [AllowNull] HiXObjectReference definitionSource = null)
        {
            // The argument order must match the ActiveProblemsView parameters, because the values
            // are passed positionally through the route.
            return new ShowViewResult<VoidResult>(Name + "/ActiveProblemsView", patient,view,careInstanceType,definitionSource);
        }

        /// <summary>
        /// ActiveProblemsView
        /// </summary>
        /// <param name="patient">The patient for which the problems needs to be searched.</param>
        /// <param name="view">The custom problem view.</param>
        public ViewResult ActiveProblemsView([BelongsToLogic("PATIENT_PATIENT")] HiXObjectReference patient, [BelongsToLogic("VPK_CPVIEW")] [AllowNull] HiXObjectReference view, [BelongsToLogic("CONSULT_CAREINSTANCE")] [AllowNull] HiXObjectReference careInstanceType, [BelongsToLogic("VPK_DEFSOURCE")] [AllowNull] HiXObjectReference definitionSource)
        {
            // Only view and careInstanceType reach the view model; patient and definitionSource
            // are accepted but not passed on here.
            return new ViewResult<IActiveProblemsView>(()=>new ActiveProblemsViewModel(view,careInstanceType));
        }
    }
}
