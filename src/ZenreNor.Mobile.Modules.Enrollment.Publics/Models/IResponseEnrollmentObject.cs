/*
 * Shape of an enrollment in a service reply, mirroring most Enrollment fields plus AppId and
 * DeviceId. StatusData is read-only, and Configuration uses the response type, which converts
 * implicitly to EnrollmentConfiguration.
 */
using ZenreNor.Mobile.Modules.Enrollment.Publics.Models.Enum;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	public interface IResponseEnrollmentObject
	{
		string Id { get; set; }
		string ProviderId { get; set; }
		string UserDescription { get; set; }
		string UserName { get; set; }
		EnrollmentStatus StatusData { get; }
		string AdditionalInformation { get; set; }
		string AppId { get; set; }
		string Message { get; set; }
		string DeviceId { get; set; }
		EnrollmentResponseConfiguration Configuration { get; set; }
		string HealthcareInstitutionName { get; set; }
	}
}
