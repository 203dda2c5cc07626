/*
 * Declares fetching an exchange object by object reference and view options, synchronously or as a
 * Task, and obtaining per-class-id functions that take those same two arguments.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    public interface IClientRegistryServiceAccessor
    {
        ExchangeObject GetObject(HiXObjectReference objectId, ServiceViewOptions options);
        Func<HiXObjectReference, ServiceViewOptions, ExchangeObject> GetObjectProxy(string classId);

        Task<ExchangeObject> GetObjectAsync(HiXObjectReference objectId, ServiceViewOptions options);
        Func<HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>> GetObjectAsyncProxy(string classId);
    }
}
