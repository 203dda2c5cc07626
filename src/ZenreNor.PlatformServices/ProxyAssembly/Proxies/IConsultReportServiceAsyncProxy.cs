/*
 * Implements the consult report service interface as a proxy that performs no work itself. Each
 * operation packs its call into an ActionInfo: the operation name, request and response action
 * URIs, the named and typed arguments, and the expected result type. It passes that object to the
 * async work delegate given at construction, awaits it, and casts the returned object to the
 * declared result type. Callers get instances through NewProxy, or through the delegate from
 * NewProxyDelegate, and both paths end in the constructor that stores the two delegates. Every
 * operation shown goes through the async delegate only.
 */
using System;
using System.Threading.Tasks;

using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

using ZenreNor.PlatformServices.Consult.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed, and its only state is the two readonly delegates set once in the constructor, so
    /// concurrent calls on one instance share nothing beyond those delegates and whatever they
    /// capture.
    /// </summary>
    public sealed class IConsultReportServiceAsyncProxy : IConsultReportServiceAsync, IServiceProxy
    {
        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, which
        /// compiles only because NewProxy's parameters and IServiceProxy return type match that
        /// delegate. Holders of the delegate can then create this proxy without naming its type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Builds a new proxy on each call and hands it back typed as IServiceProxy, so callers
        /// must cast to IConsultReportServiceAsync to reach the operations.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            return new IConsultReportServiceAsyncProxy(workFunc, workAsyncFunc);
        }

#region Construction and internals


        /// <summary>
        /// Stores both delegates without checking them. A null async delegate is accepted here and
        /// surfaces later as a NullReferenceException when the first operation invokes it.
        /// </summary>
        public IConsultReportServiceAsyncProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            _workFunc = workFunc; _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Synchronous work delegate: takes an ActionInfo and returns the result object directly.
        /// </summary>
        private readonly Func<ActionInfo, Object> _workFunc;

        /// <summary>
        /// Async work delegate that every operation awaits; the Object it yields must be an
        /// instance of the operation's return type, or null.
        /// </summary>
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

        #endregion Construction and internals
        
