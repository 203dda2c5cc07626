/*
 * Implements the asynchronous document-configuration contract by describing each call as an
 * ActionInfo and handing it to a delegate supplied at construction, so the proxy itself does no
 * transport or serialization work. Instances come from NewProxy, called directly or through the
 * CreateServiceProxyDelegate that NewProxyDelegate returns, which passes in a synchronous and an
 * asynchronous work function. Each contract method packs a name, an action and reply-action
 * identifier pair, an ordered parameter list, the return type and a default return value. It then
 * awaits _workAsyncFunc and casts the boxed result back to the contract's return type. The two
 * readonly delegates are the only state, and they are shared by every call.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    
    
    /// <summary>
    /// Sealed and implementing IServiceProxy as well as the contract, so it can be created through
    /// the shared CreateServiceProxyDelegate shape like the synchronous configuration proxy.
    /// </summary>
    public sealed class IDocumentConfigurationServiceAsyncProxy : ZenreNor.PlatformServices.Document.Contracts.IDocumentConfigurationServiceAsync, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Synchronous work delegate, stored exactly as passed to the constructor with no null
        /// check.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Delegate that every method in this class awaits: it receives the ActionInfo and
        /// completes with a boxed result, which the calling method casts to its declared return
        /// type.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so other code
        /// can build this proxy without naming the concrete type; NewProxy's signature must stay
        /// compatible with that delegate type or this line stops compiling.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }
        
        /// <summary>
        /// Static factory in the delegate's shape: it forwards both work functions to the
        /// constructor and returns the new instance typed as IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IDocumentConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Neither delegate is validated, so a null _workAsyncFunc is only noticed when a contract
        /// method first invokes it, where calling the null delegate throws NullReferenceException.
        /// </summary>
        public IDocumentConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
        public async Task<ExchangeCollection> GetDocumentCategoriesAsync(ServiceQueryOptions options)
        {
            // A new ActionInfo is built on every call. The name carries the Async suffix, but the
            // action and reply-action identifiers are the same ones the synchronous
            // GetDocumentCategories sends, so both proxies address one operation.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocumentCategoriesAsync",
                                         action:      "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentCategories",
                                         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentCategoriesResponse",
                                         parameters:  new ActionParameterInfo[]
                                                      {
                                                          new ActionParameterInfo(name: "options", parameterType: typeof(ServiceQueryOptions), parameterValue: options)
                                                      },
                                         returnType:  typeof(ExchangeCollection), 
                                         defaultReturnValue: default(ExchangeCollection)
                                     );
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context. A null result casts to null, and a result of another type
            // throws InvalidCastException.
            return (ExchangeCollection) await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
        }
        
        public async Task<ExchangeObject> GetDocumentCategoryAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="WI_DOCCAT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference category, ServiceViewOptions options)
        {
            // Parameters go out in declaration order, category then options. Their names are
            // string literals, so renaming the C# parameters does not change what is sent. The
            // class id attribute on category is part of the signature and is not read here.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocumentCategoryAsync",
                                         action:      "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentCategory",
                                         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentCategoryResponse",
                                         parameters:  new ActionParameterInfo[]
                                                      {
                                                          new ActionParameterInfo(name: "category", parameterType: typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), parameterValue: category), 
                                                          new ActionParameterInfo(name: "options",  parameterType: typeof(ServiceViewOptions),                                                                                parameterValue: options)
                                                      },
                                         returnType:  typeof(ExchangeObject), 
                                         defaultReturnValue: default(ExchangeObject)
                                     );
            // Same await-and-cast step as the collection queries, here yielding a single
            // ExchangeObject, or null if the delegate returns null.
            return (ExchangeObject) await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
        }
        
        public async Task<ExchangeCollection> GetDocumentStatusesAsync(ServiceQueryOptions options)
        {
            // Same single-options shape as GetDocumentCategoriesAsync; only the name and the two
            // operation identifiers differ.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocumentStatusesAsync",
                                         action:      "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentStatuses",
                                         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentStatusesResponse",
                                         parameters:  new ActionParameterInfo[]
                                                      {
                                                          new ActionParameterInfo(name: "options", parameterType: typeof(ServiceQueryOptions), parameterValue: options)
                                                      },
                                         returnType:  typeof(ExchangeCollection), 
                                         defaultReturnValue: default(ExchangeCollection)
                                     );
            return (ExchangeCollection) await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
        }
        
        public async Task<ExchangeObject> GetDocumentStatusAsync([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="ORDERCOM_ORDSTAT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference id, ServiceViewOptions options)
        {
            // The reference parameter is named id here rather than category, and the literal in
            // its ActionParameterInfo matches that name. Its class id attribute has a different
            // value from the one on GetDocumentCategoryAsync.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocumentStatusAsync",
                                         action:      "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentStatus",
                                         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentStatusResponse",
                                         parameters:  new ActionParameterInfo[]
                                                      {
                                                          new ActionParameterInfo(name: "id",      parameterType: typeof(ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference), parameterValue: id), 
                                                          new ActionParameterInfo(name: "options", parameterType: typeof(ServiceViewOptions),                                                                              parameterValue: options)
                                                      },
                                         returnType:  typeof(ExchangeObject), 
                                         defaultReturnValue: default(ExchangeObject)
                                     );
            // If the delegate's task faults, the await rethrows the exception to the caller before
            // any cast takes place.
            return (ExchangeObject) await _workAsyncFunc(_actionInfo).ConfigureAwait(false);
        }
    }
}
