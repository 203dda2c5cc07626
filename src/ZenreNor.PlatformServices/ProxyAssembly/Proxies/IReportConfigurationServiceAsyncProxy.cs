/*
 * Implements the asynchronous report-configuration contract as a thin proxy that never does the
 * work itself. Each contract method packs its operation name, request and response action URIs,
 * named and typed arguments, and expected result type into an ActionInfo. It then awaits the
 * injected asynchronous work function with that ActionInfo and casts the returned object back to
 * the method's declared result type. A factory obtains a CreateServiceProxyDelegate from
 * NewProxyDelegate; invoking it builds an instance holding the two work functions, which stay
 * fixed for the proxy's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
    /// <summary>
    /// Sealed and stateless apart from the two readonly delegates, so one instance can serve
    /// concurrent calls as far as the delegates themselves allow.
    /// </summary>
    public sealed class IReportConfigurationServiceAsyncProxy : IReportConfigurationServiceAsync, IServiceProxy
    {
        #region Object model
        /// <summary>
        /// Synchronous work function, stored as supplied. It is not null-checked here.
        /// </summary>
        private readonly Func<ActionInfo, object> _workFunc;
        /// <summary>
        /// Asynchronous work function awaited by every contract method below. It receives the
        /// ActionInfo and must produce an object castable to that method's result type, or null.
        /// </summary>
        private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

        /// <summary>
        /// Returns the NewProxy method group as a CreateServiceProxyDelegate, so callers can create
        /// proxies without referencing this concrete type.
        /// </summary>
        public static CreateServiceProxyDelegate NewProxyDelegate()
        {
            return NewProxy;
        }

        /// <summary>
        /// Factory matching the delegate signature. It returns the proxy typed as IServiceProxy,
        /// and each call yields a new instance.
        /// </summary>
        public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            return new IReportConfigurationServiceAsyncProxy(workFunc, workAsyncFunc);
        }
        #endregion
        
        /// <summary>
        /// Stores both functions without validation; a null asynchronous function only fails later,
        /// when a contract method invokes it.
        /// </summary>
        public IReportConfigurationServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
        {
            _workFunc = workFunc;
            _workAsyncFunc = workAsyncFunc;
        }

        public async System.Threading.Tasks.Task<ExchangeCollection> GetOverviewCategoriesAsync(ServiceQueryOptions options)
        {
            // The operation name carries the Async suffix, while both action URIs use the bare
            // contract operation name. The response URI is the request URI with "Response"
            // appended, and every method below follows the same pattern.
            var info = new ActionInfo(
                "GetOverviewCategoriesAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewCategories",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewCategoriesResponse",
                new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            // ConfigureAwait(false) lets the cast run without returning to the caller's
            // synchronization context. A result of another type throws InvalidCastException; a
            // null result is returned as null.
            return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
        }
        
        /// <summary>
        /// Two parameters become two ActionParameterInfo entries in declaration order, each with
        /// the name and declared type of the corresponding C# parameter.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeObject> GetOverviewCategoryAsync([HiXClassId("OVZGEN_OVZCAT")] HiXObjectReference categoryId, ServiceViewOptions options)
        {
            var info = new ActionInfo(
                "GetOverviewCategoryAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewCategory",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewCategoryResponse",
                new[] {
                new ActionParameterInfo("categoryId", typeof(HiXObjectReference), categoryId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);
            // Casts to ExchangeObject rather than ExchangeCollection, matching the result type
            // passed to ActionInfo above.
            return (ExchangeObject)(await _workAsyncFunc(info).ConfigureAwait(false));
        }
        
        public async System.Threading.Tasks.Task<ExchangeCollection> GetOverviewsAsync(ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetOverviewsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviews",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewsResponse",
                new[] { new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
        }
        
        /// <summary>
        /// searchText is marked AllowNull. Because its type is passed explicitly as typeof(string)
        /// instead of being read from the value, a null search text still has a parameter type.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> SearchOverviewsAsync([HiXParameter(AllowNull = true)] string searchText, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "SearchOverviewsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/SearchOverviews",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/SearchOverviewsResponse",
                new[] {
                new ActionParameterInfo("searchText", typeof(string), searchText),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
        }
        
        public async System.Threading.Tasks.Task<ExchangeCollection> GetOverviewsForCategoryAsync([HiXClassId("OVZGEN_OVZCAT")] HiXObjectReference categoryId, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetOverviewsForCategoryAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewsForCategory",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewsForCategoryResponse",
                new[] {
                new ActionParameterInfo("categoryId", typeof(HiXObjectReference), categoryId),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
        }
        
        /// <summary>
        /// Same shape as GetOverviewCategoryAsync, but the reference is tagged with a different
        /// class id attribute.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeObject> GetOverviewAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference overviewId, ServiceViewOptions options)
        {
            var info = new ActionInfo(
                "GetOverviewAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverview",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetOverviewResponse",
                new[] {
                new ActionParameterInfo("overviewId", typeof(HiXObjectReference), overviewId),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);
            return (ExchangeObject)(await _workAsyncFunc(info).ConfigureAwait(false));
        }
        
        public async System.Threading.Tasks.Task<ExchangeObject> GetReportByExecutionTypeAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, ReportExecutionType executionType, ServiceViewOptions options)
        {
            // Three parameters, so the array holds three entries. The ReportExecutionType value is
            // recorded with its enum type, not as a number.
            var info = new ActionInfo(
                "GetReportByExecutionTypeAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportByExecutionType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportByExecutionTypeResponse",
                new[] {
                new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
                new ActionParameterInfo("executionType", typeof(ReportExecutionType), executionType),
                new ActionParameterInfo("options", typeof(ServiceViewOptions), options) },
                typeof(ExchangeObject),
                null);
            return (ExchangeObject)(await _workAsyncFunc(info).ConfigureAwait(false));
        }
        
        /// <summary>
        /// isPatientSelection is recorded with typeof(bool). Unlike the reference parameters, it
        /// can never be null.
        /// </summary>
        public async System.Threading.Tasks.Task<ExchangeCollection> GetMyReportsFromContextAsync(bool isPatientSelection, ServiceQueryOptions options)
        {
            var info = new ActionInfo(
                "GetMyReportsFromContextAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetMyReportsFromContext",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetMyReportsFromContextResponse",
                new[] {
                new ActionParameterInfo("isPatientSelection", typeof(bool), isPatientSelection),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
        }
        
        public async System.Threading.Tasks.Task<ExchangeCollection> GetMyReportsFromContextByExecutionTypeAsync(ReportExecutionType executionType, ServiceQueryOptions options)
        {
            // Differs from GetMyReportsFromContextAsync only in passing an execution type instead
            // of the boolean flag. The options argument is recorded the same way.
            var info = new ActionInfo(
                "GetMyReportsFromContextByExecutionTypeAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetMyReportsFromContextByExecutionType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetMyReportsFromContextByExecutionTypeResponse",
                new[] {
                new ActionParameterInfo("executionType", typeof(ReportExecutionType), executionType),
                new ActionParameterInfo("options", typeof(ServiceQueryOptions), options) },
                typeof(ExchangeCollection),
                null);
            return (ExchangeCollection)(await _workAsyncFunc(info).ConfigureAwait(false));
        }
        
        public async System.Threading.Tasks.Task<Dictionary<String, String>> GetReportResultFieldsAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, bool isPatientSelection)
        {
            // This method and the next take no options argument. The ActionInfo result type is
            // Dictionary<String, String> instead of an exchange type.
            var info = new ActionInfo(
                "GetReportResultFieldsAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportResultFields",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportResultFieldsResponse",
                new[] {
                new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
                new ActionParameterInfo("isPatientSelection", typeof(bool), isPatientSelection) },
                typeof(Dictionary<String, String>),
                null);
            // The work function must return a Dictionary<String, String> itself. A dictionary with
            // other key or value types fails this cast even if its contents are strings.
            return (Dictionary<String, String>)(await _workAsyncFunc(info).ConfigureAwait(false));
        }
        
        public async System.Threading.Tasks.Task<Dictionary<String, String>> GetReportResultFieldsByExecutionTypeAsync([HiXClassId("OVZGEN_OVZGEN")] HiXObjectReference reportId, ReportExecutionType executionType)
        {
            // Uses the same reportId class id as GetReportResultFieldsAsync, with the execution
            // type replacing the patient-selection flag.
            var info = new ActionInfo(
                "GetReportResultFieldsByExecutionTypeAsync",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportResultFieldsByExecutionType",
                "http://schemas.zenrenor.com/platformservices/servicecontract/IReportConfigurationService/GetReportResultFieldsByExecutionTypeResponse",
                new[] {
                new ActionParameterInfo("reportId", typeof(HiXObjectReference), reportId),
                new ActionParameterInfo("executionType", typeof(ReportExecutionType), executionType) },
                typeof(Dictionary<String, String>),
                null);
            // Same cast rule as above. Null passes through unchanged, so callers must handle a
            // null dictionary if the work function can return one.
            return (Dictionary<String, String>)(await _workAsyncFunc(info).ConfigureAwait(false));
        }
    }
}
