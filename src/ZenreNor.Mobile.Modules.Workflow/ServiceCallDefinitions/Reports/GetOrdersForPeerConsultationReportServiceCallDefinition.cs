/*
 * Wraps the server's orders-for-peer-consultation report operation as a paged collection call. The
 * constructor stores the report, the optional parameter object, the filters and the prefixed view
 * path, and fixes the helper level from the parameter object's type. When the base class calls
 * ExecuteCallAsync, query options are built from the context, the Orders_V2 template and that
 * view. The order service is then called with the report id and the parameter object's id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Workflow.Contracts;
using JetBrains.Annotations;

namespace ZenreNor.Mobile.Modules.Workflow.ServiceCallDefinitions.Reports
{
    [RequiresHasOperation(typeof(IOrderServiceAsync), "GetOrdersForPeerConsultationReportAsync")]
    [UsedImplicitly]
    internal class GetOrdersForPeerConsultationReportServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IOrderServiceAsync>
    {
        private readonly IReport _report;
        private readonly ObjectModel _parameterObject;
        private readonly Dictionary<string, PostValue> _filterValues;
        private readonly string _viewName;
        private readonly ClientActionHelperLevel _clientActionHelperLevel;

        /// <summary>
        /// A property rather than a const, so it cannot feed an attribute, and unlike the patient
        /// variant the class declares no data template requirement.
        /// </summary>
        private string DataTemplate => "Orders_V2";

        protected override string ResultClassId => "ORDERCOM_ORDER";

        protected override ClientActionHelperLevel Level => _clientActionHelperLevel;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.NavigationDataAccess;

        public GetOrdersForPeerConsultationReportServiceCallDefinition(IReport report, ObjectModel parameterObject, Dictionary<string, PostValue> filterValues, string viewName)
        {
            _report = report;
            _parameterObject = parameterObject;
            _filterValues = filterValues;
            _viewName = ApplicationInfo.ApplicationViewFolder + viewName;

            // A patient model gives level 2, and any other object gives level 1, including null,
            // because `is` is false for null.
            _clientActionHelperLevel = parameterObject is IPatientInfo ? ClientActionHelperLevel.GetLevel2 : ClientActionHelperLevel.GetLevel1;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            ServiceQueryOptions queryOptions = CreateQueryOptions(context, DataTemplate, _viewName);

            // With no parameter object, the null-conditional sends a null id instead of throwing,
            // so the call runs unscoped to any object.
            return await GetService(context).GetOrdersForPeerConsultationReportAsync(_report.ObjectId, _parameterObject?.ObjectId, _filterValues, queryOptions);
        }
    }
}
