/*
 * Five registration edit states, numbered 0 to 4 in declaration order.
 */
namespace ZenreNor.PlatformServices.Consult.Contracts
{
    public enum RegistrationEditStatus
    {
        IsFinal,
        NullOrEmptyExternalSourceCode,
        Locked,
        Allowed,
        CreatedNew,
    }
}
