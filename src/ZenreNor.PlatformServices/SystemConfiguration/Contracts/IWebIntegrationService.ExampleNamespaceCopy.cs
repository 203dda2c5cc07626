using ZenreNor.PlatformServices.Authentication.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.PlatformServices.SystemConfiguration.Contracts
{
	/// <summary>
	/// Synchronous contract that turns a web link into a request description, an executed response,
	/// or an encrypted URL. The request info and execute operations require a patient at the server
	/// and accept a null context object, with class id validation disabled so any class can serve
	/// as context. The two encrypted URL operations use the default patient requirement and do not
	/// allow null, so their context object must be supplied.
	/// GetEncryptedUrlFromExternalViewerConfiguration takes a "ZP_PACSVIEWERCONFIG" reference
	/// instead of a web link.
	/// </summary>
	[ServiceContract(
		Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract"
	)]
	public interface IWebIntegrationService
	{
		/// <summary>
		/// Gets information for a web link that can be used for creating a web request.
		/// </summary>
		/// <param name="webLinkId">The web link id.</param>
		/// <param name="contextObjectId">The context object id.</param>
		/// <returns>Details required for creating a web request.</returns>
		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.RequiredAtHixServer)]
		WebRequestInfo GetWebLinkRequestInfo(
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
		[OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.RequiredAtHixServer)]
		WebRequestInfo GetWebLinkRequestInfoWithParameters(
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
        [OperationContract]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.RequiredAtHixServer)]
		WebRequestResponse ExecuteWebLink(
			[HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId,
			[HiXParameter(AllowNull = true)]
			[DisableHiXClassIdValidation]
			HiXObjectReference contextObjectId);

		/// <summary>
		/// Returns a weblink with encrypted key that can be used to execute a web link.
		/// </summary>
		/// <param name="webLinkId">The web link id.</param>
		/// <param name="contextObjectId">The context object id.</param>
		/// <returns>Details required for creating a web request.</returns>
		[OperationContract]
		[HiXPatientRequired]
		String GetEncryptedUrlFromWeblink(
			[HiXClassId("WEBINT_WEBLINK")] HiXObjectReference webLinkId,
			[DisableHiXClassIdValidation] HiXObjectReference contextObjectId);

		/// <summary>
		/// Returns a weblink with encrypted key that can be used to execute a web link.
		/// </summary>
		/// <param name="externalViewerConfigurationId">The external viewer configuration id.</param>
		/// <param name="contextObjectId">The context object id.</param>
		/// <returns>Details required for creating a web request.</returns>
		[OperationContract]
		[HiXPatientRequired]
		String GetEncryptedUrlFromExternalViewerConfiguration(
			[HiXClassId("ZP_PACSVIEWERCONFIG")] HiXObjectReference externalViewerConfigurationId,
			[DisableHiXClassIdValidation] HiXObjectReference contextObjectId);
	}
}
