/*
 * Opens the homecare care card as a patient status view. GetHomecareCareCardView fetches the care
 * card template through the repository's service caller and builds a patient reference with
 * DeterminePatientId. It passes both to an AnswerSet action, choosing either the action that takes
 * the whole template or the one that takes its id, depending on the template's data source.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.Controllers
{
    internal sealed class NursingController : ActionController
    {
        /// <summary>
        /// Action result for showing the homecare care card. 
        /// </summary>
        [UsesServiceCallDefinition(typeof(GetHomecareCareCardServiceCallDefinition))]
        [ActionText("Application/HomecareCareCard"), ActionImage("{244F4176-9315-432F-AFD5-FB329E66EDB4}")]
        public async Task<ActionResult<IViewViewModelPair>> GetHomecareCareCardView()
        {
            var careCardTemplateResult =
                await NursingRepository.Instance.GetHomecareCareCardServiceCaller().ExecuteAsync();
            var patientId = DeterminePatientId();
            // A null result, or a data source that is not an ExchangeObject, yields null here,
            // which sends the call down the template-based branch.
            var exchangeObject = careCardTemplateResult?.Result?.DataSource as ExchangeObject;

            // Open the care card by its template when there is no exchange object or it carries a data template,
            // otherwise open it by its template id.
            if (exchangeObject == null || !string.IsNullOrEmpty(exchangeObject.DataTemplate))
                return new ActionResult<IViewViewModelPair>(
                    await ActionLink.ExecuteAsync<IViewViewModelPair>(@"AnswerSet/GetPatientStatusViewForTemplate",
                        careCardTemplateResult?.Result, patientId));

            // This is reached only when the data source is an ExchangeObject whose DataTemplate is
            // null or empty.
            return new ActionResult<IViewViewModelPair>(
                await ActionLink.ExecuteAsync<IViewViewModelPair>(@"AnswerSet/GetPatientStatusViewForTemplateId",
                    careCardTemplateResult?.Result?.ObjectId, patientId));
        }

        private static HiXObjectReference DeterminePatientId()
        {
            var patientInfo = ServiceLocator.Default.GetService<IPatientAuthorizationService>().Patient;
            // Without an authorized patient, the reference carries only the type name and no
            // patient number, and the care card call still goes ahead.
            return patientInfo != null 
                ? new HiXObjectReference("PATIENT_PATIENT", patientInfo.PatientNumber)
                : new HiXObjectReference("PATIENT_PATIENT");
        }
    }
}
