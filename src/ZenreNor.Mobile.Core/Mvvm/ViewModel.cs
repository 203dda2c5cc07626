using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Filtering;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Core.PredefinedText.Interfaces;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Core.Mvvm
{
    /// <summary>
    /// Defines a mechanism for updating the UI for different states.
    /// </summary>
    public abstract class ViewModel : Notifier, IViewModel, IDisposable, ISupportsInitialization, ISupportsRefresh, ISupportsValidation
    {
        private bool _errorDuringServiceCall;
        private IKeywords _keywords;
        private bool _showKeywords;
        private bool _isRefreshing;
        private bool _hideFloatingActionButton;
        private bool _isInitialized;
        private bool _isFullyLoaded;
        private bool _isActive;
        private bool _isOverlayViewVisible;
        private bool _isListBottomSafeHeightEnabled;
        private ViewModelMode _mode;
        private bool _isUserAuthenticationRequired = true;

        private IAuthenticationService AuthenticationService => ServiceLocator.Default.GetService<IAuthenticationService>();
        /// <summary>
        /// The common log service.
        /// </summary>
        protected ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        /// <summary>
        /// The common navigation service.
        /// </summary>
        protected INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        /// <summary>
        /// The common persistency service.
        /// </summary>
        protected IPersistencyService PersistencyService => ServiceLocator.Default.GetService<IPersistencyService>();

        /// <summary>
        /// The common repository service.
        /// </summary>
        protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        /// <summary>
        /// The common resource service.
        /// </summary>
        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// The common messaging service.
        /// </summary>
        protected IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        /// <summary>
        /// The <see cref="IActionExecutingContext" /> associated with the Action that is lead to this view model.
        /// </summary>
        public IActionExecutingContext ActionExecutingContext { get; internal set; }

        /// <summary>
        /// Executes the command <see cref="M:ViewModel.CommitCommandExecuteAsync" />.
        /// </summary>
        public Command CommitCommand { get; private set; }

        /// <summary>
        /// Executes the command <see cref="M:ViewModel.DiscardCommandExecute" />.
        /// </summary>
        public Command DiscardCommand { get; private set; }

        /// <summary>
        /// Executes the command <see cref="M:ViewModel.LogOffCommandExecuteAsync" />.
        /// </summary>
        public Command LogOffCommand { get; private set; }

        /// <summary>
        /// True if a service call failed
        /// </summary>
        public bool ErrorDuringServiceCall {
            get { return _errorDuringServiceCall; }
            protected set
            {
                _errorDuringServiceCall = value;
                RaisePropertyChanged(nameof(ErrorDuringServiceCall));
            }
        }

        /// <summary>
        /// Gets the <see cref="PredefinedText.Interfaces.IKeywords" /> that are relevant to the current input state.
        /// </summary>
        public IKeywords Keywords {
            get { return _keywords; }
            private set
            {
                _keywords = value;
                RaisePropertyChanged(nameof(Keywords));
                RaisePropertyChanged(nameof(ShowKeywords));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="PredefinedText.Interfaces.IKeyword" />s matching to the current input state should be shown to the user.
        /// </summary>
        public bool ShowKeywords {
            get { return _showKeywords; }
            private set
            {
                _showKeywords = value;
                RaisePropertyChanged(nameof(ShowKeywords));
            }
        }
        /// <summary>
        /// The activity indicator service is optional; without it the context is built with no
        /// underlying context.
        /// </summary>
        internal IActivityIndicatorContext ActivityIndicatorContext { get; set; } =
            new ActivityIndicatorContext(ServiceLocator.Default.GetOptionalService<IActivityIndicatorService>()?.Context);

        /// <summary>
        /// Starts in a not-initiated state, so bindings and the initialization check never see a
        /// null provider.
        /// </summary>
        private DataProvider _dataProvider = DataProvider.CreateWithRetrievalNotInitiatedStatus();

        public DataProvider DataProvider
        {
            get { return _dataProvider; }
            private set
            {
                _dataProvider = value;
                RaisePropertyChanged(nameof(DataProvider));
            }
        }

        private readonly SemaphoreSlim _retrieveDataSemaphoreSlim = new SemaphoreSlim(1);

        /// <summary>
        /// Gets a task which completes when initialization has finished.
        /// </summary>
        internal TaskCompletionSource<bool> InitializeCompletionSource { get; } = new TaskCompletionSource<bool>();

        /// <summary>
        /// Gets a value indicating whether the ViewModel is currently refreshing its data.
        /// </summary>
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            private set
            {
                _isRefreshing = value;
                RaisePropertyChanged(nameof(IsRefreshing));
            }
        }

        /// <summary>
        /// Gets or sets a value which, if true, indicates that the floating action button should not be shown.
        /// </summary>
        public bool HideFloatingActionButton
        {
            get { return _hideFloatingActionButton; }
            set
            {
                _hideFloatingActionButton = value;
                RaisePropertyChanged(nameof(HideFloatingActionButton));
            }
        }

        /// <summary>
        /// Executes the command <see cref="P:ViewModel.ExecutePredefinedTextCommand" />.
        /// </summary>
        public Command ExecutePredefinedTextCommand { get; }

        /// <summary>
        /// Executes the command <see cref="P:ViewModel.OpenPredefinedTextOverviewPageCommand" />.
        /// </summary>
        public AsyncCommand OpenPredefinedTextOverviewPageCommand { get; }
        private async Task OpenPredefinedTextOverviewPageAsync(KeywordOverviewInfo overviewInfo) {
            // The result is null when the user leaves the overview page without picking a keyword;
            // nothing is inserted then.
            var keyword = await ((IInternalPredefinedTextService)ServiceLocator.Default.GetService<IPredefinedTextService>())
                .GetPredefinedTextOverviewPageResultAsync(overviewInfo)
                .ConfigureAwait(continueOnCapturedContext: true);
            if (keyword != null) {
                // Passes the last typed word so the callback can replace it with the chosen
                // keyword.
                Keywords.SelectedKeywordCallback(keyword,
                    new KeywordExecutionInfo(overviewInfo.LastTypedWord, KeywordExecutionSource.Overview));
            }
        }

        /// <summary>
        /// Executes the command <see cref="P:ViewModel.RefreshCommand" />.
        /// </summary>
        public ICommand RefreshCommand { get; }

        /// <summary>
        /// Executes the command <see cref="P:ViewModel.FetchMoreDataCommand" />.
        /// </summary>
        public ICommand FetchMoreDataCommand { get; }

        /// <summary>
        /// Indicates if the current <see cref="ViewModel" /> supports filtering.
        /// </summary>
        [Obsolete("HasFilter isn't supported anymore in ViewModel. RootTemplatedView is now responsible.")]
        public bool HasFilter { get; set; }

        /// <summary>
        /// The <see cref="ViewModel.DataProvider" /> used to initialize the ViewModel.
        /// If this isn't set then <see cref="ViewModel.RetrieveDataAsync" /> needs to be called manually.
        /// </summary>
        protected bool InitializeDataAfterDownload { get; set; } = true;

        public ViewModel()
        {
            CommitCommand = new AsyncCommand((obj) => CommitCommandExecuteAsync());
            DiscardCommand = new AsyncCommand((obj) => DiscardCommandExecuteAsync());

            LogOffCommand = new AsyncCommand((obj) => LogOffCommandExecuteAsync());

            // Refresh is disabled until initialization finishes, matching the exception thrown by
            // RefreshAsync.
            RefreshCommand = new AsyncCommand((obj) => ((ISupportsRefresh)this).RefreshAsync(), (obj) => IsInitialized);
            // The command is enabled only while the current data provider reports more data; it
            // queries whichever provider is current at that time.
            FetchMoreDataCommand = new AsyncCommand((obj) => DataProvider.FetchMoreDataAsync(), (obj) => DataProvider.CanFetchMoreData);

            ExecutePredefinedTextCommand = new Command((currentKeyword) =>
            {
                Keywords.SelectedKeywordCallback(
                    (IKeyword)currentKeyword,
                    new KeywordExecutionInfo(Keywords.LastTypedWord, KeywordExecutionSource.Suggestion)
                );
            });

            // Subscriptions are made per instance and removed only in Dispose; an instance that is
            // never disposed keeps receiving these messages.
            MessagingService.Subscribe<ServiceCallerFailedMessage>(this, 
                (sender, message) => SetErrorDuringServiceCall(sender, true));

            MessagingService.Subscribe<ServiceCallerFinishedMessage>(this,
                 (sender, message) => SetErrorDuringServiceCall(sender, false));

            MessagingService.Subscribe<ServiceCallerExecutingMessage>(this, 
                (sender, message) => SetErrorDuringServiceCall(sender, false));

            OpenPredefinedTextOverviewPageCommand = new AsyncCommand(async (overviewInfo) => await OpenPredefinedTextOverviewPageAsync((KeywordOverviewInfo)overviewInfo)
                .ConfigureAwait(continueOnCapturedContext: true));
        }

        public ViewModel(DataProvider dataProvider) : this()
        {
            // A null provider falls back to the not-initiated state, so DataProvider is never
            // null.
            DataProvider = dataProvider ?? DataProvider.CreateWithRetrievalNotInitiatedStatus();
        }

        /// <summary>
        /// Updates the specified <see cref="IKeywords" /> instance.
        /// </summary>
        /// <param name="keywords">The <see cref="IKeywords" /> instance that contains information about the to be showed  <see cref="IKeyword" />s.</param>
        /// <param name="showKeywords">
        /// If <c>true</c> the matching keywords should be shown to the user.
        /// Otherwise, they won't be shown although they match.
        /// </param>
        public void SmartTextFocussedHandler(IKeywords keywords, bool showKeywords)
        {
            Keywords = keywords;
            // Shows suggestions only when at least one keyword exists and the caller requests it;
            // a null Keywords or keyword list counts as none.
            ShowKeywords = Keywords?.AllKeywords?.Count > 0 && showKeywords;
        }

        private void SetErrorDuringServiceCall(object sender, bool hasError)
        {
            // Messages are broadcast to all view models; only messages from a service caller can
            // be attributed to a page.
            if(!(sender is IServiceCaller serviceCaller))
            {
                return;
            }

            // The error flag belongs to this view model only when the caller was tagged with this
            // concrete type via SetCallingContext. Every instance of the same type reacts to it.
            if(serviceCaller.CallingContext.CallingType == GetType())
            {
                ErrorDuringServiceCall = hasError;
            }
        }

        private bool CommitCommandCanExecute() => CanCommit();

        private Task CommitCommandExecuteAsync() => CommitThisAsync(ViewModelCloseType.Committed);

        private bool DiscardCommandCanExecute() => CanDiscard();

        private Task DiscardCommandExecuteAsync() => DiscardThisAsync(ViewModelCloseType.Discarded);

        private Task LogOffCommandExecuteAsync() => AuthenticationService.InvalidateCurrentSessionAsync("");

        void IViewModel.OnInitialized() => OnInitialized();

        protected virtual void OnInitialized() { }

        /// <summary>
        /// Without a filter check, initialization always treats the page as unfiltered and
        /// retrieves data.
        /// </summary>
        Task ISupportsInitialization.InitializeAsync() => ((ISupportsInitialization)this).InitializeAsync(() => Task.FromResult(false));

        async Task ISupportsInitialization.InitializeAsync(Func<Task<bool>> hasFilterFunc)
        {
            // A second call while initialization is in progress returns at once without waiting.
            // Callers that need completion should await InitializeCompletionSource.
            if(!IsInitializing)
            {
                IsInitializing = true;
                IsInitialized = false;
                
                try
                {
                    await InitializeDataAsync().WithActivityIndicatorAsync(this);

                    // Data is not retrieved when the page has a filter, because applying the
                    // filter is expected to trigger retrieval. It is also skipped when
                    // InitializeDataAsync already left the provider busy, e.g. retrieving, or a provider
                    // given with its data (retrieved) is there.
                    if(!await hasFilterFunc() && DataProvider.RetrievalStatus == DataRetrievalStatus.DataRetrievalNotInitiated)
                    {
                        await RetrieveDataAsync().WithActivityIndicatorAsync(this);
                    }
                }
                finally
                {
                    IsInitializing = false;
                    IsInitialized = true;
                    IsFullyLoaded = true;
                    InitializeCompletionSource.TrySetResult(true);
                }
            }
        }

        async Task ISupportsRefresh.RefreshAsync()
        {
            // Refreshing before initialization is a programming error; RefreshCommand's
            // can-execute guard prevents it from the UI.
            if(!IsInitialized)
            {
                throw new Exception(GetType().Name + " is not initialized.");
            }

            // A refresh request during a running refresh is dropped, not queued.
            if(IsRefreshing)
            {
                return;
            }

            IsRefreshing = true;

            try
            {
                // The reason is visible to the data providers only within this scope, so they can
                // tell a refresh from a first load.
                using(FlowTracer.Set<DataRetrievalReason>(DataRetrievalReason.Refresh))
                {
                    await RetrieveDataAsync().WithActivityIndicatorAsync(this);
                }
            }
            finally
            {
                IsRefreshing = false;
                (RefreshCommand as Command)?.InvalidateCanExecute();
            }
        }

        protected Task RetrieveDataAsync() => InternalRetrieveDataAsync(string.Empty);

        internal async Task InternalRetrieveDataAsync(string searchText)
        {
            // Only one retrieval runs at a time; a refresh or search arriving mid-retrieval waits
            // here rather than interleaving and overwriting DataProvider out of order.
            await _retrieveDataSemaphoreSlim.WaitAsync();

            try {
                // Set before any provider is asked, so bindings see a retrieving state at once. If
                // no provider yields a data provider, this retrieving instance stays as the
                // current DataProvider.
                DataProvider = DataProvider.CreateWithRetrievingStatus();

                var providers = GetDataProviders();
                var tasks = new List<Task<DataProvider>>();
                if (providers != null) {
                    foreach (var provider in providers) {
                        if (provider != null) {
                            // Providers are asked one after another on the captured context, but
                            // each returned provider's execution is queued on the thread pool, so
                            // the executions run concurrently.
                            var dataProvider = await provider.RetrieveDataProviderAsync().ConfigureAwait(continueOnCapturedContext: true);
                            if (dataProvider == null) {
                                // A provider returning null aborts the whole retrieval; the
                                // semaphore is still released in the finally block and
                                // DataProvider keeps the retrieving status.
                                throw new NullReferenceException("DataProvider can't be null.");
                            }
                            tasks.Add(Task.Run(async () => {
                                await dataProvider.GetInternalExecuteTask(searchText).ConfigureAwait(continueOnCapturedContext: false);
                                return dataProvider;
                            }));
                        }
                    }

                    if (tasks.Any())
                    {
                        var dataProviders = await Task.WhenAll(tasks).WithActivityIndicatorAsync(this).ConfigureAwait(continueOnCapturedContext: true);
                        // Only the last provider's result is exposed. With providers A and B, both
                        // execute, but DataProvider becomes B's instance; A's result is used only
                        // for its side effects.
                        DataProvider = dataProviders.Last();
                    }
                }
            }
            finally {
                _retrieveDataSemaphoreSlim.Release();
            }
        }

        protected virtual IEnumerable<ISupportsDataProvider> GetDataProviders() => null;

        /// <summary>
        /// Gets the current patient dossier from the <see cref="ApplicationServices"/>.
        /// </summary>
        [ExportToContext]
        public IObjectModel CurrentPatientDossier => ApplicationServices.Instance.CurrentPatientDossier;

        public bool IsInitializing { get; private set; }

        public bool IsInitialized
        {
            get { return _isInitialized; }
            private set
            {
                _isInitialized = value;
                RaisePropertyChanged(nameof(IsInitialized));
                // Can-execute changes must be raised on the UI thread; the setter is called from
                // the initialization's finally block, which may resume on another thread.
                ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() => (RefreshCommand as Command)?.InvalidateCanExecute());
            }
        }

        public bool IsFullyLoaded
        {
            get { return _isFullyLoaded; }
            set
            {
                // The setter fires only on a change to true while active, so the see-log item is
                // posted once per load/activation edge, not on every assignment.
                if (value != _isFullyLoaded)
                {
                    _isFullyLoaded = value;

                    if(IsActive && value)
                    {
                        // Not awaited: the setter cannot be async, and any exception from the
                        // logging call is not observed here.
                        InvokeFullyLoadedAndActiveAsync();
                    }
                }
            }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (value != _isActive)
                {
                    _isActive = value;

                    // Mirrors the IsFullyLoaded setter, so whichever of the two becomes true last
                    // triggers the callback exactly once.
                    if(IsFullyLoaded && value)
                    {
                        InvokeFullyLoadedAndActiveAsync();
                    }
                }
            }
        }

        private async Task InvokeFullyLoadedAndActiveAsync()
        {
            // A see-log item is posted only for an authenticated user with a selected patient;
            // OnFullyLoadedAndActive still runs in either case.
            if (AuthenticationService.IsAuthenticated &&
                ApplicationServices.Instance.CurrentPatientId != null)
            {
                await PostSeeLogItemAsync();
            }

            OnFullyLoadedAndActive();
        }

        protected virtual void OnFullyLoadedAndActive()
        {
        }

        protected virtual Task InitializeDataAsync() => Task.FromResult(0);

        /// <summary>
        /// Commits and closes the <see cref="ViewModel" />.
        /// </summary>
        protected Task StartCommitAndCloseAsync() => CommitAndCloseAsync();

        /// <summary>
        /// Commits and closes this instance.
        /// </summary>
        /// <returns>A <see cref="Task" /> containing the activity.</returns>
        public Task CommitAndCloseAsync() => CommitThisAsync(ViewModelCloseType.Committed);

        internal virtual async Task<bool> InternalCommitAsync() {
            var eventArgs = new CommitViewModelEventArgs();

            // A subclass cancels by setting Cancel on the event arguments. The committed message
            // is sent even when the commit was cancelled.
            await CommitAsync(eventArgs);
            MessagingService.Send(new ViewModelCommittedMessage(this), this);

            return !eventArgs.Cancel;
        }

        internal virtual async Task CommitThisAsync(ViewModelCloseType closeType) {
            var validationResult = await ValidateAsync();
            // Validation runs first and is always awaited, even when CanCommit would reject the
            // commit.
            if (validationResult.IsValid && CanCommit()) {
                if(await InternalCommitAsync()) {
                    if(Closed != null) {
                        // The close handler receives a callback that only sets Result; its
                        // pre-close check always yields false because the commit has already
                        // happened.
                        await Closed(this, new ViewModelClosedEventArgs(closeType,
                            () => Task.FromResult(false),
                            () => Result = DetermineCommitResult()));
                    } else {
                        Result = DetermineCommitResult();
                    }
                }
            } else {
                // Falls back to a generic message so the error toast never shows an empty text.
                if(string.IsNullOrWhiteSpace(validationResult.ErrorMessage)) {

                    validationResult = ValidationResult.CreateError(ResourceService.GetResource("CoreApplication", "ValidationErrorsOccurred"));
                }

                // Error toast shown for 4000 milliseconds.
                await NavigationService.ShowToastAsync(validationResult.ErrorMessage, true, ToastDuration.Short, ToastType.Error);
            }
        }

        protected virtual async Task CommitAsync(CommitViewModelEventArgs e) {
            await Task.FromResult(0);
        }

        protected virtual Task<ValidationResult> ValidateAsync() => Task.FromResult(ValidationResult.CreateValid());

        public virtual bool CanCommit() => true;

        /// <summary>
        /// Discards and closes the <see cref="ViewModel" />.
        /// </summary>
        /// <returns></returns>
        protected Task StartDiscardAndCloseAsync() => DiscardAndCloseAsync();

        /// <summary>
        /// Discards all changes without committing them and closes this instance.
        /// </summary>
        /// <returns>A <see cref="Task" /> containing the activity.</returns>
        public Task DiscardAndCloseAsync() => DiscardThisAsync(ViewModelCloseType.Discarded);

        private async Task DiscardThisAsync(ViewModelCloseType closeType) {
            if(Closed != null) {
                var args = new DiscardViewModelEventArgs();

                // Unlike commit, discard work is deferred into a callback so the close handler
                // decides whether and when DiscardAsync actually runs.
                await Closed(this, new ViewModelClosedEventArgs(closeType, 
                    async () => {
                        await DiscardAsync(args);
                        MessagingService.Send(new ViewModelDiscardedMessage(this), this);
                        return !args.Cancel;
                    }, 
                    () => Result = DetermineDiscardResult()));
            } else {
                Result = DetermineDiscardResult();
            }
        }

        /// <summary>
        /// Checks the discard result from the user alone if it needs to be preceded by a message first since there are unaccepted changes on the page.
        /// </summary>
        /// <returns><c>true</c> if the user wants to discard the changes on the page.</returns>
        internal async Task<bool> ModalDiscardPromptResultAsync() {
            var viewManager = ServiceLocator.Default.GetService<IViewManager>();
            // No prompt is needed only when discarding is both confirmed and allowed. Outside edit
            // mode ConfirmDiscardAsync confirms by default.
            var result = (await ConfirmDiscardAsync()).IsConfirmed && CanDiscard();
            if (!result) {
                // Prompt discard dialog
                var issueText = ResourceService.GetResource("CoreApplication", "ChangesAreNotSaved");
                var resultText = ResourceService.GetResource("CoreApplication", "Minimalize");
                var discardText = ResourceService.GetResource("CoreApplication", "DiscardChanges");
                var cancelText = ResourceService.GetResource("CoreApplication", "CancelAction");

                // Minimising keeps the page and its edits but still returns false, so the page is
                // not discarded. Cancelling also returns false.
                if (viewManager.IsMinimalizedPagesAllowed) {
                    var sheetResult = await NavigationService.ShowOptionSheetAsync(issueText, cancelText, desctruction: null, resultText, discardText);
                    if (sheetResult == discardText) {
                        result = true;
                    }
                    else if (sheetResult == resultText) {
                        await viewManager.MinimizePageAsync();
                    }
                }
                else {
                    var sheetResult = await NavigationService.ShowOptionSheetAsync(issueText, cancelText, desctruction: null, discardText);
                    // Without minimising, only an explicit choice of the discard option discards.
                    result = sheetResult == discardText;
                }
            }
            return result;
        }

        protected virtual async Task DiscardAsync(DiscardViewModelEventArgs e) {
            await Task.FromResult(0);
        }

        /// <summary>
        /// Outside edit mode there are no unsaved changes to warn about, so discarding is confirmed
        /// without a prompt.
        /// </summary>
        protected virtual Task<ConfirmationResult> ConfirmDiscardAsync() => Mode != ViewModelMode.Edit ?
            Task.FromResult(ConfirmationResult.CreateConfirmed()) : Task.FromResult(ConfirmationResult.CreatePromptMessage());

        public virtual bool CanDiscard() => true;

        /// <summary>
        /// Occurs when the <see cref="ViewModel" /> is closing. This is a good place to clear resources.
        /// </summary>
        public event AsyncEventHandler<ViewModelClosedEventArgs> Closed;

        public Task CommitResultAsync() => CommitThisAsync(ViewModelCloseType.None);

        public Task DiscardResultAsync() => DiscardThisAsync(ViewModelCloseType.None);

        public object Result { get; private set; }
        
        protected virtual object DetermineCommitResult() => null;
        protected virtual object DetermineDiscardResult() => null;

        /// <summary>
        /// Gets a value indicating whether the instance has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        void IDisposable.Dispose()
        {
            // Dispose is idempotent; a second call does nothing.
            if(IsDisposed) {
                return;
            }

            // The subclass hook runs before unsubscribing, while services and keywords are still
            // usable.
            Dispose();
            IsDisposed = true;

            // Unsubscribing is required because the messaging service holds this instance through
            // the subscriptions made in the constructor.
            MessagingService.Unsubscribe<ServiceCallerFailedMessage>(this);
            MessagingService.Unsubscribe<ServiceCallerFinishedMessage>(this);
            MessagingService.Unsubscribe<ServiceCallerExecutingMessage>(this);

            (Keywords as IDisposable)?.Dispose();
        }

        protected virtual void Dispose()
        {
        }

        Task<ValidationResult> ISupportsValidation.ValidateAsync() => ValidateAsync();

        /// <summary>
        /// Gets or sets a value indicating whether this view model requires user authentication.
        /// </summary>
        /// <value>
        /// <c>true</c> if this view model requires user authentication; otherwise, <c>false</c>.
        /// </value>
        public bool IsUserAuthenticationRequired
        {
            get { return _isUserAuthenticationRequired; }
            protected set { _isUserAuthenticationRequired = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether there is a overlay view.
        /// </summary>
        public bool IsOverlayViewVisible
        {
            get { return _isOverlayViewVisible; }
            set
            {
                if (_isOverlayViewVisible != value)
                {
                    _isOverlayViewVisible = value;
                    RaisePropertyChanged(nameof(IsOverlayViewVisible));
                }
            }
        }

        public bool IsListBottomSafeHeightEnabled
        {
            get { return _isListBottomSafeHeightEnabled; }
            internal set
            {
                if(_isListBottomSafeHeightEnabled != value)
                {
                    _isListBottomSafeHeightEnabled = value;
                    RaisePropertyChanged(nameof(IsListBottomSafeHeightEnabled));
                }
            }
        }

        /// <summary>
        /// Gets or sets the view model mode.
        /// </summary>
        /// <value>
        /// The view model mode.
        /// </value>
        public ViewModelMode Mode
        {
            get { return _mode; }
            protected set
            {
                if (_mode != value)
                {
                    _mode = value;
                    RaisePropertyChanged(nameof(Mode));
                }
            }
        }

        /// <summary>
        /// Logging of the patient of the current <see cref="PatientDossier" /> and doctor of the <see cref="AuthenticationServiceClient.CaregiverContext" />.
        /// </summary>
        protected virtual Task PostSeeLogItemAsync() => ServiceLocator.Default.GetService<ISeeLoggingService>().LogPageAsync(ActionExecutingContext);

        /// <summary>
        /// This method is called every time that a filter on the <see cref="ViewModel"/> changes. 
        /// This method supports changing and applying multiple filters.
        /// </summary>
        /// <param name="filter">The <see cref="IFilter"/> that has changed.</param>
        /// <param name="filterExpressions">The updated list of <see cref="FilterExpression"/>.</param>
        /// <returns>An awaitable <see cref="Task"/>.</returns>
        public virtual Task OnFilterChangedAsync(IFilter filter, List<FilterExpression> filterExpressions) 
            => Task.FromResult(0);

        /// <summary>
        /// This method is called when a single filter or multiple filters need to be applied.
        /// </summary>
        /// <param name="changedFilters">The <see cref="IFilter"/> that have changed.</param>
        /// <param name="allFilters">All other most recent values of <see cref="IFilter"/>s that didn't change.</param>
        /// <param name="set">The new <see cref="FilterSet"/> which can be applied to the data-retrieval process.</param>
        public virtual Task ApplyFilterAsync(List<IFilter> changedFilters, IEnumerable<IFilter> allFilters, FilterSet set)
            => Task.FromResult(0);

        /// <summary>
        /// Sets the calling context.
        /// </summary>
        /// <param name="caller">The caller.</param>
        protected void SetCallingContext(IServiceCaller caller)
        {
            // Tags the caller so failure and finish messages it sends are matched to this view
            // model type in SetErrorDuringServiceCall.
            caller.CallingContext.CallingType = GetType();
        }

        /// <summary>
        /// Creates an empty instance of the <see cref="IViewModel" />.
        /// </summary>
        public static IViewModel CreateEmpty() => new EmptyViewModel();

        private class EmptyViewModel : ViewModel {
            public EmptyViewModel() : base() { }
        }
    }
}
