/*
 * Lists the materials inserted during measurement sessions for the current patient, optionally
 * only active ones, with the view model as its own data provider. RetrieveDataProviderAsync does
 * not await anything itself. It hands a configured service caller, rather than a result, to
 * DataProvider.CreateWithServiceCallerStatus.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    public class MeasurementSessionInsertedMaterialsOverviewRegionViewModel : CollectionViewModel<IMeasurementSessionInsertedMaterial>, ISupportsDataProvider
    {
        /// <summary>
        /// Fixed at construction and passed with every request.
        /// </summary>
        private readonly bool _onlyActive;

        private IMeasurementsRepository MeasurementsRepository => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<IMeasurementsRepository>();

        public MeasurementSessionInsertedMaterialsOverviewRegionViewModel(bool onlyActive)
        {
            _onlyActive = onlyActive;
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Read from ApplicationServices on each retrieval, so the list follows whichever
            // patient is current at that moment.
            var patientRef = new HiXObjectReference("PATIENT_PATIENT", ApplicationServices.Instance.CurrentPatientId);
            var serviceCaller = MeasurementsRepository.GetMeasurementSessionInsertedMaterialsServiceCaller(patientRef, _onlyActive,
                                                                                                          null, $"{ApplicationInfo.ApplicationViewFolder}MeasurementSessionInsertedMaterialsList");
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(serviceCaller));
        }
    }
}
