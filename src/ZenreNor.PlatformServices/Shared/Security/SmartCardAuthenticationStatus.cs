/*
 * Lists smart card check outcomes numbered in order; Verified is 0, so an unset value of this type
 * reads as Verified.
 */
namespace ZenreNor.PlatformServices.Shared.Security
{
	public enum SmartCardAuthenticationStatus
	{
		Verified,
		MissingCertificate,
		MissingSignature,
		NoX509Certificate,
		VerificationFailed,

		InvalidSignature,
		UnkownUser,
		NoAuthenticationProviderSettings,
		MissingAuthenticationProviderSetting,
		Unknown,
		NotTimeValid,
		MissingData,
	}
}
