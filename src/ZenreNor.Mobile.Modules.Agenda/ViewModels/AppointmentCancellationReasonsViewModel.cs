/*
 * Lists the possible reasons for cancelling an appointment and, when the user picks one, closes
 * the view with that reason's object reference as the commit result. The view model is its own
 * sole data provider: RetrieveDataProviderAsync asks the cancel-reason repository for a service
 * call and wraps its status. Selecting an item runs the selection command, which stores the
 * reason's ObjectId in CancellationReasonObjectId and then commits, so DetermineCommitResult reads
 * the value just stored.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// Collection ViewModel containing all possible appointment cancellation reasons.
    /// </summary>
    public class AppointmentCancellationReasonsViewModel : CollectionViewModel<ICancellationReason>, ISupportsDataProvider
    {
        /// <summary>
        /// Create a new AppointmentCancellationReasonsViewModel.
        /// </summary>
        public AppointmentCancellationReasonsViewModel()
        {
            // The parameter is cast directly, so the command must be given an ICancellationReason;
            // any other type throws when the command runs.
            SelectionCommand =
                new AsyncCommand(obj => SelectedCancellationReasonAsync((ICancellationReason)obj));
        }

        /// <summary>
        /// Handles the selection of a cancellation reason asynchronously.
        /// </summary>
        /// <param name="cancellationReason">Selected cancellation reason.</param>
        /// <returns>Task that handles the selection.</returns>
        private async Task SelectedCancellationReasonAsync(ICancellationReason cancellationReason)
        {
            CancellationReasonObjectId = cancellationReason.ObjectId;
            RaisePropertyChanged(nameof(SelectedCancellationReasonAsync));

            // The ObjectId has to be stored before this call, because committing reads it back
            // through DetermineCommitResult.
            await CommitAndCloseAsync();
        }

        /// <inheritdoc />
        public Task<DataProvider> RetrieveDataProviderAsync()
        {
            // The repository supplies a service caller for the reasons list; SetCallingContext is
            // applied to that caller before the provider is built from it.
            var cancellationReasonsServiceCaller = RepositoryService
                .GetRepository<ICancelReasonRepository>()
                .GetReasonsForCancellingAppointment();

            SetCallingContext(cancellationReasonsServiceCaller);

            // Nothing is awaited here: the provider is built from the caller's status and the task
            // is already completed when returned.
            return Task.FromResult(DataProvider.CreateWithServiceCallerStatus(cancellationReasonsServiceCaller));
        }

        /// <inheritdoc />
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders() { yield return this; }

        /// <summary>
        /// Cancellation Reason ObjectId of the selected cancellation reason.
        /// </summary>
        public HiXObjectReference CancellationReasonObjectId
        {
            get => _cancellationReasonObjectId;
            set
            {
                _cancellationReasonObjectId = value;
                RaisePropertyChanged(nameof(CancellationReasonObjectId));
            }
        }

        private HiXObjectReference _cancellationReasonObjectId;

        /// <inheritdoc />
        protected override object DetermineCommitResult()
        {
            // Null when the view is committed before any reason has been selected.
            return CancellationReasonObjectId;
        }

        /// <inheritdoc />
        protected override object DetermineDiscardResult()
        {
            // A discard always yields null, whatever reason may have been stored.
            return null;
        }
    }
}
