namespace ZenreNor.Mobile.Core
{
    /// <summary>
    /// Contains the information of the PatientDossier.
    /// </summary>
    public interface IPatientDossier
    {
        /// <summary>
        /// Contains the Id of the patientdossier
        /// </summary>
        string Id { get; }
    }
}
