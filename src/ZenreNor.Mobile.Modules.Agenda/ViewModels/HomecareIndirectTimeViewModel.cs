using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// Base of the screens that add or edit an indirect time: its activity type (a blockade reason), memo, start
    /// and end within the date window. Committing returns the indirect time as a <see cref="HomecareIndirectTime"/>;
    /// the caller saves it. Deleting is done here, after the user confirms it.
    /// </summary>
    public abstract class HomecareIndirectTimeViewModel : ViewModel
    {
        private List<ICancellationReason> _activityTypesLookup = new List<ICancellationReason>();
        private ICancellationReason _selectedActivityType;
        private string _memo;
        private DateTime _startDateTime;
        private DateTime _endDateTime;

        /// <summary>
        /// Sets up the screen for <paramref name="selectedAgenda"/> (may be null) and <paramref name="dateWindow"/>.
        /// </summary>
        protected HomecareIndirectTimeViewModel(IAgenda selectedAgenda, TimeWindow dateWindow, bool useLiveContext)
        {
            SelectedAgenda = selectedAgenda;
            DateWindow = dateWindow;
            UseLiveContext = useLiveContext;
            Mode = ViewModelMode.Modify;
            DeleteCommand = new AsyncCommand(_ => DeleteAsync(), _ => CanDelete);
        }

        /// <summary>
        /// Gets the view title.
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// Gets whether the indirect time can be deleted.
        /// </summary>
        public abstract bool CanDelete { get; }

        /// <summary>
        /// The agenda the indirect time belongs to, or null.
        /// </summary>
        protected IAgenda SelectedAgenda { get; }

        /// <summary>
        /// Whether the service calls run in the live context.
        /// </summary>
        protected bool UseLiveContext { get; }

        /// <summary>
        /// The window the indirect time must lie in.
        /// </summary>
        public TimeWindow DateWindow { get; }

        /// <summary>
        /// The start of the day the screen was opened for.
        /// </summary>
        public DateTime Date => DateWindow.DateTime.Date;

        /// <summary>
        /// The first day that can be picked.
        /// </summary>
        public DateTime MinimumDate => DateWindow.StartDateTime.Date;

        /// <summary>
        /// The last day that can be picked.
        /// </summary>
        public DateTime MaximumDate => DateWindow.EndDateTime.Date;

        /// <summary>
        /// The activity types (blockade reasons) to choose from.
        /// </summary>
        public List<ICancellationReason> ActivityTypesLookup
        {
            get => _activityTypesLookup;
            private set
            {
                _activityTypesLookup = value;
                RaisePropertyChanged(nameof(ActivityTypesLookup));
            }
        }

        /// <summary>
        /// The chosen activity type.
        /// </summary>
        public ICancellationReason SelectedActivityType
        {
            get => _selectedActivityType;
            set
            {
                _selectedActivityType = value;
                RaisePropertyChanged(nameof(SelectedActivityType));
            }
        }

        /// <summary>
        /// The memo.
        /// </summary>
        public string Memo
        {
            get => _memo;
            set
            {
                _memo = value;
                RaisePropertyChanged(nameof(Memo));
            }
        }

        /// <summary>
        /// The start of the indirect time.
        /// </summary>
        public DateTime StartDateTime
        {
            get => _startDateTime;
            set
            {
                _startDateTime = value;
                RaisePropertyChanged(nameof(StartDateTime));
            }
        }

        /// <summary>
        /// The end of the indirect time.
        /// </summary>
        public DateTime EndDateTime
        {
            get => _endDateTime;
            set
            {
                _endDateTime = value;
                RaisePropertyChanged(nameof(EndDateTime));
            }
        }

        /// <summary>
        /// Deletes the indirect time after the user confirms it.
        /// </summary>
        public ICommand DeleteCommand { get; }

        /// <inheritdoc />
        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            await PopulateObjectDataAsync();
        }

        /// <summary>
        /// Loads the activity types: the blockade reasons of the agenda, or the general ones without an agenda.
        /// </summary>
        protected virtual async Task PopulateObjectDataAsync()
        {
            var serviceCaller = SelectedAgenda != null
                ? await CancelReasonRepository.Instance.GetBlockadeReasonsForAgendaAsync(SelectedAgenda)
                : await CancelReasonRepository.Instance.GetBlockadeReasonsAsync();

            var result = await serviceCaller.ExecuteAsync().WithActivityIndicatorAsync(this);
            ActivityTypesLookup = (result.Result ?? Enumerable.Empty<ICancellationReason>()).ToList();
        }

        /// <summary>
        /// Deletes the indirect time online.
        /// </summary>
        protected virtual Task<bool> DoDeleteAsync() => Task.FromResult(false);

        /// <summary>
        /// Deletes the indirect time offline.
        /// </summary>
        protected virtual Task<bool> DoDeleteOfflineAsync() => Task.FromResult(false);

        /// <summary>
        /// The description of the indirect time, shown when the user is asked to confirm the delete.
        /// </summary>
        protected virtual string GetObjectDescription() => null;

        private async Task DeleteAsync()
        {
            var confirmed = await NavigationService.DisplayAlertAsync(
                Title,
                string.Format(ResourceService.GetResource("Agenda", "HomeCare_IndirectTime_Delete_Confirm"), GetObjectDescription()),
                ResourceService.GetResource("Agenda", "Yes"),
                ResourceService.GetResource("Agenda", "No"));
            if (!confirmed)
            {
                return;
            }

            var deleted = UseLiveContext ? await DoDeleteAsync() : await DoDeleteOfflineAsync();
            if (!deleted)
            {
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "HomeCare_IndirectTime_Mutation_Failure"));
                return;
            }

            MessagingService.Send(new IndirectTimeRefreshMessage(), this);
            MessagingService.Send(new RefreshMyAppointmentsMessage(), this);
            await DiscardAndCloseAsync();
        }

        /// <inheritdoc />
        protected override Task<ValidationResult> ValidateAsync()
        {
            if (SelectedActivityType == null || EndDateTime <= StartDateTime)
            {
                return Task.FromResult(ValidationResult.CreateError(ResourceService.GetResource("Agenda", "HomeCare_IndirectTime_ValidationError")));
            }

            return base.ValidateAsync();
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            return new HomecareIndirectTime(Memo, StartDateTime, EndDateTime, SelectedActivityType.ObjectId, SelectedActivityType.Description);
        }
    }
}
