/*
 * Implements the resource planning configuration service by turning each call into an ActionInfo
 * and passing it to a work delegate supplied at construction. The returned object is cast back to
 * the interface's result type. NewProxyDelegate hands out NewProxy so that callers can build
 * instances from the two delegates without naming this type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using ZenreNor.PlatformServices.ResourcePlanning.Contracts;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System.Threading.Tasks;

    public sealed class IResourcePlanningConfigurationServiceProxy : IResourcePlanningConfigurationService, IServiceProxy
    {
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(
            System.Func<ActionInfo, object> workFunc,
            System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IResourcePlanningConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        public IResourcePlanningConfigurationServiceProxy(
            System.Func<ActionInfo, object> workFunc,
            System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public bool IsNonClientAcitivtyMutationEnabled()
        {
            // The description holds the operation name, its request and reply action identifiers,
            // an empty parameter array because the method takes no arguments, and bool as the
            // expected result type.
            ActionInfo actionInfo = new ActionInfo("IsNonClientAcitivtyMutationEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningConfigurationService/IsNonClientAcitivtyMutationEnabled", "http://schemas.zenrenor.com/platformservices/servicecontract/IResourcePlanningConfigurationService/IsNonClientAcitivtyMutationEnabledResponse", new ActionParameterInfo[0], typeof(bool), false);
            // The result is unboxed to bool, so a null or non-bool value from the delegate throws
            // here.
            return (bool)_workFunc(actionInfo);
        }

        private readonly System.Func<ActionInfo, object> _workFunc;
        private readonly System.Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;
    }
}
