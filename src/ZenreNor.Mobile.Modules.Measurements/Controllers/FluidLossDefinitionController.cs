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
	/// Controller used to manage the loss of fluid definitions.
	/// </summary>
	[LogicClassId("METINGEN_INVFBOUT")]
	internal sealed class FluidLossDefinitionController : ActionController
	{
		/// <summary>
		/// The view used to search for the loss of fluids.
		/// </summary>
		public ViewResult SearchView()
		{
			// Created lazily, only when the search view is shown.
			return new ViewResult<IFluidLossDefinitionSearchView>(() => new FluidLossDefinitionSearchViewModel());
		}

		/// <summary>
		/// Shows the view used to search for the loss of fluids.
		/// </summary>
		public ShowViewResult<IFluidLossDefinition> Search()
		{
			// No argument is passed; unlike the administration search, this search needs no
			// admittance reference. The chosen definition is the result.
			return new ShowViewResult<IFluidLossDefinition>(Name + "/" + nameof(SearchView)) { Mode = ShowViewMode.Push };
		}
	}
}
