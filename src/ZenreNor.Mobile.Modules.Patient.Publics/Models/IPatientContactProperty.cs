namespace ZenreNor.Mobile.Modules.Patient.Publics.Models
{
    /// <summary>
    /// Represents additional information of a patient contact
    /// </summary>
    public interface IPatientContactProperty
    {
        /// <summary>
        /// Description of the property
        /// </summary>
        string Description { get; }
    }
}
