/*
 * Implements the asynchronous operation-room service contract as a thin proxy: each method packs
 * its call into an ActionInfo and forwards it to a work delegate supplied at construction. Callers
 * get instances through NewProxy, or through the delegate returned by NewProxyDelegate, and both
 * just run the constructor with the two delegates. Every contract method follows the same path. It
 * builds an ActionInfo from the method name, a request action string, a matching action string
 * ending in Response, one ActionParameterInfo per argument in declaration order, the result type
 * and a default result. It then awaits the async delegate and casts what comes back. Calls share
 * no state beyond the two readonly delegates.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Xml.Serialization;
using ZenreNor.PlatformServices.OR;
using ZenreNor.PlatformServices.OR.Contracts;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Implements both the service contract and IServiceProxy; it keeps no per-call state, so all
    /// the data for a call lives in the ActionInfo that call builds.
    /// </summary>
    public sealed class IOperationRoomServiceAsyncProxy: IOperationRoomServiceAsync, IServiceProxy
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Receives each ActionInfo and produces the call's result as an object; every method
        /// awaits it and casts to its declared return type, so it has to return an instance of that
        /// type, or null for the reference-typed results.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns NewProxy as a CreateServiceProxyDelegate, so a caller can hold a factory for
        /// this proxy type without naming the class; the method-group conversion compiles only
        /// while NewProxy's signature fits the delegate type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Factory with the CreateServiceProxyDelegate shape; each call returns a new proxy, and
        /// neither delegate is checked here.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IOperationRoomServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegates unchecked; a null async delegate surfaces only when a contract
        /// method invokes it, as a NullReferenceException.
        /// </summary>
        public IOperationRoomServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetSurgeriesAsync(bool waitingList, bool planned, bool postoperative, ServiceQueryOptions options)
        {
            // The three flags and the options pass through unchanged; for example,
            // GetSurgeriesAsync(true, false, false, opts) yields four ActionParameterInfo entries
            // named waitingList, planned, postoperative and options, in that order. The names are
            // string literals, so renaming a C# parameter leaves them as they are.
            var actionInfo = new ActionInfo("GetSurgeriesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeries", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeriesResponse", new ActionParameterInfo[4]{new ActionParameterInfo("waitingList", typeof (bool), waitingList), new ActionParameterInfo("planned", typeof (bool), planned), new ActionParameterInfo("postoperative", typeof (bool), postoperative), new ActionParameterInfo("options", typeof (ServiceQueryOptions), options)}, typeof (ExchangeCollection), null);
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context; the reference cast passes a null result through as null and
            // throws InvalidCastException for an object of any other type.
            return (ExchangeCollection)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<ExchangeObject> GetSurgeryAsync([HiXClassId("OK_OKINFO")] HiXObjectReference surgeryId, ServiceViewOptions options)
        {
            // The surgery reference is forwarded as is; the HiXClassId attribute is metadata on
            // the method signature, and nothing in the body reads it.
            var actionInfo = new ActionInfo("GetSurgeryAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgery", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeryResponse", new ActionParameterInfo[2]{new ActionParameterInfo("surgeryId", typeof (HiXObjectReference), surgeryId), new ActionParameterInfo("options", typeof (ServiceViewOptions), options)}, typeof (ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<ExchangeObject> GetOrMaterialAsync([HiXClassId("OK_OKART")] HiXObjectReference orMaterialId, ServiceViewOptions options)
        {
            // Same shape as GetSurgeryAsync, differing only in the method name, the action strings
            // and the parameter name orMaterialId.
            var actionInfo = new ActionInfo("GetOrMaterialAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetOrMaterial", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetOrMaterialResponse", new ActionParameterInfo[2]{new ActionParameterInfo("orMaterialId", typeof (HiXObjectReference), orMaterialId), new ActionParameterInfo("options", typeof (ServiceViewOptions), options)}, typeof (ExchangeObject), null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<ExchangeCollection> GetMySurgeryScheduleAsync(DateTime startDate, DateTime endDate, ServiceQueryOptions options)
        {
            // The date range is forwarded exactly as given; the proxy does not order or compare
            // startDate and endDate.
            var actionInfo = new ActionInfo("GetMySurgeryScheduleAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetMySurgerySchedule", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetMySurgeryScheduleResponse", new ActionParameterInfo[3]{new ActionParameterInfo("startDate", typeof (DateTime), startDate), new ActionParameterInfo("endDate", typeof (DateTime), endDate), new ActionParameterInfo("options", typeof (ServiceQueryOptions), options)}, typeof (ExchangeCollection), null);
            return (ExchangeCollection)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<ExchangeCollection> GetSurgeryScheduleAsync(DateTime startDate, DateTime endDate, [HiXClassId("CSZISLIB_ARTS")][HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId("CSZISLIB_SPEC")][HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId("CSZISLIB_LOCCODE")][HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId, ServiceQueryOptions options)
        {
            // Six entries in declaration order; the three references marked AllowNull may be null
            // and are still listed, so the array always has six entries whichever filters are set.
            var actionInfo = new ActionInfo("GetSurgeryScheduleAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgerySchedule", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeryScheduleResponse", new ActionParameterInfo[6]{new ActionParameterInfo("startDate", typeof (DateTime), startDate), new ActionParameterInfo("endDate", typeof (DateTime), endDate), new ActionParameterInfo("specialistId", typeof (HiXObjectReference), specialistId), new ActionParameterInfo("specialismId", typeof (HiXObjectReference), specialismId), new ActionParameterInfo("hospitalLocationId", typeof (HiXObjectReference), hospitalLocationId), new ActionParameterInfo("options", typeof (ServiceQueryOptions), options)}, typeof (ExchangeCollection), null);
            return (ExchangeCollection)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<ExchangeCollection> GetSurgeryScheduleWithOperatingRoomLocationsAsync(DateTime startDate, DateTime endDate, [HiXClassId("CSZISLIB_ARTS")][HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId("CSZISLIB_SPEC")][HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId("CSZISLIB_LOCCODE")][HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId, [HiXClassId("CSZISLIB_LOCATION")][HiXParameter(AllowNull = true)] HiXCollectionReference operatingRoomLocationIds, ServiceQueryOptions options)
        {
            // Extends GetSurgeryScheduleAsync's list with operatingRoomLocationIds, a
            // HiXCollectionReference placed just before options; the literal array size 7 has to
            // equal the number of initializers, or the code will not compile.
            var actionInfo = new ActionInfo("GetSurgeryScheduleWithOperatingRoomLocationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeryScheduleWithOperatingRoomLocations", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeryScheduleWithOperatingRoomLocationsResponse", new ActionParameterInfo[7]{new ActionParameterInfo("startDate", typeof (DateTime), startDate), new ActionParameterInfo("endDate", typeof (DateTime), endDate), new ActionParameterInfo("specialistId", typeof (HiXObjectReference), specialistId), new ActionParameterInfo("specialismId", typeof (HiXObjectReference), specialismId), new ActionParameterInfo("hospitalLocationId", typeof (HiXObjectReference), hospitalLocationId), new ActionParameterInfo("operatingRoomLocationIds", typeof (HiXCollectionReference), operatingRoomLocationIds), new ActionParameterInfo("options", typeof (ServiceQueryOptions), options)}, typeof (ExchangeCollection), null);
            return (ExchangeCollection)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<DateTime> GetNextDateWithSurgicalProceduresAsync(DateTime currentDate, [HiXClassId("CSZISLIB_ARTS")][HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId("CSZISLIB_SPEC")][HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId("CSZISLIB_LOCCODE")][HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId)
        {
            // The default-result slot gets default(DateTime) instead of null because the result
            // type is a value type; the reference-typed methods pass null there.
            var actionInfo = new ActionInfo("GetNextDateWithSurgicalProceduresAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetNextDateWithSurgicalProcedures", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetNextDateWithSurgicalProceduresResponse", new ActionParameterInfo[4]{new ActionParameterInfo("currentDate", typeof (DateTime), currentDate), new ActionParameterInfo("specialistId", typeof (HiXObjectReference), specialistId), new ActionParameterInfo("specialismId", typeof (HiXObjectReference), specialismId), new ActionParameterInfo("hospitalLocationId", typeof (HiXObjectReference), hospitalLocationId)}, typeof (DateTime), default(DateTime));
            // This cast unboxes to DateTime: a null result from the work delegate throws
            // NullReferenceException here, and a boxed value of any other type throws
            // InvalidCastException.
            return (DateTime)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<DateTime> GetNextDateWithSurgicalProceduresWithOperatingRoomLocationsAsync(DateTime currentDate, [HiXClassId("CSZISLIB_ARTS")][HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId("CSZISLIB_SPEC")][HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId("CSZISLIB_LOCCODE")][HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId, [HiXClassId("CSZISLIB_LOCATION")][HiXParameter(AllowNull = true)] HiXCollectionReference operatingRoomLocationIds)
        {
            // Same as GetNextDateWithSurgicalProceduresAsync with operatingRoomLocationIds added
            // as the fifth parameter; the result is unboxed the same way.
            var actionInfo = new ActionInfo("GetNextDateWithSurgicalProceduresWithOperatingRoomLocationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetNextDateWithSurgicalProceduresWithOperatingRoomLocations", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetNextDateWithSurgicalProceduresWithOperatingRoomLocationsResponse", new ActionParameterInfo[5]{new ActionParameterInfo("currentDate", typeof (DateTime), currentDate), new ActionParameterInfo("specialistId", typeof (HiXObjectReference), specialistId), new ActionParameterInfo("specialismId", typeof (HiXObjectReference), specialismId), new ActionParameterInfo("hospitalLocationId", typeof (HiXObjectReference), hospitalLocationId), new ActionParameterInfo("operatingRoomLocationIds", typeof (HiXCollectionReference), operatingRoomLocationIds)}, typeof (DateTime), default(DateTime));
            return (DateTime)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<DateTime> GetPreviousDateWithSurgicalProceduresAsync(DateTime currentDate, [HiXClassId("CSZISLIB_ARTS")][HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId("CSZISLIB_SPEC")][HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId("CSZISLIB_LOCCODE")][HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId)
        {
            // Takes the same parameter list and default(DateTime) as the next-date call, so only
            // the method name and the action strings separate the two requests.
            var actionInfo = new ActionInfo("GetPreviousDateWithSurgicalProceduresAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetPreviousDateWithSurgicalProcedures", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetPreviousDateWithSurgicalProceduresResponse", new ActionParameterInfo[4]{new ActionParameterInfo("currentDate", typeof (DateTime), currentDate), new ActionParameterInfo("specialistId", typeof (HiXObjectReference), specialistId), new ActionParameterInfo("specialismId", typeof (HiXObjectReference), specialismId), new ActionParameterInfo("hospitalLocationId", typeof (HiXObjectReference), hospitalLocationId)}, typeof (DateTime), default(DateTime));
            return (DateTime)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<DateTime> GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocationsAsync(DateTime currentDate, [HiXClassId("CSZISLIB_ARTS")][HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId("CSZISLIB_SPEC")][HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId("CSZISLIB_LOCCODE")][HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId, [HiXClassId("CSZISLIB_LOCATION")][HiXParameter(AllowNull = true)] HiXCollectionReference operatingRoomLocationIds)
        {
            // The previous-date counterpart of the operating-room variant, with five entries in
            // the same order as its next-date twin.
            var actionInfo = new ActionInfo("GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocations", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocationsResponse", new ActionParameterInfo[5]{new ActionParameterInfo("currentDate", typeof (DateTime), currentDate), new ActionParameterInfo("specialistId", typeof (HiXObjectReference), specialistId), new ActionParameterInfo("specialismId", typeof (HiXObjectReference), specialismId), new ActionParameterInfo("hospitalLocationId", typeof (HiXObjectReference), hospitalLocationId), new ActionParameterInfo("operatingRoomLocationIds", typeof (HiXCollectionReference), operatingRoomLocationIds)}, typeof (DateTime), default(DateTime));
            return (DateTime)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<ExchangeCollection> GetHospitalLocationsForOperationRoomFilterAsync(ServiceQueryOptions options)
        {
            // Takes only query options, so the parameter array has a single entry;
            // GetOperatingRoomLocationsAsync below is built the same way under its own action
            // strings.
            var actionInfo = new ActionInfo("GetHospitalLocationsForOperationRoomFilterAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetHospitalLocationsForOperationRoomFilter", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetHospitalLocationsForOperationRoomFilterResponse", new ActionParameterInfo[1]{new ActionParameterInfo("options", typeof (ServiceQueryOptions), options)}, typeof (ExchangeCollection), null);
            return (ExchangeCollection)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        public async Task<ExchangeCollection> GetOperatingRoomLocationsAsync(ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo("GetOperatingRoomLocationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetOperatingRoomLocations", "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetOperatingRoomLocationsResponse", new ActionParameterInfo[1]{new ActionParameterInfo("options", typeof (ServiceQueryOptions), options)}, typeof (ExchangeCollection), null);
            // Like every reference-typed method here, this returns whatever collection the
            // delegate produced, null included, without further checks.
            return (ExchangeCollection)(await _workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
    }
}
