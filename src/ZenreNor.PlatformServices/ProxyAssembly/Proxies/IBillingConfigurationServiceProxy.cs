/*
 * Implements the billing configuration service contract by describing each call as an ActionInfo
 * and passing it to the synchronous work delegate given at construction. The ActionInfo holds the
 * operation name, request and response action identifiers, the named arguments and the expected
 * return type. The delegate's result is cast to that return type and returned. Proxies are built
 * through NewProxy, which NewProxyDelegate exposes as a CreateServiceProxyDelegate.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IBillingConfigurationServiceProxy : ZenreNor.PlatformServices.Billing.Contracts.IBillingConfigurationService, IServiceProxy
    {
        
        /// <summary>
        /// Every method below sends its ActionInfo here. The returned object must match the
        /// declared return type, or the cast in the caller throws.
        /// </summary>
        private readonly Func<ActionInfo, Object> _workFunc;
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;
        
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group converts to CreateServiceProxyDelegate only because NewProxy's
            // signature matches that delegate.
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            return new IBillingConfigurationServiceProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Neither delegate is null-checked. A null _workFunc surfaces only when a method is first
        /// called.
        /// </summary>
        public IBillingConfigurationServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }
        
        public System.Boolean IsBillingAvailable()
        {
            // The parameter array is empty because the operation takes no arguments. The result is
            // unboxed to bool, so a null result throws NullReferenceException.
            var actionInfo = new ActionInfo("IsBillingAvailable", "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/IsBillingAvailable", "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/IsBillingAvailableResponse", new ActionParameterInfo[] {
                }, typeof(System.Boolean), false);
            return (System.Boolean)this._workFunc(actionInfo);
        }

        public ExchangeCollection GetTemplateGroups(ServiceQueryOptions options)
        {
            // Parameter names and types match the method signature. Arguments are passed as given,
            // including null.
            var actionInfo = new ActionInfo("GetTemplateGroups", "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateGroups", "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateGroupsResponse", new ActionParameterInfo[] {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        public ExchangeCollection GetTemplateGroupsForReference([DisableHiXClassIdValidation] HiXObjectReference referenceId, ServiceQueryOptions options)
        {
            // The attribute on referenceId is metadata only. This body reads neither attribute,
            // and both arguments are passed in declaration order.
            var actionInfo = new ActionInfo("GetTemplateGroupsForReference", "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateGroupsForReference", "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateGroupsForReferenceResponse", new ActionParameterInfo[] {
                    new ActionParameterInfo("referenceId", typeof(HiXObjectReference), referenceId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)this._workFunc(actionInfo);
        }

        public ExchangeCollection GetTemplateItems([HiXClassId("AMBULANT_VERRSJGR")] HiXObjectReference templateGroupId, ServiceQueryOptions options)
        {
            // The HiXClassId attribute is not read by this method body, so templateGroupId is
            // forwarded unchanged alongside options.
            var actionInfo = new ActionInfo("GetTemplateItems", "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateItems", "http://schemas.zenrenor.com/platformservices/servicecontract/IBillingConfigurationService/GetTemplateItemsResponse", new ActionParameterInfo[] {
                    new ActionParameterInfo("templateGroupId", typeof(HiXObjectReference), templateGroupId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)this._workFunc(actionInfo);
        }
    }
}
