/*
 * Shows one event's timer history as a collection, with the view model acting as its own data
 * provider. GetDataProviders yields this instance. RetrieveDataProviderAsync wraps
 * EventModel.TimerHistory in a provider marked as already retrieved, so no service call is made.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    public class EventIntervalsViewModel : CollectionViewModel<ISessionEvent>, ISupportsDataProvider
    {
        private ISessionEvent _eventModel;

        public ISessionEvent EventModel
        {
            get => _eventModel;
            set
            {
                if (!Equals(_eventModel, value))
                {
                    _eventModel = value;
                    RaisePropertyChanged();
                }
            }
        }
        
        public EventIntervalsViewModel(ISessionEvent eventModel)
        {
            EventModel = eventModel;
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // EventModel must be set before this runs, because a null model throws here.
            return Task.FromResult(DataProvider.CreateWithRetrievedStatus(EventModel.TimerHistory));
        }
    }
}
