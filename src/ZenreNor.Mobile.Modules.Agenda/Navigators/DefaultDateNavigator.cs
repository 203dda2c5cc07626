/*
 * Supplies next and previous dates for an agenda's date navigation. Initialize must run first,
 * because SelectedDate and SelectedSubAgenda read from the stored view model. Next and previous
 * ask the appointment repository for the nearest date that has consultation slots in the selected
 * sub-agenda. When no sub-agenda is selected, or the call returns default(DateTime), they step one
 * day instead. The date bounds are unlimited and every member is virtual for subclasses.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.Navigators
{
    /// <inheritdoc />
    public class DefaultDateNavigator : IDateNavigator
    {
        /// <summary>
        /// The date navigation viewModel for which this is a navigator.
        /// </summary>
        protected IDateNavigationViewModel _dateNavigationViewModel;

        /// <summary>
        /// The selected date of the associated agenda.
        /// </summary>
        protected DateTime SelectedDate => _dateNavigationViewModel.SelectedDate;

        /// <summary>
        /// The selected sub-agendaId of the associated agenda.
        /// </summary>
        protected string SelectedSubAgenda => _dateNavigationViewModel.SelectedSubAgenda;

        /// <summary>
        /// Retrieves the repository service from the service locator.
        /// </summary>
        protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <inheritdoc />
        public virtual DateTime MinimumDate => DateTime.MinValue;

        /// <inheritdoc />
        public virtual DateTime MaximumDate => DateTime.MaxValue;

        /// <inheritdoc />
        public virtual IDateNavigator Initialize(IDateNavigationViewModel dateNavigationViewModel)
        {
            _dateNavigationViewModel = dateNavigationViewModel;
            return this;
        }

        /// <inheritdoc />
        public virtual async Task<DateTime> GetNextDayAsync()
        {
            // default(DateTime) serves as the "no result" sentinel that the finally block tests.
            var nextDate = default(DateTime);
            try
            {
                if (!string.IsNullOrWhiteSpace(SelectedSubAgenda))
                    nextDate = await RepositoryService.GetRepository<IAppointmentRepository>().NextDateWithConsulationSlotsServiceCaller(SelectedSubAgenda, SelectedDate).ExecuteAsync();
            }
            finally
            {
                // finally also runs when the repository call throws, but the exception still
                // propagates, so the caller gets the exception rather than the fallback. Otherwise
                // a selected day D with no answer yields D plus one day.
                if (nextDate == default(DateTime))
                    nextDate = SelectedDate.AddDays(1);
            }

            return nextDate;
        }

        /// <inheritdoc />
        public virtual async Task<DateTime> GetPreviousDayAsync()
        {
            var previousDate = default(DateTime);
            try
            {
                if (!string.IsNullOrWhiteSpace(SelectedSubAgenda))
                    previousDate = await RepositoryService.GetRepository<IAppointmentRepository>().PreviousDateWithConsulationSlotsServiceCaller(SelectedSubAgenda, SelectedDate).ExecuteAsync();
            }
            finally
            {
                // Mirrors the next-day fallback: without a repository answer, day D yields D minus
                // one day.
                if (previousDate == default(DateTime))
                    previousDate = SelectedDate.AddDays(-1);
            }

            return previousDate;
        }
    }
}
