/*
 * Wraps the server's my-tasks report operation as a paged collection of task objects. The
 * constructor stores the report, the optional parameter object, the filters and the prefixed view
 * path. ExecuteCallAsync builds query options from the context, the Tasks template and that view,
 * then forwards the report id, the parameter object's id and the filters to the order service.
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
    [RequiresHasOperation(typeof(IOrderServiceAsync), "GetTasksForMyTasksReportAsync")]
    [UsedImplicitly]
    internal class GetTasksForMyTasksReportServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>
    {
        private readonly IReport _report;
        private readonly ObjectModel _parameterObject;
        private readonly Dictionary<string, PostValue> _filterValues;
        private readonly string _viewName;

        /// <summary>
        /// The Tasks template pairs with the ORDERCOM_ACTIE result class below, not the Orders_V2
        /// template used by the order reports.
        /// </summary>
        private string DataTemplate => "Tasks";

        protected override string ResultClassId => "ORDERCOM_ACTIE";

        /// <summary>
        /// Always level 1, even though a parameter object may be supplied; its type does not affect
        /// the level here.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.GetLevel1;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.NavigationDataAccess;

        public GetTasksForMyTasksReportServiceCallDefinition(IReport report, ObjectModel parameterObject, Dictionary<string, PostValue> filterValues, string viewName)
        {
            _report = report;
            _parameterObject = parameterObject;
            _filterValues = filterValues;
            // Prefixing happens once at construction, so the stored path is final for every
            // execution.
            _viewName = ApplicationInfo.ApplicationViewFolder + viewName;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, DataTemplate, _viewName);

            // A null parameter object sends a null id through the null-conditional instead of
            // throwing.
            return await GetService(context).GetTasksForMyTasksReportAsync(_report.ObjectId, _parameterObject?.ObjectId, _filterValues, queryOptions);
        }
    }
}
