/*
 * Declares the ZorgID service contract: session setup through NewSession and the TryGet calls,
 * which return typed results where the obsolete members return strings or a bool, and signing
 * split into a call that yields a Guid and a result call taking a Guid request id.
 */
using System;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
	public interface IZorgIDService
	{
		[Obsolete]
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		string StartSession(string authenticationId, [HiXParameter(AllowNull = true)] string appName = null);

		[Obsolete]
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		string GetStartAppInformation(string authToken);

		[Obsolete]
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		bool IsSessionReady(string authToken);

		/// <summary>
		/// appName may be omitted or sent as null; only authenticationId is required.
		/// </summary>
		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		ZorgIDStartSessionInformation NewSession(string authenticationId, [HiXParameter(AllowNull = true)] string appName = null);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		ZorgIDStartAppInformation TryGetStartAppInformation(string authToken);

		[OperationContract]
		[RequiredSecurityLevel(MinimumLevel = ServiceSecurityLevel.SignedMessage)]
		ZorgIDIsSessionReady TryGetIsSessionReady(string authToken);

		/// <summary>
		/// The signing, result and session-state operations carry no RequiredSecurityLevel
		/// attribute, unlike the session-setup members above.
		/// </summary>
		[OperationContract]
		Guid SignXml(string xml);

		[OperationContract]
		NuziSignRequestResult GetSignXmlResult(Guid requestId);

		[OperationContract]
		Guid SignHash(string hash);

		[OperationContract]
		NuziSignRequestResult GetSignHashResult(Guid requestId);

		[OperationContract]
		bool IsSessionActive();

		[OperationContract]
		bool CloseSession();
	}
}
