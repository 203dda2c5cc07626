/*
 * Implements the worksetting service contract on the client side by describing each call as an
 * action and passing it to an injected executor. The factory pair NewProxyDelegate and NewProxy,
 * or the constructor directly, supplies the delegates that the instance keeps for its whole life.
 * Every method builds an ActionInfo holding the method name, the request and response action
 * identifiers, each argument with its declared type, and the expected return type. It then runs
 * that description through the synchronous delegate and casts the result. Methods differ only in
 * these descriptions and share no mutable state, so the proxy imposes no order on calls.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.PatientRecord.Contracts;


namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IWorksettingServiceProxy : IWorksettingService, IServiceProxy
    {
		/// <summary>
		/// Synchronous executor supplied at construction; it receives the fully described action
		/// and returns the raw result object, which each method casts to its contract type.
		/// </summary>
		private readonly System.Func<ActionInfo, object> _workFunc;
		private readonly System.Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Hands out NewProxy as a CreateServiceProxyDelegate so callers can build this proxy from
        /// a delegate lookup instead of naming the class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IWorksettingServiceProxy(workFunc, workAsyncFunc);
        }
		
		/// <summary>
		/// Stores both delegates unchanged; the fields are readonly, so the instance keeps the same
		/// executors for its lifetime.
		/// </summary>
		public IWorksettingServiceProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
        }

		public ExchangeObject GetPatientGenericDossier(ServiceViewOptions options)
		{
			// Single-object calls declare ServiceViewOptions and return ExchangeObject, while list
			// calls declare ServiceQueryOptions and return ExchangeCollection. The ActionInfo
			// records both types, so the executor sees them without inspecting values.
			ActionInfo action = new ActionInfo("GetPatientGenericDossier", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetPatientGenericDossier", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetPatientGenericDossierResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				}, typeof(ExchangeObject), null);
						// The cast follows the return type recorded in the ActionInfo; a result of
						// another type throws InvalidCastException, and a null result comes back
						// as null.
						return (ExchangeObject)_workFunc.Invoke(action);
		}
		
		public ExchangeCollection GetPatientGenericDossiers(ServiceQueryOptions options)
		{
			ActionInfo action = new ActionInfo("GetPatientGenericDossiers", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetPatientGenericDossiers", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetPatientGenericDossiersResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
		public ExchangeCollection GetMyWorksettings(ServiceQueryOptions options)
		{
			// Options is the only argument, so the action carries a one-entry parameter array, as
			// do the other option-only calls in this class.
			ActionInfo action = new ActionInfo("GetMyWorksettings", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetMyWorksettings", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetMyWorksettingsResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
		public ExchangeCollection GetMyViewsettings(ServiceQueryOptions options)
		{
			ActionInfo action = new ActionInfo("GetMyViewsettings", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetMyViewsettings", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetMyViewsettingsResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
		public ExchangeCollection GetMyFilledViewsettingsForPatient(ServiceQueryOptions options)
		{
			ActionInfo action = new ActionInfo("GetMyFilledViewsettingsForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetMyFilledViewsettingsForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetMyFilledViewsettingsForPatientResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
		/// <summary>
		/// CurrentWorksetting is marked AllowNull, and the proxy forwards a null reference as the
		/// parameter value without substituting anything.
		/// </summary>
		public ExchangeObject GetMyPreferredWorksettingForPatient([HiXParameter(AllowNull=true)] [HiXClassId(ClassId="DOSSIER_WERKSETTING")] HiXObjectReference currentWorksetting, ServiceViewOptions options)
		{
			// Parameter entries keep the signature order, currentWorksetting then options. The
			// names are string literals, so renaming a C# parameter does not change the name sent
			// in the action.
			ActionInfo action = new ActionInfo("GetMyPreferredWorksettingForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetMyPreferredWorksettingForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetMyPreferredWorksettingForPatientResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("currentWorksetting", typeof(HiXObjectReference), currentWorksetting)
				, new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				}, typeof(ExchangeObject), null);
						return (ExchangeObject)_workFunc.Invoke(action);
		}
		
		public ExchangeObject GetWorksettingObject([HiXClassId(ClassId="DOSSIER_WERKSETTING")] HiXObjectReference worksetting, ServiceViewOptions options)
		{
			// Like GetWorksettingObjects below, this takes a worksetting reference, but it
			// declares ServiceViewOptions and expects one ExchangeObject. The two actions
			// therefore carry different option and result types.
			ActionInfo action = new ActionInfo("GetWorksettingObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetWorksettingObject", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetWorksettingObjectResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting)
				, new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				}, typeof(ExchangeObject), null);
						return (ExchangeObject)_workFunc.Invoke(action);
		}
		
		public ExchangeCollection GetWorksettingObjects([HiXClassId(ClassId="DOSSIER_WERKSETTING")] HiXObjectReference worksetting, ServiceQueryOptions options)
		{
			ActionInfo action = new ActionInfo("GetWorksettingObjects", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetWorksettingObjects", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetWorksettingObjectsResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting)
				, new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
		public ExchangeCollection GetFavorites([HiXClassId(ClassId="DOSSIER_WERKSETTING")] HiXObjectReference worksetting, [HiXParameter(AllowNull=true)] [HiXClassId(ClassId="DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, ServiceQueryOptions options)
		{
			// WorksettingObject carries the AllowNull marker while worksetting does not; the proxy
			// itself treats both alike and passes whichever value it receives.
			ActionInfo action = new ActionInfo("GetFavorites", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetFavorites", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetFavoritesResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting)
				, new ActionParameterInfo("worksettingObject", typeof(HiXObjectReference), worksettingObject)
				, new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
		public ExchangeCollection GetDefaultStartActions([HiXClassId(ClassId="DOSSIER_WERKSETTING")] HiXObjectReference worksetting, [HiXParameter(AllowNull=true)] [HiXClassId(ClassId="DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, System.Collections.Generic.List<HiXObjectReference> subContextObjects, ServiceQueryOptions options)
		{
			// SubContextObjects is described with its closed generic List type; an empty list and
			// a null reference are both forwarded as given, since the proxy does not inspect the
			// value.
			ActionInfo action = new ActionInfo("GetDefaultStartActions", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetDefaultStartActions", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetDefaultStartActionsResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting)
				, new ActionParameterInfo("worksettingObject", typeof(HiXObjectReference), worksettingObject)
				, new ActionParameterInfo("subContextObjects", typeof(System.Collections.Generic.List<HiXObjectReference>), subContextObjects)
				, new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
		public ExchangeCollection GetActions([HiXClassId(ClassId="DOSSIER_WERKSETTING")] HiXObjectReference worksetting, [HiXParameter(AllowNull=true)] [HiXClassId(ClassId="DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, System.Collections.Generic.List<HiXObjectReference> subContextObjects, ServiceQueryOptions options)
		{
			// Same four parameters as GetDefaultStartActions; only the method name and the two
			// action identifiers differ, for example GetActions paired with GetActionsResponse,
			// and that is what lets the executor tell the calls apart.
			ActionInfo action = new ActionInfo("GetActions", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetActions", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetActionsResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting)
				, new ActionParameterInfo("worksettingObject", typeof(HiXObjectReference), worksettingObject)
				, new ActionParameterInfo("subContextObjects", typeof(System.Collections.Generic.List<HiXObjectReference>), subContextObjects)
				, new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
		public ExchangeCollection GetOverviews([HiXClassId(ClassId="DOSSIER_WERKSETTING")] HiXObjectReference worksetting, [HiXParameter(AllowNull=true)] [HiXClassId(ClassId="DOSSIER_WSOBJECT")] HiXObjectReference worksettingObject, System.Collections.Generic.List<HiXObjectReference> subContextObjects, ServiceQueryOptions options)
		{
			// Third method with this parameter shape; its name and action identifiers are the only
			// things that separate it from GetActions, so they must stay consistent with the
			// contract.
			ActionInfo action = new ActionInfo("GetOverviews", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetOverviews", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetOverviewsResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("worksetting", typeof(HiXObjectReference), worksetting)
				, new ActionParameterInfo("worksettingObject", typeof(HiXObjectReference), worksettingObject)
				, new ActionParameterInfo("subContextObjects", typeof(System.Collections.Generic.List<HiXObjectReference>), subContextObjects)
				, new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
		public ExchangeObject GetPreferredActiveGenericDossierForPractitioner([HiXClassId(ClassId="CSZISLIB_ARTS")] HiXObjectReference practitioner, ServiceViewOptions options)
		{
			// Practitioner uses the same HiXObjectReference type as the worksetting references.
			// Only the HiXClassId attribute on the signature distinguishes the class, and that
			// attribute is not passed into the ActionParameterInfo.
			ActionInfo action = new ActionInfo("GetPreferredActiveGenericDossierForPractitioner", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetPreferredActiveGenericDossierForPractitioner", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorksettingService/GetPreferredActiveGenericDossierForPractitionerResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("practitioner", typeof(HiXObjectReference), practitioner)
				, new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				}, typeof(ExchangeObject), null);
						// Returns a single ExchangeObject rather than a collection, matching the
						// typeof(ExchangeObject) recorded as the action's result type.
						return (ExchangeObject)_workFunc.Invoke(action);
		}
		
    }
}
