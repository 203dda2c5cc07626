/*
 * Implements IEmdConnectServiceAsync without logic of its own. Each call packs its method name, a
 * request and a response action URI, its named arguments and its result type into an ActionInfo.
 * It hands that to the injected asynchronous work delegate, then casts whatever object the
 * delegate's task yields to the declared return type. The static NewProxy and NewProxyDelegate let
 * callers create instances through CreateServiceProxyDelegate. The three calls share no state
 * beyond the two delegates set in the constructor.
 */
using ZenreNor.PlatformServices.Authentication.Contracts;
using ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IEmdConnectServiceAsyncProxy : IEmdConnectServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, Object> _workFunc;
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;
        /// <summary>
        /// The method group NewProxy converts to CreateServiceProxyDelegate only because its
        /// signature, two work delegates in and IServiceProxy out, matches that delegate type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() { return NewProxy; }
        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc) { return new IEmdConnectServiceAsyncProxy(workFunc, workAsyncFunc); }
        
        public IEmdConnectServiceAsyncProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
        public async Task<HospitalVerifyDataAvailabilityRequest> GetHospitalVerifyDataAvailabilityRequestAsync(String authenticationMethodId, String token)
        {
            // Parameter names are written out as strings, so renaming a C# parameter leaves the
            // name recorded in the ActionInfo unchanged. The request action URI ends in the
            // operation name without Async, and the response URI appends Response to it.
            ActionInfo actionInfo = new ActionInfo("GetHospitalVerifyDataAvailabilityRequestAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetHospitalVerifyDataAvailabilityRequest", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetHospitalVerifyDataAvailabilityRequestResponse", new ActionParameterInfo[] { new ActionParameterInfo("authenticationMethodId", typeof(String), (Object)authenticationMethodId), new ActionParameterInfo("token", typeof(String), (Object)token) }, typeof(HospitalVerifyDataAvailabilityRequest), default);
            // ConfigureAwait(false) lets the cast run on whichever thread completes the task. This
            // cast is a reference conversion, so a null result passes through as null, while an
            // object of another type throws InvalidCastException.
            return (HospitalVerifyDataAvailabilityRequest)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<String> GetEHealthHolderOfKeyIdTokenAsync(String authenticationMethodId, String token, String clientId, String clientSecret)
        {
            ActionInfo actionInfo = new ActionInfo("GetEHealthHolderOfKeyIdTokenAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetEHealthHolderOfKeyIdToken", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetEHealthHolderOfKeyIdTokenResponse", new ActionParameterInfo[] { new ActionParameterInfo("authenticationMethodId", typeof(String), (Object)authenticationMethodId), new ActionParameterInfo("token", typeof(String), (Object)token), new ActionParameterInfo("clientId", typeof(String), (Object)clientId), new ActionParameterInfo("clientSecret", typeof(String), (Object)clientSecret) }, typeof(String), default);
            return (String)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<EmdConnectServerSettings> GetServerSettingsAsync(String authenticationMethodId)
        {
            ActionInfo actionInfo = new ActionInfo("GetServerSettingsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetServerSettings", "http://schemas.zenrenor.com/platformservices/servicecontract/IEmdConnectService/GetServerSettingsResponse", new ActionParameterInfo[] { new ActionParameterInfo("authenticationMethodId", typeof(String), (Object)authenticationMethodId) }, typeof(EmdConnectServerSettings), default);
            return (EmdConnectServerSettings)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
