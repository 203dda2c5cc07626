/*
 * Builds action links either from an existing action or by looking up a named action on a
 * controller.
 */
using System.Diagnostics;

namespace ZenreNor.MacAllan
{
    internal sealed class ActionLinkProvider : IActionLinkProvider
    {
        #region IActionLinkProvider interface

        [DebuggerStepThrough]
        public ActionLink Create(MacAction action)
        {
            return new ActionLink(action);
        }

        [DebuggerStepThrough]
        public ActionLink Create(ActionController controller, string actionName, params object[] parameters)
        {
            MacAction action = controller.GetAction(actionName, true);
            // The parameters are passed on unchanged.
            return new ActionLink(action, parameters);
        }

        #endregion IActionLinkProvider interface
    }
}
