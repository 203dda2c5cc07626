/*
 * Keeps a per-controller cache of named actions and resolves lookups against it. A miss first asks
 * the engine to build the action, then falls back to the dynamic actions a subclass supplies;
 * those are merged into the same dictionary once, until a refresh clears the flag. HandleCaching
 * fills the whole cache (engine actions, then dynamic ones) before Actions lists it. Refresh
 * empties the cache and flags so the next lookup rebuilds. Module id and class id are read lazily
 * from attributes and then kept.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.MacAllan
{
    [DebuggerDisplay("ActionController {Name} {ClassId}", Name = "ActionController {Name}")]
    public abstract class ActionController
    {
        /// <summary>
        /// The separate loaded flag exists because null is a valid cached result, so a null
        /// _moduleId alone cannot mean "not looked up yet".
        /// </summary>
        private string _moduleId;

        private string _classId = null;

        private bool _isModuleIdLoaded;

        /// <summary>
        /// ActionControllerFactory sets this when it creates the controller, from the name of the
        /// assembly that holds the type.
        /// </summary>
        internal bool IsServiceController { get; set; } = false;

        /// <summary>
        /// Set once HandleCaching has loaded both engine and dynamic actions; only Refresh() clears
        /// it, while Refresh(string) leaves it set.
        /// </summary>
        private bool _isActionCacheBuild = false;

        /// <summary>
        /// Set after the dynamic list is merged into _actions; both Refresh overloads clear it so
        /// the next dynamic lookup calls GetDynamicActions again.
        /// </summary>
        private bool _isDynamicActionCacheBuild = false;

        /// <summary>
        /// Holds engine-built and dynamic actions together, and also null values, because both
        /// lookup paths store whatever creation returned, so a name that was not found stays
        /// remembered until a refresh.
        /// </summary>
        private readonly ConcurrentDictionary<string, MacAction> _actions = new ConcurrentDictionary<string, MacAction>();

        /// <summary>
        /// Per-thread set of names whose dynamic lookup is in progress, so a dynamic load that asks
        /// for the same name again is caught instead of recursing.
        /// </summary>
        private readonly ThreadLocal<HashSet<string>> _reentrancySetLocal = new ThreadLocal<HashSet<string>>(() => new HashSet<string>());

        private readonly SemaphoreSlim _getActionSemaphore = new SemaphoreSlim(1);

        /// <summary>
        /// Marks that the current async flow already holds _getActionSemaphore.
        /// </summary>
        private readonly AsyncLocal<bool> _holdsGetActionSemaphore = new AsyncLocal<bool>();

        /// <summary>
        /// Guards the full cache build in HandleCaching against Refresh() clearing the cache at the
        /// same time.
        /// </summary>
        private readonly object _syncLock = new object();

        public ActionController()
        {
        }

        public string Name => GetControllerName();

        internal ReadOnlyCollection<MacAction> Actions => CreateReadOnlyActionCollection();

        public string ModuleId
        {
            get
            {
                if (!_isModuleIdLoaded)
                {
                    // The attribute comes from the type or, failing that, from its assembly; with
                    // neither, _moduleId stays null.
                    ModuleIdAttribute moduleIdAttribute = GetModuleIdByType(GetType());
                    _moduleId = moduleIdAttribute?.Id;
                    _isModuleIdLoaded = true;
                }
                return _moduleId;
            }
        }

        private static ModuleIdAttribute GetModuleIdByType(Type type)
        {
            object[] moduleIdattributes = type.GetCustomAttributes(typeof(ModuleIdAttribute), true);
            // Exactly one match is required; zero matches, or more than one, fall through to the
            // assembly-level attribute.
            if (moduleIdattributes.Length == 1) return (ModuleIdAttribute)moduleIdattributes[0];
            return GetModuleIdByAssembly(type.Assembly);
        }

        private static ModuleIdAttribute GetModuleIdByAssembly(Assembly assembly)
        {
            object[] moduleIdattributes = assembly.GetCustomAttributes(typeof(ModuleIdAttribute), true);
            if (moduleIdattributes.Length == 1) return (ModuleIdAttribute)moduleIdattributes[0];
            return null;
        }

        /// <summary>
        /// GetClassId returns an empty string, not null, when there is no attribute, so that result
        /// is cached as well.
        /// </summary>
        protected internal virtual string ClassId => _classId ?? (_classId = GetClassId());
        private string GetClassId()
        {
            object[] attributes = GetType().GetCustomAttributes(typeof (LogicClassIdAttribute), true);
            if (attributes.Length == 0) return string.Empty;
            var logicClassIdAttribute = (LogicClassIdAttribute)attributes[0];
            return logicClassIdAttribute.ClassId;
        }

        /// <summary>
        /// Clears every cached action of the named controller, then has the helper service update
        /// its own cache for that controller.
        /// </summary>
        public static void RefreshDynamicActions(string controllerName)
        {
            ActionController actionController =
                ActionControllerFactory.Instance.CreateControllerByName(controllerName);
            if (actionController != null)
            {
                actionController.Refresh();
                ActionHelper.RefreshDynamicActionCache(actionController);
            }
        }

        /// <summary>
        /// Parses the uri into controller and action name and refreshes only that one action, both
        /// locally and in the helper service.
        /// </summary>
        public static void RefreshDynamicAction(string uri)
        {
            var actionUri = ActionUri.Parse(uri);
            ActionController actionController = ActionControllerFactory.Instance.CreateControllerByName(actionUri.ControllerName);
            if (actionController != null)
            {
                actionController.Refresh(actionUri.ActionName);
                ActionHelper.RefreshDynamicActionCache(actionController, actionUri.ActionName);
            }
        }

        /// <summary>
        /// On a miss, CreateAction's result is stored even when it is null. With throwErrors true a
        /// null result raises ActionException. With throwErrors false the filter turns any
        /// exception from creation into a null return.
        /// </summary>
        internal MacAction GetAction(string actionName, bool throwErrors = true)
        {
            try
            {
                MacAction action = _actions.GetOrAdd(actionName, _ => CreateAction(actionName));
                if (action == null && throwErrors)
                {
                    throw new ActionException(new ActionUri(Name, actionName), "Action not found");
                }

                return action;
            }
            catch when (!throwErrors)
            {
                return null;
            }
        }
        
        internal async Task<MacAction> GetActionAsync(string actionName, bool throwErrors = true)
        {
            try
            {
                MacAction action = null;

                // The semaphore lets only one async lookup at a time check and fill the cache, so
                // CreateActionAsync runs once per missing name for these callers. A lookup nested
                // inside the held region runs within it instead of waiting again.
                bool isNestedLookup = _holdsGetActionSemaphore.Value;
                if (!isNestedLookup)
                {
                    await _getActionSemaphore.WaitAsync();
                }
                try
                {
                    _holdsGetActionSemaphore.Value = true;
                    if (!_actions.TryGetValue(actionName, out action))
                    {
                        // The result is stored even when null, so later lookups of a missing name
                        // return null without running creation again.
                        action = _actions[actionName] = await CreateActionAsync(actionName);
                    }
                }
                finally
                {
                    // Restores the previous value rather than false, so a nested lookup does not
                    // clear the marker that its outer lookup still relies on.
                    _holdsGetActionSemaphore.Value = isNestedLookup;
                    if (!isNestedLookup)
                    {
                        _getActionSemaphore.Release();
                    }
                }

                if (action == null && throwErrors)
                {
                    throw new ActionException(new ActionUri(Name, actionName), "Action not found");
                }

                return action;
            }
            catch when (!throwErrors)
            {
                return null;
            }
        }

        /// <summary>
        /// Engine-defined actions win; only when the engine returns null is the dynamic list
        /// consulted. For example, if a subclass's GetDynamicActions itself calls GetAction for the
        /// name being resolved, that inner call reaches this method again and finds the name in the
        /// reentrancy set, so it throws instead of recursing.
        /// </summary>
        private MacAction CreateAction(string actionName)
        {
            MacAction action = MacAllanEngine.CreateAction(this, actionName);
            if (action == null)
            {
                HashSet<string> reentrancySet = _reentrancySetLocal.Value;
                if (reentrancySet.Contains(actionName))
                {
                    throw new ActionException(new ActionUri(Name, actionName), "DynamicAction reentrancy");
                }
                reentrancySet.Add(actionName);
                try
                {
                    action = GetDynamicActionByName(actionName);
                }
                finally
                {
                    // Removing the name in finally keeps it from staying marked when the dynamic
                    // lookup throws.
                    reentrancySet.Remove(actionName);
                }
            }

            return action;
        }

        private async Task<MacAction> CreateActionAsync(string actionName)
        {
            MacAction action = MacAllanEngine.CreateAction(this, actionName);
            if (action == null)
            {
                HashSet<string> reentrancySet = _reentrancySetLocal.Value;
                if (reentrancySet.Contains(actionName))
                {
                    throw new ActionException(new ActionUri(Name, actionName), "DynamicAction reentrancy");
                }
                reentrancySet.Add(actionName);
                try
                {
                    action = await GetDynamicActionByNameAsync(actionName);
                }
                finally
                {
                    reentrancySet.Remove(actionName);
                }
            }

            return action;
        }

        /// <summary>
        /// Subclasses override this to supply actions built at run time; returning null means none.
        /// </summary>
        protected internal virtual Collection<MacAction> GetDynamicActions()
        {
            return null;
        }

        /// <summary>
        /// The default wraps the synchronous list in a completed task; override it when loading is
        /// truly asynchronous.
        /// </summary>
        protected internal virtual Task<IEnumerable<MacAction>> GetDynamicActionsAsync()
        {
            Collection<MacAction> dynamicActions = GetDynamicActions();
            return Task.FromResult<IEnumerable<MacAction>>(dynamicActions);
        }

        /// <summary>
        /// The first call merges the dynamic list into _actions, then the name is read from there;
        /// a name the list does not contain yields null.
        /// </summary>
        protected internal virtual MacAction GetDynamicActionByName(string actionName)
        {
            EnsureDynamicActionsCached();

            _actions.TryGetValue(actionName, out MacAction action);
            return action;
        }

        protected internal virtual async Task<MacAction> GetDynamicActionByNameAsync(string actionName)
        {
            await EnsureDynamicActionsCachedAsync();

            _actions.TryGetValue(actionName, out MacAction action);
            return action;
        }

        /// <summary>
        /// Uses the non-throwing lookup, so a name whose creation fails counts as absent, and the
        /// outcome is cached like any other lookup.
        /// </summary>
        public bool HasAction(string actionName) => GetAction(actionName, false) != null;

        private void CacheControllerActions()
        {
            // The engine adds this controller's own actions straight into the shared dictionary.
            MacAllanEngine.FillActionCache(this, _actions);
        }

        private void EnsureDynamicActionsCached()
        {
            if (_isDynamicActionCacheBuild)
            {
                return;
            }

            Collection<MacAction> dynamicActions = GetDynamicActions();
            if (dynamicActions != null)
            {
                foreach (MacAction dynamicAction in dynamicActions)
                {
                    // TryAdd keeps an entry that already exists, so a name cached earlier (by the
                    // engine or as a remembered null) keeps its earlier value.
                    _actions.TryAdd(dynamicAction.Name, dynamicAction);
                }
            }

            _isDynamicActionCacheBuild = true;
        }

        private async Task EnsureDynamicActionsCachedAsync()
        {
            if (_isDynamicActionCacheBuild)
            {
                return;
            }

            IEnumerable<MacAction> dynamicActions = await GetDynamicActionsAsync();
            if (dynamicActions != null)
            {
                foreach (MacAction dynamicAction in dynamicActions)
                {
                    _actions.TryAdd(dynamicAction.Name, dynamicAction);
                }
            }

            _isDynamicActionCacheBuild = true;
        }

        /// <summary>
        /// Only actions already in the cache are reset; null entries are skipped.
        /// </summary>
        internal void ResetEnabled()
        {
            foreach (MacAction action in _actions.Values)
            {
                action?.ResetEnabled();
            }
        }

        public void Refresh()
        {
            lock (_syncLock)
            {
                _actions.Clear();
                _isActionCacheBuild = false;
                _isDynamicActionCacheBuild = false;
            }
        }

        /// <summary>
        /// Removes one entry and forces the dynamic list to reload, then resolves the name again at
        /// once without throwing; the full-build flag is left as it is.
        /// </summary>
        public void Refresh(string actionName)
        {
            _actions.TryRemove(actionName, out MacAction macAction);
            _isDynamicActionCacheBuild = false;
            GetAction(actionName, false);
        }

        /// <summary>
        /// The outer check avoids taking the lock once the cache is built; the inner check makes
        /// sure only one thread runs the build.
        /// </summary>
        internal void HandleCaching()
        {
            if (!_isActionCacheBuild)
            {
                lock (_syncLock)
                {
                    if (!_isActionCacheBuild)
                    {
                        CacheControllerActions();
                        EnsureDynamicActionsCached();
                        _isActionCacheBuild = true;
                    }
                }
            }
        }

        internal virtual string GetControllerName() => ActionUri.ControllerNameFromControllerType(GetType());

        protected MacAction CreateAction(MacActionArgs args)
        {
            // Keeps a controller the caller already set and uses this one only when none is given.
            args.Controller = args.Controller ?? this;
            return new MacAction(args);
        }

        [DebuggerStepThrough]
        protected MacAction CreateAction(Type resultType, string actionName, string folder, string text,
            Func<IActionExecutingContext, IActionResult> execute)
        {
            return new MacAction(new MacActionArgs(this, actionName, resultType, folder, text, execute));
        }

        [DebuggerStepThrough]
        protected MacAction CreateAsyncAction(Type resultType, string actionName, string folder, string text,
            Func<IActionExecutingContext, Task<IActionResult>> execute)
        {
            return new MacAction(new MacActionArgs(this, actionName, resultType, folder, text, execute));
        }

        /// <summary>
        /// Runs the full build first, so the list covers every engine and dynamic action and not
        /// just names looked up so far; null entries are left out, and the list is a copy.
        /// </summary>
        private ReadOnlyCollection<MacAction> CreateReadOnlyActionCollection()
        {
            HandleCaching();
            return _actions.Values.Where(a => a != null).ToList().AsReadOnly();
        }

        [DebuggerStepThrough]
        public ActionUri CreateUri(string actionName) => ActionUri.Create(this, actionName);

        [DebuggerStepThrough]
        public static ActionUri CreateUri(string controllerName, string actionName) =>
            ActionUri.Create(controllerName, actionName);

        [DebuggerStepThrough]
        public static ActionUri CreateUri<TActionController>(string actionName) where TActionController : ActionController
            => ActionUri.Create<TActionController>(actionName);
    }
}
