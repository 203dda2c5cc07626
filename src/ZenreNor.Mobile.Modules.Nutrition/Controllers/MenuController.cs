/*
 * Groups the general nutrition screens: the patient meal groups entry, a patient's menus, a single
 * menu, and pickers for meal moments, dishes and menu templates. Other controllers open these
 * pickers by route, as ExtraMenuController does. The two entry actions have async can-execute
 * checks that probe actions on other controllers through ActionLinkFactory. Each Show action
 * routes by name to the matching Get view action in this controller.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Controllers.Base;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.Controllers
{
	internal class MenuController : NutritionBaseController
	{
		[ActionText("Nutrition/PatientsView_Title")]
		[OverviewType(OverviewType.Nutrition)]
		[AsyncCanExecuteMethod(nameof(IsGetPatientMealGroupsViewAvailable))]
		public ViewResult GetPatientMealGroupsView()
        => View<IPatientMealGroupsView>(() => new PatientMealGroupsViewModel());

        /// <summary>
        /// Reports "Not available" when the patient meal group selection action can execute, and
        /// yes otherwise, so this entry is offered only while that action cannot run.
        /// </summary>
        public async Task<CanInfo> IsGetPatientMealGroupsViewAvailable(IActionExecutingContext context)
			=> await ActionLinkFactory
				.Create("PatientMealGroupController".ToControllerPrefix() + "/ShowPatientMealGroupSelectionView")
				.CanExecuteAsync()
			? new CanInfo(false, "Not available")
			: CanInfo.Yes;

		[ActionText("Nutrition/MenusView_Title")]
		[AsyncCanExecuteMethod(nameof(IsPatientMenusForPatientAvailable))]
		public ViewResult GetMenusView(IPatientInfo patient)
			=> View<IMenusView>(() => new MenusViewModel(patient));

		/// <summary>
		/// Uses the same inverted check as above, this time probing the patient menu holders
		/// overview with the "patient" parameter taken from the executing context.
		/// </summary>
		public async Task<CanInfo> IsPatientMenusForPatientAvailable(IActionExecutingContext context)
			=> await ActionLinkFactory
				.Create("PatientMenuHolderController".ToControllerPrefix() + "/ShowPatientMenuHoldersOverviewView", context.Parameters["patient"].Value)
				.CanExecuteAsync()
			? new CanInfo(false, "Not available")
			: CanInfo.Yes;

		/// <summary>
		/// The menu view model receives the service caller without it being executed here, along
		/// with an optional target group.
		/// </summary>
		public ViewResult GetMenuView(Core.Data.IServiceCaller<IPatientMenu> serviceCaller, [AllowNull] IMenuTargetGroup menuTargetGroup)
			=> View<IMenuView>(() => new MenuViewModel(serviceCaller, menuTargetGroup));

		#region Meal moments

		public ViewResult GetMealMomentsView(IEnumerable<Meal> mealMoments)
			=> View<IMealMomentsView>(() => new MealMomentsViewModel(mealMoments));

		public ShowViewResult<Meal> ShowMealMomentsView(IEnumerable<Meal> mealMoments)
			=> ShowView<Meal>($"{Name}/GetMealMomentsView", mealMoments);

		#endregion

		#region Dishes

		public ViewResult GetDishView(HiXObjectReference dishId)
			=> View<IDishView>(() => new DishViewModel(dishId));

		/// <summary>
		/// Non-generic, unlike the other Show actions here, so it declares no result type.
		/// </summary>
		public ShowViewResult ShowDishView(HiXObjectReference dishId)
			=> ShowView($"{Name}/GetDishView", dishId);

		#endregion

		#region Menu templates

		public ViewResult GetMenuTemplatesView(IEnumerable<MenuTemplateV1> menuTemplates)
			=> View<IMenuTemplatesView>(() => new MenuTemplatesViewModel(menuTemplates));

		public ShowViewResult<MenuTemplateV1> ShowMenuTemplatesView(IEnumerable<MenuTemplateV1> menuTemplates)
			=> ShowView<MenuTemplateV1>($"{Name}/GetMenuTemplatesView", menuTemplates);

		#endregion
	}
}
