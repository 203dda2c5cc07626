/*
 * Exposes one read-only string for showing an object in lookups.
 */
namespace ZenreNor.Mobile.Modules.SystemResources.Publics
{
    public interface ILookupDisplayValueProvider
    {
        string LookupDisplayValue { get; }
    }
}
