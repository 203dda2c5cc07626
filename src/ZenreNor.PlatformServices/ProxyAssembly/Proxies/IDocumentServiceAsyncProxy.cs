/*
 * Implements the asynchronous document contract by turning each call into an ActionInfo and
 * awaiting the _workAsyncFunc delegate supplied at construction. NewProxy and the delegate
 * returned by NewProxyDelegate are the ways to create an instance, and the two readonly delegates
 * are its only state. Each method lists its arguments in declaration order with declared types,
 * adds the return type and a default return value, awaits the delegate and casts the result. The
 * void-returning forward operation and the DateTime query with no inputs use variations of this
 * pattern, covering a call with no result and one whose result must unbox to a value type.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    
    
    /// <summary>
    /// Sealed; implementing IServiceProxy lets it be created through the same
    /// CreateServiceProxyDelegate shape as the other proxies.
    /// </summary>
    public sealed class IDocumentServiceAsyncProxy : ZenreNor.PlatformServices.Document.Contracts.IDocumentServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Synchronous work delegate, kept as supplied so that the constructor matches the common
        /// factory signature.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Delegate that each asynchronous method here awaits, passing the ActionInfo it built.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// Exposes NewProxy as a CreateServiceProxyDelegate; the method group conversion requires
        /// NewProxy's signature to stay compatible with that delegate.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }
        
        /// <summary>
        /// Forwards both work functions to the constructor and returns the result as IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IDocumentServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// No validation is done here; a null asynchronous delegate fails with
        /// NullReferenceException on the first contract call instead of at construction.
        /// </summary>
        public IDocumentServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
        public async Task<ExchangeCollection> GetDocumentsAsync(System.DateTime startDate, ServiceQueryOptions options)
        {
            // startDate is a DateTime value type, so it is boxed into its parameter entry and can
            // never be null; options follows it in declaration order.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocumentsAsync",
                                         action:      "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/GetDocuments",
                                         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/GetDocumentsResponse",
                                         parameters:  new ActionParameterInfo[]
                                                      {
                                                          new ActionParameterInfo(name: "startDate", parameterType: typeof(System.DateTime),          parameterValue: startDate), 
                                                          new ActionParameterInfo(name: "options",   parameterType: typeof(ServiceQueryOptions), parameterValue: options)
                                                      },
                                         returnType:  typeof(ExchangeCollection), 
                                         defaultReturnValue: default(ExchangeCollection)
                                     );
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context; the result is then cast to ExchangeCollection, with null passing through as
            // null.
            return (ExchangeCollection) await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
        }
        
        public async Task<ExchangeObject> GetDocumentAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="WI_DOCUMENT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectId, ServiceViewOptions options)
        {
            // objectId and options are sent in that order. The class id attribute on objectId
            // belongs to the signature and is not read by this method.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocumentAsync",
                                         action:      "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/GetDocument",
                                         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/GetDocumentResponse",
                                         parameters:  new ActionParameterInfo[]
                                                      {
                                                          new ActionParameterInfo(name: "objectId", parameterType: typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), parameterValue: objectId), 
                                                          new ActionParameterInfo(name: "options",  parameterType: typeof(ServiceViewOptions),                                                                                  parameterValue: options)
                                                      },
                                         returnType:  typeof(ExchangeObject), 
                                         defaultReturnValue: default(ExchangeObject)
                                     );
            // Await and cast as in the other lookups; a faulted task rethrows its exception here.
            return (ExchangeObject) await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
        }
        
        public async Task<System.DateTime> GetLastDocumentDateTimeForPatientAsync()
        {
            // With no inputs, the parameter list is a zero-length array rather than null. The
            // default return value is default(DateTime), which is DateTime.MinValue.
            ActionInfo _actionInfo = new ActionInfo(name: "GetLastDocumentDateTimeForPatientAsync", action: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/GetLastDocumentDateTimeForPatient", replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/GetLastDocumentDateTimeForPatientResponse", parameters: new ActionParameterInfo[0], returnType: typeof(System.DateTime), defaultReturnValue: default(System.DateTime));
            // Unboxing straight to DateTime means a null result throws NullReferenceException and
            // a boxed value of another type throws InvalidCastException. The default value given
            // above is not substituted by this line.
            return (System.DateTime) await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
        }
        
        public async Task ForwardDocumentToPhysicianAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="WI_DOCUMENT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference document, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference physician)
        {
            // Sends document then physician, each tagged with its own class id attribute.
            // returnType is typeof(void) because no value comes back, and the untyped default
            // literal takes the default of the constructor parameter's type.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "ForwardDocumentToPhysicianAsync",
                                         action:      "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/ForwardDocumentToPhysician",
                                         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/ForwardDocumentToPhysicianResponse",
                                         parameters:  new ActionParameterInfo[]
                                                      {
                                                          new ActionParameterInfo(name: "document",  parameterType: typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), parameterValue: document), 
                                                          new ActionParameterInfo(name: "physician", parameterType: typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), parameterValue: physician)
                                                      },
                                         returnType:  typeof(void), 
                                         defaultReturnValue: default
                                     );
            // The object the task completes with is discarded. The await still holds this method's
            // completion until the delegate's work finishes and passes any fault to the caller.
            await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
        }
        
        public async Task<ExchangeCollection> GetAllDocumentsAsync(System.DateTime startDate, ServiceQueryOptions options)
        {
            // Same two parameters, in the same order, as GetDocumentsAsync; only the name and the
            // operation identifiers differ.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetAllDocumentsAsync",
                                         action:      "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/GetAllDocuments",
                                         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/GetAllDocumentsResponse",
                                         parameters:  new ActionParameterInfo[]
                                                      {
                                                          new ActionParameterInfo(name: "startDate", parameterType: typeof(System.DateTime),          parameterValue: startDate), 
                                                          new ActionParameterInfo(name: "options",   parameterType: typeof(ServiceQueryOptions), parameterValue: options)
                                                      },
                                         returnType:  typeof(ExchangeCollection), 
                                         defaultReturnValue: default(ExchangeCollection)
                                     );
            // Cast and return mirror GetDocumentsAsync.
            return (ExchangeCollection) await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
        }
    }
}
