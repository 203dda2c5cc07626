/*
 * Supplies the view service with a factory for every Measurements view interface, pairing each
 * public interface with a concrete view class from this module's Views namespace; no two
 * registrations share an interface.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;

namespace ZenreNor.Mobile.Modules.Measurements.Presentation.XF
{
    /// <summary>
    /// Registers the views of the Measurements Presentation Module.
    /// </summary>
    public class MeasurementsPresentationModule : IPresentationModule
    {
        /// <inheritdoc />
        public void Register(IViewService viewService)
        {
            // Each registration passes a lambda rather than an instance, so no view object is
            // built until the service invokes that factory, and every invocation constructs a
            // fresh view.
            viewService.RegisterView<ITabView>(() => new TabView());
            viewService.RegisterView<IEditableMeasurementView>(() => new EditableMeasurementView());
			viewService.RegisterView<IMeasurementView>(() => new MeasurementView());
			viewService.RegisterView<IMeasurementTabularOverviewView>(() => new MeasurementTabularOverviewView());
			viewService.RegisterView<IMeasurementSessionInsertedMaterialsOverviewRegionView>(() => new MeasurementSessionInsertedMaterialsOverviewRegionView());
			// Fluid administration and fluid loss each register a matching trio of a main view, a
			// region view and a definition search view.
			viewService.RegisterView<IFluidAdministrationView>(() => new FluidAdministrationView());
			viewService.RegisterView<IFluidAdministrationRegionView>(() => new FluidAdministrationRegionView());
			viewService.RegisterView<IFluidAdministrationDefinitionSearchView>(() => new FluidAdministrationDefinitionSearchView());
			viewService.RegisterView<IFluidLossView>(() => new FluidLossView());
			viewService.RegisterView<IFluidLossRegionView>(() => new FluidLossRegionView());
			viewService.RegisterView<IFluidLossDefinitionSearchView>(() => new FluidLossDefinitionSearchView());
			viewService.RegisterView<IQuestionnairesForObjectView>(() => new QuestionnairesForObjectView());
			viewService.RegisterView<IEventsOverviewView>(() => new EventsOverviewView());
			viewService.RegisterView<IEventView>(() => new EventView());
			viewService.RegisterView<IActionView>(() => new ActionView());
			viewService.RegisterView<IEventIntervalsView>(() => new EventIntervalsView());
			viewService.RegisterView<ITabularMeasurementsView>(() => new TabularMeasurementsView());
			// The session-level fluid administration and fluid loss details views are registered
			// apart from the trios above.
			viewService.RegisterView<ISessionFluidAdministrationDetailsView>(() => new SessionFluidAdministrationDetailsView());
			viewService.RegisterView<ISessionFluidLossDetailsView>(() => new SessionFluidLossDetailsView());
        }
    }
}
