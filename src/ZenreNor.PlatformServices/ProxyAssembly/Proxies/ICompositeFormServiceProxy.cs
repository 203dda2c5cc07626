/*
 * Implements the synchronous composite-form contract by describing each call as an ActionInfo,
 * passing it to an injected blocking work function, and casting the returned object to the
 * declared result type. The action URIs are the same ones ICompositeFormServiceAsyncProxy builds,
 * because both contracts share operation names, so both proxies address the same service
 * operations. A static factory pair lets callers create the proxy through
 * CreateServiceProxyDelegate.
 */
using System;
using System.Collections.Generic;

using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.FormManager.Contracts;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{

    public sealed class ICompositeFormServiceProxy 
        : ZenreNor.PlatformServices.FormManager.Contracts.ICompositeFormService 
        , IServiceProxy
    {
		/// <summary>
		/// Blocking work function: every method here passes its ActionInfo to this delegate and
		/// returns its result synchronously.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		private readonly Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

		/// <summary>
		/// Has the same factory shape as the async proxy. The returned delegate lets a caller
		/// construct this proxy from the two work functions without referencing the type.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			return new ICompositeFormServiceProxy(workFunc, workAsyncFunc);
		}
				
        /// <summary>
        /// Stores both delegates unchecked. A null _workFunc shows up as a NullReferenceException
        /// on the first method call.
        /// </summary>
        public ICompositeFormServiceProxy(
			Func<ActionInfo, object> workFunc,
			Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
        }
		
	    
        public bool AllowCompositeForms()
        {
            // Unlike the async proxy, the first argument is the plain operation name with no Async
            // suffix. The URIs are identical to the async ones.
            var actionInfo = new ActionInfo(
                                 "AllowCompositeForms",
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/AllowCompositeForms", 
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/AllowCompositeFormsResponse", 
	                             new ActionParameterInfo[0],
                                 typeof(bool),
                                 false);
            
            // Unboxing: a null from the work function throws NullReferenceException, and any
            // non-bool throws InvalidCastException, so the work function must return a boxed bool.
            return (bool)_workFunc(actionInfo);
        }	
	    
        public ExchangeCollection GetCompositeForms(ServiceQueryOptions options)
        {
            // One entry carries options under its contract name and type, where
            // AllowCompositeForms passed an empty array.
            var actionInfo = new ActionInfo(
                                 "GetCompositeForms",
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeForms", 
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeFormsResponse", 
	                             new[]
	                             {
		                             new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
	                             },
                                 typeof(ExchangeCollection),
                                 null);
            
            // The call blocks for as long as _workFunc runs. A null collection passes through the
            // cast.
            return (ExchangeCollection)_workFunc(actionInfo);
        }	
	    
        public ExchangeObject GetCompositeForm([HiXClassId(ClassId = "FORMBASE_COMPFORM")] HiXObjectReference compositeForm, ServiceViewOptions options)
        {
            // Entry order follows the signature. compositeForm is declared as HiXObjectReference
            // whatever class id tag the parameter carries.
            var actionInfo = new ActionInfo(
                                 "GetCompositeForm",
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeForm", 
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeFormResponse", 
	                             new[]
	                             {
		                             new ActionParameterInfo("compositeForm", typeof(HiXObjectReference), compositeForm)
		                             ,new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
	                             },
                                 typeof(ExchangeObject),
                                 null);
            
            return (ExchangeObject)_workFunc(actionInfo);
        }	
	    
        public ExchangeCollection GetCompositeFormsDynamicActionData(ServiceQueryOptions options)
        {
            // Has the same shape as GetCompositeForms; only the method name and the two action
            // URIs differ.
            var actionInfo = new ActionInfo(
                                 "GetCompositeFormsDynamicActionData",
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeFormsDynamicActionData", 
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetCompositeFormsDynamicActionDataResponse", 
	                             new[]
	                             {
		                             new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)
	                             },
                                 typeof(ExchangeCollection),
                                 null);
            
            return (ExchangeCollection)_workFunc(actionInfo);
        }	
	    
        public ExchangeObject GetCompositeFormData([HiXClassId(ClassId = "FORMBASE_COMPFORM")] HiXObjectReference compositeForm, List<ParameterValueBase> context, ServiceViewOptions options)
        {
            // Three entries in signature order. Context is handed to ActionParameterInfo as
            // received, null or empty included, since nothing here checks it.
            var actionInfo = new ActionInfo(
                                 "GetCompositeFormData",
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
            
            return (ExchangeObject)_workFunc(actionInfo);
        }	
	    
        public string GetPreparedStream([HiXClassId(ClassId = "FORMBASE_COMPFORM")] HiXObjectReference compositeForm, string stream)
        {
            // stream is an ordinary string argument. The result is cast back to string, so a null
            // reply stays null.
            var actionInfo = new ActionInfo(
                                 "GetPreparedStream",
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetPreparedStream", 
                                 "http://schemas.zenrenor.com/platformservices/servicecontract/ICompositeFormService/GetPreparedStreamResponse", 
	                             new[]
	                             {
		                             new ActionParameterInfo("compositeForm", typeof(HiXObjectReference), compositeForm)
		                             ,new ActionParameterInfo("stream", typeof(string), stream)
	                             },
                                 typeof(string),
                                 null);
            
            return (string)_workFunc(actionInfo);
        }	
	    	
    }
}
