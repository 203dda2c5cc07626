/*
 * Validation outcomes for MedMij requests; None is the zero value and thus the default.
 */
namespace ZenreNor.PlatformServices.Authentication.Contracts
{
	public enum MedMijValidationStatus
	{
		None,
		InvalidRequest,
		InvalidSignature,
		NoVerification,
		NotSupported,
		NotTimeValid,
	}
}
