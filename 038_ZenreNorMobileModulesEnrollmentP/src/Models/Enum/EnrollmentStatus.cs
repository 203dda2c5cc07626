using System.Runtime.Serialization;

namespace ZenreNor.Mobile.Modules.Enrollment.Publics.Models.Enum
{
	/// <summary>
	/// Denied is negative and Approved positive, with zero as the default Pending.
	/// </summary>
	[DataContract( Namespace = Core.Constants.DtoNamespace )]
	public enum EnrollmentStatus
	{
		Denied = -1,
		
		Pending = 0,
		
		Approved = 1
	}
}
