/*
 * View model for a patient's pathology result list, mirroring the microbiology overview. Its data
 * provider wraps the repository's pathology pager, and selection resolves a pathology lab-report
 * view through an action link and navigates to it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Results.Publics.Models;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Results.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Results.ViewModels
{
    public class PatientPathologyOverviewViewModel : CollectionViewModel<IObjectModel>, ISupportsDataProvider
    {
        private IPatientInfo _patient;

        public PatientPathologyOverviewViewModel(IPatientInfo patient, IPager<IEnumerable<IResult>> serviceCaller)
        {
            Patient = patient;
            // Unlike the microbiology overview, this uses AsyncCommand; the selected item is cast
            // to IResult, which throws for any other type.
            SelectionCommand = new AsyncCommand(async obj =>
            {
                var navigationService = NavigationService;
                var patientLabReportView = await ActionLink.ExecuteAsync<IViewViewModelPair>("Results/GetPatientPathologyLabReportView", Patient, (IResult)obj, "PathologyImageSource");
                await navigationService.NavigateToAsync(patientLabReportView, true);
            });
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The repository's pathology caller is wrapped as a pager and returned in an already
            // completed task, with nothing awaited.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(RepositoryService.GetRepository<IResultsRepository>().PatientPathologyResultsServiceCaller().AsPager()));
        }

        public IPatientInfo Patient
        {
            get => _patient;
            private set
            {
                _patient = value; RaisePropertyChanged();
            }
        }

        public string Title => ResourceService.GetResource("Results", "PathologyResults_DisplayName");

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // The view model is its own single data provider.
            yield return this;
        }
    }
}
