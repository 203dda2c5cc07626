/*
 * Two-value enum that marks a registration as new or existing.
 */
namespace ZenreNor.Mobile.Modules.Dcr.Enums
{
    internal enum RegistrationState
    {
        New,
        Existing
    }
}
