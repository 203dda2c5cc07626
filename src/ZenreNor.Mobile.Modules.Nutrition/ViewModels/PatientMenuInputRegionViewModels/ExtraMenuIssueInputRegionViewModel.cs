/*
 * Saves an extra menu's issued dishes and moves it between ordering and issued-dish registration,
 * using the ExtraMenuRepository singleton. PostPatientMenu adds the menu when CurrentObject is new
 * and updates it by id otherwise. ProceedToMenuPhase sends the ordered dishes to the server, but a
 * new menu with no ordered dish and no "no meal ordered" mark moves on locally without a call.
 * ReturnToMenuPhase asks the server to go back to issued-dish registration. Each server call sets
 * Parent.ChangingMenuPhase for its duration and ends with a toast; on success the returned menu
 * goes to Parent.UpdateCurrentObject.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels
{
	/// <summary>Een <see cref="PatientMenuInputRegionViewModel"/> voor het uitgeven van een <see cref="ExtraMenu"/>.</summary>
	internal class ExtraMenuIssueInputRegionViewModel : PatientMenuIssueInputRegionViewModel
	{
		/// <inheritdoc/>
		public ExtraMenuIssueInputRegionViewModel(PatientMenu patientMenu, PatientMenuEditViewModel parent) : base(patientMenu, parent)
		{}

		/// <inheritdoc/>
		public override async Task<PatientMenu?> PostPatientMenu()
		{
			// New menus are sent with the date and the optional context ids, while existing ones
			// are sent with only their id and the issued dishes and flags.
			if (CurrentObject.ObjectState == Core.Data.ObjectModelState.New)
			{
				return await ExtraMenuRepository.Instance
					.AddIssuedExtraMenu(CurrentObject.DateTime.Date, CurrentObject.CreateIssuedDishes(), CurrentObject.IsIssuedDishesApproved,
						CurrentObject.ChargePatient, CurrentObject.ResolveMenuConflicts, CurrentObject.MenuTargetGroup?.ObjectId,
						CurrentObject.Meal?.ObjectId, CurrentObject.MenuTemplate?.ObjectId, CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync();
			}

			return await ExtraMenuRepository.Instance
				.UpdateIssuedExtraMenu(CurrentObject.ObjectId!, CurrentObject.CreateIssuedDishes(), CurrentObject.IsIssuedDishesApproved,
					CurrentObject.ChargePatient, CurrentObject.ResolveMenuConflicts).ExecuteAsync();
		}

		/// <inheritdoc/>
		public override async Task<bool> ProceedToMenuPhase()
		{
			if (CurrentObject.ObjectState == Core.Data.ObjectModelState.New)
			{
				// This takes the first selectable dish that has an ordered value, or null when no
				// dish has one.
				var newDish = CurrentObject.AvailableInputDishesForMenuSelection.FirstOrDefault(dish => dish.HasOrderedValue);
				// For example, a new menu with no ordered dish and NoMealOrdered false skips the
				// server and reports success; if NoMealOrdered is true, it falls through so the
				// server records that no meal was ordered.
				if (newDish == null && !CurrentObject.NoMealOrdered)
				{
					// No meal has been ordered, continue to DO.
					ProceedToMenuPhaseWithoutPost();
					return true;
				}
			}

			// This is reached for existing menus, and for new menus that have an ordered dish or
			// are marked as no meal ordered.
			PatientMenu? result;
			try
			{
				Parent.ChangingMenuPhase = true;
				if (CurrentObject.ObjectState == Core.Data.ObjectModelState.New)
				{
					result = await ExtraMenuRepository.Instance
						.ProceedToIssuedDishesRegistrationForNewExtraMenu(CurrentObject.DateTime.Date, CurrentObject.CreateOrderedDishes(),
							CurrentObject.NoMealOrdered, CurrentObject.ChargePatient, CurrentObject.ResolveMenuConflicts,
							CurrentObject.MenuTargetGroup?.ObjectId, CurrentObject.Meal?.ObjectId, CurrentObject.MenuTemplate?.ObjectId,
							CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(Parent);
				}
				else
				{
					result = await ExtraMenuRepository.Instance
						.ProceedToIssuedDishesRegistrationForExtraMenu(CurrentObject.ObjectId!, CurrentObject.CreateOrderedDishes(),
							CurrentObject.NoMealOrdered, CurrentObject.ChargePatient, CurrentObject.ResolveMenuConflicts)
						.ExecuteAsync().WithActivityIndicatorAsync(Parent);
				}
			}
			finally
			{
				Parent.ChangingMenuPhase = false;
			}

			if (result == null)
			{
				NavigationService.ShowToastAsync(Strings.ServiceCall_Error_PatientMenu);
				return false;
			}

			NavigationService.ShowToastAsync(Strings.ServiceCall_Message_Updated);
			Parent.UpdateCurrentObject(result);
			return true;
		}

		/// <inheritdoc/>
		public override async Task ReturnToMenuPhase(object? parameter)
		{
			PatientMenu? result;
			try
			{
				// The flag is cleared in finally, so it does not stay set if the call throws.
				Parent.ChangingMenuPhase = true;
				// Only the id is sent, so this path expects a menu that already exists on the
				// server.
				result = await ExtraMenuRepository.Instance
					.ReturnToIssuedDishesRegistration(CurrentObject.ObjectId!).ExecuteAsync().WithActivityIndicatorAsync(Parent);
			}
			finally
			{
				Parent.ChangingMenuPhase = false;
			}

			// On a null result the parent keeps its current object, and since the Task returns no
			// value, the toast is the only sign of failure.
			if (result == null)
			{
				NavigationService.ShowToastAsync(Strings.ServiceCall_Error_PatientMenu);
				return;
			}

			NavigationService.ShowToastAsync(Strings.ServiceCall_Message_Updated);
			Parent.UpdateCurrentObject(result);
		}
	}
}
