/*
 * Implements the asynchronous master-data contract as a proxy that does no work of its own. Each
 * contract method builds an ActionInfo holding its own name, a request action URI, a response
 * action URI, its arguments with their declared types, and its result type. It passes that
 * ActionInfo to the async work delegate supplied at construction and casts the returned object to
 * the contract's return type. Instances come from the constructor or from the static NewProxy
 * factory, which NewProxyDelegate exposes as a CreateServiceProxyDelegate. The two delegates are
 * the only state and are read-only, and each call builds a fresh ActionInfo. Nothing here
 * validates arguments, so the delegate alone decides what a call yields.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.MasterData.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Implementing both interfaces lets code that holds an IServiceProxy and code that holds an
    /// IMasterDataServiceAsync share one object. Its only fields are the two readonly delegates, so
    /// calls on one instance share no per-call state held by this class.
    /// </summary>
    public sealed class IMasterDataServiceAsyncProxy : IMasterDataServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Synchronous work delegate, taken at construction and kept for the life of the proxy. All
        /// contract methods in this class are async and go through _workAsyncFunc instead.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Every contract method awaits this delegate with its ActionInfo. It must return a
        /// non-null Task, because awaiting a null Task throws NullReferenceException. The Task's
        /// result must also be castable to the calling method's declared return type.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so that
        /// delegate type must have NewProxy's shape: two work delegates in, IServiceProxy out.
        /// Whoever holds the returned delegate can build proxies by invoking it, without naming
        /// this class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }
        
        /// <summary>
        /// Forwards both delegates unchanged to the constructor. The return type is IServiceProxy,
        /// so a caller needs a cast to IMasterDataServiceAsync to reach the contract methods.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IMasterDataServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        
        
        /// <summary>
        /// Stores the delegates as given, with no null checks. A null workAsyncFunc only shows up
        /// when a contract method first invokes it, as a NullReferenceException carried in that
        /// method's returned Task rather than thrown at the call site.
        /// </summary>
        public IMasterDataServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        /// <summary>
        /// Unfiltered query whose only input is the ServiceQueryOptions object. The result is
        /// requested as typeof(ExchangeCollection) and cast to that type after the await.
        /// </summary>
        public async Task<ExchangeCollection> GetActiveAgenciesAsync(ServiceQueryOptions options)
        {
            // Example of the naming rule used in every method. The C# name GetActiveAgenciesAsync
            // keeps its Async suffix in the first argument. The request URI ends in
            // GetActiveAgencies, and the response URI ends in GetActiveAgenciesResponse. All three
            // are literal strings, not nameof, so renaming the method leaves them unchanged and
            // they must be edited by hand.
            ActionInfo action = new ActionInfo("GetActiveAgenciesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveAgencies",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveAgenciesResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            // ConfigureAwait(false) lets the continuation, which only performs the cast, resume
            // without the caller's captured context. The explicit cast throws InvalidCastException
            // if the delegate returns an object not assignable to ExchangeCollection.
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Both string filters carry AllowNull=true on this method's own parameters. The proxy
        /// itself performs no check, so a null name or residence goes into the parameter list as
        /// is.
        /// </summary>
        public async Task<ExchangeCollection> GetActiveAgenciesByNameAndResidenceAsync([HiXParameter(AllowNull=true)]string name, [HiXParameter(AllowNull=true)]string residence, ServiceQueryOptions options)
        {
            // Each ActionParameterInfo pairs a literal name with a type taken from typeof rather
            // than from the value. A null name or residence therefore still travels with
            // typeof(string). Entries follow the method's parameter order: name, residence,
            // options.
            ActionInfo action = new ActionInfo("GetActiveAgenciesByNameAndResidenceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveAgenciesByNameAndResidence",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveAgenciesByNameAndResidenceResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("name", typeof(string), name), 
                new ActionParameterInfo("residence", typeof(string), residence), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            // If _workAsyncFunc throws before returning its Task, the async method captures that
            // exception into its own Task. Callers therefore see the failure when they await, not
            // when they call.
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Same shape as the by-name search but with a single zipcode filter, which gives a
        /// two-entry parameter array: zipcode, then options. The zipcode is sent unchanged, with no
        /// format check.
        /// </summary>
        public async Task<ExchangeCollection> GetActiveAgenciesByZipcodeNearMeAsync([HiXParameter(AllowNull=true)]string zipcode, ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetActiveAgenciesByZipcodeNearMeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveAgenciesByZipcodeNearMe",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveAgenciesByZipcodeNearMeResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("zipcode", typeof(string), zipcode), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Differs from GetActiveAgenciesAsync only in its names and URIs. Both send just the
        /// options entry.
        /// </summary>
        public async Task<ExchangeCollection> GetAgenciesAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetAgenciesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetAgencies",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetAgenciesResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Lookup by reference. The HiXClassId attribute tags agencyId with a class id string. The
        /// reference travels with declared type HiXObjectReference, alongside a ServiceViewOptions
        /// rather than the ServiceQueryOptions that the collection calls use.
        /// </summary>
        public async Task<ExchangeObject> GetAgencyAsync([HiXClassId("CSZISLIB_TBI")]HiXObjectReference agencyId, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetAgencyAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetAgency",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetAgencyResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("agencyId", typeof(HiXObjectReference), agencyId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            // The single-object lookups return ExchangeObject, so this cast targets
            // ExchangeObject. A result not assignable to it throws InvalidCastException here.
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Apart from its names, URIs and class id string, this body matches GetAgencyAsync. A
        /// change to the ActionInfo constructor must therefore be repeated by hand in each of these
        /// near-identical bodies.
        /// </summary>
        public async Task<ExchangeObject> GetPhysicianAsync([HiXClassId("CSZISLIB_ARTS")]HiXObjectReference physicianId, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetPhysicianAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPhysician",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPhysicianResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("physicianId", typeof(HiXObjectReference), physicianId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// The parameter is named physicianType without an Id suffix but is still a
        /// HiXObjectReference. The parameter list repeats that exact literal name.
        /// </summary>
        public async Task<ExchangeObject> GetPhysicianTypeAsync([HiXClassId("CSZISLIB_ARTSTYPE")]HiXObjectReference physicianType, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetPhysicianTypeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPhysicianType",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPhysicianTypeResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("physicianType", typeof(HiXObjectReference), physicianType), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// The operation name uses the plural "Physicians" before "TypeCollection". The method name
        /// and both URIs share that exact spelling, which has to be kept if any of them is edited.
        /// </summary>
        public async Task<ExchangeCollection> GetPhysiciansTypeCollectionAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetPhysiciansTypeCollectionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPhysiciansTypeCollection",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPhysiciansTypeCollectionResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Unfiltered physician query. Any narrowing can only come from the options object, since
        /// no other argument is sent.
        /// </summary>
        public async Task<ExchangeCollection> GetPhysiciansAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetPhysiciansAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPhysicians",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPhysiciansResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the same single options entry as GetPhysiciansAsync. Any difference between the
        /// two results therefore depends only on the action name that the delegate receives.
        /// </summary>
        public async Task<ExchangeCollection> GetPhysiciansForInputContextAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetPhysiciansForInputContextAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPhysiciansForInputContext",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPhysiciansForInputContextResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Single-options collection query following the same pattern as the other collection
        /// calls.
        /// </summary>
        public async Task<ExchangeCollection> GetSpecialismsAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetSpecialismsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetSpecialisms",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetSpecialismsResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// The general-practitioner methods that follow mirror the agency trio: unfiltered, by name
        /// and residence, and by zipcode. Each passes its options last.
        /// </summary>
        public async Task<ExchangeCollection> GetActiveGeneralPractitionersAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetActiveGeneralPractitionersAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveGeneralPractitioners",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveGeneralPractitionersResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Nullable name and residence filters, recorded as typeof(string) even when null, with
        /// options as the third entry.
        /// </summary>
        public async Task<ExchangeCollection> GetActiveGeneralPractitionersByNameAndResidenceAsync([HiXParameter(AllowNull=true)]string name, [HiXParameter(AllowNull=true)]string residence, ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetActiveGeneralPractitionersByNameAndResidenceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveGeneralPractitionersByNameAndResidence",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveGeneralPractitionersByNameAndResidenceResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("name", typeof(string), name), 
                new ActionParameterInfo("residence", typeof(string), residence), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// The zipcode filter, then options. The argument order matches the agency and dentist
        /// zipcode searches.
        /// </summary>
        public async Task<ExchangeCollection> GetActiveGeneralPractitionersByZipcodeNearMeAsync([HiXParameter(AllowNull=true)]string zipcode, ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetActiveGeneralPractitionersByZipcodeNearMeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveGeneralPractitionersByZipcodeNearMe",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveGeneralPractitionersByZipcodeNearMeResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("zipcode", typeof(string), zipcode), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// The dentist methods repeat the same three-way split of unfiltered, by name and
        /// residence, and by zipcode.
        /// </summary>
        public async Task<ExchangeCollection> GetActiveDentistsAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetActiveDentistsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveDentists",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveDentistsResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Three-entry parameter list in the same order as the agency and general-practitioner name
        /// searches.
        /// </summary>
        public async Task<ExchangeCollection> GetActiveDentistsByNameAndResidenceAsync([HiXParameter(AllowNull=true)]string name, [HiXParameter(AllowNull=true)]string residence, ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetActiveDentistsByNameAndResidenceAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveDentistsByNameAndResidence",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveDentistsByNameAndResidenceResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("name", typeof(string), name), 
                new ActionParameterInfo("residence", typeof(string), residence), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// The last of the three zipcode searches. A null zipcode is passed through, matching its
        /// AllowNull attribute.
        /// </summary>
        public async Task<ExchangeCollection> GetActiveDentistsByZipcodeNearMeAsync([HiXParameter(AllowNull=true)]string zipcode, ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetActiveDentistsByZipcodeNearMeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveDentistsByZipcodeNearMe",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetActiveDentistsByZipcodeNearMeResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("zipcode", typeof(string), zipcode), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike the other methods, this one takes no options object and returns a
        /// List&lt;HiXImageRequestResult&gt;. Because List is a reference type, a null result from
        /// the delegate passes the cast and reaches the caller as null.
        /// </summary>
        public async Task<List<HiXImageRequestResult>> GetImagesAsync(HiXImageRequestCollection request)
        {
            // The return type recorded here, typeof(List<HiXImageRequestResult>), must agree with
            // the cast below. Otherwise the declared type and the actual cast describe different
            // results.
            ActionInfo action = new ActionInfo("GetImagesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetImages",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetImagesResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("request", typeof(HiXImageRequestCollection), request)
            }, typeof(List<HiXImageRequestResult>), null);
            return (List<HiXImageRequestResult>)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// The only call with a value-type argument: houseNumber is recorded with typeof(int) next
        /// to the string postCode. No format or range check happens, so zero or a negative house
        /// number is sent as given.
        /// </summary>
        public async Task<ExchangeObject> GetAddressAsync(string postCode, int houseNumber, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetAddressAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetAddress",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetAddressResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("postCode", typeof(string), postCode), 
                new ActionParameterInfo("houseNumber", typeof(int), houseNumber), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// The postCode has no AllowNull attribute, unlike the search filters, but this proxy adds
        /// no check either way.
        /// </summary>
        public async Task<ExchangeCollection> GetPostCodeRangesAsync(string postCode, ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetPostCodeRangesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPostCodeRanges",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetPostCodeRangesResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("postCode", typeof(string), postCode), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Collection half of the holiday pair. The single-record lookup follows it and takes a
        /// reference plus view options.
        /// </summary>
        public async Task<ExchangeCollection> GetHolidaysAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetHolidaysAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHolidays",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHolidaysResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Looks up one holiday by reference, tagged with its own class id string. Otherwise it is
        /// identical to the other single-record lookups.
        /// </summary>
        public async Task<ExchangeObject> GetHolidayAsync([HiXClassId("CSZISLIB_FEESTDAG")]HiXObjectReference holidayId, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetHolidayAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHoliday",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHolidayResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("holidayId", typeof(HiXObjectReference), holidayId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Single-options collection query with no further arguments.
        /// </summary>
        public async Task<ExchangeCollection> GetDataSetsAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetDataSetsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetDataSets",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetDataSetsResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Single-record lookup by codedTermId, returning ExchangeObject.
        /// </summary>
        public async Task<ExchangeObject> GetCodedTermAsync([HiXClassId("CODELYST_CODELYST")]HiXObjectReference codedTermId, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetCodedTermAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetCodedTerm",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetCodedTermResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("codedTermId", typeof(HiXObjectReference), codedTermId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns a collection for a group reference. The HiXClassId string on zisconGroupId is
        /// the same one GetHiXGroupAsync puts on hixGroupId.
        /// </summary>
        public async Task<ExchangeCollection> GetUsersFromGroupAsync([HiXClassId("ZISCON_GROEPEN")]HiXObjectReference zisconGroupId, ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetUsersFromGroupAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetUsersFromGroup",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetUsersFromGroupResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("zisconGroupId", typeof(HiXObjectReference), zisconGroupId), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Single-user lookup by reference with view options, following the same pattern as the
        /// other lookups.
        /// </summary>
        public async Task<ExchangeObject> GetHiXUserAsync([HiXClassId("ZISCON_USER")]HiXObjectReference hixUserId, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetHiXUserAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHiXUser",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHiXUserResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("hixUserId", typeof(HiXObjectReference), hixUserId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches the group itself, where GetUsersFromGroupAsync fetches its members. Both take a
        /// reference with the same class id string.
        /// </summary>
        public async Task<ExchangeObject> GetHiXGroupAsync([HiXClassId("ZISCON_GROEPEN")]HiXObjectReference hixGroupId, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetHiXGroupAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHiXGroup",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHiXGroupResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("hixGroupId", typeof(HiXObjectReference), hixGroupId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Finds a group by a free-form searchCode string instead of a reference. An empty or null
        /// code is passed on unchanged, and whatever handles the action decides the outcome.
        /// </summary>
        public async Task<ExchangeObject> GetHiXGroupBySearchCodeAsync(string searchCode, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetHiXGroupBySearchCodeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHiXGroupBySearchCode",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHiXGroupBySearchCodeResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("searchCode", typeof(string), searchCode), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Collection half of the settings pair. GetSettingAsync below fetches one entry by
        /// reference.
        /// </summary>
        public async Task<ExchangeCollection> GetSettingsAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetSettingsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetSettings",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetSettingsResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Single-setting lookup. Its class id string differs from the one on the department and
        /// location lookups.
        /// </summary>
        public async Task<ExchangeObject> GetSettingAsync([HiXClassId("CSZISLIB_CONSSET")]HiXObjectReference settingId, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetSettingAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetSetting",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetSettingResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("settingId", typeof(HiXObjectReference), settingId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Department collection query built from the options entry alone.
        /// </summary>
        public async Task<ExchangeCollection> GetDepartmentsAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetDepartmentsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetDepartments",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetDepartmentsResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Single-department lookup by reference with view options.
        /// </summary>
        public async Task<ExchangeObject> GetDepartmentAsync([HiXClassId("CSZISLIB_AANVAFD")]HiXObjectReference departmentId, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetDepartmentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetDepartment",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetDepartmentResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("departmentId", typeof(HiXObjectReference), departmentId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Location collection query. GetHospitalLocationsAsync below takes the same single options
        /// entry under a different action name.
        /// </summary>
        public async Task<ExchangeCollection> GetLocationsAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetLocationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetLocations",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetLocationsResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Single-location lookup by reference.
        /// </summary>
        public async Task<ExchangeObject> GetLocationAsync([HiXClassId("CSZISLIB_LOCCODE")]HiXObjectReference locationId, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetLocationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetLocation",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetLocationResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("locationId", typeof(HiXObjectReference), locationId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the same argument list as GetLocationsAsync. Only the action name and URIs tell
        /// the two apart.
        /// </summary>
        public async Task<ExchangeCollection> GetHospitalLocationsAsync(ServiceQueryOptions options)
        {
            ActionInfo action = new ActionInfo("GetHospitalLocationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHospitalLocations",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetHospitalLocationsResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(action).ConfigureAwait(false);
        }

        /// <summary>
        /// Last contract method. The parameter is named tag, and the parameter list uses that
        /// literal name even though the other lookups use an Id suffix.
        /// </summary>
        public async Task<ExchangeObject> GetTagAsync([HiXClassId("MAPPING_TAGS")]HiXObjectReference tag, ServiceViewOptions options)
        {
            ActionInfo action = new ActionInfo("GetTagAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetTag",  "http://schemas.zenrenor.com/platformservices/servicecontract/IMasterDataService/GetTagResponse", new ActionParameterInfo[] 
            {
                new ActionParameterInfo("tag", typeof(HiXObjectReference), tag), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(action).ConfigureAwait(false);
        }
    }
}
