/*
 * Implements the synchronous notification contract on the client side by describing each call as
 * an ActionInfo and passing it to the work delegate given at construction. Each method builds the
 * ActionInfo from its operation name, its request and response action strings, and one
 * ActionParameterInfo per argument in declaration order. It also adds the return type and a last
 * value that is false for bool operations and null otherwise. The call blocks for as long as
 * _workFunc runs, and the object it returns is cast to the method's return type. Apart from the
 * class name, the return types and the use of _workFunc, this class matches
 * INotificationSubscriptionServiceAsyncProxy member for member, including the action strings.
 */
#pragma warning disable 1591 // XML documentation header missing

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;

    using ZenreNor.PlatformServices.ClientNotifications.Contracts;
    using ZenreNor.PlatformServices.Shared.Utilities;


    /// <summary>
    /// Its only state is the two readonly delegates set in the constructor.
    /// </summary>
    public sealed class INotificationSubscriptionServiceProxy : INotificationSubscriptionService, IServiceProxy
    {
        /// <summary>
        /// Each contract method calls this delegate exactly once and returns its result after a
        /// cast.
        /// </summary>
        private readonly System.Func<ActionInfo, object> _workFunc;
        private readonly System.Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// The method group conversion ties the signature of NewProxy to
        /// CreateServiceProxyDelegate; changing either one breaks compilation here.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(
            System.Func<ActionInfo, object> workFunc,
            System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Returns a new proxy on every call; the two delegates are stored as passed.
            return new INotificationSubscriptionServiceProxy(
                workFunc,
                workAsyncFunc);
        }

        public INotificationSubscriptionServiceProxy(
            System.Func<ActionInfo, object> workFunc,
            System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // No null checks are made: a null _workFunc shows up only as a NullReferenceException
            // when an operation is first called.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public string EnableNotifcations(ZenreNor.PlatformServices.ClientNotifications.Contracts.NotificationConnectionType connectionType)
        {
            // The first ActionInfo argument is the contract method name without an Async suffix;
            // the action strings match the ones the async proxy sends for EnableNotifcationsAsync.
            ActionInfo actionInfo =
                new ActionInfo(
                    "EnableNotifcations",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/EnableNotifcations",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/EnableNotifcationsResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("connectionType", typeof(ZenreNor.PlatformServices.ClientNotifications.Contracts.NotificationConnectionType), connectionType)},
                    typeof(string),
                    null);

            // Cast from object to string: a null result becomes null, and any non-string result
            // throws InvalidCastException.
            return (string)_workFunc(actionInfo);
        }
        public bool ResumeNotifications(string clientId)
        {
            // false is passed as the last argument for every bool operation, and null for the
            // string, list and info operations.
            ActionInfo actionInfo =
                new ActionInfo(
                    "ResumeNotifications",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotifications",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotificationsResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId)},
                    typeof(bool),
                    false);

            // Unboxing requires the delegate to return a boxed bool: null throws
            // NullReferenceException, and another boxed type such as an int throws
            // InvalidCastException even when its value is 0 or 1.
            return (bool)_workFunc(actionInfo);
        }
        public bool ResumeNotificationSubscription(string clientId, string notificationType)
        {
            ActionInfo actionInfo =
                new ActionInfo(
                    "ResumeNotificationSubscription",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotificationSubscription",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotificationSubscriptionResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId),
                        new ActionParameterInfo("notificationType", typeof(string), notificationType)},
                    typeof(bool),
                    false);

            return (bool)_workFunc(actionInfo);
        }
        public bool ResumeNotificationSubscriptionWithFilter(string clientId, string notificationType, string filterToken)
        {
            // Three parameters, named and typed as in the contract, in the order clientId,
            // notificationType, filterToken.
            ActionInfo actionInfo =
                new ActionInfo(
                    "ResumeNotificationSubscriptionWithFilter",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotificationSubscriptionWithFilter",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotificationSubscriptionWithFilterResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId),
                        new ActionParameterInfo("notificationType", typeof(string), notificationType),
                        new ActionParameterInfo("filterToken", typeof(string), filterToken)},
                    typeof(bool),
                    false);

            return (bool)_workFunc(actionInfo);
        }
        public bool DisableNotifcations(string clientId)
        {
            ActionInfo actionInfo =
                new ActionInfo(
                    "DisableNotifcations",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/DisableNotifcations",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/DisableNotifcationsResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId)},
                    typeof(bool),
                    false);

            return (bool)_workFunc(actionInfo);
        }
        public bool UnsubscribeNotification(string clientId, string notificationType)
        {
            // Unsubscribe and Subscribe build ActionInfo objects of identical shape, so only the
            // operation name and the action strings tell them apart.
            ActionInfo actionInfo =
                new ActionInfo(
                    "UnsubscribeNotification",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/UnsubscribeNotification",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/UnsubscribeNotificationResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId),
                        new ActionParameterInfo("notificationType", typeof(string), notificationType)},
                    typeof(bool),
                    false);

            return (bool)_workFunc(actionInfo);
        }
        public bool SubscribeNotification(string clientId, string notificationType)
        {
            ActionInfo actionInfo =
                new ActionInfo(
                    "SubscribeNotification",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/SubscribeNotification",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/SubscribeNotificationResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId),
                        new ActionParameterInfo("notificationType", typeof(string), notificationType)},
                    typeof(bool),
                    false);

            return (bool)_workFunc(actionInfo);
        }
        public bool SubscribeNotificationWithFilter(string clientId, string notificationType, string filterToken)
        {
            ActionInfo actionInfo =
                new ActionInfo(
                    "SubscribeNotificationWithFilter",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/SubscribeNotificationWithFilter",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/SubscribeNotificationWithFilterResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId),
                        new ActionParameterInfo("notificationType", typeof(string), notificationType),
                        new ActionParameterInfo("filterToken", typeof(string), filterToken)},
                    typeof(bool),
                    false);

            return (bool)_workFunc(actionInfo);
        }
        public System.Collections.Generic.List<ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotification> PollNotifications(string clientId)
        {
            // The declared return type is the generic list type itself, so the cast below succeeds
            // only for a List<ClientNotification>, a derived type, or null.
            ActionInfo actionInfo =
                new ActionInfo(
                    "PollNotifications",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/PollNotifications",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/PollNotificationsResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId)},
                    typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotification>),
                    null);

            // A null result is returned as null, and an empty list is returned as it is.
            return (System.Collections.Generic.List<ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotification>)_workFunc(actionInfo);
        }
        public ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotificationInfo PollNotifications2(string clientId)
        {
            // The result is a ClientNotificationInfo whose Notifications getter gives an empty
            // list instead of null once read; its HostIdentifier setter is internal.
            ActionInfo actionInfo =
                new ActionInfo(
                    "PollNotifications2",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/PollNotifications2",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/PollNotifications2Response",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId)},
                    typeof(ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotificationInfo),
                    null);

            // A null result is returned as null, so Notifications should be read only after
            // checking the returned object.
            return (ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotificationInfo)_workFunc(actionInfo);
        }
    }
}
#pragma warning restore 1591
