/*
 * Opens the patient menu holders overview for a patient and picks one of two view model versions
 * behind the same view interface. ShowPatientMenuHoldersOverviewView returns a result that points
 * at PatientMenuHoldersOverviewView. That action awaits a compatibility check and builds the V1
 * view model when menu phases are unavailable, otherwise the current one.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Controllers.Base;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Nutrition.Controllers
{
    public class PatientMenuHolderController : NutritionBaseController
    {
        [ActionText("Nutrition/MenusView_Title")]
        [UsesServiceCallDefinition(typeof(GetPatientMenuHoldersServiceCallDefinition))]
        public async Task<ViewResult> PatientMenuHoldersOverviewView(IPatientInfo patient)
        {
            // The check is awaited every time the action runs, so the version is chosen anew on
            // each request.
            var offlineAvailable = await NutritionCompatibility.IsMenuPhasesAvailable();
            if (!offlineAvailable)
            {
                return new ViewResult<IPatientMenuHoldersOverviewView>(() => new PatientMenuHoldersOverviewViewModelV1(patient));
            }
            return new ViewResult<IPatientMenuHoldersOverviewView>(() => new PatientMenuHoldersOverviewViewModel(patient));
        }

        [ActionText("Nutrition/MenusView_Title")]
        [UsesServiceCallDefinition(typeof(GetPatientMenuHoldersServiceCallDefinition))]
        public ShowViewResult ShowPatientMenuHoldersOverviewView(IPatientInfo patient)
        {
            // No Mode is set here, so the default show mode applies instead of the Push used by
            // the details pages.
            return new ShowViewResult(Name + "/PatientMenuHoldersOverviewView", patient);
        }
    }
}
