/*
 * Lets the user pick one lab template from a single-select list, turn charts on or off and set a
 * number of examinations, starting from the options passed in. The template list comes from the
 * lab template repository's service caller through the data provider. Each property setter marks
 * the filter as changed when its value differs from the old one. On commit, a new LabFilterOptions
 * is returned only if something changed, and null otherwise.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Lab.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Lab.ViewModels
{
    /// <summary>
    /// ViewModel that is used for the patient lab filter view.
    /// </summary>
    internal class PatientLabFilterViewModel : CollectionViewModel<IObjectModel>, ISupportsDataProvider
    {
        private bool _hasFilterChanged;
        private IObjectModel _currentObject;
        private bool _isChartEnabled;
        private int _numberOfExaminations;
        public Command ResetTemplateCommand { get; set; }

        public PatientLabFilterViewModel(ILabFilterOptions labFilterOptions)
        {
            Mode = ViewModelMode.Create;
            ResetTemplateCommand = new Command(obj => ResetTemplateCommandExecute(), obj => true);
            // Casting through object lets an ILabFilterOptions template become the ObjectModel
            // held as the current selection; a null template stays null, meaning no filter.
            _currentObject = (ObjectModel)(object)labFilterOptions.SelectedTemplate;
            _isChartEnabled = labFilterOptions.IsChartEnabled;
            _numberOfExaminations = labFilterOptions.MaxNumberOfExaminations;
            SelectionMode = Core.Enums.CollectionViewSelectionMode.Single;
        }


        private void ResetTemplateCommandExecute()
        {
            // Clearing the selection counts as a change only if a template was selected; with
            // nothing selected and nothing else changed, the commit still yields null.
            CurrentObject = null;
            CommitAndCloseAsync();
        }

        /// <summary>
        /// Indicates whether filter settings has changed.
        /// </summary>
        public bool HasFilterChanged
        {
            get => _hasFilterChanged;
            private set
            {
                // Nothing sets this back to false, so changing a value and then restoring it still
                // counts as a change.
                _hasFilterChanged = value;
                RaisePropertyChanged(nameof(HasFilterChanged));
            }
        }

        /// <inheritDoc/>
        public override IObjectModel CurrentObject
        {
            get => _currentObject;
            set
            {
                var previousValue = _currentObject;
                _currentObject = value;
                // The comparison is by reference, so picking the same instance again is not a
                // change, but a different instance of the same template is.
                if (!ReferenceEquals(_currentObject, previousValue))
                {
                    HasFilterChanged = true;
                }
                RaisePropertyChanged(nameof(CurrentObject));
            }
        }

        /// <inheritDoc/>
        public bool IsChartEnabled
        {
            get => _isChartEnabled;
            set
            {
                var previousValue = _isChartEnabled;
                _isChartEnabled = value;
                if (_isChartEnabled != previousValue)
                {
                    HasFilterChanged = true;
                }
                RaisePropertyChanged(nameof(IsChartEnabled));
            }
        }

        /// <inheritDoc/>
        public int NumberOfExaminations
        {
            get => _numberOfExaminations;
            set
            {
                var previousValue = _numberOfExaminations;
                _numberOfExaminations = value;
                if (_numberOfExaminations != previousValue)
                {
                    HasFilterChanged = true;
                }
                RaisePropertyChanged(nameof(NumberOfExaminations));
            }
        }

        /// <inheritDoc/>
        protected override object DetermineCommitResult()
        {
            // A null result tells the caller, such as the cumulative view's filter command, that
            // there is nothing to apply or persist.
            return HasFilterChanged ? new LabFilterOptions
            {
                IsChartEnabled = IsChartEnabled,
                SelectedTemplate = CurrentObject,
                MaxNumberOfExaminations = NumberOfExaminations
            } : null;
        }

        /// <inheritDoc/>
        public Task<DataProvider> RetrieveDataProviderAsync() => Task.FromResult(DataProvider.CreateWithServiceCallerStatus(RepositoryService.GetRepository<ILabTemplateRepository>().LabTemplateServiceCaller()));

        /// <inheritDoc/>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <inheritDoc/>
        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // Closing without saving is confirmed at once, so the user is never asked about
            // discarding edits.
            return Task.FromResult(ConfirmationResult.CreateConfirmed());
        }
    }
}
