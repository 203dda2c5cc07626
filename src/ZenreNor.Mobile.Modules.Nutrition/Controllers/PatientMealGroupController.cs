/*
 * Chooses which patient selection screen to open based on capability checks in
 * NutritionCompatibility. ShowPatientMealGroupSelectionView exposes that choice by route.
 */
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Controllers.Base;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;
using ZenreNor.MacAllan;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.Controllers
{
	public class PatientMealGroupController : NutritionBaseController
	{
		[ActionText("Nutrition/PatientsView_Title")]
		[UsesServiceCallDefinition(typeof(GetPatientMealGroupsServiceCallDefinition))]
		public async Task<ViewResult> PatientMealGroupSelectionView()
		{
			// The order of checks matters. Without location description support, the V1 view is
			// used even if holder-based patient selection exists. With that support, the patient
			// selection view wins if available, and otherwise the V2 view is used.
			if (!await NutritionCompatibility.IsLocationDescriptionSupported())
				return View<IPatientMealGroupSelectionViewV1>(() => new PatientMealGroupSelectionViewModelV1());

			if (await NutritionCompatibility.IsGetPatientMenuHoldersForPatientSelectionAvailable())
				return View<IPatientSelectionView>(() => new PatientSelectionViewModel());

			// The V2 view is bound to the V1 view model.
			return View<IPatientMealGroupSelectionViewV2>(() => new PatientMealGroupSelectionViewModelV1());
		}

		[ActionText("Nutrition/PatientsView_Title")]
		[UsesServiceCallDefinition(typeof(GetPatientMealGroupsServiceCallDefinition))]
		public ShowViewResult ShowPatientMealGroupSelectionView()
			=> new ShowViewResult($"{Name}/PatientMealGroupSelectionView");
	}
}
