using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using ZenreNor.Mobile.Modules.Measurements.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Controllers
{
	/// <summary>
	/// Controller used to manage the details about administrations of fluids.
	/// </summary>
	[LogicClassId("METINGEN_FLUIDIN")]
	internal sealed class FluidAdministrationController : ActionController
	{
		/// <summary>
		/// The details view of the administration of fluids.
		/// </summary>
		public ViewResult DetailsTabView(HiXObjectReference sessionFluidAdministrationId)
		{
			// The view model is created lazily by the factory, only when the view is actually
			// shown.
			return new ViewResult<ITabView>(() => new SessionFluidAdministrationDetailsTabViewModel(sessionFluidAdministrationId));
		}

		/// <summary>
		/// The details tab view of the administration of fluids.
		/// </summary>
		public ShowViewResult ShowDetailsTab(HiXObjectReference sessionFluidAdministrationId)
		{
			// The route is built from the controller name and nameof(DetailsTabView), so renaming
			// that method keeps this path in step; the reference is passed on as the view's
			// argument.
			return new ShowViewResult(Name + "/" + nameof(DetailsTabView), sessionFluidAdministrationId);
		}

		/// <summary>
		/// The details view of the administration of fluids.
		/// </summary>
		[ActionText("Measurements/SessionFluidAdministration_ViewTitle")]
		public ViewResult DetailsView(ISessionFluidAdministration sessionFluidAdministration)
		{
			return new ViewResult<ISessionFluidAdministrationDetailsView>(() => new SessionFluidAdministrationDetailsViewModel(sessionFluidAdministration));
		}

		/// <summary>
		/// The details view of the administration of fluids.
		/// </summary>
		public ShowViewResult ShowDetails(ISessionFluidAdministration sessionFluidAdministration)
		{
			// Unlike Register, no Mode is set here, so the default show mode of ShowViewResult
			// applies.
			return new ShowViewResult(Name + "/" + nameof(DetailsView), sessionFluidAdministration);
		}

		/// <summary>
		/// The view of the administration of fluids.
		/// </summary>
		public ViewResult RegisterView(IPatientInfo patient)
		{
			return new ViewResult<IFluidAdministrationView>(() => new FluidAdministrationViewModel(patient));
		}

		/// <summary>
		/// Shows the view of the administration of fluids.
		/// </summary>
		[ActionImage("{19FCB5EA-6F47-4326-A3B4-45E5D875FEA0}")]
		public ShowViewResult Register(IPatientInfo patient)
		{
			// Pushed onto the navigation stack so the user can return to the previous screen.
			return new ShowViewResult(Name + "/" + nameof(RegisterView), patient) { Mode = ShowViewMode.Push };
		}

		/// <summary>
		/// The view of a region of the fluid administration.
		/// </summary>
		public ViewResult RegisterRegionView(IFluidAdministrationDefinition fluidAdministrationDefinition, HiXObjectReference admittanceReference)
		{
			// The admittance reference is handed through unchanged; this region view has no Show
			// method of its own.
			return new ViewResult<IFluidAdministrationRegionView>(() => new FluidAdministrationRegionViewModel(fluidAdministrationDefinition, admittanceReference));
		}
		/// <summary>
		/// View of Questionnaire list
		/// </summary>
		public ViewResult QuestionnaireListView(ISessionFluidAdministration sessionFluidAdministration)
		{
			return new ViewResult<IQuestionnairesForObjectView>(() => new QuestionnairesForFluidAdministrationViewModel(sessionFluidAdministration));
		}

		/// <summary>
		/// Shows the Questionnaires for the admninistration of fluids.
		/// </summary>
		public ShowViewResult<bool> OpenQuestionnairesList(ISessionFluidAdministration sessionFluidAdministration)
		{
			// Typed as bool so the caller receives a yes/no result from the pushed questionnaire
			// list.
			return new ShowViewResult<bool>(Name + "/" + nameof(QuestionnaireListView), sessionFluidAdministration) { Mode = ShowViewMode.Push };
		}
	}
}
