/*
 * Implements the admittance configuration service contract as a client-side proxy that does no
 * work of its own. Each contract method packs its operation name, request and response action
 * URIs, named and typed arguments and expected result type into an ActionInfo, then hands it to
 * the work function supplied at construction. Whatever that function returns is cast to the
 * method's declared return type, so transport, dispatch and deserialization all sit behind the
 * delegate. Instances come from NewProxy, which NewProxyDelegate exposes as a
 * CreateServiceProxyDelegate so a factory can build the proxy without naming this type.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    // ReSharper disable once RedundantNameQualifier
    public sealed class IAdmittanceConfigurationServiceProxy : ZenreNor.PlatformServices.Admittance.Contracts.IAdmittanceConfigurationService, IServiceProxy
    {
        /// <summary>
        /// Synchronous executor that every contract method in this class calls; it is set once in
        /// the constructor and never replaced.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the static NewProxy method group converted to CreateServiceProxyDelegate; this
        /// compiles only because NewProxy's two delegate parameters and its IServiceProxy return
        /// type match that delegate.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IAdmittanceConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegates as given, with no null checks, so a null work function is not
        /// noticed here; it fails only when a contract method invokes it.
        /// </summary>
        public IAdmittanceConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Each ActionInfo lists the parameters in signature order as name, declared type and
        /// value; here that is a single entry, options typed as ServiceQueryOptions, and the
        /// response action is the request action with Response appended.
        /// </summary>
        public ExchangeCollection GetDepartments(ServiceQueryOptions options)
        {
            // Begin

            var actionInfo = new ActionInfo("GetDepartments", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetDepartments", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetDepartmentsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Execution

            return (ExchangeCollection)_workFunc(actionInfo);
        }
        /// <summary>
        /// The HiXClassId attribute stays on the method parameter only; the ActionInfo records
        /// departmentId as a HiXObjectReference followed by options, two entries in that order.
        /// </summary>
        public ExchangeObject GetDepartment([HiXClassId("OPNAME_AFDELING")] HiXObjectReference departmentId, ServiceViewOptions options)
        {
            // Begin

            var actionInfo = new ActionInfo("GetDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetDepartmentResponse", new ActionParameterInfo[] { new ActionParameterInfo("departmentId", typeof(HiXObjectReference), departmentId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // Execution

            return (ExchangeObject)_workFunc(actionInfo);
        }
        public ExchangeCollection GetAdmittanceTypes(ServiceQueryOptions options)
        {
            // Begin

            var actionInfo = new ActionInfo("GetAdmittanceTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceTypesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Execution

            return (ExchangeCollection)_workFunc(actionInfo);
        }
        public ExchangeObject GetAdmittanceType([HiXClassId("OPNAME_OPNTYPE1")] HiXObjectReference admittanceType, ServiceViewOptions options)
        {
            // Begin

            var actionInfo = new ActionInfo("GetAdmittanceType", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceType", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceTypeResponse", new ActionParameterInfo[] { new ActionParameterInfo("admittanceType", typeof(HiXObjectReference), admittanceType), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            // Execution

            return (ExchangeObject)_workFunc(actionInfo);
        }
        /// <summary>
        /// Same pattern as GetDepartments: if the work function returns an object of another type,
        /// the cast throws InvalidCastException instead of returning a partial result.
        /// </summary>
        public ExchangeCollection GetAdmittanceStatuses(ServiceQueryOptions options)
        {
            // Begin

            var actionInfo = new ActionInfo("GetAdmittanceStatuses", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceStatuses", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceStatusesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Execution

            return (ExchangeCollection)_workFunc(actionInfo);
        }
    }
}
