using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models.Enum
{
	/// <summary>
	/// Denied is negative and Approved positive, with zero as the default Pending.
	/// </summary>
	[DataContract( Namespace = Constants.DtoNamespace )]
	public enum EnrollmentStatus
	{
		Denied = -1,
		
		Pending = 0,
		
		Approved = 1,

		/// <summary>
		/// An approved enrollment is active: it is stored and can be used to sign in.
		/// </summary>
		Active = Approved
	}
}
