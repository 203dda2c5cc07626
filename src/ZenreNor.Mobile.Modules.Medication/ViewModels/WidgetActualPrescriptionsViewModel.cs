/*
 * Widget list of current prescriptions that takes its data from a service caller supplied from
 * outside. The view model registers itself as its only data provider and wraps that caller in a
 * DataProvider that also reports the call status.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Medication.Models;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;

namespace ZenreNor.Mobile.Modules.Medication.ViewModels
{
    /// <inheritdoc />
    public class WidgetActualPrescriptionsViewModel : CollectionViewModel<IPrescriptionModel>, ISupportsDataProvider
    {
        /// <summary>
        /// Set once in the constructor and used for every data retrieval.
        /// </summary>
        private IServiceCaller<IEnumerable<PrescriptionModel>> _serviceCaller;

        /// <summary>
        /// Invoke the constructor of the base class.
        /// </summary>
        /// <param name="serviceCaller">The service caller containing the patient</param>
        public WidgetActualPrescriptionsViewModel(IServiceCaller<IEnumerable<PrescriptionModel>> serviceCaller)
        {
            _serviceCaller = serviceCaller;
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Each retrieval wraps the same caller, so a refresh runs the same query again.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(_serviceCaller));
        }
    }
}
