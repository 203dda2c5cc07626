using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.Publics.Models
{
	/// <summary>
	/// A patient appointment of a group appointment that has to be authorized, with the values
	/// filled in for the authorization.
	/// </summary>
	public interface IAuthorizationPatientAppointment : IObjectModel
	{
		/// <summary>
		/// The DBC the appointment is registered on.
		/// </summary>
		IObjectModel DBC { get; }

		/// <summary>
		/// The physician who requested the appointment.
		/// </summary>
		IPhysician RequestingPhysician { get; }

		/// <summary>
		/// The reason given when the appointment was not complete.
		/// </summary>
		ICancellationReason AuthorizationNotPresentReason { get; }

		/// <summary>
		/// Whether the appointment is complete.
		/// </summary>
		bool IsComplete { get; }
	}
}
