/*
 * Opens, edits and creates extra menus for a patient, using menu type code "3", which the
 * exception text calls extramenu. The four View actions throw for any other type before a view
 * model is built. The input region views take an optional parent edit view model. UpdateExtraMenu
 * reloads an existing menu from the repository. AddExtraMenu leads the user through template and
 * meal moment pickers and then creates a menu. Both end by opening ShowExtraMenuEditView through
 * ActionLink.
 */
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Controllers.Base;
using ZenreNor.Mobile.Modules.Nutrition.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Views.PatientMenuInputRegionViews;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels;
using ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nutrition.Controllers
{
	internal class ExtraMenuController : NutritionBaseController
	{
		[UsesServiceCallDefinition(typeof(ProceedToIssuedDishesRegistrationForNewExtraMenuServiceCallDefinition))]
		public ViewResult ExtraMenuEditView(PatientMenu patientMenu)
			=> patientMenu.MenuSelectionTypeCode == "3"
				? View<IPatientMenuEditView>(() => new ExtraMenuEditViewModel(patientMenu))
				: throw new ArgumentException("Menu must be of type extramenu.");

		[UsesServiceCallDefinition(typeof(ProceedToIssuedDishesRegistrationForNewExtraMenuServiceCallDefinition))]
		public ShowViewResult<PatientMenu> ShowExtraMenuEditView(PatientMenu patientMenu)
			=> ShowView<PatientMenu>($"{Name}/ExtraMenuEditView", patientMenu);

		[UsesServiceCallDefinition(typeof(ProceedToIssuedDishesRegistrationForNewExtraMenuServiceCallDefinition))]
		public ViewResult ExtraMenuOrderInputRegionView(PatientMenu patientMenu, PatientMenuEditViewModel parent = null)
			=> patientMenu.MenuSelectionTypeCode == "3"
				? View<IPatientMenuOrderInputRegionView>(() => new ExtraMenuOrderInputRegionViewModel(patientMenu, parent))
				: throw new ArgumentException("Menu must be of type extramenu.");

		[UsesServiceCallDefinition(typeof(ProceedToIssuedDishesRegistrationForNewExtraMenuServiceCallDefinition))]
		public ViewResult ExtraMenuIssueInputRegionView(PatientMenu patientMenu, PatientMenuEditViewModel parent = null)
			=> patientMenu.MenuSelectionTypeCode == "3"
				? View<IPatientMenuIssueInputRegionView>(() => new ExtraMenuIssueInputRegionViewModel(patientMenu, parent))
				: throw new ArgumentException("Menu must be of type extramenu.");

		[UsesServiceCallDefinition(typeof(ProceedToIssuedDishesRegistrationForNewExtraMenuServiceCallDefinition))]
		public ViewResult ExtraMenuConsumeInputRegionView(PatientMenu patientMenu, PatientMenuEditViewModel parent = null)
			=> patientMenu.MenuSelectionTypeCode == "3"
				? View<IPatientMenuConsumeInputRegionView>(() => new ExtraMenuConsumeInputRegionViewModel(patientMenu, parent))
				: throw new ArgumentException("Menu must be of type extramenu.");

		[UsesServiceCallDefinition(typeof(ProceedToIssuedDishesRegistrationForNewExtraMenuServiceCallDefinition))]
		public async Task<ActionResult<PatientMenu>> UpdateExtraMenu(PatientMenuHolder patientMenuHolder)
		{
			// The holder's type code is checked before any service call, so a wrong type never
			// reaches the repository.
			if (patientMenuHolder.PatientMenuTypeCode != "3")
				throw new ArgumentException("Menu must be of type extramenu.");

			// Fetches a fresh copy by ObjectId instead of editing the menu the holder carries; the
			// executed caller's value is cast straight to PatientMenu.
			var patientMenu = (PatientMenu)await PatientMenuRepository.Instance.GetOrderableIssuableConsumablePatientMenu(patientMenuHolder.PatientMenu.ObjectId).ExecuteAsync();

			if (patientMenu == null)
			{
				ShowErrorToast(Strings.ServiceCall_Error_PatientMenu);
				// Like the template failure in AddExtraMenu, this returns null itself, not an
				// ActionResult that wraps null.
				return null;
			}

			var result = await ActionLink.ExecuteAsync<PatientMenu>($"{Name}/ShowExtraMenuEditView", patientMenu);
			return new ActionResult<PatientMenu>(result);
		}

		[UsesServiceCallDefinition(typeof(ProceedToIssuedDishesRegistrationForNewExtraMenuServiceCallDefinition))]
		public async Task<ActionResult<PatientMenu>> AddExtraMenu(DateTime date, [AllowNull] HiXObjectReference menuTargetGroup)
		{
			// Check for availability of extra menu templates.
			var extraMenuTemplates = (await MenuRepository.Instance.GetExtraMenuTemplatesServiceCaller().ExecuteAsync()).Result;

			// A null template list means the service call failed, so an error toast is shown; a
			// user cancelling a picker later returns a quiet empty result instead.
			if (extraMenuTemplates == null)
			{
				ShowErrorToast(Strings.ServiceCall_Error_MenuTemplates);
				return null;
			}

			var menuTemplate = await ActionLink.ExecuteAsync<MenuTemplateV1>(
				"MenuController".ToControllerPrefix() + "/ShowMenuTemplatesView",
				extraMenuTemplates);

			// A null template means the picker closed without a choice, so no menu is created and
			// no toast is shown.
			if (menuTemplate == null)
				return new ActionResult<PatientMenu>(null);

			// The picker opens only for two or more meal moments. With three moments,
			// ShowMealMomentsView asks the user; with exactly one, FirstMealMoment is used without
			// asking.
			var mealMoment = (menuTemplate.MenuDefinition.MealMoments.Count() > 1)
				? await ActionLink.ExecuteAsync<Meal>(
					"MenuController".ToControllerPrefix() + "/ShowMealMomentsView",
					menuTemplate.MenuDefinition.MealMoments)
				: menuTemplate.MenuDefinition.FirstMealMoment;

			// Covers both a cancelled meal moment picker and a null FirstMealMoment.
			if (mealMoment == null)
				return new ActionResult<PatientMenu>(null);

			// Start a new extra patient menu.
			var result = await PatientMenuRepository.Instance.AddOrderableIssuableConsumablePatientMenuServiceCaller
			(
				date,
				"3",
				menuTargetGroup,
				mealMoment.ObjectId,
				menuTemplate.ObjectId,
				null
			).ExecuteAsync();

			// The create call's result; null means no menu was created, which gets its own toast
			// below.
			var patientMenu = result.Result;

			if (patientMenu == null)
			{
				ShowErrorToast(Strings.ServiceCall_Error_PatientMenu);
				return new ActionResult<PatientMenu>(null);
			}

			// The new menu opens in the same edit view that UpdateExtraMenu uses, and whatever
			// that screen returns becomes this action's result.
			var actionResult = await ActionLink.ExecuteAsync<PatientMenu>($"{Name}/ShowExtraMenuEditView", patientMenu);
			return new ActionResult<PatientMenu>(actionResult);
		}
	}
}
