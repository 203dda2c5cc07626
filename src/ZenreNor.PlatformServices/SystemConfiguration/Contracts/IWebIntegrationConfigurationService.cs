using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
    /// <summary>
    /// Service interface for Web Integration configuration.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.zenrenor.com/platformservices/servicecontract")]
    public interface IWebIntegrationConfigurationService
    {
        #region Web Links
        /// <summary>
        /// Gets an <see cref="ExchangeCollection"/> of configured webbased applications linked to an authenticated user.
        /// </summary>
        /// <param name="options">Specifies the result set options <see cref="ServiceQueryOptions"/></param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
        [return: HiXClassId("WEBINT_WEBLINK")]
        ExchangeCollection GetWebLinks(ServiceQueryOptions options);


        /// <summary>
        /// Gets the information about the link, such as the content type, body, and the url of the web application.
        /// </summary>
        /// <param name="webLinkId">The id of the web link that is connected to a certain web application</param>
        /// <param name="options">Specifies the result set options <see cref="ServiceViewOptions"/></param>
        [OperationContract]
        [RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.Authenticated)]
        [return: HiXClassId("WEBINT_WEBLINK")]
        ExchangeObject GetWebLink(HiXObjectReference webLinkId, ServiceViewOptions options);
        #endregion
    }
}
