using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Measurements.Contracts.PostObjects;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

// THIS FILE IS GENERATED. CHANGES WILL BE OVERWRITTEN.

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>Provides interaction with the <see cref="IInsertedMaterialsServiceAsync"/> service</summary>
	public sealed class IInsertedMaterialsServiceAsyncProxy : IInsertedMaterialsServiceAsync, IServiceProxy
	{
        /// <summary>Gets a delegate that creates a new instance of the <see cref="IInsertedMaterialsServiceAsyncProxy"/> class</summary>
        /// <returns>Returns a delegate that creates a new instance of the <see cref="IInsertedMaterialsServiceAsyncProxy"/> class</returns>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			// Returning the method group lets a caller create this proxy without knowing its
			// concrete type; each call gives a new instance.
			return NewProxy;
		}
		
        /// <summary>Initializes a new instance of the <see cref="IInsertedMaterialsServiceAsyncProxy"/> class</summary>
        /// <param name="workFunc">Work function</param>
        /// <param name="workAsyncFunc">Work async function</param>
        /// <returns>Returns a new instance of the <see cref="IInsertedMaterialsServiceAsyncProxy"/> class</returns>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			// Both work functions are passed straight to the constructor, without validation.
			return new IInsertedMaterialsServiceAsyncProxy(workFunc, workAsyncFunc);
		}
		
        /// <summary>Initializes a new instance of the <see cref="IInsertedMaterialsServiceAsyncProxy"/> class</summary>
        /// <param name="workFunc">Work function</param>
        /// <param name="workAsyncFunc">Work async function</param>
		public IInsertedMaterialsServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			// The synchronous work function is stored but no method in this class calls it; every
			// operation goes through the async one.
			_workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
		}

        ///<summary>Returns a collection of inserted material definitions available for the given sessionId based on the provided filter parameters.</summary>
		///<param name="session">The source session to define required or disqualifying characteristics of the inserted materials</param>
		///<param name="sourceMaterials">When this argument is non-null, it provides the source material collection to be filtered based on matching the required topology to specific inserted materials. When this argument is null, the source material collection is based on all inserted materials without regard for source topology criterion or relevance</param>
		///<param name="inputTemplateIds">A collection of input template ids which can filter the source materials to only exact input template matches.</param>
		///<param name="administrationTypeIds">A collection of administration type ids which will filter the source materials by administration type.</param>
		///<param name="options">The service options determine the state of the result exchange object.</param>
        ///<returns>Returns result of <see cref="IInsertedMaterialsServiceAsync.GetInsertedMaterialDefinitionsForSessionAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeCollection> GetInsertedMaterialDefinitionsForSessionAsync([HiXClassId(ClassId = "METINGEN_MEETSESS")]HiXObjectReference session, [HiXClassId("METINGEN_INGBEMAT")] [HiXParameter(AllowNull = true)]HiXCollectionReference sourceMaterials, [HiXClassId("METINGEN_INVSJABL")] [HiXParameter(AllowNull = true)]HiXCollectionReference inputTemplateIds, [HiXClassId("METINGEN_TOEDIENSRT")] [HiXParameter(AllowNull = true)]HiXCollectionReference administrationTypeIds, ServiceQueryOptions options)
        {
            // session has no AllowNull attribute, while the three collections that follow do. The
            // order of the entries matches the method signature.
            ActionInfo actionInfo = new ActionInfo(nameof(GetInsertedMaterialDefinitionsForSessionAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetInsertedMaterialDefinitionsForSession", "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetInsertedMaterialDefinitionsForSessionResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(session), typeof(HiXObjectReference), session),
                    new ActionParameterInfo(nameof(sourceMaterials), typeof(HiXCollectionReference), sourceMaterials),
                    new ActionParameterInfo(nameof(inputTemplateIds), typeof(HiXCollectionReference), inputTemplateIds),
                    new ActionParameterInfo(nameof(administrationTypeIds), typeof(HiXCollectionReference), administrationTypeIds),
                    new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options),
                }, typeof(ExchangeCollection), null);

            // The cast relies on the work function returning an ExchangeCollection or null; any
            // other type throws InvalidCastException after the remote call has run.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        ///<summary>Returns a draft form based on the provided inserted material and current session</summary>
		///<param name="insertedMaterialDefinitionId">The object id of the inserted material which will define the material information for the returned draft form</param>
		///<param name="sessionId">Serves as the target session for the returned draft form</param>
		///<param name="options">The service options determine the state of the result exchange object.</param>
        ///<returns>Returns result of <see cref="IInsertedMaterialsServiceAsync.CreateDraftFromDefinitionAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeObject> CreateDraftFromDefinitionAsync([HiXClassId(ClassId = "METINGEN_INGBEMAT")]HiXObjectReference insertedMaterialDefinitionId, [HiXClassId(ClassId = "METINGEN_MEETSESS")]HiXObjectReference sessionId, ServiceViewOptions options)
        {
            // The definition id and the session id are both HiXObjectReference, separated only by
            // their class id attributes, so swapping the two arguments still compiles.
            ActionInfo actionInfo = new ActionInfo(nameof(CreateDraftFromDefinitionAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/CreateDraftFromDefinition", "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/CreateDraftFromDefinitionResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(insertedMaterialDefinitionId), typeof(HiXObjectReference), insertedMaterialDefinitionId),
                    new ActionParameterInfo(nameof(sessionId), typeof(HiXObjectReference), sessionId),
                    new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options),
                }, typeof(ExchangeObject), null);

            // The returned draft is what later calls work on: update, the parent and physician
            // lookups, validation and deletion each take a draft id with class id
            // METINGEN_MEASESIMD.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        ///<summary>Returns a draft form based on the passed in session inserted material instance. This acts like a CopyCase operation in Ward, instead of CreateDraft from a parent material.</summary>
		///<param name="sessionInsertedMaterialId">The object id of the session inserted material which will serve as a source to populate the draft session inserted material with its associated field values.</param>
		///<param name="options">The service options determine the state of the result exchange object.</param>
        ///<returns>Returns result of <see cref="IInsertedMaterialsServiceAsync.CreateDraftFromSessionInsertedMaterialAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeObject> CreateDraftFromSessionInsertedMaterialAsync([HiXClassId(ClassId = "METINGEN_SESSINGM")]HiXObjectReference sessionInsertedMaterialId, ServiceViewOptions options)
        {
            // No session is sent; only the existing session inserted material id and the options
            // are passed.
            ActionInfo actionInfo = new ActionInfo(nameof(CreateDraftFromSessionInsertedMaterialAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/CreateDraftFromSessionInsertedMaterial", "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/CreateDraftFromSessionInsertedMaterialResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(sessionInsertedMaterialId), typeof(HiXObjectReference), sessionInsertedMaterialId),
                    new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options),
                }, typeof(ExchangeObject), null);

            // ConfigureAwait(false) lets the continuation run on any thread, so it does not need
            // the caller's synchronization context.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        ///<summary>Gets the filtered parent material lookup collection for a draft session inserted material.</summary>
		///<param name="draftSessionInsertedMaterialId">A inserted material draft form object id of the inserted materail</param>
		///<param name="options">The service options used to limit the set of rows returned.  If this parameter is null, this service ignores Invariant, SortAscending, LookupMode, SearchText, FetchLimit, and ExchangeObjectStreamMode</param>
        ///<returns>Returns result of <see cref="IInsertedMaterialsServiceAsync.GetParentMaterialLookupCollectionForDraftMaterialAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeCollection> GetParentMaterialLookupCollectionForDraftMaterialAsync([HiXClassId(ClassId = "METINGEN_MEASESIMD")]HiXObjectReference draftSessionInsertedMaterialId, ServiceQueryOptions options)
        {
            // options is sent even when it is null; the service then ignores the query settings
            // listed in the doc comment.
            ActionInfo actionInfo = new ActionInfo(nameof(GetParentMaterialLookupCollectionForDraftMaterialAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetParentMaterialLookupCollectionForDraftMaterial", "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetParentMaterialLookupCollectionForDraftMaterialResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(draftSessionInsertedMaterialId), typeof(HiXObjectReference), draftSessionInsertedMaterialId),
                    new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options),
                }, typeof(ExchangeCollection), null);

            // The result is cast to ExchangeCollection. A different result type throws
            // InvalidCastException.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        ///<summary>Gets a physician lookup collection with suggestions based on physician-specific default settings. The suggestions are based on the user's group membership, login parameters and material's definition, the returned physicians are filtered based on the QueryOptions</summary>
		///<param name="draftSessionInsertedMaterialId">The inserted materia draft form from which the suggested collection is retrieved; used to determine the ParentMaterialId, FacilityArea, SessionMonitor and SessionTime of the suggested physicians</param>
		///<param name="fieldName">The physician field.</param>
		///<param name="options">The service options used to limit the set of rows returned.  If this parameter is null or does not the member 'Invariant', this service ignores the SortAscending and ExchangeObjectStreamMode</param>
        ///<returns>Returns result of <see cref="IInsertedMaterialsServiceAsync.GetPhysiciansLookupCollectionForDraftMaterialFieldAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeCollection> GetPhysiciansLookupCollectionForDraftMaterialFieldAsync([HiXClassId(ClassId = "METINGEN_MEASESIMD")]HiXObjectReference draftSessionInsertedMaterialId, String fieldName, ServiceQueryOptions options)
        {
            // fieldName is sent as a plain string, so a misspelt field name is not caught here and
            // is sent as it stands.
            ActionInfo actionInfo = new ActionInfo(nameof(GetPhysiciansLookupCollectionForDraftMaterialFieldAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetPhysiciansLookupCollectionForDraftMaterialField", "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/GetPhysiciansLookupCollectionForDraftMaterialFieldResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(draftSessionInsertedMaterialId), typeof(HiXObjectReference), draftSessionInsertedMaterialId),
                    new ActionParameterInfo(nameof(fieldName), typeof(String), fieldName),
                    new ActionParameterInfo(nameof(options), typeof(ServiceQueryOptions), options),
                }, typeof(ExchangeCollection), null);

            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context.
            return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        ///<summary>Updates a draft session inserted material with the given post data.</summary>
		///<param name="draftSessionInsertedMaterialId">A inserted material draft form object id of the inserted materail</param>
		///<param name="postData">A SessionInsertedMaterialPostData object which can be created based on an inserted material draft form returned by another service in this interface.</param>
		///<param name="options">The service options determine the state of the result exchange object.</param>
        ///<returns>Returns result of <see cref="IInsertedMaterialsServiceAsync.UpdateDraftSessionInsertedMaterialAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeObject> UpdateDraftSessionInsertedMaterialAsync([HiXClassId(ClassId = "METINGEN_MEASESIMD")]HiXObjectReference draftSessionInsertedMaterialId, SessionInsertedMaterialPostData postData, ServiceViewOptions options)
        {
            // postData is sent unchanged and is not checked against the draft id before the call.
            ActionInfo actionInfo = new ActionInfo(nameof(UpdateDraftSessionInsertedMaterialAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/UpdateDraftSessionInsertedMaterial", "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/UpdateDraftSessionInsertedMaterialResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(draftSessionInsertedMaterialId), typeof(HiXObjectReference), draftSessionInsertedMaterialId),
                    new ActionParameterInfo(nameof(postData), typeof(SessionInsertedMaterialPostData), postData),
                    new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options),
                }, typeof(ExchangeObject), null);

            // The returned ExchangeObject is the result of this update call.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        ///<summary>Validates and converts a draft session inserted material to a registration.</summary>
		///<param name="draftSessionInsertedMaterialId">The object id of the inserted materail draft form.</param>
		///<param name="options">The service options determine the state of the result exchange object.</param>
        ///<returns>Returns result of <see cref="IInsertedMaterialsServiceAsync.ValidateAndConvertDraftToRegistrationAsync"/></returns>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task<ExchangeObject> ValidateAndConvertDraftToRegistrationAsync([HiXClassId(ClassId = "METINGEN_MEASESIMD")]HiXObjectReference draftSessionInsertedMaterialId, ServiceViewOptions options)
        {
            // This single call both validates the draft and converts it to a registration; the
            // proxy makes no separate validation request.
            ActionInfo actionInfo = new ActionInfo(nameof(ValidateAndConvertDraftToRegistrationAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/ValidateAndConvertDraftToRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/ValidateAndConvertDraftToRegistrationResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(draftSessionInsertedMaterialId), typeof(HiXObjectReference), draftSessionInsertedMaterialId),
                    new ActionParameterInfo(nameof(options), typeof(ServiceViewOptions), options),
                }, typeof(ExchangeObject), null);

            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context.
            return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        ///<summary>Deletes a draft session inserted material.</summary>
		///<param name="draftSessionInsertedMaterialId">The object id of the inserted materail draft form.</param>
        ///<exception cref="WebServiceException">If any error occured in the webservice</exception>
        public async Task DeleteDraftSessionInsertedMaterialAsync([HiXClassId(ClassId = "METINGEN_MEASESIMD")]HiXObjectReference draftSessionInsertedMaterialId)
        {
            // typeof(void) marks that no result value is expected for this action.
            ActionInfo actionInfo = new ActionInfo(nameof(DeleteDraftSessionInsertedMaterialAsync), "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/DeleteDraftSessionInsertedMaterial", "http://schemas.zenrenor.com/platformservices/servicecontract/IInsertedMaterialsService/DeleteDraftSessionInsertedMaterialResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo(nameof(draftSessionInsertedMaterialId), typeof(HiXObjectReference), draftSessionInsertedMaterialId),
                }, typeof(void), null);

            // The awaited object is discarded. Only the completion of the task, or the exception
            // it carries, reaches the caller.
            await _workAsyncFunc(actionInfo).ConfigureAwait(false);
        }

        #region Private members

        /// <summary>
        /// The synchronous work function is stored here but never used by the methods in this
        /// class.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        #endregion
	}
}
