/*
 * Decides whether an action may run by asking the optional IActionService, resolved lazily once
 * per filter instance. When no such service is registered, every action counts as enabled.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using System;

namespace ZenreNor.MacAllan
{
    internal sealed class MobileIsActionEnabledFilter : IIsActionEnabledFilter
    {
        #region Construction

        private MobileIsActionEnabledFilter()
        {
            //empty
        }

        public bool IsActionEnabled(IActionExecutingContext executingContext)
        {
            // The null-conditional with ?? true makes a missing service mean enabled.
            return _actionService.Value?.IsActionEnabled(executingContext.Action) ?? true;
        }

        private readonly Lazy<IActionService> _actionService = new Lazy<IActionService>(ServiceLocator.Default.GetOptionalService<IActionService>); 

        #endregion

        #region Public API

        public static MobileIsActionEnabledFilter Create()
        {
            return new MobileIsActionEnabledFilter();
        }

        #endregion
    }
}
