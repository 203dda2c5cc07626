/*
 * Turns each call on the user notification service contract into a data-only request. Each method
 * packs five things into an ActionInfo: its operation name, its action and reply-action URIs, an
 * ordered list of named, typed argument values, the expected return type and a final value. It
 * then hands that ActionInfo to the synchronous work delegate supplied at construction and casts
 * whatever object comes back to the contract's return type. The proxy keeps only the two delegates
 * as state, so anything beyond building the request happens inside the work delegate. Instances
 * come from the static factory pair, which gives callers a CreateServiceProxyDelegate they can
 * invoke with the two work functions. Warning CS1591 (missing XML comment) is switched off for the
 * whole class and restored after it.
 */
#pragma warning disable 1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies {
    
    
    /// <summary>
    /// Proxy for service contract <see cref="ZenreNor.PlatformServices.Routing.Contracts.IUserNotificationService"/> (Namespace: http://schemas.zenrenor.example/platformservices/servicecontract).
    /// </summary>
    public sealed class IUserNotificationServiceProxy : ZenreNor.PlatformServices.Routing.Contracts.IUserNotificationService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy {
        
        /// <summary>
        /// Synchronous dispatcher used by every contract method here; it receives the fully
        /// described call and returns the raw result as object, which each method then casts. It is
        /// read-only, so the target cannot change after construction.
        /// </summary>
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;

        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so NewProxy's
        /// parameter list and IServiceProxy return type must keep matching that delegate's
        /// signature or this conversion stops compiling.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate() {
            return NewProxy;
        }

        /// <summary>
        /// Factory behind the delegate: builds a new proxy on every call and returns it typed as
        /// IServiceProxy, so a caller working through the delegate needs a cast to reach the
        /// IUserNotificationService methods.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            return new IUserNotificationServiceProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Stores both delegates exactly as given, with no null check; a null workFunc is only
        /// noticed when a contract method invokes it and the delegate call throws
        /// NullReferenceException.
        /// </summary>
        public IUserNotificationServiceProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }
        
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Routing.Contracts.ContactUpdateStatus> SetContactAddressFor([ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute()] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference recipientId, ZenreNor.PlatformServices.Shared.Notifications.NotificationType type, string address, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // The action URI is the contract namespace, then /IUserNotificationService/, then the
            // method name; the reply URI appends Response, e.g. SetContactAddressFor pairs with
            // SetContactAddressForResponse. Parameter names are plain strings listed in signature
            // order, so renaming or reordering a C# parameter changes nothing here unless this
            // array is edited to match. The final argument is null, as for the other
            // reference-typed results, while the bool actions pass false.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SetContactAddressFor", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SetContactAddressFor", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SetContactAddressForResponse"
                    , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("recipientId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), recipientId)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("type", typeof(ZenreNor.PlatformServices.Shared.Notifications.NotificationType), type)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("address", typeof(string), address)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}
                    , typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Routing.Contracts.ContactUpdateStatus>), null);
            // A null result passes the cast and is returned as null; an object of any other type
            // throws InvalidCastException here rather than inside the work delegate.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Routing.Contracts.ContactUpdateStatus>)(this._workFunc(actionInfo)));
        }
        
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Routing.Contracts.SetNotificationStatus> SetNotificationForPatient(string notificationName, ZenreNor.PlatformServices.Shared.Notifications.NotificationType notificationType, bool notificationEnabled) {
            // The enum and bool arguments are boxed into ActionParameterInfo as object, with the
            // declared type recorded next to each value, so a null notificationName still carries
            // typeof(string).
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SetNotificationForPatient", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SetNotificationForPatient", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SetNotificationForPatientResponse"
                    , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("notificationName", typeof(string), notificationName)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("notificationType", typeof(ZenreNor.PlatformServices.Shared.Notifications.NotificationType), notificationType)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("notificationEnabled", typeof(bool), notificationEnabled)}
                    , typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Routing.Contracts.SetNotificationStatus>), null);
            // Same cast rule as SetContactAddressFor: null comes back as null, and a mismatched
            // object throws InvalidCastException.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Routing.Contracts.SetNotificationStatus>)(this._workFunc(actionInfo)));
        }
        
        public string GetContactAddressFor([ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute()] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference recipientId, ZenreNor.PlatformServices.Shared.Notifications.NotificationType type, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Mirrors SetContactAddressFor without the address argument, keeping the same
            // recipientId, type, options order, and expects a string back.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetContactAddressFor", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/GetContactAddressFor", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/GetContactAddressForResponse"
                    , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("recipientId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), recipientId)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("type", typeof(ZenreNor.PlatformServices.Shared.Notifications.NotificationType), type)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}
                    , typeof(string), null);
            // The string cast accepts null, so a missing address reaches the caller as null rather
            // than as an exception.
            return ((string)(this._workFunc(actionInfo)));
        }
        
        public bool IsRecipientAddressValidated(string address, ZenreNor.PlatformServices.Shared.Notifications.NotificationType type, [ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute()] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference recipientId) {
            // Here recipientId comes last, after address and type, unlike the setter and getter
            // above; each array follows its own method's signature, not a shared order.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("IsRecipientAddressValidated", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/IsRecipientAddressValidated", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/IsRecipientAddressValidatedResponse"
                    , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("address", typeof(string), address)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("type", typeof(ZenreNor.PlatformServices.Shared.Notifications.NotificationType), type)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("recipientId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), recipientId)}
                    , typeof(bool), false);
            // Unboxing to bool: if the work delegate returns null this throws
            // NullReferenceException, and a boxed value of another type throws
            // InvalidCastException. The delegate therefore has to produce a real bool for every
            // bool action in this class.
            return ((bool)(this._workFunc(actionInfo)));
        }
        
        public bool IsPatientAddressValidated(ZenreNor.PlatformServices.Shared.Notifications.NotificationType type, [ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute()] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference recipientId) {
            // Like IsRecipientAddressValidated but without an address, so only the channel type
            // and the recipient reference are sent.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("IsPatientAddressValidated", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/IsPatientAddressValidated", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/IsPatientAddressValidatedResponse"
                    , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("type", typeof(ZenreNor.PlatformServices.Shared.Notifications.NotificationType), type)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("recipientId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), recipientId)}
                    , typeof(bool), false);
            return ((bool)(this._workFunc(actionInfo)));
        }
        
        public bool SaveVerificationCode(string code, ZenreNor.PlatformServices.Shared.Notifications.NotificationType type, [ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute()] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference recipientId) {
            // The verification code is sent as a plain string parameter alongside the channel type
            // and recipient; nothing in the proxy checks or alters it before the work delegate
            // sees it.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SaveVerificationCode", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SaveVerificationCode", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SaveVerificationCodeResponse"
                    , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("code", typeof(string), code)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("type", typeof(ZenreNor.PlatformServices.Shared.Notifications.NotificationType), type)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("recipientId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), recipientId)}
                    , typeof(bool), false);
            return ((bool)(this._workFunc(actionInfo)));
        }
        
        public bool SendTextNotification(ZenreNor.PlatformServices.Routing.Contracts.TextClientNotification clientNotification) {
            // The whole TextClientNotification travels as a single parameter declared as
            // TextClientNotification. Its recipient, notification type, header and message stay
            // inside that object rather than being passed as separate arguments.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SendTextNotification", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SendTextNotification", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SendTextNotificationResponse"
                    , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("clientNotification", typeof(ZenreNor.PlatformServices.Routing.Contracts.TextClientNotification), clientNotification)}
                    , typeof(bool), false);
            return ((bool)(this._workFunc(actionInfo)));
        }
        
        public bool SendVerifivationCodeToPatient(ZenreNor.PlatformServices.Shared.Notifications.NotificationType notificationType) {
            // Only the channel type is passed; no recipient reference is sent, unlike
            // SendNotification and the validation and code-saving actions above.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SendVerifivationCodeToPatient", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SendVerifivationCodeToPatient", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SendVerifivationCodeToPatientResponse"
                    , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("notificationType", typeof(ZenreNor.PlatformServices.Shared.Notifications.NotificationType), notificationType)}
                    , typeof(bool), false);
            return ((bool)(this._workFunc(actionInfo)));
        }
        
        public bool SendNotification([ZenreNor.PlatformServices.Shared.Protocol.DisableHiXClassIdValidationAttribute()] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference recipientId, ZenreNor.PlatformServices.Shared.Notifications.NotificationType type, string sender, string subject, string message) {
            // Five arguments, with sender, subject and message passed as separate strings, where
            // SendTextNotification carries the same kind of data inside one
            // TextClientNotification.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SendNotification", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SendNotification", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/SendNotificationResponse"
                    , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("recipientId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), recipientId)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("type", typeof(ZenreNor.PlatformServices.Shared.Notifications.NotificationType), type)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("sender", typeof(string), sender)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("subject", typeof(string), subject)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("message", typeof(string), message)}
                    , typeof(bool), false);
            return ((bool)(this._workFunc(actionInfo)));
        }
        
        public bool IsPatientNotificationEnabled(string notificationId, ZenreNor.PlatformServices.Shared.Notifications.NotificationType notificationType) {
            // Takes a notification identifier string and a channel type and, like
            // IsPatientAddressValidated's sibling SendVerifivationCodeToPatient, no recipient
            // reference.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("IsPatientNotificationEnabled", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/IsPatientNotificationEnabled", "http://schemas.zenrenor.example/platformservices/servicecontract/IUserNotificationService/IsPatientNotificationEnabledResponse"
                    , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("notificationId", typeof(string), notificationId)
                        , new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("notificationType", typeof(ZenreNor.PlatformServices.Shared.Notifications.NotificationType), notificationType)}
                    , typeof(bool), false);
            // Same bool unboxing rule as the other bool actions: a null or non-bool result throws
            // instead of returning false.
            return ((bool)(this._workFunc(actionInfo)));
        }
    }
}
#pragma warning restore 1591
