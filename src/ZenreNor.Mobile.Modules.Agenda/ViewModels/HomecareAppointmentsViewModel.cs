/*
 * Drives the homecare route screen. It loads the route through data providers, downloads a batch
 * of appointments for offline use, and tracks uploads, connectivity and how old the last download
 * is. Incoming messages mostly just set state, such as the dirty flag for the appointment list or
 * the downloading and uploading flags. When the view appears, a dirty flag becomes a local reload
 * or, after a successful foreground upload, a new download. A download runs in the background
 * through DownloadAsync, which reports progress, records the download time, reloads data and
 * rechecks the download's age. A one-minute timer runs only while the session is active and
 * rechecks that age, ending the session once the download is twelve hours old.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Messages.Connectivity;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Classes;
using ZenreNor.Mobile.Modules.Agenda.DataProviders;
using ZenreNor.Mobile.Modules.Agenda.DataProviders.Base;
using ZenreNor.Mobile.Modules.Agenda.Helpers;
using ZenreNor.Mobile.Modules.Agenda.Helpers.HomeCareDownloads;
using ZenreNor.Mobile.Modules.Agenda.Messages;
using ZenreNor.Mobile.Modules.Agenda.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.Mobile.Modules.Agenda.Publics.Repositories;
using ZenreNor.Mobile.Modules.Agenda.Repositories;
using ZenreNor.Mobile.Modules.PredefinedText.Publics;
using ZenreNor.Mobile.Modules.SystemResources.Publics;
using ZenreNor.Mobile.Modules.Workflow.Publics;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using MacAllan = ZenreNor.MacAllan;
using Timer = System.Timers.Timer;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics;

namespace ZenreNor.Mobile.Modules.Agenda.ViewModels
{
    /// <summary>
    /// Adds download, upload and download-age state to the patient selection view model it extends,
    /// and keeps the route list fresh from messages.
    /// </summary>
    public class HomecareAppointmentsViewModel : HomecarePatientSelectionWithNonClientActivitiesViewModel, IViewAppearingAware
    {
        /// <summary>
        /// Calls SetRetrievalTextAfterDataSourceChanged whenever the data source changes, and is
        /// disposed in Dispose.
        /// </summary>
        private readonly Classes.DataSourceChangedListener _dataSourceChangedListener;
        private string _retrievedAppointmentText;
        /// <summary>
        /// Set from the active session, or to now after a successful download. When it is null,
        /// CheckDownloadAge ends the session.
        /// </summary>
        private DateTime? _lastDownloadDateTimeStamp;
        /// <summary>
        /// Once the last download is this many whole hours old, CheckDownloadAge sets SessionActive
        /// to false, which also stops the timer.
        /// </summary>
        private const int HoursUntilDownloadExpires = 12;
        /// <summary>
        /// From this many whole hours on, ShowDownloadAgeWarning is true. For example, 2.7 hours
        /// truncates to 2 and shows the warning, while 1.9 hours truncates to 1 and does not.
        /// </summary>
        private const int MinimumHoursBeforeDownloadAgeWarning = 2;
        /// <summary>
        /// The tab index sent in a SetTabMessage after a successful foreground upload, so that this
        /// view comes to the front.
        /// </summary>
        private const int TabIndexOfHomecareAppointmentsView = 0;
        private bool _isDownloading;
        private bool _sessionActive;
        /// <summary>
        /// Whole hours, truncated, as computed in CheckDownloadAge.
        /// </summary>
        private int _hoursSinceLastDownload;
        private bool _showDownloadAgeWarning;
        private bool _downloadFailed;
        private bool _isUploading;
        /// <summary>
        /// Set by a successful foreground upload and cleared by RefreshIfDirtyAppointmentsAsync,
        /// which then downloads again instead of only reloading local data.
        /// </summary>
        private bool _isUploadFinished;
        private bool _hasCellularOrWifiConnectivity;
        private double _downloadProgress;
        private bool _isRefreshing;
        private string _subAgendaNames;
        private bool _shouldShowDownloadState;
        private DataSynchronizationState _downloadState;
        /// <summary>
        /// A Progress&lt;bool&gt; reports on the synchronization context captured when it is
        /// constructed, so CheckForCallErrors runs there.
        /// </summary>
        private readonly IProgress<bool> _callErrors = new Progress<bool>();
        /// <summary>
        /// Fires every 60000 ms (one minute) and keeps repeating because AutoReset is true. The
        /// SessionActive setter attaches, starts, detaches and stops it.
        /// </summary>
        private readonly Timer _timer = new Timer(60000.0) { AutoReset = true };
        /// <summary>
        /// Set by refresh, mutation, order and upload messages. It is only acted on, and then
        /// cleared, in RefreshIfDirtyAppointmentsAsync.
        /// </summary>
        private bool _isCollectionDirty;

        /// <summary>
        /// This is used to call the services of ConnectivityService to only call them during run-time.
        /// </summary>
        private IConnectivityService ConnectivityService => ServiceLocator.Default.GetOptionalService<IConnectivityService>();

        /// <summary>
        /// Resolved on every access. It feeds the upload counts below.
        /// </summary>
        private IUploadService UploadService => ServiceLocator.Default.GetService<IUploadService>();

        public override bool UseLiveContext => false;

        public string RetrievedAppointmentText
        {
            get => _retrievedAppointmentText;
            private set
            {
                // The equality check skips the change notification when the same text is set
                // again.
                if (_retrievedAppointmentText == value)
                    return;
                _retrievedAppointmentText = value;
                RaisePropertyChanged(nameof(RetrievedAppointmentText));
            }
        }

        /// <summary>
        /// The base receives today's date. Commands are created before any property setter that
        /// calls DownloadBatchCommand?.InvalidateCanExecute can run with a non-null command.
        /// </summary>
        public HomecareAppointmentsViewModel() : base(DateTime.Today)
        {
            // This setter hooks and starts the download-age timer as soon as the object is built.
            // OnInitialized later sets the real session state.
            SessionActive = true;
            _downloadFailed = false;
            // The route comes grouped by Yesterday, Today and Tomorrow.
            IsGrouped = true;

            RefreshDataCommand = new Command((obj) => Refresh());
            // The download can only run while no download is active and there is cellular or Wi-Fi
            // connectivity. Both setters, and SessionActive, re-evaluate this.
            DownloadBatchCommand = new AsyncCommand((obj) => DownloadInBackgroundAsync(), (obj) => !IsDownloading && HasCellularOrWifiConnectivity);
            ShowUploadsViewCommand = new AsyncCommand((obj) => ShowUploadsViewAsync());
            // Runs ShowExpiredDownloads on a thread-pool thread through Task.Run.
            ShowExpiredDownloadsCommand = new AsyncCommand((obj) => Task.Run(() => ShowExpiredDownloads()));
            ((Progress<bool>)_callErrors).ProgressChanged += CheckForCallErrors;
            // The handler only marks the list dirty. The reload waits until the view appears
            // again.
            MessagingService.Subscribe<RefreshMyAppointmentsMessage>(this, RefreshAppointments);

            MessagingService.Subscribe<ConnectivityChangedMessage>(this, (msg) => OnConnectivityChanged(msg.HasCellularOrWifiConnectivity));

            MessagingService.Subscribe<ObjectMutatedMessage>(this, OnReceivedObjectMutatedMessage);

            // Uploading
            MessagingService.Subscribe<UploadJobStartedMessage>(this, msg => OnUploadStarted(msg));
            // Upload and download messages below drive the busy flags. A failed download or lost
            // connectivity also ends the session.
            MessagingService.Subscribe<UploadJobFinishedMessage>(this, async msg => await OnUploadFinishedAsync(msg));

            // Downloading
            MessagingService.Subscribe<DownloadJobStartedMessage>(this, msg => IsDownloading = true);
            MessagingService.Subscribe<DownloadJobFinishedMessage>(this, msg => IsDownloading = false);
            MessagingService.Subscribe<DownloadJobFailedMessage>(this, msg => HandleDownloadFailed());
            MessagingService.Subscribe<ConnectivityLostDuringDownloadMessage>(this, msg => HandleDownloadFailed());

            // A finished order only marks the list dirty.
            MessagingService.Subscribe<OrderFinishedMessage>(this, TransferFinished);

            // The command parameter is the tapped row item. Navigate and CanNavigate decide what
            // opens.
            SelectPatientCommand = new AsyncCommand(async (appointment) => await Navigate(appointment), (appointment) => CanNavigate(appointment));

            // Shown until the data source reports whether it has appointments.
            RetrievedAppointmentText = ResourceService.GetResource("Application", "DataBeingRetrieved");

            // Keeps the status text in line with each new data source.
            _dataSourceChangedListener = new Classes.DataSourceChangedListener(this,
                () => SetRetrievalTextAfterDataSourceChanged());
        }

        /// <summary>
        /// For a grouped source, a non-empty source keeps the "being retrieved" text and an empty
        /// one shows the "no data found" text. A null source or a source of another type leaves the
        /// text unchanged.
        /// </summary>
        private void SetRetrievalTextAfterDataSourceChanged()
        {
            if (DataProvider.DataSource == null)
                return;

            if (DataProvider.DataSource is IEnumerable<IGrouping<string, IObjectModel>> appointmentsGroupedByAgendaCode)
            {
                RetrievedAppointmentText = appointmentsGroupedByAgendaCode.Any()
                    ? ResourceService.GetResource("Application", "DataBeingRetrieved")
                    : ResourceService.GetResource("Agenda", "SelectPatientByMyAppointment_NoDataFound");
            }
        }

        /// <summary>
        /// Upload counts are read live from the upload service, so they are re-announced each time
        /// the view becomes fully loaded and active.
        /// </summary>
        protected override void OnFullyLoadedAndActive()
        {
            base.OnFullyLoadedAndActive();
            NotifyUploadProperties();
        }

        /// <summary>
        /// Reads the connectivity before the base's permissions: a route shown in a section (a composite form's screen) is
        /// initialized but gets no <see cref="OnInitialized"/>, which reads it for a page.
        /// </summary>
        protected override Task InitializeDataAsync()
        {
            // Only then defers to the base, so the connectivity-dependent command state is correct
            // before the base's initialization runs.
            HasCellularOrWifiConnectivity = ConnectivityService.HasCellularOrWifiConnectivity();
            return base.InitializeDataAsync();
        }

        /// <summary>
        /// NumberOfUploads and HasUploads have no backing fields, so the view only sees new values
        /// when these notifications are raised.
        /// </summary>
        private void NotifyUploadProperties()
        {
            RaisePropertyChanged(nameof(NumberOfUploads));
            RaisePropertyChanged(nameof(HasUploads));
        }

        /// <summary>
        /// Called each time the view appears. It applies any pending dirty refresh first, then
        /// refreshes the upload counts, which may have changed meanwhile.
        /// </summary>
        public async void OnViewAppearing()
        {
            await RefreshIfDirtyAppointmentsAsync();
            NotifyUploadProperties();
        }

        private async Task ShowUploadsViewAsync()
        {
            await MacAllan.ActionLink.ExecuteAsync("Uploads/ShowUploadsView");
        }

        /// <summary>
        /// Leaves out silent items and yields an empty sequence when there is no current job or it
        /// has no items. It is recomputed on every read.
        /// </summary>
        public IEnumerable<UploadJobItem> VisibleUploadJobItems => UploadService.CurrentJob?.Items?.Where(item => !item.IsSilent) ?? Enumerable.Empty<UploadJobItem>();

        public int NumberOfUploads => VisibleUploadJobItems.Count();

        public bool HasUploads => NumberOfUploads > 0;

        /// <summary>
        /// Opens the tapped item unless it is a homecare appointment created offline. That case
        /// only shows a 4000 ms toast and returns.
        /// </summary>
        private async Task Navigate(object activity)
        {
            // A row's view kept for an item read again hands the item read before (object models are equal by id): the list's current one opens.
            activity = (DataProvider?.DataSource as IEnumerable<IGrouping<string, IObjectModel>>)?.SelectMany(group => group).FirstOrDefault(item => Equals(item, activity)) ?? activity;
            if (activity is IHomecareAppointment homecareAppointment && homecareAppointment.IsCreatedOffline)
            {
                await NavigationService.ShowToastAsync(
                    ResourceService.GetResource("Agenda", "Homecare_IndirectTime_Created_Offline_Mutation_Error"),
                    true,
                    4000);
                return;
            }

            SelectionCommand.Execute(activity);
        }

        /// <summary>
        /// Opens the default page for the appointment. The appointment must also be an
        /// IObjectModel, or the cast throws.
        /// </summary>
        protected override async Task<IViewViewModelPair> GetPatientPageAsync(IPatientInfo appointment)
        {
            return await ApplicationService.GetDefaultPageAsync((IObjectModel)appointment);
        }

        /// <summary>
        /// Program parts can always be tapped. Every other item follows the selection command's own
        /// rule.
        /// </summary>
        private bool CanNavigate(object activity)
        {
            if (activity is IProgramPart)
            {
                return true;
            }

            return SelectionCommand.CanExecute(activity);
        }

        /// <summary>
        /// Sets only the dirty flag. OnViewAppearing performs the actual reload.
        /// </summary>
        private async void RefreshAppointments(object sender, RefreshMyAppointmentsMessage message)
        {
            _isCollectionDirty = true;
        }

        /// <summary>
        /// Turning the session back on restarts the one-minute age timer through the SessionActive
        /// setter.
        /// </summary>
        private void ShowExpiredDownloads()
        {
            SessionActive = true;
        }

        /// <summary>
        /// Handles a failed download and lost connectivity during a download alike. Ending the
        /// session also stops the age timer, and DownloadAsync later reads DownloadFailed.
        /// </summary>
        private void HandleDownloadFailed()
        {
            IsDownloading = false;
            DownloadFailed = true;
            SessionActive = false;
        }

        /// <summary>
        /// Hands the download to the background task service. WithActivityIndicatorAsync is applied
        /// to DownloadAsync so the busy indicator follows it.
        /// </summary>
        private Task DownloadInBackgroundAsync()
        {
            var backgroundTaskService = ServiceLocator.Default.GetService<IBackgroundTaskService>();
            return backgroundTaskService.Start(DownloadAsync().WithActivityIndicatorAsync(this));
        }

        public Command ShowExpiredDownloadsCommand { get; set; }

        public Command RefreshDataCommand { get; protected set; }

        public Command DownloadBatchCommand { get; set; }

        public Command ShowUploadsViewCommand { get; protected set; }

        public Command SelectPatientCommand { get; }

        public bool IsDownloading
        {
            get => _isDownloading;
            private set
            {
                _isDownloading = value;
                RaisePropertyChanged(nameof(IsDownloading));
                // A download in progress disables the download command, so the command's state is
                // re-evaluated.
                DownloadBatchCommand?.InvalidateCanExecute();
            }
        }

        public bool SessionActive
        {
            get => _sessionActive;
            private set
            {
                // Returning early on an unchanged value keeps the timer handler from being
                // attached twice.
                if (value == _sessionActive)
                {
                    return;
                }

                _sessionActive = value;
                RaisePropertyChanged(nameof(SessionActive));
                DownloadBatchCommand?.InvalidateCanExecute();
                // true attaches the handler and starts the timer. false detaches it and stops the
                // timer, so no age checks run without a session.
                if (value)
                {
                    _timer.Elapsed += OnTimerElapsed;
                    _timer.Start();
                }
                else
                {
                    _timer.Elapsed -= OnTimerElapsed;
                    _timer.Stop();
                }
            }
        }

        /// <summary>
        /// Formats the resource pattern with the whole number of hours.
        /// </summary>
        public string HoursSinceLastDownloadString =>
            string.Format(ResourceService.GetResource("Agenda", "HoursOldString"), HoursSinceLastDownload);

        public int HoursSinceLastDownload
        {
            get => _hoursSinceLastDownload;
            set
            {
                _hoursSinceLastDownload = value;
                RaisePropertyChanged(nameof(HoursSinceLastDownload));
                // The formatted text depends on this value, so both notifications are raised.
                RaisePropertyChanged(nameof(HoursSinceLastDownloadString));
            }
        }

        public bool ShowDownloadAgeWarning
        {
            get => _showDownloadAgeWarning;
            set
            {
                _showDownloadAgeWarning = value;
                RaisePropertyChanged(nameof(ShowDownloadAgeWarning));
            }
        }

        /// <summary>
        /// Called from the timer, after initialization and after each download. It ends the session
        /// when there is no timestamp or the download has expired, and shows the age warning.
        /// </summary>
        private void CheckDownloadAge()
        {
            if (_lastDownloadDateTimeStamp is null)
            {
                SessionActive = false;
                return;
            }
            // TotalHours is truncated by the int cast. For example, 12 h 40 min gives 12, which
            // meets HoursUntilDownloadExpires.
            HoursSinceLastDownload = (DateTime.Now - _lastDownloadDateTimeStamp)?.TotalHours is double hoursSinceLastDownload
                ? (int)hoursSinceLastDownload : 0;

            if (HoursSinceLastDownload >= HoursUntilDownloadExpires)
            {
                SessionActive = false;
            }

            // Evaluated even when the session has just ended, so an expired download still shows
            // the warning.
            ShowDownloadAgeWarning = HoursSinceLastDownload >= MinimumHoursBeforeDownloadAgeWarning;
        }

        /// <summary>
        /// The timestamp becomes null when there is no session service or no active session, so the
        /// following CheckDownloadAge ends the session.
        /// </summary>
        private async Task SetDownloadTimeStampAsync()
        {
            var session = await (ServiceLocator.Default.GetOptionalService<ISessionService>()?.GetActiveSessionForUserAsync() ?? Task.FromResult<Session>(null));

            _lastDownloadDateTimeStamp = session?.DownloadTimestamp;
        }

        public bool DownloadFailed
        {
            get => _downloadFailed;
            private set
            {
                _downloadFailed = value;
                RaisePropertyChanged(nameof(DownloadFailed));
            }
        }

        private void OnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            CheckDownloadAge();
        }

        public bool IsUploading
        {
            get => _isUploading;
            private set
            {
                _isUploading = value;
                RaisePropertyChanged(nameof(IsUploading));
            }
        }

        /// <summary>
        /// Uploads flagged as background uploads leave the uploading flag untouched.
        /// </summary>
        private void OnUploadStarted(UploadJobStartedMessage uploadJobStartedMessage)
        {
            if (uploadJobStartedMessage.IsBackgroundUpload)
            {
                return;
            }

            IsUploading = true;
        }

        /// <summary>
        /// Upload counts refresh for every upload, including background ones. Only a successful
        /// foreground upload brings this tab forward and schedules a new download.
        /// </summary>
        private async Task OnUploadFinishedAsync(UploadJobFinishedMessage uploadJobFinishedMessage)
        {
            NotifyUploadProperties();

            if (uploadJobFinishedMessage.IsBackgroundUpload)
            {
                return;
            }

            IsUploading = false;

            if (uploadJobFinishedMessage.Succeeded)
            {
                MessagingService.Send(new SetTabMessage(TabIndexOfHomecareAppointmentsView), this);
                _isCollectionDirty = true;
                _isUploadFinished = true;
                // Because _isUploadFinished is set, this refresh starts a full background download
                // instead of a local reload.
                await RefreshIfDirtyAppointmentsAsync();
            }
        }

        public bool HasCellularOrWifiConnectivity
        {
            get => _hasCellularOrWifiConnectivity;
            private set
            {
                _hasCellularOrWifiConnectivity = value;
                // The download command depends on connectivity, so its state is re-evaluated
                // before the change is announced.
                DownloadBatchCommand?.InvalidateCanExecute();
                RaisePropertyChanged(nameof(HasCellularOrWifiConnectivity));
            }
        }

        private void OnConnectivityChanged(bool hasCellularOrWifiConnectivity)
        {
            HasCellularOrWifiConnectivity = hasCellularOrWifiConnectivity;
        }

        public double DownloadProgress
        {
            get => _downloadProgress;
            private set
            {
                _downloadProgress = value;
                RaisePropertyChanged(nameof(DownloadProgress));
            }
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            private set
            {
                _isRefreshing = value;
                RaisePropertyChanged(nameof(IsRefreshing));
            }
        }

        /// <summary>
        /// Starts RefreshAsync without awaiting it. If it faults, the continuation rethrows the
        /// aggregated exception on the UI thread, so the failure is not silently lost.
        /// </summary>
        private void Refresh()
        {
            RefreshAsync().WithActivityIndicatorAsync(this).ContinueWith((task) => ServiceLocator.Default
                .GetService<IUIThreadService>().RunOnUIThread(() => throw task.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }

        private async Task RefreshAsync()
        {
            // Without connectivity, only an alert is shown and no download starts.
            if (!HasCellularOrWifiConnectivity)
            {
                await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Errors", "CannotDownloadAgain_Title"), ResourceService.GetResource("Errors", "CannotDownloadAgain_Message"), null, null);
                return;
            }
            await DownloadInBackgroundAsync();
            IsRefreshing = false;
        }

        /// <summary>
        /// async void, so the base and connectivity are set synchronously. Session state arrives
        /// after the service call, and the age check runs only after the timestamp has been read.
        /// </summary>
        protected override async void OnInitialized()
        {
            base.OnInitialized();
            HasCellularOrWifiConnectivity = ConnectivityService.HasCellularOrWifiConnectivity();
            // With no session service, this resolves to false, which stops the timer.
            SessionActive = await (ServiceLocator.Default.GetOptionalService<ISessionService>()?.HasActiveSessionForUserAsync() ?? Task.FromResult(false));
            // ContinueWith runs CheckDownloadAge whether or not reading the timestamp succeeded.
            SetDownloadTimeStampAsync().ContinueWith(_ => CheckDownloadAge());
        }

        public string SubAgendaNames
        {
            get => _subAgendaNames;
            set
            {
                _subAgendaNames = value;
                RaisePropertyChanged(nameof(SubAgendaNames));
            }
        }

        /// <summary>
        /// Joins the names with a comma and space. An empty sequence gives an empty string.
        /// </summary>
        private void SetSubagendaNames(IEnumerable<string> subAgendaNames)
        {
            SubAgendaNames = string.Join(", ", subAgendaNames);
        }

        /// <summary>
        /// Passed to both data providers. CheckForCallErrors is the only place that sets the error
        /// flag to true.
        /// </summary>
        private void ResetErrorDuringServiceCall()
        {
            ErrorDuringServiceCall = false;
        }

        /// <summary>
        /// Registers two route providers, each paired with an availability check. The details
        /// provider depends on the repository's date-range availability, and the appointments
        /// provider's check always yields true.
        /// </summary>
        protected override IEnumerable<ISupportsDataProvider> GetDataProviders()
        {
            yield return VersionedDataProvider.For((register) =>
            {
                register(
                    new HomecareMyRouteActivitiesDetailsDataProvider(
                        DateTime.Now,
                        SetSubagendaNames,
                        ResetErrorDuringServiceCall),
                    HomecareActivitiesOverviewRepository.Instance.IsGetMyHomecareActivitiesOverviewDetailsForDateRangeAvailableAsync);
                register(
                    new HomecareMyRouteAppointmentsDataProvider(
                        GetHomecareAppointmentsAsync,
                        SetSubagendaNames,
                        ResetErrorDuringServiceCall),
                    () => Task.FromResult(true));
            });
        }

        /// <summary>
        /// Runs one download and then updates session, timestamp, data and age. An exception is
        /// held until that follow-up work is done and only then rethrown.
        /// </summary>
        private async Task DownloadAsync()
        {
            IsDownloading = true;
            DownloadFailed = false;
            Exception exception = null;
            try
            {
                var batch = new HomecareWithNonClientActivitiesDownloadBatch(DateTime.Now, GetHomecareAppointmentsAsync);

                var downloadProgress = new Progress<DataSynchronizationState>();
                downloadProgress.ProgressChanged += DownloadProgressChanged;
                ((IProgress<DataSynchronizationState>)downloadProgress).Report(new DataSynchronizationState(0, 0));

                // Both values are required for the user scope. A null value throws here, and the
                // catch block holds the exception.
                var username = ApplicationInfo.CurrentUserName ??
                               throw new ArgumentNullException("username");
                var environmentId = ServiceLocator.Default.GetService<IEnrollmentService>().SelectedEnvironment?.Id ??
                                    throw new ArgumentNullException("environmentId");
                IUserScope userScope = new UserScope(username, environmentId);

                // The "|| DownloadFailed" keeps a failure that a failure or lost-connectivity
                // message set during the download. For example, a manager result of true with
                // DownloadFailed already true stays failed.
                DownloadFailed = !await DownloadManager.DownloadAsync(batch, userScope, downloadProgress).WithActivityIndicatorAsync(this) || DownloadFailed;

                downloadProgress.ProgressChanged -= DownloadProgressChanged;
            }
            catch (Exception caughtException)
            {
                exception = caughtException;
            }

            IsDownloading = false;
            // Only a download that did not fail moves the timestamp to now, reactivates the
            // session and reloads the list.
            if (!DownloadFailed)
            {
                _lastDownloadDateTimeStamp = DateTime.Now;
                SessionActive = true;
                await RetrieveDataAsync();
            }

            // Runs after every download, successful or not, so connectivity and the base's data
            // are read again.
            await InitializeDataAsync();

            CheckDownloadAge();

            // Rethrows the held exception to the caller, such as the background task or Refresh's
            // fault handler.
            if (exception != null) throw exception;
        }

        /// <summary>
        /// Does nothing unless the list is dirty. After a finished foreground upload it downloads
        /// again; otherwise it reloads data and re-reads session state.
        /// </summary>
        private async Task RefreshIfDirtyAppointmentsAsync()
        {
            if (_isCollectionDirty)
            {
                try
                {
                    if (_isUploadFinished)
                    {
                        _isUploadFinished = false;
                        await DownloadInBackgroundAsync();
                    }
                    else
                    {
                        await RetrieveDataAsync();
                        SessionActive = await (ServiceLocator.Default.GetOptionalService<ISessionService>()?.HasActiveSessionForUserAsync() ?? Task.FromResult(false));
                    }
                }
                catch (Exception)
                {
                    LogService?.LogError("Something went wrong while refreshing the appointments.");
                    var errorMessage = string.Format(CultureInfo.CurrentCulture,
                        ResourceService.GetResource("Errors", "DownloadFailed_Short"));
                    _ = NavigationService.ShowToastAsync(errorMessage, true, 4000);
                    //we don't want to throw this exception
                }
                finally
                {
                    // The flag is cleared even after a failure, so a new message is needed before
                    // the next reload.
                    _isCollectionDirty = false;
                }
            }
        }

        /// <summary>
        /// Builds the date-range service caller for a time window around now and asks only whether
        /// it is available.
        /// </summary>
        public async Task<bool> IsHomeCareAppointmentsForDateTimeRangeServiceCallerAvailable()
        {
            var timeWindow = new TimeWindow(DateTime.Now);

            return await ((IServiceCaller)RepositoryService.GetRepository<IAppointmentRepository>().GetMyHomecareAppointmentsForDateTimeRange(timeWindow.StartDateTime, timeWindow.EndDateTime)).IsAvailableAsync();
        }

        /// <summary>
        /// Prefers a single caller for the whole time window. When that caller is unavailable, it
        /// falls back to one caller per day.
        /// </summary>
        private async Task<IEnumerable<HomecareDayWithAppointmentServiceCaller>> GetHomecareAppointmentsAsync()
        {
            var timeWindow = new TimeWindow(DateTime.Now);

            if (await IsHomeCareAppointmentsForDateTimeRangeServiceCallerAvailable())
            {
                return new HomecareDayWithAppointmentServiceCaller[] {
                    new HomecareDayWithAppointmentServiceCaller(
                        RepositoryService.GetRepository<IAppointmentRepository>().GetMyHomecareAppointmentsForDateTimeRange(timeWindow.StartDateTime, timeWindow.EndDateTime)
                    )
                };
            }

            return await GetHomecareAppointmentsFromReportGeneratorAsync();
        }

        /// <summary>
        /// Builds callers for yesterday, today and tomorrow, in that order, and applies the same
        /// time-window filter to each day.
        /// </summary>
        private async Task<IEnumerable<HomecareDayWithAppointmentServiceCaller>> GetHomecareAppointmentsFromReportGeneratorAsync()
        {
            var result = new HomecareDayWithAppointmentServiceCaller[3];
            result[0] = new HomecareDayWithAppointmentServiceCaller(
                await RepositoryService.GetRepository<IAppointmentRepository>().MyAppointmentsForDateServiceCallerAsync(DateTime.Today.AddDays(-1), CreateTimeWindowFilter())
            );
            result[1] = new HomecareDayWithAppointmentServiceCaller(
                await RepositoryService.GetRepository<IAppointmentRepository>().MyAppointmentsForDateServiceCallerAsync(DateTime.Today, CreateTimeWindowFilter())
            );
            result[2] = new HomecareDayWithAppointmentServiceCaller(
                await RepositoryService.GetRepository<IAppointmentRepository>().MyAppointmentsForDateServiceCallerAsync(DateTime.Today.AddDays(1), CreateTimeWindowFilter())
            );

            return result;
        }

        /// <summary>
        /// Builds the filter from the time window around now. The shape differs when the window
        /// crosses midnight, that is, when its end date is later than its start date.
        /// </summary>
        private FilterSet CreateTimeWindowFilter()
        {
            var timeWindow = new TimeWindow(DateTime.Now);

            if (timeWindow.EndDateTime.Date > timeWindow.StartDateTime.Date)
            {
                // Crossing midnight, for example from 20:00 to 08:00 the next day, gives an AND of
                // two OR groups: one tests the start date and time, the other the end date and
                // time.
                return new FilterSet(FilterType.AND)
                {
                    Filters =
                    {
                        new FilterSet(FilterType.OR)
                        {
                            Filters =
                            {
                                new FilterExpression(Constants.AppointmentFields.Date, FilterOperator.GreaterThan,
                                    new FilterDateTimeValue(timeWindow.StartDateTime.Date)),
                                new FilterExpression(Constants.AppointmentFields.Time, FilterOperator.GreaterThanOrEqual,
                                    new FilterDateTimeValue(timeWindow.StartDateTime)),
                            }
                        },
                        new FilterSet(FilterType.OR)
                        {
                            Filters =
                            {
                                new FilterExpression(Constants.AppointmentFields.Date, FilterOperator.GreaterThan,
                                    new FilterDateTimeValue(timeWindow.EndDateTime.Date)),
                                new FilterExpression(Constants.AppointmentFields.Time, FilterOperator.LessThanOrEqual,
                                    new FilterDateTimeValue(timeWindow.EndDateTime)),
                            }
                        }
                    }
                };
            }

            // Within a single day, all four date and time expressions are combined under one OR.
            return new FilterSet(FilterType.OR)
            {
                Filters =
                {
                    new FilterExpression(Constants.AppointmentFields.Date, FilterOperator.Equal, new FilterDateTimeValue(timeWindow.StartDateTime.Date)),
                    new FilterExpression(Constants.AppointmentFields.Time, FilterOperator.GreaterThanOrEqual, new FilterDateTimeValue(timeWindow.StartDateTime)),
                    new FilterExpression(Constants.AppointmentFields.Date, FilterOperator.LessThanOrEqual, new FilterDateTimeValue(timeWindow.EndDateTime.Date)),
                    new FilterExpression(Constants.AppointmentFields.Time, FilterOperator.LessThanOrEqual, new FilterDateTimeValue(timeWindow.EndDateTime)),
                },
            };
        }

        /// <summary>
        /// Reports of false are ignored, so only ResetErrorDuringServiceCall clears the flag.
        /// </summary>
        private void CheckForCallErrors(object sender, bool error)
        {
            if (error)
            {
                ErrorDuringServiceCall = true;
            }
        }

        /// <summary>
        /// Removes every message subscription made in the constructor, then detaches the progress
        /// and timer handlers and disposes the data source listener.
        /// </summary>
        protected override void Dispose()
        {
            MessagingService.Unsubscribe<ConnectivityChangedMessage>(this);
            MessagingService.Unsubscribe<ObjectMutatedMessage>(this);

            MessagingService.Unsubscribe<UploadJobStartedMessage>(this);
            MessagingService.Unsubscribe<UploadJobFinishedMessage>(this);
            MessagingService.Unsubscribe<DownloadJobStartedMessage>(this);
            MessagingService.Unsubscribe<DownloadJobFinishedMessage>(this);
            MessagingService.Unsubscribe<DownloadJobFailedMessage>(this);
            MessagingService.Unsubscribe<ConnectivityLostDuringDownloadMessage>(this);
            MessagingService.Unsubscribe<OrderFinishedMessage>(this);

            MessagingService.Unsubscribe<RefreshMyAppointmentsMessage>(this);

            base.Dispose();
            ((Progress<bool>)_callErrors).ProgressChanged -= CheckForCallErrors;
            _timer.Elapsed -= OnTimerElapsed;

            _dataSourceChangedListener.Dispose();
        }

        /// <summary>
        /// Progress is the step divided by the total. For example, step 3 of 12 gives 0.25, and a
        /// total of 0 gives 0 and hides the state. In that case DownloadState keeps its previous
        /// value.
        /// </summary>
        private void DownloadProgressChanged(object sender, DataSynchronizationState e)
        {
            ShouldShowDownloadState = e.Total > 0;
            if (ShouldShowDownloadState)
            {
                DownloadState = e;
            }
            DownloadProgress = e.Total > 0 ? ((e.Step * 1.0D) / (e.Total * 1.0D)) : 0.0D;
        }

        public bool ShouldShowDownloadState
        {
            get => _shouldShowDownloadState;
            private set
            {
                _shouldShowDownloadState = value;
                RaisePropertyChanged(nameof(ShouldShowDownloadState));
            }
        }

        public DataSynchronizationState DownloadState
        {
            get => _downloadState;
            set
            {
                _downloadState = value;
                RaisePropertyChanged(nameof(DownloadState));
            }
        }

        private void OnReceivedObjectMutatedMessage(object sender, ObjectMutatedMessage message)
        {
            // Only mutations whose subject class id equals this string mark the list dirty.
            if (message.SubjectClassId == "AGENDA_AFSPRAAK")
            {
                _isCollectionDirty = true;
            }
        }

        private void TransferFinished(object sender, OrderFinishedMessage message) => _isCollectionDirty = true;

        /// <summary>
        /// Indirect time can only be added when the grouped data source contains at least one
        /// homecare appointment. A null or ungrouped source gives false.
        /// </summary>
        protected override bool CanAddIndirectTime()
        {
            if (!(DataProvider?.DataSource is IEnumerable<IGrouping<string, IObjectModel>> data))
            {
                return false;
            }

            return data.Any(g => g.OfType<IHomecareAppointment>().Any());
        }

        /// <summary>
        /// After the base finishes, a 4000 ms toast is shown. The same pattern follows editing and
        /// deleting below.
        /// </summary>
        protected override async Task AfterAddNonClientActivitySuccessfullAsync()
        {
            await base.AfterAddNonClientActivitySuccessfullAsync();
            await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "AddNonClientActivityDownloadMessage"),
                true, 4000);
        }

        protected override async Task AfterEditNonClientActivitySuccessfullAsync()
        {
            await base.AfterEditNonClientActivitySuccessfullAsync();
            await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "EditOrDeleteAddNonClientActivityDownloadMessage"),
                true, 4000);
        }

        protected override async Task AfterDeleteNonClientActivitySuccessfullAsync()
        {
            await base.AfterDeleteNonClientActivitySuccessfullAsync();
            await NavigationService.ShowToastAsync(ResourceService.GetResource("Agenda", "EditOrDeleteAddNonClientActivityDownloadMessage"),
                true, 4000);
        }

        /// <summary>
        /// Uses the same time window around now that the download filters and callers use.
        /// </summary>
        protected override TimeWindow GetDateWindowForIndirectTime()
        {
            return new TimeWindow(DateTime.Now);
        }
    }
}
