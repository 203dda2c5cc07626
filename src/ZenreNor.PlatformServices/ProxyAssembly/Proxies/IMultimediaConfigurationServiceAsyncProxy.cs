/*
 * Implements the asynchronous multimedia configuration contract by turning each call into an
 * ActionInfo descriptor and handing it to an injected async dispatch function. Whatever object
 * that function produces is cast to the method's declared return type. Every method follows this
 * same path: it builds the descriptor, awaits `_workAsyncFunc`, and casts the result. The two
 * dispatch functions are the only state and are fixed at construction, so calls need no particular
 * order and share nothing else. Instances come from the constructor or from the static `NewProxy`
 * factory, whose shape matches `CreateServiceProxyDelegate`.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.MultiMedia.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed and implementing both the service contract and IServiceProxy, so the same instance
    /// can be handed out as either type.
    /// </summary>
    public sealed class IMultimediaConfigurationServiceAsyncProxy : IMultimediaConfigurationServiceAsync, IServiceProxy
    {
        /// <summary>
        ///     This method returns a CreateServiceProxyDelegate. Use this delegate to create
        ///     an instance of this service proxy.
        /// </summary>
        /// <returns>A delegate of type CreateServiceProxyDelegate</returns>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group `NewProxy` converts to the delegate only because its parameter list
            // and return type match `CreateServiceProxyDelegate`. Changing `NewProxy`'s signature
            // breaks this line at compile time.
            return NewProxy;
        }

        /// <summary>
        ///     This method returns a new instance of this service proxy.
        /// </summary>
        /// <param name="workFunc">A service dispatch Func</param>
        /// <param name="workAsyncFunc">An async service dispatch Func</param>
        /// <returns>An instance of this service proxy</returns>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // No argument checks happen here or in the constructor. A null `workAsyncFunc` is
            // accepted and only fails with a NullReferenceException on the first service call.
            return new IMultimediaConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Kept alongside the async function and required by the constructor, but none of the
        /// methods in this class invoke it.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Every method sends its request through this function. Its awaited object is the raw
        /// result that each method casts.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Stores both delegates as given, with no copying or wrapping. The proxy behaves exactly
        /// as the supplied functions do.
        /// </summary>
        public IMultimediaConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
            this._workAsyncFunc = workAsyncFunc;
        }

        public async Task<ExchangeCollection> GetBodyPartsAsync(ServiceQueryOptions options)
        {
            // ActionInfo receives the method name, the request and response action URIs, the
            // parameter list, the expected result type and a trailing null. Each parameter entry
            // uses `typeof` for its declared type rather than the value's runtime type, so a null
            // `options` is still described as ServiceQueryOptions.
            var actionInfo = new ActionInfo("GetBodyPartsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetBodyParts", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetBodyPartsResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
            // ConfigureAwait(false) lets the cast below run without returning to the caller's
            // synchronization context. This avoids a deadlock when a caller blocks on the returned
            // task from a UI or single-threaded context. If the dispatcher's task faults, await
            // rethrows that exception to the caller. If the dispatcher returns a null task,
            // awaiting it throws a NullReferenceException.
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            // The explicit cast throws InvalidCastException, surfaced through the returned task,
            // when the dispatcher yields an object of another type. A null result passes through
            // as null.
            return (ExchangeCollection)result;
        }

        public async Task<ExchangeCollection> GetLateralitiesAsync(ServiceQueryOptions options)
        {
            // Same request shape as `GetBodyPartsAsync`; only the method name and action URIs
            // differ.
            var actionInfo = new ActionInfo("GetLateralitiesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetLateralities", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetLateralitiesResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeCollection)result;
        }

        public async Task<ExchangeObject> GetCategoryAsync([HiXClassId("MULTIMED_MULTCATE")] HiXObjectReference objectId, ServiceViewOptions options)
        {
            // Two parameter entries are listed in the same order as the method signature. The
            // HiXClassId attribute on `objectId` is not copied into the ActionInfo; only the name,
            // declared type and value are.
            var actionInfo = new ActionInfo("GetCategoryAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetCategory", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetCategoryResponse", new[] { new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId) , new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            // Awaited the same way as the collection queries, but this result is expected to be a
            // single ExchangeObject rather than a collection.
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeObject)result;
        }

        public async Task<ExchangeObject> GetSubCategoryAsync([HiXClassId("MULTIMED_SUBCATGO")] HiXObjectReference objectId, ServiceViewOptions options)
        {
            // Identical in form to `GetCategoryAsync`, but the action URIs name GetSubCategory and
            // the parameter carries a different class id attribute.
            var actionInfo = new ActionInfo("GetSubCategoryAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetSubCategory", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetSubCategoryResponse", new[] { new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId) , new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeObject)result;
        }

        public async Task<ExchangeCollection> GetCategoriesAsync(ServiceQueryOptions options)
        {
            // Collection query with a single options argument, following the same build, await and
            // cast steps as `GetBodyPartsAsync`.
            var actionInfo = new ActionInfo("GetCategoriesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetCategories", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetCategoriesResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeCollection)result;
        }

        public async Task<ExchangeCollection> GetMultimediaConfigurationsAsync(ServiceQueryOptions options)
        {
            // The method name and action URIs are literal strings with no compile-time link to the
            // method itself. Renaming the method leaves these values unchanged.
            var actionInfo = new ActionInfo("GetMultimediaConfigurationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaConfigurations", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaConfigurationsResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeCollection)result;
        }

        public async Task<ExchangeCollection> SearchMultimediaConfigurationsAsync([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options)
        {
            // `searchText` may be null by its attribute. Because its entry records
            // typeof(System.String) explicitly, the descriptor still carries a type when the value
            // is null.
            var actionInfo = new ActionInfo("SearchMultimediaConfigurationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/SearchMultimediaConfigurations", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/SearchMultimediaConfigurationsResponse", new[] { new ActionParameterInfo("searchText", typeof(System.String), searchText) , new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            // An empty or null search text reaches the dispatcher unchanged; any handling of it
            // happens there, not in the proxy.
            return (ExchangeCollection)result;
        }

        public async Task<ExchangeObject> GetMultimediaConfigurationAsync([HiXClassId("MULTIMED_MULCONF")] HiXObjectReference multimediaConfigurationId, ServiceViewOptions options)
        {
            // Single-object lookup whose parameter entry is named `multimediaConfigurationId`,
            // matching the method's own parameter name.
            var actionInfo = new ActionInfo("GetMultimediaConfigurationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaConfiguration", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaConfigurationResponse", new[] { new ActionParameterInfo("multimediaConfigurationId", typeof(HiXObjectReference), multimediaConfigurationId) , new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeObject)result;
        }

        public async Task<ExchangeCollection> GetMultimediaDocumentTypesAsync(ServiceQueryOptions options)
        {
            // Collection query following the same pattern as the other options-only methods.
            var actionInfo = new ActionInfo("GetMultimediaDocumentTypesAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaDocumentTypes", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaDocumentTypesResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeCollection)result;
        }

        public async Task<ExchangeObject> GetMultimediaDocumentTypeAsync([HiXClassId("MULTIMED_DOCUTYPE")] HiXObjectReference multimediaDocumentTypeId, ServiceViewOptions options)
        {
            // Same two-entry layout as the other single-object lookups, keyed by
            // `multimediaDocumentTypeId`.
            var actionInfo = new ActionInfo("GetMultimediaDocumentTypeAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaDocumentType", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaDocumentTypeResponse", new[] { new ActionParameterInfo("multimediaDocumentTypeId", typeof(HiXObjectReference), multimediaDocumentTypeId) , new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeObject)result;
        }

        public async Task<ExchangeCollection> GetMultimediaGroupsAsync(ServiceQueryOptions options)
        {
            // Options-only collection query; the ActionInfo is rebuilt on every call, so no
            // descriptor is shared between calls.
            var actionInfo = new ActionInfo("GetMultimediaGroupsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaGroups", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaGroupsResponse", new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeCollection)result;
        }

        public async Task<ExchangeObject> GetMultimediaGroupAsync([HiXClassId("MULTIMED_MEDIAGROUPS")] HiXObjectReference objectId, ServiceViewOptions options)
        {
            // Uses the parameter name `objectId`, like the category lookups, rather than a
            // type-specific name. The entry name written here is whatever the method's parameter
            // is called.
            var actionInfo = new ActionInfo("GetMultimediaGroupAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaGroup", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaGroupResponse", new[] { new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId) , new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeObject)result;
        }

        public async Task<ExchangeObject> GetMultimediaActionAsync([HiXClassId("MULTIMED_MOBILEACTNS")] HiXObjectReference multimediaActionId, ServiceViewOptions options)
        {
            // Single-object lookup keyed by `multimediaActionId`, with the usual ExchangeObject
            // result type passed to ActionInfo.
            var actionInfo = new ActionInfo("GetMultimediaActionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaAction", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaActionResponse", new[] { new ActionParameterInfo("multimediaActionId", typeof(HiXObjectReference), multimediaActionId) , new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeObject)result;
        }

        public async Task<ExchangeObject> GetMultimediaStandardDocumentAsync([HiXClassId("MULTIMED_OTAPDATA")] HiXObjectReference multimediaOtapDataId, ServiceViewOptions options)
        {
            // The parameter entry is named `multimediaOtapDataId` while the method and URIs say
            // StandardDocument. Each string is passed exactly as written.
            var actionInfo = new ActionInfo("GetMultimediaStandardDocumentAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaStandardDocument", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaStandardDocumentResponse", new[] { new ActionParameterInfo("multimediaOtapDataId", typeof(HiXObjectReference), multimediaOtapDataId) , new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            return (ExchangeObject)result;
        }

        public async Task<ExchangeObject> GetMultimediaStandardDocumentByAccessionAsync([HiXClassId("NUT_DISH")] HiXObjectReference accessionId, ServiceViewOptions options)
        {
            // Same result type as `GetMultimediaStandardDocumentAsync`, but the lookup key is
            // `accessionId` with its own class id attribute. Only its name, declared type and
            // value enter the ActionInfo.
            var actionInfo = new ActionInfo("GetMultimediaStandardDocumentByAccessionAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaStandardDocumentByAccession", "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaStandardDocumentByAccessionResponse", new[] { new ActionParameterInfo("accessionId", typeof(HiXObjectReference), accessionId) , new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
            var result = await this._workAsyncFunc(actionInfo).ConfigureAwait(false);

            // As in every method, a mismatched result type surfaces as InvalidCastException from
            // the awaited task, not from the dispatcher.
            return (ExchangeObject)result;
        }
    }
}
