/*
 * Implements the asynchronous web integration contract, which resolves and runs configured web
 * links. Every method packs its arguments into an ActionInfo, in signature order and under their
 * C# names, together with the operation name and the request and response action URIs. It then
 * awaits the asynchronous work delegate and casts the result to WebRequestInfo, WebRequestResponse
 * or string. The proxy keeps no state beyond the two constructor delegates and does no validation
 * of its own, since the parameter attributes sit on the signatures only.
 */
using ZenreNor.PlatformServices.Authentication.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.SystemConfiguration.Contracts;
using System.Threading.Tasks;
using System;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IWebIntegrationServiceAsyncProxy : IWebIntegrationServiceAsync, IServiceProxy
	{
		private readonly Func<ActionInfo, object> _workFunc;

		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IWebIntegrationServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		public IWebIntegrationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Returns a WebRequestInfo for the link. contextObjectId carries HiXParameter(AllowNull =
		/// true) and has class-id validation disabled, and the proxy forwards whatever value it
		/// receives, null included.
		/// </summary>
		public async Task<WebRequestInfo> GetWebLinkRequestInfoAsync([HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference contextObjectId)
		{
			ActionInfo obj = new ActionInfo("GetWebLinkRequestInfoAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetWebLinkRequestInfo", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetWebLinkRequestInfoResponse", new ActionParameterInfo[2]
			{
				new ActionParameterInfo("webLinkId", typeof(HiXObjectReference), webLinkId),
				new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId)
			}, typeof(WebRequestInfo), null);
			// The continuation only performs the cast, so it is not posted back to the caller's
			// synchronization context.
			return (WebRequestInfo)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}

		/// <summary>
		/// Works like GetWebLinkRequestInfoAsync but adds a PostValues argument between the two
		/// references. The array therefore has three entries, and their order must match the
		/// signature.
		/// </summary>
		public async Task<WebRequestInfo> GetWebLinkRequestInfoWithParametersAsync([HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId, PostValues webLinkParameterObject, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference contextObjectId)
		{
			ActionInfo obj = new ActionInfo("GetWebLinkRequestInfoWithParametersAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetWebLinkRequestInfoWithParameters", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetWebLinkRequestInfoWithParametersResponse", new ActionParameterInfo[3]
			{
				new ActionParameterInfo("webLinkId", typeof(HiXObjectReference), webLinkId),
				new ActionParameterInfo("webLinkParameterObject", typeof(PostValues), webLinkParameterObject),
				new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId)
			}, typeof(WebRequestInfo), null);
			return (WebRequestInfo)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}

		/// <summary>
		/// Takes the same two arguments as GetWebLinkRequestInfoAsync but names the ExecuteWebLink
		/// action and expects a WebRequestResponse instead of request details.
		/// </summary>
		public async Task<WebRequestResponse> ExecuteWebLinkAsync([HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId, [DisableHiXClassIdValidation][HiXParameter(AllowNull = true)] HiXObjectReference contextObjectId)
		{
			ActionInfo obj = new ActionInfo("ExecuteWebLinkAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/ExecuteWebLink", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/ExecuteWebLinkResponse", new ActionParameterInfo[2]
			{
				new ActionParameterInfo("webLinkId", typeof(HiXObjectReference), webLinkId),
				new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId)
			}, typeof(WebRequestResponse), null);
			// An InvalidCastException follows if the awaited object is not a WebRequestResponse;
			// null passes through as a null result.
			return (WebRequestResponse)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}

		/// <summary>
		/// Here contextObjectId has class-id validation disabled but no AllowNull setting, unlike
		/// the three methods above. The proxy still forwards a null value unchanged.
		/// </summary>
		public async Task<string> GetEncryptedUrlFromWeblinkAsync([HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId, [DisableHiXClassIdValidation] HiXObjectReference contextObjectId)
		{
			ActionInfo obj = new ActionInfo("GetEncryptedUrlFromWeblinkAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetEncryptedUrlFromWeblink", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetEncryptedUrlFromWeblinkResponse", new ActionParameterInfo[2]
			{
				new ActionParameterInfo("webLinkId", typeof(HiXObjectReference), webLinkId),
				new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId)
			}, typeof(string), null);
			return (string)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}

		/// <summary>
		/// Mirrors GetEncryptedUrlFromWeblinkAsync but identifies its source by a reference
		/// declared with a different class id, and returns the string the delegate produces.
		/// </summary>
		public async Task<string> GetEncryptedUrlFromExternalViewerConfigurationAsync([HiXClassId("ZP_PACSVIEWERCONFIG")] HiXObjectReference externalViewerConfigurationId, [DisableHiXClassIdValidation] HiXObjectReference contextObjectId)
		{
			ActionInfo obj = new ActionInfo("GetEncryptedUrlFromExternalViewerConfigurationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetEncryptedUrlFromExternalViewerConfiguration", "http://schemas.zenrenor.com/platformservices/servicecontract/IWebIntegrationService/GetEncryptedUrlFromExternalViewerConfigurationResponse", new ActionParameterInfo[2]
			{
				new ActionParameterInfo("externalViewerConfigurationId", typeof(HiXObjectReference), externalViewerConfigurationId),
				new ActionParameterInfo("contextObjectId", typeof(HiXObjectReference), contextObjectId)
			}, typeof(string), null);
			// A non-string result makes the cast throw, while null is returned as is.
			return (string)(await _workAsyncFunc(obj).ConfigureAwait(continueOnCapturedContext: false));
		}
	}
}
