/*
 * Exposes a settable enrollment type, where Device and UserDevice share one value.
 */
namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	public interface IDeviceEnrollment
	{
		EnrollmentType EnrollmentType { get; set; }
	}
}
