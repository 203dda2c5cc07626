namespace ZenreNor.Mobile.Modules.Authentication.Publics.Models
{
	/// <summary>
	/// Data needed to log a successful sign-in.
	/// </summary>
	public interface ISuccessfulLogOnRequest
	{
		/// <summary>
		/// User Id found in Cafedb table USERS.USERID.
		/// OR
		/// By HiX defined username (MedMij).
		/// </summary>
		string UserId { get; set; }
		/// <summary>
		/// Only the user id is settable; application and organisation ids are read-only.
		/// </summary>
		string ApplicationId { get; }
		string OrganisationId { get; }
	}
}
