/*
 * Exposes an LDAP user code and domain, checks a given user code, and builds a log-on name.
 */
namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	public interface ILdapEnrollment
	{
		string UserCode { get; }
		string Domain { get; }

		bool CheckUserCode( string userCode );
		bool CheckUserCodeDomain( string userCode );
		string GetLogOnName();
	}
}
