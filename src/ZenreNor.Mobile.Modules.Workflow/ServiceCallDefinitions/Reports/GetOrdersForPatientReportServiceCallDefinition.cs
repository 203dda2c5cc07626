/*
 * Wraps the server's orders-for-patient report operation as a paged collection call. The
 * constructor stores the report, the parameter object reference and the filter values, and builds
 * the view path; the base class invokes ExecuteCallAsync with a context. That method builds query
 * options from the context, the Orders_V2 template and that view, then forwards everything to the
 * order service.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.Reports
{
    /// <summary>
    /// The operation name string must match the service method called in ExecuteCallAsync, and the
    /// data template attribute reuses the same constant as the query options.
    /// </summary>
    [RequiresHasOperation(typeof(IOrderServiceAsync), "GetOrdersForPatientReportAsync")]
    [RequiresHasDataTemplate(DataTemplate)]
    [UsedImplicitly]
    internal class GetOrdersForPatientReportServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>
    {
        /// <summary>
        /// A const is needed here because an attribute argument must be a compile-time constant.
        /// </summary>
        private const string DataTemplate = "Orders_V2";

        private readonly IReport _report;
        private readonly HiXObjectReference _parameterObjectId;
        private readonly Dictionary<string, PostValue> _filterValues;
        private readonly string _viewName;

        protected override string ResultClassId => "ORDERCOM_ORDER";

        /// <summary>
        /// Fixed at level 2 regardless of the parameter object, unlike the peer consultation
        /// variant, which picks the level from the object's type.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.GetLevel2;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.NavigationDataAccess;

        public GetOrdersForPatientReportServiceCallDefinition(IReport report, HiXObjectReference parameterObjectId, Dictionary<string, PostValue> filterValues, string viewName)
        {
            _report = report;
            _parameterObjectId = parameterObjectId;
            _filterValues = filterValues;
            // The view folder is prefixed here once, so ExecuteCallAsync gets a full path; a null
            // viewName leaves just the folder, since string concatenation treats null as empty.
            _viewName = ApplicationInfo.ApplicationViewFolder + viewName;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, DataTemplate, _viewName);

            // The report's ObjectId is read at call time, not at construction, and the reference
            // and filters go through unchanged.
            return await GetService(context).GetOrdersForPatientReportAsync(_report.ObjectId, _parameterObjectId, _filterValues, queryOptions);
        }
    }
}
