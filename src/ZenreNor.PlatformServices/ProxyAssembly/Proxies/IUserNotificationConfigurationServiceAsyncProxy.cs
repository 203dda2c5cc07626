/*
 * Implements IUserNotificationConfigurationServiceAsync by describing each call as an ActionInfo,
 * awaiting the asynchronous work function supplied at construction, and casting the completed
 * result to the declared type. Both methods here go through the asynchronous delegate. The
 * constructor and the NewProxy and NewProxyDelegate factories follow the same shape as the other
 * proxies in this namespace.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Routing.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    public sealed class IUserNotificationConfigurationServiceAsyncProxy
        : IUserNotificationConfigurationServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(
            Func<ActionInfo, object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IUserNotificationConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        public IUserNotificationConfigurationServiceAsyncProxy(
            Func<ActionInfo, object> workFunc,
            Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeObject> GetNotificationNameObjectAsync(
            [HiXClassId("ZP_NOTIFICATIONNAME")] HiXObjectReference objectId,
            ServiceViewOptions options)
        {
            // The action name keeps the Async suffix of the C# method, while both URIs use the
            // contract's operation name without it: GetNotificationNameObject and
            // GetNotificationNameObjectResponse.
            var actionInfo = new ActionInfo(
                "GetNotificationNameObjectAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationConfigurationService/GetNotificationNameObject",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationConfigurationService/GetNotificationNameObjectResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
                },
                typeof(ExchangeObject),
                null);
            // ConfigureAwait(false) lets the continuation, and so the cast, run without returning
            // to a captured synchronization context; if the work function returns a null task
            // instead of a task, this line throws NullReferenceException.
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            // A null result passes through as null; a result of another type faults the returned
            // task with InvalidCastException.
            return (ExchangeObject)returnValue;
        }
        public async Task<ExchangeCollection> GetHealthPortalNotificationNamesAsync(
            ServiceQueryOptions options)
        {
            // The query options are the only argument, recorded under the name options with type
            // ServiceQueryOptions.
            var actionInfo = new ActionInfo(
                "GetHealthPortalNotificationNamesAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationConfigurationService/GetHealthPortalNotificationNames",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IUserNotificationConfigurationService/GetHealthPortalNotificationNamesResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                },
                typeof(ExchangeCollection),
                null);
            var returnValue = await _workAsyncFunc(actionInfo).ConfigureAwait(false);
            return (ExchangeCollection)returnValue;
        }
    }
}
