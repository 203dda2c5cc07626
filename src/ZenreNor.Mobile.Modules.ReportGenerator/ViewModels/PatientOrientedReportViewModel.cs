/*
 * Builds a report view model tied to one patient. The patient reference from the constructor feeds
 * both the filter setup and the repository query for results, and execution is set to the RTF
 * viewer.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Filtering;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.PlatformServices.Report.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ViewModels
{
    public class PatientOrientedReportViewModel : ReportViewModel
    {
        /// <summary>
        /// Null when built through the one-argument constructor, and that null is then passed on to
        /// the filter and results calls.
        /// </summary>
        private HiXObjectReference _patient;
        public PatientOrientedReportViewModel(IReport report) : this(report, null)
        {
        }

        public PatientOrientedReportViewModel(IReport report, HiXObjectReference patient) : base(report, null)
        {
            _patient = patient;
            ExecutionType = ReportExecutionType.RtfViewer;
        }

        protected override DataProvider GetDataProvider()
        {
            // Each call queries the repository with the current FilterValues and wraps the results
            // in a pager.
            return DataProvider.CreateWithServiceCallerStatus(Pager.AsPager<IEnumerable<IObjectModel>>(RepositoryService.GetRepository<IReportRepository>()
                .GetPatientOrientedReportResults<IObjectModel, ObjectModel>(Report, _patient, FilterValues)));
        }

        protected override Task<IEnumerable<FilterGroup>> InitFilter()
        {
            return ReportFilter.InitFiltersAsync(Report, _patient, ExecutionType);
        }
    }
}
