/*
 * Loads the consumed details of a patient menu dish and pushes a details page for them, or shows
 * an error toast when the lookup returns nothing. ShowObject fetches through the repository and
 * then runs this controller's own ShowPatientMenuDishDetailsView action by URI. That action points
 * at GetPatientMenuDishDetailsView, which builds the view around the same details object. The
 * steps are linked by strings built from Name, so renaming an action breaks the chain.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Controllers.Base;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.Controllers
{
    public class PatientMenuDishController : NutritionBaseController
    {
        [UsesServiceCallDefinition(typeof(GetPatientMenuDishServiceCallDefinition))]
        public async Task<VoidActionResult> ShowObject(HiXObjectReference patientMenuDishId)
        {
            // The cast expects details or null; a null result ends the action with a toast and no
            // navigation.
            var patientMenuDish = (PatientMenuDishDetails)await PatientMenuDishRepository.Instance.GetConsumedPatientMenuDishDetails(patientMenuDishId).ExecuteAsync();
            if (patientMenuDish == null)
            {
                ShowErrorToast(Strings.ServiceCall_Error_PatientMenuDish);
                return new VoidActionResult();
            }

            // Routed through ActionLink so the framework resolves the action by name and handles
            // its ShowViewResult.
            await ActionLink.ExecuteAsync(Name + "/ShowPatientMenuDishDetailsView", patientMenuDish);
            return new VoidActionResult();
        }

        public ViewResult GetPatientMenuDishDetailsView(PatientMenuDishDetails patientMenuDish)
        {
            // The lambda defers building the view model until the view is created.
            return new ViewResult<IPatientMenuDishDetailsView>(() => new PatientMenuDishDetailsViewModel(patientMenuDish));
        }

        public ShowViewResult ShowPatientMenuDishDetailsView(PatientMenuDishDetails patientMenuDish)
        {
            // Push mode stacks the details page on top of the current page.
            return new ShowViewResult(Name + "/GetPatientMenuDishDetailsView", patientMenuDish) { Mode = ShowViewMode.Push };
        }
    }
}
