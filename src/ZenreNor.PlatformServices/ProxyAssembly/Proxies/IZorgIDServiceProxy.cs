/*
 * Implements IZorgIDService with the same pattern as the other proxies. Each method packs its
 * operation name, action and reply URIs, arguments and return type into an ActionInfo, then calls
 * the synchronous work delegate given to the constructor. StartSession and NewSession take an
 * authentication id and an optional app name. The ready and start-app queries take an auth token,
 * and IsSessionActive and CloseSession take no arguments. SignXml and SignHash each return a Guid,
 * the type GetSignXmlResult and GetSignHashResult take as requestId. The cast back from object is
 * where a mismatched or null result surfaces.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IZorgIDServiceProxy : global::ZenreNor.PlatformServices.Authentication.Contracts.IZorgIDService, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Same method-group conversion as in the other proxies; it breaks at compile time if
        /// NewProxy stops matching CreateServiceProxyDelegate.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return (global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate)NewProxy;
        }

        public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IZorgIDServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Synchronous worker used by every operation below; it receives the ActionInfo and returns
        /// the raw result as object.
        /// </summary>
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Accepts both delegates without checks; a null _workFunc fails only at the first
        /// operation call, with NullReferenceException.
        /// </summary>
        public IZorgIDServiceProxy(global::System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// appName is optional and marked AllowNull; when omitted it defaults to null, and that
        /// null is still sent as a named parameter.
        /// </summary>
        public global::System.String StartSession(global::System.String authenticationId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] global::System.String appName = default)
        {
            // The parameter array keeps signature order, authenticationId then appName; the
            // trailing null is the default for the string return type.
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("StartSession", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/StartSession", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/StartSessionResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("authenticationId", typeof(string), authenticationId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("appName", typeof(string), appName) }, typeof(global::System.String), null);
            return (global::System.String)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Returns the start-app information as a plain string, while TryGetStartAppInformation
        /// returns a ZorgIDStartAppInformation object for the same auth token.
        /// </summary>
        public global::System.String GetStartAppInformation(global::System.String authToken)
        {
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetStartAppInformation", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetStartAppInformation", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetStartAppInformationResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("authToken", typeof(string), authToken) }, typeof(global::System.String), null);
            return (global::System.String)this._workFunc(actionInfo);
        }

        public global::System.Boolean IsSessionReady(global::System.String authToken)
        {
            // Bool return type, so the default handed to ActionInfo is false rather than null.
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("IsSessionReady", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/IsSessionReady", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/IsSessionReadyResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("authToken", typeof(string), authToken) }, typeof(global::System.Boolean), false);
            // Unboxing to bool: a null result throws NullReferenceException and a boxed value of
            // another type throws InvalidCastException, so the delegate must return a boxed bool.
            return (global::System.Boolean)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Takes the same arguments as StartSession but returns a ZorgIDStartSessionInformation
        /// object instead of a string.
        /// </summary>
        public global::ZenreNor.PlatformServices.Authentication.Contracts.ZorgIDStartSessionInformation NewSession(global::System.String authenticationId, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] global::System.String appName = default)
        {
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("NewSession", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/NewSession", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/NewSessionResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("authenticationId", typeof(string), authenticationId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("appName", typeof(string), appName) }, typeof(global::ZenreNor.PlatformServices.Authentication.Contracts.ZorgIDStartSessionInformation), null);
            return (global::ZenreNor.PlatformServices.Authentication.Contracts.ZorgIDStartSessionInformation)this._workFunc(actionInfo);
        }

        public global::ZenreNor.PlatformServices.Authentication.Contracts.ZorgIDStartAppInformation TryGetStartAppInformation(global::System.String authToken)
        {
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("TryGetStartAppInformation", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/TryGetStartAppInformation", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/TryGetStartAppInformationResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("authToken", typeof(string), authToken) }, typeof(global::ZenreNor.PlatformServices.Authentication.Contracts.ZorgIDStartAppInformation), null);
            // Reference return type, so a null from the delegate comes back as null rather than
            // throwing.
            return (global::ZenreNor.PlatformServices.Authentication.Contracts.ZorgIDStartAppInformation)this._workFunc(actionInfo);
        }

        /// <summary>
        /// Object-typed counterpart of IsSessionReady; unlike the bool version, a null result is
        /// returned instead of failing the unboxing.
        /// </summary>
        public global::ZenreNor.PlatformServices.Authentication.Contracts.ZorgIDIsSessionReady TryGetIsSessionReady(global::System.String authToken)
        {
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("TryGetIsSessionReady", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/TryGetIsSessionReady", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/TryGetIsSessionReadyResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("authToken", typeof(string), authToken) }, typeof(global::ZenreNor.PlatformServices.Authentication.Contracts.ZorgIDIsSessionReady), null);
            return (global::ZenreNor.PlatformServices.Authentication.Contracts.ZorgIDIsSessionReady)this._workFunc(actionInfo);
        }

        public global::System.Guid SignXml(global::System.String xml)
        {
            // Guid is a value type, so the default handed to ActionInfo is default(Guid) rather
            // than null.
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SignXml", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/SignXml", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/SignXmlResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("xml", typeof(string), xml) }, typeof(global::System.Guid), default(global::System.Guid));
            // Unboxing to Guid throws on null, so the delegate must return a boxed Guid; that
            // value has the type GetSignXmlResult accepts.
            return (global::System.Guid)this._workFunc(actionInfo);
        }

        public global::ZenreNor.PlatformServices.Authentication.Contracts.NuziSignRequestResult GetSignXmlResult(global::System.Guid requestId)
        {
            // The Guid is passed with typeof(Guid) as its declared parameter type, not converted
            // to a string.
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetSignXmlResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetSignXmlResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetSignXmlResultResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("requestId", typeof(global::System.Guid), requestId) }, typeof(global::ZenreNor.PlatformServices.Authentication.Contracts.NuziSignRequestResult), null);
            return (global::ZenreNor.PlatformServices.Authentication.Contracts.NuziSignRequestResult)this._workFunc(actionInfo);
        }

        public global::System.Guid SignHash(global::System.String hash)
        {
            // Same shape as SignXml but for a hash string; its Guid result matches the parameter
            // type of GetSignHashResult.
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SignHash", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/SignHash", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/SignHashResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("hash", typeof(string), hash) }, typeof(global::System.Guid), default(global::System.Guid));
            return (global::System.Guid)this._workFunc(actionInfo);
        }

        public global::ZenreNor.PlatformServices.Authentication.Contracts.NuziSignRequestResult GetSignHashResult(global::System.Guid requestId)
        {
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetSignHashResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetSignHashResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetSignHashResultResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("requestId", typeof(global::System.Guid), requestId) }, typeof(global::ZenreNor.PlatformServices.Authentication.Contracts.NuziSignRequestResult), null);
            return (global::ZenreNor.PlatformServices.Authentication.Contracts.NuziSignRequestResult)this._workFunc(actionInfo);
        }

        public global::System.Boolean IsSessionActive()
        {
            // No arguments, so ActionInfo gets an explicitly typed empty array; an untyped new[]
            // with no elements would not compile.
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("IsSessionActive", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/IsSessionActive", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/IsSessionActiveResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {  }, typeof(global::System.Boolean), false);
            // Same unboxing rule as IsSessionReady: the delegate must return a boxed bool.
            return (global::System.Boolean)this._workFunc(actionInfo);
        }

        public global::System.Boolean CloseSession()
        {
            // Like IsSessionActive, sends an empty parameter list with false as the default.
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("CloseSession", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/CloseSession", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/CloseSessionResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {  }, typeof(global::System.Boolean), false);
            return (global::System.Boolean)this._workFunc(actionInfo);
        }
    }
}
