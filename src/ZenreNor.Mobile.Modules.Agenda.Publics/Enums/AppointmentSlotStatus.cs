namespace ZenreNor.Mobile.Modules.Agenda.Publics.Enums
{
	/// <summary>
	/// The status of an appointment slot. Only named (by an alias in Agenda's homecare downloads);
	/// no code reads a value of it, so it declares none.
	/// </summary>
	public enum AppointmentSlotStatus
	{
	}
}
