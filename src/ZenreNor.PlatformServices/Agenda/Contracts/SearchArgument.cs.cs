/*
 * Lists what a search targets: appointments, free spaces, either, or ANY.
 */
namespace ZenreNor.PlatformServices.Agenda.Contracts
{
	public enum SearchArgument
	{
		Appointments,
		FreeSpaces,
		FreeSpacesOrAppointments,
		ANY
	}
}