#region Operation dispatching


        /// <summary>
        /// Sets the pattern every operation repeats. The ActionInfo gets the method name, the
        /// request action URI, the response action URI (the request URI with "Response" appended),
        /// the arguments in declared order, the result type, and null as the last argument.
        /// </summary>
        public async Task<ExchangeCollection> GetPartsAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetPartsAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetParts",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsResponse",
                new [] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null
            );
            // The explicit cast passes a null result through as null and throws
            // InvalidCastException for any other type. ConfigureAwait(false) resumes without the
            // captured synchronization context, so the rest of the method must not rely on that
            // context.
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Same shape as GetPartsAsync: one query-options argument and a collection result. Only
        /// the name and the two action URIs differ.
        /// </summary>
        public async Task<ExchangeCollection> GetPartsForMobilePatientAppAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetPartsForMobilePatientAppAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForMobilePatientApp",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForMobilePatientAppResponse",
                new [] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null
            );
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Same as GetPartsAsync, but with the primary-care operation name and action URIs.
        /// </summary>
        public async Task<ExchangeCollection> GetPartsForPrimaryCareAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetPartsForPrimaryCareAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCare",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCareResponse",
                new [] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null
            );
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends three arguments in the order searchText, episodeIds, options. Each
        /// ActionParameterInfo carries only name, static type and value, so the HiXClassId
        /// attribute on episodeIds is not passed along in the ActionInfo built here.
        /// </summary>
        public async Task<ExchangeCollection> GetPartsForPrimaryCareForSearchTextAndEpisodesAsync(string searchText, [HiXClassId("DOSSIER_EPDDIAG")] HiXCollectionReference episodeIds, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetPartsForPrimaryCareForSearchTextAndEpisodesAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCareForSearchTextAndEpisodes",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCareForSearchTextAndEpisodesResponse",
                new [] { new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("episodeIds", typeof(HiXCollectionReference), episodeIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null
            );
            // Casts to ExchangeCollection like the other list operations. The delegate decides how
            // the three arguments are used, and this method does nothing with them itself.
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Secondary-care counterpart of GetPartsForPrimaryCareAsync: same parameter and result
        /// types, different name and URIs.
        /// </summary>
        public async Task<ExchangeCollection> GetPartsForSecondaryCareAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetPartsForSecondaryCareAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForSecondaryCare",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForSecondaryCareResponse",
                new [] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null
            );
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// First of the operations whose ActionInfo declares typeof(ExchangeObject) as the result,
        /// so the awaited object is cast to ExchangeObject rather than ExchangeCollection.
        /// </summary>
        public async Task<ExchangeObject> GetFilterDataForPrimaryCareAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetFilterDataForPrimaryCareAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetFilterDataForPrimaryCare",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetFilterDataForPrimaryCareResponse",
                new [] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeObject),
                null
            );
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Identical to the primary-care filter call except for the operation name and action URIs.
        /// </summary>
        public async Task<ExchangeObject> GetFilterDataForSecondaryCareAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetFilterDataForSecondaryCareAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetFilterDataForSecondaryCare",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetFilterDataForSecondaryCareResponse",
                new [] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeObject),
                null
            );
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the same single options argument as GetFilterDataForPrimaryCareAsync. The proxy
        /// tells the two apart only by the operation name and URIs.
        /// </summary>
        public async Task<ExchangeObject> GetTypedFilterDataForPrimaryCareAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetTypedFilterDataForPrimaryCareAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForPrimaryCare",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForPrimaryCareResponse",
                new [] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeObject),
                null
            );
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Secondary-care version of the typed filter call; single options argument, ExchangeObject
        /// result.
        /// </summary>
        public async Task<ExchangeObject> GetTypedFilterDataForSecondaryCareAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetTypedFilterDataForSecondaryCareAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForSecondaryCare",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForSecondaryCareResponse",
                new [] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeObject),
                null
            );
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Patient variant of the typed filter call, built exactly like the care-level variants
        /// above.
        /// </summary>
        public async Task<ExchangeObject> GetTypedFilterDataForPatientAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetTypedFilterDataForPatientAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForPatient",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForPatientResponse",
                new [] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeObject),
                null
            );
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends searchText first, then options, matching the declared parameter order. The
        /// parameter is named searchText even though the operation name says SearchTerm.
        /// </summary>
        public async Task<ExchangeCollection> GetPartsForSecondaryCareForSearchTermAsync(string searchText, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetPartsForSecondaryCareForSearchTermAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForSecondaryCareForSearchTerm",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForSecondaryCareForSearchTermResponse",
                new [] { new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null
            );
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Mirror of the secondary-care search-term call with the primary-care operation name and
        /// URIs; same argument order and collection result.
        /// </summary>
        public async Task<ExchangeCollection> GetPartsForPrimaryCareForSearchTermAsync(string searchText, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetPartsForPrimaryCareForSearchTermAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCareForSearchTerm",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCareForSearchTermResponse",
                new [] { new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null
            );
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends only the query options, so any per-user selection has to come from whatever the
        /// work delegate receives beyond this ActionInfo.
        /// </summary>
        public async Task<ExchangeCollection> GetMySearchHistoryAsync(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetMySearchHistoryAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetMySearchHistory",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetMySearchHistoryResponse",
                new [] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null
            );
            return (ExchangeCollection) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Takes ServiceViewOptions rather than ServiceQueryOptions and records that type in the
        /// ActionParameterInfo. The object reference is sent under the name registrationPartId, and
        /// its HiXClassId attribute is not included in the ActionInfo.
        /// </summary>
        public async Task<ExchangeObject> GetPartObjectAsync([HiXClassId("CONSULT_REGPART")] HiXObjectReference registrationPartId, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetPartObjectAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartObject",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetPartObjectResponse",
                new [] { new ActionParameterInfo("registrationPartId", typeof(HiXObjectReference), registrationPartId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null
            );
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        /// <summary>
        /// Only operation here with view options as its sole argument. It returns a single
        /// ExchangeObject cast from the awaited result, like the other ExchangeObject operations.
        /// </summary>
        public async Task<ExchangeObject> GetMyCareInstanceTypeAsync(ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo
            (
                "GetMyCareInstanceTypeAsync",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetMyCareInstanceType",
                "http://schemas.zenrenor.example/platformservices/servicecontract/IConsultReportService/GetMyCareInstanceTypeResponse",
                new [] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null
            );
            return (ExchangeObject) await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

#endregion Operation dispatching

    }
}
