/*
 * Drives a passport-photo capture dialog: a taken photo is resized, and the dialog commits with it
 * as a single draft document. The constructor subscribes to photo-taking state messages and
 * Dispose unsubscribes; while a photo is being taken, discarding is cancelled. Commit yields a new
 * collection holding one draft with the photo. Discard returns the collection passed in, or an
 * empty one.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Messages;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    class TakePassportPhotoViewModel : ViewModel
    {
        private ObservableCollection<IDraftDocument> _patientPhotos;
        private PhotoResult _photo;
        private bool _isTakingPhoto;

        public PhotoResult Photo
        {
            get => _photo;
            set
            {
                _photo = value;
                RaisePropertyChanged("Photo");
            }
        }

        public TakePassportPhotoViewModel(ObservableCollection<IDraftDocument> patientPhotos = null)
        {
            _patientPhotos = patientPhotos ?? new ObservableCollection<IDraftDocument>();

            MessagingService.Subscribe<PhotoTakingStateChangedMessage>(this, msg =>
            {
                // Tracks the latest capture state so that DiscardAsync can refuse to close while
                // the camera is active.
                _isTakingPhoto = msg.IsTakingPhoto;
            });

            PhotoTakenCommand = new AsyncCommand(async param =>
            {
                // A failed capture or a non-PhotoResult parameter does nothing, and the dialog
                // stays open.
                if (!(param is PhotoResult photoResult) || !photoResult.IsSucceeded)
                {
                    return;
                }

                // The media service is called with 1920, 1080 and 80 as its resize arguments,
                // while an activity indicator is shown for this view model.
                var photo = await ServiceLocator.Default.GetService<IMediaService>().ResizeJpegImageAsync(photoResult, 1920, 1080, 80).WithActivityIndicatorAsync(this);

                Photo = photo;
                // Photo must be set before committing, because DetermineCommitResult builds the
                // result from it.
                await CommitAndCloseAsync();
            });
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
            // Releases the subscription made in the constructor before the base disposal.
            MessagingService.Unsubscribe<PhotoTakingStateChangedMessage>(this);

            base.Dispose();
        }

        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            return Task.FromResult(ConfirmationResult.CreateConfirmed());
        }

        protected override object DetermineCommitResult()
        {
            // A fresh collection is returned, so photos passed into the constructor are not part
            // of the commit result.
            return new ObservableCollection<IDraftDocument>()
            {
                new DraftDocument()
                {
                    Image = Photo
                }
            };
        }

        protected override object DetermineDiscardResult()
        {
            // Returns the caller's collection unchanged, so a discard leaves the existing photos
            // as they were.
            return _patientPhotos ?? new ObservableCollection<IDraftDocument>();
        }

        public System.Windows.Input.ICommand PhotoTakenCommand { get; private set; }
    }
}
