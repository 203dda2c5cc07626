/*
 * Enum of two client-side answer states with explicit values 0 and 1.
 */
namespace ZenreNor.PlatformServices.Questionnaire.Contracts.Protocol
{
	public enum AnswerClientState
	{
		Initial = 0,
		Displayed = 1,
	}
}
