/*
 * Extends the response enrollment object with a settable LDAP user code.
 */
namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	public interface ILdapResponseEnrollmentObject : IResponseEnrollmentObject
	{
		string LdapUserCode { get; set; }
	}
}
