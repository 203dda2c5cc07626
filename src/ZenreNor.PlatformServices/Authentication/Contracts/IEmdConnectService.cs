using ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	/// <summary>
	/// Synchronous contract sharing its namespace with IEmdConnectServiceAsync. Both interfaces map
	/// to the same wire operations because the async twin sets Name to "IEmdConnectService" and
	/// names each operation after the methods here. Renaming or reordering a parameter here without
	/// the same change in the twin splits the two contracts. Every operation needs a signed
	/// message, and each call names the authentication method that asserts it.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
	public interface IEmdConnectService
	{
		/// <summary>
		/// Gets a hospital request to the local care application to fulfill a data availabilty request.
		/// </summary>
		/// <param name="authenticationMethodId">The authentication method used to assert the data availability request.</param>
		/// <param name="token">The data availability request (contains the patient, requesting host and required resources for the request).</param>
		/// <returns>An administered request which needs to be completed by the local care application in the response.</returns>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		HospitalVerifyDataAvailabilityRequest GetHospitalVerifyDataAvailabilityRequest(string authenticationMethodId, string token);

		/// <summary>
		///	Gets a token containing the PoP confirmation key of the e-Health gateway in the "HoK" claim.
		/// </summary>
		/// <param name="authenticationMethodId">The authentication method used to assert the data availability request.</param>
		/// <param name="token">The request token used to determine the issuer and audience.</param>
		/// <param name="clientId">The client id.</param>
		/// <param name="clientSecret">The client secret.</param>
		/// <returns>The client assertion containing the PoP token with a rotated key.</returns>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		string GetEHealthHolderOfKeyIdToken(string authenticationMethodId, string token, string clientId, string clientSecret);

		/// <summary>
		///	Gets the server settings for EMD CONNECT.
		/// </summary>
		/// <param name="authenticationMethodId">The authentication method used to assert the request.</param>
		/// <returns>The server settings.</returns>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		EmdConnectServerSettings GetServerSettings(string authenticationMethodId);
	}
}
