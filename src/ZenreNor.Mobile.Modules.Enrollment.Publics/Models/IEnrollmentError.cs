/*
 * Describes an error by a settable label, resource and description.
 */
namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	public interface IEnrollmentError
	{
		string Label { get; set; }
		string Resource { get; set; }
		string Description { get; set; }
	}
}
