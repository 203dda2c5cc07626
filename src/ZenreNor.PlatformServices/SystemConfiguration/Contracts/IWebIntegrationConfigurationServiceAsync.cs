using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
	/// <summary>
	/// Task-based twin of IWebIntegrationConfigurationService, bound to it through the contract
	/// Name and the per-operation Names "GetWebLinks" and "GetWebLink". The attributes mirror the
	/// synchronous interface one for one, including the literal "WEBINT_WEBLINK" class id and the
	/// client registry registration on GetWebLink. Keep the two interfaces in step whenever an
	/// attribute or name changes.
	/// </summary>
	[ServiceContract(
		Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract",
		Name = "IWebIntegrationConfigurationService"
	)]
	public interface IWebIntegrationConfigurationServiceAsync
	{
		/// <summary>
		/// Retrieves web links.
		/// </summary>
		/// <remarks>
		/// Allows for retrieving all accessible web links with optional queryOptions to perform querying, filtering, ordering.
		/// The following properties and values are valid for use:
		///		SearchCode : Wordt gebruikt voor de onderdeel call.
		/// The web links are filtered on the 'WEBLINK' and 'WEBINT_WEBLINK_INACTIVATIEDATUM'.
		/// </remarks>
		/// <param name="options">Specifies query options.</param>
		/// <returns>Collection of WebLinks, sorted on 'SearchCode'</returns>
		[OperationContract(Name = "GetWebLinks")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		[return: HiXClassId("WEBINT_WEBLINK")]
		Task<ExchangeCollection> GetWebLinksAsync(ServiceQueryOptions options);

		/// <summary>
		/// Retrieves a web link.
		/// </summary>
		/// <param name="webLinkId">Object id.</param>
		/// <returns>Weblink.</returns>
		[OperationContract(Name = "GetWebLink")]
		[ClientRegistryRegisterGetMethod]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		[return: HiXClassId("WEBINT_WEBLINK")]
		Task<ExchangeObject> GetWebLinkAsync([HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId, ServiceViewOptions options);
	}
}
