namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    using ZenreNor.PlatformServices.Consult.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using ZenreNor.PlatformServices.Shared.Utilities;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Represents the service proxy of the <see cref="IConsultReportService"/>.
    /// </summary>
    public sealed class IConsultReportServiceProxy : IConsultReportService, IServiceProxy
    {
        
        /// <summary>
        /// Both delegates are fixed at construction. Apart from them the proxy holds no state, so
        /// sharing one instance between callers depends only on the supplied functions.
        /// </summary>
        private readonly Func<ActionInfo, Object> _workFunc;

        private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;

        /// <summary>
        /// Returns a delegate for creating <see cref="IConsultReportServiceProxy"/> instances.
        /// </summary>
        /// <returns>A <see cref="CreateServiceProxyDelegate"/> for creating <see cref="IConsultReportServiceProxy"/> instances.</returns>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            // This relies on NewProxy matching CreateServiceProxyDelegate. Changing its parameters
            // or return type breaks this conversion at compile time.
            return NewProxy;
        }

        /// <summary>
        /// Creates a new <see cref="IConsultReportServiceProxy"/> instance.
        /// </summary>
        /// <param name="workFunc">The <see cref="Func{T,TResult}"/> to execute for normal work loads.</param>
        /// <param name="workAsyncFunc">The <see cref="Func{T,TResult}"/> to execute for asynchronous work loads.</param>
        /// <returns>A new <see cref="IConsultReportServiceProxy"/> instance.</returns>
        public static IServiceProxy NewProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            // Creates a fresh proxy per call, so two calls with the same delegates still yield
            // separate instances.
            return new IConsultReportServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Creates a new <see cref="IConsultReportServiceProxy"/> instance.
        /// </summary>
        /// <param name="workFunc">The <see cref="Func{T,TResult}"/> to execute for normal work loads.</param>
        /// <param name="workAsyncFunc">The <see cref="Func{T,TResult}"/> to execute for asynchronous work loads.</param>
        public IConsultReportServiceProxy(Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
        {
            // There are no null checks. Null delegates are stored as given and fail with
            // NullReferenceException only when an action invokes _workFunc.
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Executes the GetParts action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetParts(ServiceQueryOptions options)
        {
            // The literal action name and URIs are independent of the C# method name, so renaming
            // GetParts does not change the action that is requested.
            ActionInfo actionInfo = new ActionInfo("GetParts", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetParts", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // Runs on the caller's thread and blocks until the supplied function returns. Its
            // exceptions propagate unchanged.
            Object result = _workFunc(actionInfo);
            // A null result passes through this cast as null. A result of a different type throws
            // InvalidCastException here rather than later.
            return ((ExchangeCollection)result);
        }

        /// <summary>
        /// Executes the GetPartsForMobilePatientApp action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetPartsForMobilePatientApp(ServiceQueryOptions options)
        {
            // options is forwarded as given, including null; this proxy applies no defaults.
            ActionInfo actionInfo = new ActionInfo("GetPartsForMobilePatientApp", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForMobilePatientApp", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForMobilePatientAppResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeCollection)result);
        }

        /// <summary>
        /// Executes the GetPartsForPrimaryCare action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetPartsForPrimaryCare(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetPartsForPrimaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCareResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeCollection)result);
        }

        /// <summary>
        /// Executes the GetPartsForPrimaryCareForSearchTextAndEpisodes action.
        /// </summary>
        /// <param name="searchText">The action searchText.</param>
        /// <param name="episodeIds">The action episodeIds.</param>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetPartsForPrimaryCareForSearchTextAndEpisodes(String searchText, [HiXClassId("DOSSIER_EPDDIAG")] HiXCollectionReference episodeIds, ServiceQueryOptions options)
        {
            // The three parameters are listed in signature order. searchText is forwarded
            // unchanged, so null, empty or whitespace text reaches the transport as is. episodeIds
            // keeps its declared type through typeof even when null.
            ActionInfo actionInfo = new ActionInfo("GetPartsForPrimaryCareForSearchTextAndEpisodes", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCareForSearchTextAndEpisodes", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCareForSearchTextAndEpisodesResponse", new ActionParameterInfo[] { new ActionParameterInfo("searchText", typeof(String), searchText), new ActionParameterInfo("episodeIds", typeof(HiXCollectionReference), episodeIds), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeCollection)result);
        }

        /// <summary>
        /// Executes the GetPartsForSecondaryCare action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetPartsForSecondaryCare(ServiceQueryOptions options)
        {
            // Only the action name and URIs set this apart from GetPartsForPrimaryCare; the
            // argument and result handling are identical.
            ActionInfo actionInfo = new ActionInfo("GetPartsForSecondaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForSecondaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForSecondaryCareResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeCollection)result);
        }

        /// <summary>
        /// Executes the GetFilterDataForPrimaryCare action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeObject GetFilterDataForPrimaryCare(ServiceQueryOptions options)
        {
            // Unlike the parts actions, this returns a single ExchangeObject. The return type
            // given to ActionInfo must agree with the cast below.
            ActionInfo actionInfo = new ActionInfo("GetFilterDataForPrimaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetFilterDataForPrimaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetFilterDataForPrimaryCareResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeObject)result);
        }

        /// <summary>
        /// Executes the GetFilterDataForSecondaryCare action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeObject GetFilterDataForSecondaryCare(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetFilterDataForSecondaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetFilterDataForSecondaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetFilterDataForSecondaryCareResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeObject)result);
        }

        /// <summary>
        /// Executes the GetTypedFilterDataForPrimaryCare action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeObject GetTypedFilterDataForPrimaryCare(ServiceQueryOptions options)
        {
            // The typed and untyped filter actions are separate requests with distinct names. Both
            // take the same options and return one ExchangeObject.
            ActionInfo actionInfo = new ActionInfo("GetTypedFilterDataForPrimaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForPrimaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForPrimaryCareResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeObject)result);
        }

        /// <summary>
        /// Executes the GetTypedFilterDataForSecondaryCare action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeObject GetTypedFilterDataForSecondaryCare(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetTypedFilterDataForSecondaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForSecondaryCare", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForSecondaryCareResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeObject)result);
        }

        /// <summary>
        /// Executes the GetTypedFilterDataForPatient action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeObject GetTypedFilterDataForPatient(ServiceQueryOptions options)
        {
            // No patient identifier is passed; the request carries only the options.
            ActionInfo actionInfo = new ActionInfo("GetTypedFilterDataForPatient", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForPatient", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetTypedFilterDataForPatientResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeObject), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeObject)result);
        }

        /// <summary>
        /// Executes the GetPartsForSecondaryCareForSearchTerm action.
        /// </summary>
        /// <param name="searchText">The action searchText.</param>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetPartsForSecondaryCareForSearchTerm(String searchText, ServiceQueryOptions options)
        {
            // The names "searchText" and "options" are literals matching the signature. Renaming a
            // C# parameter leaves the name passed in ActionInfo unchanged.
            ActionInfo actionInfo = new ActionInfo("GetPartsForSecondaryCareForSearchTerm", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForSecondaryCareForSearchTerm", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForSecondaryCareForSearchTermResponse", new ActionParameterInfo[] { new ActionParameterInfo("searchText", typeof(String), searchText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeCollection)result);
        }

        /// <summary>
        /// Executes the GetPartsForPrimaryCareForSearchTerm action.
        /// </summary>
        /// <param name="searchText">The action searchText.</param>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetPartsForPrimaryCareForSearchTerm(String searchText, ServiceQueryOptions options)
        {
            // This has the same shape as the secondary-care search and differs only in its
            // literals. Swapping the literals between the two methods would make each request the
            // other action.
            ActionInfo actionInfo = new ActionInfo("GetPartsForPrimaryCareForSearchTerm", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCareForSearchTerm", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartsForPrimaryCareForSearchTermResponse", new ActionParameterInfo[] { new ActionParameterInfo("searchText", typeof(String), searchText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeCollection)result);
        }

        /// <summary>
        /// Executes the GetMySearchHistory action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeCollection GetMySearchHistory(ServiceQueryOptions options)
        {
            // Takes only options. No user is passed, so no argument here decides whose history is
            // returned.
            ActionInfo actionInfo = new ActionInfo("GetMySearchHistory", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetMySearchHistory", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetMySearchHistoryResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeCollection)result);
        }

        /// <summary>
        /// Executes the GetPartObject action.
        /// </summary>
        /// <param name="registrationPartId">The action registrationPartId.</param>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeObject GetPartObject([HiXClassId("CONSULT_REGPART")] HiXObjectReference registrationPartId, ServiceViewOptions options)
        {
            // registrationPartId is declared as HiXObjectReference through typeof, matching the
            // parameter type. Changing one without the other makes the declared type disagree with
            // the value.
            ActionInfo actionInfo = new ActionInfo("GetPartObject", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartObject", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetPartObjectResponse", new ActionParameterInfo[] { new ActionParameterInfo("registrationPartId", typeof(HiXObjectReference), registrationPartId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeObject)result);
        }

        /// <summary>
        /// Executes the GetMyCareInstanceType action.
        /// </summary>
        /// <param name="options">The action options.</param>
        /// <returns>An object which contains the action response.</returns>
        public ExchangeObject GetMyCareInstanceType(ServiceViewOptions options)
        {
            // This action takes ServiceViewOptions, not ServiceQueryOptions, and the typeof in its
            // parameter entry must say so. Copying a query-style entry here would declare the
            // wrong type.
            ActionInfo actionInfo = new ActionInfo("GetMyCareInstanceType", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetMyCareInstanceType", "http://schemas.example/platformservices/servicecontract/IConsultReportService/GetMyCareInstanceTypeResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            Object result = _workFunc(actionInfo);
            return ((ExchangeObject)result);
        }
    }
}
