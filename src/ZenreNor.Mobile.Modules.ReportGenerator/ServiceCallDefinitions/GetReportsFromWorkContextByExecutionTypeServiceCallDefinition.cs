/*
 * Defines a live service call that lists the current user's reports from the work context for one
 * execution type. ExecuteCallAsync builds paged query options with the application's report
 * description view, requesting class definitions and query configuration. It passes them with the
 * execution type to GetMyReportsFromContextByExecutionTypeAsync. Each result is labelled with the
 * report generator class id.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ReportGenerator.Repositories;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions {

    [RequiresHasOperation(typeof(IReportConfigurationServiceAsync), nameof(IReportConfigurationServiceAsync.GetMyReportsFromContextByExecutionTypeAsync))]
    public class GetReportsFromWorkContextByExecutionTypeServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IReportConfigurationServiceAsync>, IPerformLiveCallDuringOfflineMode {
        private ReportExecutionType _executionType;

        /// <summary>
        /// Recomputed on every read from ApplicationViewFolder, with "ReportDescriptionView"
        /// appended directly.
        /// </summary>
        private string _reportDescriptionView {
            get {
                return ApplicationInfo.ApplicationViewFolder + "ReportDescriptionView";
            }
        }
        protected override ClientActionHelperLevel Level {
            get {
                return ClientActionHelperLevel.None;
            }
        }

        protected override string ResultClassId {
            get {
                return ReportRepository.ReportGeneratorClassId;
            }
        }

        public GetReportsFromWorkContextByExecutionTypeServiceCallDefinition(ReportExecutionType executionType) {
            this._executionType = executionType;
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            // No data template is passed here, in contrast to the variant that takes a
            // patient-selection flag.
            var query = CreateQueryOptions(context, viewName: _reportDescriptionView, dataOptions: ServiceDataOptions.IncludeClassDefinition | ServiceDataOptions.IncludeQueryConfiguration);
            return this.GetService(context).GetMyReportsFromContextByExecutionTypeAsync(this._executionType, query);
        }
    }

}
