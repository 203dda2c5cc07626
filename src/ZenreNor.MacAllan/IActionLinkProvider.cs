/*
 * Builds an ActionLink either from a controller, action name and parameters, or from a MacAction.
 */
namespace ZenreNor.MacAllan
{
    interface IActionLinkProvider
    {
        ActionLink Create(ActionController controller, string actionName, params object[] parameters);

        ActionLink Create(MacAction action);
    }
}
