/*
 * Presents the pending upload queue and lets the user start uploads or remove pending items.
 * Visible state is computed on demand from the upload service's current job and a locally tracked
 * online flag. Messaging-bus notifications about jobs, offline items and connectivity all lead to
 * NotifyProperties, which re-raises the derived properties and re-evaluates the upload command. An
 * upload runs through the background task service and reports progress through an IProgress whose
 * handler is attached only for that run; an upload also starts when the app pauses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Authentication.Messages;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Interfaces;
using ZenreNor.Mobile.Core.Messages.Connectivity;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms.Internals;

namespace ZenreNor.Mobile.Core.XF.Application.ViewModels
{
    public class UploadsViewModel : ViewModel, IViewAppearingAware
    {
        private bool _uploadFailed;
        private DataSynchronizationState? _uploadState;
        private double _uploadProgress;
        
        /// <summary>
        /// Services are resolved from the locator on every access rather than cached.
        /// </summary>
        private IUploadService UploadService => ServiceLocator.Default.GetService<IUploadService>();
        private IConnectivityService ConnectivityService => ServiceLocator.Default.GetService<IConnectivityService>();

        public List<ItemAction>? UploadItemActions { get; private set; }
        /// <summary>
        /// Can be null, and every reader below guards against that with a null check or
        /// null-conditional access.
        /// </summary>
        private UploadJob CurrentJob => UploadService.CurrentJob;

        public UploadsViewModel()
        {
            // The command is enabled only when the current job has items, the connectivity service
            // reports cellular or Wi-Fi, and no job is in progress. A null job counts as having no
            // items.
            UploadCommand = new AsyncCommand(_ => UploadInBackgroundAsync(), _ =>
                (CurrentJob?.HasItems ?? false) &&
                ConnectivityService.HasCellularOrWifiConnectivity() &&
                !IsUploading);

            MessagingService.Subscribe<ConnectivityChangedMessage>(this,
                msg => OnConnectivityChanged(msg.HasCellularOrWifiConnectivity));

            MessagingService.Subscribe<UploadJobStartedMessage>(this,
                msg => NotifyProperties());

            MessagingService.Subscribe<UploadJobUpdatedMessage>(this,
                msg => NotifyProperties());

            MessagingService.Subscribe<UploadJobFinishedMessage>(this,
                msg => UploadFinished(msg));

            MessagingService.Subscribe<OfflineItemAddedMessage>(this,
                msg => NotifyProperties());

             // The mutation upload task is scheduled once per instance here and unscheduled in
             // Dispose.
             ServiceLocator.Default.GetService<IBackgroundUploadService>().ScheduleMutationUploadTask();

            MessagingService.Subscribe<CurrentJobPreparedMessage>(this,
                _ => NotifyProperties());

            // Pausing the app starts a background upload, and the handler does not await the
            // returned task.
            MessagingService.Subscribe<AppPausingMessage>(this,
                msg => UploadInBackgroundAsync());
        }

        private void UploadFinished(UploadJobFinishedMessage msg)
        {
            // A failed finish sets UploadFailed, while a successful one clears any earlier
            // failure.
            UploadFailed = !msg.Succeeded;
            NotifyProperties();
        }

        public bool IsUploading => CurrentJob != null && CurrentJob.InProgress;

        /// <summary>
        /// UploadStep is -1 when idle, so the upload view shows from the moment an upload starts at
        /// step 0 until it ends.
        /// </summary>
        public bool ShowUpload => UploadStep >= 0;
        /// <summary>
        /// Requires at least one non-silent item, connectivity reported by the service, and the
        /// IsOnline flag from the last connectivity message.
        /// </summary>
        public bool CanUpload => (VisibleUploadJobItems?.Any() ?? false) && ConnectivityService.HasCellularOrWifiConnectivity() && IsOnline;
        public int ItemsToUpload => VisibleUploadJobItems?.Count() ?? 0;
        public string CurrentSession => $"{SessionService.CurrentSessionId:B}";

        public AsyncCommand UploadCommand { get; private set; }
        /// <summary>
        /// Silent items are excluded from everything shown or counted, and an absent job or item
        /// list yields an empty sequence.
        /// </summary>
        public IEnumerable<UploadJobItem> VisibleUploadJobItems => CurrentJob?.Items?.Where(item => !item.IsSilent) ?? Enumerable.Empty<UploadJobItem>();
        public bool UploadFailed 
        { 
            get => _uploadFailed;
            private set
            {
                _uploadFailed = value;
                RaisePropertyChanged(nameof(UploadFailed));
            }
        }

        protected override async Task InitializeDataAsync()
        {
            await base.InitializeDataAsync();
            NotifyProperties();
        }

        /// <summary>
        /// Progress&lt;T&gt; raises ProgressChanged through the synchronization context captured
        /// when it is constructed, which here is during view model construction.
        /// </summary>
        private readonly IProgress<DataSynchronizationState> _progress = new Progress<DataSynchronizationState>();

        /// <summary>
        /// Assumed online until a ConnectivityChangedMessage says otherwise.
        /// </summary>
        private bool _isOnline = true;

        public bool IsOnline
        {
            get => _isOnline;
        }

        private void OnConnectivityChanged(bool isOnline)
        {
            _isOnline = isOnline;
            // The command is re-evaluated directly here, in addition to the UI-thread invalidation
            // inside NotifyProperties.
            UploadCommand?.InvalidateCanExecute();
            NotifyProperties();
        }
        
        private Task UploadInBackgroundAsync()
        {
            // Calling UploadAsync starts it, so it is already running when its task is handed to
            // the background task service.
            return ServiceLocator.Default.GetService<IBackgroundTaskService>().Start(UploadAsync());
        }

        private async Task UploadAsync()
        {
            // When offline, an error alert is shown and nothing else changes, so UploadStep and
            // UploadFailed keep their values.
            if (!_isOnline)
            {
                var title = ResourceService.GetResource("Errors", "ExceptionDialogTitle");
                var message = ResourceService.GetResource("Errors", "NoInternetConnection");
                await NavigationService.DisplayAlertAsync(title, message);
                return;
            }

            // Step 0 makes ShowUpload true, and the failure flag is cleared before the service
            // runs.
            UploadStep = 0;
            UploadFailed = false;
            
            ((Progress<DataSynchronizationState>)_progress).ProgressChanged += OnUploadProgressChanged;

            // Progress updates reach OnUploadProgressChanged while this call runs, and a false
            // result marks the upload as failed.
            if (!await UploadService.UploadAsync(progress: _progress))
            {
                UploadFailed = true;
            }

            // Resetting to -1 hides the upload view again. The handler is then detached so that a
            // later run does not attach a second copy.
            UploadStep = -1;
            NotifyProperties();
            ((Progress<DataSynchronizationState>)_progress).ProgressChanged -= OnUploadProgressChanged;
        }

        protected override void Dispose()
        {
            // Every subscription made in the constructor is removed here.
            MessagingService.Unsubscribe<ConnectivityChangedMessage>(this);
            MessagingService.Unsubscribe<UploadJobStartedMessage>(this);
            MessagingService.Unsubscribe<UploadJobUpdatedMessage>(this);
            MessagingService.Unsubscribe<UploadJobFinishedMessage>(this);
            MessagingService.Unsubscribe<OfflineItemAddedMessage>(this);
            MessagingService.Unsubscribe<CurrentJobPreparedMessage>(this);
            MessagingService.Unsubscribe<AppPausingMessage>(this);
            // Cancels the background upload scheduling set up in the constructor.
            ServiceLocator.Default.GetService<IBackgroundUploadService>().UnscheduleUpload();
            base.Dispose();
        }

        private void OnUploadProgressChanged(Object? sender, DataSynchronizationState e)
        {
            UploadState = e;
            // Fraction completed: Step 3 of Total 12 gives 0.25, and a Total of 0 gives 0 instead
            // of dividing by zero.
            UploadProgress = e.Total > 0 ? (double)e.Step / e.Total : 0d;
            // The step also controls visibility, so any reported step of 0 or more keeps
            // ShowUpload true.
            UploadStep = e.Step;
            RaisePropertyChanged(nameof(ItemsToUpload));
            RaisePropertyChanged(nameof(VisibleUploadJobItems));
        }

        public DataSynchronizationState? UploadState 
        {
            get => _uploadState;
            set
            {
                _uploadState = value;
                RaisePropertyChanged(nameof(UploadState));
            }
        }
        
        public double UploadProgress 
        {
            get => _uploadProgress;
            private set
            {
                _uploadProgress = value;
                RaisePropertyChanged(nameof(UploadProgress));
            }
        }
        
        public int UploadStep 
        {
            get => _uploadStep;
            private set
            {
                _uploadStep = value;
                RaisePropertyChanged(nameof(UploadStep));
                RaisePropertyChanged(nameof(ShowUpload));
            }
        }

        /// <summary>
        /// -1 means no upload is running.
        /// </summary>
        private int _uploadStep = -1;

        /// <summary>
        /// Raises change notifications for the derived properties, which read live service state
        /// and cannot notify by themselves, plus UploadStep and UploadItemActions.
        /// </summary>
        private void NotifyProperties()
        {
            RaisePropertyChanged(nameof(CanUpload));
            RaisePropertyChanged(nameof(ShowUpload));
            RaisePropertyChanged(nameof(IsUploading));
            RaisePropertyChanged(nameof(UploadStep));
            RaisePropertyChanged(nameof(ItemsToUpload));
            RaisePropertyChanged(nameof(VisibleUploadJobItems));
            RaisePropertyChanged(nameof(UploadItemActions));
            RaisePropertyChanged(nameof(CurrentSession));
            RaisePropertyChanged(nameof(CurrentJob));
            // Command re-evaluation is marshalled to the UI thread through IUIThreadService.
            ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() => {
                UploadCommand?.InvalidateCanExecute();
            });
        }
        async void IViewAppearingAware.OnViewAppearing()
        {
            // The appearing work runs behind this view model's activity indicator; because this is
            // an async void handler, its caller does not wait for it.
            await OnViewAppearing().WithActivityIndicatorAsync(this);
        }

        private async Task OnViewAppearing()
        {
            // The remove action is offered only when the repository reports that pending uploads
            // can be removed; otherwise UploadItemActions is cleared so no item actions appear.
            if (await CanRemovePendingUploadsAsync())
            {
                var removeAction = ResourceService.GetResource("Commands", "RemoveCommand");
                UploadItemActions = new List<ItemAction>
                {
                    new ItemAction(removeAction, async obj =>
                    {
                        // The action's argument is cast to UploadJobItem, so it must be the item
                        // the action was invoked on.
                        await RemovePendingUploads((UploadJobItem) obj!);
                    })
                };
            }
            else
            {
                UploadItemActions = null;
            }
            NotifyProperties();
        }

        private async Task<bool> CanRemovePendingUploadsAsync()
        {
            // The result of ExecuteAsync is unboxed to bool, so it must be a boxed boolean.
            return (bool) await RepositoryService.GetRepository<IUploadRepository>()
                                                 .CanRemovePendingUploadsServiceCaller()
                                                 .ExecuteAsync();
        }

        private async Task RemovePendingUploads(UploadJobItem uploadJobItem)
        {
            var confirmRemoval = ResourceService.GetResource("Commands", "RemoveCommand");
            var confirmCancel = ResourceService.GetResource("Commands", "CancelCommand");
            var title = ResourceService.GetResource("CoreApplication", "UploadRemoveItemTitle");
            var message = ResourceService.GetResource("CoreApplication", "UploadRemoveItem");
            // The item is removed only if the user confirms with the remove button; cancelling
            // leaves it queued.
            var result = await NavigationService.DisplayAlertAsync(title, message, confirmRemoval, confirmCancel);
            if (result)
            {
                await UploadService.RemovePendingUploads(uploadJobItem);
            }
        }
    }
}
