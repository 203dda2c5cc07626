/*
 * Mobile implementation of the action framework's helper contract. Action contexts are built as
 * CoreContext, controller lookups go to ActionControllerRegistry, object ids come from
 * HiXObjectReference values, and messages are shown as error toasts. The remaining members return
 * null, false or the input unchanged, or do nothing; PostActionResource throws
 * NotSupportedException. Instances come only from Create, which MobileMacAllanEngine calls on each
 * request for the helper service.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;

namespace ZenreNor.MacAllan.Bridge
{
    internal sealed class MobileActionHelperService : IActionHelperService
    {
        #region Construction

        /// <summary>
        /// Private so that instances are obtained through Create.
        /// </summary>
        private MobileActionHelperService()
        {
            //empty
        }

        #endregion

        #region IActionHelperService Members

        /// <summary>
        /// Returns the shared validator instance rather than one per service.
        /// </summary>
        public IActionLinkParameterValueValidator ValueValidator => MobileActionLinkParameterValueValidator.Instance;

        public IContext CreateActionContext(IContextProvider contextProvider)
        {
            return new CoreContext(contextProvider);
        }

        public string DetermineDefinedClassId(ActionLinkParameter actionLinkParameter)
        {
            return null;
        }

        public string DetermineParameterValueObjectId(ActionLinkParameter actionLinkParameter)
        {
            // Only object references yield an id: their ObjectIds joined with slashes, so ids "7"
            // and "8" give "7/8". Any other value, including a null Value, gives null.
            if (actionLinkParameter.Value is HiXObjectReference objectReference)
            {
                return string.Join("/", objectReference.ObjectIds);
            }

            return null;
        }

        public string GetActionControllerAssemblyQualifiedName(string controllerName)
        {
            return ActionControllerRegistry.GetActionControllerAssemblyQualifiedName(controllerName);
        }

        public IEnumerable<string> GetActionControllerNamesByClassId(string classId)
        {
            return ActionControllerRegistry.GetActionControllerNamesByClassId(classId);
        }

        /// <summary>
        /// Returning false means no logic action is treated as having a result.
        /// </summary>
        public bool IsLogicActionWithResult(string controllerName, string actionName)
        {
            return false;
        }

        public bool IsServiceAction(string uri)
        {
            return false;
        }

        public void PostActionResource(ActionResource actionResource)
        {
            throw new NotSupportedException();
        }

        public ActionResource SpawnActionResource(string resourceId)
        {
            return null;
        }

        public object StringToEnvironmentVariable(string value)
        {
            return null;
        }

        public void ThrowMessageException(string message, Exception exception)
        {
            // This does not throw. The message is shown as a short error toast, and the returned
            // task is not awaited, so this returns without waiting for the toast.
            ServiceLocator.Default.GetService<INavigationService>().ShowToastAsync(message, true, ToastDuration.Short, ToastType.Error);
        }

        public void UpdateCacheForAction(ActionController actionController, string actionName)
        {
            //empty
        }

        public void UpdateCacheForController(ActionController actionController)
        {
            //empty
        }

        public void ValidateExecutionContext(ActionExecutionContext executionContext)
        {
            //empty
        }

        /// <summary>
        /// Values pass through unchanged, whatever the parameter.
        /// </summary>
        public object ValueToActiveVersionValue(object value, ActionParameter actionParameter)
        {
            return value;
        }

        #endregion

        #region Public API

        public static MobileActionHelperService Create()
        {
            return new MobileActionHelperService();
        }

        #endregion
    }
}
