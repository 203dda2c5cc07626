/*
 * Holds one answer set row of an overview list and loads its detail records only when the row is
 * expanded. Toggling IsExpanded runs ExpandAction. On the first expansion, that action fetches an
 * AnswerSetObject through PatientStatusRepository under the view model's activity indicator and
 * caches it. The record list is then refilled or cleared on the UI thread. Expand lets other code
 * mark a group whose object is already loaded as open, without a fetch. The edit command opens the
 * legacy answer set editor and then always asks the view model to refresh.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Modules.DDR.Repositories;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Modules.DDR.Publics.Legacy.Models.AnswerSets;

namespace ZenreNor.Mobile.Modules.DDR.Models
{
	public class AnswerSetGroup : Notifier
    {
	    public bool _editButtonIsVisible;
	    public bool _isExpanded;

	    public AnswerSetObject AnswerSetObject { get; set; }
        public Command ToggleExpandCommand { get; }
        public AnswerSet AnswerSet { get; }
	    public AnswerOverviewTemplate Template { get; }
        public ObservableCollection<IAnswerSetRecordObject> VisibleAnswerSetRecordObjects { get; }

        public bool EditButtonIsVisible
        {
            get => _editButtonIsVisible;
            set
            {
                _editButtonIsVisible = value;
                RaisePropertyChanged(nameof(EditButtonIsVisible));
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            private set
            {
                _isExpanded = value;
                ExpandAction();
                RaisePropertyChanged(nameof(IsExpanded));
            }
        }

	    private System.Action ExpandAction { get; }
	    public AsyncCommand EditCommand { get; }
	    public ViewModel ViewModel { get; }

	    /// <summary>
	    /// Order matters: ExpandAction, ViewModel, AnswerSet and Template must be set before
	    /// IsExpanded, because its setter starts the load at once. With isExpanded true, the
	    /// constructor returns while that fetch is still running.
	    /// </summary>
	    public AnswerSetGroup(ViewModel viewModel, AnswerSet answerSet, AnswerOverviewTemplate template, bool isExpanded)
	    {
		    VisibleAnswerSetRecordObjects = new ObservableCollection<IAnswerSetRecordObject>();
            AnswerSet = answerSet;
            Template = template;
            ViewModel = viewModel;
            ToggleExpandCommand = new Command(_ => { ToggleIsExpanded(); });
            // An async lambda stored as an Action runs fire-and-forget, so the IsExpanded setter
            // returns before loading finishes.
            ExpandAction = async () => { await ExecuteIsExpandedAsync(); };
            IsExpanded = isExpanded;
            EditCommand = new AsyncCommand(async _ => { await ExecuteEditCommandAsync(AnswerSet); });
		}

	    private async Task ExecuteIsExpandedAsync()
        {
            // The fetch happens only once; collapsing and expanding again reuses the cached
            // object.
            if (_isExpanded && AnswerSetObject == null)
            {
                AnswerSetObject = await GetAnswerSetObjectAsync().WithActivityIndicatorAsync(ViewModel);
            }

            // Covers a group collapsed before its first load, and a fetch that returned null.
            if (AnswerSetObject == null)
            {
                return;
            }

            EditButtonIsVisible = AnswerSetObject.CanEditAnswerSet && IsExpanded;

            // AddOrRemoveAnswerSetRecords reads _isExpanded when it runs, so a toggle made during
            // the fetch decides what is shown.
            ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(AddOrRemoveAnswerSetRecords);
        }

        private void AddOrRemoveAnswerSetRecords()
        {
            if (_isExpanded)
            {
                // Clearing first keeps repeated expansions from duplicating records.
                VisibleAnswerSetRecordObjects.Clear();
                AddRange(AnswerSetObject.AnswerSetRecords);
            }
            else
            {
                VisibleAnswerSetRecordObjects.Clear();
            }
        }

        private void AddRange(System.Collections.Generic.IEnumerable<IAnswerSetRecordObject> collection)
        {
            foreach (var answerSetRecordObject in collection)
            {
                VisibleAnswerSetRecordObjects.Add(answerSetRecordObject);
            }
        }

        /// <summary>
        /// Sets the field directly, so neither ExpandAction nor an IsExpanded change notification
        /// fires. AnswerSetObject must already be loaded, and records are appended without clearing
        /// the list first.
        /// </summary>
        internal void Expand()
        {
            if (AnswerSetObject.AnswerSetRecords == null)
                return;

            _isExpanded = true;

            EditButtonIsVisible = AnswerSetObject.CanEditAnswerSet;

            AddRange(AnswerSetObject.AnswerSetRecords);
        }

        public async Task ExecuteEditCommandAsync(AnswerSet answerSet)
        {
            if (answerSet.ObjectId != null)
            {
                try
                {
                    await ActionLink.ExecuteAsync<IAnswerSetModel>("LegacyAnswerSet/EditAnswerSetAsync", answerSet.ObjectId, true);
                }
                catch(System.Exception exception)
                {
                    ServiceLocator.Default.GetService<ILogService>()?.LogException(exception);
                }
            }
            // Runs whether the edit happened, was skipped or failed; ViewModel must implement
            // ISupportsRefresh, or the cast throws.
            await ((ISupportsRefresh)ViewModel).RefreshAsync();
        }

        private void ToggleIsExpanded()
        {
            IsExpanded = !IsExpanded;
        }

        private async Task<AnswerSetObject> GetAnswerSetObjectAsync()
        {
            return (AnswerSetObject) await PatientStatusRepository.Instance.GetAnswerSetObjectServiceCaller(AnswerSet.ObjectId, Template.ObjectId).ExecuteAsync();
        }
    }
}
