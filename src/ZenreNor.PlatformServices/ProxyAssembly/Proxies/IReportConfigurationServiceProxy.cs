/*
 * Implements IReportConfigurationService as a proxy that performs no work itself. Each contract
 * method packs the call into an ActionInfo: the operation name, a request action URI, a response
 * action URI, the named and typed arguments, and the expected return type. It then passes that
 * ActionInfo to the work function supplied at construction. Whatever that function returns is cast
 * to the method's declared return type, so the delegate alone decides how a call is carried out.
 * NewProxyDelegate and NewProxy let callers create instances through a CreateServiceProxyDelegate
 * without naming this class.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed, and implements both the report contract and IServiceProxy, so one instance can be
    /// handed out wherever either type is expected.
    /// </summary>
    public sealed class IReportConfigurationServiceProxy : IReportConfigurationService, IServiceProxy
    {
        /// <summary>
        /// Converts the static NewProxy method group to CreateServiceProxyDelegate, which compiles
        /// only while NewProxy's parameters and return type match that delegate.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return (CreateServiceProxyDelegate)NewProxy;
        }

        /// <summary>
        /// Factory with the delegate's shape; it forwards both functions unchanged to the
        /// constructor and returns the new instance typed as IServiceProxy.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IReportConfigurationServiceProxy(workFunc, workAsyncFunc);
        }

        /// <summary>
        /// Neither function is checked for null here, so a null workFunc surfaces only as a
        /// NullReferenceException on the first contract call.
        /// </summary>
        public IReportConfigurationServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        /// <summary>
        /// Every method follows the pattern shown here. The response URI is the request URI with
        /// "Response" appended, the parameters are listed in signature order with their declared
        /// types, and the final ActionInfo argument is null.
        /// </summary>
        public ExchangeCollection GetOverviewCategories(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetOverviewCategories", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewCategories", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewCategoriesResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            // A direct cast, so a result of any other type throws InvalidCastException, while a
            // null result is returned as null.
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// The HiXClassId attribute sits on the contract parameter only; this method does not read
        /// it and passes categoryId along with typeof(HiXObjectReference) rather than its runtime
        /// type.
        /// </summary>
        public ExchangeObject GetOverviewCategory([HiXClassId("OVZGEN_OVZCAT")] HiXObjectReference categoryId, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetOverviewCategory", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewCategory", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewCategoryResponse", new ActionParameterInfo[] { new ActionParameterInfo("categoryId", typeof(HiXObjectReference), categoryId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// Same shape as GetOverviewCategories, with only the operation name and URIs differing, so
        /// the work function must dispatch on the name or URI rather than on the parameter list.
        /// </summary>
        public ExchangeCollection GetOverviews(ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetOverviews", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviews", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewsResponse", new ActionParameterInfo[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// AllowNull marks searchText as nullable, and the proxy forwards it unchanged, so a null
        /// search text reaches the work function as a null parameter value.
        /// </summary>
        public ExchangeCollection SearchOverviews([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("SearchOverviews", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/SearchOverviews", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/SearchOverviewsResponse", new ActionParameterInfo[] { new ActionParameterInfo("searchText", typeof(string), searchText), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Takes the same categoryId and options pair as GetOverviewCategory but returns an
        /// ExchangeCollection, so the two differ only in name, URIs and return type.
        /// </summary>
        public ExchangeCollection GetOverviewsForCategory([HiXClassId("OVZGEN_OVZCAT")] HiXObjectReference categoryId, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetOverviewsForCategory", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewsForCategory", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewsForCategoryResponse", new ActionParameterInfo[] { new ActionParameterInfo("categoryId", typeof(HiXObjectReference), categoryId), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Declares typeof(ExchangeObject) as the return type and casts to that same type; any new
        /// method must keep these two in step.
        /// </summary>
        public ExchangeObject GetOverview([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference overviewId, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetOverview", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverview", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewResponse", new ActionParameterInfo[] { new ActionParameterInfo("overviewId", typeof(HiXObjectReference), overviewId), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// The ReportExecutionType value is boxed into the ActionParameterInfo alongside its enum
        /// type, so the work function receives it as object.
        /// </summary>
        public ExchangeObject GetReportByExecutionType([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, ReportExecutionType executionType, ServiceViewOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetReportByExecutionType", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportByExecutionType", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportByExecutionTypeResponse", new ActionParameterInfo[] { new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId), new ActionParameterInfo("executionType", typeof(ReportExecutionType), executionType), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
            return (ExchangeObject)_workFunc(actionInfo);
        }

        /// <summary>
        /// The bool is boxed in the same way, and an explicit false is passed through like any
        /// other value.
        /// </summary>
        public ExchangeCollection GetMyReportsFromContext(bool isPatientSelection, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetMyReportsFromContext", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetMyReportsFromContext", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetMyReportsFromContextResponse", new ActionParameterInfo[] { new ActionParameterInfo("isPatientSelection", typeof(bool), isPatientSelection), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Differs from GetMyReportsFromContext only in taking an executionType instead of the bool
        /// flag; the two are separate actions with distinct URIs.
        /// </summary>
        public ExchangeCollection GetMyReportsFromContextByExecutionType(ReportExecutionType executionType, ServiceQueryOptions options)
        {
            ActionInfo actionInfo = new ActionInfo("GetMyReportsFromContextByExecutionType", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetMyReportsFromContextByExecutionType", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetMyReportsFromContextByExecutionTypeResponse", new ActionParameterInfo[] { new ActionParameterInfo("executionType", typeof(ReportExecutionType), executionType), new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) }, typeof(ExchangeCollection), null);
            return (ExchangeCollection)_workFunc(actionInfo);
        }

        /// <summary>
        /// Returns a Dictionary rather than an Exchange type; the typeof given to ActionInfo and
        /// the cast below both name Dictionary&lt;string,string&gt;, and a change to one needs the
        /// other.
        /// </summary>
        public Dictionary<string, string> GetReportResultFields([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, bool isPatientSelection)
        {
            ActionInfo actionInfo = new ActionInfo("GetReportResultFields", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportResultFields", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportResultFieldsResponse", new ActionParameterInfo[] { new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId), new ActionParameterInfo("isPatientSelection", typeof(bool), isPatientSelection) }, typeof(Dictionary<string,string>), null);
            return (Dictionary<string,string>)_workFunc(actionInfo);
        }

        /// <summary>
        /// Same result type as GetReportResultFields, with the execution type taking the place of
        /// the patient-selection flag.
        /// </summary>
        public Dictionary<string, string> GetReportResultFieldsByExecutionType([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, ReportExecutionType executionType)
        {
            ActionInfo actionInfo = new ActionInfo("GetReportResultFieldsByExecutionType", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportResultFieldsByExecutionType", "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportResultFieldsByExecutionTypeResponse", new ActionParameterInfo[] { new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId), new ActionParameterInfo("executionType", typeof(ReportExecutionType), executionType) }, typeof(Dictionary<string,string>), null);
            return (Dictionary<string,string>)_workFunc(actionInfo);
        }

        /// <summary>
        /// Synchronous dispatcher that every contract method in this class calls with its
        /// ActionInfo; it is set once in the constructor.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous counterpart received from the factory and kept for the lifetime of the
        /// proxy.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
    }
}
