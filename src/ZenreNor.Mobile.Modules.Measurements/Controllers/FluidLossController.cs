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
	/// Controller used to manage the details about losses of fluids.
	/// </summary>
	[LogicClassId("METINGEN_FLUIDOUT")]
	internal sealed class FluidLossController : ActionController
	{
		/// <summary>
		/// The details view of the loss of fluids.
		/// </summary>
		public ViewResult DetailsTabView(HiXObjectReference sessionFluidLossId)
		{
			return new ViewResult<ITabView>(() => new SessionFluidLossDetailsTabViewModel(sessionFluidLossId));
		}

		/// <summary>
		/// The details tab view of the loss of fluids.
		/// </summary>
		public ShowViewResult ShowDetailsTab(HiXObjectReference sessionFluidLossId)
		{
			// Path is controller name plus nameof(DetailsTabView); the method name and route must
			// stay equal.
			return new ShowViewResult(Name + "/" + nameof(DetailsTabView), sessionFluidLossId);
		}

		/// <summary>
		/// The details view of the loss of fluids.
		/// </summary>
		[ActionText("Measurements/SessionFluidLoss_ViewTitle")]
		public ViewResult DetailsView(ISessionFluidLoss sessionFluidLoss)
		{
			return new ViewResult<ISessionFluidLossDetailsView>(() => new SessionFluidLossDetailsViewModel(sessionFluidLoss));
		}

		/// <summary>
		/// The details view of the loss of fluids.
		/// </summary>
		public ShowViewResult ShowDetails(ISessionFluidLoss sessionFluidLoss)
		{
			// No Mode is set, so the default show mode applies, unlike the pushed Register view.
			return new ShowViewResult(Name + "/" + nameof(DetailsView), sessionFluidLoss);
		}

		/// <summary>
		/// The view of the loss of fluids.
		/// </summary>
		public ViewResult RegisterView(IPatientInfo patient)
		{
			return new ViewResult<IFluidLossView>(() => new FluidLossViewModel(patient));
		}

		/// <summary>
		/// Shows the view of the loss of fluids.
		/// </summary>
		[ActionImage("{3EDCAC35-540A-41D2-802A-34B81FE2473C}")]
		public ShowViewResult Register(IPatientInfo patient)
		{
			// Pushed so the register screen sits on top of the caller and can be popped back.
			return new ShowViewResult(Name + "/" + nameof(RegisterView), patient) { Mode = ShowViewMode.Push };
		}

		/// <summary>
		/// The view of a region of the fluid loss.
		/// </summary>
		public ViewResult RegisterRegionView(IFluidLossDefinition fluidLossDefinition, HiXObjectReference admittanceReference)
		{
			// The admittance reference is passed through unchanged to the region view model.
			return new ViewResult<IFluidLossRegionView>(() => new FluidLossRegionViewModel(fluidLossDefinition, admittanceReference));
		}
		/// <summary>
		/// View of Questionnaire list
		/// </summary>
		public ViewResult QuestionnaireListView(ISessionFluidLoss sessionFluidLoss)
		{
			return new ViewResult<IQuestionnairesForObjectView>(() => new QuestionnairesForFluidLossViewModel(sessionFluidLoss));
		}

		/// <summary>
		/// Shows the Questionnaires for the loss of fluids.
		/// </summary>
		public ShowViewResult<bool> OpenQuestionnairesList(ISessionFluidLoss sessionFluidLoss)
		{
			// The bool result is returned to the caller when the pushed questionnaire list closes.
			return new ShowViewResult<bool>(Name + "/" + nameof(QuestionnaireListView), sessionFluidLoss) { Mode = ShowViewMode.Push };
		}
	}
}
