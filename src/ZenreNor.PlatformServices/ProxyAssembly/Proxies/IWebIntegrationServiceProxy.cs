using System;
using ZenreNor.PlatformServices.Authentication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Provides a stub implementation of the
    /// <see cref="IWebIntegrationService"/> interface.
    /// </summary>
    public sealed class IWebIntegrationServiceProxy : IWebIntegrationService, IServiceProxy
    {
        #region Methods
        /// <summary>
        /// Returns a delegate that can create new instances.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // Same factory pattern as the other proxies, so a registry can create any proxy
            // through one delegate type.
            return NewProxy;
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public static IServiceProxy NewProxy(
            Func<ActionInfo, object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // No validation happens here; a null work function is only noticed on the first
            // contract call.
            return new IWebIntegrationServiceProxy(
                workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="IWebIntegrationServiceProxy"/>
        /// class.
        /// </summary>
        public IWebIntegrationServiceProxy(
            Func<ActionInfo, Object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Every method in this proxy sends an ActionInfo through this function and casts
            // whatever it returns.
            _workFunc = workFunc;
            // Kept for symmetry with the factory signature; no method in this class uses the async
            // path.
            _workAsyncFunc = workAsyncFunc;
        }
        #endregion

        #region IWebIntegrationService implementation
        /// <summary>
        /// Retrieves the information about a WebLink needed to create and sent a request.
        /// </summary>
        public WebRequestInfo GetWebLinkRequestInfo(
            [HiXClassIdAttribute("WEBINT_WEBLINK")]HiXObjectReference webLinkId, 
            
            [DisableHiXClassIdValidation]
             [HiXParameter(AllowNull = true)]HiXObjectReference contextObjectId)
        {
            // contextObjectId may be null (AllowNull) and skips class id validation, so any object
            // type may be passed as context.
            var actionInfo = new ActionInfo(
                "GetWebLinkRequestInfo",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetWebLinkRequestInfo",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetWebLinkRequestInfoResponse",
                new[]
                {
                    new ActionParameterInfo("webLinkId", typeof(HiXObjectReference), webLinkId), 
                    new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId)
                },
                typeof(WebRequestInfo),
                null);
            // A wrong result type throws on the cast; a null result is returned as null.
            return (WebRequestInfo)_workFunc.Invoke(actionInfo);
        }
        #endregion

        #region IWebIntegrationService implementation
        /// <summary>
        /// Retrieves the information about a WebLink needed to create and sent a request.
        /// </summary>
        public WebRequestInfo GetWebLinkRequestInfoWithParameters(
            [HiXClassIdAttribute("WEBINT_WEBLINK")]HiXObjectReference webLinkId, 
            PostValues webLinkParameterObject, 
            
            [DisableHiXClassIdValidation]
             [HiXParameter(AllowNull = true)]HiXObjectReference contextObjectId)
        {
            // The parameter order must follow the contract signature, with the PostValues object
            // between the link id and the context.
            var actionInfo = new ActionInfo(
                "GetWebLinkRequestInfoWithParameters",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetWebLinkRequestInfoWithParameters",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetWebLinkRequestInfoWithParametersResponse",
                new[]
                {
                    new ActionParameterInfo("webLinkId", typeof(HiXObjectReference), webLinkId), 
                    new ActionParameterInfo("webLinkParameterObject", typeof(PostValues), webLinkParameterObject), 
                    new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId)
                },
                typeof(WebRequestInfo),
                null);
            // Cast to WebRequestInfo, the same result type as GetWebLinkRequestInfo, so callers
            // can treat both results alike.
            return (WebRequestInfo)_workFunc.Invoke(actionInfo);
        }
        #endregion

        #region IWebIntegrationService implementation
        /// <summary>
        /// Retrieves the information about a WebLink that is needed to create and send the request, after it has been sent parses the response
        /// </summary>
        public WebRequestResponse ExecuteWebLink(
            [HiXClassIdAttribute("WEBINT_WEBLINK")]HiXObjectReference webLinkId, 
            
            [DisableHiXClassIdValidation]
             [HiXParameter(AllowNull = true)]HiXObjectReference contextObjectId)
        {
            // Unlike the RequestInfo calls, this one asks the service to send the request as well
            // and returns the parsed response.
            var actionInfo = new ActionInfo(
                "ExecuteWebLink",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/ExecuteWebLink",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/ExecuteWebLinkResponse",
                new[]
                {
                    new ActionParameterInfo("webLinkId", typeof(HiXObjectReference), webLinkId), 
                    new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId)
                },
                typeof(WebRequestResponse),
                null);
            // Errors raised while sending or parsing arrive through _workFunc; this method does
            // not catch them.
            return (WebRequestResponse)_workFunc.Invoke(actionInfo);
        }
        #endregion

        #region IWebIntegrationService implementation
        /// <summary>
        /// Encrypts the url of the weblink with an optional <see cref="contextObjectId"/>.
        /// </summary>
        /// <param name="webLinkId">Id of the weblink that has to be encrypted</param>
        /// <param name="contextObjectId">The id of the context with which the weblink url should be encrypted</param>
        /// <returns>The encrypted url of the webLink with the given <see cref="contextObjectId"/></returns>
        public String GetEncryptedUrlFromWeblink(
            [HiXClassIdAttribute("WEBINT_WEBLINK")]  HiXObjectReference webLinkId, 
            [DisableHiXClassIdValidation] HiXObjectReference contextObjectId)
        {
            // contextObjectId has no AllowNull marker here, unlike the request info methods, so
            // null may be rejected by parameter validation.
            var actionInfo = new ActionInfo(
                "GetEncryptedUrlFromWeblink",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetEncryptedUrlFromWeblink",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetEncryptedUrlFromWeblinkResponse",
                new[]
                {
                    new ActionParameterInfo("webLinkId", typeof(HiXObjectReference), webLinkId), 
                    new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId)
                },
                typeof(String),
                null);
            // The encrypted URL is passed back unchanged as a string; decrypting it is up to the
            // receiver.
            return (String)_workFunc.Invoke(actionInfo);
        }
        #endregion

        #region IWebIntegrationService implementation
        /// <summary>
        /// Encrypts the url of an external viewer configuration with the given configuration and context
        /// </summary>
        /// <param name="externalViewerConfigurationId">The unique identifier of the external viewer configuration that has to be encrypted</param>
        /// <param name="contextObjectId">The context for which the extenal viewer needs to be encrypted</param>
        /// <returns>The encrypted URL of the external viewer configuration</returns>
        public String GetEncryptedUrlFromExternalViewerConfiguration(
            [HiXClassIdAttribute("ZP_PACSVIEWERCONFIG")] HiXObjectReference externalViewerConfigurationId, 
            [DisableHiXClassIdValidation] HiXObjectReference contextObjectId)
        {
            // This call is typed by the ZP_PACSVIEWERCONFIG class id, not WEBINT_WEBLINK, so a web
            // link id must not be passed in.
            var actionInfo = new ActionInfo(
                "GetEncryptedUrlFromExternalViewerConfiguration",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetEncryptedUrlFromExternalViewerConfiguration",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetEncryptedUrlFromExternalViewerConfigurationResponse",
                new[]
                {
                    new ActionParameterInfo("externalViewerConfigurationId", typeof(HiXObjectReference), externalViewerConfigurationId), 
                    new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId)
                },
                typeof(String),
                null);
            // A null result passes through the string cast as null.
            return (String)_workFunc.Invoke(actionInfo);
        }
        #endregion

        #region Private
        /// <summary>
        /// Readonly fields set once in the constructor, so one proxy stays tied to one transport.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        #endregion
    }
}
