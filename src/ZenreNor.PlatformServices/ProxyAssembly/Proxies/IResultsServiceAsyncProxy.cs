/*
 * Implements the asynchronous results service contract by turning every call into a description of
 * the operation and handing it to a handler supplied at construction. Each method packs several
 * things into an ActionInfo: its operation name, its request and response action identifiers, its
 * arguments with their declared types, and the expected result type. It then awaits the async
 * handler and casts the returned object back to the contract's return type. The proxy keeps no
 * state of its own beyond the two handlers, which are fixed once constructed. Instances come from
 * the constructor, from NewProxy, or from the delegate returned by NewProxyDelegate, and all three
 * paths end in the same constructor.
 */
using System;
using ZenreNor.PlatformServices.Results.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

#pragma warning disable CS1591
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Sealed proxy that implements both the async results contract and the generic proxy
	/// interface, so callers can use it as the service while a factory holds it as an
	/// IServiceProxy. Its methods fall into two groups. Eleven query methods take
	/// ServiceQueryOptions and return an ExchangeCollection. Twelve single-object methods take an
	/// object reference plus ServiceViewOptions and return an ExchangeObject.
	/// </summary>
	public sealed class IResultsServiceAsyncProxy : ZenreNor.PlatformServices.Results.Contracts.IResultsServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
	{
		/// <summary>
		/// Handler that takes an ActionInfo and returns the result object synchronously; it is set
		/// once by the constructor and is readonly afterwards.
		/// </summary>
		private readonly Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> _workFunc;
		/// <summary>
		/// Async handler that every contract method below awaits. It receives the ActionInfo for
		/// the call and must return a Task whose result is an object of the method's declared
		/// return type, or the cast after the await throws InvalidCastException. The constructor
		/// does not reject a null handler, so a null here shows up as a NullReferenceException on
		/// the first method call.
		/// </summary>
		private readonly Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns a CreateServiceProxyDelegate bound to NewProxy, so code that only holds the
		/// delegate can create proxies of this type from a pair of handlers without naming the
		/// class. Each call allocates a new delegate, and each invocation of that delegate builds a
		/// fresh proxy.
		/// </summary>
		public static ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate NewProxyDelegate()
		{
	        return new ZenreNor.PlatformServices.Shared.Utilities.CreateServiceProxyDelegate(NewProxy);
	    }
		/// <summary>
		/// Static factory whose signature fits CreateServiceProxyDelegate, which is what lets
		/// NewProxyDelegate wrap it. It forwards both handlers unchanged to the constructor and
		/// returns the proxy typed as IServiceProxy.
		/// </summary>
		public static ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy NewProxy(Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
	        return new IResultsServiceAsyncProxy(workFunc, workAsyncFunc);
	    }
		/// <summary>
		/// Stores both handlers without validation. Null for either is accepted here, and the
		/// problem only appears when a method tries to invoke it.
		/// </summary>
		public IResultsServiceAsyncProxy(Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, object> workFunc, Func<ZenreNor.PlatformServices.Shared.Utilities.ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
	        _workFunc = workFunc;
	        _workAsyncFunc = workAsyncFunc;
	    }
		/// <summary>
		/// Query for pathology results. All eleven query methods share this shape: one options
		/// argument, an ExchangeCollection result, and an action identifier named after the method
		/// with the Async suffix dropped.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetPathologyResultsAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
	        // The ActionInfo arguments are, in order: the method name as written, the request
	        // action identifier, the response action identifier, the parameter list, the expected
	        // result type and a null Func<object>. The response identifier is the request
	        // identifier with Response appended, so GetPathologyResults becomes
	        // GetPathologyResultsResponse. The parameter entry records the name "options", the
	        // declared type rather than the runtime type, and the value itself, which may be null.
	        // ConfigureAwait(false) lets the continuation run on whatever thread completes the
	        // task instead of the caller's captured context.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetPathologyResultsAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetPathologyResults", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetPathologyResultsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), default(Func<object>))).ConfigureAwait(false);
	        // A direct cast, so a result of another type throws InvalidCastException. Any
	        // exception from the handler has already been rethrown by the await above, which
	        // faults the returned task.
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)result;
	    }
		/// <summary>
		/// Bacteriology counterpart of the pathology query. Only the operation name and the two
		/// action identifiers differ; the parameter entry and result type are identical.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetBacteriologyResultsAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
	        // The parameter name is a string literal, so renaming the method's parameter does not
	        // change the name the handler receives; the literal has to be edited separately.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetBacteriologyResultsAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetBacteriologyResults", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetBacteriologyResultsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)result;
	    }
		/// <summary>
		/// Nuclear results query, built the same way as the two queries above.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetNuclearResultsAsync(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
	        // The operation name passed first keeps the Async suffix (GetNuclearResultsAsync)
	        // while the action identifiers drop it (GetNuclearResults), so the handler sees both
	        // forms for one call.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetNuclearResultsAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetNuclearResults", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetNuclearResultsResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)result;
	    }
		/// <summary>
		/// First of the eight numbered query methods, GetResults4 through GetResults11. They differ
		/// from each other only in the number embedded in the method name and in both action
		/// identifiers.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetResults4Async(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
	        // For this method the request identifier ends in GetResults4 and the response
	        // identifier in GetResults4Response; the numbered series follows the same pattern up
	        // to 11.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults4Async", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults4", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults4Response", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), default(Func<object>))).ConfigureAwait(false);
	        // Returns whatever collection the handler produced, without inspecting or altering it.
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)result;
	    }
		/// <summary>
		/// Numbered query 5; identical to GetResults4Async apart from the number in its strings.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetResults5Async(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
	        // Each call builds a new ActionInfo and a new one-element parameter array. The
	        // per-call description objects are therefore not shared between calls on the same
	        // proxy; only the handler is shared.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults5Async", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults5", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults5Response", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)result;
	    }
		/// <summary>
		/// Numbered query 6, same layout as the other numbered queries.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetResults6Async(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
	        // As in every method here, no work happens before the handler is invoked: no argument
	        // checks, no caching and no retries. A null options value reaches the handler as is.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults6Async", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults6", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults6Response", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)result;
	    }
		/// <summary>
		/// Numbered query 7.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetResults7Async(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
	        // The expected result type, typeof(ExchangeCollection), is passed alongside the
	        // parameters, so the handler is told which type the cast after the await requires.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults7Async", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults7", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults7Response", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)result;
	    }
		/// <summary>
		/// Numbered query 8.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetResults8Async(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
	        // The handler might throw synchronously, before it returns a Task. Because the call
	        // sits inside an async method, that exception still surfaces through this method's
	        // returned task rather than escaping directly to the caller.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults8Async", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults8", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults8Response", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)result;
	    }
		/// <summary>
		/// Numbered query 9.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetResults9Async(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
	        // If the handler returns null instead of a Task, awaiting it throws
	        // NullReferenceException, which faults this method's task.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults9Async", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults9", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults9Response", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)result;
	    }
		/// <summary>
		/// Numbered query 10.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetResults10Async(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
	        // The number 10 appears three times in this call: in the operation name and in both
	        // action identifiers.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults10Async", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults10", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults10Response", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)result;
	    }
		/// <summary>
		/// Numbered query 11, the last of the query methods.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection> GetResults11Async(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions options)
		{
	        // Same one-entry parameter layout as every query method: the name "options", the type
	        // ServiceQueryOptions and the caller's value.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults11Async", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults11", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults11Response", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceQueryOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection)result;
	    }
		/// <summary>
		/// Fetches a single pathology result by reference. The class-id attribute tags resultId
		/// with "PATHO_PA_OND". The method body never reads that attribute, and the ActionInfo
		/// carries only the parameter's declared reference type, so the tag is available only
		/// through the method's parameter metadata.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetPathologyResultAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("PATHO_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference resultId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        // There are two parameter entries, in the same order as the method's parameters:
	        // resultId first, then options. The expected result type is ExchangeObject rather than
	        // ExchangeCollection.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetPathologyResultAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetPathologyResult", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetPathologyResultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("resultId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), resultId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        // A result that cannot be cast to ExchangeObject throws InvalidCastException here.
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
		/// <summary>
		/// Single bacteriology result. It is the same as the pathology getter except that the
		/// resultId attribute carries "BACLAB_PA_OND" and the action identifiers name
		/// GetBacteriologyResult.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetBacteriologyResultAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("BACLAB_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference resultId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        // The action here is GetBacteriologyResult, singular, while the query method uses
	        // GetBacteriologyResults. The identifiers of the two calls differ only by that final
	        // s.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetBacteriologyResultAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetBacteriologyResult", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetBacteriologyResultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("resultId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), resultId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
		/// <summary>
		/// Single nuclear result, tagged with "NUCLEAR_PA_OND".
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetNuclearResultAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUCLEAR_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference resultId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        // A null resultId or options is wrapped in its parameter entry and passed on without
	        // any check.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetNuclearResultAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetNuclearResult", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetNuclearResultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("resultId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), resultId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
		/// <summary>
		/// First of the numbered single-result getters. Its name inserts Result after the number
		/// (GetResults4Result), which keeps it distinct from the query GetResults4, and its
		/// attribute tag follows the same number, "UITSLAG4_PA_OND".
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetResults4ResultAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG4_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference resultId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        // The response identifier is GetResults4ResultResponse, again the request identifier
	        // with Response appended.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults4ResultAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults4Result", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults4ResultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("resultId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), resultId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
		/// <summary>
		/// Numbered getter 5, tagged "UITSLAG5_PA_OND".
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetResults5ResultAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG5_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference resultId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        // The options entry records ServiceViewOptions as its declared type, whereas the query
	        // methods record ServiceQueryOptions.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults5ResultAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults5Result", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults5ResultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("resultId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), resultId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
		/// <summary>
		/// Numbered getter 6, tagged "UITSLAG6_PA_OND".
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetResults6ResultAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG6_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference resultId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults6ResultAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults6Result", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults6ResultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("resultId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), resultId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
		/// <summary>
		/// Numbered getter 7, tagged "UITSLAG7_PA_OND".
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetResults7ResultAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG7_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference resultId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults7ResultAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults7Result", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults7ResultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("resultId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), resultId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
		/// <summary>
		/// Numbered getter 8, tagged "UITSLAG8_PA_OND".
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetResults8ResultAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG8_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference resultId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults8ResultAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults8Result", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults8ResultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("resultId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), resultId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
		/// <summary>
		/// Numbered getter 9, tagged "UITSLAG9_PA_OND".
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetResults9ResultAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG9_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference resultId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults9ResultAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults9Result", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults9ResultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("resultId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), resultId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
		/// <summary>
		/// Numbered getter 10, tagged "UITSLAG10_PA_OND".
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetResults10ResultAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG10_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference resultId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults10ResultAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults10Result", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults10ResultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("resultId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), resultId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
		/// <summary>
		/// Numbered getter 11, tagged "UITSLAG11_PA_OND", the last of the single-result getters.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> GetResults11ResultAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG11_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference resultId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        // As with the other getters, both action identifiers embed the same number
	        // (GetResults11Result and GetResults11ResultResponse).
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("GetResults11ResultAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults11Result", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults11ResultResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("resultId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), resultId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
		/// <summary>
		/// Takes one accession reference tagged with all eleven class-id attributes that the
		/// single-result getters use one at a time: PATHO, BACLAB, NUCLEAR and UITSLAG4 through
		/// UITSLAG11. The parameter's metadata therefore lists every result class at once.
		/// Otherwise it follows the getter shape: a reference plus ServiceViewOptions in, an
		/// ExchangeObject out.
		/// </summary>
		public async System.Threading.Tasks.Task<ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject> AddRequestForSharingInformationAsync([global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("PATHO_PA_OND"), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("BACLAB_PA_OND"), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("NUCLEAR_PA_OND"), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG4_PA_OND"), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG5_PA_OND"), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG6_PA_OND"), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG7_PA_OND"), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG8_PA_OND"), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG9_PA_OND"), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG10_PA_OND"), global::ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute("UITSLAG11_PA_OND")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference accessionId, ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions options)
		{
	        // The parameter entry is named "accessionId" rather than "resultId", matching this
	        // method's own parameter. None of the attributes are placed in the ActionInfo; only
	        // the declared reference type and the value are.
	        object result = await _workAsyncFunc.Invoke(new ZenreNor.PlatformServices.Shared.Utilities.ActionInfo("AddRequestForSharingInformationAsync", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/AddRequestForSharingInformation", @"http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/AddRequestForSharingInformationResponse", new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo[] { new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("accessionId", typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), accessionId), new ZenreNor.PlatformServices.Shared.Utilities.ActionParameterInfo("options", typeof(ZenreNor.PlatformServices.Shared.Protocol.ServiceViewOptions), options) }, typeof(ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject), default(Func<object>))).ConfigureAwait(false);
	        // As in every method here, the handler's result is returned as is after the cast, with
	        // no further processing.
	        return (ZenreNor.PlatformServices.Shared.Protocol.ExchangeObject)result;
	    }
	}
}
#pragma warning restore CS1591
