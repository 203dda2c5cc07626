/*
 * Implements IPatientRecordServiceAsync on the client: every method describes its call as an
 * ActionInfo, awaits the asynchronous delegate given at construction and casts the completed
 * result to the declared return type. Instances come from NewProxy, reached directly or through
 * the CreateServiceProxyDelegate that NewProxyDelegate returns, and both delegates are stored
 * unchanged. The operation name passed first keeps the Async suffix of the method, while the
 * request and reply action URIs use the IPatientRecordService contract names without it. Each
 * reply URI is the request URI with Response appended.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.PatientRecord.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// A client service proxy that calls the server side proxy to execute the methods called by IPatientRecordServiceAsync
    /// </summary>
    public sealed class IPatientRecordServiceAsyncProxy : IPatientRecordServiceAsync, IServiceProxy 
    {
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Invoked once per method call with the built ActionInfo; the result of its task is the
        /// untyped reply that the method casts, and a null delegate makes each such call throw
        /// NullReferenceException.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        public static CreateServiceProxyDelegate NewProxyDelegate ()
        {
            // The method group converts to CreateServiceProxyDelegate, so the parameter list of
            // NewProxy must keep matching that delegate type.
            return NewProxy;
        }

        public static IServiceProxy NewProxy (Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IPatientRecordServiceAsyncProxy (workFunc, workAsyncFunc);
        }

        public IPatientRecordServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
    
        /// <summary>
        /// Sends the post values and view options; the reply pairs an object with a
        /// PostObjectStatus.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> AddCustomPatientRecordRightAsync(PostValues postValues, ServiceViewOptions options)
        {
            // For this call the ActionInfo holds the name AddCustomPatientRecordRightAsync, a
            // request action ending in AddCustomPatientRecordRight, a reply action ending in
            // AddCustomPatientRecordRightResponse, the two parameters postValues and options, and
            // the result type ExchangeObjectWithStatus<PostObjectStatus>.
            var operationInfo = new ActionInfo("AddCustomPatientRecordRightAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/AddCustomPatientRecordRight", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/AddCustomPatientRecordRightResponse", new[]
            {
                new ActionParameterInfo("postValues", typeof(PostValues), postValues), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 
            }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
            // ConfigureAwait(false) lets the continuation run without the caller's synchronization
            // context; a faulted task rethrows its exception here, and the cast throws
            // InvalidCastException if the task yields another type.
            return (ExchangeObjectWithStatus<PostObjectStatus>)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// The HiXClassId attribute stays on the signature only; the description records the
        /// reference just as a HiXObjectReference value.
        /// </summary>
        public async Task<ExchangeObject> GetCustomPatientRecordRightAsync([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference customPatientRecordRightId, ServiceViewOptions options)
        {
            var operationInfo = new ActionInfo("GetCustomPatientRecordRightAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetCustomPatientRecordRight", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetCustomPatientRecordRightResponse", new[]
            {
                new ActionParameterInfo("customPatientRecordRightId", typeof(HiXObjectReference), customPatientRecordRightId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// The parameter array follows the signature order, so the reference comes first, then
        /// postValues, then options.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<PostObjectStatus>> UpdateCustomPatientRecordRightAsync([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference customPatientRecordRightId, PostValues postValues, ServiceViewOptions options)
        {
            var operationInfo = new ActionInfo("UpdateCustomPatientRecordRightAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/UpdateCustomPatientRecordRight", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/UpdateCustomPatientRecordRightResponse", new[]
            {
                new ActionParameterInfo("customPatientRecordRightId", typeof(HiXObjectReference), customPatientRecordRightId), 
                new ActionParameterInfo("postValues", typeof(PostValues), postValues), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 
            }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
            return (ExchangeObjectWithStatus<PostObjectStatus>)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// Builds the largest description in this class, with seven parameters in signature order;
        /// searchText is marked AllowNull and is forwarded as given, null included, and field and
        /// the other values also go in without checks.
        /// </summary>
        public async Task<ExchangeCollection> GetCustomPatientRecordRightViewFieldLookupAsync([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference objectId, ViewIdentity updateView, PostValues postValues, string field, [HiXParameter(AllowNull=true)] string searchText, LookupType lookupType, ServiceQueryOptions options)
        {
            var operationInfo = new ActionInfo("GetCustomPatientRecordRightViewFieldLookupAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetCustomPatientRecordRightViewFieldLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetCustomPatientRecordRightViewFieldLookupResponse", new[]
            {
                new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId), 
                new ActionParameterInfo("updateView", typeof(ViewIdentity), updateView), 
                new ActionParameterInfo("postValues", typeof(PostValues), postValues), 
                new ActionParameterInfo("field", typeof(string), field), 
                new ActionParameterInfo("searchText", typeof(string), searchText), 
                new ActionParameterInfo("lookupType", typeof(LookupType), lookupType), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 
            }, typeof(ExchangeCollection), null);
            // The reply is cast as a collection even though the request targets a single object
            // reference.
            return (ExchangeCollection)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// Takes a patient record reference and view options, and expects a single ExchangeObject
        /// back.
        /// </summary>
        public async Task<ExchangeObject> GetPatientRecordAsync([HiXClassId("DOSSIER_PATSDOSS")] HiXObjectReference patientRecordId, ServiceViewOptions options)
        {
            var operationInfo = new ActionInfo("GetPatientRecordAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetPatientRecord", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetPatientRecordResponse", new[]
            {
                new ActionParameterInfo("patientRecordId", typeof(HiXObjectReference), patientRecordId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// Takes only options, so the parameter array has a single entry and no object reference is
        /// sent.
        /// </summary>
        public async Task<ExchangeObject> GetGeneralPractitionerForHomecareAsync(ServiceViewOptions options)
        {
            var operationInfo = new ActionInfo("GetGeneralPractitionerForHomecareAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetGeneralPractitionerForHomecare", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetGeneralPractitionerForHomecareResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// Like GetGeneralPractitionerForHomecareAsync, only the view options go into the
        /// description.
        /// </summary>
        public async Task<ExchangeObject> GetPatientTreatmentLimitationsAsync(ServiceViewOptions options)
        {
            var operationInfo = new ActionInfo("GetPatientTreatmentLimitationsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetPatientTreatmentLimitations", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetPatientTreatmentLimitationsResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// Uses query options rather than view options, matching the collection result type.
        /// </summary>
        public async Task<ExchangeCollection> GetMyFavoriteListsAsync(ServiceQueryOptions options)
        {
            var operationInfo = new ActionInfo("GetMyFavoriteListsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetMyFavoriteLists", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetMyFavoriteListsResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// The list reference goes into the parameter array ahead of the query options.
        /// </summary>
        public async Task<ExchangeCollection> GetItemsForFavoriteListAsync([HiXClassId("DOSSIER_LIJST")] HiXObjectReference favoriteListId, ServiceQueryOptions options)
        {
            var operationInfo = new ActionInfo("GetItemsForFavoriteListAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetItemsForFavoriteList", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetItemsForFavoriteListResponse", new[]
            {
                new ActionParameterInfo("favoriteListId", typeof(HiXObjectReference), favoriteListId), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options), 
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// The reply pairs the object with a PatientRecordRetrievalStatus instead of returning a
        /// bare ExchangeObject.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<PatientRecordRetrievalStatus>> GetSingleActivePatientRecordAsync(ServiceViewOptions options)
        {
            var operationInfo = new ActionInfo("GetSingleActivePatientRecordAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetSingleActivePatientRecord", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetSingleActivePatientRecordResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 
            }, typeof(ExchangeObjectWithStatus<PatientRecordRetrievalStatus>), null);
            return (ExchangeObjectWithStatus<PatientRecordRetrievalStatus>)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// Sends the options as its only parameter and casts the reply to ExchangeObject.
        /// </summary>
        public async Task<ExchangeObject> GetOpenHomecareDossierForPatientAsync(ServiceViewOptions options)
        {
            var operationInfo = new ActionInfo("GetOpenHomecareDossierForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetOpenHomecareDossierForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetOpenHomecareDossierForPatientResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// Sends the same options-only request shape as
        /// GetHomecareTreatmentLimitationsForPatientAsync but expects a wrapper carrying a
        /// HomecareTreatmentLimitationsRetrievalStatus.
        /// </summary>
        public async Task<ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>> GetHomecareTreatmentLimitationsForPatientWithStatusAsync(ServiceViewOptions options)
        {
            var operationInfo = new ActionInfo("GetHomecareTreatmentLimitationsForPatientWithStatusAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetHomecareTreatmentLimitationsForPatientWithStatus", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetHomecareTreatmentLimitationsForPatientWithStatusResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 
            }, typeof(ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>), null);
            // The cast target must match the result type recorded in the ActionInfo above, or the
            // InvalidCastException surfaces here.
            return (ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    
        /// <summary>
        /// Plain counterpart of the status variant: the request differs only in operation name and
        /// action URIs, and the reply is a bare ExchangeObject.
        /// </summary>
        public async Task<ExchangeObject> GetHomecareTreatmentLimitationsForPatientAsync(ServiceViewOptions options)
        {
            var operationInfo = new ActionInfo("GetHomecareTreatmentLimitationsForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetHomecareTreatmentLimitationsForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetHomecareTreatmentLimitationsForPatientResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options), 
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)await _workAsyncFunc(operationInfo).ConfigureAwait(false);
        }
    }
}
