/*
 * Lets the user change the memo and times of an existing non client activity, or delete it. The
 * constructor copies those values from the given program. That program is kept to identify the
 * activity in the update and delete calls and to supply the unchanged description. Saving and
 * deleting both run through the base ExecuteMutationAsync and show a toast on failure. Each sets
 * MutationResult so the caller learns what happened.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Classes;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels.HomecareNonClientActivities
{
    /// <summary>
    /// Edits the memo and times of an existing non client activity, or deletes it.
    /// </summary>
    public class EditHomecareNonClientActivityViewModel : HomecareNonClientActivityViewModel
    {
        /// <summary>
        /// The activity as loaded; its description is never edited here and is reused for the
        /// update and the delete prompt.
        /// </summary>
        private readonly IProgram _nonClientActivity;

        /// <summary>
        /// Sets up the screen for <paramref name="nonClientActivity"/>.
        /// </summary>
        public EditHomecareNonClientActivityViewModel(IAgenda selectedAgenda, TimeWindow dateWindow, IProgram nonClientActivity, bool useLiveContext)
            : base(selectedAgenda, dateWindow, useLiveContext)
        {
            _nonClientActivity = nonClientActivity;
            Memo = nonClientActivity.Memo;
            StartDateTime = nonClientActivity.StartDateTime;
            EndDateTime = nonClientActivity.EndDateTime;
            DeleteCommand = new AsyncCommand(_ => DeleteAsync());
        }

        /// <inheritdoc />
        public override string Title => ResourceService.GetResource("Agenda", "HomeCare_Edit_NonClientActivity_Title");

        /// <summary>
        /// The description of the activity.
        /// </summary>
        public string Description => _nonClientActivity.Description;

        /// <summary>
        /// Deletes the activity after the user confirms it.
        /// </summary>
        public ICommand DeleteCommand { get; }

        /// <inheritdoc />
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // Only memo and times can change; the description is carried over from the existing
            // activity.
            var activity = new EditHomecareNonClientActivity(Memo, StartDateTime, EndDateTime, _nonClientActivity.Description);
            var updated = await ExecuteMutationAsync(NonClientActivitiesRepository.Instance.UpdateNonClientActivity(_nonClientActivity, activity));

            // Null means the update failed; cancelling the commit leaves the screen open so the
            // user can try again.
            if (updated == null)
            {
                await ShowMutationFailureAsync();
                e.Cancel = true;
                return;
            }

            MutationResult = activity;
        }

        private async Task DeleteAsync()
        {
            var confirmed = await NavigationService.DisplayAlertAsync(
                Title,
                string.Format(ResourceService.GetResource("Agenda", "HomeCare_NonClientActivity_Delete_Confirm"), Description),
                ResourceService.GetResource("Agenda", "Yes"),
                ResourceService.GetResource("Agenda", "No"));
            if (!confirmed)
            {
                return;
            }

            // A false result from the delete call counts as failure; the screen stays open and
            // MutationResult is left unchanged.
            if (!await ExecuteMutationAsync(NonClientActivitiesRepository.Instance.DeleteNonClientActivity(_nonClientActivity)))
            {
                await ShowMutationFailureAsync();
                return;
            }

            // The delete marker is set before closing because the base also returns MutationResult
            // as the discard result, so the caller sees the deletion.
            MutationResult = new DeleteHomecareNonClientActivity();
            await DiscardAndCloseAsync();
        }
    }
}
