namespace ZenreNor.Mobile.Modules.Medication.Publics.Models
{
    /// <summary>
    /// The patients at one location.
    /// </summary>
    public interface IPatientLocationInformationModelGroup
    {
    }
}
