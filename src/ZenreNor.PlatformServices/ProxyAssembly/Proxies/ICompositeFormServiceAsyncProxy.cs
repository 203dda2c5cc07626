/*
 * Implements the task-based composite-form contract by turning each call into an ActionInfo and
 * handing it to an injected asynchronous work function, which performs the call and yields an
 * untyped result. Each method records its C# name, the request and reply action URIs, each
 * argument with its contract parameter name and declared type, and the return type, then casts
 * what the work function returns. NewProxyDelegate and NewProxy let a caller create instances
 * through a CreateServiceProxyDelegate without naming this class. The proxy holds no state besides
 * the two delegates.
 */
using System;
using System.Collections.Generic;

using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.FormManager.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{

    public sealed class ICompositeFormServiceAsyncProxy 
        : ZenreNor.PlatformServices.FormManager.Contracts.ICompositeFormServiceAsync 
        , IServiceProxy
    {
		/// <summary>
		/// Both proxy classes take the same two delegates. Every method in this class calls
		/// _workAsyncFunc, not this one.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns NewProxy as a method group converted to CreateServiceProxyDelegate, so callers
		/// can build this proxy from the two work functions alone.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			return new ICompositeFormServiceAsyncProxy(workFunc, workAsyncFunc);
		}
				
        /// <summary>
        /// Neither delegate is checked here. A null _workAsyncFunc throws NullReferenceException
        /// only when a method invokes it.
        /// </summary>
        public ICompositeFormServiceAsyncProxy(
			Func<ActionInfo, object> workFunc,
			Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
        }
		
	    
        public async System.Threading.Tasks.Task<bool> AllowCompositeFormsAsync()
        {
            // The first argument is the C# method name with its Async suffix, while both URIs use
            // the contract operation name, with Response appended for the reply. The last argument
            // is false here and null in the other methods, which matches the default of each
            // declared return type.
            var actionInfo = new ActionInfo(
                                 "AllowCompositeFormsAsync",
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/AllowCompositeForms", 
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/AllowCompositeFormsResponse", 
	                             new ActionParameterInfo[0],
                                 typeof(bool),
                                 false);
            // Unboxes the awaited object to bool. A null result throws NullReferenceException, and
            // a result of another type throws InvalidCastException. ConfigureAwait(false) keeps
            // the continuation off the caller's synchronization context.
            return (bool)(await _workAsyncFunc(actionInfo)
                                .ConfigureAwait(false));
        }	
	    
        public async System.Threading.Tasks.Task<ExchangeCollection> GetCompositeFormsAsync(ServiceQueryOptions options)
        {
            // Arguments are packed as ActionParameterInfo entries keyed by the contract parameter
            // name and its declared type, so each name here matches the parameter in
            // ICompositeFormService.
            var actionInfo = new ActionInfo(
                                 "GetCompositeFormsAsync",
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeForms", 
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeFormsResponse", 
	                             new[]
	                             {
		                             new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
	                             },
                                 typeof(ExchangeCollection),
                                 null);
            return (ExchangeCollection)(await _workAsyncFunc(actionInfo)
                                .ConfigureAwait(false));
        }	
	    
        public async System.Threading.Tasks.Task<ExchangeObject> GetCompositeFormAsync([HiXClassId(ClassId = "FORMBASE_COMPFORM")] HiXObjectReference compositeForm, ServiceViewOptions options)
        {
            // Entries follow the contract's parameter order: compositeForm first, then options.
            var actionInfo = new ActionInfo(
                                 "GetCompositeFormAsync",
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeForm", 
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeFormResponse", 
	                             new[]
	                             {
		                             new ActionParameterInfo("compositeForm", typeof(HiXObjectReference), compositeForm)
		                             ,new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
	                             },
                                 typeof(ExchangeObject),
                                 null);
            // A reference-type cast passes a null result through unchanged. It throws
            // InvalidCastException only for an object of another type.
            return (ExchangeObject)(await _workAsyncFunc(actionInfo)
                                .ConfigureAwait(false));
        }	
	    
        public async System.Threading.Tasks.Task<ExchangeCollection> GetCompositeFormsDynamicActionDataAsync(ServiceQueryOptions options)
        {
            var actionInfo = new ActionInfo(
                                 "GetCompositeFormsDynamicActionDataAsync",
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeFormsDynamicActionData", 
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeFormsDynamicActionDataResponse", 
	                             new[]
	                             {
		                             new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
	                             },
                                 typeof(ExchangeCollection),
                                 null);
            return (ExchangeCollection)(await _workAsyncFunc(actionInfo)
                                .ConfigureAwait(false));
        }	
	    
        public async System.Threading.Tasks.Task<ExchangeObject> GetCompositeFormDataAsync([HiXClassId(ClassId = "FORMBASE_COMPFORM")] HiXObjectReference compositeForm, List<ParameterValueBase> context, ServiceViewOptions options)
        {
            // Context is registered with the declared type List<ParameterValueBase>, whatever
            // subclasses its items are. It may be null or empty, since nothing here inspects it.
            var actionInfo = new ActionInfo(
                                 "GetCompositeFormDataAsync",
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeFormData", 
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeFormDataResponse", 
	                             new[]
	                             {
		                             new ActionParameterInfo("compositeForm", typeof(HiXObjectReference), compositeForm)
		                             ,new ActionParameterInfo("context", typeof(List<ParameterValueBase>), context)
		                             ,new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
	                             },
                                 typeof(ExchangeObject),
                                 null);
            return (ExchangeObject)(await _workAsyncFunc(actionInfo)
                                .ConfigureAwait(false));
        }	
	    
        /// <summary>
        /// Sends the stream string together with the form reference and returns the string the work
        /// function produces, cast without conversion.
        /// </summary>
        public async System.Threading.Tasks.Task<string> GetPreparedStreamAsync([HiXClassId(ClassId = "FORMBASE_COMPFORM")] HiXObjectReference compositeForm, string stream)
        {
            var actionInfo = new ActionInfo(
                                 "GetPreparedStreamAsync",
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetPreparedStream", 
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetPreparedStreamResponse", 
	                             new[]
	                             {
		                             new ActionParameterInfo("compositeForm", typeof(HiXObjectReference), compositeForm)
		                             ,new ActionParameterInfo("stream", typeof(string), stream)
	                             },
                                 typeof(string),
                                 null);
            return (string)(await _workAsyncFunc(actionInfo)
                                .ConfigureAwait(false));
        }	
	    	
    }
}
