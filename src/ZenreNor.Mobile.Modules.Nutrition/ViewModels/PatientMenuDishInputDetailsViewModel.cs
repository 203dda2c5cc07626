/*
 * Wraps one PatientMenuDishInputDetails as the current object of a typed object view model; it
 * adds no commands or state.
 */
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nutrition.Models;

namespace ZenreNor.Mobile.Modules.Nutrition.ViewModels
{
	/// <inheritdoc />
	public class PatientMenuDishInputDetailsViewModel : ObjectViewModel<PatientMenuDishInputDetails>
	{
		/// <inheritdoc />
		public PatientMenuDishInputDetailsViewModel(PatientMenuDishInputDetails patientMenuDishDetails)
		{
			CurrentObject = patientMenuDishDetails;
		}
	}
}
