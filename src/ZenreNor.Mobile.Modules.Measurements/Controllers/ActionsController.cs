/*
 * Exposes an action and view pair for one action object: Action returns a ShowViewResult that
 * names the ActionView route and carries the reference, and ActionView builds the view model for
 * that reference.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Measurements.Publics.Views;
using ZenreNor.Mobile.Modules.Measurements.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Controllers
{
    [LogicClassId("METINGEN_SESSACTI")]
    internal sealed class ActionsController : ActionController
    {
        [ActionText(keyID: "Measurements/Action_ViewTitle")]
        public ViewResult ActionView(HiXObjectReference actionId)
        {
            return new ViewResult<IActionView>(() => new ActionViewModel(actionId));
        }

        public ShowViewResult Action(HiXObjectReference actionId)
        {
            return new ShowViewResult(Name + "/" + nameof(ActionView), actionId);
        }
    }
}
