/*
 * Implements the synchronous document contract by packaging each call into an ActionInfo and
 * invoking the _workFunc delegate given at construction, then casting its object result. Instances
 * are created through NewProxy or the CreateServiceProxyDelegate returned by NewProxyDelegate, and
 * hold only the two readonly delegates. The action and reply-action identifiers match those of the
 * asynchronous document proxy, so both reach the same operations and are told apart by the
 * reported name. The DateTime query has no inputs and unboxes a value type, while the forward
 * operation ignores whatever the delegate returns.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    
    
    /// <summary>
    /// Sealed; the IServiceProxy interface lets it be built through the shared factory delegate
    /// alongside the asynchronous document proxy.
    /// </summary>
    public sealed class IDocumentServiceProxy : ZenreNor.PlatformServices.Document.Contracts.IDocumentService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Delegate that each method here calls synchronously with the ActionInfo it built.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous work delegate, accepted so that the constructor and factory have the same
        /// shape for every proxy; it is stored as given.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// Converts the NewProxy method group into a CreateServiceProxyDelegate; changing
        /// NewProxy's signature breaks this conversion at compile time.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }
        
        /// <summary>
        /// Factory in the delegate's shape, returning the new proxy typed as IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IDocumentServiceProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Both delegates are stored unchecked, so a null _workFunc shows up as
        /// NullReferenceException on the first contract call.
        /// </summary>
        public IDocumentServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
        public ExchangeCollection GetDocuments(System.DateTime startDate, ServiceQueryOptions options)
        {
            // startDate is boxed as a DateTime and listed before options; the parameter names are
            // literals that must track the C# names by hand.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocuments",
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
            // Runs on the caller's thread until _workFunc returns; null casts to null and a value
            // of another type throws InvalidCastException.
            return (ExchangeCollection) _workFunc(_actionInfo);
        }
        
        public ExchangeObject GetDocument([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="WI_DOCUMENT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference objectId, ServiceViewOptions options)
        {
            // objectId and options are sent in declaration order, each with its declared type, so
            // the type is known even when a value is null.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocument",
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
            // Exceptions from the delegate propagate unchanged; otherwise the result is cast to
            // ExchangeObject.
            return (ExchangeObject) _workFunc(_actionInfo);
        }
        
        public System.DateTime GetLastDocumentDateTimeForPatient()
        {
            // A zero-length parameter array marks the absence of inputs. default(DateTime), which
            // is DateTime.MinValue, is recorded as the default return value.
            ActionInfo _actionInfo = new ActionInfo(name: "GetLastDocumentDateTimeForPatient", action: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/GetLastDocumentDateTimeForPatient", replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentService/GetLastDocumentDateTimeForPatientResponse", parameters: new ActionParameterInfo[0], returnType: typeof(System.DateTime), defaultReturnValue: default(System.DateTime));
            // Unboxes to DateTime, so a null result throws NullReferenceException rather than
            // producing the recorded default.
            return (System.DateTime) _workFunc(_actionInfo);
        }
        
        public void ForwardDocumentToPhysician([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="WI_DOCUMENT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference document, [ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="CSZISLIB_ARTS")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference physician)
        {
            // document precedes physician in the list; returnType typeof(void) signals that no
            // value is expected, and the untyped default literal takes the constructor parameter
            // type's default.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "ForwardDocumentToPhysician",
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
            // The delegate's return value is discarded; this method completes when _workFunc
            // returns and passes on any exception it throws.
            _workFunc(_actionInfo);
        }
        
        public ExchangeCollection GetAllDocuments(System.DateTime startDate, ServiceQueryOptions options)
        {
            // Same parameter list and order as GetDocuments, sent under a different name and
            // identifier pair.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetAllDocuments",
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
            // The cast to ExchangeCollection mirrors GetDocuments, with null passing through
            // unchanged.
            return (ExchangeCollection) _workFunc(_actionInfo);
        }
    }
}
