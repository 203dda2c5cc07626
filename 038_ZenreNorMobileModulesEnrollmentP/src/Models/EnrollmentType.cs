namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	/// <summary>
	/// User is the default value, 0.
	/// </summary>
	public enum EnrollmentType
	{
		User,
		Device
	}
}
