/*
 * Turns each call on the admittance service contract into a description of the call and hands that
 * description to a delegate supplied from outside, which does the actual work. Every contract
 * method follows the same steps. It builds an ActionInfo from the operation name, an action string
 * and a reply string, its arguments (each with a name, a declared type and a value) in signature
 * order, and the declared return type. It then passes that ActionInfo to the stored synchronous
 * work delegate and casts the object it returns to the method's return type. The proxy holds no
 * other state. The static NewProxy factory, also exposed through NewProxyDelegate, is one way to
 * build it; the public constructor is the other.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	using System;
	
	
    /// <summary>
    /// Implements both the admittance contract and IServiceProxy, so one instance can be handed out
    /// under either interface. Its only state is the two readonly delegates set at construction, so
    /// an instance never changes which work delegate it calls. It adds no logic of its own:
    /// whatever validation, transport or error handling happens is up to the delegate passed in.
    /// </summary>
    public sealed class IAdmittanceServiceProxy : ZenreNor.PlatformServices.Admittance.Contracts.IAdmittanceService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
		
		/// <summary>
		/// Receives the ActionInfo built by a contract method and returns that call's result as a
		/// plain object. Every contract method in this class routes through this delegate and then
		/// casts its return value. So the delegate must hand back an instance of the declared
		/// return type, or null where a reference type is declared. Returning anything else makes
		/// the caller's cast throw.
		/// </summary>
		private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
		
		/// <summary>
		/// Asynchronous counterpart with the same ActionInfo input, yielding a Task of object. Like
		/// _workFunc it is readonly, so it is fixed from construction for the life of the proxy.
		/// </summary>
		private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;
		
		/// <summary>
		/// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so a registry
		/// can create proxies without knowing this concrete type. The conversion compiles only
		/// while NewProxy's parameter list and return type fit that delegate. Changing NewProxy's
		/// signature breaks this line first.
		/// </summary>
		public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}
		
		/// <summary>
		/// Factory whose shape matches CreateServiceProxyDelegate. It returns the new proxy typed
		/// as IServiceProxy. A caller that needs the admittance contract must cast the result; the
		/// cast succeeds because this class implements both interfaces.
		/// </summary>
		public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			return new IAdmittanceServiceProxy(workFunc, workAsyncFunc);
		}
		
		/// <summary>
		/// Stores both delegates exactly as given and checks neither of them. If workFunc is null,
		/// nothing fails here: the first contract method that invokes it throws a
		/// NullReferenceException instead.
		/// </summary>
		public IAdmittanceServiceProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}
		
        /// <summary>
        /// Describes the call as an ActionInfo with, in order: the operation name; the action
        /// string (the shared contract namespace followed by the operation name); the reply string
        /// (the same plus "Response"); one entry per argument; the declared result type; and a
        /// final argument. That final argument is null for reference results and false for bool
        /// results in this class. The HiXClassIdAttribute on admissionPeriodId carries
        /// "OPNAME_OPNMUT", but nothing in this class reads it; the reference is forwarded whatever
        /// it holds.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetAdmittancePeriod([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OPNAME_OPNMUT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference admissionPeriodId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAdmittancePeriod", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriod", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("admissionPeriodId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), admissionPeriodId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// A reference-type cast: a null result comes back as null, and an object of any type
			// other than ExchangeObject throws InvalidCastException here rather than inside the
			// delegate.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(action));
        }
        
        /// <summary>
        /// Same two-argument shape as GetAdmittancePeriod but with a different operation name and
        /// class id "OPNAME_OPNAME" on admittanceId. The parameter names in the ActionInfo entries
        /// are literal strings that match the C# parameter names. Renaming a parameter in the
        /// signature does not update them, so keep both in step.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetAdmittance([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OPNAME_OPNAME")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference admittanceId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAdmittance", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittance", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittanceResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("admittanceId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), admittanceId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// Returns whatever ExchangeObject the delegate produced, unchanged. The proxy neither
			// copies nor inspects it.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(action));
        }
        
        /// <summary>
        /// Packs the sortDirection enum value alongside the query options. An enum value is boxed
        /// as its own enum type, and the entry's declared type is typeof(SortDirection). Any value,
        /// including one outside the defined enum members, is forwarded as is.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAdmissions(ZenreNor.PlatformServices.Shared.Protocol.SortDirection sortDirection, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAdmissions", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmissions", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmissionsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("sortDirection", typeof(ZenreNor.PlatformServices.Shared.Protocol.SortDirection), sortDirection),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Collection results use the same cast rule as single objects: null passes through and
			// any non-ExchangeCollection result throws InvalidCastException.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// The only argument is the query options, so the ActionInfo parameter array holds exactly
        /// one entry. There is no filter argument of any kind; anything that narrows the result has
        /// to arrive inside options.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAdmittanceHistory(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAdmittanceHistory", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittanceHistory", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittanceHistoryResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Casts the delegate's result to ExchangeCollection, as the other collection-returning
			// methods do.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// Three entries in signature order: sortDirection, hixOverviewId (class id
        /// "OVZGEN_OVZGEN"), then options. Code that reads the ActionInfo entries by position
        /// depends on this order matching the signature, so any reordering must happen in both
        /// places.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAdmissionsWithOverview(ZenreNor.PlatformServices.Shared.Protocol.SortDirection sortDirection, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OVZGEN_OVZGEN")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference hixOverviewId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAdmissionsWithOverview", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmissionsWithOverview", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmissionsWithOverviewResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("sortDirection", typeof(ZenreNor.PlatformServices.Shared.Protocol.SortDirection), sortDirection),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("hixOverviewId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), hixOverviewId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Null or a mismatched result type behaves as in the other ExchangeCollection casts.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// departmentId carries HiXParameterAttribute with AllowNull set to true. That marks null
        /// as an accepted value at the contract level. The proxy forwards a null reference as the
        /// entry's value just as it forwards a real one, and performs no substitution.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAdmittancePeriodsForDepartment([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OPNAME_AFDELING")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference departmentId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAdmittancePeriodsForDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForDepartmentResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("departmentId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), departmentId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// The result is returned to the caller without further processing.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// Five entries in signature order. Three of them are object references, each marked
        /// AllowNull and given its own class id: wardId with "OPNAME_AFDELING", physicianId with
        /// "CSZISLIB_ARTS" and specialismId with "CSZISLIB_SPEC". The includeCoPractitioners flag
        /// goes in as a boxed bool declared as typeof(bool), so false is sent as an explicit value,
        /// not left out. With all three references null, the call still goes through with three
        /// null entries.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAdmittancePeriodsForAdmittanceFilter([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OPNAME_AFDELING")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference wardId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference physicianId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference specialismId, bool includeCoPractitioners, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAdmittancePeriodsForAdmittanceFilter", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForAdmittanceFilter", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForAdmittanceFilterResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wardId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), wardId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("physicianId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), physicianId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("specialismId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), specialismId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("includeCoPractitioners", typeof(bool), includeCoPractitioners),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Same ExchangeCollection cast as the other filtered queries.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// numberOfDaysToIncludeDischarges is boxed as an int and forwarded unchecked. Zero,
        /// negative and very large values all reach the delegate exactly as passed, for example -1
        /// arrives as -1. Any range rule must be enforced on the delegate's side.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetClinicalPatients(int numberOfDaysToIncludeDischarges, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetClinicalPatients", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetClinicalPatients", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetClinicalPatientsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("numberOfDaysToIncludeDischarges", typeof(int), numberOfDaysToIncludeDischarges),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Casts the delegate's result to ExchangeCollection, with the same null and
			// type-mismatch behaviour as above.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }

        /// <summary>
        /// Single-object lookup keyed by departmentId with class id "OPNAME_AFDELING". Unlike
        /// GetAdmittancePeriodsForDepartment, this parameter carries no AllowNull marker, although
        /// the proxy itself forwards a null reference all the same.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetDepartment([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OPNAME_AFDELING")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference departmentId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetDepartmentResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("departmentId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), departmentId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// A null result is returned as null to the caller; an object of another type raises
			// InvalidCastException here.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(action));
        }
        
        /// <summary>
        /// Takes only view options, so the ActionInfo holds a single entry. Which department is
        /// returned is decided entirely by the delegate's side, with no identifier passed from
        /// here.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetLastSelectedDepartment(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetLastSelectedDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetLastSelectedDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetLastSelectedDepartmentResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// Casts the delegate's result to ExchangeObject, like the other single-object lookups.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(action));
        }
        
        /// <summary>
        /// Here the AllowNull marker sits on the options argument itself, not on an identifier. A
        /// null options value is therefore part of the contract and is forwarded as a null entry
        /// value.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMyAdmissionDepartments([ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMyAdmissionDepartments", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetMyAdmissionDepartments", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetMyAdmissionDepartmentsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Casts the delegate's result to ExchangeCollection, as the other collection methods
			// do.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// Takes query options, not view options, yet declares a single ExchangeObject as its
        /// result. The ActionInfo's declared type and the cast below must both stay ExchangeObject
        /// for the two to agree.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetWaitingRoomFromAdmittance([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OPNAME_OPNAME")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference admittanceId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetWaitingRoomFromAdmittance", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWaitingRoomFromAdmittance", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWaitingRoomFromAdmittanceResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("admittanceId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), admittanceId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// Returns the ExchangeObject produced by the delegate, or null.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(action));
        }
        
        /// <summary>
        /// The first bool-returning operation: the ActionInfo gets typeof(bool) as its declared
        /// type and false as its final argument, where reference-returning methods pass null.
        /// </summary>
        public bool MovePatientToLocation([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OPNAME_OPNAME")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference admittanceId) {
			var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("MovePatientToLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/MovePatientToLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/MovePatientToLocationResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("admittanceId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), admittanceId)}, typeof(bool), false);
			// Unboxing to bool is stricter than a reference cast. A null result throws
			// NullReferenceException, and a boxed value of any other type throws
			// InvalidCastException. The delegate must return a boxed bool for this to succeed.
			return (bool)(this._workFunc(action));
        }
        
        /// <summary>
        /// Sends only departmentId (class id "OPNAME_AFDELING") and expects a bool back, with false
        /// as the final ActionInfo argument, like the other bool operations.
        /// </summary>
        public bool SaveLastSelectedDepartment([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OPNAME_AFDELING")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference departmentId) {
			var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SaveLastSelectedDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/SaveLastSelectedDepartment", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/SaveLastSelectedDepartmentResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("departmentId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), departmentId)}, typeof(bool), false);
			// Same unboxing rule as MovePatientToLocation: null or a non-bool result throws here.
			return (bool)(this._workFunc(action));
        }
        
        /// <summary>
        /// One-entry ActionInfo carrying only the query options; no admittance identifier is passed
        /// from this side.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetPractitionerForCurrentAdmittance(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetPractitionerForCurrentAdmittance", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetPractitionerForCurrentAdmittance", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetPractitionerForCurrentAdmittanceResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// Casts the delegate's result to ExchangeObject.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(action));
        }
        
        /// <summary>
        /// Sends only the query options. The "current user" scope is not supplied by the proxy, so
        /// it must come from whatever context the delegate uses.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetWardLocationsForCurrentUser(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetWardLocationsForCurrentUser", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocationsForCurrentUser", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocationsForCurrentUserResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Casts the delegate's result to ExchangeCollection.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// organisationalUnitIds is a HiXCollectionReference, not a single object reference, and
        /// its entry is declared with that type. It has class id "OPNAME_EENHEID" and no AllowNull
        /// marker. The proxy forwards the collection reference as given without looking at its
        /// contents, so an empty or null collection reaches the delegate unchanged.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetWardLocationsForOrganisationalUnits([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OPNAME_EENHEID")] ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference organisationalUnitIds, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetWardLocationsForOrganisationalUnits", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocationsForOrganisationalUnits", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocationsForOrganisationalUnitsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("organisationalUnitIds", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference), organisationalUnitIds),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Casts the delegate's result to ExchangeCollection.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// A single AllowNull wardLocationId with class id "CSZISLIB_LOCATION", plus options. A
        /// null wardLocationId is sent as a null entry value.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAdmittancePeriodsForWardLocation([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference wardLocationId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAdmittancePeriodsForWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForWardLocationResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wardLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), wardLocationId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Casts the delegate's result to ExchangeCollection.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// Takes the same five arguments in the same order as
        /// GetAdmittancePeriodsForAdmittanceFilter, except that the first reference is a location
        /// ("CSZISLIB_LOCATION") rather than a ward class id. Only the operation name and the first
        /// argument's name distinguish the two ActionInfos.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAdmittancePeriodsForWardLocationPhysicianAndSpecialism([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference wardLocationId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference physicianId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference specialismId, bool includeCoPractitioners, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAdmittancePeriodsForWardLocationPhysicianAndSpecialism", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForWardLocationPhysicianAndSpecialism", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsForWardLocationPhysicianAndSpecialismResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wardLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), wardLocationId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("physicianId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), physicianId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("specialismId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), specialismId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("includeCoPractitioners", typeof(bool), includeCoPractitioners),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Casts the delegate's result to ExchangeCollection.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// Builds an ActionInfo identical to the previous method's, entry for entry, except for the
        /// operation name and the action and reply strings. Any difference in the results, such as
        /// ordering, comes from the delegate's handling of the operation name, not from anything
        /// the proxy sends.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialism([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference wardLocationId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference physicianId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference specialismId, bool includeCoPractitioners, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialism", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialism", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetSortedAdmittancePeriodsForWardLocationPhysicianAndSpecialismResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wardLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), wardLocationId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("physicianId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), physicianId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("specialismId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), specialismId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("includeCoPractitioners", typeof(bool), includeCoPractitioners),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Casts the delegate's result to ExchangeCollection.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// Extends the previous shape with a second flag, includePlannedAdmittances, placed after
        /// includeCoPractitioners and before options, for six entries in total. Both flags are
        /// always sent as explicit boxed bools; for example, passing true and false yields entries
        /// holding true and false, not one entry.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittances([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference wardLocationId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_ARTS")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference physicianId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_SPEC")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference specialismId, bool includeCoPractitioners, bool includePlannedAdmittances, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittances", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittances", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetAdmittancePeriodsWithWardLocationPhysicianAndSpecialismCoPractitionersAndPlannedAdmittancesResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wardLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), wardLocationId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("physicianId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), physicianId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("specialismId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), specialismId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("includeCoPractitioners", typeof(bool), includeCoPractitioners),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("includePlannedAdmittances", typeof(bool), includePlannedAdmittances),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Casts the delegate's result to ExchangeCollection.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// Single-object lookup by wardLocationId. Unlike the period queries, this parameter has no
        /// AllowNull marker, but a null is still forwarded by the proxy.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetWardLocation([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference wardLocationId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetWardLocationResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wardLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), wardLocationId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// Casts the delegate's result to ExchangeObject.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(action));
        }
        
        /// <summary>
        /// Takes only view options, the location counterpart of GetLastSelectedDepartment, with a
        /// single ActionInfo entry.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetLastSelectedWardLocation(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetLastSelectedWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetLastSelectedWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetLastSelectedWardLocationResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);
			// Casts the delegate's result to ExchangeObject.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(action));
        }
        
        /// <summary>
        /// Sends wardLocationId alone and expects a bool, with false as the final ActionInfo
        /// argument.
        /// </summary>
        public bool SaveLastSelectedWardLocation([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference wardLocationId) {
			var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("SaveLastSelectedWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/SaveLastSelectedWardLocation", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/SaveLastSelectedWardLocationResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wardLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), wardLocationId)}, typeof(bool), false);
			// Unboxes the result: null or a non-bool value throws here, as with the other bool
			// operations.
			return (bool)(this._workFunc(action));
        }
        
        /// <summary>
        /// The declared result is a BedOccupationResultModel from the admittance models, not an
        /// Exchange type. The ActionInfo's declared type and the cast below both name it and must
        /// change together. includePlanned sits between the location and the options.
        /// </summary>
        public ZenreNor.PlatformServices.Admittance.Contracts.Models.BedOccupationResultModel GetBedOccupationForWard([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference wardLocationId, bool includePlanned, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetBedOccupationForWard", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetBedOccupationForWard", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetBedOccupationForWardResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wardLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), wardLocationId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("includePlanned", typeof(bool), includePlanned),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Admittance.Contracts.Models.BedOccupationResultModel), null);
			// A reference cast: null passes through, and any object that is not a
			// BedOccupationResultModel throws InvalidCastException.
			return (ZenreNor.PlatformServices.Admittance.Contracts.Models.BedOccupationResultModel)(this._workFunc(action));
        }
        
        /// <summary>
        /// Void operation: the ActionInfo's declared type is typeof(void) and its final argument is
        /// null. bedLocationId is the single entry.
        /// </summary>
        public void AddToMyBeds([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference bedLocationId) {
			var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("AddToMyBeds", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/AddToMyBeds", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/AddToMyBedsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("bedLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), bedLocationId)}, typeof(void), null);
			// The delegate's return value is discarded, so only an exception thrown by the
			// delegate can signal failure to the caller.
			this._workFunc(action);
        }
        
        /// <summary>
        /// Mirrors AddToMyBeds with a different operation name: one bedLocationId entry,
        /// typeof(void) as the declared type, null as the final argument.
        /// </summary>
        public void DeleteFromMyBeds([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference bedLocationId) {
			var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("DeleteFromMyBeds", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/DeleteFromMyBeds", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/DeleteFromMyBedsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("bedLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), bedLocationId)}, typeof(void), null);
			// The delegate's return value is ignored here as well.
			this._workFunc(action);
        }
        
        /// <summary>
        /// Two collection references, both with class id "CSZISLIB_LOCATION", sent in order as
        /// bedsToAddIds then bedsToRemoveIds. Neither is marked AllowNull. The proxy does not
        /// compare the two, so the same bed appearing in both reaches the delegate unchanged.
        /// </summary>
        public bool ChangeMyBedCollection([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference bedsToAddIds, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference bedsToRemoveIds) {
			var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("ChangeMyBedCollection", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/ChangeMyBedCollection", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/ChangeMyBedCollectionResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("bedsToAddIds", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference), bedsToAddIds),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("bedsToRemoveIds", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference), bedsToRemoveIds)}, typeof(bool), false);
			// Unboxes the bool result: null or a non-bool value throws here.
			return (bool)(this._workFunc(action));
        }
        
        /// <summary>
        /// Options-only query with one entry; any context that narrows the result is not passed
        /// from this side.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetMyOrganisationalUnitsForContext(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMyOrganisationalUnitsForContext", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetMyOrganisationalUnitsForContext", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetMyOrganisationalUnitsForContextResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);
			// Casts the delegate's result to ExchangeCollection.
			return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(action));
        }
        
        /// <summary>
        /// Both identifiers are marked AllowNull: organisationalUnitIds (a collection with class id
        /// "OPNAME_EENHEID") and wardLocationId ("CSZISLIB_LOCATION"). Either or both may be
        /// forwarded as null. The four entries are, in order, the units, the location,
        /// includePlanned and options.
        /// </summary>
        public ZenreNor.PlatformServices.Admittance.Contracts.Models.BedOccupationResultModel GetBedOccupationForOrganisationalUnits([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("OPNAME_EENHEID")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference organisationalUnitIds, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("CSZISLIB_LOCATION")] [ZenreNor.PlatformServices.Shared.Protocol.HiXParameterAttribute(AllowNull=true)] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference wardLocationId, bool includePlanned, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            var action = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetBedOccupationForOrganisationalUnits", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetBedOccupationForOrganisationalUnits", "http://schemas.zenrenor.com/platformservices/servicecontract/IAdmittanceService/GetBedOccupationForOrganisationalUnitsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("organisationalUnitIds", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference), organisationalUnitIds),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("wardLocationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), wardLocationId),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("includePlanned", typeof(bool), includePlanned),
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(ZenreNor.PlatformServices.Admittance.Contracts.Models.BedOccupationResultModel), null);
			// Casts the delegate's result to BedOccupationResultModel, with the same rule as
			// GetBedOccupationForWard: null passes through and any other type throws
			// InvalidCastException.
			return (ZenreNor.PlatformServices.Admittance.Contracts.Models.BedOccupationResultModel)(this._workFunc(action));
        }
    }
}
