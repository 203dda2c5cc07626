/*
 * Read-only fields of an enrollment request, such as ids, access code, signature and timestamp. It
 * also has methods that encode the request as a string and decode an encoded string.
 */
namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	public interface IEnrollmentRequest
	{
		string EnrollmentId { get; }
		string OrganizationId { get; }
		string UserId { get; }
		string AppId { get; }
		string AccessCode { get; }
		string Signature { get; }
		string Timestamp { get; }
		EnrollmentType EnrollmentType { get; }
		string CorrelationId { get; }

		string EncodeEnrollmentString();
		string DecodeEnrollmentString( string encodedEnrollmentString );
	}
}
