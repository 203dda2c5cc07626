using System;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Provides a stub implementation of the
    /// <see cref="IWebIntegrationConfigurationService"/> interface.
    /// </summary>
    public sealed class IWebIntegrationConfigurationServiceProxy : IWebIntegrationConfigurationService, IServiceProxy
    {
        #region Methods
        /// <summary>
        /// Returns a delegate that can create new instances.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // A method group conversion: every call to the returned delegate builds a fresh proxy,
            // so no proxy state is shared between callers.
            return NewProxy;
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public static IServiceProxy NewProxy(
            Func<ActionInfo, object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // The two work functions are passed through unchecked; a null workFunc only surfaces
            // when a contract method is first called.
            return new IWebIntegrationConfigurationServiceProxy(
                workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="IWebIntegrationConfigurationServiceProxy"/>
        /// class.
        /// </summary>
        public IWebIntegrationConfigurationServiceProxy(
            Func<ActionInfo, Object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // All synchronous contract calls go through this function, so it decides transport,
            // errors and the shape of the returned object.
            _workFunc = workFunc;
            // Stored but never read in this class, because every shown contract method here is
            // synchronous.
            _workAsyncFunc = workAsyncFunc;
        }
        #endregion

        #region IWebIntegrationConfigurationService implementation
        /// <summary>
        /// Gets an <see cref="ExchangeCollection"/> of configured webbased applications linked to an authenticated user.
        /// </summary>
        /// <param name="options">Specifies the result set options <see cref="ServiceQueryOptions"/></param>
        public ExchangeCollection GetWebLinks(ServiceQueryOptions options)
        {
            // The action name and both action URIs must match the service contract namespace and
            // method name exactly, or the call will not be routed to GetWebLinks.
            var actionInfo = new ActionInfo(
                "GetWebLinks",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationConfigurationService/GetWebLinks",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationConfigurationService/GetWebLinksResponse",
                new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            // A direct cast, so a result of the wrong type throws InvalidCastException rather than
            // returning null.
            return (ExchangeCollection)_workFunc.Invoke(actionInfo);
        }
        #endregion

        #region IWebIntegrationConfigurationService implementation
        /// <summary>
        /// Gets the information about the link, such as the content type, body, and the url of the web application.
        /// </summary>
        /// <param name="webLinkId">The id of the web link that is connected to a certain web application</param>
        /// <param name="options">Specifies the result set options <see cref="ServiceViewOptions"/></param>
        public ExchangeObject GetWebLink(
            [HiXClassIdAttribute("WEBINT_WEBLINK")]HiXObjectReference webLinkId, 
            ServiceViewOptions options)
        {
            // Parameter names and their order here must stay in step with the GetWebLink signature
            // on the contract interface.
            var actionInfo = new ActionInfo(
                "GetWebLink",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationConfigurationService/GetWebLink",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationConfigurationService/GetWebLinkResponse",
                new[]
                {
                    new ActionParameterInfo("webLinkId", typeof(HiXObjectReference), webLinkId), 
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null);
            // The cast passes a null result through unchanged, so callers must handle a missing
            // link themselves.
            return (ExchangeObject)_workFunc.Invoke(actionInfo);
        }
        #endregion

        #region Private
        /// <summary>
        /// Both fields are readonly, so a proxy is bound to one pair of work functions for its
        /// whole life.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        #endregion
    }
}
