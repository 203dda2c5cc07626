/*
 * Implements IEmdConnectService by turning each call into an ActionInfo description and handing it
 * to a delegate supplied at construction, so all transport work lives in that delegate. The static
 * NewProxy and NewProxyDelegate give a factory in the shape of CreateServiceProxyDelegate, so the
 * proxy can be created through that delegate type. Each method builds the following, runs the
 * synchronous delegate and casts whatever it returns: the operation name, its action and reply
 * action URIs, the named and typed argument list, the return type and a default value.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IEmdConnectServiceProxy : global::ZenreNor.PlatformServices.Authentication.Contracts.IEmdConnectService, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Converts the NewProxy method group to CreateServiceProxyDelegate; this compiles only
        /// while NewProxy's signature matches that delegate.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return (global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate)NewProxy;
        }

        /// <summary>
        /// Returns the proxy typed as IServiceProxy; both delegates are stored as given, with no
        /// null check.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IEmdConnectServiceProxy(workFunc, workAsyncFunc);
        }

        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous counterpart of _workFunc: takes the same ActionInfo and returns a Task of
        /// the result.
        /// </summary>
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        public IEmdConnectServiceProxy(global::System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public global::ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect.HospitalVerifyDataAvailabilityRequest GetHospitalVerifyDataAvailabilityRequest(global::System.String authenticationMethodId, global::System.String token)
        {
            // Action URIs are the contract namespace, service name and operation name, with the
            // reply URI adding Response; the final null is the default for this reference return
            // type.
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetHospitalVerifyDataAvailabilityRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetHospitalVerifyDataAvailabilityRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetHospitalVerifyDataAvailabilityRequestResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("authenticationMethodId", typeof(string), authenticationMethodId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("token", typeof(string), token) }, typeof(global::ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect.HospitalVerifyDataAvailabilityRequest), null);
            // If the delegate returns an object of another type the cast throws
            // InvalidCastException, while a null result passes through as null.
            return (global::ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect.HospitalVerifyDataAvailabilityRequest)this._workFunc(actionInfo);
        }

        public global::System.String GetEHealthHolderOfKeyIdToken(global::System.String authenticationMethodId, global::System.String token, global::System.String clientId, global::System.String clientSecret)
        {
            // All four strings, clientSecret included, go into the parameter list by value in
            // signature order; the return type is string with a null default.
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetEHealthHolderOfKeyIdToken", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetEHealthHolderOfKeyIdToken", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetEHealthHolderOfKeyIdTokenResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("authenticationMethodId", typeof(string), authenticationMethodId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("token", typeof(string), token), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("clientId", typeof(string), clientId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("clientSecret", typeof(string), clientSecret) }, typeof(global::System.String), null);
            return (global::System.String)this._workFunc(actionInfo);
        }

        public global::ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect.EmdConnectServerSettings GetServerSettings(global::System.String authenticationMethodId)
        {
            // Same pattern with a single argument; the result is cast to EmdConnectServerSettings,
            // so a null result comes back as null.
            var actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetServerSettings", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetServerSettings", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetServerSettingsResponse", new[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("authenticationMethodId", typeof(string), authenticationMethodId) }, typeof(global::ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect.EmdConnectServerSettings), null);
            return (global::ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect.EmdConnectServerSettings)this._workFunc(actionInfo);
        }
    }
}
