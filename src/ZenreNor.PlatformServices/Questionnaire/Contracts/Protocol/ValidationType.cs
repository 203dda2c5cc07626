/*
 * Validation severity kinds with explicit values 1, 2, 3 and 99. No member is zero, so
 * default(ValidationType) matches none of them.
 */
namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
	public enum ValidationType
	{
		MUST_EDIT_WARING = 1,
		WARNING = 2,
		INFO = 3,
		EXCEPTION = 99
	}
}
