using System.Threading.Tasks;
using ZenreNor.PlatformServices.Authentication.Contracts.EmdConnect;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	/// <summary>
	/// Async twin of IEmdConnectService. The Name attribute maps it onto that contract, and each
	/// OperationContract Name repeats the synchronous method name, so both interfaces describe one
	/// set of wire operations. Keep the parameter lists and the security levels identical in both
	/// files when either one changes.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IEmdConnectService")]
	public interface IEmdConnectServiceAsync
	{
		/// <summary>
		/// Gets a hospital request to the local care application to fulfill a data availabilty request.
		/// </summary>
		/// <param name="authenticationMethodId">The authentication method used to assert the data availability request.</param>
		/// <param name="token">The data availability request (contains the patient, requesting host and required resources for the request).</param>
		/// <returns>An administered request which needs to be completed by the local care application in the response.</returns>
		[OperationContract(Name = "GetHospitalVerifyDataAvailabilityRequest")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<HospitalVerifyDataAvailabilityRequest> GetHospitalVerifyDataAvailabilityRequestAsync(string authenticationMethodId, string token);

		/// <summary>
		///	Gets a token containing the PoP confirmation key of the e-Health gateway in the "HoK" claim.
		/// </summary>
		/// <param name="authenticationMethodId">The authentication method used to assert the data availability request.</param>
		/// <param name="token">The request token used to determine the issuer and audience.</param>
		/// <param name="clientId">The client id.</param>
		/// <param name="clientSecret">The client secret.</param>
		/// <returns>The client assertion containing the PoP token with a rotated key.</returns>
		[OperationContract(Name = "GetEHealthHolderOfKeyIdToken")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<string> GetEHealthHolderOfKeyIdTokenAsync(string authenticationMethodId, string token, string clientId, string clientSecret);

		/// <summary>
		///	Gets the server settings for EMD CONNECT.
		/// </summary>
		/// <param name="authenticationMethodId">The authentication method used to assert the request.</param>
		/// <returns>The server settings.</returns>
		[OperationContract(Name = "GetServerSettings")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<EmdConnectServerSettings> GetServerSettingsAsync(string authenticationMethodId);
	}
}
