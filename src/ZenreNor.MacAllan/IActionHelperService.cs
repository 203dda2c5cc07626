using System;
using System.Collections.Generic;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// A service to help executing actions.
    /// </summary>
    internal interface IActionHelperService
    {
        /// <summary>
        /// Gets the <see cref="IActionLinkParameterValueValidator"/> object to use when validating action parameter inputs.
        /// </summary>
        IActionLinkParameterValueValidator ValueValidator { get; }

        /// <summary>
        /// Returns the <see cref="IContext"/> object to use when executing actions.
        /// </summary>
        /// <param name="contextProvider">The <see cref="IContextProvider"/> object to return as <see cref="IContext"/> object.</param>
        /// <returns>The <see cref="IContext"/> object to use.</returns>
        IContext? CreateActionContext(IContextProvider contextProvider);

        /// <summary>
        /// Spawns the <see cref="ActionResource"/> object for the specified resource identifier.
        /// </summary>
        /// <param name="resourceId">The resource identifier for which to spawn an action resource.</param>
        /// <returns>The action resource object.</returns>
        ActionResource SpawnActionResource(string resourceId);

        /// <summary>
        /// Posts the new action resource object to the (possible) other address space.
        /// </summary>
        /// <param name="actionResource">The action resource object to post.</param>
        void PostActionResource(ActionResource actionResource);

        /// <summary>
        /// Converts a string to an environment value.
        /// </summary>
        /// <param name="value">The string with a possible language code (;en-US)</param>
        /// <returns>The environment variable object.</returns>
        object StringToEnvironmentVariable(string value);

        /// <summary>
        /// Updates the cache for a controller.
        /// </summary>
        /// <param name="actionController">The action controller to update the cache of.</param>
        void UpdateCacheForController(ActionController actionController);

        /// <summary>
        /// Updates the cache for a controller and action.
        /// </summary>
        /// <param name="actionController">The action controller to update the cache of.</param>
        /// <param name="actionName">The action name to update the cache of.</param>
        void UpdateCacheForAction(ActionController? actionController, string? actionName);

        /// <summary>
        /// Determines the defined class id.
        /// </summary>
        /// <param name="actionLinkParameter">The action link parameter to determine the defined class id of.</param>
        /// <returns>The defined class id or <c>null</c> if not found.</returns>
        string? DetermineDefinedClassId(ActionLinkParameter actionLinkParameter);

        /// <summary>
        /// Determines the value object id from the parameter.
        /// </summary>
        /// <param name="actionLinkParameter">The action link parameter to determine the value object id from.</param>
        /// <returns>The value object id or <c>null</c> if not found.</returns>
        string DetermineParameterValueObjectId(ActionLinkParameter actionLinkParameter);

        /// <summary>
        /// Returns the value of the version for an action parameter.
        /// </summary>
        /// <param name="value">The value to make active version.</param>
        /// <param name="actionParameter">The action parameter which contains information of the current version of the value.</param>
        /// <returns>The value of the specified active version.</returns>
        object? ValueToActiveVersionValue(object? value, ActionParameter? actionParameter);

        /// <summary>
        /// Returns <c>true</c> when the specified action URI points to a service action.
        /// </summary>
        /// <param name="uri">The action URI to check.</param>
        /// <returns><c>true</c> when the URI points to a service action, <c>false</c> when not.</returns>
        bool IsServiceAction(string uri);

        /// <summary>
        /// Returns the the assembly qualified name for the controller name.
        /// </summary>
        /// <param name="controllerName">The name of the controller to obtain the assembly qualified name of.</param>
        /// <returns>The assembly qualified name of the controller name.</returns>
        string GetActionControllerAssemblyQualifiedName(string? controllerName);

        /// <summary>
        /// Returns the controller names associated with a class id.
        /// </summary>
        /// <param name="classId">The class id for which to return controller names.</param>
        /// <returns>The controller names associated with the specified classId.</returns>
        IEnumerable<string> GetActionControllerNamesByClassId(string? classId);

        /// <summary>
        /// Throws message exception.
        /// </summary>
        /// <param name="message">The message for this exception.</param>
        /// <param name="exception">The inner exception.</param>
        void ThrowMessageException(string message, Exception? exception);

        /// <summary>
        /// Validate the specified <see cref="ActionExecutionContext"/> for execution.
        /// </summary>
        /// <param name="executionContext">The <see cref="ActionExecutionContext"/> to validate.</param>
        void ValidateExecutionContext(ActionExecutionContext? executionContext);

        /// <summary>
        /// Returns <c>true</c> when an action with a results has a logic execution mode.
        /// </summary>
        /// <param name="controllerName">The controller name to obtain the action from.</param>
        /// <param name="actionName">The action name to obtain.</param>
        /// <returns>
        /// Returns <c>true</c> when the ExecutionMode of the action is <see cref="ExecutionMode.Logic"/> and
        /// the action result implements <see cref="IActionResult{T}"/> (MUST IMPLEMENT IActionResult);
        /// returns <c>false</c> otherwise.
        /// </returns>
        bool IsLogicActionWithResult(string controllerName, string actionName);
    }
}
