/*
 * Static facade that forwards every call to the single IActionHelperService set through
 * Initialize; none of its members has logic of its own. Initialize must run before any other
 * member is used, because they all dereference the stored service. Calling Initialize again
 * replaces the service for all later calls, from any thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ZenreNor.MacAllan
{
    internal static class ActionHelper
    {
        /// <summary>
        /// A null argument throws ArgumentNullException before assignment, so the service set
        /// earlier stays in place.
        /// </summary>
        public static void Initialize(IActionHelperService service)
        {
            _instance = service ?? throw new ArgumentNullException("service");
        }

        /// <summary>
        /// Read from the service on each access rather than kept here.
        /// </summary>
        public static IActionLinkParameterValueValidator ValueValidator => _instance.ValueValidator;

        [DebuggerStepThrough]
        public static void Post(ActionResource actionResource) => _instance.PostActionResource(actionResource);

        [DebuggerStepThrough]
        public static ActionResource Spawn(string resourceId) => _instance.SpawnActionResource(resourceId);

        [DebuggerStepThrough]
        public static object StringToEnvironmentVariable(string value) => _instance.StringToEnvironmentVariable(value);

        [DebuggerStepThrough]
        public static IContext CreateActionContext(IContextProvider contextProvider) => _instance.CreateActionContext(contextProvider);

        [DebuggerStepThrough]
        public static void RefreshDynamicActionCache(ActionController actionController) => _instance.UpdateCacheForController(actionController);

        [DebuggerStepThrough]
        public static void RefreshDynamicActionCache(ActionController actionController, string actionName) =>
            _instance.UpdateCacheForAction(actionController, actionName);

        [DebuggerStepThrough]
        public static string DetermineDefinedClassId(ActionLinkParameter actionLinkParameter) =>
            _instance.DetermineDefinedClassId(actionLinkParameter);

        [DebuggerStepThrough]
        public static string DetermineParameterValueObjectId(ActionLinkParameter actionLinkParameter) =>
            _instance.DetermineParameterValueObjectId(actionLinkParameter);

        [DebuggerStepThrough]
        public static object ValueToActiveVersionValue(object value, ActionParameter actionParameter) =>
            _instance.ValueToActiveVersionValue(value, actionParameter);

        [DebuggerStepThrough]
        public static bool IsServiceAction(string uri) => _instance.IsServiceAction(uri);

        [DebuggerStepThrough]
        public static void ThrowMessageException(string message, Exception exception) => _instance.ThrowMessageException(message, exception);

        [DebuggerStepThrough]
        public static void ValidateExecutionContext(ActionExecutionContext executionContext) => _instance.ValidateExecutionContext(executionContext);

        /// <summary>
        /// ActionControllerFactory expects the result in the form "Type, Assembly" and splits off
        /// the assembly name at the first comma; null or empty means no controller.
        /// </summary>
        [DebuggerStepThrough]
        public static string GetActionControllerAssemblyQualifiedName(string controllerName) =>
            _instance.GetActionControllerAssemblyQualifiedName(controllerName);

        /// <summary>
        /// Supplies the controller names the factory tries for a class id; names that cannot be
        /// created are skipped there.
        /// </summary>
        [DebuggerStepThrough]
        public static IEnumerable<string> GetActionControllerNamesByClassId(string classId) =>
            _instance.GetActionControllerNamesByClassId(classId);

        [DebuggerStepThrough]
        internal static bool IsLogicActionWithResult(string controllerName, string actionName) =>
            _instance.IsLogicActionWithResult(controllerName, actionName);

        /// <summary>
        /// One instance shared by every caller in the process.
        /// </summary>
        private static IActionHelperService _instance;
    }
}
