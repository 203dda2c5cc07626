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
	/// Controller used to manage the administration of fluid definitions.
	/// </summary>
	[LogicClassId("METINGEN_INVFBIN")]
	internal sealed class FluidAdministrationDefinitionController : ActionController
	{
		/// <summary>
		/// The view used to search for administration of fluids.
		/// </summary>
		public ViewResult SearchView(HiXObjectReference admittanceReference)
		{
			// The admittance reference is passed on to the search view model.
			return new ViewResult<IFluidAdministrationDefinitionSearchView>(() => new FluidAdministrationDefinitionSearchViewModel(admittanceReference));
		}

		/// <summary>
		/// Shows the view used to search for administration of fluids.
		/// </summary>
		public ShowViewResult<IFluidAdministrationDefinition> Search(HiXObjectReference admittanceReference)
		{
			// The result type carries the chosen definition back to the caller, who awaits the
			// pushed search view.
			return new ShowViewResult<IFluidAdministrationDefinition>(Name + "/" + nameof(SearchView), admittanceReference) { Mode = ShowViewMode.Push };
		}
	}
}
