/*
 * Pairs a settable response enrollment object with its numeric status code.
 */
namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	public interface IEnrollmentResponse
	{
		IResponseEnrollmentObject EnrollmentObject { get; set; }
		int StatusCode { get; set; }
	}
}
