/*
 * Implements the multimedia configuration service contract on the client side by describing each
 * call and handing it to a delegate supplied at construction, rather than doing any work itself.
 * Each interface method packs its name, a request and a response action string, its arguments with
 * their declared types, and its expected result type into an ActionInfo. It then invokes the
 * synchronous work delegate and casts the returned object to ExchangeCollection for list and
 * search calls, or to ExchangeObject for single-item lookups. Instances come from the static
 * NewProxy factory, which NewProxyDelegate exposes as a CreateServiceProxyDelegate so callers can
 * build the proxy without naming this class. The two delegates are the only state; they are set
 * once and never changed.
 */
namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using ZenreNor.PlatformServices.MultiMedia.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Implementing IServiceProxy as well as the service interface lets NewProxy return the
    /// instance as an IServiceProxy, while callers can still use it as
    /// IMultimediaConfigurationService.
    /// </summary>
    public sealed class IMultimediaConfigurationServiceProxy : IMultimediaConfigurationService, IServiceProxy
    {
        #region Fields

        /// <summary>
        /// Receives every ActionInfo built below and returns the raw result object, so it decides
        /// how a call is actually carried out; there is no try/catch in this class, so anything it
        /// throws reaches the caller of the proxy method unchanged.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous counterpart taking the same ActionInfo, whose Task yields the result
        /// object; like _workFunc it is assigned only in the constructor.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        #endregion

        /// <summary>
        /// Creates the new proxy factory method.
        /// </summary>
        /// <returns>
        /// The proxy.
        /// </returns>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // Returns the NewProxy method group converted to CreateServiceProxyDelegate, which
            // compiles only while that delegate type has a signature compatible with NewProxy's
            // two work functions and IServiceProxy result.
            return NewProxy;
        }

        /// <summary>
        /// Creates the new proxy factory method.
        /// </summary>
        /// <returns>
        /// The proxy.
        /// </returns>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Plain forwarding to the constructor; its static signature is what lets
            // NewProxyDelegate bind to it.
            return new IMultimediaConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IMultimediaConfigurationServiceProxy"/> class. 
        /// </summary>
        /// <param name="workFunc">A factory method producing service results based on an actioninfo.</param>
        public IMultimediaConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            // Neither delegate is checked for null here, so a null workFunc goes unnoticed until a
            // proxy method runs and invoking it throws NullReferenceException.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public ExchangeCollection GetBodyParts(ServiceQueryOptions options)
        {
            // The action name comes from nameof, so renaming the method changes the name sent to
            // the delegate, but the two literal action strings below do not follow such a rename.
            // The request string ends in the method name and the response string in the method
            // name plus Response, the pattern every method here repeats.
            var actionInfo = new ActionInfo(nameof(GetBodyParts),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetBodyParts",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetBodyPartsResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("options", typeof(ServiceQueryOptions) , options)
                                            }, typeof(ExchangeCollection), null);
            // The cast is checked at run time: a null result comes back as null, while any object
            // that is not an ExchangeCollection throws InvalidCastException here rather than
            // inside the delegate.
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        public ExchangeCollection GetLateralities(ServiceQueryOptions options)
        {
            // The parameter entry repeats the C# parameter name as a plain string, not via nameof,
            // so renaming the parameter requires editing this string by hand to keep the two in
            // step.
            var actionInfo = new ActionInfo(nameof(GetLateralities),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetLateralities",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetLateralitiesResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("options", typeof(ServiceQueryOptions) , options)
                                            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        public ExchangeCollection GetMultimediaConfigurations(ServiceQueryOptions options)
        {
            // The declared type ServiceQueryOptions is passed explicitly instead of being read
            // from the argument, so a null options value still reaches the delegate with its
            // parameter type attached.
            var actionInfo = new ActionInfo(nameof(GetMultimediaConfigurations),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaConfigurations",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaConfigurationsResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("options", typeof(ServiceQueryOptions) , options)
                                            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        public ExchangeObject GetMultimediaConfiguration([HiXClassId("MULTIMED_MULCONF")] HiXObjectReference multimediaConfigurationId, ServiceViewOptions options)
        {
            // In this lookup the object reference comes first and the view options second,
            // matching the method's parameter order, and the expected result type is
            // ExchangeObject. The HiXClassId attribute stays on the parameter and is not copied
            // into the ActionInfo by this method.
            var actionInfo = new ActionInfo(nameof(GetMultimediaConfiguration),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaConfiguration",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaConfigurationResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("multimediaConfigurationId", typeof(HiXObjectReference) , multimediaConfigurationId),
                                            new ActionParameterInfo("options", typeof(ServiceViewOptions) , options)
                                            }, typeof(ExchangeObject), null);
            // This cast must agree with the typeof(ExchangeObject) given to ActionInfo just above;
            // changing one without the other would let the delegate aim for one type while this
            // line demands another.
            return (ExchangeObject) _workFunc(actionInfo);
        }

        public ExchangeCollection GetMultimediaDocumentTypes(ServiceQueryOptions options)
        {
            // List counterpart of GetMultimediaDocumentType below; it sends only the query
            // options, with no object reference.
            var actionInfo = new ActionInfo(nameof(GetMultimediaDocumentTypes),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaDocumentTypes",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaDocumentTypesResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("options", typeof(ServiceQueryOptions) , options)
                                            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        public ExchangeObject GetMultimediaDocumentType([HiXClassId("MULTIMED_DOCUTYPE")] HiXObjectReference multimediaDocumentTypeId, ServiceViewOptions options)
        {
            // The parameter is named multimediaDocumentTypeId here, whereas GetMultimediaGroup and
            // the category lookups use objectId; each ActionParameterInfo string follows its own
            // method's parameter name, so the delegate sees different names for the same kind of
            // argument.
            var actionInfo = new ActionInfo(nameof(GetMultimediaDocumentType),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaDocumentType",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaDocumentTypeResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("multimediaDocumentTypeId", typeof(HiXObjectReference) , multimediaDocumentTypeId),
                                            new ActionParameterInfo("options", typeof(ServiceViewOptions) , options)
                                            }, typeof(ExchangeObject), null);
            return (ExchangeObject) _workFunc(actionInfo);
        }

        public ExchangeCollection GetMultimediaGroups(ServiceQueryOptions options)
        {
            // Same construction as GetBodyParts, differing only in the action name and the two
            // action strings.
            var actionInfo = new ActionInfo(nameof(GetMultimediaGroups),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaGroups",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaGroupsResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("options", typeof(ServiceQueryOptions) , options)
                                            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        public ExchangeObject GetMultimediaGroup([HiXClassId("MULTIMED_MEDIAGROUPS")] HiXObjectReference objectId, ServiceViewOptions options)
        {
            // The object reference is sent under the name objectId; the delegate receives this
            // string and the HiXObjectReference type, not the class identifier from the attribute.
            var actionInfo = new ActionInfo(nameof(GetMultimediaGroup),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaGroup",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaGroupResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("objectId", typeof(HiXObjectReference) , objectId),
                                            new ActionParameterInfo("options", typeof(ServiceViewOptions) , options)
                                            }, typeof(ExchangeObject), null);
            return (ExchangeObject) _workFunc(actionInfo);
        }

        public ExchangeCollection SearchMultimediaConfigurations([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options)
        {
            // searchText is forwarded as given, null or empty included, because this proxy does
            // not act on the HiXParameter attribute; any handling of a null search text is left to
            // the work delegate. Its entry precedes options in the array, matching the signature.
            var actionInfo = new ActionInfo(nameof(SearchMultimediaConfigurations),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/SearchMultimediaConfigurations",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/SearchMultimediaConfigurationsResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("searchText", typeof(string) , searchText),
                                            new ActionParameterInfo("options", typeof(ServiceQueryOptions) , options)
                                            }, typeof(ExchangeCollection), null);
            // Search results come back as a collection, so this cast matches the list methods
            // rather than the single-object lookups.
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        public ExchangeObject GetCategory([HiXClassId("MULTIMED_MULTCATE")] HiXObjectReference objectId, ServiceViewOptions options)
        {
            // Category and subcategory lookups share objectId as their parameter name and differ
            // only in action name, action strings and the class identifier attribute.
            var actionInfo = new ActionInfo(nameof(GetCategory),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetCategory",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetCategoryResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("objectId", typeof(HiXObjectReference) , objectId),
                                            new ActionParameterInfo("options", typeof(ServiceViewOptions) , options)
                                            }, typeof(ExchangeObject), null);
            return (ExchangeObject) _workFunc(actionInfo);
        }

        public ExchangeObject GetSubCategory([HiXClassId("MULTIMED_SUBCATGO")] HiXObjectReference objectId, ServiceViewOptions options)
        {
            // Built the same way as GetCategory, so the delegate tells the two apart only by the
            // action name and action strings.
            var actionInfo = new ActionInfo(nameof(GetSubCategory),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetSubCategory",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetSubCategoryResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("objectId", typeof(HiXObjectReference) , objectId),
                                            new ActionParameterInfo("options", typeof(ServiceViewOptions) , options)
                                            }, typeof(ExchangeObject), null);
            return (ExchangeObject) _workFunc(actionInfo);
        }

        public ExchangeCollection GetCategories(ServiceQueryOptions options)
        {
            // The one category list call in this proxy; it takes only query options and expects an
            // ExchangeCollection.
            var actionInfo = new ActionInfo(nameof(GetCategories),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetCategories",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetCategoriesResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("options", typeof(ServiceQueryOptions) , options)
                                            }, typeof(ExchangeCollection), null);
            return (ExchangeCollection) _workFunc(actionInfo);
        }

        public ExchangeObject GetMultimediaStandardDocument([HiXClassId("MULTIMED_OTAPDATA")] HiXObjectReference multimediaOtapDataId, ServiceViewOptions options)
        {
            // Builds the same two-entry parameter array as the other lookups, with
            // multimediaOtapDataId as the name string; the delegate sees only this name and the
            // declared type.
            var actionInfo = new ActionInfo(nameof(GetMultimediaStandardDocument),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaStandardDocument",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaStandardDocumentResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("multimediaOtapDataId", typeof(HiXObjectReference) , multimediaOtapDataId),
                                            new ActionParameterInfo("options", typeof(ServiceViewOptions) , options)
                                            }, typeof(ExchangeObject), null);
            return (ExchangeObject) _workFunc(actionInfo);
        }

        public ExchangeObject GetMultimediaStandardDocumentByAccession([HiXClassId("NUT_DISH")] HiXObjectReference accessionId, ServiceViewOptions options)
        {
            // Same action-string pattern, with this longer method name inside both strings; the
            // accessionId entry carries HiXObjectReference as its declared type like the other
            // lookups.
            var actionInfo = new ActionInfo(nameof(GetMultimediaStandardDocumentByAccession),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaStandardDocumentByAccession",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaStandardDocumentByAccessionResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("accessionId", typeof(HiXObjectReference) , accessionId),
                                            new ActionParameterInfo("options", typeof(ServiceViewOptions) , options)
                                            }, typeof(ExchangeObject), null);
            return (ExchangeObject) _workFunc(actionInfo);
        }

        public ExchangeObject GetMultimediaAction([HiXClassId("MULTIMED_MOBILEACTNS")] HiXObjectReference multimediaActionId, ServiceViewOptions options)
        {
            // As in every method here, the ActionInfo is built fresh on each call and nothing from
            // it is stored on the proxy after _workFunc returns.
            var actionInfo = new ActionInfo(nameof(GetMultimediaAction),
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaAction",
                                            "http://schemas.zenrenor.com/platformservices/servicecontract/IMultimediaConfigurationService/GetMultimediaActionResponse",
                                            new[]{                                            
                                            new ActionParameterInfo("multimediaActionId", typeof(HiXObjectReference) , multimediaActionId),
                                            new ActionParameterInfo("options", typeof(ServiceViewOptions) , options)
                                            }, typeof(ExchangeObject), null);
            return (ExchangeObject) _workFunc(actionInfo);
        }
    }
}
