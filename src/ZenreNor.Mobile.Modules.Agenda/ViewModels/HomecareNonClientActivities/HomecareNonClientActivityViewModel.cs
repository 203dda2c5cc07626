using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Extensions.Unsafe;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels.HomecareNonClientActivities
{
    /// <summary>
    /// Base of the screens that add or edit a non client activity: its memo, start and end within the date
    /// window. The screen saves the activity itself and returns what it did (added, edited or deleted).
    /// </summary>
    public abstract class HomecareNonClientActivityViewModel : ViewModel
    {
        private string _memo;
        private DateTime _startDateTime;
        private DateTime _endDateTime;

        /// <summary>
        /// Sets up the screen for <paramref name="selectedAgenda"/> (may be null) and <paramref name="dateWindow"/>.
        /// </summary>
        protected HomecareNonClientActivityViewModel(IAgenda selectedAgenda, TimeWindow dateWindow, bool useLiveContext)
        {
            SelectedAgenda = selectedAgenda;
            DateWindow = dateWindow;
            UseLiveContext = useLiveContext;
            Mode = ViewModelMode.Modify;
        }

        /// <summary>
        /// Gets the view title.
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// The agenda the activity belongs to, or null.
        /// </summary>
        protected IAgenda SelectedAgenda { get; }

        /// <summary>
        /// Whether the service calls run in the live context.
        /// </summary>
        protected bool UseLiveContext { get; }

        /// <summary>
        /// The window the activity must lie in.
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
        /// The start of the activity.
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
        /// The end of the activity.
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
        /// What the screen did, returned to the caller; null while nothing was saved.
        /// </summary>
        protected HomecareNonClientActivityBase MutationResult { get; set; }

        /// <summary>
        /// Runs <paramref name="serviceCaller"/>, in the live context when asked, and gives its result.
        /// </summary>
        protected async Task<T> ExecuteMutationAsync<T>(IServiceCaller<T> serviceCaller)
        {
            if (UseLiveContext)
            {
                await serviceCaller.SetLiveContextAsync();
            }

            return (await serviceCaller.ExecuteAsync().WithActivityIndicatorAsync(this)).Result;
        }

        /// <summary>
        /// Tells the user the activity could not be saved.
        /// </summary>
        protected Task ShowMutationFailureAsync()
        {
            return NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "HomeCare_NonClientActivity_Mutation_Failure"));
        }

        /// <inheritdoc />
        protected override Task<ValidationResult> ValidateAsync()
        {
            if (EndDateTime <= StartDateTime)
            {
                return Task.FromResult(ValidationResult.CreateError(ResourceService.GetResource("Agenda", "HomeCare_NonClientActivity_ValidationError")));
            }

            return base.ValidateAsync();
        }

        /// <inheritdoc />
        protected override object DetermineCommitResult() => MutationResult;

        /// <inheritdoc />
        protected override object DetermineDiscardResult() => MutationResult;
    }
}
