using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Results.Presentaton.XF.Views;
using ZenreNor.Mobile.Modules.Results.Publics.Views;
using ZenreNor.Mobile.Modules.Results.Presentation.XF.Views;

namespace ZenreNor.Mobile.Modules.Results.Presentation.XF
{
	/// <summary>
	///   Presentation module with ViewModel - View bindings.
	/// </summary>
	public class ResultsPresentationModule : IPresentationModule
	{
		/// <inheritdoc />
		public void Register(IViewService viewService)
		{
			// Register all the Views which can be resolved through the IViewService.
			viewService.RegisterView<IPatientResultOverviewView>(() => new PatientResultOverviewView());
			// Factories, not instances, are registered, so no view is built until the view service
			// calls one.
			viewService.RegisterView<IPatientLabReportView>(() => new PatientLabReportView());
           // This class comes from the Presentaton.XF.Views namespace imported above.
           viewService.RegisterView<IPatientResultsOverviewView>(() => new PatientResultsOverviewView());
		}
	}
}
