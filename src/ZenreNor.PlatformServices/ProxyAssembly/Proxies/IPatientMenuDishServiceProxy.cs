/*
 * Implements the patient menu dish contract without doing the work itself: each call is described
 * as an ActionInfo and handed to a delegate supplied when the proxy is built. NewProxyDelegate
 * exposes NewProxy as a CreateServiceProxyDelegate, so a caller can create instances from a
 * synchronous and an asynchronous work delegate. The constructor stores that pair, and
 * GetPatientMenuDish runs the synchronous one and casts its result.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IPatientMenuDishServiceProxy : global::ZenreNor.PlatformServices.Nutrition.Contracts.IPatientMenuDishService, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// The static NewProxy method group converts to CreateServiceProxyDelegate here, so
        /// NewProxy's parameter list and return type must stay compatible with that delegate.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IPatientMenuDishServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Neither delegate is checked for null, so a null _workFunc would only fail when a
        /// contract method invokes it.
        /// </summary>
        public IPatientMenuDishServiceProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetPatientMenuDish([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUT_PATMENUDISH")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference patientMenuDish, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
        {
            // Each argument is recorded with its parameter name and a declared type from typeof,
            // so a null patientMenuDish or options still carries its type. The final constructor
            // argument is null.
            var workInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetPatientMenuDish", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishService/GetPatientMenuDish", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishService/GetPatientMenuDishResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("patientMenuDish", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), patientMenuDish), new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
            // A non-ExchangeObject result throws InvalidCastException, while a null result passes
            // through as null.
            return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)_workFunc.Invoke(workInfo);
        }

        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, global::System.Threading.Tasks.Task<object>> _workAsyncFunc;
    }
}
