/*
 * Proxies the bed occupation service contract the same way as the admittance configuration proxy.
 * Each of its two query methods turns its arguments into an ActionInfo, runs it through the
 * synchronous work function given to the constructor, and casts the returned object to
 * ExchangeCollection. Creation goes through NewProxy or through the CreateServiceProxyDelegate
 * that NewProxyDelegate returns.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    // ReSharper disable once RedundantNameQualifier
    public sealed class IBedOccupationServiceProxy : ZenreNor.PlatformServices.Admittance.Contracts.IBedOccupationService, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IBedOccupationServiceProxy(workFunc, workAsyncFunc);
        }

        public IBedOccupationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Four parameters go into the ActionInfo in signature order, with includePlanned recorded
        /// under typeof(bool). A call with includePlanned true and both references null still
        /// yields four entries, with the nulls passed along as values. The HiXParameter attributes
        /// declare those nulls acceptable, but the proxy itself performs no checks on them.
        /// </summary>
        public ExchangeCollection GetBedOccupations([HiXParameter(AllowNull = true)] [HiXClassId("OPNAME_EENHEID")] HiXCollectionReference organisationalUnits, [HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "CSZISLIB_LOCATION")] HiXObjectReference wardLocation, bool includePlanned, ServiceQueryOptions options)
        {
            // Begin

            var actionInfo = new ActionInfo("GetBedOccupations", "http://schemas.zenrenor.com/platformservices/servicecontract/IBedOccupationService/GetBedOccupations", "http://schemas.zenrenor.com/platformservices/servicecontract/IBedOccupationService/GetBedOccupationsResponse", new ActionParameterInfo[] { new ActionParameterInfo("organisationalUnits", typeof(HiXCollectionReference), organisationalUnits), new ActionParameterInfo("wardLocation", typeof(HiXObjectReference), wardLocation), new ActionParameterInfo("includePlanned", typeof(bool), includePlanned), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Execution

            return (ExchangeCollection)_workFunc(actionInfo);
        }
        /// <summary>
        /// Identical to GetBedOccupations apart from the operation name and the two action URIs.
        /// Because the parameter list sent is the same, any difference in results between the two
        /// calls comes from the work function's handling of the operation.
        /// </summary>
        public ExchangeCollection GetMyBedOccupations([HiXParameter(AllowNull = true)] [HiXClassId("OPNAME_EENHEID")] HiXCollectionReference organisationalUnits, [HiXParameter(AllowNull = true)] [HiXClassId(ClassId = "CSZISLIB_LOCATION")] HiXObjectReference wardLocation, bool includePlanned, ServiceQueryOptions options)
        {
            // Begin

            var actionInfo = new ActionInfo("GetMyBedOccupations", "http://schemas.zenrenor.com/platformservices/servicecontract/IBedOccupationService/GetMyBedOccupations", "http://schemas.zenrenor.com/platformservices/servicecontract/IBedOccupationService/GetMyBedOccupationsResponse", new ActionParameterInfo[] { new ActionParameterInfo("organisationalUnits", typeof(HiXCollectionReference), organisationalUnits), new ActionParameterInfo("wardLocation", typeof(HiXObjectReference), wardLocation), new ActionParameterInfo("includePlanned", typeof(bool), includePlanned), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Execution

            return (ExchangeCollection)_workFunc(actionInfo);
        }
    }
}
