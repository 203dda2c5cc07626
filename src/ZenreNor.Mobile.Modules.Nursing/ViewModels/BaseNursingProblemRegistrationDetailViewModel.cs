/*
 * Backs a detail screen where the user writes a new nursing report for one problem registration
 * and saves it. Typing into NewReportText shows the save button only when reports may be added for
 * the registration and the text is non-empty. CommitAsync checks both conditions again before
 * calling the add-report service. A successful save keeps the created report, which becomes the
 * screen result whether it is committed or discarded. Subclasses supply the list content, and the
 * predefined-text callers are scoped to the same registration.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels
{
    public abstract class BaseNursingProblemRegistrationDetailViewModel : CollectionViewModel<IObjectModel>, ISupportsDataProvider
    {
        private IProblemRegistration _problemRegistration;

        private string _newReportText;

        /// <summary>
        /// Holds the report created by the last successful commit; it stays null until then and is
        /// returned as the screen result.
        /// </summary>
        protected Report _resultReport;

        public IProblemRegistration ProblemRegistration
        {
            get => _problemRegistration;
            set
            {
                _problemRegistration = value;
                RaisePropertyChanged(nameof(ProblemRegistration));
            }
        }

        public string NewReportText
        {
            get => _newReportText;
            set
            {
                _newReportText = value;
                // Visibility is recomputed before the change notification, so clearing the text
                // hides the save button at once.
                DetermineFloatingActionButtonVisibilty(_newReportText);
                RaisePropertyChanged(nameof(NewReportText));
            }
        }

        /// <summary>
        /// True only when the report data holder allows adding or updating reports for this
        /// registration's ObjectId and the registration is not stopped.
        /// </summary>
        public bool CanAddReportQuestionnaire =>
            NursingReportDataHolder.Instance.GetCanAddOrUpdateReport(ProblemRegistration?.ObjectId) &&
            !ProblemRegistration.IsStopped;

        public IServiceCaller<IEnumerable<IObjectModel>> PredefinedTextServiceCaller { get; }

        public Func<IObjectModel, IObjectModel, IServiceCaller<string>> ExecuteServiceCallerFunc =>
            CreateExecuteServiceCaller;

        public BaseNursingProblemRegistrationDetailViewModel(IProblemRegistration problemRegistration)
        {
            Mode = ViewModelMode.Edit;
            HideFloatingActionButton = true;

            // Must be assigned before the predefined-text caller below, which reads its ObjectId.
            ProblemRegistration = problemRegistration;

            IsGrouped = true;

            PredefinedTextServiceCaller = RepositoryService.GetRepository<INursingReportRepository>()
                                                           .GetPredefinedTextExecutorsForReportServiceCallDefinition(ProblemRegistration.ObjectId);
        }

        /// <summary>
        /// Built for each selection: it pairs one predefined text with one dictionary link and
        /// scopes the call to the current registration's ObjectId.
        /// </summary>
        private IServiceCaller<string> CreateExecuteServiceCaller(IObjectModel predefinedText,
                                                                  IObjectModel dictionaryLink) =>
            RepositoryService.GetRepository<INursingReportRepository>()
                             .GetExecutePredefinedTextForReportServiceCaller(predefinedText.ObjectId,
                                                                             dictionaryLink.ObjectId,
                                                                             ProblemRegistration.ObjectId);

        private void DetermineFloatingActionButtonVisibilty(string text)
        {
            if (CanAddReportQuestionnaire && !string.IsNullOrEmpty(text))
            {
                HideFloatingActionButton = false;
            }
            else
            {
                HideFloatingActionButton = true;
            }
        }

        /// <summary>
        /// Always true; the real gate is in CommitAsync, which cancels the commit instead.
        /// </summary>
        public override bool CanCommit()
        {
            return true;
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            if (CanAddReportQuestionnaire && !string.IsNullOrEmpty(NewReportText))
            {
                // The report is stamped with the device's local current time, and the activity
                // indicator is shown on this view model while the call runs.
                ServiceCallResult<IReport> result =
                    await NursingReportRepository.Instance
                                                 .GetAddNursingReportServiceCaller(ProblemRegistration.ObjectId, DateTime.Now,
                                                                                 NewReportText)
                                                 .ExecuteAsync()
                                                 .WithActivityIndicatorAsync(this);
                // A failed or empty call leaves _resultReport as it was and keeps the screen open,
                // so the typed report is not lost.
                if (result.DidExecute && result.Result != null)
                {
                    // The cast requires the repository to return the concrete Report type.
                    _resultReport = (Report)result.Result;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // Cancelling keeps the screen open when reports cannot be added or no text was
                // typed.
                e.Cancel = true;
            }
        }

        protected override object DetermineCommitResult()
        {
            return _resultReport;
        }

        /// <summary>
        /// Discarding returns the same value, so a report saved earlier still reaches the caller;
        /// if none was saved, the result is null.
        /// </summary>
        protected override object DetermineDiscardResult()
        {
            return _resultReport;
        }

        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return this;
        }

        /// <summary>
        /// Subclasses decide what the grouped list shows; GetDataProviders registers this instance
        /// as the only provider.
        /// </summary>
        public abstract Task<DataProvider> RetrieveDataProviderAsync();
    }
}
