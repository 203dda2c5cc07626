/*
 * Shows the free time slots for the given subagendas, appointment code and location on one
 * selected date, grouped by date, and returns the slot the user picks. The three constructor
 * arguments stay fixed for the view model's lifetime; only SelectedDate changes, starting at today
 * and updated from the "Date" filter. When filters are applied, the base class handles them first
 * and the slots are then fetched again for the new date. Picking a slot stores it and commits, so
 * DetermineCommitResult returns that slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// ViewModel with all free timeslots for a certain appointmenttype in a agenda or subagenda
    /// </summary>
    public class SelectTimeSlotViewModel : CollectionViewModel<ITimeSlot>, ISupportsDataProvider
    {
        /// <summary>
        /// These are passed unchanged to the repository on every retrieval.
        /// </summary>
        private readonly IEnumerable<ISubAgenda> _subagendas;
        private readonly IAppointmentCode _appointmentCode;
        private readonly ILocation _location;

        private DateTime _selectedDate;
        public DateTime SelectedDate
        {
            get { return _selectedDate;}
            set
            {
                _selectedDate = value;
                RaisePropertyChanged(nameof(SelectedDate));
            }
        }
        /// <summary>
        /// Set only by the selection command and returned as the commit result; null until a slot
        /// is picked.
        /// </summary>
        private ITimeSlot _selectedTimeSlot;

        public SelectTimeSlotViewModel(IEnumerable<ISubAgenda> subagendas, IAppointmentCode appointmentCode, ILocation location)
        {
            _subagendas = subagendas;
            _appointmentCode = appointmentCode;
            _location = location;
            // The view is grouped because the retrieved slots are converted into date groups by
            // GroupTimeSlots.
            IsGrouped = true;
            SelectedDate = DateTime.Today;
            InitializeCommands();
        }

        /// <summary>
        /// Initializes the commands
        /// </summary>
        private void InitializeCommands()
        {
            // With the "as" cast, a parameter that is not an ITimeSlot becomes null and is
            // committed as null.
            SelectionCommand = new AsyncCommand(async (timeSlot) => await SelectedTimeSlot(timeSlot as ITimeSlot));
        }

        /// <summary>
        /// Event which is triggered when a timeslot is selected
        /// </summary>
        /// <param name="selectedTimeSlot">The selected TimeSlot</param>
        /// <returns></returns>
        private async Task SelectedTimeSlot(ITimeSlot selectedTimeSlot)
        {
            _selectedTimeSlot = selectedTimeSlot;
            await CommitAndCloseAsync();
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // Before the view model is fully loaded, no query is started and the provider reports
            // that retrieval was not initiated.
            if (!IsFullyLoaded)
            {
                return Task.FromResult(DataProvider.CreateWithRetrievalNotInitiatedStatus());
            }

            // The repository result is passed through GroupTimeSlots, so the list receives date
            // groups instead of a flat sequence of slots.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(
                SubAgendaRepository.Instance.GetFreeTimeSlotsForSubagenda(_subagendas, _appointmentCode, _location, SelectedDate),
                result => GroupTimeSlots(result as IEnumerable<ITimeSlot>)));
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders() { yield return this; }

        /// <summary>
        /// Group all timeslots by the date
        /// </summary>
        /// <param name="timeSlots">All TimeSlots</param>
        /// <returns></returns>
        private IEnumerable<IGrouping<DateTime, ITimeSlot>> GroupTimeSlots(IEnumerable<ITimeSlot> timeSlots)
        {
            // For example, two slots on the 3rd and one on the 4th give two groups keyed by those
            // dates; groups follow the order in which each date first appears.
            return timeSlots.GroupBy(timeslot => timeslot.Date);
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            // Null if the view is committed without a slot having been selected.
            return _selectedTimeSlot;
        }

        public override Task OnFilterChangedAsync(Core.Filtering.IFilter filter, List<FilterExpression> filterExpressions)
        {
            switch (filter.Id)
            {
                // Only the "Date" filter changes state here; any other filter id is only passed on
                // to the base class.
                case "Date":
                    // The selected object is cast directly, so this filter must supply a DateTime.
                    SelectedDate = (DateTime)filter.SelectedObject;
                    break;
            }
            return base.OnFilterChangedAsync(filter, filterExpressions);
        }

        public override async Task ApplyFilterAsync(List<Core.Filtering.IFilter> changedFilters, IEnumerable<Core.Filtering.IFilter> allFilters, FilterSet set)
        {
            await base.ApplyFilterAsync(changedFilters, allFilters, set);
            // The base class applies the filters first, and then the slots are fetched again for
            // the current SelectedDate while the activity indicator is shown.
            await RetrieveDataAsync().WithActivityIndicatorAsync(this);
        }
    }
}
