/*
 * Implements the activity plan service contract by turning each call into an ActionInfo descriptor
 * and handing it to a delegate supplied at construction, so the proxy itself only packages calls.
 * Each method records the operation name, a request and a response action URI, its arguments with
 * their declared types and the expected result type. It then invokes the synchronous work delegate
 * and casts what comes back. The static factory members let callers create instances through a
 * CreateServiceProxyDelegate without naming this class. The constructor stores both delegates
 * without checks, so a null work delegate fails only when a method runs.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Nursing.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	public sealed class IActivityPlanServiceProxy : IActivityPlanService, IServiceProxy
	{
		/// <summary>
		/// Receives every packaged call and returns its result as object; each method casts that
		/// result to its own return type, so the delegate has to return an instance of that type,
		/// or null for reference results.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		
		/// <summary>
		/// Asynchronous counterpart that takes the same ActionInfo and yields a task of the result;
		/// it is kept exactly as passed in.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
		
		/// <summary>
		/// Converts the NewProxy method group to the factory delegate, so a caller holding only the
		/// two work delegates can build a proxy.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return (CreateServiceProxyDelegate)NewProxy;
		}
		
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IActivityPlanServiceProxy(workFunc, workAsyncFunc);
		}
		
		public IActivityPlanServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			this._workFunc = workFunc;
			this._workAsyncFunc = workAsyncFunc;
		}
		
		
		public ExchangeCollection GetNursingActivitiesForPatient([HiXClassIdAttribute(ClassId="VPK_CAVIEW")] HiXObjectReference selectedView, [HiXClassIdAttribute(ClassId="VPK_DIENST")] HiXObjectReference shift, bool groupByCategory, bool hideCompletedActivities, System.DateTime startDateTime, System.DateTime endDateTime, ServiceQueryOptions options)
		{
			// Arguments are listed in signature order, each with its declared type, so the
			// receiver keeps type information even when a value is null.
			ActionInfo action = new ActionInfo("GetNursingActivitiesForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/GetNursingActivitiesForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/GetNursingActivitiesForPatientResponse", new ActionParameterInfo[] {
						new ActionParameterInfo("selectedView", typeof(HiXObjectReference), selectedView),
						new ActionParameterInfo("shift", typeof(HiXObjectReference), shift),
						new ActionParameterInfo("groupByCategory", typeof(bool), groupByCategory),
						new ActionParameterInfo("hideCompletedActivities", typeof(bool), hideCompletedActivities),
						new ActionParameterInfo("startDateTime", typeof(System.DateTime), startDateTime),
						new ActionParameterInfo("endDateTime", typeof(System.DateTime), endDateTime),
						new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			// A null result passes through the reference cast unchanged, while an object of
			// another type throws InvalidCastException.
			return (ExchangeCollection)this._workFunc(action);
		}
		
		public bool IsUserAllowedToMoveActivities()
		{
			// With no arguments an empty array is passed, and the final argument is false here
			// where the other methods pass null.
			ActionInfo action = new ActionInfo("IsUserAllowedToMoveActivities", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/IsUserAllowedToMoveActivities", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/IsUserAllowedToMoveActivitiesResponse", new ActionParameterInfo[0], typeof(bool), false);
			// This unboxes the result, so a null result throws NullReferenceException and a
			// non-bool result throws InvalidCastException.
			return (bool)this._workFunc(action);
		}
		
		public ExchangeCollection MoveActivities([HiXClassIdAttribute("VPK_ACTIV")] HiXCollectionReference activitiesToMove, System.DateTime toDate, ServiceQueryOptions options)
		{
			ActionInfo action = new ActionInfo("MoveActivities", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/MoveActivities", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/MoveActivitiesResponse", new ActionParameterInfo[] {
						new ActionParameterInfo("activitiesToMove", typeof(HiXCollectionReference), activitiesToMove),
						new ActionParameterInfo("toDate", typeof(System.DateTime), toDate),
						new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)}, typeof(ExchangeCollection), null);
			return (ExchangeCollection)this._workFunc(action);
		}
		
		public ExchangeObject UpdateActivity([HiXClassIdAttribute("VPK_ACTIV")] HiXObjectReference activity, [HiXClassIdAttribute("VPK_DIENST")] [HiXParameterAttribute(AllowNull=true)] [HiXClassIdAttribute(ClassId="VPK_DIENST")] HiXObjectReference shift, [HiXParameterAttribute(AllowNull=true)] string description, [HiXParameterAttribute(AllowNull=true)] System.Nullable<System.DateTime> toDateTime, ServiceViewOptions options)
		{
			// The shift, description and toDateTime arguments accept null. toDateTime is described
			// as Nullable<DateTime> explicitly because an empty nullable boxes to plain null and
			// carries no type of its own.
			ActionInfo action = new ActionInfo("UpdateActivity", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/UpdateActivity", "http://schemas.zenrenor.com/platformservices/servicecontract/IActivityPlanService/UpdateActivityResponse", new ActionParameterInfo[] {
						new ActionParameterInfo("activity", typeof(HiXObjectReference), activity),
						new ActionParameterInfo("shift", typeof(HiXObjectReference), shift),
						new ActionParameterInfo("description", typeof(string), description),
						new ActionParameterInfo("toDateTime", typeof(System.Nullable<System.DateTime>), toDateTime),
						new ActionParameterInfo("options", typeof(ServiceViewOptions), options)}, typeof(ExchangeObject), null);
			return (ExchangeObject)this._workFunc(action);
		}
	}
}
