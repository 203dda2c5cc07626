/*
 * Downloads homecare data for offline use in one batch: first a set of general lookups shared by
 * all patients, then per-patient data for each homecare appointment returned by the derived class.
 * DownloadAsync creates a cancellation source that it shares with two handlers. A connectivity
 * change or an invalidated security token cancels it, and the loop then stops at the start of the
 * next appointment. General calls run concurrently and are all awaited before appointments are
 * fetched. Each patient's calls also run concurrently, but patients are handled one after another.
 * Start and end batch messages are always paired, because the end message is sent from a finally
 * block.
 */
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Cache.Has;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Messages.Connectivity;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.Repositories.Interfaces;
using ZenreNor.Mobile.Core.Interfaces;

using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;

using ZenreNor.Mobile.Modules.Allergy.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories;
using ZenreNor.Mobile.Modules.Patient.Publics.Repositories.PlatformServices;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.Mobile.Modules.Workflow.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models;
using ZenreNor.Mobile.Modules.Nursing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dossier.Publics.Models;
using ZenreNor.Mobile.Modules.Dcr.Publics.Repositories;
using ZenreNor.Mobile.Modules.Dcr.Publics.Models;


using ExchangeCollection = ZenreNor.PlatformServices.Shared.Protocol.ExchangeCollection;
using ZenreNor.Mobile.Modules.Nursing.Publics.Enums;
using ZenreNor.Mobile.Modules.Nursing.Publics.Services;
using System;
using AppointmentSlotStatus = ZenreNor.Mobile.Modules.Agenda.Publics.Enums.AppointmentSlotStatus;
using ZenreNor.Mobile.Modules.Dcr.Publics.Constants;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.DDR.Publics.Models;
using ZenreNor.Mobile.Core.Repositories;
using ZenreNor.Mobile.Modules.DDR.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Agenda.Helpers.HomeCareDownloads
{
    /// <summary>
    /// Generic download batch class for all downloads regarding Homecare.
    /// Will contain most of the general information for Homecare as well as filtered patient based information.
    /// </summary>
    public abstract class HomecareDownloadBatchBase : HasDownloadBatch
    {
        /// <summary>
        /// Holds the source created by the current DownloadAsync call; the connectivity and
        /// security-token handlers cancel it, and the appointment loop checks its token.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Gets the current homecare appointments that can be downloaded when downloading for Homecare.
        /// </summary>
        /// <returns>A list of current homecare appointments.</returns>
        protected abstract Task<List<IAppointmentSlot>> GetHomecareAppointmentsAsync(ServiceCallContext generalContext);

        /// <summary>
        /// Raised by the communication service while a download is running; it only requests
        /// cancellation, so calls already in flight still finish before the loop notices.
        /// </summary>
        private void OnSecurityTokenInvalidated(object sender, System.EventArgs e)
        {
            _cancellationTokenSource?.Cancel();
        }

        /// <summary>
        /// Every ConnectivityChangedMessage lands here regardless of its content: the download is
        /// cancelled and listeners are told connectivity was lost during the download.
        /// </summary>
        private void OnConnectivityChanged()
        {
            _cancellationTokenSource?.Cancel();
            ServiceLocator.Default.GetService<IMessagingService>().Send(new ConnectivityLostDuringDownloadMessage(), this);
        }

        /// <summary>
        ///     Executes the <see cref="IServiceCaller" /> for the specified <see cref="ServiceCallContext" />.
        /// </summary>
        /// <remarks>Remember to also return the result of the service calls</remarks>
        /// <param name="generalContext">An instance of the created <see cref="ServiceCallContext" />.</param>
        /// <returns></returns>
        protected virtual Task ExecuteGeneralServiceCallers(ServiceCallContext generalContext)
        {
            // The default adds no work; an override's returned task is put in the general task
            // list, so it runs alongside the built-in general calls and must finish before
            // appointments are fetched.
            return Task.CompletedTask;
        }

        ///<inheritdoc />
        protected override async Task DownloadAsync(IRepositoryService repositoryService, DownloadSettings settings, IProgress<DataSynchronizationState> progress, CancellationTokenSource cancellationTokenSource)
        {
            // A fresh source is stored in both the field and the parameter, so the handlers, the
            // loop's token check and the finally block all refer to the same instance.
            _cancellationTokenSource = cancellationTokenSource = new CancellationTokenSource();
            IMessagingService messagingService = ServiceLocator.Default.GetService<IMessagingService>();
            // Subscribed before any call starts, so a connectivity change at any point can cancel;
            // the matching Unsubscribe is in the finally block.
            messagingService.Subscribe<ConnectivityChangedMessage>(this, msg => OnConnectivityChanged(), null);
            // The communication service is optional; when it is absent, only connectivity changes
            // can cancel the download.
            IHasCommunicationService communicationService = ServiceLocator.Default.GetOptionalService<IHasCommunicationService>();
            if (communicationService != null)
                communicationService.SecurityTokenInvalidatedEvent += OnSecurityTokenInvalidated;
            // Paired with the DownloadedBatchMessage sent from finally, so listeners get the end
            // message even when the download throws or is cancelled.
            messagingService.Send(new DownloadingBatchMessage(), this);

            try
            {
                // Collects every general task so they can be awaited together; none of the
                // per-patient work starts until all of them have finished.
                IList<Task> generalTasks = new List<Task>();
                ServiceCallContext generalContext = CreateContext();
                // All general callers are built and bound to one shared context before any of them
                // runs; only the blockade-reason caller needs an await to be created.
                IServiceCaller<IEnumerable<INursingView>> myAllowedNursingViewsServiceCaller = SetContext(RepositoryService.GetRepository<INursingReportRepository>().GetMyNursingProblemViewsServiceCaller(), generalContext);
                IServiceCaller<bool> canRemoveUploadsServiceCaller = SetContext(RepositoryService.GetRepository<IUploadRepository>().CanRemovePendingUploadsServiceCaller(), generalContext);
                IServiceCaller<bool> canMutateIndirectTimeServiceCaller = SetContext(RepositoryService.GetRepository<IHomecareActivitiesOverviewRepository>().IsCanMutateIndirectTimeEnabled(),
                    generalContext);

                IServiceCaller<IEnumerable<ICancellationReason>> getCancelReasons = SetContext(RepositoryService
                        .GetRepository<ICancelReasonRepository>()
                        .GetReasonsForCancellingAppointment(),
                    generalContext);

                IServiceCaller<IEnumerable<ICancellationReason>> getBlockadeReasons = SetContext(await RepositoryService
                        .GetRepository<ICancelReasonRepository>()
                        .GetBlockadeReasonsAsync(),
                    generalContext);

                IServiceCaller<IEnumerable<IPhysician>> getPhysicianFromInputContext = SetContext(RepositoryService
                        .GetRepository<ISystemRepository>()
                        .GetInputContextPhysiciansServiceCaller(null),

                    generalContext);

                IServiceCaller<IObjectModel> getGoalReportForPatientQuestionnaireContext = SetContext(RepositoryService.GetRepository<IGoalReportRepository>().GetGoalReportForPatientQuestionnaireServiceCaller(), generalContext);
                IServiceCaller<IObjectModel> getGoalReportQuestionnaireContext = SetContext(RepositoryService.GetRepository<IGoalReportRepository>().GetGoalReportQuestionnaireServiceCaller(), generalContext);
                IServiceCaller<IAnswerOverviewTemplate> getHomecareCareCardContext = SetContext(RepositoryService.GetRepository<INursingRepository>().GetHomecareCareCardServiceCaller(), generalContext);
                IServiceCaller<int> getMaxTextLengthForOrderContext = SetContext(RepositoryService.GetRepository<IActivityPlanRepository>().GetMaxTextLengthForOrderServiceCaller(), generalContext);
                // Both availability checks run one after the other before the general calls start;
                // their results are discarded, and only the effect of calling IsAvailableAsync
                // matters here.
                await CacheCanMarkAppointmentAsNotCompleteAsync(generalContext);
                await CacheCanMarkAppointmentAsNotCompleteWithReasonAsync(generalContext);

                // Starting each caller without awaiting lets all general requests run
                // concurrently; the nursing-view task is kept because its result is read later for
                // every patient.
                Task<ServiceCallResult<IEnumerable<INursingView>>> checkMyAllowNursingViewsTask = myAllowedNursingViewsServiceCaller.ExecuteAsync();
                Task<ServiceCallResult<IEnumerable<ICancellationReason>>> getCancelReasonsTask = getCancelReasons.ExecuteAsync();
                Task<ServiceCallResult<IEnumerable<ICancellationReason>>> getBlockadeReasonsTask = getBlockadeReasons.ExecuteAsync();
                Task<ServiceCallResult<IEnumerable<IPhysician>>> getPhysicianFromInputContextTask = getPhysicianFromInputContext.ExecuteAsync();

                // Only the task of this caller is kept, without a typed result, because the order
                // definitions are never read in this method.
                IServiceCaller<ExchangeCollection> getOrderDefinitionsCaller = RepositoryService.GetRepository<IOrderDefinitionRepository>().GetOrderDefinitionsForAddingServiceCaller();
                Task getOrderDefinitionsTask = SetContext(getOrderDefinitionsCaller, generalContext).ExecuteAsync();
                Task<ServiceCallResult<bool>> canRemoveUploadsTask = canRemoveUploadsServiceCaller.ExecuteAsync();
                Task<ServiceCallResult<bool>> canMutateIndirectTimeTask = canMutateIndirectTimeServiceCaller.ExecuteAsync();

                Task<ServiceCallResult<IObjectModel>> getGoalReportForPatientQuestionnaireTask = getGoalReportForPatientQuestionnaireContext.ExecuteAsync();
                Task<ServiceCallResult<IObjectModel>> getGoalReportQuestionnaireTask = getGoalReportQuestionnaireContext.ExecuteAsync();
                Task<ServiceCallResult<IAnswerOverviewTemplate>> getHomecareCareCardTask = getHomecareCareCardContext.ExecuteAsync();
                Task<ServiceCallResult<int>> getMaxTextLengthForOrderTask = getMaxTextLengthForOrderContext.ExecuteAsync();

                generalTasks.Add(getCancelReasonsTask);
                generalTasks.Add(getBlockadeReasonsTask);
                generalTasks.Add(getPhysicianFromInputContextTask);
                generalTasks.Add(checkMyAllowNursingViewsTask);
                generalTasks.Add(getOrderDefinitionsTask);
                generalTasks.Add(canRemoveUploadsTask);
                generalTasks.Add(canMutateIndirectTimeTask);
                generalTasks.Add(getGoalReportForPatientQuestionnaireTask);
                generalTasks.Add(getGoalReportQuestionnaireTask);
                generalTasks.Add(getHomecareCareCardTask);
                generalTasks.Add(getMaxTextLengthForOrderTask);
                // The color scheme and preloaded images run in the same wait as the service calls,
                // so any failure among them also stops the batch before appointments are loaded.
                generalTasks.Add(ServiceLocator.Default.GetService<IColorSchemeService>().SetColorSchemeAsync(null, generalContext));
                generalTasks.Add(ServiceLocator.Default.GetService<IImageService>().CachePreloadedImagesAsync());
                generalTasks.Add(ExecuteGeneralServiceCallers(generalContext));

                // If any general task fails, WhenAll throws, the appointments are never fetched,
                // and the finally block still unsubscribes and sends the end message.
                await Task.WhenAll(generalTasks);

                // The derived class decides which appointments are downloaded, and it receives the
                // same general context used for the general calls.
                List<IAppointmentSlot> appointments = await GetHomecareAppointmentsAsync(generalContext);
                for (int i = 0; i < appointments.Count; i++)
                {
                    messagingService.Send(new DownloadingObjectModelMessage(appointments[i]), this);
                    // Cancellation is checked once per appointment, after the downloading message,
                    // so an appointment already in progress completes its calls before the loop
                    // stops.
                    _cancellationTokenSource.Token.ThrowIfCancellationRequested();
                    string currentPatientNumber = appointments[i].PatientNumber;
                    IList<Task> patientTasks = new List<Task>();
                    // Progress counts appointments started before this one; with 3 appointments it
                    // reports 0/3, 1/3 and 2/3 here, then 3/3 after the loop.
                    progress.Report(new DataSynchronizationState(i, appointments.Count));

                    ServiceCallContext patientContext = null;
                    // An appointment without a patient number gets no patient context, so no
                    // patient data is fetched for it, but its downloading and downloaded messages
                    // are still sent.
                    if (!string.IsNullOrEmpty(currentPatientNumber))
                        patientContext = await CreateContextForPatientAsync(currentPatientNumber);

                    // CreateContextForPatientAsync can also yield null, and this check skips the
                    // patient calls in that case as well.
                    if (patientContext != null)
                    {
                        IGeneralPractitionerRepository gpRepository = RepositoryService.GetRepository<IGeneralPractitionerRepository>();
                        patientTasks.Add(SetContext(gpRepository.GeneralPractitionerServiceCaller(), patientContext).ExecuteAsync());

                        IPatientRepository patientRepository = RepositoryService.GetRepository<IPatientRepository>();

                        // The patient is loaded by number through a view under the application
                        // view folder, so the view name depends on
                        // ApplicationInfo.ApplicationViewFolder.
                        patientTasks.Add(SetContext(patientRepository.PatientsByNumberServiceCaller(currentPatientNumber,
                            $"{ApplicationInfo.ApplicationViewFolder}HomecarePatientByNumber", null), patientContext).ExecuteAsync());

                        IServiceCaller<IEnumerable<IPatientContact>> patientContactServiceCaller = SetContext(RepositoryService
                                .GetRepository<IPatientContactRepository>().PatientContactInfoByNumberServiceCaller(),
                            patientContext);

                        patientTasks.Add(patientContactServiceCaller.ExecuteAsync());

                        var allergyRepository = RepositoryService.GetRepository<IAllergyRepository>();
                        patientTasks.Add(SetContext(allergyRepository.PatientAllergyPagedServiceCaller(), patientContext).ExecuteAsync());

                        // Building the attention caller needs an await because it first checks
                        // whether draft registration functions are available.
                        IServiceCaller<IEnumerable<IDcrRegistration>> attentionCaller = SetContext(await GetAttentionsServiceCaller(), patientContext);
                        patientTasks.Add(attentionCaller.ExecuteAsync());

                        IServiceCaller<IEnumerable<IDcrRegistration>> isolationindicationCaller = SetContext(GetIsolationindicationServiceCaller(), patientContext);
                        patientTasks.Add(isolationindicationCaller.ExecuteAsync());

                        var canTakeOnAppointmentServiceCaller = SetContext(
                            RepositoryService.GetRepository<ICancelReasonRepository>().CanRegisterCancellationReason(appointments[i].ObjectId), patientContext);
                        // The cast requires every appointment to implement IHomecareAppointment,
                        // or it throws. The cancellation-reason check is included only when no
                        // cancel reason has been registered yet and the caller reports that it is
                        // available.
                        bool including = !((IHomecareAppointment)appointments[i]).RegisterCancelReason.HasValue;
                        if (including)
                        {
                            including = await canTakeOnAppointmentServiceCaller.IsAvailableAsync();
                        }
                        if (including)
                            patientTasks.Add(canTakeOnAppointmentServiceCaller.ExecuteAsync());

                        IServiceCaller<IEnumerable<IDcrRegistration>> medicalhistoryCaller = SetContext(GetMedicalHistoryFunctionCaller(), patientContext);
                        patientTasks.Add(medicalhistoryCaller.ExecuteAsync());

                        // The pager returned here is cast to an IServiceCaller of an
                        // ObservableCollection, which holds only if the pager also implements that
                        // interface.
                        var diagnoses = await GetDiagnosesServiceCaller();
                        IServiceCaller<ObservableCollection<IObjectModel>> getDiagnosesCaller = SetContext((IServiceCaller<ObservableCollection<IObjectModel>>)diagnoses, patientContext);
                        patientTasks.Add(getDiagnosesCaller.ExecuteAsync());
                        // Reading Result does not block, because this task was already awaited in
                        // the general WhenAll; the nursing views it returned select which
                        // diagnosis categories to download.
                        Task getDiagnosisCategoryNursingViewsTask = DownloadDiagnosisCategoriesViewsAsync(checkMyAllowNursingViewsTask.Result.Result, patientContext);
                        patientTasks.Add(getDiagnosisCategoryNursingViewsTask);

                        // This call uses the method's repositoryService parameter rather than the
                        // RepositoryService property used by the other calls, and it receives the
                        // patient context directly instead of through SetContext.
                        patientTasks.Add(repositoryService.GetRepository<IOrderRepository>().GetTransferOrdersAsync(patientContext));

                        // Requires the image repository to also implement IPatientPhotoRepository,
                        // or the cast throws.
                        IServiceCaller<IPatientPhotoModel> loadPatientImageServiceCaller = SetContext(((IPatientPhotoRepository)RepositoryService.GetRepository<IImageRepository>()).GetPatientPhotoByViewServiceCallDefinition(), patientContext);
                        patientTasks.Add(loadPatientImageServiceCaller.ExecuteAsync());

                        // The plain treatment-limitations call is added only when the variant with
                        // status is not available, so at most one of the two kinds is fetched for
                        // a patient.
                        bool includingFinal = !await RepositoryService.GetRepository<IDossierRepository>().GetHomecareTreatmentLimitationsForPatientWithStatusServiceCaller().IsAvailableAsync();
                        if (includingFinal)
                        {
                            patientTasks.Add(SetContext(RepositoryService.GetRepository<IDossierRepository>().GetHomecareTreatmentLimitationsForPatientServiceCaller(), patientContext).ExecuteAsync());
                        }

                        patientTasks.Add(SetContext(RepositoryService.GetRepository<IDossierRepository>().GetOpenHomecareDossierForPatientServiceCaller(), patientContext).ExecuteAsync());

                        patientTasks.Add(SetContext(RepositoryService.GetRepository<INursingReportRepository>().GetNursingCareInstanceTypesFilterServiceCaller(), patientContext).ExecuteAsync());

                        patientTasks.Add(SetContext(RepositoryService.GetRepository<INursingReportRepository>().HasCareInstanceTypeFilteringEnabledServiceCaller(), patientContext).ExecuteAsync());

                        // Waiting here keeps patients sequential. A failed call throws out of the
                        // loop, so later appointments are not downloaded.
                        await Task.WhenAll(patientTasks);
                    }

                    messagingService.Send(new DownloadedObjectModelMessage(appointments[i]), this);
                    patientContext = null;
                }

                progress.Report(new DataSynchronizationState(appointments.Count, appointments.Count));
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, so the finally block runs and the caller
                // still sees the original failure.
                throw;
            }
            finally
            {
                // Removing the handler and unsubscribing keeps this instance from cancelling or
                // reacting during any later download.
                if (communicationService != null)
                    communicationService.SecurityTokenInvalidatedEvent -= OnSecurityTokenInvalidated;
                messagingService.Unsubscribe<ConnectivityChangedMessage>(this);
                messagingService.Send(new DownloadedBatchMessage(), this);
                // Cancellation here comes from either handler, a connectivity change or an
                // invalidated security token, and both cases log the same warning text.
                if (cancellationTokenSource.IsCancellationRequested)
                    ServiceLocator.Default.GetService<ILogService>().LogWarning("Download was interrupted, connectivity changed");
            }
        }

       /// <summary>
       /// Builds the attention-list caller for the single functional type in the collection, sorted
       /// by Datum with the newest first.
       /// </summary>
       private async Task<IServiceCaller<IEnumerable<IDcrRegistration>>> GetAttentionsServiceCaller()
        {
            // Controls the template argument below: the data template name is passed only when
            // draft registration functions are available, and an empty string otherwise.
            var draftRegistrationFunctionsAvailableAsync = await RepositoryService.GetRepository<IDcrRepository>().DraftRegistrationFunctionsAvailableAsync();

            var functionalTypes = new HiXCollectionReference("DCR_FUNCTYPE")
            {
                new HiXObjectReference("DCR_FUNCTYPE", "HOMATT")
            };

            var getAttentionsFunctionalTypesCaller = RepositoryService.GetRepository<IDcrRepository>().
                GetRegistrationsForFunctionalTypes(functionalTypes, true, null,
                                                draftRegistrationFunctionsAvailableAsync ? "AttentionListDataTemplate" : string.Empty, $"{ApplicationInfo.ApplicationViewFolder}AttentionList",
                                                new[] { new SortOption("Datum", SortDirection.Descending) }, null);
            return getAttentionsFunctionalTypesCaller;
        }

        /// <summary>
        /// Returns an isolation-indication caller that uses the IsolationIndication view; the
        /// patient context is applied by the caller of this method.
        /// </summary>
        private IServiceCaller<IEnumerable<IDcrRegistration>> GetIsolationindicationServiceCaller()
        {
            return RepositoryService.GetRepository<IDcrRepository>().
                GetIsolationIndicationServiceCaller(true, null,
                                                null, Views.IsolationIndication);
        }

        /// <summary>
        /// Works the same way as the attention caller but with another functional type, no data
        /// template and the medical history view, also sorted newest first by Datum.
        /// </summary>
        private IServiceCaller<IEnumerable<IDcrRegistration>> GetMedicalHistoryFunctionCaller()
        {
            var functionalTypes = new HiXCollectionReference("DCR_FUNCTYPE")
            {
                new HiXObjectReference("DCR_FUNCTYPE", "V")
            };

            var getAttentionsFunctionalTypesCaller = RepositoryService.GetRepository<IDcrRepository>().
                GetRegistrationsForFunctionalTypes(functionalTypes, true, null,
                                                null, $"{ApplicationInfo.ApplicationViewFolder}MedicalHistoryList",
                                                new[] { new SortOption("Datum", SortDirection.Descending) }, null);
            return getAttentionsFunctionalTypesCaller;
        }

        /// <summary>
        /// int.MaxValue is passed so that no practical limit is set on the number of diagnoses, and
        /// the result is returned as a pager.
        /// </summary>
        private async Task<IPager<IEnumerable<IDiagnosisObject>>> GetDiagnosesServiceCaller()
        {
            var diagnoses = await RepositoryService.GetRepository<IDiagnosisRepository>().PatientDiagnosisServiceCallerAsync(int.MaxValue);

            return diagnoses.AsPager();
        }

        /// <summary>
        /// The caller is built only so that IsAvailableAsync can run under the general context; it
        /// is never executed.
        /// </summary>
        private async Task CacheCanMarkAppointmentAsNotCompleteAsync(ServiceCallContext context)
        {
            IServiceCaller<IAppointmentSlot> caller = RepositoryService.GetRepository<IAppointmentRepository>().MarkAppointmentAsNotComplete(HiXObjectReference.Invalid);
            SetContext(caller, context);
            // When availability check failed caller will generate error. Because are doing check to determine if we can access this.
            await caller.IsAvailableAsync();
        }

        /// <summary>
        /// Same availability check as above, for the variant that also takes a reason.
        /// </summary>
        private async Task CacheCanMarkAppointmentAsNotCompleteWithReasonAsync(ServiceCallContext context)
        {
            IServiceCaller<IAppointmentSlot> caller = RepositoryService.GetRepository<IAppointmentRepository>().MarkAppointmentAsNotCompleteWithReason(HiXObjectReference.Invalid, HiXObjectReference.Invalid);
            SetContext(caller, context);
            // When availability check failed caller will generate error. Because are doing check to determine if we can access this.
            await caller.IsAvailableAsync();
        }

        /// <summary>
        /// Does nothing when the views are null or empty. Otherwise only the first view's
        /// categories are downloaded, and that view must be an ObjectModel for the cast to succeed.
        /// </summary>
        private async Task DownloadDiagnosisCategoriesViewsAsync(IEnumerable<INursingView> nursingViews, ServiceCallContext context)
        {
            if (nursingViews != null && nursingViews.Any())
            {
                HiXObjectReference nursingViewId = ((ObjectModel)nursingViews.FirstOrDefault()).ObjectId;
                IServiceCaller<IEnumerable<INursingProblemRegistrationCategory>> myNursingDiagnosisCategories =
                    SetContext(RepositoryService.GetRepository<INursingReportRepository>().GetNursingProblemRegistrationCategoriesServiceCaller(nursingViewId, null),
                        context);
                // ConfigureAwait(false) means nothing after this await needs the original context,
                // since the method ends here.
                await myNursingDiagnosisCategories.ExecuteAsync().ConfigureAwait(false);
            }
        }
    }
}
