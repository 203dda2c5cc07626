namespace ZenreNor.PlatformServices.Authentication.Contracts
{
    /// <summary>
    /// The status of a care platform MedMij result.
    /// </summary>
    public enum CarePlatformMedMijResultStatus
    {
        None = 0,
        ValidationFailed = 1,
        CarePlatformRequestFailed = 2,
    }
}
