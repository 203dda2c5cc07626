#pragma warning disable 1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    public sealed class IAdmittanceConfigurationServiceAsyncProxy : ZenreNor.PlatformServices.Admittance.Contracts.IAdmittanceConfigurationServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Every contract method in this class awaits this delegate, passing it the ActionInfo that
        /// describes the call.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns NewProxy converted to CreateServiceProxyDelegate, so NewProxy's parameters and
        /// return type must stay compatible with that delegate type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IAdmittanceConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }


        /// <summary>
        /// Both delegates are stored as given, with no null check; if the asynchronous delegate is
        /// null, the first contract call throws NullReferenceException.
        /// </summary>
        public IAdmittanceConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetDepartmentsAsync(ServiceQueryOptions options)
        {
            // The request URI is the contract path plus the operation name, and the response URI
            // adds Response to it; both are passed verbatim to the delegate.
            var ai = new ActionInfo(nameof(GetDepartmentsAsync),
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetDepartments",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetDepartmentsResponse",
                new[] {
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                },
                typeof(ExchangeCollection),
                null);
            // A null result casts to null, while an object of any other type throws
            // InvalidCastException; ConfigureAwait(false) lets the continuation run without
            // returning to the caller's synchronization context.
            return (ExchangeCollection) await _workAsyncFunc(ai).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> GetDepartmentAsync(
            [HiXClassId("OPNAME_AFDELING")] HiXObjectReference departmentId,
            ServiceViewOptions options)
        {
            // Arguments are listed in signature order under their signature names; the HiXClassId
            // attribute on departmentId is not carried into the ActionParameterInfo.
            var ai = new ActionInfo(nameof(GetDepartmentAsync),
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetDepartment",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetDepartmentResponse",
                new[] {
                        new ActionParameterInfo("departmentId", typeof(HiXObjectReference), departmentId),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
                },
                typeof(ExchangeObject),
                null);
            // Same cast rule as the other methods, here with ExchangeObject as the target type.
            return (ExchangeObject) await _workAsyncFunc(ai).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetAdmittanceTypesAsync(ServiceQueryOptions options)
        {
            // Identical in shape to GetDepartmentsAsync; only the operation name and action URIs
            // differ.
            var ai = new ActionInfo(nameof(GetAdmittanceTypesAsync),
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceTypes",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceTypesResponse",
                new[] {
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection) await _workAsyncFunc(ai).ConfigureAwait(false);
        }

        public async Task<ExchangeObject> GetAdmittanceTypeAsync(
            [HiXClassId("OPNAME_OPNTYPE1")] HiXObjectReference admittanceType,
            ServiceViewOptions options)
        {
            var ai = new ActionInfo(nameof(GetAdmittanceTypeAsync),
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceTypeResponse",
                new[] {
                        new ActionParameterInfo("admittanceType", typeof(HiXObjectReference), admittanceType),
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options),
                },
                typeof(ExchangeObject),
                null);
            // The delegate's result must be an ExchangeObject or null for this cast to succeed.
            return (ExchangeObject) await _workAsyncFunc(ai).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetAdmittanceStatusesAsync(ServiceQueryOptions options)
        {
            var ai = new ActionInfo(nameof(GetAdmittanceStatusesAsync),
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceStatuses",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceConfigurationService/GetAdmittanceStatusesResponse",
                new[] {
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                },
                typeof(ExchangeCollection),
                null);
            // The result is cast to ExchangeCollection, matching the result type declared in the
            // ActionInfo above.
            return (ExchangeCollection) await _workAsyncFunc(ai).ConfigureAwait(false);
        }
    }
}

#pragma warning restore 1591
