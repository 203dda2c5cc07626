/*
 * Lists token reference check outcomes, from None at 0 to Valid at 5.
 */
namespace ZenreNor.PlatformServices.Shared.Utilities
{
	public enum TokenReferenceValidationStatus
	{
		None,
		InvalidFormat,
		InvalidSignature,
		Invalidated,
		Expired,
		Valid,
    }
}
