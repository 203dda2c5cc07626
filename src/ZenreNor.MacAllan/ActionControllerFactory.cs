/*
 * Process-wide singleton that turns controller names into controller instances and keeps them. A
 * name is looked up first among created controllers, then among find controllers. Otherwise the
 * helper service maps it to an assembly-qualified type name, which is loaded and instantiated by
 * reflection. Class-id lookups gather the controllers the helper service lists for the id; when
 * none can be created they fall back to a find controller from the custom provider, and the
 * resulting list is cached per id. ActionHelper must be initialized before any lookup, and the
 * custom provider must be loaded before that fallback is needed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    internal sealed class ActionControllerFactory
    {
        #region Singleton
        internal static ActionControllerFactory Instance { get; } = new ActionControllerFactory();

        private ActionControllerFactory() { }
        #endregion

        /// <summary>
        /// Set through LoadCustomActionControllerProvider and used only when no named controller
        /// exists for a class id.
        /// </summary>
        private ICustomActionControllerProvider _customActionControllerProvider;

        /// <summary>
        /// Filled by class id in CreateControllersByLogicClassId, but also searched with controller
        /// names in the name-based lookups.
        /// </summary>
        internal ConcurrentDictionary<string, ActionController> FindObjectControllers { get; } = new ConcurrentDictionary<string, ActionController>();

        /// <summary>
        /// Can hold null for a name that resolved to no type, because GetOrAdd stores that null, so
        /// the name is not resolved again.
        /// </summary>
        internal ConcurrentDictionary<string, ActionController> ActionControllers { get; } = new ConcurrentDictionary<string, ActionController>();

        internal ConcurrentDictionary<string, IEnumerable<ActionController>> ControllersByClassId { get; } = new ConcurrentDictionary<string, IEnumerable<ActionController>>();

        /// <summary>
        /// The prefix test ignores case.
        /// </summary>
        internal static bool IsServiceAssemblyName(string assemblyName) =>
            assemblyName.StartsWith("ZenreNor.Services", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// With throwErrors true, an unknown controller raises InvalidOperationException and an
        /// unknown action raises ActionException; with throwErrors false either case gives null.
        /// </summary>
        internal static MacAction ActionFromUri(string uri, bool throwErrors = true)
        {
            ActionUri actionUri = ActionUri.Parse(uri);
            ActionController actionController =
                throwErrors
                    ? Instance.CreateControllerByName(actionUri.ControllerName)
                    : Instance.TryCreateControllerByName(actionUri.ControllerName);
            return actionController?.GetAction(actionUri.ActionName, throwErrors);
        }

        internal static Task<MacAction> ActionFromUriAsync(string uri, bool throwErrors = true)
        {
            ActionUri actionUri = ActionUri.Parse(uri);
            ActionController actionController =
                throwErrors
                    ? Instance.CreateControllerByName(actionUri.ControllerName)
                    : Instance.TryCreateControllerByName(actionUri.ControllerName);
            // A missing controller yields a completed task holding null, never a null task.
            return actionController?.GetActionAsync(actionUri.ActionName, throwErrors) ?? Task.FromResult<MacAction>(null);
        }

        public void LoadCustomActionControllerProvider(ICustomActionControllerProvider customActionControllerProvider) => _customActionControllerProvider = customActionControllerProvider;

        /// <summary>
        /// Any error is swallowed and gives null. When creation itself throws, GetOrAdd stores
        /// nothing, so the next call tries again.
        /// </summary>
        public ActionController TryCreateControllerByName(string controllerName)
        {
            try
            {
                if (ActionControllers.TryGetValue(controllerName, out ActionController actionController))
                {
                    return actionController;
                }
                if (FindObjectControllers.TryGetValue(controllerName, out actionController))
                {
                    return actionController;
                }

                return ActionControllers.GetOrAdd(controllerName, key => CreateActionController(controllerName));
            }
            catch
            {
                // Errors will be handled upstreams.
            }

            return null;
        }

        private static ActionController CreateActionController(string controllerName)
        {
            string typeName = ActionHelper.GetActionControllerAssemblyQualifiedName(controllerName);
            if (!string.IsNullOrEmpty(typeName))
            {
                // For "Ns.MyController, MyAssembly" the text after the first comma, trimmed, is
                // "MyAssembly". A name without a comma gives IndexOf of -1, so the whole string is
                // used.
                string assemblyName = typeName.Substring(typeName.IndexOf(',') + 1).Trim();
                Type type = Type.GetType(typeName);
                if (type == null)
                {
                    // Force loading of the assembly if the type is not already available
                    Assembly.Load(assemblyName);
                }
                type = Type.GetType(typeName);
                if (type != null)
                {
                    // The type needs a public parameterless constructor. A type that is not an
                    // ActionController makes the cast throw, and TryCreateControllerByName turns
                    // that into null.
                    var actionController = (ActionController)Activator.CreateInstance(type);
                    // The check is done on the assembly name taken from the assembly-qualified
                    // type name.
                    actionController.IsServiceController = IsServiceAssemblyName(assemblyName);
                    ActionControllerCreated?.Invoke(actionController);
                    return actionController;
                }
            }

            return null;
        }

        public ActionController CreateControllerByName(string controllerName)
        {
            ActionController actionController = TryCreateControllerByName(controllerName);
            if (actionController == null)
            {
                throw new InvalidOperationException($"Controller {controllerName} is not found");
            }

            return actionController;
        }

        /// <summary>
        /// Results are cached per class id. The lookup order is: the cached list, then a single
        /// find controller stored under that id, then every controller the helper service names for
        /// the id that can be created. Only when none of those can be created is a find controller
        /// built by the custom provider and stored.
        /// </summary>
        public IEnumerable<ActionController> CreateControllersByLogicClassId(string logicClassId)
        {
            IEnumerable<ActionController> controllers;
            if (ControllersByClassId.TryGetValue(logicClassId, out controllers))
            {
                return controllers;
            }
            ActionController actionController;
            if (FindObjectControllers.TryGetValue(logicClassId, out actionController))
            {
                return new List<ActionController> { actionController };
            }

            var controllerList = new List<ActionController>();
            IEnumerable<string> controllerNames = ActionHelper.GetActionControllerNamesByClassId(logicClassId);
            foreach (string actionControllerName in controllerNames)
            {
                actionController = TryCreateControllerByName(actionControllerName);
                if (actionController != null)
                {
                    controllerList.Add(actionController);
                }
            }
            if (controllerList.Count == 0)
            {
                actionController = 
                    FindObjectControllers.GetOrAdd(logicClassId, 
                    key => _customActionControllerProvider.CreateFindActionController(logicClassId));
                controllerList.Add(actionController);
            }

            // If another thread stored a list for this id first, that list is returned and this
            // one is dropped.
            return ControllersByClassId.GetOrAdd(logicClassId, key => controllerList);
        }

        public string GetControllerModuleId(string controllerName)
        {
            ActionController actionController;
            if (!FindObjectControllers.TryGetValue(controllerName, out actionController))
            {
                ActionControllers.TryGetValue(controllerName, out actionController);
            }
            if (actionController != null) return actionController.ModuleId;
            // Only controllers already cached are consulted, so an unknown name gives an empty
            // string and nothing is created here.
            return "";
        }

        public ActionController GetControllerByName(string controllerName)
        {
            ActionController result;
            if (FindObjectControllers.TryGetValue(controllerName, out result))
            {
                return result;
            }
            // The indexer throws KeyNotFoundException for a name that was never created.
            return ActionControllers[controllerName];
        }

        public void ResetEnabled()
        {
            foreach (var controller in ActionControllers.Values)
            {
                controller?.ResetEnabled();
            }
        }

        /// <summary>
        /// Raised once for each instance that CreateActionController builds, before it is returned.
        /// </summary>
        internal static event Action<ActionController> ActionControllerCreated;
    }
}
