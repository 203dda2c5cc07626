/*
 * Forwards each call on the asynchronous workspace service contract to a delegate supplied at
 * construction, doing no work of its own. Every method packs its name, a request and a response
 * action identifier, its arguments as name/type/value entries and its expected result type into an
 * ActionInfo. It hands that to the async delegate, awaits it and casts the returned object to the
 * contract's result type. NewProxy and the delegate returned by NewProxyDelegate let a caller hold
 * a CreateServiceProxyDelegate that yields instances typed as IServiceProxy. Nothing is kept
 * between calls beyond the two delegates fixed at construction.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    public sealed class IWorkspaceServiceAsyncProxy : ZenreNor.PlatformServices.PatientRecord.Contracts.IWorkspaceServiceAsync, IServiceProxy
    {
	    private readonly Func<ActionInfo, object> _workFunc;
	    /// <summary>
	    /// Every contract method in this class routes through this delegate. The object it
	    /// completes with must be the method's declared result type or null, or the cast after the
	    /// await throws InvalidCastException.
	    /// </summary>
	    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

	    /// <summary>
	    /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so that
	    /// delegate type's signature must keep matching NewProxy's two delegate parameters and
	    /// IServiceProxy return type.
	    /// </summary>
	    public static CreateServiceProxyDelegate NewProxyDelegate()
	    {
	        return NewProxy;
        }

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IWorkspaceServiceAsyncProxy(workFunc, workAsyncFunc);
        }

		/// <summary>
		/// Stores both delegates as given with no checks, so a null async delegate shows up only
		/// when a contract method invokes it.
		/// </summary>
		public IWorkspaceServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
        }

		public async Task<ExchangeCollection> GetWorkspacePatientsAsync([HiXClassId(ClassId = "DOSSIER_WSDATEOPTION")] HiXObjectReference workspaceDateFilterOption, [HiXParameter(AllowNull = true)] DateTime? customDate, [HiXClassId(ClassId = "DOSSIER_CDTYPE")] HiXObjectReference counterDefinitionType, [HiXClassId(ClassId = "DOSSIER_WCFILTER")] HiXCollectionReference counters, [HiXClassId(ClassId = "DOSSIER_WSDEF")] HiXObjectReference workspaceDefinition, ServiceQueryOptions options)
		{
			// Each argument is recorded with its name and declared type in signature order, so a
			// null reference or a customDate without a value still carries its type. The expected
			// result type is passed too, and the final argument is null.
			ActionInfo actionInfo = new ActionInfo("GetWorkspacePatientsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspacePatients", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspacePatientsResponse", new ActionParameterInfo[] { new ActionParameterInfo("workspaceDateFilterOption", typeof(HiXObjectReference), workspaceDateFilterOption), new ActionParameterInfo("customDate", typeof(DateTime?), customDate), new ActionParameterInfo("counterDefinitionType", typeof(HiXObjectReference), counterDefinitionType), new ActionParameterInfo("counters", typeof(HiXCollectionReference), counters), new ActionParameterInfo("workspaceDefinition", typeof(HiXObjectReference), workspaceDefinition), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			// ConfigureAwait(false) lets the continuation run without returning to the caller's
			// synchronization context. The cast only reinterprets the object the delegate
			// produced, and a null result passes through as null.
			return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		public async Task<ExchangeCollection> GetWorkspaceItemsForPatientAsync([HiXClassId(ClassId = "DOSSIER_WSPATIENT")] HiXObjectReference workspacePatientObject, ServiceQueryOptions options)
		{
			// The action name passed first keeps the Async suffix, while both action identifiers
			// use the operation name without it; every method here follows this pattern.
			ActionInfo actionInfo = new ActionInfo("GetWorkspaceItemsForPatientAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceItemsForPatient", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceItemsForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("workspacePatientObject", typeof(HiXObjectReference), workspacePatientObject), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Unlike the collection queries, this single-item lookup takes ServiceViewOptions and
		/// declares ExchangeObject as its result type, so the delegate must complete with an
		/// ExchangeObject.
		/// </summary>
		public async Task<ExchangeObject> GetWorkspaceItemAsync([HiXClassId(ClassId = "DOSSIER_WSITEM")] HiXObjectReference workspaceItem, ServiceViewOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetWorkspaceItemAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceItem", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceItemResponse", new ActionParameterInfo[] { new ActionParameterInfo("workspaceItem", typeof(HiXObjectReference), workspaceItem), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Only the workspace definition and the query options are forwarded, as a two-entry
		/// parameter array.
		/// </summary>
		public async Task<ExchangeCollection> GetMyCounterDefinitionTypeFilterOptionsAsync([HiXClassId(ClassId = "DOSSIER_WSDEF")] HiXObjectReference workspaceDefinition, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetMyCounterDefinitionTypeFilterOptionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetMyCounterDefinitionTypeFilterOptions", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetMyCounterDefinitionTypeFilterOptionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("workspaceDefinition", typeof(HiXObjectReference), workspaceDefinition), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// With options as its only argument, the parameter array holds a single entry.
		/// </summary>
		public async Task<ExchangeCollection> GetWorkspaceDateFilterOptionsAsync(ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetWorkspaceDateFilterOptionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceDateFilterOptions", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceDateFilterOptionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes the same arguments as GetWorkspacePatientsAsync except the counters collection, in
		/// the same relative order.
		/// </summary>
		public async Task<ExchangeCollection> GetCounterFilterOptionsAsync([HiXClassId(ClassId = "DOSSIER_WSDATEOPTION")] HiXObjectReference workspaceDateFilterOption, [HiXParameter(AllowNull = true)] DateTime? customDate, [HiXClassId(ClassId = "DOSSIER_CDTYPE")] HiXObjectReference counterDefinitionType, [HiXClassId(ClassId = "DOSSIER_WSDEF")] HiXObjectReference workspaceDefinition, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetCounterFilterOptionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetCounterFilterOptions", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetCounterFilterOptionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("workspaceDateFilterOption", typeof(HiXObjectReference), workspaceDateFilterOption), new ActionParameterInfo("customDate", typeof(DateTime?), customDate), new ActionParameterInfo("counterDefinitionType", typeof(HiXObjectReference), counterDefinitionType), new ActionParameterInfo("workspaceDefinition", typeof(HiXObjectReference), workspaceDefinition), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Builds exactly the same parameter array as GetCounterFilterOptionsAsync, so the delegate
		/// can tell the two requests apart only by the action name and identifiers.
		/// </summary>
		public async Task<ExchangeCollection> GetWorkspaceSourceFilterOptionsAsync([HiXClassId(ClassId = "DOSSIER_WSDATEOPTION")] HiXObjectReference workspaceDateFilterOption, [HiXParameter(AllowNull = true)] DateTime? customDate, [HiXClassId(ClassId = "DOSSIER_CDTYPE")] HiXObjectReference counterDefinitionType, [HiXClassId(ClassId = "DOSSIER_WSDEF")] HiXObjectReference workspaceDefinition, ServiceQueryOptions options)
		{
			ActionInfo actionInfo = new ActionInfo("GetWorkspaceSourceFilterOptionsAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceSourceFilterOptions", "http://schemas.zenrenor.com/platformservices/servicecontract/IWorkspaceService/GetWorkspaceSourceFilterOptionsResponse", new ActionParameterInfo[] { new ActionParameterInfo("workspaceDateFilterOption", typeof(HiXObjectReference), workspaceDateFilterOption), new ActionParameterInfo("customDate", typeof(DateTime?), customDate), new ActionParameterInfo("counterDefinitionType", typeof(HiXObjectReference), counterDefinitionType), new ActionParameterInfo("workspaceDefinition", typeof(HiXObjectReference), workspaceDefinition), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
			return (ExchangeCollection)await _workAsyncFunc(actionInfo).ConfigureAwait(false);
		}
	}
}
