/*
 * View model for a patient's microbiology result list. It supplies its own data provider, built
 * from the repository's bacteriology pager, and on selection resolves a lab-report view through an
 * action link and navigates to it.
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
    public class PatientMicrobiologyOverviewViewModel : CollectionViewModel<IObjectModel>, ISupportsDataProvider
    {
        private IPatientInfo _patient;

        public PatientMicrobiologyOverviewViewModel(IPatientInfo patient, IPager<IEnumerable<IResult>> serviceCaller)
        {
            Patient = patient;
            // The selected item is cast to IResult, which throws for any other type; Patient and
            // the image-source key go to the action link along with it.
            SelectionCommand = new Command(async obj =>
            {
                // The navigation service is read before the awaited lookup, so navigation uses the
                // instance current at selection time.
                var navigationService = NavigationService;
                var patientLabReportView = await ActionLink.ExecuteAsync<IViewViewModelPair>("Results/GetPatientMicrobiologyLabReportView", Patient, (IResult) obj, "MicrobiologyImageSource");
                await navigationService.NavigateToAsync(patientLabReportView, true);
            });
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(RepositoryService.GetRepository<IResultsRepository>().PatientBacteriologyResultsServiceCaller().AsPager()));
        }

        public IPatientInfo Patient
        {
            get => _patient;
            private set
            {
                _patient = value; RaisePropertyChanged();
            }
        }

        public string Title => ResourceService.GetResource("Results", "MicrobiologyResults_DisplayName");

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // Yields only this instance, so the collection loads from RetrieveDataProviderAsync.
            yield return this;
        }
    }
}
