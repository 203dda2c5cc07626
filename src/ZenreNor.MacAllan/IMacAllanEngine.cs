/*
 * Internal access point for the engine: getters for helper services, the action processor, link
 * executer and preparer, link, custom and resource providers, and an enabled filter, plus
 * factories for execution contexts and settings.
 */
namespace ZenreNor.MacAllan
{
    interface IMacAllanEngine
    {
        IContextHelperService GetContextHelperService();
        IObjectHelperService GetObjectHelperService();

        IActionHelperService GetActionHelperService();
        ActionProcessor GetActionProcessor();

        ActionLinkExecuter GetActionLinkExecuter();
        ActionPreparer GetActionLinkParmetersPreparer();
        IActionLinkProvider GetActionLinkProvider();
        IIsActionEnabledFilter GetActionBlockedFilter();

        ICustomActionLinkProvider GetCustomActionLinkProvider();
        ICustomActionControllerProvider GetCustomActionControllerProvider();

        IResourceProvider GetResourceProvider();

        /// <summary>
        /// Both the execution context and the settings are built from an ActionLink, and the
        /// context additionally takes ActionExecutionContextArgs.
        /// </summary>
        ActionExecutionContext CreateActionExecutionContext( ActionLink actionLink, ActionExecutionContextArgs args );

        ActionExecutionSettings CreateActionExecutionSettings( ActionLink actionLink );
    }
}
