using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Authentication.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
	/// <summary>
	/// Task-based twin of IWebIntegrationService, bound through the contract Name and per-operation
	/// Names that match the synchronous method names. The null and validation rules on
	/// contextObjectId have to match the synchronous interface. Request info and execute accept a
	/// null context, while both encrypted URL operations require one and take any class. Each
	/// operation requires a patient, either at the server or at the attribute's default level.
	/// </summary>
	[ServiceContract(
		Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract",
		Name = "IWebIntegrationService"
	)]
	public interface IWebIntegrationServiceAsync
	{
		/// <summary>
		/// Gets information for a web link that can be used for creating a web request.
		/// </summary>
		/// <param name="webLinkId">The web link id.</param>
		/// <param name="contextObjectId">The context object id.</param>
		/// <returns>Details required for creating a web request.</returns>
		[OperationContract(Name = "GetWebLinkRequestInfo")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.RequiredAtHixServer)]
		Task<WebRequestInfo> GetWebLinkRequestInfoAsync(
			[HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId,
			[HiXParameter(AllowNull = true)]
			[DisableHiXClassIdValidation]
			HiXObjectReference contextObjectId);

		/// <summary>
		/// Gets information for a web link that can be used for creating a web request.
		/// </summary>
		/// <param name="webLinkId">The web link id.</param>
		/// <param name="webLinkParameterObject">The weblink parameter object.</param>
		/// <param name="contextObjectId">The context object id.</param>
		/// <returns>Details required for creating a web request.</returns>
		[OperationContract(Name = "GetWebLinkRequestInfoWithParameters")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.RequiredAtHixServer)]
		Task<WebRequestInfo> GetWebLinkRequestInfoWithParametersAsync(
			[HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId,
			PostValues webLinkParameterObject,
			[HiXParameter(AllowNull = true)]
			[DisableHiXClassIdValidation]
			HiXObjectReference contextObjectId);

        /// <summary>
        /// Execute a web link in the HiX server.
        /// </summary>
        /// <param name="webLinkId">The web link id.</param>
        /// <param name="contextObjectId">The context object id.</param>
        /// <returns>The result of the request to the web link.</returns>
        [OperationContract(Name = "ExecuteWebLink")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.RequiredAtHixServer)]
		Task<WebRequestResponse> ExecuteWebLinkAsync(
			[HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId,
			[HiXParameter(AllowNull = true)]	// This property is not required for the context object parameter
			[DisableHiXClassIdValidation] 
			HiXObjectReference contextObjectId);

		/// <summary>
		/// Returns a weblink with encrypted key that can be used to execute a web link.
		/// </summary>
		/// <param name="webLinkId">The web link id.</param>
		/// <param name="contextObjectId">The context object id.</param>
		/// <returns>Details required for creating a web request.</returns>
		[OperationContract(Name = "GetEncryptedUrlFromWeblink")]
		[HiXPatientRequired]
		Task<String> GetEncryptedUrlFromWeblinkAsync(
			[HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId,
			[DisableHiXClassIdValidation] HiXObjectReference contextObjectId);

		/// <summary>
		/// Returns a weblink with encrypted key that can be used to execute a web link.
		/// </summary>
		/// <param name="externalViewerConfigurationId">The external viewer configuration id.</param>
		/// <param name="contextObjectId">The context object id.</param>
		/// <returns>Details required for creating a web request.</returns>
		[OperationContract(Name = "GetEncryptedUrlFromExternalViewerConfiguration")]
		[HiXPatientRequired]
		Task<String> GetEncryptedUrlFromExternalViewerConfigurationAsync(
			[HiXClassId("ZP_PACSVIEWERCONFIG")] HiXObjectReference externalViewerConfigurationId,
			[DisableHiXClassIdValidation] HiXObjectReference contextObjectId);
	}
}
