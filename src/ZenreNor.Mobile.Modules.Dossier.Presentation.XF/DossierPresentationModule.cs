/*
 * Wires the dossier module's view contracts to their Xamarin.Forms implementations by registering
 * a factory for each interface with the view service. Register must run before any of these views
 * is requested, since the service can only build views it has a factory for. Each factory is a
 * lambda that constructs a new view, so no view is created during registration.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Dossier.Publics.Views;
using ZenreNor.Mobile.Modules.Dossier.Presentation.XF.Views;
namespace ZenreNor.Mobile.Modules.Dossier.Presentation.XF
{
	/// <inheritdoc />
	public class DossierPresentationModule : IPresentationModule
	{	
		/// <inheritdoc />
		public void Register(IViewService viewService)
		{
			// Each registration pairs a view interface with a lambda that creates a fresh instance
			// each time it is invoked.
			viewService.RegisterView<IPatientDiagnosesOverviewView>(() => new PatientDiagnosesOverviewView());
			viewService.RegisterView<IPatientInfoView>(() => new PatientInfoView());
			viewService.RegisterView<IPatientDetailContactView>(() => new PatientDetailContactView());
			viewService.RegisterView<IFavoriteListsView>(() => new FavoriteListsView());
			viewService.RegisterView<IDossierHistoryView>(() => new DossierHistoryView());
			viewService.RegisterView<IDossierDiagnosesWidgetView>(() => new DossierDiagnosesWidgetView());
			// The widget contracts come in editable and read-only pairs, each with its own view
			// class, so both variants can be requested separately.
			viewService.RegisterView<IReadOnlyDiagnosesWidgetView>(() => new ReadOnlyDiagnosesWidgetView());
			viewService.RegisterView<IDossierHistoryWidgetView>(() => new DossierHistoryWidgetView());
			viewService.RegisterView<IReadOnlyHistoryWidgetView>(() => new ReadOnlyHistoryWidgetView());
			viewService.RegisterView<IDossierOtherHistoryWidgetView>(() => new DossierOtherHistoryWidgetView());
			viewService.RegisterView<IReadOnlyOtherHistoryWidgetView>(() => new ReadOnlyOtherHistoryWidgetView());
			viewService.RegisterView<IAddPatientToFavoriteListView>(() => new AddPatientToFavoriteListView());
			viewService.RegisterView<IDossierCoreDataWidgetView>(() => new DossierCoreDataWidgetView());
			// Physician workspace views are registered here too.
			viewService.RegisterView<IPhysicianWorkspaceView>(() => new PhysicianWorkspaceView());
		    viewService.RegisterView<IWorkspaceItemDetailView>(() => new WorkspaceItemDetailView());
		}
	}
}
