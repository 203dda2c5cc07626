/*
 * Implements the favorite-list service contract on the client side by turning each call into a
 * described action and handing it to an injected executor delegate. A factory, through
 * NewProxyDelegate and NewProxy, or the public constructor receives a synchronous and an
 * asynchronous delegate, which are stored once in readonly fields. Each method packs its name, the
 * request and response action identifiers, its arguments with their declared types and its return
 * type into an ActionInfo. It then calls the synchronous delegate and casts whatever object comes
 * back to the contract's return type. The proxy does no validation or transport of its own.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.PatientRecord.Contracts;


namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IFavoriteListServiceProxy : IFavoriteListService, IServiceProxy
    {
		/// <summary>
		/// Executes a described action synchronously and returns its untyped result; every contract
		/// method in this class routes through it.
		/// </summary>
		private readonly System.Func<ActionInfo, object> _workFunc;
		private readonly System.Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns NewProxy as a method group, so a registry can create this proxy through the
        /// CreateServiceProxyDelegate signature without referencing the concrete type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IFavoriteListServiceProxy(workFunc, workAsyncFunc);
        }
		
		public IFavoriteListServiceProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
        }

		public ExchangeCollection GetActiveFavoriteListItems([HiXClassId(ClassId="DOSSIER_LIJST")] HiXObjectReference favoriteList, ServiceQueryOptions options)
		{
			// Parameter entries mirror the C# signature in name and order, favoriteList then
			// options, and record the declared parameter type rather than the runtime type of the
			// value. The two action identifiers are the contract namespace plus interface and
			// method name, the second with Response appended.
			ActionInfo action = new ActionInfo("GetActiveFavoriteListItems", "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetActiveFavoriteListItems", "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetActiveFavoriteListItemsResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("favoriteList", typeof(HiXObjectReference), favoriteList)
				, new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						// A null result passes through the cast as null; an object of any other
						// type throws InvalidCastException here.
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
		public ExchangeObjectWithStatus<AddPatientToPersonalListStatus> AddPatientToPersonalList([HiXClassId("DOSSIER_LIJSTGEB")] HiXObjectReference selectedList, string description, string reason, ServiceViewOptions options)
		{
			ActionInfo action = new ActionInfo("AddPatientToPersonalList", "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/AddPatientToPersonalList", "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/AddPatientToPersonalListResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("selectedList", typeof(HiXObjectReference), selectedList)
				, new ActionParameterInfo("description", typeof(string), description)
				, new ActionParameterInfo("reason", typeof(string), reason)
				, new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
				}, typeof(ExchangeObjectWithStatus<AddPatientToPersonalListStatus>), null);
						return (ExchangeObjectWithStatus<AddPatientToPersonalListStatus>)_workFunc.Invoke(action);
		}
		
		public ExchangeCollection GetMyActiveEditableUserLists(ServiceQueryOptions options)
		{
			ActionInfo action = new ActionInfo("GetMyActiveEditableUserLists", "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetMyActiveEditableUserLists", "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetMyActiveEditableUserListsResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
		public ExchangeCollection GetMyActiveEditablePatientUserLists(ServiceQueryOptions options)
		{
			ActionInfo action = new ActionInfo("GetMyActiveEditablePatientUserLists", "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetMyActiveEditablePatientUserLists", "http://schemas.zenrenor.com/platformservices/servicecontract/IFavoriteListService/GetMyActiveEditablePatientUserListsResponse", 
				new ActionParameterInfo[] {
				new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
				}, typeof(ExchangeCollection), null);
						return (ExchangeCollection)_workFunc.Invoke(action);
		}
		
    }
}
