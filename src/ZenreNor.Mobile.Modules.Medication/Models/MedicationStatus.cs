/*
 * Internal status set; default(MedicationStatus) is Finished, its first member.
 */
namespace ZenreNor.Mobile.Modules.Medication.Models
{
	enum MedicationStatus
	{
		Finished,
		Stopped,
		Aborted,
		Resumed,
		Planned,
		Active,
		Deleted
	}
}
