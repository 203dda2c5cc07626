/*
 * Sealed and empty, so only its type carries meaning to receivers.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Messages
{
	public sealed class EnrollmentSwitchPersistedMessage : IMessage
	{
	}
}
