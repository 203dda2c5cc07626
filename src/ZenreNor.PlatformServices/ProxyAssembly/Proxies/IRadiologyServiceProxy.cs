/*
 * Implements the radiology service contract as a forwarding proxy. Each contract method packs a
 * call description into an ActionInfo: the method name, a request action string and its matching
 * response action string, every argument with its declared type, and the expected result type. It
 * hands that to the synchronous work delegate and casts whatever comes back to the contract's
 * return type. The two delegates are supplied once, through the constructor or the static NewProxy
 * factory, and are the only state an instance holds; being read-only, no method changes them.
 * NewProxyDelegate exposes NewProxy as a CreateServiceProxyDelegate, so a caller can build proxies
 * without naming this type. No method here checks or transforms its arguments, so validation,
 * transport and error handling all happen inside the work delegate.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies {
    /// <summary>
    /// Sealed, so no subclass can alter the forwarding behavior of the contract methods.
    /// Implementing both interfaces lets the one instance built by NewProxy be returned as an
    /// IServiceProxy and still be used as an IRadiologyService.
    /// </summary>
    public sealed class IRadiologyServiceProxy : ZenreNor.PlatformServices.Radiology.Contracts.IRadiologyService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy {
        
        /// <summary>
        /// Receives the fully described call and returns the raw result as object. Every contract
        /// method in this class calls it exactly once and then casts the result, with no try/catch
        /// around the call, so anything it throws reaches the caller of the contract method as
        /// thrown.
        /// </summary>
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
        
        /// <summary>
        /// Second delegate taken by the constructor, with the same input as _workFunc but returning
        /// a Task&lt;object&gt;. It is read-only, so the pair fixed at construction stays the same
        /// for the proxy's whole lifetime.
        /// </summary>
        private readonly System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate. This
        /// conversion compiles only while NewProxy's parameter list and return type stay compatible
        /// with that delegate type, so a change to either signature has to be matched in the other.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate() {
            // No proxy is created here; instances appear only when the returned delegate is
            // invoked with a pair of work functions.
            return NewProxy;
        }
        
        /// <summary>
        /// Builds a fresh proxy on every call, with no caching or sharing between callers, and
        /// returns it typed as IServiceProxy. Because this class also implements IRadiologyService,
        /// a cast of the result to that contract succeeds.
        /// </summary>
        public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            // Passes both delegates straight through to the constructor in the same order: the
            // synchronous one first, the Task-returning one second.
            return new ZenreNor.PlatformServices.ProxyAssembly.Proxies.IRadiologyServiceProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Stores both delegates exactly as given, without a null check. A null workFunc is not
        /// detected here; it only shows up as a NullReferenceException when the first contract
        /// method invokes it. Callers must therefore supply a non-null synchronous delegate before
        /// using the proxy.
        /// </summary>
        public IRadiologyServiceProxy(System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, System.Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            // Assigned only here, since the field is read-only; every contract method below reads
            // it and none replaces it.
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }
        
        /// <summary>
        /// Forwards a query taking a day count and query options, expecting an ExchangeCollection
        /// back. The int is not range-checked, so zero or negative counts travel to the work
        /// delegate unchanged, as do null options.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetRadiologyProcedures(int delayInNumbersOfDays, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // The ActionInfo arguments, in order: the contract method name, the request action
            // string, the response action string (the request string with Response appended), the
            // parameters in signature order, the expected result type, and a null final argument.
            // The name strings copy the C# parameter names exactly; here that is
            // delayInNumbersOfDays with an s after Number.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetRadiologyProcedures",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProcedures",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProceduresResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Explicit reference cast of the delegate's object result. A null result passes
            // through as null. A result of any other runtime type throws InvalidCastException
            // here, inside the proxy, instead of surfacing later in the caller.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Same shape as GetRadiologyProcedures, but the parameter is spelled delayInNumberOfDays,
        /// without the s, and that spelling is what goes into the ActionInfo below. Anything that
        /// reads parameters by name therefore sees a different key for these two otherwise parallel
        /// methods.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetPatientNotDeletedRadiologyProcedures(int delayInNumberOfDays, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // A new ActionInfo and parameter array are built on each call, and nothing is cached.
            // Concurrent calls on one proxy therefore share nothing but the two read-only
            // delegates.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetPatientNotDeletedRadiologyProcedures",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetPatientNotDeletedRadiologyProcedures",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetPatientNotDeletedRadiologyProceduresResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("delayInNumberOfDays", typeof(int), delayInNumberOfDays),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Same cast rule as every method here: null comes back as null, and a result of the
            // wrong type throws InvalidCastException.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes a day count, a collection reference and query options. The HiXClassIdAttribute on
        /// functionDepartments is metadata on this method's signature only. The ActionInfo built
        /// below carries each parameter's name, declared type and value, but not that attribute.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetFunctionProcedures(int delayInNumberOfDays, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("FUNCTIE_FUNCAFD")] ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference functionDepartments, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // The functionDepartments entry records the static type HiXCollectionReference through
            // typeof, not the runtime type of the value. A null reference therefore still produces
            // a fully typed entry in the array.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetFunctionProcedures",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionProcedures",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionProceduresResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("delayInNumberOfDays", typeof(int), delayInNumberOfDays),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("functionDepartments", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference), functionDepartments),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Cast and return follow the same null and wrong-type behavior as
            // GetRadiologyProcedures.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Has exactly the parameter list of GetFunctionProcedures, including the same attribute
        /// value. The method name and the two action strings placed in the ActionInfo are the only
        /// data that distinguish the two calls.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetPatientNotDeletedFunctionProcedures(int delayInNumberOfDays, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("FUNCTIE_FUNCAFD")] ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference functionDepartments, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // The three entries follow signature order: day count, departments, options.
            // Reordering the C# parameters without also reordering this array would change which
            // position each value occupies.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetPatientNotDeletedFunctionProcedures",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetPatientNotDeletedFunctionProcedures",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetPatientNotDeletedFunctionProceduresResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("delayInNumberOfDays", typeof(int), delayInNumberOfDays),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("functionDepartments", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXCollectionReference), functionDepartments),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Returns whatever collection the work delegate produced, cast to ExchangeCollection,
            // with no post-processing.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Single-object lookup. It returns ExchangeObject and takes ServiceViewOptions rather than
        /// ServiceQueryOptions, and the options entry below is typed to match. Keep that typeof
        /// aligned with the parameter type if either changes.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetRadiologyProcedure([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference procedureId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Two entries only: the procedure reference and the view options. The attribute value
            // on procedureId is not part of what is passed.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetRadiologyProcedure",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProcedure",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProcedureResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("procedureId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), procedureId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Cast to ExchangeObject. A collection type returned by the delegate here would throw
            // InvalidCastException.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Mirrors GetRadiologyProcedure, with an examination reference that carries a different
        /// HiXClassIdAttribute value. That attribute is the only difference between the two
        /// signatures apart from the names.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetRadiologyExamination([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTGEN")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference examinationId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // The parameter name string examinationId matches the C# parameter, so renaming the
            // parameter without updating this string would make the two disagree.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetRadiologyExamination",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExamination",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("examinationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), examinationId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Same cast rule: null passes through, and any type other than ExchangeObject throws.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Adds a day count between the reference and the options. The ActionInfo lists the three
        /// values in that same order, and the int is forwarded without any range check.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetRadiologyProcedureWithDelay([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference procedureId, int delayInNumbersOfDays, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // The day-count entry is named delayInNumbersOfDays, with the s, matching this
            // method's parameter spelling. That differs from the spelling used by
            // GetPatientNotDeletedRadiologyProcedures.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetRadiologyProcedureWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProcedureWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyProcedureWithDelayResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("procedureId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), procedureId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Result handling matches the single-object lookups above.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Combines the examination reference of GetRadiologyExamination with the day count of the
        /// WithDelay variant. The parameter order is reference, then days, then view options.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetRadiologyExaminationWithDelay([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTGEN")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference examinationId, int delayInNumbersOfDays, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Array entries are listed in the same order as the signature. The int is recorded
            // with typeof(int) alongside its value.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetRadiologyExaminationWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationWithDelayResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("examinationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), examinationId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Cast to ExchangeObject; null stays null.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes a procedure reference but expects an examination as the result type. The
        /// relationship between the two is resolved by the work delegate; this method only forwards
        /// the reference and the options.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetRadiologyExaminationForProcedure([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference procedureId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Only two entries, with no day count, which is what separates this call from the
            // WithDelay variant below apart from the method name.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetRadiologyExaminationForProcedure",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationForProcedure",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationForProcedureResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("procedureId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), procedureId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Explicit cast of the delegate's result, with the same failure behavior as the other
            // single-object methods.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// The day-count form of GetRadiologyExaminationForProcedure. It has the same attribute
        /// value on procedureId and places the int second, between the reference and the options.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetRadiologyExaminationForProcedureWithDelay([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference procedureId, int delayInNumbersOfDays, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Three entries, in signature order. The name and both action strings carry the
            // WithDelay suffix, which distinguishes this call from the two-parameter form.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetRadiologyExaminationForProcedureWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationForProcedureWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRadiologyExaminationForProcedureWithDelayResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("procedureId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), procedureId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Returns the delegate's result cast to ExchangeObject, with no further processing.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Has exactly the signature of GetRadiologyProcedureWithDelay, including the same
        /// HiXClassIdAttribute value on procedureId. Only the method name and action strings in the
        /// ActionInfo tell the two apart.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetFunctionProcedureWithDelay([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference procedureId, int delayInNumbersOfDays, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Parameter names and types here are identical to those of
            // GetRadiologyProcedureWithDelay. A caller that mixes up the two methods gets no
            // compile-time or proxy-side signal.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetFunctionProcedureWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionProcedureWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionProcedureWithDelayResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("procedureId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), procedureId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Same cast and null behavior as every single-object method in this class.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// The function-side counterpart of GetRadiologyExaminationWithDelay, with the same
        /// attribute value and parameter order. As with the procedure pair, the two are
        /// distinguished only by the name and action strings.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetFunctionExaminationWithDelay([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTGEN")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference examinationId, int delayInNumbersOfDays, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // The examinationId, day count and options are recorded in this order, each with its
            // declared type.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetFunctionExaminationWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationWithDelayResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("examinationId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), examinationId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // The result is cast to ExchangeObject; a null result passes through unchanged.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Has the same parameters as GetRadiologyExaminationForProcedure: a procedure reference
        /// with the same attribute value, plus view options.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetFunctionExaminationForProcedure([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference procedureId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Two entries. The name string procedureId is the same one used by the
            // procedure-lookup methods, so the name alone does not reveal which operation a given
            // entry belongs to.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetFunctionExaminationForProcedure",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationForProcedure",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationForProcedureResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("procedureId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), procedureId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Same explicit cast as its radiology counterpart.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// The day-count variant of GetFunctionExaminationForProcedure, mirroring
        /// GetRadiologyExaminationForProcedureWithDelay parameter for parameter.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetFunctionExaminationForProcedureWithDelay([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTVERR")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference procedureId, int delayInNumbersOfDays, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Three entries, in signature order: reference, day count, options.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetFunctionExaminationForProcedureWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationForProcedureWithDelay",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionExaminationForProcedureWithDelayResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("procedureId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), procedureId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("delayInNumbersOfDays", typeof(int), delayInNumbersOfDays),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Cast to ExchangeObject, with InvalidCastException on any other result type.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes one definition reference and query options and returns a collection. Like every
        /// method here, it performs no paging or filtering itself; the options are passed through
        /// as given.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetRequestTreeRootNodesForFunctionDefinition([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTAADF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference functionDefinitionId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // The definition reference is recorded as HiXObjectReference; its HiXClassIdAttribute
            // value stays on the signature and is not copied into the entry.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetRequestTreeRootNodesForFunctionDefinition",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRequestTreeRootNodesForFunctionDefinition",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRequestTreeRootNodesForFunctionDefinitionResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("functionDefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), functionDefinitionId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Returns the collection the delegate produced, cast to ExchangeCollection.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes two HiXObjectReference parameters that differ only in name, position and attribute
        /// value. A caller swapping functionDefinitionId and requestTreeNodeId compiles cleanly and
        /// is forwarded unchanged.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetRequestTreeSubNodesFromRootNodeForFunctionDefinition([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTAADF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference functionDefinitionId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UNIBOOM_NODE")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference requestTreeNodeId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Entries follow signature order: definition first, then the tree node, then options.
            // Both references carry the same declared type, so the name strings are what label
            // them.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetRequestTreeSubNodesFromRootNodeForFunctionDefinition",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRequestTreeSubNodesFromRootNodeForFunctionDefinition",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetRequestTreeSubNodesFromRootNodeForFunctionDefinitionResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("functionDefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), functionDefinitionId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("requestTreeNodeId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), requestTreeNodeId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Explicit cast, with null passing through.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// The functionRequestId parameter carries two HiXClassIdAttribute instances. The options
        /// parameter is named viewOptions here, and that name, not options, is what the ActionInfo
        /// records.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject GetFunctionRequest([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTAANV")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_ROAANV_DFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference functionRequestId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions) {
            // The second entry's name string is viewOptions, following this method's parameter
            // name rather than the options name used by earlier methods.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequestResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("functionRequestId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), functionRequestId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Result cast to ExchangeObject; the same null and wrong-type behavior as the other
            // lookups.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Uses the same two-attribute reference as GetFunctionRequest, but takes query options
        /// named queryOptions and expects a collection.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetFunctionRequestLocationLookup([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTAANV")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_ROAANV_DFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference functionRequestId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions queryOptions) {
            // The options entry is typed ServiceQueryOptions and named queryOptions, matching the
            // parameter.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetFunctionRequestLocationLookup",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequestLocationLookup",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequestLocationLookupResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("functionRequestId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), functionRequestId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("queryOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), queryOptions)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Cast to ExchangeCollection; an ExchangeObject result would throw here.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Same parameters as GetFunctionRequestLocationLookup; only the method name and the action
        /// strings differ in the ActionInfo.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetFunctionRequestItemsForFunctionRequest([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTAANV")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_ROAANV_DFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference functionRequestId, ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions queryOptions) {
            // Two entries, in the same order and with the same names as the lookup above.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetFunctionRequestItemsForFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequestItemsForFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionRequestItemsForFunctionRequestResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("functionRequestId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), functionRequestId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("queryOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), queryOptions)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Returns the delegate's collection cast to ExchangeCollection.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Forwards an update: the request reference, the post values to apply, and view options.
        /// The expected result is the closed generic
        /// ExchangeObjectWithStatus&lt;PostObjectStatus&gt;, and this method passes postValues
        /// through without inspecting it.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> UpdateFunctionRequest([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTAANV")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_ROAANV_DFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference functionRequestId, ZenreNor.PlatformServices.Shared.Protocol.PostValues postValues, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions) {
            // The result type recorded here is the closed generic type, which must match the cast
            // below. If either is changed without the other, the stated type and the actual cast
            // would disagree.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "UpdateFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateFunctionRequestResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("functionRequestId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), functionRequestId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("postValues", typeof(ZenreNor.PlatformServices.Shared.Protocol.PostValues), postValues),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>),
                    null);
            // Generic class types are invariant, so the delegate must return exactly this closed
            // type or a subclass of it. An ExchangeObjectWithStatus built over any other status
            // type throws InvalidCastException here.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Takes a definition reference and a workflow reference, the latter carrying two attribute
        /// values, plus view options. Despite creating something, it returns a plain ExchangeObject
        /// rather than a status wrapper.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject AddDraftFunctionRequest([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTAADF")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference functionRequestDefinitionId, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("ORDERCOM_ORDER")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("ORDERCOM_ORDER_DFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference workflowId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions) {
            // Three entries: definition, workflow, options. Both references share the declared
            // type HiXObjectReference, so only their names and positions distinguish them.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "AddDraftFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/AddDraftFunctionRequest",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/AddDraftFunctionRequestResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("functionRequestDefinitionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), functionRequestDefinitionId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("workflowId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), workflowId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject),
                    null);
            // Cast to ExchangeObject, unlike the update methods, which return a status wrapper.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// The only method here with a single parameter, so its parameter array holds one entry.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection GetFunctionalExaminations(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Even with one argument, the full ActionInfo shape is kept, including the response
            // action string, the result type and the null final argument.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "GetFunctionalExaminations",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionalExaminations",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/GetFunctionalExaminationsResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection),
                    null);
            // Returns the collection cast to ExchangeCollection; null stays null.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Four parameters, one of them UpdateContentItems from the radiology contracts namespace
        /// rather than the shared protocol namespace. Its entry is recorded with that declared
        /// type.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> UpdateFunctionRequestWithContentItems([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_RONTAANV")] [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_ROAANV_DFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference functionRequestId, ZenreNor.PlatformServices.Radiology.Contracts.UpdateContentItems updateContentItems, ZenreNor.PlatformServices.Shared.Protocol.PostValues postValues, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions) {
            // Entries follow signature order: reference, content items, post values, view options.
            // Neither the content items nor the post values are inspected before forwarding.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "UpdateFunctionRequestWithContentItems",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateFunctionRequestWithContentItems",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateFunctionRequestWithContentItemsResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("functionRequestId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), functionRequestId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("updateContentItems", typeof(ZenreNor.PlatformServices.Radiology.Contracts.UpdateContentItems), updateContentItems),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("postValues", typeof(ZenreNor.PlatformServices.Shared.Protocol.PostValues), postValues),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>),
                    null);
            // Same closed generic cast as UpdateFunctionRequest, with the same invariance rule on
            // the status type.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>)(this._workFunc(actionInfo)));
        }
        
        /// <summary>
        /// Has the parameters of UpdateFunctionRequestWithContentItems, but functionRequestId
        /// carries only one of the two attribute values used there. Everything passed to the work
        /// delegate is otherwise identical in shape.
        /// </summary>
        public ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus> UpdateDraftFunctionRequestWithContentItems([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("RONTGEN_ROAANV_DFT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference functionRequestId, ZenreNor.PlatformServices.Radiology.Contracts.UpdateContentItems updateContentItems, ZenreNor.PlatformServices.Shared.Protocol.PostValues postValues, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions viewOptions) {
            // Only the method name and the two action strings differ from the non-draft version's
            // ActionInfo. The attribute difference on the signature does not reach the ActionInfo.
            ZenreNor.PlatformServices.Shared.Utilities.ActionInfo actionInfo = new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo(
                    "UpdateDraftFunctionRequestWithContentItems",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateDraftFunctionRequestWithContentItems",
                    "http://schemas.zenrenor.com/platformservices/servicecontract/IRadiologyService/UpdateDraftFunctionRequestWithContentItemsResponse",
                    new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("functionRequestId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), functionRequestId),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("updateContentItems", typeof(ZenreNor.PlatformServices.Radiology.Contracts.UpdateContentItems), updateContentItems),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("postValues", typeof(ZenreNor.PlatformServices.Shared.Protocol.PostValues), postValues),
                        new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("viewOptions", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), viewOptions)},
                    typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>),
                    null);
            // Casts to ExchangeObjectWithStatus<PostObjectStatus>. A null result is returned as
            // null, and any other runtime type throws InvalidCastException.
            return ((ZenreNor.PlatformServices.Shared.Protocol.ExchangeObjectWithStatus<ZenreNor.PlatformServices.Shared.Protocol.PostObjectStatus>)(this._workFunc(actionInfo)));
        }
    }
}
