/*
 * Defines a live service call that asks the configuration service for a report's result fields
 * under one execution type. It returns a string-to-string dictionary instead of an exchange object
 * or collection. No query or view options are built, and no result class is named.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.PlatformServices.Report.Contracts;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions {

    [RequiresHasOperation(typeof(IReportConfigurationServiceAsync), nameof(IReportConfigurationServiceAsync.GetReportResultFieldsByExecutionTypeAsync))]
    public class GetReportResultFieldsServiceCallDefinition : HasServiceCallDefinition<IReportConfigurationServiceAsync, Dictionary<string,string>>, IPerformLiveCallDuringOfflineMode {
        private IReport _report;
        private ReportExecutionType _executionType;

        public GetReportResultFieldsServiceCallDefinition(IReport report, ReportExecutionType executionType) {
            this._report = report;
            this._executionType = executionType;
        }

        protected override ClientActionHelperLevel Level {
            get {
                return ClientActionHelperLevel.None;
            }
        }

        protected override string ResultClassId {
            get {
                // No class id is reported for this call's dictionary result.
                return null;
            }
        }

        protected override Task<Dictionary<string, string>> ExecuteCallAsync(ServiceCallContext context) {
            // Only the report reference and execution type are sent; the report must be non-null.
            return this.GetService(context).GetReportResultFieldsByExecutionTypeAsync(this._report.ObjectId, this._executionType);
        }
    }

}
