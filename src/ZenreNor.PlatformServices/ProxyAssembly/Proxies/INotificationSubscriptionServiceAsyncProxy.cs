/*
 * Implements the async notification contract on the client side by turning each call into an
 * ActionInfo and handing it to a work delegate supplied at construction. Each method packs the
 * following into the ActionInfo: its operation name, a request action string, a response action
 * string, one ActionParameterInfo per argument, the expected return type, and a last value that is
 * false for bool operations and null otherwise. It then awaits _workAsyncFunc and casts the boxed
 * result to the declared type. The action strings are the same as those in
 * INotificationSubscriptionServiceProxy; only the first name carries the Async suffix.
 * NewProxyDelegate exposes the NewProxy factory as a CreateServiceProxyDelegate.
 */
#pragma warning disable 1591 // XML documentation header missing

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;

    using ZenreNor.PlatformServices.ClientNotifications.Contracts;
    using ZenreNor.PlatformServices.Shared.Utilities;


    /// <summary>
    /// Holds no state besides the two readonly delegates, so each call behaves only as its delegate
    /// does.
    /// </summary>
    public sealed class INotificationSubscriptionServiceAsyncProxy : INotificationSubscriptionServiceAsync, IServiceProxy
    {
        private readonly System.Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Invoked once per call by every method below; the Task&lt;object&gt; it returns is
        /// awaited and its result cast.
        /// </summary>
        private readonly System.Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, which
        /// compiles only while the signature of NewProxy matches that delegate type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(
            System.Func<ActionInfo, object> workFunc,
            System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Each call creates a new proxy; nothing is cached.
            return new INotificationSubscriptionServiceAsyncProxy(
                workFunc,
                workAsyncFunc);
        }

        public INotificationSubscriptionServiceAsyncProxy(
            System.Func<ActionInfo, object> workFunc,
            System.Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Neither delegate is checked for null here; a null _workAsyncFunc surfaces as a
            // NullReferenceException on the first operation call.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<string> EnableNotifcationsAsync(ZenreNor.PlatformServices.ClientNotifications.Contracts.NotificationConnectionType connectionType)
        {
            // The last ActionInfo argument is null here because the result type is string, a
            // reference type; the bool operations pass false instead.
            ActionInfo actionInfo =
                new ActionInfo(
                    "EnableNotifcationsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/EnableNotifcations",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/EnableNotifcationsResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("connectionType", typeof(ZenreNor.PlatformServices.ClientNotifications.Contracts.NotificationConnectionType), connectionType)},
                    typeof(string),
                    null);

            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context. A null result casts to a null string; a result of any other
            // type throws InvalidCastException.
            return (string)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<bool> ResumeNotificationsAsync(string clientId)
        {
            // The first argument carries the Async suffix, but both action strings are the ones
            // the synchronous proxy uses for ResumeNotifications.
            ActionInfo actionInfo =
                new ActionInfo(
                    "ResumeNotificationsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotifications",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotificationsResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId)},
                    typeof(bool),
                    false);

            // This cast unboxes the result to bool, so the work delegate has to return a boxed
            // bool: a null result throws NullReferenceException, and a boxed non-bool throws
            // InvalidCastException.
            return (bool)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<bool> ResumeNotificationSubscriptionAsync(string clientId, string notificationType)
        {
            ActionInfo actionInfo =
                new ActionInfo(
                    "ResumeNotificationSubscriptionAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotificationSubscription",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotificationSubscriptionResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId),
                        new ActionParameterInfo("notificationType", typeof(string), notificationType)},
                    typeof(bool),
                    false);

            return (bool)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<bool> ResumeNotificationSubscriptionWithFilterAsync(string clientId, string notificationType, string filterToken)
        {
            // Parameters are listed in declaration order, each with its name and declared type:
            // clientId, notificationType, then filterToken.
            ActionInfo actionInfo =
                new ActionInfo(
                    "ResumeNotificationSubscriptionWithFilterAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotificationSubscriptionWithFilter",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/ResumeNotificationSubscriptionWithFilterResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId),
                        new ActionParameterInfo("notificationType", typeof(string), notificationType),
                        new ActionParameterInfo("filterToken", typeof(string), filterToken)},
                    typeof(bool),
                    false);

            return (bool)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<bool> DisableNotifcationsAsync(string clientId)
        {
            // The operation name and both action strings keep the contract's Notifcations
            // spelling.
            ActionInfo actionInfo =
                new ActionInfo(
                    "DisableNotifcationsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/DisableNotifcations",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/DisableNotifcationsResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId)},
                    typeof(bool),
                    false);

            return (bool)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<bool> UnsubscribeNotificationAsync(string clientId, string notificationType)
        {
            ActionInfo actionInfo =
                new ActionInfo(
                    "UnsubscribeNotificationAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/UnsubscribeNotification",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/UnsubscribeNotificationResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId),
                        new ActionParameterInfo("notificationType", typeof(string), notificationType)},
                    typeof(bool),
                    false);

            return (bool)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<bool> SubscribeNotificationAsync(string clientId, string notificationType)
        {
            // Same two-parameter shape as UnsubscribeNotificationAsync; only the operation name
            // and the action strings differ.
            ActionInfo actionInfo =
                new ActionInfo(
                    "SubscribeNotificationAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/SubscribeNotification",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/SubscribeNotificationResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId),
                        new ActionParameterInfo("notificationType", typeof(string), notificationType)},
                    typeof(bool),
                    false);

            return (bool)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<bool> SubscribeNotificationWithFilterAsync(string clientId, string notificationType, string filterToken)
        {
            ActionInfo actionInfo =
                new ActionInfo(
                    "SubscribeNotificationWithFilterAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/SubscribeNotificationWithFilter",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/SubscribeNotificationWithFilterResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId),
                        new ActionParameterInfo("notificationType", typeof(string), notificationType),
                        new ActionParameterInfo("filterToken", typeof(string), filterToken)},
                    typeof(bool),
                    false);

            return (bool)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<System.Collections.Generic.List<ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotification>> PollNotificationsAsync(string clientId)
        {
            // Declares List<ClientNotification> as the return type and passes null as the last
            // argument; the awaited object must be that list type or null, otherwise the cast
            // throws InvalidCastException.
            ActionInfo actionInfo =
                new ActionInfo(
                    "PollNotificationsAsync",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/PollNotifications",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/PollNotificationsResponse",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId)},
                    typeof(System.Collections.Generic.List<ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotification>),
                    null);

            return (System.Collections.Generic.List<ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotification>)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        public async Task<ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotificationInfo> PollNotifications2Async(string clientId)
        {
            // Same shape as PollNotificationsAsync but expects a ClientNotificationInfo, whose
            // Notifications getter supplies an empty list when the payload had none.
            ActionInfo actionInfo =
                new ActionInfo(
                    "PollNotifications2Async",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/PollNotifications2",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/INotificationSubscriptionService/PollNotifications2Response",
                    new ActionParameterInfo[]{
                        new ActionParameterInfo("clientId", typeof(string), clientId)},
                    typeof(ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotificationInfo),
                    null);

            // A null result passes through as a null ClientNotificationInfo, so callers must check
            // for it before reading Notifications.
            return (ZenreNor.PlatformServices.ClientNotifications.Contracts.ClientNotificationInfo)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
#pragma warning restore 1591
