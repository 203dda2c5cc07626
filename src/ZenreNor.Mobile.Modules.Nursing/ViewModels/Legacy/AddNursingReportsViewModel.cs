/*
 * Runs a modal form for writing nursing reports against the problem registrations of the current
 * nursing view. During initialization the shared NursingReportDataHolder is loaded, and the view's
 * problem-registration categories are fetched into the grouped handler. Those categories are
 * flattened into wrappers for the registrations the holder allows reporting on. On commit, every
 * wrapper with report text is submitted concurrently, and any that fail are remembered. While
 * failures remain, the commit is cancelled with an error toast, and the next commit resubmits only
 * those failures. A fully successful commit invalidates the cached report class and broadcasts a
 * refresh message.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Nursing.Messages;
using ZenreNor.Mobile.Modules.Nursing.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Nursing.ViewModels.Legacy
{
    public class AddNursingReportsViewModel : ViewModel
    {
        /// <summary>
        /// Holds the categories retrieved for the current nursing view; GetDiagnosesToReport reads
        /// them back from here.
        /// </summary>
        private GroupedNursingReportHandler _nursingReportHandler;
        /// <summary>
        /// Starts empty and is replaced after every submission round, so it only ever contains the
        /// registrations that failed most recently.
        /// </summary>
        private List<NursingProblemRegistrationWrapper> _failedProblemRegistrations;

        /// <summary>
        /// Recomputed from the failed list after each submission round; CommitAsync reads it to
        /// decide whether to cancel.
        /// </summary>
        public bool HasFailedReports { get; set; }

        private INursingView CurrentNursingView => NursingReportDataHolder.Instance.CurrentNursingView;
           
        public IEnumerable<NursingProblemRegistrationWrapper> ProblemRegistrationsToReport { get; set; }

        public AddNursingReportsViewModel()
        {
            _nursingReportHandler = new GroupedNursingReportHandler();
            Mode = ViewModelMode.Modal;
            _failedProblemRegistrations = new List<NursingProblemRegistrationWrapper>();
        }

        /// <summary>
        /// The holder is initialized first because CurrentNursingView is read from it; without a
        /// current view nothing is fetched and ProblemRegistrationsToReport stays unset.
        /// </summary>
        protected override async Task InitializeDataAsync()
        {
            await NursingReportDataHolder.Instance.InitializeReportDataAsync();
            if (CurrentNursingView != null)
            {
                await SetNursingDiagnosisCategoriesAsync(CurrentNursingView);
            }
        }

        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            return Task.FromResult(ConfirmationResult.CreatePromptMessage());
        }

        private async Task SetNursingDiagnosisCategoriesAsync(INursingView nursingView)
        {
            // The service call's Result is stored as-is, so it may be null.
            _nursingReportHandler.NursingProblemRegistrationCategories = await RetrieveNursingDiagnosisCategoriesAsync(nursingView);

            if (_nursingReportHandler.NursingProblemRegistrationCategories != null)
            {
                // Awaited before the filter below, which queries the same holder for each
                // registration.
                await DetermineCanAddReportAsync();
                ProblemRegistrationsToReport = GetDiagnosesToReport();
            }
        }

        private async Task<IEnumerable<INursingProblemRegistrationCategory>> RetrieveNursingDiagnosisCategoriesAsync(INursingView nursingView)
        {
            return (await NursingReportRepository.Instance.GetNursingProblemRegistrationCategoriesServiceCaller(nursingView.ObjectId).ExecuteAsync()).Result;
        }

        private List<NursingProblemRegistrationWrapper> GetDiagnosesToReport()
        {
            // A null registration passes a null ObjectId to the holder rather than throwing; each
            // registration the holder accepts becomes a new wrapper.
            return _nursingReportHandler.NursingProblemRegistrationCategories
                .SelectMany(category => category.ProblemRegistrations)
                .Where(problemRegistration => NursingReportDataHolder.Instance.GetCanAddOrUpdateReport(problemRegistration?.ObjectId))
                .Select(problemRegistration => new NursingProblemRegistrationWrapper(problemRegistration)).ToList();
        }

        private async Task DetermineCanAddReportAsync()
        {
            await NursingReportDataHolder.Instance.DetermineCanAddReportAsync(
                _nursingReportHandler.NursingProblemRegistrationCategories
            );
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The property has no change notification of its own, so the bound view is told
            // explicitly once initialization has set it.
            RaisePropertyChanged(nameof(ProblemRegistrationsToReport));
        }

        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            await base.CommitAsync(e);
            // Base commit handling completes before any report is sent; submission runs under this
            // view model's activity indicator.
            await AddReportsAsync().WithActivityIndicatorAsync(this);

            if (HasFailedReports)
            {
                // Cancelling keeps the modal open, and the failed list is kept so the next commit
                // retries only those registrations.
                e.Cancel = true;
                await NavigationService.ShowToastAsync(ResourceService.GetResource("Nursing", "AddingReportsFailed_Text"),
                    toastDuration: ToastDuration.Short,
                    toastType: ToastType.Error);
                return;
            }
            ServiceLocator.Default.GetService<IReadCache>().InvalidateClassId("VPK_GRNURSREPO");

            MessagingService.Send(new RefreshNursingReportsMessage(), this);
        }

        private async Task AddReportsAsync()
        {
            IEnumerable<NursingProblemRegistrationWrapper> problemRegistrationsToReport = DetermineProblemRegistrationsToReport();
            // Example: three wrappers with text are sent and one returns null, so the list holds
            // that one and HasFailedReports is true; if the retry succeeds, the list becomes
            // empty.
            _failedProblemRegistrations = await AddReportsAsync(problemRegistrationsToReport);
            HasFailedReports = _failedProblemRegistrations.Any();
        }

        private async Task<List<NursingProblemRegistrationWrapper>> AddReportsAsync(IEnumerable<NursingProblemRegistrationWrapper> problemRegistrationsToReport)
        {
            // One timestamp is taken for the whole batch, so reports sent together share the same
            // added time.
            DateTime currentDateTime = DateTime.Now;
            List<NursingProblemRegistrationWrapper> failedProblemRegistrations = new List<NursingProblemRegistrationWrapper>();

            // All submissions start at once and are awaited together; each lambda's result is only
            // used for the failure check.
            await Task.WhenAll(problemRegistrationsToReport.Select(async wrapper =>
            {
                SetDateTimeAddedIfNeeded(wrapper, currentDateTime);
                IReport result = await AddReportForProblemRegistrationAsync(wrapper);
                if (!IsSuccesfullyAdded(result))
                {
                    failedProblemRegistrations.Add(wrapper);
                }
                return result;
            }));
            return failedProblemRegistrations;
        }

        private void SetDateTimeAddedIfNeeded(NursingProblemRegistrationWrapper wrapper, DateTime currentDateTime)
        {
            // A wrapper that already has a time, such as one being retried, keeps its first time.
            if (!wrapper.DateTimeAdded.HasValue)
            {
                wrapper.DateTimeAdded = currentDateTime;
            }
        }

        private bool IsSuccesfullyAdded(IReport result)
        {
            // Any non-null report counts as success; the service call's Result is null when
            // nothing was added.
            return result != null;
        }

        private IEnumerable<NursingProblemRegistrationWrapper> DetermineProblemRegistrationsToReport()
        {
            // While failures are pending, text entered on other registrations is not sent until
            // the failures clear.
            if (_failedProblemRegistrations.Any())
            {
                return _failedProblemRegistrations;
            }

            // Wrappers with null or empty Report text are skipped; if the collection was never
            // set, nothing is sent.
            return ProblemRegistrationsToReport?.Where(problemRegistration => !string.IsNullOrEmpty(problemRegistration.Report))
                ?? Enumerable.Empty<NursingProblemRegistrationWrapper>();
        }

        private async Task<IReport> AddReportForProblemRegistrationAsync(NursingProblemRegistrationWrapper wrapper)
        {
            // DateTimeAdded.Value is safe here only because SetDateTimeAddedIfNeeded runs first
            // for each wrapper.
            return (await RepositoryService.GetRepository<Publics.Repositories.INursingReportRepository>().
                GetAddNursingReportServiceCaller(wrapper.ProblemRegistration.ObjectId,
                wrapper.DateTimeAdded.Value, wrapper.Report).ExecuteAsync()).Result;
        }
    }
}
