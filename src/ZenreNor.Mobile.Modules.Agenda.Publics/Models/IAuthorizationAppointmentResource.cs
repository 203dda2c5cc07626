using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	/// <summary>
	/// A resource of an appointment whose direct time has to be authorized.
	/// </summary>
	public interface IAuthorizationAppointmentResource : IObjectModel
	{
		/// <summary>
		/// Whether the direct time of the resource is registered.
		/// </summary>
		bool IsDirectTimeRegistered { get; }

		/// <summary>
		/// The direct time of the resource, in minutes.
		/// </summary>
		int DirectTime { get; }
	}
}
