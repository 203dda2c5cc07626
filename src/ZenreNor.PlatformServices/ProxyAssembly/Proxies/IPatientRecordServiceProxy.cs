namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using ZenreNor.PlatformServices.PatientRecord.Contracts;
    
    #pragma warning disable 0618
    
    /// <summary>Proxy implementation for the IPatientRecordService</summary>
    public sealed class IPatientRecordServiceProxy : IPatientRecordService, IServiceProxy
    {
        /// <summary>
        /// The proxy holds no transport of its own; every synchronous operation is handed to this
        /// delegate, which performs the call and returns the raw result that each method then
        /// casts.
        /// </summary>
        private readonly Func<ActionInfo, Object> _workFunc;
        /// <summary>
        /// This asynchronous delegate is stored but no method shown here calls it, since every
        /// operation on this interface is synchronous.
        /// </summary>
        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

        /// <summary>Gets the proxy delegate</summary>
        /// <returns>The proxy delegate</returns>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The method group converts to the delegate type, so callers can register this factory
            // without naming the proxy class; its signature must keep matching NewProxy.
            return NewProxy;
        }
        
        /// <summary>Gets a new proxy</summary>
        /// <param name="workFunc">The work function</param>
        /// <param name="workAsyncFunc">The work async function</param>
        /// <returns>The proxy</returns>
        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            // Each call builds a fresh proxy around the supplied delegates, so no state is shared
            // between proxies apart from whatever those delegates capture.
            return new IPatientRecordServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>Initializes a new instance of the IPatientRecordServiceProxy class</summary>
        public IPatientRecordServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            // Neither delegate is checked for null here, so a missing delegate only shows up as an
            // exception when the first operation is invoked.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
        /// <summary>Add a custom patientrecord right</summary>
        /// <param name="postValues">The values</param>
        /// <param name="options">The options</param>
        /// <returns>The posted dossier rights with status</returns>
        public ExchangeObjectWithStatus<PostObjectStatus> AddCustomPatientRecordRight(PostValues postValues, ServiceViewOptions options)
        {
            // The action name and the request and response action URIs must match the service
            // contract namespace plus the interface and operation names; a change on one side
            // alone breaks dispatch.
            ActionInfo _actionInfo = new ActionInfo("AddCustomPatientRecordRight", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/AddCustomPatientRecordRight", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/AddCustomPatientRecordRightResponse", new[]
            {
                new ActionParameterInfo("postValues", typeof(PostValues), postValues), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
            // The cast assumes the work delegate returns an instance of the declared result type,
            // or null; any other type fails here with an InvalidCastException.
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(_actionInfo);
        }
        
        /// <summary>Gets a new custom patientrecord right</summary>
        /// <param name="customPatientRecordRightId">The id of the custompatientrecordright</param>
        /// <param name="options">The options</param>
        /// <returns>The new dossier rights with the input values</returns>
        public ExchangeObject GetCustomPatientRecordRight([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference customPatientRecordRightId, ServiceViewOptions options)
        {
            // The parameter names and their order in this array are what the work delegate sees,
            // so they must stay aligned with the contract method's parameter names.
            ActionInfo _actionInfo = new ActionInfo("GetCustomPatientRecordRight", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetCustomPatientRecordRight", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetCustomPatientRecordRightResponse", new[]
            {
                new ActionParameterInfo("customPatientRecordRightId", typeof(HiXObjectReference), customPatientRecordRightId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(_actionInfo);
        }

        /// <summary>Update custom patient record right</summary>
        /// <param name="customPatientRecordRightId">The id of the custompatientrecordright</param>
        /// <param name="postValues">The values</param>
        /// <param name="options">The options</param>
        /// <returns>The updated dossier rights with status</returns>
        public ExchangeObjectWithStatus<PostObjectStatus> UpdateCustomPatientRecordRight([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference customPatientRecordRightId, PostValues postValues, ServiceViewOptions options)
        {
            // The object id comes before the posted values, following the order of the contract
            // method signature.
            ActionInfo _actionInfo = new ActionInfo("UpdateCustomPatientRecordRight", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/UpdateCustomPatientRecordRight", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/UpdateCustomPatientRecordRightResponse", new[]
            {
                new ActionParameterInfo("customPatientRecordRightId", typeof(HiXObjectReference), customPatientRecordRightId), 
                new ActionParameterInfo("postValues", typeof(PostValues), postValues), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
            return (ExchangeObjectWithStatus<PostObjectStatus>)_workFunc(_actionInfo);
        }

        /// <summary>Get lookup values for a custompatientrecordright field</summary>
        /// <param name="objectId">The custompatientrecordright id</param>
        /// <param name="updateView">The current view</param>
        /// <param name="postValues">The current posted values</param>
        /// <param name="field">The field to get the lookup</param>
        /// <param name="searchText">The searchText</param>
        /// <param name="lookupType">The type of lookup</param>
        /// <param name="options">The query options</param>
        /// <returns>The lookup</returns>
        public ExchangeCollection GetCustomPatientRecordRightViewFieldLookup([HiXClassId("DOSSIER_RIGHTS")] HiXObjectReference objectId, ViewIdentity updateView, PostValues postValues, String field, [HiXParameter(AllowNull = true)] String searchText, LookupType lookupType, ServiceQueryOptions options)
        {
            // Only searchText is marked as allowed to be null on the contract; the other arguments
            // are forwarded as they are without any check.
            ActionInfo _actionInfo = new ActionInfo("GetCustomPatientRecordRightViewFieldLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetCustomPatientRecordRightViewFieldLookup", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetCustomPatientRecordRightViewFieldLookupResponse", new[]
            {
                new ActionParameterInfo("objectId", typeof(HiXObjectReference), objectId), 
                new ActionParameterInfo("updateView", typeof(ViewIdentity), updateView), 
                new ActionParameterInfo("postValues", typeof(PostValues), postValues), 
                new ActionParameterInfo("field", typeof(String), @field), 
                new ActionParameterInfo("searchText", typeof(String), searchText), 
                new ActionParameterInfo("lookupType", typeof(LookupType), lookupType), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(_actionInfo);
        }

        /// <summary>Retrieve a patient record</summary>
        /// <param name="patientRecordId">The id of the patient record to retrieve</param>
        /// <param name="options">The options</param>
        /// <returns>A ExchangeObject containing the patient record</returns>
        public ExchangeObject GetPatientRecord([HiXClassId("DOSSIER_PATSDOSS")] HiXObjectReference patientRecordId, ServiceViewOptions options)
        {
            // The HiXClassId attribute on the parameter marks the reference as a DOSSIER_PATSDOSS
            // object, the same class id as PatientRecordContractConstants.PatientRecord.ClassId.
            ActionInfo _actionInfo = new ActionInfo("GetPatientRecord", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetPatientRecord", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetPatientRecordResponse", new[]
            {
                new ActionParameterInfo("patientRecordId", typeof(HiXObjectReference), patientRecordId), 
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(_actionInfo);
        }

        /// <summary>Gets the general practioner for the homecare of the patient, based on the open homecare dossier</summary>
        /// <param name="options">The view options.</param>
        /// <returns>An exchange object</returns>
        public ExchangeObject GetGeneralPractitionerForHomecare(ServiceViewOptions options)
        {
            // No patient id is passed in; the patient and its open homecare dossier must come from
            // the context carried by the options or the call.
            ActionInfo _actionInfo = new ActionInfo("GetGeneralPractitionerForHomecare", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetGeneralPractitionerForHomecare", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetGeneralPractitionerForHomecareResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(_actionInfo);
        }

        /// <summary>Gets the patient treatment limitations.</summary>
        /// <param name="options">The view options.</param>
        /// <returns>An exchange object</returns>
        public ExchangeObject GetPatientTreatmentLimitations(ServiceViewOptions options)
        {
            ActionInfo _actionInfo = new ActionInfo("GetPatientTreatmentLimitations", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetPatientTreatmentLimitations", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetPatientTreatmentLimitationsResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(_actionInfo);
        }

        /// <summary>Gets a collection of all favorite lists of a user</summary>
        /// <param name="options">The options to use for querying specific information</param>
        /// <returns>A Collection of Favorite Lists</returns>
        public ExchangeCollection GetMyFavoriteLists(ServiceQueryOptions options)
        {
            // Query options are used here rather than view options, because the result is a
            // collection and not a single object.
            ActionInfo _actionInfo = new ActionInfo("GetMyFavoriteLists", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetMyFavoriteLists", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetMyFavoriteListsResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(_actionInfo);
        }

        /// <summary>Queries for all items in a FavoriteList</summary>
        /// <remarks><para>Omitting <paramref name="favoriteListId"/> will query all items in the Favorites Global List (“Alle favorieten”).</para>
        /// <para>Note: It is up to the consumer of this service operation to manually filter by type.</para></remarks>
        /// <param name="favoriteListId">The ID of the existing FavoriteList</param>
        /// <param name="options">The options to use for querying specific information</param>
        /// <returns>A Collection of FavoriteListItems</returns>
        public ExchangeCollection GetItemsForFavoriteList([HiXClassId("DOSSIER_LIJST")] HiXObjectReference favoriteListId, ServiceQueryOptions options)
        {
            // A null favoriteListId is still forwarded; the contract remarks say that omitting it
            // queries the global favourites list, and filtering by type is left to the caller.
            ActionInfo _actionInfo = new ActionInfo("GetItemsForFavoriteList", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetItemsForFavoriteList", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetItemsForFavoriteListResponse", new[]
            {
                new ActionParameterInfo("favoriteListId", typeof(HiXObjectReference), favoriteListId), 
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(_actionInfo);
        }

        /// <summary>Gets the patient's active patient record, together with its retrieval status</summary>
        /// <param name="options">The audit and filter options</param>
        /// <returns>The retrieval status and the patient record, if available</returns>
        public ExchangeObjectWithStatus<PatientRecordRetrievalStatus> GetSingleActivePatientRecord(ServiceViewOptions options)
        {
            // The status type argument tells the caller whether no record, no matching record, or
            // exactly one record was found.
            ActionInfo _actionInfo = new ActionInfo("GetSingleActivePatientRecord", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetSingleActivePatientRecord", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetSingleActivePatientRecordResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObjectWithStatus<PatientRecordRetrievalStatus>), null);
            return (ExchangeObjectWithStatus<PatientRecordRetrievalStatus>)_workFunc(_actionInfo);
        }

        /// <summary>Gets the open homecare dossier for the patient</summary>
        /// <param name="options">The view options.</param>
        /// <returns>An exchange object</returns>
        public ExchangeObject GetOpenHomecareDossierForPatient(ServiceViewOptions options)
        {
            ActionInfo _actionInfo = new ActionInfo("GetOpenHomecareDossierForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetOpenHomecareDossierForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetOpenHomecareDossierForPatientResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(_actionInfo);
        }

        /// <summary>Gets the homecare treatment limitations for the patient</summary>
        /// <param name="options">The view options.</param>
        /// <returns>An exchange object</returns>
        public ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus> GetHomecareTreatmentLimitationsForPatientWithStatus(ServiceViewOptions options)
        {
            // This status variant and the plain variant below are separate operations with
            // different action URIs, so both have to stay in line with the service.
            ActionInfo _actionInfo = new ActionInfo("GetHomecareTreatmentLimitationsForPatientWithStatus", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetHomecareTreatmentLimitationsForPatientWithStatus", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetHomecareTreatmentLimitationsForPatientWithStatusResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>), null);
            return (ExchangeObjectWithStatus<HomecareTreatmentLimitationsRetrievalStatus>)_workFunc(_actionInfo);
        }

        /// <summary>Gets the homecare treatment limitations for the patient</summary>
        /// <param name="options">The view options.</param>
        /// <returns>An exchange object</returns>
        public ExchangeObject GetHomecareTreatmentLimitationsForPatient(ServiceViewOptions options)
        {
            ActionInfo _actionInfo = new ActionInfo("GetHomecareTreatmentLimitationsForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetHomecareTreatmentLimitationsForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientRecordService/GetHomecareTreatmentLimitationsForPatientResponse", new[]
            {
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
            }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(_actionInfo);
        }
    }
}
