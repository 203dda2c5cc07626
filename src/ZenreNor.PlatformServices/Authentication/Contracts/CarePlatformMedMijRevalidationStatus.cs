namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// The status of a care platform MedMij revalidation.
    /// </summary>
    public enum CarePlatformMedMijRevalidationStatus
    {
        None = 0,
        Valid = 1,
        ValidationFailed = 2,
        PatientNotFound = 3,
        PatientNotValid = 4,
    }
}
