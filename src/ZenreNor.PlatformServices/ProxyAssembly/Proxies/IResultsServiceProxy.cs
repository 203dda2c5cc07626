/*
 * Implements the results service contract by turning each call into a description of the remote
 * operation and handing that description to a delegate supplied by the caller. Each method packs
 * the operation name, the request and response action identifiers, the named and typed arguments
 * and the expected return type into an ActionInfo. It then invokes the synchronous work delegate
 * with it and casts the returned object to the contract's return type. The proxy holds no state
 * besides the two delegates given at construction, so transport, serialization and error handling
 * all live in whatever delegate is supplied.
 */
using ZenreNor.PlatformServices.Results.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed proxy whose methods all share one shape: build an ActionInfo, call _workFunc, then
    /// cast the result. Adding an operation to the contract means adding a method here with the
    /// same name strings, parameter list and return type as the contract declares.
    /// </summary>
    public sealed class IResultsServiceProxy : IResultsService, IServiceProxy
    {

        /// <summary>
        /// Synchronous executor that receives each ActionInfo and returns the operation's result as
        /// object. Every method in this class routes through it, and if it returns an object that
        /// is not of the method's declared return type, the cast throws InvalidCastException.
        /// </summary>
        private readonly System.Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous executor that produces a Task of object for an ActionInfo; it is stored at
        /// construction together with the synchronous executor.
        /// </summary>
        private readonly System.Func<ActionInfo, System.Threading.Tasks.Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns a factory delegate for this proxy type, so a caller can hold it and create
        /// instances later without referring to the concrete class.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // The NewProxy method group is converted to CreateServiceProxyDelegate here, which
            // requires NewProxy's parameter list and return type to match that delegate's
            // signature.
            return NewProxy;
        }

        /// <summary>
        /// Factory with the delegate shape returned above: it builds a proxy from the two executors
        /// and hands it back typed as IServiceProxy. A caller must cast the result to
        /// IResultsService to reach the operations.
        /// </summary>
        public static IServiceProxy NewProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            return new IResultsServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Stores the delegates as given without checking them. If workFunc is null, the failure is
        /// a NullReferenceException when an operation invokes it, not an error at construction.
        /// </summary>
        public IResultsServiceProxy(System.Func<ActionInfo, object> workFunc, System.Func<ActionInfo, System.Threading.Tasks.Task<object>> workAsyncFunc)
        {
            // The delegates are kept for the proxy's lifetime and called on every operation, so
            // any state they capture is shared by all calls made through this instance.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Collection query: the single options argument is wrapped as one parameter and the result
        /// is expected as an ExchangeCollection. The ten collection methods that follow repeat this
        /// pattern, and only the operation name changes.
        /// </summary>
        public ExchangeCollection GetPathologyResults(ServiceQueryOptions options)
        {
            // The arguments are, in order: the operation name; the request action identifier, made
            // of the contract's schema prefix plus the operation name; the response identifier,
            // built the same way with Response appended; the parameter descriptors; the expected
            // return type; and a final null. The name string must match the contract's parameter
            // name. typeof records the declared type, so the parameter's type is known even when
            // options is null.
            ActionInfo ai = new ActionInfo("GetPathologyResults", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetPathologyResults", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetPathologyResultsResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);

            // The executor's result is cast without any check, and exceptions thrown by the
            // executor are not caught here, so they reach the caller unchanged.
            return (ExchangeCollection)_workFunc.Invoke(ai);
        }

        public ExchangeCollection GetBacteriologyResults(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetBacteriologyResults", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetBacteriologyResults", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetBacteriologyResultsResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);

            // Same cast as in GetPathologyResults. The only difference between these collection
            // methods is the operation name and the two identifiers derived from it.
            return (ExchangeCollection)_workFunc.Invoke(ai);
        }

        public ExchangeCollection GetNuclearResults(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetNuclearResults", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetNuclearResults", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetNuclearResultsResponse",
                new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);

            return (ExchangeCollection)_workFunc.Invoke(ai);
        }

        /// <summary>
        /// For GetResults4, the identifiers end in GetResults4 and GetResults4Response. The
        /// numbered operations 4 through 11 differ from one another only in these three strings.
        /// </summary>
        public ExchangeCollection GetResults4(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults4", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults4", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults4Response",
                new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);

            return (ExchangeCollection)_workFunc.Invoke(ai);
        }

        public ExchangeCollection GetResults5(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults5", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults5", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults5Response",
                new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);

            return (ExchangeCollection)_workFunc.Invoke(ai);
        }

        public ExchangeCollection GetResults6(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults6", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults6", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults6Response",
                new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);

            return (ExchangeCollection)_workFunc.Invoke(ai);
        }

        public ExchangeCollection GetResults7(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults7", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults7", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults7Response",
                new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);

            return (ExchangeCollection)_workFunc.Invoke(ai);
        }

        public ExchangeCollection GetResults8(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults8", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults8", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults8Response",
                new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);

            return (ExchangeCollection)_workFunc.Invoke(ai);
        }

        public ExchangeCollection GetResults9(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults9", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults9", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults9Response",
                new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);

            return (ExchangeCollection)_workFunc.Invoke(ai);
        }

        public ExchangeCollection GetResults10(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults10", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults10", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults10Response",
                new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);

            return (ExchangeCollection)_workFunc.Invoke(ai);
        }

        public ExchangeCollection GetResults11(ServiceQueryOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults11", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults11", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults11Response",
                new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection), null);

            return (ExchangeCollection)_workFunc.Invoke(ai);
        }

        /// <summary>
        /// Single-item lookup: takes a reference to one result plus view options and expects one
        /// ExchangeObject. The HiXClassId attribute on resultId is parameter metadata readable
        /// through reflection. This method does not read it and forwards the reference unchanged.
        /// </summary>
        public ExchangeObject GetPathologyResult([HiXClassId("PATHO_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options)
        {
            // Two descriptors are built in the same order as the method's parameters, resultId
            // first and options second. A consumer that matches arguments by position relies on
            // this order, while the name strings allow matching by name.
            ActionInfo ai = new ActionInfo("GetPathologyResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetPathologyResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetPathologyResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("resultId", typeof(HiXObjectReference), resultId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            // The executor's return value is cast to ExchangeObject. An object of any other type
            // makes the cast throw InvalidCastException.
            return (ExchangeObject)_workFunc.Invoke(ai);
        }

        /// <summary>
        /// Same shape as GetPathologyResult; only the operation name, its identifiers and the class
        /// id on resultId differ.
        /// </summary>
        public ExchangeObject GetBacteriologyResult([HiXClassId("BACLAB_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetBacteriologyResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetBacteriologyResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetBacteriologyResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("resultId", typeof(HiXObjectReference), resultId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            return (ExchangeObject)_workFunc.Invoke(ai);
        }

        public ExchangeObject GetNuclearResult([HiXClassId("NUCLEAR_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetNuclearResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetNuclearResult", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetNuclearResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("resultId", typeof(HiXObjectReference), resultId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            return (ExchangeObject)_workFunc.Invoke(ai);
        }

        /// <summary>
        /// For the numbered single-item methods, the operation name is the collection operation's
        /// name plus Result. For example, GetResults4 becomes GetResults4Result, and the class id
        /// on resultId carries the same number.
        /// </summary>
        public ExchangeObject GetResults4Result([HiXClassId("UITSLAG4_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults4Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults4Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults4ResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("resultId", typeof(HiXObjectReference), resultId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            return (ExchangeObject)_workFunc.Invoke(ai);
        }

        public ExchangeObject GetResults5Result([HiXClassId("UITSLAG5_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults5Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults5Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults5ResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("resultId", typeof(HiXObjectReference), resultId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            return (ExchangeObject)_workFunc.Invoke(ai);
        }

        public ExchangeObject GetResults6Result([HiXClassId("UITSLAG6_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults6Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults6Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults6ResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("resultId", typeof(HiXObjectReference), resultId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            return (ExchangeObject)_workFunc.Invoke(ai);
        }

        public ExchangeObject GetResults7Result([HiXClassId("UITSLAG7_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults7Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults7Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults7ResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("resultId", typeof(HiXObjectReference), resultId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            return (ExchangeObject)_workFunc.Invoke(ai);
        }

        public ExchangeObject GetResults8Result([HiXClassId("UITSLAG8_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults8Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults8Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults8ResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("resultId", typeof(HiXObjectReference), resultId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            return (ExchangeObject)_workFunc.Invoke(ai);
        }

        public ExchangeObject GetResults9Result([HiXClassId("UITSLAG9_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults9Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults9Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults9ResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("resultId", typeof(HiXObjectReference), resultId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            return (ExchangeObject)_workFunc.Invoke(ai);
        }

        public ExchangeObject GetResults10Result([HiXClassId("UITSLAG10_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults10Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults10Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults10ResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("resultId", typeof(HiXObjectReference), resultId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            return (ExchangeObject)_workFunc.Invoke(ai);
        }

        /// <summary>
        /// Last of the eleven single-item lookups. Each one pairs with the collection query of the
        /// same kind declared earlier in the class.
        /// </summary>
        public ExchangeObject GetResults11Result([HiXClassId("UITSLAG11_PA_OND")] HiXObjectReference resultId, ServiceViewOptions options)
        {
            ActionInfo ai = new ActionInfo("GetResults11Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults11Result", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/GetResults11ResultResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("resultId", typeof(HiXObjectReference), resultId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            return (ExchangeObject)_workFunc.Invoke(ai);
        }

        /// <summary>
        /// Carries all eleven class ids used individually by the single-item lookups, so
        /// accessionId is marked as accepting a reference to any of those result kinds. The proxy
        /// itself does not check which kind is passed in.
        /// </summary>
        public ExchangeObject AddRequestForSharingInformation([HiXClassId("PATHO_PA_OND")]
[HiXClassId("BACLAB_PA_OND")]
[HiXClassId("NUCLEAR_PA_OND")]
[HiXClassId("UITSLAG4_PA_OND")]
[HiXClassId("UITSLAG5_PA_OND")]
[HiXClassId("UITSLAG6_PA_OND")]
[HiXClassId("UITSLAG7_PA_OND")]
[HiXClassId("UITSLAG8_PA_OND")]
[HiXClassId("UITSLAG9_PA_OND")]
[HiXClassId("UITSLAG10_PA_OND")]
[HiXClassId("UITSLAG11_PA_OND")] HiXObjectReference accessionId, ServiceViewOptions options)
        {
            // Unlike the lookups, the reference parameter here is named accessionId, and that
            // exact string goes into the descriptor. Renaming the method parameter without
            // updating the string would make the two disagree.
            ActionInfo ai = new ActionInfo("AddRequestForSharingInformation", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/AddRequestForSharingInformation", "http://schemas.zenrenor.com/platformservices/servicecontract/IResultsService/AddRequestForSharingInformationResponse",
                new ActionParameterInfo[]
                {
                    new ActionParameterInfo("accessionId", typeof(HiXObjectReference), accessionId),
                    new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
                },
                typeof(ExchangeObject), null);

            // As with the lookups, the executor's result is cast to ExchangeObject without
            // inspection, and the ActionInfo's declared return type matches this cast.
            return (ExchangeObject)_workFunc.Invoke(ai);
        }
    }
}
