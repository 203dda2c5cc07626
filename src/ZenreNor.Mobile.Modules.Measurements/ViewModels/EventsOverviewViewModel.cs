/*
 * Lists a patient's session events for one day, grouped by event type, and reacts to date and
 * event-category filters. The constructor builds a patient reference from the patient number,
 * starts on today and prepares an event-type caller for that day. ApplyFilterAsync records the new
 * category ids and Date, then starts RetrieveDataAsync on a background task and cancels any run
 * still in progress. GetDataProviders yields this instance, whose RetrieveDataProviderAsync
 * queries events from Date up to the next day and groups them. CurrentDateTime is refreshed when
 * Date changes and whenever the view appears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Measurements.ViewModels
{
    public class EventsOverviewViewModel : CollectionViewModel<IObjectModel>, ISupportsDataProvider, IViewAppearingAware
    {
        private readonly HiXObjectReference _dataObjectId;

        /// <summary>
        /// Null until a category filter is applied; ApplyFilterAsync compares new ids with this
        /// value to skip unchanged selections.
        /// </summary>
        private HiXCollectionReference _filterEventTypeIds;

        /// <summary>
        /// Tracks the latest background retrieval, so a new filter change can tell whether that
        /// retrieval is still running.
        /// </summary>
        private Task _dataRetrievalTask;
        /// <summary>
        /// Replaced after each cancel, because a cancelled source cannot be reset for the next run.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        private DateTime _date;
        private DateTime _currentDateTime;

        public DateTime Date
        {
            get => _date;
            set
            {
                if (!Equals(_date, value))
                {
                    _date = value;
                    RaisePropertyChanged();
                    RaisePropertyChanged(nameof(ShouldShowTimeIndicator));
                    // Refreshing the clock with the date keeps a time indicator current when the
                    // user switches to today.
                    CurrentDateTime = DateTime.Now;
                }
            }
        }

        public DateTime CurrentDateTime
        {
            get => _currentDateTime;
            set
            {
                if (!Equals(_currentDateTime, value))
                {
                    _currentDateTime = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Compares only the date parts, so any time of day on today's date gives true.
        /// </summary>
        public bool ShouldShowTimeIndicator => Date.Date == DateTime.Today;

        private IServiceCaller<IEnumerable<IEventType>> _eventTypesServiceCaller;
        public IServiceCaller<IEnumerable<IEventType>> EventTypesServiceCaller
        {
            get => _eventTypesServiceCaller;
            set
            {
                if (!Equals(_eventTypesServiceCaller, value))
                {
                    _eventTypesServiceCaller = value;
                    RaisePropertyChanged();
                }
            }
        }

        public Command ShowEventDetailsCommand { get; set; }

        public EventsOverviewViewModel(IPatientInfo patientInfo)
        {
            _dataObjectId = new HiXObjectReference(
                "PATIENT_PATIENT",
                patientInfo.PatientNumber
            );

            _filterEventTypeIds = null;

            _cancellationTokenSource = new CancellationTokenSource();

            // Date is set before the event-type caller is built, because that caller reads Date.
            Date = DateTime.Today;
            CurrentDateTime = DateTime.Now;
            // The command parameter must be an ISessionEvent, or the cast throws.
            ShowEventDetailsCommand = new AsyncCommand(async selectedEvent =>
                await ActionLink.ExecuteAsync("Events/Show", ((ISessionEvent)selectedEvent).ObjectId)
            );

            EventTypesServiceCaller = GetEventTypesServiceCaller(Date);
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        public override Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions)
        {
            // Only the event-type caller is rebuilt here; Date itself is updated later in
            // ApplyFilterAsync.
            if (filter.Id == "DateFilter" &&
                filter.SelectedObject is DateTime selectedDate &&
                !Equals(selectedDate, Date))
            {
                // Force event type to be re-evaluated, because that one
                // relies on the same date being used.
                  EventTypesServiceCaller = GetEventTypesServiceCaller(selectedDate);
            }

            return base.OnFilterChangedAsync(filter, filterExpressions);
        }

        public override Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
        {
            var shouldPrepareTimer = false;

            foreach (var filter in allFilters)
            {
                switch (filter.Id)
                {
                    case "EventCategoryFilter":
                        // A selection that is not a List<object> counts as empty, and every
                        // element must be an IEventType for the cast.
                        var eventTypes = filter.SelectedObject as List<object> ?? new List<object>();
                        var newFilterEventTypeIds = eventTypes.Cast<IEventType>().ToHiXCollectionReference("METINGEN_TYPEVENT");
                        // The continue moves straight to the next filter and leaves
                        // shouldPrepareTimer as it was.
                        if (Equals(newFilterEventTypeIds, _filterEventTypeIds)) continue;
                        _filterEventTypeIds = newFilterEventTypeIds;
                        shouldPrepareTimer = true;
                        break;
                    case "DateFilter":
                        // A selection that is not a DateTime, or the same date, is ignored.
                        if (filter.SelectedObject is DateTime newDate && !Equals(newDate, Date))
                        {
                            Date = newDate;
                            shouldPrepareTimer = true;
                        }
                        break;
                }
            }

            if (shouldPrepareTimer)
            {
                // Cancelling happens only while the earlier task is unfinished, and the new source
                // gives the next Task.Run a token that is not cancelled.
                if (_dataRetrievalTask != null && !_dataRetrievalTask.IsCompleted)
                {
                    _cancellationTokenSource.Cancel();
                    _cancellationTokenSource = new CancellationTokenSource();
                }

                _dataRetrievalTask = Task.Run(RetrieveDataAsync, _cancellationTokenSource.Token);
            }

            // Returns without waiting for the background retrieval.
            return Task.CompletedTask;
        }

        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Drops null events, groups the rest by EventTypeObject and orders the groups by
            // Description followed by Code, so a type with Description "Pain" and Code "P1" sorts
            // as "PainP1". Each group is titled with the key's "Omschrijving" display value, and
            // the key must be an ObjectModel for that cast.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(
                GetEventsServiceCaller(),
                eventObjects => ((IEnumerable<ISessionEvent>)eventObjects)
                    .Where(e => e != null)
                    .GroupBy(e => e.EventTypeObject)
                    .OrderBy(group => group.Key.Description + group.Key.Code)
                    .Select(e => new GroupedSessionEvents(e) { Title = ((ObjectModel)e.Key)["Omschrijving"].DisplayValue })
            ));
        }

        public void OnViewAppearing()
        {
            CurrentDateTime = DateTime.Now;
        }

        /// <summary>
        /// The window runs from Date to Date plus one day, so a Date at midnight covers exactly
        /// that day.
        /// </summary>
        private IServiceCaller<IEnumerable<ISessionEvent>> GetEventsServiceCaller()
        {
            return RepositoryService.GetRepository<IEventsRepository>().GetEventsServiceCaller(
                _dataObjectId,
                _filterEventTypeIds,
                Date, Date.AddDays(1),
                "SessionEvent",
                ApplicationInfo.ApplicationViewFolder + "SessionEvent"
            );
        }

        /// <summary>
        /// Uses the same one-day window as the events query, so the listed types match that day's
        /// events.
        /// </summary>
        private IServiceCaller<IEnumerable<IEventType>> GetEventTypesServiceCaller(DateTime from)
        {
            return RepositoryService.GetRepository<IEventsRepository>().GetEventTypesServiceCaller(
                _dataObjectId,
                from,
                from.AddDays(1),
                "EventType"
            );
        }
    }
}
