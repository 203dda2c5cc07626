/*
 * Three list regions show a patient's active, planned, and stopped or completed prescriptions.
 * Each supplies a localized title and a data provider over its own repository query. The shared
 * abstract base handles selection: it opens the chosen prescription through a controller action,
 * then reloads the list. The base registers itself as its only data provider, so each subclass's
 * RetrieveDataProviderAsync decides what the region shows.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Repositories;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.Medication.Controllers;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    public class ActivePrescriptionsRegionViewModel : PrescriptionsRegionBaseViewModel
    {
        /// <summary>
        /// The title is looked up from the resources each time it is read.
        /// </summary>
        public override string Title { get { return ResourceService.GetResource("Medication", "Prescriptions_Active"); } }

        public ActivePrescriptionsRegionViewModel(IPatientInfo patient) : base(patient)
        {

        }
        public override Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The provider is built without awaiting anything, so it is wrapped in a finished
            // task. The query's service caller status travels with it.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(PrescriptionRepository.Instance.GetActivePrescriptions()));
        }
    }

    public class PlannedPrescriptionsRegionViewModel : PrescriptionsRegionBaseViewModel
    {
        public override string Title { get { return ResourceService.GetResource("Medication", "Prescriptions_Planned"); } }

        public PlannedPrescriptionsRegionViewModel(IPatientInfo patient) : base(patient)
        {

        }
        public override Task<DataProvider> RetrieveDataProviderAsync()
        {
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(PrescriptionRepository.Instance.GetPlannedPrescriptions()));
        }
    }

    public class StoppedCompletedPrescriptionsRegionViewModel : PrescriptionsRegionBaseViewModel
    {
        public override string Title { get { return ResourceService.GetResource("Medication", "Prescriptions_StoppedFinished"); } }

        public StoppedCompletedPrescriptionsRegionViewModel(IPatientInfo patient) : base(patient)
        {

        }
        public override Task<DataProvider> RetrieveDataProviderAsync()
        {
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(PrescriptionRepository.Instance.GetStoppedAndCompletedPrescriptions()));
        }
    }

    public abstract class PrescriptionsRegionBaseViewModel : CollectionViewModel<PrescriptionModel>, ISupportsDataProvider
    {
        /// <summary>
        /// The patient is kept only to pass to the controller when a prescription is selected.
        /// </summary>
        private readonly IPatientInfo _patient;

        public PrescriptionsRegionBaseViewModel(IPatientInfo patient)
        {
            _patient = patient;
            SelectionCommand = new AsyncCommand(ShowPrescriptionAsync);
        }

        private async Task ShowPrescriptionAsync(object parameter)
        {
            // The selection parameter must be a PrescriptionModel, or the cast throws.
            var objectId = ((PrescriptionModel)parameter).ObjectId;

            await ActionLink.ExecuteAsync(ActionController.CreateUri<PrescriptionController>(nameof(PrescriptionController.GetAndShowPrescription)), _patient, objectId).WithActivityIndicatorAsync(this);
            // The list reloads after the detail action finishes, so changes made there appear in
            // the region.
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            // The region is its own and only data provider.
            yield return this;
        }

        public abstract Task<DataProvider> RetrieveDataProviderAsync();
        public abstract string Title { get; }
    }
}
