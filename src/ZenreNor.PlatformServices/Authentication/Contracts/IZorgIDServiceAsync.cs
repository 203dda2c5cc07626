/*
 * Task-returning form of the ZorgID contract. The ServiceContract name is set to IZorgIDService
 * with the same namespace, and each OperationContract name is the synchronous method name without
 * the Async suffix, so this interface maps onto the same wire operations as IZorgIDService.
 * Members, parameters, obsolete markers and security levels match the synchronous contract one for
 * one.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract", Name = "IZorgIDService")]
	public interface IZorgIDServiceAsync
	{
		[Obsolete]
		[OperationContract(Name = "StartSession")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<string> StartSessionAsync(string authenticationId, [HiXParameter(AllowNull = true)] string appName = null);

		[Obsolete]
		[OperationContract(Name = "GetStartAppInformation")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<string> GetStartAppInformationAsync(string authToken);

		[Obsolete]
		[OperationContract(Name = "IsSessionReady")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<bool> IsSessionReadyAsync(string authToken);

		/// <summary>
		/// The Name argument must stay equal to the synchronous operation name, or this operation
		/// no longer lines up with NewSession on the shared contract.
		/// </summary>
		[OperationContract(Name = "NewSession")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<ZorgIDStartSessionInformation> NewSessionAsync(string authenticationId, [HiXParameter(AllowNull = true)] string appName = null);

		[OperationContract(Name = "TryGetStartAppInformation")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<ZorgIDStartAppInformation> TryGetStartAppInformationAsync(string authToken);

		[OperationContract(Name = "TryGetIsSessionReady")]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		Task<ZorgIDIsSessionReady> TryGetIsSessionReadyAsync(string authToken);

		/// <summary>
		/// SignXmlAsync yields a Guid and GetSignXmlResultAsync takes a Guid requestId, so signing
		/// is a request call followed by a result call; SignHash mirrors this.
		/// </summary>
		[OperationContract(Name = "SignXml")]
		Task<Guid> SignXmlAsync(string xml);

		[OperationContract(Name = "GetSignXmlResult")]
		Task<NuziSignRequestResult> GetSignXmlResultAsync(Guid requestId);

		[OperationContract(Name = "SignHash")]
		Task<Guid> SignHashAsync(string hash);
		
		[OperationContract(Name = "GetSignHashResult")]
		Task<NuziSignRequestResult> GetSignHashResultAsync(Guid requestId);

		[OperationContract(Name = "IsSessionActive")]
		Task<bool> IsSessionActiveAsync();

		[OperationContract(Name = "CloseSession")]
		Task<bool> CloseSessionAsync();
	}
}
