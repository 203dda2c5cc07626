/*
 * Defines a service call that lists the current user's reports from the work context, passing a
 * patient-selection flag. The constructor stores the flag. ExecuteCallAsync sends it to
 * GetMyReportsFromContextAsync, with paged query options built from a fixed data template and the
 * report description view. Unlike the execution-type variant, it does not implement
 * IPerformLiveCallDuringOfflineMode.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ReportGenerator.Repositories;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions {
    [RequiresHasOperation(typeof(IReportConfigurationServiceAsync), nameof(IReportConfigurationServiceAsync.GetMyReportsFromContextAsync))]
    [RequiresHasDataTemplate(ReportDataTemplate)]
    public class GetReportsFromWorkContextServiceCallDefinition : HasPagedCollectionServiceCallDefinition<IReportConfigurationServiceAsync> {

        /// <summary>
        /// Constant because the RequiresHasDataTemplate attribute reads it; changing it changes
        /// both the declared requirement and the requested template.
        /// </summary>
        private const string ReportDataTemplate = "OverviewGeneratorObjectTemplate3";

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

        /// <summary>
        /// Passed straight to the service, which decides how it affects the reports returned.
        /// </summary>
        private bool _isPatientSelection;

        public GetReportsFromWorkContextServiceCallDefinition(bool isPatientSelection) {
            _isPatientSelection = isPatientSelection;
        }

        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context) {
            // The template goes in positionally, while the view and data options are named.
            var query = CreateQueryOptions(context, ReportDataTemplate, viewName: _reportDescriptionView, dataOptions: ServiceDataOptions.IncludeClassDefinition | ServiceDataOptions.IncludeQueryConfiguration);
            return this.GetService(context).GetMyReportsFromContextAsync(this._isPatientSelection, query);
        }
    }

}
