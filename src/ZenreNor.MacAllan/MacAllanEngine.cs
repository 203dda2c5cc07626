using System;
using System.Collections.Concurrent;

namespace ZenreNor.MacAllan
{
    /// <summary>
    /// Holds the services, processors and providers of the installed <see cref="IMacAllanEngine"/>.
    /// </summary>
    internal static class MacAllanEngine
    {
        private static IMacAllanEngine _engine;
        private static ActionProcessor _actionProcessor;

        /// <summary>
        /// Installs the engine; must run before any action is made or executed.
        /// </summary>
        public static void Initialize(IMacAllanEngine engine)
        {
            _engine = engine ?? throw new ArgumentNullException(nameof(engine));

            ActionHelper.Initialize(engine.GetActionHelperService());
            ObjectHelper.Initialize(engine.GetObjectHelperService());
            ContextHelperService = engine.GetContextHelperService();
            ResourceProvider = engine.GetResourceProvider();
            ActionBlockedFilter = engine.GetActionBlockedFilter();
            ActionLinkProvider = engine.GetActionLinkProvider();
            ActionLinkExecuter = engine.GetActionLinkExecuter();
            DefaultActionPreparer = engine.GetActionLinkParmetersPreparer();
            _actionProcessor = engine.GetActionProcessor();
            ActionControllerFactory.Instance.LoadCustomActionControllerProvider(engine.GetCustomActionControllerProvider());
            ActionLinkFactory.LoadCustomActionLinkProvider(engine.GetCustomActionLinkProvider());
        }

        public static IContextHelperService ContextHelperService { get; private set; }

        public static IResourceProvider ResourceProvider { get; private set; }

        /// <summary>
        /// The filter that every action must pass to be enabled.
        /// </summary>
        public static IIsActionEnabledFilter ActionBlockedFilter { get; private set; }

        public static IActionLinkProvider ActionLinkProvider { get; private set; }

        public static ActionLinkExecuter ActionLinkExecuter { get; private set; }

        /// <summary>
        /// The preparer of every action that has none of its own.
        /// </summary>
        public static ActionPreparer DefaultActionPreparer { get; private set; }

        public static ActionExecutionContext CreateActionExecutionContext(ActionLink actionLink, ActionExecutionContextArgs args) => _engine.CreateActionExecutionContext(actionLink, args);

        public static ActionExecutionSettings CreateActionExecutionSettings(ActionLink actionLink) => _engine.CreateActionExecutionSettings(actionLink);

        /// <summary>
        /// Makes the named action from the methods of the controller, or returns null.
        /// </summary>
        public static MacAction CreateAction(ActionController controller, string actionName) => _actionProcessor.CreateAction(controller, actionName);

        /// <summary>
        /// Adds an action for every action method of the controller that the cache does not hold yet.
        /// </summary>
        public static void FillActionCache(ActionController controller, ConcurrentDictionary<string, MacAction> cache) => _actionProcessor.FillActionCache(controller, cache);
    }
}
