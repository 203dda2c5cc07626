using ZenreNor.MacAllan;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Core.Services.Interface
{
    /// <summary>
    /// Actions are disabled by definition name through RegisterDisabledActions, while
    /// IsActionEnabled takes a MacAction.
    /// </summary>
    internal interface IActionService
    {
        /// <summary>
        /// Determines if the action should be enabled based on its parameters.
        /// </summary>
        /// <param name="action"> The action in question.</param>
        /// <returns> <c> true </c> if the action is enabled; <c> false </c> otherwise.</returns>
        bool IsActionEnabled(MacAction action);

        /// <summary>
        /// Registers disabled actions.
        /// </summary>
        /// <param name="actions"> Disabled action definition names.</param>
        void RegisterDisabledActions(IEnumerable<string> actions);
    }
}
