/*
 * Implements the operation-room service contract without doing any work itself: each method packs
 * its call into an ActionInfo and hands it to a delegate supplied at construction. The ActionInfo
 * holds the action name, a request action URI, a response action URI (the request URI plus
 * "Response"), the named and typed argument list, the declared return type and a default result
 * value. The delegate's object result is then cast or unboxed back to the method's return type.
 * NewProxyDelegate and NewProxy let callers build these proxies from a pair of delegates without
 * naming this class.
 */
using ZenreNor.PlatformServices.OR.Contracts;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed proxy that satisfies both the operation-room contract and the generic IServiceProxy
    /// role, so the same instance can be handed to code expecting either interface.
    /// </summary>
    public sealed class IOperationRoomServiceProxy : IOperationRoomService, IServiceProxy
    {
        /// <summary>
        /// Receives every ActionInfo built below and returns the boxed result; the constructor does
        /// not check it, so a null delegate only fails, with a NullReferenceException, when the
        /// first contract method is called.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so a registry
        /// can store one factory and create proxies later; this compiles only while NewProxy's
        /// signature matches that delegate type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Factory matching CreateServiceProxyDelegate: it builds a fresh proxy on each call and
        /// returns it typed as IServiceProxy, passing both delegates through unchanged.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IOperationRoomServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores the two delegates exactly as given, with no validation or wrapping; the instance
        /// keeps no other state, so one proxy can be shared as long as the delegates themselves
        /// allow it.
        /// </summary>
        public IOperationRoomServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Sends the three boolean filters and the query options as four named arguments, in
        /// signature order; the flags are boxed and passed unchanged, so a call with all three
        /// false still goes to the delegate.
        /// </summary>
        public ExchangeCollection GetSurgeries(bool waitingList, bool planned, bool postoperative, ServiceQueryOptions options)
        {
            // The action name, request URI and response URI all derive from the method name, for
            // example "GetSurgeries", ".../IOperationRoomService/GetSurgeries" and
            // ".../IOperationRoomService/GetSurgeriesResponse"; renaming the method without
            // updating these strings would send a different action than the one called.
            var mi = new ActionInfo(
                "GetSurgeries",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeries",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeriesResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("waitingList", typeof(bool), waitingList),
                    new ActionParameterInfo("planned", typeof(bool), planned),
                    new ActionParameterInfo("postoperative", typeof(bool), postoperative),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // A plain reference cast: a null result from the delegate comes back as null, and any
            // object that is not an ExchangeCollection throws InvalidCastException here.
            return (ExchangeCollection)this._workFunc(mi);
        }

        /// <summary>
        /// Fetches one record by object reference plus view options; the HiXClassId attribute tags
        /// which class the reference belongs to, but this method passes the reference on without
        /// reading or checking it.
        /// </summary>
        public ExchangeObject GetSurgery([HiXClassId(@"OK_OKINFO")] HiXObjectReference surgeryId, ServiceViewOptions options)
        {
            var mi = new ActionInfo(
                "GetSurgery",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgery",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeryResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("surgeryId", typeof(HiXObjectReference), surgeryId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null);
            // Expects an ExchangeObject back; null passes through the cast unchanged, while a
            // collection or other type throws.
            return (ExchangeObject)this._workFunc(mi);
        }

        /// <summary>
        /// Same shape as GetSurgery, with its own class tag on the reference and its own action
        /// URIs; only the ActionInfo strings and parameter name differ.
        /// </summary>
        public ExchangeObject GetOrMaterial([HiXClassId(@"OK_OKART")] HiXObjectReference orMaterialId, ServiceViewOptions options)
        {
            var mi = new ActionInfo(
                "GetOrMaterial",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetOrMaterial",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetOrMaterialResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("orMaterialId", typeof(HiXObjectReference), orMaterialId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject),
                null);
            return (ExchangeObject)this._workFunc(mi);
        }

        /// <summary>
        /// Passes the start and end dates as given; nothing here checks that startDate precedes
        /// endDate or that either has a particular DateTimeKind, so that handling is left to
        /// whatever the delegate calls.
        /// </summary>
        public ExchangeCollection GetMySurgerySchedule(DateTime startDate, DateTime endDate, ServiceQueryOptions options)
        {
            var mi = new ActionInfo(
                "GetMySurgerySchedule",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetMySurgerySchedule",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetMySurgeryScheduleResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("startDate", typeof(DateTime), startDate),
                    new ActionParameterInfo("endDate", typeof(DateTime), endDate),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // Returns the delegate's result cast to ExchangeCollection; the method adds no paging
            // or filtering of its own.
            return (ExchangeCollection)this._workFunc(mi);
        }

        /// <summary>
        /// Each of the three references is marked AllowNull, and this proxy forwards null values as
        /// ordinary argument values, keeping the position of every entry fixed whatever is
        /// supplied.
        /// </summary>
        public ExchangeCollection GetSurgerySchedule(DateTime startDate, DateTime endDate, [HiXClassId(@"CSZISLIB_ARTS")] [HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId(@"CSZISLIB_SPEC")] [HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId(@"CSZISLIB_LOCCODE")] [HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId, ServiceQueryOptions options)
        {
            // Six argument entries, whose names repeat the method's parameter names as literal
            // strings; renaming a parameter in the signature does not update these strings.
            var mi = new ActionInfo(
                "GetSurgerySchedule",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgerySchedule",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeryScheduleResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("startDate", typeof(DateTime), startDate),
                    new ActionParameterInfo("endDate", typeof(DateTime), endDate),
                    new ActionParameterInfo("specialistId", typeof(HiXObjectReference), specialistId),
                    new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId),
                    new ActionParameterInfo("hospitalLocationId", typeof(HiXObjectReference), hospitalLocationId),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)this._workFunc(mi);
        }

        /// <summary>
        /// Extends GetSurgerySchedule with a nullable collection reference of operating-room
        /// locations, sent as the sixth entry, before options, to keep the signature's order.
        /// </summary>
        public ExchangeCollection GetSurgeryScheduleWithOperatingRoomLocations(DateTime startDate, DateTime endDate, [HiXClassId(@"CSZISLIB_ARTS")] [HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId(@"CSZISLIB_SPEC")] [HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId(@"CSZISLIB_LOCCODE")] [HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId, [HiXClassId(@"CSZISLIB_LOCATION")] [HiXParameter(AllowNull = true)] HiXCollectionReference operatingRoomLocationIds, ServiceQueryOptions options)
        {
            // The action name and both URIs carry the full long method name, so this call is
            // distinct from GetSurgerySchedule even though the first five arguments are identical.
            var mi = new ActionInfo(
                "GetSurgeryScheduleWithOperatingRoomLocations",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeryScheduleWithOperatingRoomLocations",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetSurgeryScheduleWithOperatingRoomLocationsResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("startDate", typeof(DateTime), startDate),
                    new ActionParameterInfo("endDate", typeof(DateTime), endDate),
                    new ActionParameterInfo("specialistId", typeof(HiXObjectReference), specialistId),
                    new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId),
                    new ActionParameterInfo("hospitalLocationId", typeof(HiXObjectReference), hospitalLocationId),
                    new ActionParameterInfo("operatingRoomLocationIds", typeof(HiXCollectionReference), operatingRoomLocationIds),
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // Null collection results pass through the cast; there is no fallback to an empty
            // collection here.
            return (ExchangeCollection)this._workFunc(mi);
        }

        /// <summary>
        /// Returns a date rather than an exchange object, so the ActionInfo declares
        /// typeof(DateTime) as the return type and default(DateTime) as the default value instead
        /// of null.
        /// </summary>
        public DateTime GetNextDateWithSurgicalProcedures(DateTime currentDate, [HiXClassId(@"CSZISLIB_ARTS")] [HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId(@"CSZISLIB_SPEC")] [HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId(@"CSZISLIB_LOCCODE")] [HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId)
        {
            var mi = new ActionInfo(
                "GetNextDateWithSurgicalProcedures",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetNextDateWithSurgicalProcedures",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetNextDateWithSurgicalProceduresResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("currentDate", typeof(DateTime), currentDate),
                    new ActionParameterInfo("specialistId", typeof(HiXObjectReference), specialistId),
                    new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId),
                    new ActionParameterInfo("hospitalLocationId", typeof(HiXObjectReference), hospitalLocationId)
                },
                typeof(DateTime),
                default(DateTime));
            // Unboxes the result: the delegate must return a boxed DateTime, since a null result
            // throws NullReferenceException and any other type throws InvalidCastException at this
            // line.
            return (DateTime)this._workFunc(mi);
        }

        /// <summary>
        /// Same request as GetNextDateWithSurgicalProcedures with one more trailing argument, the
        /// nullable operating-room location collection, sent as the fifth entry.
        /// </summary>
        public DateTime GetNextDateWithSurgicalProceduresWithOperatingRoomLocations(DateTime currentDate, [HiXClassId(@"CSZISLIB_ARTS")] [HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId(@"CSZISLIB_SPEC")] [HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId(@"CSZISLIB_LOCCODE")] [HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId, [HiXClassId(@"CSZISLIB_LOCATION")] [HiXParameter(AllowNull = true)] HiXCollectionReference operatingRoomLocationIds)
        {
            var mi = new ActionInfo(
                "GetNextDateWithSurgicalProceduresWithOperatingRoomLocations",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetNextDateWithSurgicalProceduresWithOperatingRoomLocations",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetNextDateWithSurgicalProceduresWithOperatingRoomLocationsResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("currentDate", typeof(DateTime), currentDate),
                    new ActionParameterInfo("specialistId", typeof(HiXObjectReference), specialistId),
                    new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId),
                    new ActionParameterInfo("hospitalLocationId", typeof(HiXObjectReference), hospitalLocationId),
                    new ActionParameterInfo("operatingRoomLocationIds", typeof(HiXCollectionReference), operatingRoomLocationIds)
                },
                typeof(DateTime),
                default(DateTime));
            // Same unboxing rule as the other date methods: a missing or non-DateTime result
            // throws here instead of being turned into a default date.
            return (DateTime)this._workFunc(mi);
        }

        /// <summary>
        /// Mirror of GetNextDateWithSurgicalProcedures in the other direction; the four arguments
        /// and their order are identical, and only the action name and URIs differ.
        /// </summary>
        public DateTime GetPreviousDateWithSurgicalProcedures(DateTime currentDate, [HiXClassId(@"CSZISLIB_ARTS")] [HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId(@"CSZISLIB_SPEC")] [HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId(@"CSZISLIB_LOCCODE")] [HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId)
        {
            var mi = new ActionInfo(
                "GetPreviousDateWithSurgicalProcedures",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetPreviousDateWithSurgicalProcedures",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetPreviousDateWithSurgicalProceduresResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("currentDate", typeof(DateTime), currentDate),
                    new ActionParameterInfo("specialistId", typeof(HiXObjectReference), specialistId),
                    new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId),
                    new ActionParameterInfo("hospitalLocationId", typeof(HiXObjectReference), hospitalLocationId)
                },
                typeof(DateTime),
                default(DateTime));
            // The unboxing requires a boxed DateTime from the delegate, exactly as in the "next
            // date" methods.
            return (DateTime)this._workFunc(mi);
        }

        /// <summary>
        /// Previous-date variant that also forwards the operating-room location collection; as
        /// elsewhere, null references and null collections are sent as values, not rejected.
        /// </summary>
        public DateTime GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocations(DateTime currentDate, [HiXClassId(@"CSZISLIB_ARTS")] [HiXParameter(AllowNull = true)] HiXObjectReference specialistId, [HiXClassId(@"CSZISLIB_SPEC")] [HiXParameter(AllowNull = true)] HiXObjectReference specialismId, [HiXClassId(@"CSZISLIB_LOCCODE")] [HiXParameter(AllowNull = true)] HiXObjectReference hospitalLocationId, [HiXClassId(@"CSZISLIB_LOCATION")] [HiXParameter(AllowNull = true)] HiXCollectionReference operatingRoomLocationIds)
        {
            var mi = new ActionInfo(
                "GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocations",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocations",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetPreviousDateWithSurgicalProceduresWithOperatingRoomLocationsResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("currentDate", typeof(DateTime), currentDate),
                    new ActionParameterInfo("specialistId", typeof(HiXObjectReference), specialistId),
                    new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId),
                    new ActionParameterInfo("hospitalLocationId", typeof(HiXObjectReference), hospitalLocationId),
                    new ActionParameterInfo("operatingRoomLocationIds", typeof(HiXCollectionReference), operatingRoomLocationIds)
                },
                typeof(DateTime),
                default(DateTime));
            // Unboxes the delegate result to DateTime; a null result throws
            // NullReferenceException.
            return (DateTime)this._workFunc(mi);
        }

        /// <summary>
        /// Takes only query options, so the argument array has a single entry; the result is cast
        /// like the other collection methods.
        /// </summary>
        public ExchangeCollection GetHospitalLocationsForOperationRoomFilter(ServiceQueryOptions options)
        {
            var mi = new ActionInfo(
                "GetHospitalLocationsForOperationRoomFilter",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetHospitalLocationsForOperationRoomFilter",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetHospitalLocationsForOperationRoomFilterResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)this._workFunc(mi);
        }

        /// <summary>
        /// Same single-argument shape as GetHospitalLocationsForOperationRoomFilter, but with its
        /// own action name and URIs, which are the only way the delegate can tell the two calls
        /// apart.
        /// </summary>
        public ExchangeCollection GetOperatingRoomLocations(ServiceQueryOptions options)
        {
            var mi = new ActionInfo(
                "GetOperatingRoomLocations",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetOperatingRoomLocations",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IOperationRoomService/GetOperatingRoomLocationsResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
                },
                typeof(ExchangeCollection),
                null);
            // Casts to ExchangeCollection; a null result is returned as null to the caller.
            return (ExchangeCollection)this._workFunc(mi);
        }
    }
}
