namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using ZenreNor.PlatformServices.Shared.Data;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using ZenreNor.PlatformServices.Nutrition.Contracts;

    /// <summary>
    /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
    /// </summary>
    public sealed class IMenuConfigurationServiceProxy : IMenuConfigurationService, IServiceProxy
    {
        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        private readonly System.Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        private readonly System.Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;
        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
          // The returned delegate is the static NewProxy method, so a factory can build this proxy
          // from the two transport functions without referencing the constructor.
          return NewProxy;
        }

        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
          // Both functions are stored as given and not checked for null; a null work function only
          // fails when an operation runs.
          return new IMenuConfigurationServiceProxy(workFunc, workAsyncFunc);
        }
        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        public IMenuConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
          // Only the synchronous function is used by the operations shown; the asynchronous one is
          // stored but unused here.
          this._workFunc=workFunc;
          this._workAsyncFunc=workAsyncFunc;
        }

        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        public ExchangeCollection GetExtraMenuTemplates(ServiceQueryOptions options)
        {
          // The only parameter is the query options, passed under the name "options"; the response
          // address is the request address with "Response" appended.
          ActionInfo actionInfo=new ActionInfo("GetExtraMenuTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuConfigurationService/GetExtraMenuTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuConfigurationService/GetExtraMenuTemplatesResponse"
            , new ActionParameterInfo[] {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              }
            , typeof(ExchangeCollection)
            , null
            );
          // The cast assumes the transport returns an ExchangeCollection or null; any other type
          // throws InvalidCastException.
          return (ExchangeCollection)this._workFunc(actionInfo);
        }

        /// <summary>
        /// This class supports the Hix Platform Services infrastructure and SHOULD NOT be used directly.
        /// </summary>
        public ExchangeCollection GetCustomMenuTemplates(ServiceQueryOptions options)
        {
          // This call differs from GetExtraMenuTemplates only in its action name and addresses, so
          // the two must not be swapped when editing.
          ActionInfo actionInfo=new ActionInfo("GetCustomMenuTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuConfigurationService/GetCustomMenuTemplates", "http://schemas.zenrenor.com/platformservices/servicecontract/IMenuConfigurationService/GetCustomMenuTemplatesResponse"
            , new ActionParameterInfo[] {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
              }
            , typeof(ExchangeCollection)
            , null
            );
          // The cast assumes the transport returns an ExchangeCollection or null; any other type
          // throws InvalidCastException.
          return (ExchangeCollection)this._workFunc(actionInfo);
        }
    }
}
