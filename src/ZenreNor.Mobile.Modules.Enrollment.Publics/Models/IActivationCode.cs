/*
 * Exposes a read-only code together with the enrollment id it goes with.
 */
namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	public interface IActivationCode
	{
		string EnrollmentId { get; }
		string Code { get; }
	}
}
