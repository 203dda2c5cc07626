using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.MDC.Repositories
{
	/// <summary>
	/// Repository of the multidisciplinary consultation registrations.
	/// </summary>
	public interface IMdcRepository : IRepository
	{
		/// <summary>
		/// Tells whether the server offers the patients in planning (the registrations and their filter data).
		/// </summary>
		Task<bool> IsMdcRegistrationsAvailableAsync();

		/// <summary>
		/// Tells whether the server offers the registrations of a patient and their filter data.
		/// </summary>
		Task<bool> IsMdcRegistrationsPerPatientAvailableAsync();
	}
}
