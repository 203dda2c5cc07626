using System;
using ZenreNor.PlatformServices.Authentication.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
    /// <summary>
    /// Service interface for Web Integration
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IWebIntegrationService
    {
        /// <summary>
        /// Retrieves the information about a WebLink needed to create and sent a request.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
        [return: HiXClassId("WSO_WEBREQUESTINFO")]
        WebRequestInfo GetWebLinkRequestInfo([HiXClassId("WEBINT_WEBLINK")]HiXObjectReference webLinkId, [HiXParameter(AllowNull = true)][DisableHiXClassIdValidation] HiXObjectReference contextObjectId);

        /// <summary>
        /// Retrieves the information about a WebLink needed to create and sent a request.
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
        [return: HiXClassId("WSO_WEBREQUESTINFO")]
        WebRequestInfo GetWebLinkRequestInfoWithParameters([HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId, PostValues webLinkParameterObject, [HiXParameter(AllowNull = true)][DisableHiXClassIdValidation] HiXObjectReference contextObjectId);

        /// <summary>
        /// Retrieves the information about a WebLink that is needed to create and send the request, after it has been sent parses the response
        /// </summary>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
        [return: HiXClassId("WSO_WEBREQUESTRESPONSE")]
        WebRequestResponse ExecuteWebLink([HiXClassId("WEBINT_WEBLINK")]HiXObjectReference webLinkId, [HiXParameter(AllowNull = true)][DisableHiXClassIdValidation] HiXObjectReference contextObjectId);

        /// <summary>
        /// Encrypts the url of the weblink with an optional <see cref="contextObjectId"/>.
        /// </summary>
        /// <param name="webLinkId">Id of the weblink that has to be encrypted</param>
        /// <param name="contextObjectId">The id of the context with which the weblink url should be encrypted</param>
        /// <returns>The encrypted url of the webLink with the given <see cref="contextObjectId"/></returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
        String GetEncryptedUrlFromWeblink([HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId,
            [DisableHiXClassIdValidation] HiXObjectReference contextObjectId);

        /// <summary>
        /// Encrypts the url of an external viewer configuration with the given configuration and context
        /// </summary>
        /// <param name="externalViewerConfigurationId">The unique identifier of the external viewer configuration that has to be encrypted</param>
        /// <param name="contextObjectId">The context for which the extenal viewer needs to be encrypted</param>
        /// <returns>The encrypted URL of the external viewer configuration</returns>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
        String GetEncryptedUrlFromExternalViewerConfiguration([HiXClassId("ZP_PACSVIEWERCONFIG")] HiXObjectReference externalViewerConfigurationId,
            [DisableHiXClassIdValidation] HiXObjectReference contextObjectId);

    }
}
