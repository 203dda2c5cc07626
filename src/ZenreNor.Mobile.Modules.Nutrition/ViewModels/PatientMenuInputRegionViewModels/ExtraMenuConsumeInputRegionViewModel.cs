/*
 * Saves an extra menu's consumed dishes and moves it on to consumed-dish registration, using the
 * ExtraMenuRepository singleton. PostPatientMenu adds the menu when CurrentObject is new and
 * updates it otherwise. ProceedToMenuPhase sends the issued dishes to the server and sets
 * Parent.ChangingMenuPhase for the length of the call. It then shows a toast and, if the server
 * returns a menu, passes it to Parent.UpdateCurrentObject.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Resources;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels.PatientMenuInputRegionViewModels
{
	/// <summary>Een <see cref="PatientMenuInputRegionViewModel"/> voor het voeden/afnemen van een <see cref="ExtraMenu"/>.</summary>
	public class ExtraMenuConsumeInputRegionViewModel : PatientMenuConsumeInputRegionViewModel
	{
		/// <summary>Creëert een nieuwe <see cref="ExtraMenuConsumeInputRegionViewModel"/>.</summary>
		public ExtraMenuConsumeInputRegionViewModel(PatientMenu patientMenu, PatientMenuEditViewModel parent) : base(patientMenu, parent)
		{}

		/// <inheritdoc/>
		public override async Task<PatientMenu?> PostPatientMenu()
		{
			// A new menu has no server id yet, so it is added with its full context: the date
			// without its time part, plus the target group, meal, template and recurrence ids,
			// each null when unset.
			if (CurrentObject.ObjectState == Core.Data.ObjectModelState.New)
			{
				return await ExtraMenuRepository.Instance
					.AddConsumedExtraMenu(CurrentObject.DateTime.Date, CurrentObject.CreateConsumedDishes(), CurrentObject.IsConsumedDishesApproved,
						CurrentObject.ChargePatient, CurrentObject.ResolveMenuConflicts, CurrentObject.MenuTargetGroup?.ObjectId,
						CurrentObject.Meal?.ObjectId, CurrentObject.MenuTemplate?.ObjectId, CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync();
			}

			// An existing menu is addressed only by its id, and the null-forgiving operator relies
			// on a non-new object having one.
			return await ExtraMenuRepository.Instance
				.UpdateConsumedExtraMenu(CurrentObject.ObjectId!, CurrentObject.CreateConsumedDishes(), CurrentObject.IsConsumedDishesApproved,
					CurrentObject.ChargePatient, CurrentObject.ResolveMenuConflicts).ExecuteAsync();
		}

		/// <inheritdoc/>
		public override async Task<bool> ProceedToMenuPhase()
		{
			PatientMenu? result;
			try
			{
				// The flag is set before the call and cleared in finally, so it is reset even when
				// the repository call throws.
				Parent.ChangingMenuPhase = true;
				if (CurrentObject.ObjectState == Core.Data.ObjectModelState.New)
				{
					result = await ExtraMenuRepository.Instance
						.ProceedToConsumedDishesRegistrationForNewExtraMenu(CurrentObject.DateTime.Date, CurrentObject.CreateIssuedDishes(),
							CurrentObject.ChargePatient, CurrentObject.MenuTargetGroup?.ObjectId, CurrentObject.Meal?.ObjectId, CurrentObject.MenuTemplate?.ObjectId,
							CurrentObject.RecurrencePattern?.ObjectId).ExecuteAsync().WithActivityIndicatorAsync(Parent);
				}
				else
				{
					result = await ExtraMenuRepository.Instance
						.ProceedToConsumedDishesRegistrationForExtraMenu(CurrentObject.ObjectId!, CurrentObject.CreateIssuedDishes(),
							CurrentObject.ChargePatient).ExecuteAsync().WithActivityIndicatorAsync(Parent);
				}
			}
			finally
			{
				Parent.ChangingMenuPhase = false;
			}

			// A null result means no menu came back, so the error toast is shown and false tells
			// the caller the phase did not change.
			if (result == null)
			{
				NavigationService.ShowToastAsync(Strings.ServiceCall_Error_PatientMenu);
				return false;
			}

			NavigationService.ShowToastAsync(Strings.ServiceCall_Message_Updated);
			// The parent's current object is replaced with the menu the server returned, which now
			// carries the new phase.
			Parent.UpdateCurrentObject(result);
			return true;
		}
	}
}
