/*
 * Match tests whether a controller name is handled, and CreateActionLink builds a link from an
 * action name and parameters.
 */
namespace ZenreNor.MacAllan
{
    interface ICustomActionLinkProvider
    {
        bool Match( string controllerName );

        ActionLink CreateActionLink( string actionName, params object[] parameters );
    }
}
