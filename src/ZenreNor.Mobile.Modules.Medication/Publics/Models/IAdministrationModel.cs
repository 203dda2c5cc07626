namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// An administration of a medicine to a patient.
    /// </summary>
    public interface IAdministrationModel : IMedicationModel
    {
    }
}
