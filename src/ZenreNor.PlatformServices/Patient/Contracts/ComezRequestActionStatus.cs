/*
 * Tracks a request action as None (0), Started (1) or Completed (2).
 */
namespace ZenreNor.PlatformServices.Patient.Contracts
{
    public enum ComezRequestActionStatus
    {
        None,
        Started,
        Completed
    }
}
