/*
 * Serves the inserted-materials overview as a widget. ShowCollectionWidget hands its data object
 * to the CollectionWidget route. The view result in CollectionWidget creates the region view model
 * through a factory lambda, so the view model is built only when the result invokes it.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using ZenreNor.Mobile.Modules.Measurements.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Controllers
{
    [LogicClassId("METINGEN_SESSINGM")]
    internal sealed class ActiveInsertedMaterialsWidgetController : ActionController
    {
        [ActionText(keyID: "Measurements/InsertedMaterialsHeader")]
        [ActionImage("{F14C59C4-6699-44AE-9539-FD75510A8E06}")]
        public ShowViewResult ShowCollectionWidget([ParameterText(keyID: "Measurements/Dataobject"), BelongsToLogic("PATIENT_PATIENT")] HiXObjectReference dataObject)
        {
            // The route is the controller Name joined to a nameof expression, so renaming
            // CollectionWidget keeps the route in step.
            return new ShowViewResult(Name + "/" + nameof(CollectionWidget), dataObject);
        }

        public ViewResult CollectionWidget(
            [BelongsToLogic("PATIENT_PATIENT")] HiXObjectReference patient)
        {
            return new ViewResult<IMeasurementSessionInsertedMaterialsOverviewRegionView>(() => new MeasurementSessionInsertedMaterialsOverviewRegionViewModel(true));
        }
    }
}
