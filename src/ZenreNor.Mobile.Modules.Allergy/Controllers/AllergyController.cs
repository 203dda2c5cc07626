/*
 * Exposes the allergy actions for logic class ALLERGIE_ALLERGIE in pairs. Each Show method returns
 * a result that names another action of this controller by route string and passes its own
 * argument on. The matching method then returns a view result whose view model is built lazily
 * from that argument.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Allergy.Publics.Models;
using ZenreNor.Mobile.Modules.Allergy.Publics.Views;
using ZenreNor.Mobile.Modules.Allergy.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Allergy.Controllers
{
    [LogicClassId("ALLERGIE_ALLERGIE")]
    internal sealed class AllergyController : ActionController
    {
        [ActionText("Application/Allergy_Title")]
        [ActionImage("{66AD5B04-77AC-4FAB-96B7-662C5B134DCE}")]
        public ViewResult GetAllergiesView(IPager<IEnumerable<IAllergyObject>> serviceCaller)
        {
            return new ViewResult<IPatientAllergyOverviewView>(() => new PatientAllergyOverviewViewModel(serviceCaller));
        }

        public ShowViewResult ShowCollection(IPager<IEnumerable<IAllergyObject>> serviceCaller)
        {
            // The route string must match the method name GetAllergiesView exactly, so renaming
            // that method breaks this link.
            return new ShowViewResult(Name + "/GetAllergiesView", serviceCaller);
        }

        public ViewResult GetPatientAllergyRegionOverview(IServiceCaller<IEnumerable<IAllergyObject>> serviceCaller)
        {
            return new ViewResult<IPatientAllergyRegionOverview>(() => new PatientAllergyRegionOverviewViewModel(serviceCaller));
        }

        public ShowViewResult ShowAllergyWidget([BelongsToLogic("PATIENT_PATIENT")]HiXObjectReference patient)
        {
            // Works like ShowCollection: the string must equal the name of the AllergyWidget
            // method below.
            return new ShowViewResult(Name + "/AllergyWidget", patient);
        }

        public ViewResult AllergyWidget([BelongsToLogic("PATIENT_PATIENT")]HiXObjectReference patient)
        {
            return new ViewResult<IAllergyWidgetView>(() => new AllergyWidgetViewModel(patient));
        }
    }
}
