/*
 * Declares one method returning a HiXObjectReference for the objects provider.
 */
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.SystemResources.Publics
{
    public interface IObjectsProviderSource
    {
        HiXObjectReference GetObjectsProviderId();
    }
}
