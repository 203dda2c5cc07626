/*
 * Edits the text of an existing nursing report and saves it with the current time. The typed text
 * decides whether the floating action button shows, and the report's problem registration scopes
 * which predefined texts are offered and how they are executed. Committing calls the update
 * service, and the report it returns becomes the view model's commit result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Repositories;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels.Legacy
{
    internal class UpdateNursingReportViewModel : ObjectViewModel<Report>
    {
        private string _reportText;

        public Report Report => CurrentObject;

        public Report ResultReport { get; private set; }

        public string ReportText
        {
            get => _reportText;
            set
            {
                _reportText = value;
                RaisePropertyChanged(nameof(ReportText));
                DetermineFloatingActionButtonVisibility();
            }
        }

        public IObjectModel FirstAnswer { get; set; }

        public IServiceCaller<IEnumerable<IObjectModel>> PredefinedTextServiceCaller { get; }

        /// <summary>
        /// Exposes CreateExecuteServiceCaller as a delegate, so each predefined text and dictionary
        /// link pair gets a new caller bound to this report's problem registration.
        /// </summary>
        public Func<IObjectModel, IObjectModel, IServiceCaller<string>> ExecuteServiceCallerFunc =>
            CreateExecuteServiceCaller;

        public UpdateNursingReportViewModel(Report report) : base(report)
        {
            Mode = ViewModelMode.Edit;
            HideFloatingActionButton = true;

            // Goes through the property setter so the button visibility is set from the initial
            // description: an empty description keeps the button hidden.
            ReportText = report.Description;

            // Requires report.ProblemRegistration to be set, because its ObjectId is read here.
            PredefinedTextServiceCaller = RepositoryService
                .GetRepository<INursingReportRepository>()
                .GetPredefinedTextExecutorsForReportServiceCallDefinition(report.ProblemRegistration.ObjectId);
        }

        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // Asks for confirmation before discarding, whether or not the text was changed.
            return Task.FromResult(ConfirmationResult.CreatePromptMessage());
        }

        private IServiceCaller<string> CreateExecuteServiceCaller(IObjectModel predefinedText,
            IObjectModel dictionaryLink)
        {
            return RepositoryService
                .GetRepository<INursingReportRepository>()
                .GetExecutePredefinedTextForReportServiceCaller(predefinedText.ObjectId,
                    dictionaryLink.ObjectId, CurrentObject.ProblemRegistration.ObjectId);
        }

        private void DetermineFloatingActionButtonVisibility()
        {
            // Whitespace-only text counts as non-empty, so it still shows the button.
            if (!string.IsNullOrEmpty(ReportText))
            {
                HideFloatingActionButton = false;
            }
            else
            {
                HideFloatingActionButton = true;
            }
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            ServiceCallResult<Report> serviceCallResult = await NursingReportRepository.Instance
                .GetUpdateNursingReportServiceCaller(Report.ObjectId, DateTime.Now, ReportText)
                .ExecuteAsync()
                .WithActivityIndicatorAsync(this);

            // If the call did not execute, ResultReport stays null and DetermineCommitResult
            // returns null.
            if (serviceCallResult.DidExecute)
            {
                ResultReport = serviceCallResult.Result;
            }
        }

        protected override object DetermineCommitResult()
        {
            return ResultReport;
        }
    }
}
