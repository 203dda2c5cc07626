/*
 * Registers the two resource planning view interfaces with the view service, binding each to a
 * factory that builds its Xamarin.Forms view.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.ResourcePlanning.Presentation.XF.Views;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Views;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Presentation.XF
{
    /// <summary>
    /// Maps the resource planning view interfaces to their Xamarin.Forms views.
    /// </summary>
    public class ResourcePlanningPresentationModule : IPresentationModule
    {
        /// <inheritdoc />
        public void Register(IViewService viewService)
        {
            // A lambda is passed rather than an instance, so each call of the factory yields a new
            // view and no single view is shared.
            viewService.RegisterView<IProgramsView>(() => new ProgramsView());
            viewService.RegisterView<IPlanObjectsForProgramView>(() => new PlanObjectsForProgramView());
        }
    }
}
