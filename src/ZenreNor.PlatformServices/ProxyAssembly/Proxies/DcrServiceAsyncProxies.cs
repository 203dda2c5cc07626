/*
 * Provides two client-side proxies for asynchronous service contracts, where no method does the
 * work itself and each one turns its call into a description handed to an injected executor. Each
 * method builds an ActionInfo holding the method name, the request and response action URIs, one
 * ActionParameterInfo per argument (name, declared type, value) and the expected result type. It
 * passes that to the async work delegate, awaits it and casts the returned object to the method's
 * return type. A factory obtains a CreateServiceProxyDelegate from NewProxyDelegate, and that
 * delegate calls NewProxy with the executor pair to build an instance.
 */
#pragma warning disable 660, 661
#pragma warning disable 1591
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies {
    using System;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// Proxy for the primary-care contract; its two operations share the same parameter shape and
    /// differ only in their names and action URIs.
    /// </summary>
    public sealed class IDcrPrimaryCareServiceAsyncProxy : global::ZenreNor.PlatformServices.DCR.Contracts.IDcrPrimaryCareServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy {
        
        /// <summary>
        /// Synchronous executor delegate supplied at construction and kept read-only for the
        /// proxy's lifetime.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;

        /// <summary>
        /// Asynchronous executor that every operation in this class forwards its ActionInfo to;
        /// whatever object it yields becomes the method result after a cast.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns a fresh delegate bound to the static NewProxy, so a caller can create proxies of
        /// this type without referencing the class directly.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate() {
            return new global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate(NewProxy);
        }

        /// <summary>
        /// Signature matches CreateServiceProxyDelegate, which is what lets NewProxyDelegate wrap
        /// it; the instance is returned typed as IServiceProxy.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            return new IDcrPrimaryCareServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores both delegates without checks; if the async delegate is null, the first operation
        /// call throws NullReferenceException when it invokes it, not at construction.
        /// </summary>
        public IDcrPrimaryCareServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Requests episodes from fromDate onward, with activeOnly and the query options forwarded
        /// unchanged; no argument is validated or converted here.
        /// </summary>
        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetPrimaryCareEpisodesAsync(DateTime fromDate, bool activeOnly, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // The first argument keeps the Async suffix, while both action URIs use the bare
            // operation name, with "Response" appended for the reply action; the final argument is
            // null for every operation in this file.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetPrimaryCareEpisodesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrPrimaryCareService/GetPrimaryCareEpisodes", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrPrimaryCareService/GetPrimaryCareEpisodesResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] 
                {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fromDate", typeof(DateTime), fromDate),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("activeOnly", typeof(bool), activeOnly),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);

            // ConfigureAwait(false) lets the cast run without returning to the caller's
            // synchronization context; a result of another type throws InvalidCastException here.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)( await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Same inputs as GetPrimaryCareEpisodesAsync, so a caller can switch between the two
        /// operations without changing arguments.
        /// </summary>
        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetAttentionsAsync(DateTime fromDate, bool activeOnly, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Worked example: for this method the request action ends in
            // "IDcrPrimaryCareService/GetAttentions" and the response action ends in
            // "GetAttentionsResponse". Parameter entries follow the signature order: fromDate,
            // activeOnly, options.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetAttentionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrPrimaryCareService/GetAttentions", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrPrimaryCareService/GetAttentionsResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] 
                {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("fromDate", typeof(DateTime), fromDate),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("activeOnly", typeof(bool), activeOnly),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);

            // The declared result type in ActionInfo and this cast both name ExchangeCollection,
            // so the two must change together if the contract's return type changes.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)( await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
    }

    /// <summary>
    /// Proxy for the registration-configuration contract; it follows the same build, forward, await
    /// and cast pattern, with some operations returning a single ExchangeObject instead of a
    /// collection.
    /// </summary>
    public sealed class IDcrRegistrationConfigurationServiceAsyncProxy : global::ZenreNor.PlatformServices.DCR.Contracts.IDcrRegistrationConfigurationServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy {
        
        /// <summary>
        /// Synchronous executor, held exactly as in the primary-care proxy.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;

        /// <summary>
        /// Asynchronous executor that each of the seven operations below calls exactly once per
        /// invocation.
        /// </summary>
        private readonly global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Factory hook identical in shape to the primary-care proxy's, bound to this class's own
        /// NewProxy.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate() {
            return new global::ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate(NewProxy);
        }

        /// <summary>
        /// Builds an instance from the executor pair and returns it through the IServiceProxy
        /// interface.
        /// </summary>
        public static global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            return new IDcrRegistrationConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// No argument checks; ordering does not matter since each field is written once and never
        /// reassigned.
        /// </summary>
        public IDcrRegistrationConfigurationServiceAsyncProxy(global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, global::System.Func<global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc) {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// The HiXClassIdAttribute on the reference parameter carries a class identifier string; it
        /// is not copied into ActionInfo, so it is only observable through reflection on this
        /// method.
        /// </summary>
        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetCodedTermsAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(@"DOSSIER_DIAGRELS")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationTypeCode, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Two parameter entries, reference then options. Each entry carries typeof of the
            // declared type, so a null argument still travels with a known type.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetCodedTermsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetCodedTerms", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetCodedTermsResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] 
                {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationTypeCode", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationTypeCode),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);

            // Awaits the executor and casts its object to ExchangeCollection, which is handed to
            // the caller.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)( await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Adds a free-text search string ahead of the same reference and options that
        /// GetCodedTermsAsync takes.
        /// </summary>
        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetCodedTermsBySearchQueryAsync(string searchTerms, [global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(@"DOSSIER_DIAGRELS")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationTypeCode, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // searchTerms is forwarded as given. A null or empty string is still packaged with
            // typeof(string), and any interpretation of it is left to the executor.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetCodedTermsBySearchQueryAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetCodedTermsBySearchQuery", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetCodedTermsBySearchQueryResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] 
                {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("searchTerms", typeof(string), searchTerms),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationTypeCode", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationTypeCode),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);

            // Same await and cast as GetCodedTermsAsync, since both declare ExchangeCollection as
            // the result type.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)( await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Single-object lookup: it takes ServiceViewOptions rather than ServiceQueryOptions, and
        /// both the declared result type and the cast use ExchangeObject.
        /// </summary>
        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetRegistrationTypeAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(@"DOSSIER_DIAGRELS")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationType, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // The options entry is typed as ServiceViewOptions to match the parameter; the
            // declared result type here is ExchangeObject.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetRegistrationTypeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetRegistrationType", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetRegistrationTypeResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] 
                {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationType", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationType),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);

            // Casts to ExchangeObject; an executor returning a collection for this action throws
            // InvalidCastException here.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)( await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Options is the only input, so the ActionParameterInfo array has one element.
        /// </summary>
        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetRegistrationTypesAsync(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // The parameter array holds just the options entry; its name must stay "options" to
            // match the other operations' entries.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetRegistrationTypesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetRegistrationTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetRegistrationTypesResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);

            // Result is cast to ExchangeCollection after the executor completes.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)( await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Same one-argument shape as GetRegistrationTypesAsync; only the method name and action
        /// URIs set it apart.
        /// </summary>
        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetMasterRegistrationTypesAsync(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // The action URIs use "GetMasterRegistrationTypes" under the
            // registration-configuration contract path.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMasterRegistrationTypesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetMasterRegistrationTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetMasterRegistrationTypesResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);

            // Awaited without the caller's context, then cast to ExchangeCollection.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)( await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Listing operation with only query options, mirroring the two listing methods above.
        /// </summary>
        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetDcrRegistrationStatusesAsync(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options) {
            // Single options entry; the request action takes the bare operation name and the
            // response action adds "Response".
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetDcrRegistrationStatusesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetDcrRegistrationStatuses", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetDcrRegistrationStatusesResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), null);

            // The cast target matches the ExchangeCollection type declared in the ActionInfo
            // above.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)( await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Single-status lookup; its reference parameter carries a different HiXClassIdAttribute
        /// value than the registration-type parameters.
        /// </summary>
        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetDcrRegistrationStatusAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(@"DCR_DIAGSTATUS")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationStatus, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Two entries, registrationStatus then ViewOptions, with ExchangeObject as the
            // declared result type.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetDcrRegistrationStatusAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetDcrRegistrationStatus", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetDcrRegistrationStatusResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] 
                {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationStatus", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationStatus),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);

            // Casts the executor's object to ExchangeObject for the caller.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)( await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }

        /// <summary>
        /// Shares its parameter name and types with GetRegistrationTypeAsync, but the
        /// HiXClassIdAttribute string differs, so the two are not interchangeable where that
        /// attribute is read.
        /// </summary>
        public async System.Threading.Tasks.Task<global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetMasterRegistrationTypeAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(@"DOSSIER_DRMASTER")] global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference registrationType, global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options) {
            // Request and response actions use "GetMasterRegistrationType"; the parameter order is
            // the reference, then the view options.
            var actionInfo = new global::ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetMasterRegistrationTypeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetMasterRegistrationType", "http://schemas.zenrenor.com/platformservices/servicecontract/IDcrRegistrationConfigurationService/GetMasterRegistrationTypeResponse", new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] 
                {
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("registrationType", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), registrationType),
                        new global::ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options)}, typeof(global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), null);

            // Final await and cast, identical in form to GetRegistrationTypeAsync's.
            return (global::ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)( await this._workAsyncFunc(actionInfo).ConfigureAwait(false));
        }
    }
}
#pragma warning restore 1591
