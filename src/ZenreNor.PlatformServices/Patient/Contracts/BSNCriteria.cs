/*
 * Declares five criteria values, with Default as the last member.
 */
namespace ZenreNor.PlatformServices.Patient.Contracts
{
    public enum BSNCriteria
    {
        Unvalidated,
        BSNDateFilled,
        BSNDateFilledAndWID,
        BSNForCommunicationIsFilled,
        Default
    }
}
