/*
 * Registers a factory for each of the three allergy view interfaces, tying each to its
 * Xamarin.Forms view so the view service can build the concrete class when the interface is
 * requested.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Allergy.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Allergy.Publics.Views;

namespace ZenreNor.Mobile.Modules.Allergy.Presentation.XF
{
	/// <summary>
	/// Presentation module defining the allergy views.
	/// </summary>
	public class AllergyPresentationModule : IPresentationModule
	{
		/// <inheritdoc />
		public void Register(IViewService viewService)
		{
			// Each lambda constructs a new view whenever it is invoked.
			viewService.RegisterView<IPatientAllergyOverviewView>(
				() => new PatientAllergyOverviewView()
			);

			viewService.RegisterView<IPatientAllergyRegionOverview>(
				() => new PatientAllergyRegionOverview()
			);

			viewService.RegisterView<IAllergyWidgetView>(() => new AllergyWidgetView());
		}
	}
}
