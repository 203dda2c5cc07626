/*
 * Backs a region view of a patient's allergies and turns the loading state into a text message,
 * ReceiveStatus. The view model is its own data provider and uses the given caller, or the
 * registered repository's paged caller when none was given. Retrieval hooks a handler to this
 * object's PropertyChanged. On each relevant change, the handler maps the provider's retrieval
 * status to a resource string. Past those states, it sets an empty message when items exist, a
 * fault message when the data source is not an allergy sequence, and a no-data message otherwise.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Allergy.Publics.Repositories;
using ZenreNor.Mobile.Modules.Allergy.Publics.Models;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Allergy.ViewModels
{
    public class PatientAllergyRegionOverviewViewModel : CollectionViewModel<IAllergyObject>, ISupportsDataProvider
    {
        private readonly IServiceCaller<IEnumerable<IAllergyObject>> _serviceCaller;

        /// <summary>
        /// Null until the first relevant property change sets it.
        /// </summary>
        private string _receiveStatus;

        public PatientAllergyRegionOverviewViewModel(IServiceCaller<IEnumerable<IAllergyObject>> serviceCaller)
        {
            _serviceCaller = serviceCaller;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Subscribes to this view model's notifications, which announce the DataProvider that
            // replaces the current one once loaded, so ReceiveStatus follows the load state.
            PropertyChanged += DataProvider_PropertyChanged;
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(_serviceCaller ?? RepositoryService.GetRepository<IAllergyRepository>().PatientAllergyPagedServiceCaller()));
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        private void DataProvider_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only status, data source or provider changes can alter the message; other property
            // changes are ignored.
            if (e.PropertyName != "RetrievalStatus" && e.PropertyName != "DataSource" && e.PropertyName != "DataProvider") return;

            // Statuses not listed here fall through to the item checks below.
            switch (DataProvider.RetrievalStatus)
            {
                case DataRetrievalStatus.RetrievingData:
                    ReceiveStatus = ResourceService.GetResource("Application", "DataBeingRetrieved");
                    return;
                case DataRetrievalStatus.DataRetrievalNotInitiated:
                    ReceiveStatus = ResourceService.GetResource("Application", "DataRetrievalNotInitiated");
                    return;
                case DataRetrievalStatus.DataRetrievalFaulted:
                    ReceiveStatus = ResourceService.GetResource("Application", "DataRetrievalFaulted");
                    return;
                case DataRetrievalStatus.DataRetrievalCanceled:
                    ReceiveStatus = ResourceService.GetResource("Application", "DataRetrievalCanceled");
                    return;
            }

            if (HasItems)
            {
                ReceiveStatus = string.Empty;
                return;
            }

            // Reached only with no items: a null or non-allergy data source counts as a failed
            // retrieval, while an empty allergy sequence shows the no-data message.
            if (!(DataProvider.DataSource is IEnumerable<IAllergyObject>))
            {
                ReceiveStatus = ResourceService.GetResource("Application", "DataRetrievalFaulted");
                return;
            }

            ReceiveStatus = ResourceService.GetResource("Application", "NoWidgetDataToShow");
        }

        public string ReceiveStatus
        {
            get { return _receiveStatus; }
            private set
            {
                // Equal values raise nothing, and HasItems is notified together with ReceiveStatus
                // because both follow the same data source change.
                if (_receiveStatus == value) return;
                _receiveStatus = value;
                RaisePropertyChanged("ReceiveStatus");
                RaisePropertyChanged("HasItems");
            }
        }

        /// <summary>
        /// False when the data source is null, not an allergy sequence, or empty; for example, a
        /// list of two allergies gives true.
        /// </summary>
        public bool HasItems => (DataProvider.DataSource as IEnumerable<IAllergyObject>)?.Any() ?? false;
    }
}
