using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
	/// <summary>
	/// Synchronous contract for reading web link configuration. Both operations need an application
	/// context and return objects of class "WEBINT_WEBLINK". GetWebLink is also registered as a
	/// client registry get method and validates that its argument references that same class. The
	/// class id is written as a literal here rather than taken from the constants class, so a
	/// change has to be made in every interface that uses it.
	/// </summary>
	[ServiceContract(
		Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract"
	)]
	public interface IWebIntegrationConfigurationService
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
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		[return: HiXClassId("WEBINT_WEBLINK")]
		ExchangeCollection GetWebLinks(ServiceQueryOptions options);

		/// <summary>
		/// Retrieves a web link.
		/// </summary>
		/// <param name="webLinkId">Object id.</param>
		/// <returns>Weblink.</returns>
		[OperationContract]
		[ClientRegistryRegisterGetMethod]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.ApplicationContext)]
		[return: HiXClassId("WEBINT_WEBLINK")]
		ExchangeObject GetWebLink([HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId, ServiceViewOptions options);
	}
}
