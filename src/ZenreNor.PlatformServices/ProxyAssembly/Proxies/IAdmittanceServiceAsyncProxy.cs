/*
 * Implements the asynchronous admittance service contract as a thin client-side proxy. Each
 * contract method packs its call into an ActionInfo and hands it to an injected asynchronous work
 * delegate. The ActionInfo holds the method name, the request and response action URIs, a named
 * and typed argument list, the return type and a final value that is false for bool results and
 * null otherwise. The method then casts the delegate's object result back to its declared return
 * type. No method validates, caches or changes state locally. Instances come from the constructor
 * or from NewProxy, which NewProxyDelegate exposes as a CreateServiceProxyDelegate.
 */
using System;
using ZenreNor.PlatformServices.Admittance.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Admittance.Contracts.Models;
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies {
    /// <summary>
    /// Sealed, so every call path is the plain delegate forwarding shown here. It implements both
    /// IAdmittanceServiceAsync and IServiceProxy, so one instance can be handed out wherever either
    /// type is expected.
    /// </summary>
    public sealed class IAdmittanceServiceAsyncProxy : IAdmittanceServiceAsync, IServiceProxy {
            /// <summary>
            /// Synchronous work delegate, taken from the constructor's first argument. The
            /// Task-returning methods below route through _workAsyncFunc instead.
            /// </summary>
            private readonly Func<ActionInfo, object> _workFunc;

            /// <summary>
            /// Asynchronous work delegate that carries out every call: it receives the built
            /// ActionInfo, and the calling method awaits its Task and casts the result. The
            /// constructor does not check it, so a null here shows up as a NullReferenceException
            /// on the first contract call, not at construction.
            /// </summary>
            private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

            /// <summary>
            /// Returns the NewProxy method group converted to CreateServiceProxyDelegate.
            /// NewProxy's signature (two work delegates in, IServiceProxy out) must therefore stay
            /// compatible with that delegate type, or this line stops compiling.
            /// </summary>
            public static CreateServiceProxyDelegate NewProxyDelegate() {
            return NewProxy;}

            /// <summary>
            /// Forwards both delegates unchanged to the constructor and returns the result typed as
            /// IServiceProxy. A caller that needs IAdmittanceServiceAsync must cast it or call the
            /// constructor directly.
            /// </summary>
            public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, 
            Func<ActionInfo, Task<object>> workAsyncFunc) {
            return new ZenreNor.PlatformServices.ProxyAssembly.Proxies.IAdmittanceServiceAsyncProxy(workFunc, workAsyncFunc);
            }

            /// <summary>
            /// Stores both delegates as given, with no null checks. Both fields are readonly, so
            /// these two delegates are the proxy's only state and cannot be swapped after
            /// construction.
            /// </summary>
            public IAdmittanceServiceAsyncProxy(
            Func<ActionInfo, object> workFunc, 
            Func<ActionInfo, Task<object>> workAsyncFunc) {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
            }

           /// <summary>
           /// Fetches a single object by reference. The HiXClassId attribute sits on the parameter
           /// for the contract's metadata, but this body never reads it; the reference is passed
           /// through as is.
           /// </summary>
           public async Task<ExchangeObject> GetAdmittancePeriodAsync([HiXClassId("OPNAME_OPNMUT")]HiXObjectReference admissionPeriodId, ServiceViewOptions options) {
                // The first string is this method's own name. The second is the request action
                // URI, which is the operation name without the Async suffix, and the third is that
                // URI plus Response. For example, GetAdmittancePeriodAsync maps to
                // .../GetAdmittancePeriod and .../GetAdmittancePeriodResponse. Parameters follow
                // signature order, and the trailing comma in the array initializer is legal C#.
                var action = new ActionInfo("GetAdmittancePeriodAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriod", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodResponse", new[] {
                        new ActionParameterInfo("admissionPeriodId", typeof(HiXObjectReference), admissionPeriodId), 
            new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 

                }, typeof(ExchangeObject), null);
                // ConfigureAwait(false) lets the continuation run without going back to the
                // caller's synchronization context. The cast turns the delegate's object into
                // ExchangeObject: a null result stays null, and any other type throws
                // InvalidCastException.
                return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Same shape as GetAdmittancePeriodAsync, but with its own operation URIs and its own
           /// parameter name. The name string must match the C# parameter name, since it is the
           /// only label the delegate gets.
           /// </summary>
           public async Task<ExchangeObject> GetAdmittanceAsync([HiXClassId("OPNAME_OPNAME")]HiXObjectReference admittanceId, ServiceViewOptions options) {
                // The ActionParameterInfo entries pair each name with its declared type and
                // current value, so a null reference still carries typeof(HiXObjectReference).
                var action = new ActionInfo("GetAdmittanceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittance", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittanceResponse", new[] {
                        new ActionParameterInfo("admittanceId", typeof(HiXObjectReference), admittanceId), 
            new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 

                }, typeof(ExchangeObject), null);
                // A null result is returned as null rather than thrown, because the cast targets a
                // reference type.
                return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// The SortDirection enum value is boxed into the parameter list as is; the proxy does
           /// not restrict which values are passed.
           /// </summary>
           public async Task<ExchangeCollection> GetAdmissionsAsync(SortDirection sortDirection, ServiceQueryOptions options) {
                // Two entries, in signature order: sortDirection, then options. Any code matching
                // by position depends on this order staying aligned with the signature.
                var action = new ActionInfo("GetAdmissionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmissions", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmissionsResponse", new[] {
                        new ActionParameterInfo("sortDirection", typeof(SortDirection), sortDirection), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // The result is cast to ExchangeCollection, which matches the
                // typeof(ExchangeCollection) given in the descriptor above.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Takes only query options, so the descriptor carries a single parameter entry.
           /// </summary>
           public async Task<ExchangeCollection> GetAdmittanceHistoryAsync(ServiceQueryOptions options) {
                // One-element parameter array. The trailing comma and blank line inside the
                // initializer add no extra element.
                var action = new ActionInfo("GetAdmittanceHistoryAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittanceHistory", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittanceHistoryResponse", new[] {
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // Any exception raised by the delegate or its Task propagates unchanged to the
                // caller; no catch or retry happens here.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// The overview reference sits between the sort direction and the options, and the
           /// parameter array below keeps exactly that order.
           /// </summary>
           public async Task<ExchangeCollection> GetAdmissionsWithOverviewAsync(SortDirection sortDirection, [HiXClassId("OVZGEN_OVZGEN")]HiXObjectReference hixOverviewId, ServiceQueryOptions options) {
                // Three entries, in signature order. Reordering the signature without updating
                // this array would send values under mismatched positions while keeping their
                // names.
                var action = new ActionInfo("GetAdmissionsWithOverviewAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmissionsWithOverview", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmissionsWithOverviewResponse", new[] {
                        new ActionParameterInfo("sortDirection", typeof(SortDirection), sortDirection), 
            new ActionParameterInfo("hixOverviewId", typeof(HiXObjectReference), hixOverviewId), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // Awaited with ConfigureAwait(false), like every other call in this class.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Unlike GetDepartmentAsync, departmentId here carries AllowNull=true as well as the
           /// class id. The proxy itself passes a null straight through, still typed as
           /// HiXObjectReference.
           /// </summary>
           public async Task<ExchangeCollection> GetAdmittancePeriodsForDepartmentAsync([HiXClassId("OPNAME_AFDELING")]
               [HiXParameter(AllowNull=true)]HiXObjectReference departmentId, ServiceQueryOptions options) {
                // A null departmentId still produces an entry in the array, so the parameter count
                // does not change with the argument values.
                var action = new ActionInfo("GetAdmittancePeriodsForDepartmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForDepartmentResponse", new[] {
                        new ActionParameterInfo("departmentId", typeof(HiXObjectReference), departmentId), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // Returns whatever collection the delegate yields, cast without further checks.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Three optional references, all marked AllowNull=true, plus a flag and options. Every
           /// value, null or not, goes into the descriptor unchanged.
           /// </summary>
           public async Task<ExchangeCollection> GetAdmittancePeriodsForAdmittanceFilterAsync([HiXClassId("OPNAME_AFDELING")]
               [HiXParameter(AllowNull=true)]HiXObjectReference wardId, [HiXClassId("CSZISLIB_ARTS")]
               [HiXParameter(AllowNull=true)]HiXObjectReference physicianId, [HiXClassId("CSZISLIB_SPEC")]
               [HiXParameter(AllowNull=true)]HiXObjectReference specialismId, bool includeCoPractitioners, ServiceQueryOptions options) {
                // Five entries, in signature order. The bool flag is boxed with typeof(bool) so it
                // keeps its type even as an object.
                var action = new ActionInfo("GetAdmittancePeriodsForAdmittanceFilterAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForAdmittanceFilter", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForAdmittanceFilterResponse", new[] {
                        new ActionParameterInfo("wardId", typeof(HiXObjectReference), wardId), 
            new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId), 
            new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId), 
            new ActionParameterInfo("includeCoPractitioners", typeof(bool), includeCoPractitioners), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // Same cast-and-return path as the other collection queries.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// The int day count is boxed as is. Zero or negative values are not checked here, and
           /// their meaning is left to whatever the delegate forwards them to.
           /// </summary>
           public async Task<ExchangeCollection> GetClinicalPatientsAsync(int numberOfDaysToIncludeDischarges, ServiceQueryOptions options) {
                // The count is recorded with typeof(int), so its declared type stays available
                // alongside the boxed value.
                var action = new ActionInfo("GetClinicalPatientsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetClinicalPatients", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetClinicalPatientsResponse", new[] {
                        new ActionParameterInfo("numberOfDaysToIncludeDischarges", typeof(int), numberOfDaysToIncludeDischarges), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // The cast gives null if the delegate returns null.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// departmentId here has no AllowNull marker, unlike the department filter query above.
           /// The proxy does not enforce either marker.
           /// </summary>
           public async Task<ExchangeObject> GetDepartmentAsync([HiXClassId("OPNAME_AFDELING")]HiXObjectReference departmentId, ServiceViewOptions options) {
                // Two entries: the department reference and the view options.
                var action = new ActionInfo("GetDepartmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetDepartmentResponse", new[] {
                        new ActionParameterInfo("departmentId", typeof(HiXObjectReference), departmentId), 
            new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 

                }, typeof(ExchangeObject), null);
                // Returns a single ExchangeObject, or null.
                return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Only options are sent; nothing identifying a department is passed from this side.
           /// </summary>
           public async Task<ExchangeObject> GetLastSelectedDepartmentAsync(ServiceViewOptions options) {
                // Single-entry parameter array holding the view options.
                var action = new ActionInfo("GetLastSelectedDepartmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetLastSelectedDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetLastSelectedDepartmentResponse", new[] {
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 

                }, typeof(ExchangeObject), null);
                // The result is cast to ExchangeObject; a different runtime type throws
                // InvalidCastException.
                return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// options is the marked-nullable parameter here. Null is recorded with its declared
           /// type, ServiceQueryOptions.
           /// </summary>
           public async Task<ExchangeCollection> GetMyAdmissionDepartmentsAsync([HiXParameter(AllowNull=true)]ServiceQueryOptions options) {
                // The same single-entry layout as the other options-only calls.
                var action = new ActionInfo("GetMyAdmissionDepartmentsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetMyAdmissionDepartments", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetMyAdmissionDepartmentsResponse", new[] {
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // Same await and cast pattern as the other collection queries.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Takes ServiceQueryOptions yet returns a single ExchangeObject, and the descriptor
           /// records exactly those two types.
           /// </summary>
           public async Task<ExchangeObject> GetWaitingRoomFromAdmittanceAsync([HiXClassId("OPNAME_OPNAME")]HiXObjectReference admittanceId, ServiceQueryOptions options) {
                // The response type in the descriptor is ExchangeObject, consistent with the cast
                // below.
                var action = new ActionInfo("GetWaitingRoomFromAdmittanceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWaitingRoomFromAdmittance", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWaitingRoomFromAdmittanceResponse", new[] {
                        new ActionParameterInfo("admittanceId", typeof(HiXObjectReference), admittanceId), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeObject), null);
                // A null result passes through as null.
                return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Operation returning bool. Its descriptor's final argument is false, where the
           /// reference-typed calls pass null.
           /// </summary>
           public async Task<bool> MovePatientToLocationAsync([HiXClassId("OPNAME_OPNAME")]HiXObjectReference admittanceId) {
                // Single entry for the admittance reference, followed by typeof(bool) and false.
                var action = new ActionInfo("MovePatientToLocationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/MovePatientToLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/MovePatientToLocationResponse", new[] {
                        new ActionParameterInfo("admittanceId", typeof(HiXObjectReference), admittanceId), 

                }, typeof(bool), false);
                // Unboxing to bool throws NullReferenceException if the delegate yields null, and
                // InvalidCastException if it yields anything but a boxed bool. The delegate must
                // return a real bool here.
                return (bool)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Counterpart of GetLastSelectedDepartmentAsync: it sends a department reference and
           /// gets back a bool.
           /// </summary>
           public async Task<bool> SaveLastSelectedDepartmentAsync([HiXClassId("OPNAME_AFDELING")]HiXObjectReference departmentId) {
                // Like the other bool operations, the descriptor ends with typeof(bool) and false.
                var action = new ActionInfo("SaveLastSelectedDepartmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/SaveLastSelectedDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/SaveLastSelectedDepartmentResponse", new[] {
                        new ActionParameterInfo("departmentId", typeof(HiXObjectReference), departmentId), 

                }, typeof(bool), false);
                // Same unboxing rule as MovePatientToLocationAsync: only a boxed bool is accepted.
                return (bool)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Only options are sent, and a single object comes back.
           /// </summary>
           public async Task<ExchangeObject> GetPractitionerForCurrentAdmittanceAsync(ServiceQueryOptions options) {
                // Single entry; the response URI is the request URI plus Response.
                var action = new ActionInfo("GetPractitionerForCurrentAdmittanceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetPractitionerForCurrentAdmittance", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetPractitionerForCurrentAdmittanceResponse", new[] {
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeObject), null);
                // Cast to ExchangeObject; null stays null.
                return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Options-only query that returns a collection.
           /// </summary>
           public async Task<ExchangeCollection> GetWardLocationsForCurrentUserAsync(ServiceQueryOptions options) {
                // One parameter entry with ServiceQueryOptions as its declared type.
                var action = new ActionInfo("GetWardLocationsForCurrentUserAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocationsForCurrentUser", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocationsForCurrentUserResponse", new[] {
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // Same await and cast path as the other collection queries.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// The only query here that takes a HiXCollectionReference together with options. It is
           /// passed whole as one entry, not expanded into separate ids.
           /// </summary>
           public async Task<ExchangeCollection> GetWardLocationsForOrganisationalUnitsAsync([HiXClassId("OPNAME_EENHEID")]HiXCollectionReference organisationalUnitIds, ServiceQueryOptions options) {
                // The collection reference is recorded under typeof(HiXCollectionReference).
                var action = new ActionInfo("GetWardLocationsForOrganisationalUnitsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocationsForOrganisationalUnits", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocationsForOrganisationalUnitsResponse", new[] {
                        new ActionParameterInfo("organisationalUnitIds", typeof(HiXCollectionReference), organisationalUnitIds), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // The result is cast straight to ExchangeCollection.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// A single nullable location reference plus options; null passes through unchanged.
           /// </summary>
           public async Task<ExchangeCollection> GetAdmittancePeriodsForWardLocationAsync([HiXClassId("CSZISLIB_LOCATION")]
               [HiXParameter(AllowNull=true)]HiXObjectReference wardLocationId, ServiceQueryOptions options) {
                // Two entries, location first, then options.
                var action = new ActionInfo("GetAdmittancePeriodsForWardLocationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForWardLocationResponse", new[] {
                        new ActionParameterInfo("wardLocationId", typeof(HiXObjectReference), wardLocationId), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // Same await and cast path as the other collection queries.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Same parameter set as GetAdmittancePeriodsForAdmittanceFilterAsync, but the first
           /// reference carries a different class id and the call goes to its own operation URIs.
           /// </summary>
           public async Task<ExchangeCollection> GetAdmittancePeriodsForWardLocationPhysicianAndSpecialismAsync([HiXClassId("CSZISLIB_LOCATION")]
               [HiXParameter(AllowNull=true)]HiXObjectReference wardLocationId, [HiXClassId("CSZISLIB_ARTS")]
               [HiXParameter(AllowNull=true)]HiXObjectReference physicianId, [HiXClassId("CSZISLIB_SPEC")]
               [HiXParameter(AllowNull=true)]HiXObjectReference specialismId, bool includeCoPractitioners, ServiceQueryOptions options) {
                // Five entries in signature order, with the three nullable references first.
                var action = new ActionInfo("GetAdmittancePeriodsForWardLocationPhysicianAndSpecialismAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForWardLocationPhysicianAndSpecialism", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForWardLocationPhysicianAndSpecialismResponse", new[] {
                        new ActionParameterInfo("wardLocationId", typeof(HiXObjectReference), wardLocationId), 
            new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId), 
            new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId), 
            new ActionParameterInfo("includeCoPractitioners", typeof(bool), includeCoPractitioners), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // Same await and cast path as the other collection queries.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Identical parameters to the previous method. The two differ on this side only by name
           /// and action URIs, so those strings alone decide which operation the delegate receives.
           /// </summary>
           public async Task<ExchangeCollection> GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialismAsync([HiXClassId("CSZISLIB_LOCATION")]
               [HiXParameter(AllowNull=true)]HiXObjectReference wardLocationId, [HiXClassId("CSZISLIB_ARTS")]
               [HiXParameter(AllowNull=true)]HiXObjectReference physicianId, [HiXClassId("CSZISLIB_SPEC")]
               [HiXParameter(AllowNull=true)]HiXObjectReference specialismId, bool includeCoPractitioners, ServiceQueryOptions options) {
                // The name and URIs carry the Sorted prefix. Mixing them up with the previous
                // method's strings would route calls to the wrong operation.
                var action = new ActionInfo("GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialismAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialism", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialismResponse", new[] {
                        new ActionParameterInfo("wardLocationId", typeof(HiXObjectReference), wardLocationId), 
            new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId), 
            new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId), 
            new ActionParameterInfo("includeCoPractitioners", typeof(bool), includeCoPractitioners), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // Same await and cast path as the other collection queries.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Extends the filter parameters with a second bool, includePlannedAdmittances, placed
           /// after includeCoPractitioners.
           /// </summary>
           public async Task<ExchangeCollection> GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittancesAsync([HiXClassId("CSZISLIB_LOCATION")]
               [HiXParameter(AllowNull=true)]HiXObjectReference wardLocationId, [HiXClassId("CSZISLIB_ARTS")]
               [HiXParameter(AllowNull=true)]HiXObjectReference physicianId, [HiXClassId("CSZISLIB_SPEC")]
               [HiXParameter(AllowNull=true)]HiXObjectReference specialismId, bool includeCoPractitioners, bool includePlannedAdmittances, ServiceQueryOptions options) {
                // Six entries. The two bool flags keep their signature order, so both still carry
                // distinct names even though they share typeof(bool).
                var action = new ActionInfo("GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittancesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittances", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittancesResponse", new[] {
                        new ActionParameterInfo("wardLocationId", typeof(HiXObjectReference), wardLocationId), 
            new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId), 
            new ActionParameterInfo("specialismId", typeof(HiXObjectReference), specialismId), 
            new ActionParameterInfo("includeCoPractitioners", typeof(bool), includeCoPractitioners), 
            new ActionParameterInfo("includePlannedAdmittances", typeof(bool), includePlannedAdmittances), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // Same await and cast path as the other collection queries.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Fetches a single ward location; the reference has no AllowNull marker.
           /// </summary>
           public async Task<ExchangeObject> GetWardLocationAsync([HiXClassId("CSZISLIB_LOCATION")]HiXObjectReference wardLocationId, ServiceViewOptions options) {
                // Two entries: the location reference and the view options.
                var action = new ActionInfo("GetWardLocationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocationResponse", new[] {
                        new ActionParameterInfo("wardLocationId", typeof(HiXObjectReference), wardLocationId), 
            new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 

                }, typeof(ExchangeObject), null);
                // Returns the object, or null.
                return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Location counterpart of GetLastSelectedDepartmentAsync.
           /// </summary>
           public async Task<ExchangeObject> GetLastSelectedWardLocationAsync(ServiceViewOptions options) {
                // Single options entry.
                var action = new ActionInfo("GetLastSelectedWardLocationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetLastSelectedWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetLastSelectedWardLocationResponse", new[] {
                        new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 

                }, typeof(ExchangeObject), null);
                // Cast to ExchangeObject.
                return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Location counterpart of SaveLastSelectedDepartmentAsync; it returns bool.
           /// </summary>
           public async Task<bool> SaveLastSelectedWardLocationAsync([HiXClassId("CSZISLIB_LOCATION")]HiXObjectReference wardLocationId) {
                // Ends with typeof(bool) and false, like the other bool operations.
                var action = new ActionInfo("SaveLastSelectedWardLocationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/SaveLastSelectedWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/SaveLastSelectedWardLocationResponse", new[] {
                        new ActionParameterInfo("wardLocationId", typeof(HiXObjectReference), wardLocationId), 

                }, typeof(bool), false);
                // Requires a boxed bool from the delegate, or the unboxing throws.
                return (bool)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Returns a BedOccupationResultModel, the only result type here outside ExchangeObject,
           /// ExchangeCollection and bool.
           /// </summary>
           public async Task<BedOccupationResultModel> GetBedOccupationForWardAsync([HiXClassId("CSZISLIB_LOCATION")]HiXObjectReference wardLocationId, bool includePlanned, ServiceQueryOptions options) {
                // Three entries; includePlanned is boxed with typeof(bool).
                var action = new ActionInfo("GetBedOccupationForWardAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetBedOccupationForWard", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetBedOccupationForWardResponse", new[] {
                        new ActionParameterInfo("wardLocationId", typeof(HiXObjectReference), wardLocationId), 
            new ActionParameterInfo("includePlanned", typeof(bool), includePlanned), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(BedOccupationResultModel), null);
                // The cast gives null for a null result and throws InvalidCastException for any
                // other type.
                return (BedOccupationResultModel)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Returns a plain Task, so no value comes back to the caller.
           /// </summary>
           public async Task AddToMyBedsAsync([HiXClassId("CSZISLIB_LOCATION")]HiXObjectReference bedLocationId) {
                // The return type is given as typeof(void), with null as the final argument.
                var action = new ActionInfo("AddToMyBedsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/AddToMyBeds", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/AddToMyBedsResponse", new[] {
                        new ActionParameterInfo("bedLocationId", typeof(HiXObjectReference), bedLocationId), 

                }, typeof(void), null);
                // The delegate's object result is awaited and discarded; only completion or an
                // exception reaches the caller.
                await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Mirrors AddToMyBedsAsync with its own operation URIs.
           /// </summary>
           public async Task DeleteFromMyBedsAsync([HiXClassId("CSZISLIB_LOCATION")]HiXObjectReference bedLocationId) {
                // Same void descriptor shape as AddToMyBedsAsync.
                var action = new ActionInfo("DeleteFromMyBedsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/DeleteFromMyBeds", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/DeleteFromMyBedsResponse", new[] {
                        new ActionParameterInfo("bedLocationId", typeof(HiXObjectReference), bedLocationId), 

                }, typeof(void), null);
                // Awaited only for completion; the result is dropped.
                await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Two collection references sharing one class id, sent as separate named entries so
           /// additions and removals stay apart.
           /// </summary>
           public async Task<bool> ChangeMyBedCollectionAsync([HiXClassId("CSZISLIB_LOCATION")]HiXCollectionReference bedsToAddIds, [HiXClassId("CSZISLIB_LOCATION")]HiXCollectionReference bedsToRemoveIds) {
                // bedsToAddIds comes before bedsToRemoveIds, matching the signature. The
                // descriptor ends with typeof(bool) and false.
                var action = new ActionInfo("ChangeMyBedCollectionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/ChangeMyBedCollection", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/ChangeMyBedCollectionResponse", new[] {
                        new ActionParameterInfo("bedsToAddIds", typeof(HiXCollectionReference), bedsToAddIds), 
            new ActionParameterInfo("bedsToRemoveIds", typeof(HiXCollectionReference), bedsToRemoveIds), 

                }, typeof(bool), false);
                // The delegate must return a boxed bool for the unboxing to succeed.
                return (bool)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Options-only query returning a collection.
           /// </summary>
           public async Task<ExchangeCollection> GetMyOrganisationalUnitsForContextAsync(ServiceQueryOptions options) {
                // Single parameter entry.
                var action = new ActionInfo("GetMyOrganisationalUnitsForContextAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetMyOrganisationalUnitsForContext", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetMyOrganisationalUnitsForContextResponse", new[] {
                        new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(ExchangeCollection), null);
                // Same await and cast path as the other collection queries.
                return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
            }

           /// <summary>
           /// Both the unit collection and the location reference are marked AllowNull=true; either
           /// or both may be null when passed through.
           /// </summary>
           public async Task<BedOccupationResultModel> GetBedOccupationForOrganisationalUnitsAsync([HiXClassId("OPNAME_EENHEID")]
               [HiXParameter(AllowNull=true)]HiXCollectionReference organisationalUnitIds, [HiXClassId("CSZISLIB_LOCATION")]
               [HiXParameter(AllowNull=true)]HiXObjectReference wardLocationId, bool includePlanned, ServiceQueryOptions options) {
                // Four entries in signature order: collection, location, flag, options.
                var action = new ActionInfo("GetBedOccupationForOrganisationalUnitsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetBedOccupationForOrganisationalUnits", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetBedOccupationForOrganisationalUnitsResponse", new[] {
                        new ActionParameterInfo("organisationalUnitIds", typeof(HiXCollectionReference), organisationalUnitIds), 
            new ActionParameterInfo("wardLocationId", typeof(HiXObjectReference), wardLocationId), 
            new ActionParameterInfo("includePlanned", typeof(bool), includePlanned), 
            new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 

                }, typeof(BedOccupationResultModel), null);
                // Same BedOccupationResultModel cast as GetBedOccupationForWardAsync.
                return (BedOccupationResultModel)await _workAsyncFunc(action).ConfigureAwait(false);
            }
    }

}
