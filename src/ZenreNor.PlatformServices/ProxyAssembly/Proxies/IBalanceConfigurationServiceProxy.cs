/*
 * Exposes the balance configuration contract as a proxy. The single contract call is packed into
 * an ActionInfo describing the operation, its action URIs, its argument and its return type. That
 * ActionInfo is handed to the synchronous work delegate supplied at construction, and the object
 * it returns is cast back to the declared return type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using ZenreNor.PlatformServices.Shared.Utilities;

    public sealed class IBalanceConfigurationServiceProxy : global::ZenreNor.PlatformServices.Measurements.Contracts.IBalanceConfigurationService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        private readonly System.Func<ActionInfo, object> _workFunc;
        private readonly System.Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so factory
        /// code can build proxies without naming this type.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IBalanceConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        public IBalanceConfigurationServiceProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        /// <inheritdoc />
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetMyFluidBalanceTemplate(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions)
        {
            // The request and reply action URIs differ only by the Response suffix, and the last
            // two arguments record the return type and its default value.
            ActionInfo actionInfo = new ActionInfo(@"GetMyFluidBalanceTemplate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceConfigurationService/GetMyFluidBalanceTemplate", @"http://schemas.zenrenor.com/platformservices/servicecontract/IBalanceConfigurationService/GetMyFluidBalanceTemplateResponse", [new ActionParameterInfo(@"viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions),], typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject));
            // A delegate result of any other type makes this cast throw InvalidCastException.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc.Invoke(actionInfo);
        }
    }
}
