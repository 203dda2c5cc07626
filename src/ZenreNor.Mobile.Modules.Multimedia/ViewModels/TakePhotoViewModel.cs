/*
 * Drives a modal photo-capture screen that collects pictures as draft documents and hands the
 * collection back on commit or discard. At construction it asks the draft document repository,
 * synchronously, whether server-side draft upload is available, and when an accession is given,
 * whether upload for an order or function is. When either is available, each photo is resized and
 * uploaded in the background while a thumbnail is made, and the draft goes to the top of the list.
 * Otherwise photos are only resized and kept locally, and the fourth photo commits the screen.
 * Commit and discard are refused while an upload runs.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.Mobile.Modules.Multimedia.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    internal class TakePhotoViewModel : ViewModel, ITakePhotoViewModel
    {
        /// <summary>
        /// Both flags are fixed in the constructor; the order-or-function flag stays false when no
        /// accession is given, which sends UploadDraftDocument to the plain upload.
        /// </summary>
        private readonly bool _draftlogicIsAvailable;
        private readonly bool _adddraftForOrderOrFunctionIsAvailable;
        private readonly IMobileAction _mobileAction;
        private readonly HiXObjectReference _accession;
        /// <summary>
        /// Every photo task is appended and none is removed, so IsProcessingPhotos is recomputed by
        /// scanning the whole list.
        /// </summary>
        private readonly List<Task> _tasks;   
        private DisplayOrientation _displayOrientation;
        private bool _isTakingPhoto;

        /// <summary>
        /// Gets the photo taken command.
        /// </summary>
        /// <returns>The ICommand instance containing the photo taken command.</returns>
        public ICommand PhotoTakenCommand { get; private set; }

        /// <summary>
        /// Gets the item selected command.
        /// </summary>
        /// <returns>The ICommand instance containing the item selected command.</returns>
        public ICommand ItemSelectedCommand { get; }

        private ObservableCollection<IDraftDocument> _draftDocuments;
        public ObservableCollection<IDraftDocument> DraftDocuments
        {
            get
            {
                return _draftDocuments;
            }

            set
            {
                _draftDocuments = value;
                // The field is assigned before HasDraftDocuments is computed because that setter
                // reads _draftDocuments; assigning null makes Any throw ArgumentNullException.
                HasDraftDocuments = _draftDocuments.Any();
                RaisePropertyChanged();
            }
        }

        private bool _hasDraftDocuments;
        public bool HasDraftDocuments
        {
            get
            {
                return _hasDraftDocuments;
            }

            set
            {
                _hasDraftDocuments = value;
                // HideFloatingActionButton is derived from the collection itself, not from the
                // assigned value.
                HideFloatingActionButton = !_draftDocuments.Any();
                RaisePropertyChanged();
            }
        }

        private bool _isProcessingPhotos;
        public bool IsProcessingPhotos
        {
            get
            {
                return _isProcessingPhotos;
            }
            set
            {
                _isProcessingPhotos = value;
                RaisePropertyChanged();
            }
        }

        public TakePhotoViewModel(ObservableCollection<IDraftDocument> draftDocuments = null, IMobileAction mobileAction = null, HiXObjectReference accession = null)
        {
            Mode = ViewModelMode.Modal;
            DeviceDisplay.MainDisplayInfoChanged += DeviceDisplay_MainDisplayInfoChanged;
            _mobileAction = mobileAction;
            _accession = accession;
            _tasks = new List<Task>();
            // Task.Run combined with Result makes the constructor wait for each availability check
            // before it chooses which PhotoTakenCommand to build.
            var drafLogicTask = Task.Run(async () =>
            {
                return await RepositoryService.GetRepository<IDraftDocumentRepository>().DraftLogicIsAvailableAsync().ConfigureAwait(false);
            });
            _draftlogicIsAvailable = drafLogicTask?.Result ?? false;
            if (_accession != null)
            {
                var drafLogicTaskForOrderOrFunction = Task.Run(async () =>
                {
                    return await RepositoryService.GetRepository<IDraftDocumentRepository>().AddDraftForOrderOrFunctionIsAvailableAsync().ConfigureAwait(false);

                });
                _adddraftForOrderOrFunctionIsAvailable = drafLogicTaskForOrderOrFunction?.Result ?? false;
            }
            // This is set only after both flags are known, and a null argument becomes an empty
            // collection, so the property setters never see null.
            DraftDocuments = draftDocuments ?? new ObservableCollection<IDraftDocument>();
            // Tracks whether the camera is open, so DiscardAsync can refuse to close the screen in
            // the meantime.
            MessagingService.Subscribe<PhotoTakingStateChangedMessage>(this, msg => _isTakingPhoto = msg.IsTakingPhoto);
            if (_draftlogicIsAvailable || _adddraftForOrderOrFunctionIsAvailable)
            {
                PhotoTakenCommand = new AsyncCommand(async param =>
                {
                    var photo = param as PhotoResult;
                    if (photo == null || !photo.IsSucceeded)
                    {
                        return;
                    }
                    Task newTask = ProcessPhotoAsync(photo);   //Photo proces indien geen fouten
                    _tasks.Add(newTask);   //Deze task voeg je toe aan je lijst
                    // Example: photos A and B are processing and A finishes first; the recheck
                    // after A still finds B running, so the flag stays true until B's own recheck.
                    IsProcessingPhotos = _tasks.Any(task => !task.IsCompleted);
                    await newTask;
                    IsProcessingPhotos = _tasks.Any(task => !task.IsCompleted);
                });
            }
            else
            {
                PhotoTakenCommand = new AsyncCommand(async param =>
                {
                    var photo = param as PhotoResult;
                    if (photo == null || !photo.IsSucceeded)
                    {
                        return;
                    }
                    // Local-only path: the resized photo is appended without any upload, and its
                    // ID is never set here.
                    PhotoResult resizedImage = await ServiceLocator.Default.GetService<IMediaService>().ResizeJpegImageAsync(photo, 1920, 1080, 100);
                    DraftDocuments.Add(new DraftDocument
                    {
                        Image = resizedImage
                    });
                    // Example: the fourth photo brings Count to 4, and the screen commits and
                    // closes before HasDraftDocuments is refreshed.
                    if (DraftDocuments.Count >= 4)
                    {
                        await CommitAndCloseAsync();
                    }
                    HasDraftDocuments = DraftDocuments.Any();
                });
                }
            ItemSelectedCommand = new Command(obj =>
            {
                // The commit task is discarded, so the command returns at once and any failure
                // inside it is not observed here.
                _ = CommitAndCloseAsync();
            });
        }

        private void DeviceDisplay_MainDisplayInfoChanged(object sender, DisplayInfoChangedEventArgs e)
        {
            _displayOrientation = e.DisplayInfo.Orientation;
        }

        private async Task ProcessPhotoAsync(PhotoResult photo)
        {
            // The work runs on a thread-pool thread, which is why the list update below is
            // marshalled to the UI thread.
            await Task.Run(async () =>
            {              
                PhotoResult resizedImage = await ServiceLocator.Default.GetService<IMediaService>().ResizeJpegImageAsync(photo, 1920.0, 1080.0, 100);   //Resize foto
                // The upload is started but not yet awaited, so it overlaps the 200 by 200
                // thumbnail resize; the draft keeps the thumbnail while the full-size image goes
                // to the server.
                Task<IDraftDocument> draftDocumentTask = UploadDraftDocument(resizedImage);   //Foto uploaden

                Task<PhotoResult> resizeImageTask = ServiceLocator.Default.GetService<IMediaService>().ResizeJpegImageAsync(photo, 200.0, 200.0, 100);   //Resize foto
                // A null upload result gives the draft an empty ID instead of failing.
                var draft = new DraftDocument
                {
                    ID = (await draftDocumentTask)?.DocumentID ?? string.Empty,
                    Image = await resizeImageTask
                };
                ServiceLocator.Default.GetService<IUIThreadService>().RunOnUIThread(() =>
                {
                    // Newest photos go to the top, whereas the local path appends them.
                    DraftDocuments.Insert(0, draft);
                    HasDraftDocuments = DraftDocuments.Any();
                });
            });
        }

        private Task<IDraftDocument> UploadDraftDocument(PhotoResult photo)
        {
            // This branch dereferences _mobileAction, so a mobileAction must be passed to the
            // constructor whenever an upload path is active.
            if (_adddraftForOrderOrFunctionIsAvailable)
            {
                return RepositoryService.GetRepository<IDraftDocumentRepository>().AddDraftDocumentForOrderOrFunctionAsync(_mobileAction.Config.ObjectId, _accession, photo);
            }
            return RepositoryService.GetRepository<IDraftDocumentRepository>().UploadDraftDocumentAsync(_mobileAction.Config.ObjectId, photo);
        }

        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // Discard is confirmed without asking the user.
            return Task.FromResult(ConfirmationResult.CreateConfirmed());
        }

        protected override Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            if (_isTakingPhoto)
            {
                e.Cancel = true;
            }

            return base.DiscardAsync(e);
        }

        protected override void Dispose()
        {
            // Both handlers are removed, so the static DeviceDisplay event and the messaging
            // service stop referencing this instance.
            MessagingService.Unsubscribe<PhotoTakingStateChangedMessage>(this);
            DeviceDisplay.MainDisplayInfoChanged -= DeviceDisplay_MainDisplayInfoChanged;
            base.Dispose();
        }

        protected override object DetermineCommitResult()
        {
            return DraftDocuments;
        }

        protected override object DetermineDiscardResult()
        {
            // Discard also returns the drafts, including any already uploaded, so the caller
            // receives them either way.
            return DraftDocuments ?? new ObservableCollection<IDraftDocument>();
        }

        public override bool CanCommit()
        {
            // Returns false while any photo task is unfinished; CanDiscard applies the same rule.
            return !IsProcessingPhotos && base.CanCommit();
        }

        public override bool CanDiscard()
        {
            return !IsProcessingPhotos && base.CanDiscard();
        }
    }
}
