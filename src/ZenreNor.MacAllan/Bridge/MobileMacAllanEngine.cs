
/*
 * Mobile engine that MacAllanEngine uses to obtain the action-pipeline services. Most getters
 * build a new instance through the matching mobile type's Create on each call, so a caller that
 * needs one shared object must keep it. The context helper is the shared
 * MobileContextHelperService.Instance, and the link provider is a plain ActionLinkProvider. Both
 * the custom controller provider and the custom link provider are null.
 */
namespace ZenreNor.MacAllan.Bridge
{
    internal sealed class MobileMacAllanEngine : IMacAllanEngine
    {
        #region IMacAllanEngine Members

        public ActionExecutionContext CreateActionExecutionContext(ActionLink actionLink, ActionExecutionContextArgs args)
        {
            return MobileActionExecutionContext.Create(actionLink, args);
        }

        public ActionExecutionSettings CreateActionExecutionSettings(ActionLink actionLink)
        {
            return MobileActionExecutionSettings.Create(actionLink);
        }

        public IIsActionEnabledFilter GetActionBlockedFilter()
        {
            // Action blocking on mobile is delegated to the optional IActionService through this
            // filter.
            return MobileIsActionEnabledFilter.Create();
        }

        public IActionHelperService GetActionHelperService()
        {
            return MobileActionHelperService.Create();
        }

        public ActionLinkExecuter GetActionLinkExecuter()
        {
            return MobileActionLinkExecuter.Create();
        }

        public ActionPreparer GetActionLinkParmetersPreparer()
        {
            return MobileActionPreparer.Create();
        }

        public IActionLinkProvider GetActionLinkProvider()
        {
            // Unlike the other getters, this uses the shared ActionLinkProvider type, not a mobile
            // one.
            return new ActionLinkProvider();
        }

        public ActionProcessor GetActionProcessor()
        {
            return MobileActionProcessor.Create();
        }

        public IContextHelperService GetContextHelperService()
        {
            return MobileContextHelperService.Instance;
        }

        public ICustomActionControllerProvider GetCustomActionControllerProvider()
        {
            return null;
        }

        public ICustomActionLinkProvider GetCustomActionLinkProvider()
        {
            return null;
        }

        public IObjectHelperService GetObjectHelperService()
        {
            return MobileObjectHelperService.Create();
        }

        public IResourceProvider GetResourceProvider()
        {
            return MobileResourceProvider.Create();
        }

        #endregion
    }
}
