/*
 * Implements IZorgIDServiceAsync as a pass-through. Every method builds an ActionInfo from its own
 * name, a request and a response action URI under the IZorgIDService contract namespace, its named
 * arguments and its result type. It then awaits the injected asynchronous work delegate with that
 * ActionInfo and casts the returned object to the declared result. The proxy keeps no session
 * state of its own: apart from the two delegates set in the constructor, everything a call needs
 * arrives as its arguments. SignXmlAsync and SignHashAsync return a Guid, the same type the
 * matching result methods take as requestId.
 */
using ZenreNor.PlatformServices.Authentication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IZorgIDServiceAsyncProxy : IZorgIDServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, Object> _workFunc;
        /// <summary>
        /// Every method here awaits this delegate once with its ActionInfo, and the object its task
        /// yields is what the method casts to its result type.
        /// </summary>
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;
        /// <summary>
        /// Returning the method group NewProxy works because its parameters and IServiceProxy
        /// result match CreateServiceProxyDelegate; a creator can then build this proxy without
        /// naming the class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate() { return NewProxy; }
        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc) { return new IZorgIDServiceAsyncProxy(workFunc, workAsyncFunc); }
        
        public IZorgIDServiceAsyncProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
        /// <summary>
        /// The attribute sets AllowNull = true on appName, matching its null default, so callers
        /// may omit it. The null still goes into the parameter array as a String-typed entry.
        /// </summary>
        public async Task<String> StartSessionAsync(String authenticationId, [HiXParameter(AllowNull = true)] String appName = null)
        {
            // The first string is the C# method name with Async. The action URIs use the name
            // without it, and the response URI adds Response.
            ActionInfo actionInfo = new ActionInfo("StartSessionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/StartSession", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/StartSessionResponse", new ActionParameterInfo[] { new ActionParameterInfo("authenticationId", typeof(String), (Object)authenticationId), new ActionParameterInfo("appName", typeof(String), (Object)appName) }, typeof(String), default);
            return (String)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<String> GetStartAppInformationAsync(String authToken)
        {
            ActionInfo actionInfo = new ActionInfo("GetStartAppInformationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetStartAppInformation", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetStartAppInformationResponse", new ActionParameterInfo[] { new ActionParameterInfo("authToken", typeof(String), (Object)authToken) }, typeof(String), default);
            return (String)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<Boolean> IsSessionReadyAsync(String authToken)
        {
            // Value-type results pass an explicit default(Boolean), false here, as the last
            // ActionInfo argument, while reference-type results pass a bare default.
            ActionInfo actionInfo = new ActionInfo("IsSessionReadyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/IsSessionReady", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/IsSessionReadyResponse", new ActionParameterInfo[] { new ActionParameterInfo("authToken", typeof(String), (Object)authToken) }, typeof(Boolean), default(Boolean));
            // Unboxing to Boolean means a null object from the delegate throws
            // NullReferenceException and an object of another type throws InvalidCastException,
            // unlike the reference-type casts, which let null through.
            return (Boolean)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<ZorgIDStartSessionInformation> NewSessionAsync(String authenticationId, [HiXParameter(AllowNull = true)] String appName = null)
        {
            ActionInfo actionInfo = new ActionInfo("NewSessionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/NewSession", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/NewSessionResponse", new ActionParameterInfo[] { new ActionParameterInfo("authenticationId", typeof(String), (Object)authenticationId), new ActionParameterInfo("appName", typeof(String), (Object)appName) }, typeof(ZorgIDStartSessionInformation), default);
            return (ZorgIDStartSessionInformation)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<ZorgIDStartAppInformation> TryGetStartAppInformationAsync(String authToken)
        {
            ActionInfo actionInfo = new ActionInfo("TryGetStartAppInformationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/TryGetStartAppInformation", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/TryGetStartAppInformationResponse", new ActionParameterInfo[] { new ActionParameterInfo("authToken", typeof(String), (Object)authToken) }, typeof(ZorgIDStartAppInformation), default);
            return (ZorgIDStartAppInformation)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<ZorgIDIsSessionReady> TryGetIsSessionReadyAsync(String authToken)
        {
            ActionInfo actionInfo = new ActionInfo("TryGetIsSessionReadyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/TryGetIsSessionReady", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/TryGetIsSessionReadyResponse", new ActionParameterInfo[] { new ActionParameterInfo("authToken", typeof(String), (Object)authToken) }, typeof(ZorgIDIsSessionReady), default);
            return (ZorgIDIsSessionReady)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        /// <summary>
        /// The Guid result is the type GetSignXmlResultAsync takes as requestId; the last
        /// ActionInfo argument here is default(Guid), that is Guid.Empty.
        /// </summary>
        public async Task<Guid> SignXmlAsync(String xml)
        {
            ActionInfo actionInfo = new ActionInfo("SignXmlAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/SignXml", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/SignXmlResponse", new ActionParameterInfo[] { new ActionParameterInfo("xml", typeof(String), (Object)xml) }, typeof(Guid), default(Guid));
            // Same unboxing rule as for Boolean: a null result throws rather than yielding
            // Guid.Empty.
            return (Guid)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<NuziSignRequestResult> GetSignXmlResultAsync(Guid requestId)
        {
            // requestId is boxed into the parameter array with its type recorded as Guid.
            ActionInfo actionInfo = new ActionInfo("GetSignXmlResultAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetSignXmlResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetSignXmlResultResponse", new ActionParameterInfo[] { new ActionParameterInfo("requestId", typeof(Guid), (Object)requestId) }, typeof(NuziSignRequestResult), default);
            return (NuziSignRequestResult)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Mirrors SignXmlAsync for a hash string. Only the operation name and action URIs differ,
        /// and the Guid result has the type GetSignHashResultAsync takes.
        /// </summary>
        public async Task<Guid> SignHashAsync(String hash)
        {
            ActionInfo actionInfo = new ActionInfo("SignHashAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/SignHash", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/SignHashResponse", new ActionParameterInfo[] { new ActionParameterInfo("hash", typeof(String), (Object)hash) }, typeof(Guid), default(Guid));
            return (Guid)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<NuziSignRequestResult> GetSignHashResultAsync(Guid requestId)
        {
            ActionInfo actionInfo = new ActionInfo("GetSignHashResultAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetSignHashResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/GetSignHashResultResponse", new ActionParameterInfo[] { new ActionParameterInfo("requestId", typeof(Guid), (Object)requestId) }, typeof(NuziSignRequestResult), default);
            return (NuziSignRequestResult)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<Boolean> IsSessionActiveAsync()
        {
            // Parameterless calls pass Array.Empty<ActionParameterInfo>(), a shared empty array,
            // so no array is allocated per call; the ActionInfo still carries the names, URIs and
            // Boolean result type.
            ActionInfo actionInfo = new ActionInfo("IsSessionActiveAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/IsSessionActive", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/IsSessionActiveResponse", Array.Empty<ActionParameterInfo>(), typeof(Boolean), default(Boolean));
            return (Boolean)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
        
        public async Task<Boolean> CloseSessionAsync()
        {
            // Same shape as IsSessionActiveAsync, with CloseSession action URIs. The Boolean comes
            // from unboxing the delegate's result, so a null result throws.
            ActionInfo actionInfo = new ActionInfo("CloseSessionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/CloseSession", "http://schemas.zenrenor.com/platformservices/servicecontract/IZorgIDService/CloseSessionResponse", Array.Empty<ActionParameterInfo>(), typeof(Boolean), default(Boolean));
            return (Boolean)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }
    }
}
