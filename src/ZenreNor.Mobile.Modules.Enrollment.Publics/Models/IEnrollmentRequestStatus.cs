/*
 * Read-only outcome of a request: success flag, status code, user description and enrollment type.
 */
namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	public interface IEnrollmentRequestStatus
	{
		bool IsSucceeded { get; }
		string UserDescription { get; }
		int StatusCode { get; }
		EnrollmentType EnrollmentType { get; }
	}
}
