/*
 * Loads a workflow note, lets the user edit its text and saves it on commit. InitializeDataAsync
 * fetches the note by id and copies its text into NoteText. CommitAsync posts non-empty text and
 * keeps the id returned by the service, which DetermineCommitResult then wraps in a PostValue.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.Mobile.Modules.Workflow.Resources;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.ViewModels
{
    public class WorkflowNoteViewModel : ObjectViewModel<IWorkflowNote>, IWorkflowRegionViewModel
    {
        /// <summary>
        /// Not readonly because a successful post replaces it, so the commit result carries the
        /// saved note's id.
        /// </summary>
        private HiXObjectReference _workflowNoteId;
        private string _noteText;

        /// <summary>
        /// Resolved from RepositoryService on every access.
        /// </summary>
        private IOrderRepository OrderRepository => RepositoryService.GetRepository<IOrderRepository>();

        public WorkflowNoteViewModel(HiXObjectReference workflowNoteId)
        {
            _workflowNoteId = workflowNoteId;
        }

        protected override async Task InitializeDataAsync()
        {
            var serviceCallResult = await OrderRepository.GetOrderNoteServiceCaller(_workflowNoteId, null).ExecuteAsync();
            // When the result is null or did not execute, CurrentObject and NoteText stay unset.
            if (serviceCallResult != null && serviceCallResult.DidExecute)
            {
                CurrentObject = serviceCallResult.Result;
                NoteText = CurrentObject.Text;
            }
        }

        protected override object DetermineCommitResult()
        {
            return new PostValue(PostValueFieldType.Control, _workflowNoteId);
        }

        protected override object DetermineDiscardResult()
        {
            // Discarding produces no post value.
            return null;
        }

        public string NoteText
        {
            get => _noteText;
            set
            {
                _noteText = value;
                RaisePropertyChanged(nameof(NoteText));
            }
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            // Empty text skips the post entirely; ValidateAsync rejects that case as well.
            if (!string.IsNullOrEmpty(NoteText))
            {
                var serviceCallResult = await OrderRepository.GetPostWorkflowNoteServiceCaller(_workflowNoteId, NoteText, null).ExecuteAsync();
                if (serviceCallResult != null && serviceCallResult.DidExecute)
                {
                    _workflowNoteId = serviceCallResult.Result.ObjectId;
                }
                else
                {
                    // A failed or missing result shows an error toast and sets e.Cancel to cancel
                    // the commit.
                    await NavigationService.ShowToastAsync(ResourceService.GetResource("Workflow", "UnknownError"), true);
                    e.Cancel = true;
                }
            }
        }

        protected override async Task<ValidationResult> ValidateAsync()
        {
            if (string.IsNullOrEmpty(NoteText))
            {
                return ValidationResult.CreateError(Strings.EmptyTextNotAllowedValidation);
            }

            return ValidationResult.CreateValid();
        }

        /// <summary>
        /// Explicit interface implementation. The region check runs the same validation as
        /// ValidateAsync and shows no toast.
        /// </summary>
        Task<ValidationResult> IWorkflowRegionViewModel.ValidateContentAsync()
        {
            return ValidateAsync();
        }
    }
}
