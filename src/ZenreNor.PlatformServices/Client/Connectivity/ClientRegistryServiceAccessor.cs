using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Client.ClientRegistry;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Client.Connectivity
{
    /// <summary>
    /// Instances of this type look up the appropriate service method invocation for a given class ID.
    /// Instances can be safely used across threads.
    /// </summary>
    public sealed class ClientRegistryServiceAccessor : IClientRegistryServiceAccessor
    {
        /// <summary>
        /// The helper is captured once here and passed to every cached caller, so the cached
        /// delegates never hold an instance of their own.
        /// </summary>
        private ClientActionHelper _helper;
        private readonly object _syncRoot = new object();
        /// <summary>
        /// The cache dictionaries are never changed after they are published. A new entry builds a
        /// full copy and then swaps the field, so readers can call TryGetValue without taking the
        /// lock.
        /// </summary>
        private Dictionary<string, Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, ExchangeObject>> _getCache = new Dictionary<string, Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, ExchangeObject>>(StringComparer.Ordinal);
        private Dictionary<string, Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>>> _getAsyncCache = new Dictionary<string, Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>>>(StringComparer.Ordinal);

        /// <summary>
        /// Create a new ClientRegistryServiceAccessor for a given ClientActionHelper.
        /// </summary>
        /// <param name="helper">The ClientActionHelper.</param>
        public ClientRegistryServiceAccessor(ClientActionHelper helper)
        {
            // The helper is not checked for null here. A null helper only fails when a returned
            // caller runs and calls Service on it.
            _helper = helper;
        }

        /// <summary>
        /// Gets a proxy to the operation for GET ObjectReference by classId.
        /// </summary>
        /// <param name="classId">The classId.</param>
        /// <returns>A proxy method to the ClientAction operation for GET ObjectReference by classId.</returns>
        /// <exception cref="ArgumentNullException">Is thrown when the classId is null</exception>
        /// <exception cref="InvalidOperationException">Is thrown when no operation is found for the GET ObjectReference by classId.</exception>
        public Func<HiXObjectReference, ServiceViewOptions, ExchangeObject> GetObjectProxy(string classId)
        {
            // An empty classId is rejected with the same exception as null, before any cache
            // lookup or registry call.
            if (string.IsNullOrEmpty(classId)) throw new ArgumentNullException(nameof(classId));

            var caller = this.GetServiceCaller(classId);
            // The caller is looked up once, outside the lambda. Each call to the proxy then skips
            // the cache, and an unknown classId fails when the proxy is requested rather than when
            // it is invoked.
            return (objectId, options) => caller(_helper, objectId, options);
        }

        /// <summary>
        /// Gets a proxy to the async operation for GET ObjectReference by classId.
        /// </summary>
        /// <param name="classId">The classId.</param>
        /// <returns>A proxy method to the ClientAction async operation for GET ObjectReference by classId.</returns>
        /// <exception cref="ArgumentNullException">Is thrown when the classId is null</exception>
        /// <exception cref="InvalidOperationException">Is thrown when no async operation is found for the GET ObjectReference by classId.</exception>
        public Func<HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>> GetObjectAsyncProxy(string classId)
        {
            if (string.IsNullOrEmpty(classId)) throw new ArgumentNullException(nameof(classId));

            var caller = this.GetAsyncServiceCaller(classId);
            // As in the synchronous proxy, the lookup happens once. The returned delegate only
            // forwards to the async caller with the stored helper.
            return (objectId, options) => caller(_helper, objectId, options);
        }

        /// <summary>
        /// Invokes the GET ObjectReference service operation for the classId included within the given {ojectId} parameter.
        /// </summary>
        /// <param name="objectId">The object identifier.</param>
        /// <param name="options">The service view options.</param>
        /// <returns>An ExchangeObject instance representing the retrieved object.</returns>
        /// <exception cref="ArgumentNullException">Is thrown when the objectId is null.</exception>
        /// <exception cref="InvalidOperationException">Is thrown when the classId of the objectId is null or when no operation is found for the GET Objectref operation for the ClassId included in the objectId.</exception>
        /// <exception cref="NotImplementedException">Is thrown when objectId is a HiXObjectReferenceTransformation.</exception>
        public ExchangeObject GetObject(HiXObjectReference objectId, ServiceViewOptions options)
        {
            if (objectId == null) throw new ArgumentNullException(nameof(objectId));
            // ClassId selects the registry entry, so a reference without one cannot be sent
            // anywhere. This check runs before the type test, so a transformation with an empty
            // ClassId reports InvalidOperationException.
            if (string.IsNullOrEmpty(objectId.ClassId)) throw new InvalidOperationException("Invalid objectId");
            if (objectId is HiXObjectReferenceTransformation) throw new NotImplementedException("HiXObjectReferenceTransformation support is not implemented");

            var caller = this.GetServiceCaller(objectId.ClassId);
            // Options go through unchanged. A null options value is accepted here and left to the
            // service method.
            return caller(_helper, objectId, options);
        }

        /// <summary>
        /// Asynchronously invokes the GET ObjectReference service operation for the classId included within the given {ojectId} parameter.
        /// </summary>
        /// <param name="objectId">The object identifier.</param>
        /// <param name="options">The service view options.</param>
        /// <returns>An ExchangeObject instance representing the retrieved object.</returns>
        /// <exception cref="ArgumentNullException">Is thrown when the objectId is null.</exception>
        /// <exception cref="InvalidOperationException">Is thrown when the classId of the objectId is null or when no operation is found for the GET Objectref operation for the ClassId included in the objectId.</exception>
        /// <exception cref="NotImplementedException">Is thrown when objectId is a HiXObjectReferenceTransformation.</exception>
        public Task<ExchangeObject> GetObjectAsync(HiXObjectReference objectId, ServiceViewOptions options)
        {
            if (objectId == null) throw new ArgumentNullException(nameof(objectId));
            if (string.IsNullOrEmpty(objectId.ClassId)) throw new InvalidOperationException("Invalid objectId"); 
            if (objectId is HiXObjectReferenceTransformation) throw new NotImplementedException("HiXObjectReferenceTransformation support is not implemented");

            var caller = this.GetAsyncServiceCaller(objectId.ClassId);            
            // The task from the service method is returned directly. Any exception thrown while
            // building the caller is raised synchronously, not through the task.
            return caller(_helper, objectId, options);
        }

        /// <summary>
        /// Double-checked lookup. The first TryGetValue runs without the lock against the current
        /// snapshot, and the second repeats it under the lock so two threads do not both build and
        /// add the same caller.
        /// </summary>
        private Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, ExchangeObject> GetServiceCaller(string classId)
        {
            if (!_getCache.TryGetValue(classId.ToUpperInvariant(), out var result))
            {
                lock (_syncRoot)
                {
                    if (!_getCache.TryGetValue(classId.ToUpperInvariant(), out result))
                    {
                        // The registry is queried with the classId as it was given. Both cache
                        // lookups use its upper-invariant form.
                        var clientRegistryItem = ClientRegistry.ClientRegistry.Instance.GetObjectForClassId(classId);
                        if (clientRegistryItem == null) throw new InvalidOperationException("ClientRegistry: No GET action registered for classId: " + classId);

                        result = this.CreateServiceCaller(clientRegistryItem.InterfaceType, clientRegistryItem.Method);

                        // The copy is built in full before it is assigned, so a reader sees either
                        // the old or the new dictionary, never a half-filled one.
                        var newGetCache = new Dictionary<string, Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, ExchangeObject>>();
                        foreach (var cacheEntry in _getCache)
                        {
                            newGetCache.Add(cacheEntry.Key, cacheEntry.Value);
                        }
                        // The key is the upper-cased argument, the same form both lookups use.
                        // Add throws if that key is already in the copy.
                        newGetCache.Add(classId.ToUpperInvariant(), result);

                        // Publishing is a single reference assignment. Readers that already hold
                        // the old dictionary keep using it safely.
                        _getCache = newGetCache;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same double-checked, copy-and-swap scheme as GetServiceCaller, but with its own cache. A
        /// classId can therefore have a synchronous caller cached without an async one, or the
        /// other way round.
        /// </summary>
        private Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>> GetAsyncServiceCaller(string classId)
        {
            if (!_getAsyncCache.TryGetValue(classId.ToUpperInvariant(), out var result))
            {
                lock (_syncRoot)
                {
                    if (!_getAsyncCache.TryGetValue(classId.ToUpperInvariant(), out result))
                    {
                        var clientRegistryItem = ClientRegistry.ClientRegistry.Instance.GetObjectForClassId(classId);
                        if (clientRegistryItem == null) throw new InvalidOperationException("ClientRegistry: No GET action registered for classId: " + classId);

                        // Uses the async interface type and method of the registry item, which
                        // must return Task<ExchangeObject> for the lambda below to compile.
                        result = this.CreateAsyncServiceCaller(clientRegistryItem.AsyncInterfaceType, clientRegistryItem.AsyncMethod);

                        var newGetCache = new Dictionary<string, Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>>>();
                        foreach (var cacheEntry in _getAsyncCache)
                        {
                            newGetCache.Add(cacheEntry.Key, cacheEntry.Value);
                        }
                        newGetCache.Add(classId.ToUpperInvariant(), result);

                        _getAsyncCache = newGetCache;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds and compiles the expression p1.Service&lt;interfaceType&gt;().serviceMethod(p2,
        /// p3). Compiling is costly, which is why the result is cached per classId.
        /// </summary>
        private Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, ExchangeObject> CreateServiceCaller(Type interfaceType, MethodInfo serviceMethod)
        {
            // Picks the parameterless Service overload by name and closes it over the interface
            // type. If no such overload exists, FirstOrDefault returns null and MakeGenericMethod
            // throws a NullReferenceException.
            var serviceCallerMethod = typeof(ClientActionHelper).GetTypeInfo()
                                                                .GetDeclaredMethods(nameof(ClientActionHelper.Service))
                                                                .FirstOrDefault(x => x.GetParameters().Length == 0)
                                                                .MakeGenericMethod(interfaceType);

            var helperParameter = Expression.Parameter(typeof(ClientActionHelper), "p1");
            var objectIdParameter = Expression.Parameter(typeof(HiXObjectReference), "p2");
            var optionsParameter = Expression.Parameter(typeof(ServiceViewOptions), "p3");

            var serviceObject = Expression.Call(helperParameter, serviceCallerMethod);
            // Expression.Call throws ArgumentException if serviceMethod does not belong to the
            // service type or does not take (HiXObjectReference, ServiceViewOptions).
            var serviceObjectCallExpression = Expression.Call(serviceObject, serviceMethod, objectIdParameter, optionsParameter);
            // The lambda's parameter order must match the Func signature: helper, object
            // reference, options.
            var lambda = Expression.Lambda<Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, ExchangeObject>>(serviceObjectCallExpression, helperParameter, objectIdParameter, optionsParameter);

            return lambda.Compile();
        }

        /// <summary>
        /// Mirrors CreateServiceCaller. Only the delegate's return type differs, so the two must
        /// stay in step.
        /// </summary>
        private Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>> CreateAsyncServiceCaller(Type interfaceType, MethodInfo serviceMethod)
        {
            var serviceCallerMethod = typeof(ClientActionHelper).GetTypeInfo()
                                                                .GetDeclaredMethods(nameof(ClientActionHelper.Service))
                                                                .FirstOrDefault(x => x.GetParameters().Length == 0)
                                                                .MakeGenericMethod(interfaceType);

            var helperParameter = Expression.Parameter(typeof(ClientActionHelper), "p1");
            var objectIdParameter = Expression.Parameter(typeof(HiXObjectReference), "p2");
            var optionsParameter = Expression.Parameter(typeof(ServiceViewOptions), "p3");

            var serviceObject = Expression.Call(helperParameter, serviceCallerMethod);
            var serviceObjectCallExpression = Expression.Call(serviceObject, serviceMethod, objectIdParameter, optionsParameter);

            var lambda = Expression.Lambda<Func<ClientActionHelper, HiXObjectReference, ServiceViewOptions, Task<ExchangeObject>>>(serviceObjectCallExpression, helperParameter, objectIdParameter, optionsParameter);

            return lambda.Compile();
        }
    }
}
