/*
 * Implements the synchronous document-configuration contract by describing each call as an
 * ActionInfo and passing it to the _workFunc delegate supplied when the proxy is created.
 * Instances come from NewProxy, either directly or through the CreateServiceProxyDelegate returned
 * by NewProxyDelegate, and hold only the two readonly delegates. Each method blocks for as long as
 * _workFunc runs, then casts the returned object to the contract's return type. The action and
 * reply-action identifiers match the ones the asynchronous configuration proxy sends, so both
 * proxies address the same operations and are told apart by the reported name and the delegate
 * they call.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    
    
    /// <summary>
    /// Sealed and implementing IServiceProxy alongside the synchronous contract, so it is produced
    /// through the same factory delegate shape as its asynchronous counterpart.
    /// </summary>
    public sealed class IDocumentConfigurationServiceProxy : ZenreNor.PlatformServices.Document.Contracts.IDocumentConfigurationService, ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
    {
        /// <summary>
        /// Delegate that every method in this class calls; it takes the ActionInfo and returns the
        /// result as object, which the calling method then casts.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous work delegate, accepted so that both proxy kinds share one constructor and
        /// factory signature; it is stored as given.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
        
        /// <summary>
        /// Hands out the NewProxy method group as a CreateServiceProxyDelegate; if NewProxy's
        /// parameters or return type change, this conversion no longer compiles.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }
        
        /// <summary>
        /// Wraps the constructor so it matches the factory delegate, returning the proxy typed as
        /// IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IDocumentConfigurationServiceProxy(workFunc, workAsyncFunc);
        }
        
        /// <summary>
        /// Stores both delegates without null checks; a null _workFunc throws
        /// NullReferenceException only when the first contract method runs.
        /// </summary>
        public IDocumentConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }
        
        public ExchangeCollection GetDocumentCategories(ServiceQueryOptions options)
        {
            // The name has no Async suffix, which is how this call is distinguished from
            // GetDocumentCategoriesAsync; the operation identifiers are shared. The single options
            // entry records its declared type, so the type information travels even when the value
            // is null.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocumentCategories",
                                         action:      "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentCategories",
                                         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentCategoriesResponse",
                                         parameters:  new ActionParameterInfo[]
                                                      {
                                                          new ActionParameterInfo(name: "options", parameterType: typeof(ServiceQueryOptions), parameterValue: options)
                                                      },
                                         returnType:  typeof(ExchangeCollection), 
                                         defaultReturnValue: default(ExchangeCollection)
                                     );
            // The call runs synchronously on the caller's thread. A null return casts to null, and
            // any other type than ExchangeCollection throws InvalidCastException.
            return (ExchangeCollection) _workFunc(_actionInfo);
        }
        
        public ExchangeObject GetDocumentCategory([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="WI_DOCCAT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference category, ServiceViewOptions options)
        {
            // category and options are listed in declaration order. The literal parameter names
            // must be edited by hand if the C# names change.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocumentCategory",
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
            // Direct cast of whatever _workFunc returns; exceptions thrown by the delegate
            // propagate unchanged to the caller.
            return (ExchangeObject) _workFunc(_actionInfo);
        }
        
        public ExchangeCollection GetDocumentStatuses(ServiceQueryOptions options)
        {
            // Same one-parameter pattern as GetDocumentCategories, with its own name and
            // identifier pair.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocumentStatuses",
                                         action:      "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentStatuses",
                                         replyAction: "http://schemas.zenrenor.com/platformservices/servicecontract/IDocumentConfigurationService/GetDocumentStatusesResponse",
                                         parameters:  new ActionParameterInfo[]
                                                      {
                                                          new ActionParameterInfo(name: "options", parameterType: typeof(ServiceQueryOptions), parameterValue: options)
                                                      },
                                         returnType:  typeof(ExchangeCollection), 
                                         defaultReturnValue: default(ExchangeCollection)
                                     );
            // Result is cast to ExchangeCollection just as the categories query does.
            return (ExchangeCollection) _workFunc(_actionInfo);
        }
        
        public ExchangeObject GetDocumentStatus([ZenreNor.PlatformServices.Shared.Protocol.HiXClassIdAttribute(ClassId="ORDERCOM_ORDSTAT")] ZenreNor.PlatformServices.Shared.Protocol.HiXObjectReference id, ServiceViewOptions options)
        {
            // The reference is sent under the name id, matching the C# parameter, and carries a
            // different class id attribute from GetDocumentCategory.
            ActionInfo _actionInfo = new ActionInfo
                                     (
                                         name:        "GetDocumentStatus",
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
            // Returns the cast single object; a null from the delegate reaches the caller as null.
            return (ExchangeObject) _workFunc(_actionInfo);
        }
    }
}
