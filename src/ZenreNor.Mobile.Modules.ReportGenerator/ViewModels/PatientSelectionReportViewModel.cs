/*
 * Builds a report view model that lists patients. Results come from the repository's
 * patient-selection query, using the optional parameter object and the current filter values.
 * Choosing a result opens that patient's page through the navigation helper, with the read-only
 * flag given at construction.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ReportGenerator.Helpers;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Models;
using ZenreNor.Mobile.Modules.ReportGenerator.Publics.Repositories;
using ZenreNor.PlatformServices.Report.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;

namespace ZenreNor.Mobile.Modules.ReportGenerator.ViewModels
{
    public class PatientSelectionReportViewModel : ReportViewModel
    {
        public PatientSelectionReportViewModel(IReport report) : this(report, null)
        {
        }

        /// <summary>
        /// Without the flag, showReadonlyPage is false, and the one-argument form also leaves the
        /// parameter object null.
        /// </summary>
        public PatientSelectionReportViewModel(IReport report, ObjectModel parameterObject) : this(report, parameterObject, false)
        {
        }

        public PatientSelectionReportViewModel(IReport report, ObjectModel parameterObject, bool showReadonlyPage) : base(report, parameterObject, showReadonlyPage)
        {
            ExecutionType = ReportExecutionType.PatientSelection;
        }

        protected override ICommand GetSelectedReportResultCommand()
        {
            // The selected item is cast to ObjectModel, so results passed to this command must be
            // of that type.
            return new AsyncCommand(async (selectedResult) => await NavigateToPatient((ObjectModel)selectedResult));
        }

        private async Task NavigateToPatient(ObjectModel selectedResult)
        {
            await NavigationHelper.ShowAuthorizedPatientPage(selectedResult, this, ShowReadOnlyPage);
        }

        protected override DataProvider GetDataProvider()
        {
            return DataProvider.CreateWithServiceCallerStatus(Pager.AsPager<IEnumerable<IObjectModel>>(RepositoryService.GetRepository<IReportRepository>()
                .GetPatientSelectionReportResults<IObjectModel, ObjectModel>(Report, ParameterObject, FilterValues)));
        }
    }
}
