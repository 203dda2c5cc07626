using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using ZenreNor.Mobile.Modules.Measurements.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Controllers
{
	/// <summary>
	/// Controller used to manage the session inserted materials
	/// </summary>
	[LogicClassId("METINGEN_SESSINGM")]
	internal sealed class SessionInsertedMaterialsController : ActionController
	{
        /// <summary>
        /// The view for the session inserted materials on the measurements overview screen.
        /// </summary>
        [ActionText("Measurements/InsertedMaterialsHeader")]
        [ActionImage("{F14C59C4-6699-44AE-9539-FD75510A8E06}")]
        public ViewResult RegionOverview(bool onlyActive = true)
        {
            // onlyActive defaults to true, so only active inserted materials are listed unless the
            // caller passes false.
            return new ViewResult<IMeasurementSessionInsertedMaterialsOverviewRegionView>(() => new MeasurementSessionInsertedMaterialsOverviewRegionViewModel(onlyActive));
        }
    }
}
