/*
 * Lists service security levels numbered by declaration order, so ServiceAccount is 0 and None is
 * 23. Inserting a member mid-list shifts every later value.
 */
namespace ZenreNor.PlatformServices.Shared.Protocol
{
	public enum ServiceSecurityLevel
	{
		ServiceAccount,
		PreliminaryUser,
		AuthenticatedUser,
		Anonymous,
		Any,
		ApplicationContext,
		ApplicationScope,
		Authenticated,
		BasicAccess,
		Care,
		Common,
		Confidential,
		ContextSecurity,
		DeniedForAnonymousWithoutClientType,
		Developer,
		EmployeeContext,
		EncryptionRequired,
		Function,
		Low,
		Lowest,
		Medium,
		Minimum,
		NoChecks,
		None,
		Normal,
		NotRequired,
		Patient,
		Public,
		ReadOnly,
		Session,
		SignedMessage,
		Unlimited,
		Unsecured,
		User,
		VerifyViewContext,
    }
}
