/*
 * Defines a live service call that loads a single report definition by id for a given execution
 * type. ExecuteCallAsync builds view options from a fixed data template and the application's
 * report description view. It then wraps the string id in a reference of the report generator
 * class and asks GetReportByExecutionTypeAsync for the object. The same template constant feeds
 * the RequiresHasDataTemplate attribute, so the declared requirement and the template actually
 * requested stay in step.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.ReportGenerator.Repositories;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ServiceCallDefinitions {

    [RequiresHasOperation(typeof(IReportConfigurationServiceAsync), nameof(IReportConfigurationServiceAsync.GetReportByExecutionTypeAsync))]
    [RequiresHasDataTemplate(_reportDataTemplate)]
    public class GetReportByExecutionTypeServiceCallDefinition : HasObjectServiceCallDefinition<IReportConfigurationServiceAsync>, IPerformLiveCallDuringOfflineMode {
        private string _reportId;
        private ReportExecutionType _executionType;
        /// <summary>
        /// Must be a compile-time constant because the class attribute above reads it.
        /// </summary>
        private const string _reportDataTemplate = "OverviewGeneratorObjectTemplate3";

        /// <summary>
        /// Read on each call, so it follows whatever ApplicationViewFolder holds at that moment;
        /// the folder is joined without adding a separator.
        /// </summary>
        private string _reportDescriptionView {
            get {
                return ApplicationInfo.ApplicationViewFolder + "ReportDescriptionView";
            }
        }

        public GetReportByExecutionTypeServiceCallDefinition(string reportId, ReportExecutionType executionType) {
            this._reportId = reportId;
            this._executionType = executionType;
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

        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context) {
            ServiceViewOptions query = CreateViewOptions(context, dataTemplate: _reportDataTemplate, viewName: _reportDescriptionView, serviceDataOptions: ServiceDataOptions.IncludeClassDefinition | ServiceDataOptions.IncludeQueryConfiguration);
            // The caller supplies only the id string; the class id comes from the repository and
            // matches ResultClassId.
            HiXObjectReference reportObjectId = new HiXObjectReference(ReportRepository.ReportGeneratorClassId, this._reportId);
            return this.GetService(context).GetReportByExecutionTypeAsync(reportObjectId, this._executionType, query);
        }
    }

}
