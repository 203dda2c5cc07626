using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Shared.Utilities
{
    /// <summary>
    /// Location where the <see cref="IServiceProxy"/> proxy classes are stored per <see cref="IService"/> interface and can easily be registered.
    /// </summary>
    public sealed class ServiceProxyLocator
    {
        private static readonly ServiceProxyLocator _instance = new ServiceProxyLocator();
        private readonly object _syncRoot = new object();
        /// <summary>
        /// The dictionary is never mutated after publication; writers build a copy and swap the
        /// reference, so lock-free reads never see a half-updated table.
        /// </summary>
        private Dictionary<string, CreateServiceProxyDelegate> _proxies = new Dictionary<string, CreateServiceProxyDelegate>(StringComparer.Ordinal);

        private ServiceProxyLocator()
        {
        }

        /// <summary>
        /// Gets the only instance of the <see cref="ServiceProxyLocator"/> class.
        /// </summary>
        public static ServiceProxyLocator Instance => _instance;

        /// <summary>
        /// Creates a service proxy.
        /// </summary>
        /// <param name="serviceInterface">The service interface of type <see cref="IService"/>.</param>
        /// <param name="workFunc">The function to perform synchronous actions.</param>
        /// <param name="workAsyncFunc">The function to perform asynchronously actions.</param>
        /// <returns>A new instance of the <see cref="IServiceProxy"/> implementing the given service interface.</returns>
        public IServiceProxy CreateProxy(Type serviceInterface, Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            string key = serviceInterface.FullName;
            // Fast path reads without locking; a miss is rechecked under the lock so only one
            // thread builds and registers a factory per interface.
            if (!_proxies.TryGetValue(key, out var proxyForService))
            {
                lock (_instance._syncRoot)
                {
                    if (!_proxies.TryGetValue(key, out proxyForService))
                    {
                        string serviceAssemblyFullName = serviceInterface.AssemblyQualifiedName;
                        // Everything from the first comma on is the assembly part of the qualified
                        // name, so the proxy type is looked up in the same assembly as the
                        // interface.
                        int commaIndex = serviceAssemblyFullName.IndexOf(',');
                        if (commaIndex < 0)
                        {
                            throw new Exception("Unexpected name: " + serviceAssemblyFullName);
                        }

                        // Proxy type name is the interface's simple name plus "Proxy"; with
                        // throwOnError true a missing type throws instead of returning null.
                        proxyForService = (CreateServiceProxyDelegate)Type
                            .GetType("ZenreNor.PlatformServices.ProxyAssembly.Proxies." + serviceInterface.Name + "Proxy" + serviceAssemblyFullName.Substring(commaIndex), true)
                            .GetRuntimeMethod("NewProxyDelegate", new Type[0])
                            .Invoke(null, null);

                        // Copies every existing entry, so each new interface costs a full copy;
                        // adding under the lock keeps copies from losing each other's entries.
                        var newProxies = new Dictionary<string, CreateServiceProxyDelegate>(StringComparer.Ordinal);
                        foreach (KeyValuePair<string, CreateServiceProxyDelegate> p in _instance._proxies)
                        {
                            newProxies.Add(p.Key, p.Value);
                        }

                        newProxies.Add(key, proxyForService);
                        // Ensures the filled dictionary is visible before the reference that
                        // publishes it.
                        Interlocked.MemoryBarrier(); // Safe thread locking strategy by using a new container.
                        _instance._proxies = newProxies;
                    }
                }
            }

            // Each call returns a new proxy; only the factory is cached.
            return proxyForService(workFunc, workAsyncFunc);
        }
    }
}
