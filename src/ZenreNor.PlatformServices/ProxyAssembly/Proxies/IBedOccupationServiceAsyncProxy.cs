/*
 * Forwards bed occupation queries on the async contract to an asynchronous work delegate given at
 * construction. Each call is described as an ActionInfo holding the operation name, the request
 * and response action URIs, the typed arguments and the expected result type. The proxy then
 * awaits the delegate and casts its result. The two query methods take identical parameters and
 * differ only in their operation name and action URIs, so a change to one signature usually needs
 * the same change in the other.
 */
#pragma warning disable 1591

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;

    public sealed class IBedOccupationServiceAsyncProxy : ZenreNor.PlatformServices.Admittance.Contracts.IBedOccupationServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Awaited by both query methods; it receives the ActionInfo and produces the untyped
        /// result.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// The returned value is NewProxy converted to CreateServiceProxyDelegate, which a caller
        /// can invoke later with its own pair of delegates.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IBedOccupationServiceAsyncProxy(workFunc, workAsyncFunc);
        }


        /// <summary>
        /// Stores the delegates without validation, so a null asynchronous delegate fails only when
        /// a query runs.
        /// </summary>
        public IBedOccupationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// organisationalUnits and wardLocation are marked AllowNull, and a null value for either
        /// is placed into the ActionInfo unchanged.
        /// </summary>
        public async Task<ExchangeCollection> GetBedOccupationsAsync(
            [HiXClassId("OPNAME_EENHEID")]
            [HiXParameter(AllowNull = true)] HiXCollectionReference organisationalUnits,
            [HiXParameter(AllowNull = true), HiXClassId(ClassId = "CSZISLIB_LOCATION")] HiXObjectReference wardLocation,
            bool includePlanned,
            ServiceQueryOptions options)
        {
            // The bool includePlanned is boxed into its ActionParameterInfo, with typeof(bool)
            // recording its declared type.
            var ai = new ActionInfo(nameof(GetBedOccupationsAsync),
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBedOccupationService/GetBedOccupations",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBedOccupationService/GetBedOccupationsResponse",
                new[] {
                        new ActionParameterInfo("organisationalUnits", typeof(HiXCollectionReference), organisationalUnits),
                        new ActionParameterInfo("wardLocation", typeof(HiXObjectReference), wardLocation),
                        new ActionParameterInfo("includePlanned", typeof(bool), includePlanned),
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                },
                typeof(ExchangeCollection),
                null);
            // A null result yields null, and any non-collection result throws
            // InvalidCastException.
            return (ExchangeCollection) await _workAsyncFunc(ai).ConfigureAwait(false);
        }

        public async Task<ExchangeCollection> GetMyBedOccupationsAsync(
            [HiXClassId("OPNAME_EENHEID")]
            [HiXParameter(AllowNull = true)] HiXCollectionReference organisationalUnits,
            [HiXParameter(AllowNull = true), HiXClassId(ClassId = "CSZISLIB_LOCATION")] HiXObjectReference wardLocation,
            bool includePlanned,
            ServiceQueryOptions options)
        {
            // The argument list matches GetBedOccupationsAsync entry for entry; only the operation
            // name and the two action URIs differ.
            var ai = new ActionInfo(nameof(GetMyBedOccupationsAsync),
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBedOccupationService/GetMyBedOccupations",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IBedOccupationService/GetMyBedOccupationsResponse",
                new[] {
                        new ActionParameterInfo("organisationalUnits", typeof(HiXCollectionReference), organisationalUnits),
                        new ActionParameterInfo("wardLocation", typeof(HiXObjectReference), wardLocation),
                        new ActionParameterInfo("includePlanned", typeof(bool), includePlanned),
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options),
                },
                typeof(ExchangeCollection),
                null);
            // The cast behaves as in GetBedOccupationsAsync, with ExchangeCollection as the
            // expected type.
            return (ExchangeCollection) await _workAsyncFunc(ai).ConfigureAwait(false);
        }
    }
}

#pragma warning restore 1591
