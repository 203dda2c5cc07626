namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models
{
	/// <summary>
	/// User is the default value, 0.
	/// </summary>
	public enum EnrollmentType
	{
		User,
		Device,
		/// <summary>
		/// The device enrollment under the name the enrollment repository uses.
		/// </summary>
		UserDevice = Device,
		/// <summary>
		/// An enrollment for an LDAP user code.
		/// </summary>
		LDAP
	}
}
