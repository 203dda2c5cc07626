/*
 * Captures photos for a patient's mobile action and saves them, either by finalizing server-side
 * draft documents or by uploading each image as a multimedia document, then reports success and
 * failure counts in a toast. The constructor checks once whether draft logic is available. That
 * flag sets the photo cap, whether deleted photos are queued for server removal, and which commit
 * path runs. Passport-photo actions skip the category, body part and laterality lookups and need
 * no chosen category. CanClose and HasPhoto are recomputed after each add or delete, which keeps
 * the discard prompt and commit availability in step with PhotoResults.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Linq;
using ZenreNor.MacAllan;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    internal class CaptureImageViewModel : ViewModel
    {
        /// <summary>
        /// A value indicating whether this <see cref="CaptureImageViewModel"/> can be closed immediately.
        /// </summary>
        private bool CanClose = true;
        private string _addPhotoText;
        private string _documentName = string.Empty;
        private bool _canAddPhoto = true;
        private bool _hasPhoto;
        private IEnumerable<IObjectModel> _bodyParts;
        private bool _showBodyParts;
        private IEnumerable<IObjectModel> _lateralities;
        private IEnumerable<IObjectModel> _Categories;
        /// <summary>
        /// An entry with an empty ID holds only its local image; a non-empty ID refers to a draft
        /// stored under that ID, which is loaded on demand for full-screen viewing and finalized at
        /// commit.
        /// </summary>
        private ObservableCollection<IDraftDocument> _photoResults;
        private ICategory _category;
        private IBodyPart _bodyPart;
        private ILaterality _laterality;
        /// <summary>
        /// Set once in the constructor and never changed afterwards, so the add limit, delete
        /// tracking and commit path stay consistent for the view model's lifetime.
        /// </summary>
        private bool _draftlogicIsAvailable;
        /// <summary>
        /// IDs of photos deleted from the list, recorded only when draft logic is available; their
        /// drafts are removed at commit, or at a confirmed discard together with the held photos.
        /// </summary>
        private List<string> _removeDraftDocumentIds;
        /// <summary>
        /// A value indiciating whether the current mobile action is for adding the passport photo.
        /// </summary>
        private bool _isPassportPhotoMobileAction;

        /// <summary>
        /// The selected category.
        /// </summary>
        public ICategory SelectedCategory { get; private set; }

        /// <summary>
        /// Gets the command for adding a photo.
        /// </summary>
        public ICommand AddPhotoCommand { get; private set; }

        /// <summary>
        /// Asks for a yes/no confirmation before removing the tapped photo; any argument that is
        /// not a draft document is ignored.
        /// </summary>
        public Command DeleteCommand { get; }

        /// <summary>
        /// Gets or sets the text of the add photo button.
        /// </summary>
        /// <value>The text of the add photo button.</value>
        public string AddPhotoText
        {
            get => _addPhotoText;
            set
            {
                _addPhotoText = value;
                RaisePropertyChanged(nameof(AddPhotoText));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CaptureImageViewModel" /> is
        /// privacy sensitive.
        /// </summary>
        /// <value><c>true</c> if this <see cref="CaptureImageViewModel" /> is privacy sensitive; otherwise, <c>false</c>.</value>
        public bool PrivacySensitive { get; set; }

        /// <summary>
        /// Gets or sets the name of the document.
        /// </summary>
        /// <value>The name of the document.</value>
        public string DocumentName
        {
            get => _documentName;
            set
            {
                _documentName = value;
                RaisePropertyChanged(nameof(DocumentName));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CaptureImageViewModel" /> has a photo.
        /// </summary>
        /// <value><c>true</c> if this <see cref="CaptureImageViewModel" /> has a photo; otherwise, <c>false</c>.</value>
        public bool HasPhoto
        {
            get => _hasPhoto;
            set
            {
                _hasPhoto = value;
                RaisePropertyChanged(nameof(HasPhoto));
                // CanCommit depends on the photo count, and HasPhoto is set whenever the count
                // changes, so the commit button is refreshed here.
                CommitCommand.InvalidateCanExecute();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance can add a photo.
        /// </summary>
        public bool CanAddPhoto
        {
            get => _canAddPhoto;
            set
            {
                _canAddPhoto = value;
                RaisePropertyChanged(nameof(CanAddPhoto));
            }
        }

        /// <summary>
        /// A non-passport action cannot be saved without a category; the error text comes from the
        /// Multimedia resources, otherwise base validation decides.
        /// </summary>
        protected override async Task<ValidationResult> ValidateAsync()
        {
            if (!_isPassportPhotoMobileAction && Category == null)
            {
                return
                    await Task.FromResult(ValidationResult.CreateError(ResourceService.GetResource(
                        "Multimedia", "NoCategory")));

            }

            return await base.ValidateAsync();
        }

        public override bool CanCommit()
        {
            // Needs at least one photo plus, for non-passport actions, a category. For example,
            // two photos and no category on a regular action gives false, while the same on a
            // passport action gives true.
            return (PhotoResults.Count() > 0) && (_isPassportPhotoMobileAction || Category != null);
        }

        public IEnumerable<IObjectModel> BodyParts
        {
            get => _bodyParts;
            set
            {
                _bodyParts = value;
                RaisePropertyChanged(nameof(BodyParts));
            }
        }

        public bool ShowBodyParts
        {
            get => _showBodyParts;
            set
            {
                _showBodyParts = value;
                RaisePropertyChanged(nameof(ShowBodyParts));
                CommitCommand.InvalidateCanExecute();
            }
        }

        public IEnumerable<IObjectModel> Lateralities
        {
            get => _lateralities;
            set
            {
                _lateralities = value;
                RaisePropertyChanged(nameof(Lateralities));
            }
        }

        public IEnumerable<IObjectModel> Categories
        {
            get => _Categories;
            set
            {
                _Categories = value;
                RaisePropertyChanged(nameof(Categories));
            }
        }

        public ObservableCollection<IDraftDocument> PhotoResults
        {
            get => _photoResults;
            set
            {
                _photoResults = value;
                RaisePropertyChanged(nameof(PhotoResults));
            }
        }

        public int MyProperty { get; set; }

        public IPatientInfo Patient { get; set; }

        /// <summary>
        /// The mobile action being assessed in the current ViewModel.
        /// </summary>
        public IMobileAction MobileAction { get; set; }

        /// <summary>
        /// The current accession for the <see cref="MobileAction"/> (could be null).
        /// </summary>
        public HiXObjectReference Accession { get; set; }

        public ICategory Category
        {
            get => _category;
            set
            {
                _category = value;
                RaisePropertyChanged(nameof(Category));
                // Commit availability is re-evaluated because CanCommit requires a category for
                // non-passport actions.
                CommitCommand.InvalidateCanExecute();
            }
        }

        public IBodyPart BodyPart
        {
            get => _bodyPart;
            set
            {
                _bodyPart = value;
                RaisePropertyChanged(nameof(BodyPart));
            }
        }

        public ILaterality Laterality
        {
            get => _laterality;
            set
            {
                _laterality = value;
                RaisePropertyChanged(nameof(Laterality));
            }
        }

        public CaptureImageViewModel(IPatientInfo patient,
            IMobileAction mobileAction,
            ObservableCollection<IDraftDocument> photos = null,
            HiXObjectReference accession = null)
        {
            _removeDraftDocumentIds = new List<string>();

            // The draft-logic check is run on a worker thread and its result read synchronously,
            // so the flag is known before the add limit and the later steps are computed.
            Task<bool> task = Task.Run(async () => await RepositoryService.GetRepository<IDraftDocumentRepository>().DraftLogicIsAvailableAsync());
            _draftlogicIsAvailable = task?.Result ?? false;
            Mode = ViewModelMode.Creation;
            PhotoResults = photos ?? new ObservableCollection<IDraftDocument>();
            // With photos already passed in, closing prompts first, because those photos would
            // otherwise be lost.
            CanClose = PhotoResults.Count == 0;
            HasPhoto = PhotoResults.Count > 0;
            // Without draft logic the list is capped at four. For example, passing four photos
            // gives false, while three gives true; with draft logic there is no cap.
            CanAddPhoto = _draftlogicIsAvailable || PhotoResults.Count < 4;

            Patient = patient;
            MobileAction = mobileAction;
            Accession = accession;

            // Passport detection compares the enum member's name text with the action type code.
            _isPassportPhotoMobileAction =
                ActionType.PassportFixed.ToString().Equals(MobileAction.ActionType.Code);

            // This must follow the passport check above, because the button text depends on it.
            AddPhotoText = GetAddPhotoText();
            ShowBodyParts = mobileAction.ShowBodyPartSelection;

            AddPhotoCommand = new AsyncCommand(async (obj) => await DoAddPhotoAsync());
            ItemSelectedCommand = new AsyncCommand(async (obj) => await ItemSelectedCommandExecuteAsync(obj));

            DeleteCommand = new AsyncCommand(async (obj) => await DeleteImageTask(obj));
        }

        private string GetAddPhotoText()
        {
            if (_isPassportPhotoMobileAction)
            {
                return ResourceService.GetResource("Multimedia", "ChangePassportPhoto");
            }

            return ResourceService.GetResource("Multimedia", "AddPhoto");
        }
        public Command ItemSelectedCommand { get; }

        /// <summary>
        /// A photo without an ID is shown from its local image. A photo with an ID is fetched from
        /// the draft repository and shown only if it has image data. The full-screen view returns
        /// whether the user chose to delete the photo.
        /// </summary>
        private async Task ItemSelectedCommandExecuteAsync(object obj)
        {
            bool deleteImage = false;
            if (obj is IDraftDocument)
            {
                if (string.IsNullOrEmpty(((IDraftDocument)obj).ID))
                {
                    PhotoResult photoResult = ((IDraftDocument)obj).Image;
                    deleteImage = await ActionLink.ExecuteAsync<bool>("Multimedia/FullScreenImage", photoResult);
                }
                else
                {
                    // The object reference pairs the fixed draft class name with the photo's ID to
                    // locate the stored draft.
                    var objRef = new HiXObjectReference("MULTIMED_MULTDRFT", ((IDraftDocument)obj).ID);
                    var draftDocument = await RepositoryService.GetRepository<IDraftDocumentRepository>().GetDraftDocumentAsync(objRef).WithActivityIndicatorAsync(this);
                    if (draftDocument?.AsImage != null)
                    {
                        var photoResult = new PhotoResult(draftDocument?.AsImage.Data, true);
                        deleteImage = await ActionLink.ExecuteAsync<bool>("Multimedia/FullScreenImage", photoResult);
                    }
                }
            }
            // The full-screen view's answer is taken as the decision, so no further confirmation
            // is asked here; a draft that could not be loaded leaves deleteImage false.
            if (deleteImage)
            {
                DeleteImage((IDraftDocument)obj);
            }
        }

        private async Task DeleteImageTask(object obj)
        {
            if (obj is IDraftDocument)
            {
                // The same resource text serves as both the alert title and its message.
                if (await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Multimedia", "DeletePhoto"), ResourceService.GetResource("Multimedia", "DeletePhoto"),
            ResourceService.GetResource("Multimedia", "AnswerYes"), ResourceService.GetResource("Multimedia", "AnswerNo")))
                {
                    DeleteImage((IDraftDocument)obj);
                }
            }
        }

        /// <summary>
        /// Does nothing when the collection is null. Otherwise it queues the ID for server removal
        /// when drafts are used, then recomputes CanClose and HasPhoto from the new count.
        /// </summary>
        private void DeleteImage(IDraftDocument draftDocument)
        {
            if (PhotoResults != null)
            {
                if (_draftlogicIsAvailable)
                    _removeDraftDocumentIds.Add(draftDocument.ID);

                PhotoResults.Remove(draftDocument);
                CanClose = PhotoResults.Count == 0;
                HasPhoto = PhotoResults.Count > 0;
            }
        }

        protected override async Task InitializeDataAsync()
        {
            // The three lookups and the base initialization run concurrently under a single
            // activity indicator.
            await Task.WhenAll(base.InitializeDataAsync(), RetrieveCategories(), RetrieveBodyParts(), RetrieveLateralities()).WithActivityIndicatorAsync(this);
        }

        /// <summary>
        /// Passport actions need no category, so nothing loads. The list is fetched only while
        /// Categories is null, and a null service result becomes an empty sequence, so the fetch is
        /// not retried.
        /// </summary>
        public async Task RetrieveCategories()
        {
            if (_isPassportPhotoMobileAction)
            {
                return;
            }

            if (Categories == null)
            {
                ErrorDuringServiceCall = false;
                var categories = (await RepositoryService.GetRepository<ICategoryRepository>().CategoriesServiceCaller().ExecuteAsync()).Result;
                Categories = categories == null ? Enumerable.Empty<ICategory>() : categories;

                // Preselects the first category whose ObjectId matches the action's configured
                // category, but only when the user has not already chosen one.
                if (MobileAction != null && Category == null && MobileAction.Config != null)
                {
                    foreach (var item in Categories)
                    {
                        if (item.ObjectId.Equals(MobileAction.Config.Category.ObjectId))
                        {
                            Category = (ICategory)item;
                            break;
                        }
                    }
                }
            }
        }

        public async Task RetrieveBodyParts()
        {
            if (_isPassportPhotoMobileAction)
            {
                return;
            }

            // The result is stored as returned; if the service yields null, BodyParts stays null
            // and a later call fetches again.
            if (BodyParts == null)
            {
                ErrorDuringServiceCall = false;
                var bodyParts = (await RepositoryService.GetRepository<IBodyPartRepository>().BodyPartsServiceCaller().ExecuteAsync()).Result;
                BodyParts = bodyParts;
            }
        }

        public async Task RetrieveLateralities()
        {
            if (_isPassportPhotoMobileAction)
            {
                return;
            }

            // As with body parts, a null result leaves Lateralities null, so a later call fetches
            // again.
            if (Lateralities == null)
            {
                ErrorDuringServiceCall = false;
                var lateralities = (await RepositoryService.GetRepository<ILateralityRepository>().LateralitiesServiceCaller().ExecuteAsync()).Result;
                Lateralities = lateralities;
            }
        }

        private async Task DoAddPhotoAsync()
        {
            // CanAddPhoto doubles as a re-entry guard: it is cleared during capture, so a second
            // tap while the camera is open returns here.
            if (!CanAddPhoto)
            {
                return;
            }

            CanAddPhoto = false;
            // A cancelled take-photo view may return no collection; the photos held stay.
            PhotoResults = await Utilities.DoCapturePhotoAsync(MobileAction, PhotoResults, Accession) ?? PhotoResults;
            CanClose = PhotoResults.Count == 0;
            HasPhoto = PhotoResults.Count > 0;
            // For example, without draft logic and three photos, a capture that brings the count
            // to four disables adding; with draft logic adding stays enabled.
            CanAddPhoto = _draftlogicIsAvailable || PhotoResults.Count < 4;
        }


        /// <summary>
        /// With draft logic on a non-passport action, every photo that has a draft ID is finalized
        /// in one call, carrying the chosen category, body part, laterality and name. Otherwise
        /// each image is uploaded separately under the size limit. Removals of deleted drafts
        /// follow, then a toast summarizes the counts before base commit.
        /// </summary>
        protected override async Task CommitAsync(CommitViewModelEventArgs e)
        {
            var countUploaded = 0;
            var countFailed = 0;
            if (HasPhoto)
            {
                if (_draftlogicIsAvailable && !_isPassportPhotoMobileAction)
                {
                    // Photos without a draft ID count as failed. For example, five photos with one
                    // empty ID give 4 uploaded and 1 failed; if finalization then fails, the
                    // result becomes 0 uploaded and 5 failed.
                    var uploadedListPhotoIDs = PhotoResults.Where(p => p.ID.Equals(string.Empty) == false).Select(p => p.ID);
                    countUploaded = uploadedListPhotoIDs.Count();
                    countFailed = PhotoResults.Count() - uploadedListPhotoIDs.Count();

                    if (uploadedListPhotoIDs.Count() > 0)
                    {
                        var documents = new HiXCollectionReference("MULTIMED_MULTDRFT");
                        foreach (var imageId in uploadedListPhotoIDs)
                        {
                            documents.Add(new HiXObjectReference("MULTIMED_MULTDRFT", imageId));
                        }

                        var category = Category?.ObjectId;
                        var bodyPart = BodyPart?.ObjectId;
                        var laterality = Laterality?.ObjectId;

                        // Awaited: the toast waits for finalization, and a failed finalization
                        // counts its photos as failed.
                        if (!await RepositoryService.GetRepository<IDraftDocumentRepository>().FinalizeDraftDocumentsAsync(documents, category, bodyPart, laterality, DocumentName).WithActivityIndicatorAsync(this))
                        {
                            countFailed += countUploaded;
                            countUploaded = 0;
                        }
                    }
                }
                else
                {
                    // A limit of zero, or no config, means no size check. With a limit of
                    // 1,000,000 bytes, a 1,200,000-byte image is counted as failed and not sent.
                    long maxFileSizeInBytes = 0;
                    if (MobileAction.Config != null && MobileAction.Config.MaxFileSizeInBytes != 0)
                    {
                        maxFileSizeInBytes = MobileAction.Config.MaxFileSizeInBytes;
                    }

                    foreach (var photo in PhotoResults)
                    {
                        if (maxFileSizeInBytes == 0 || (photo.Image.Result.Length <= maxFileSizeInBytes))
                        {
                            var document = new MultimediaObject { ImageSource = new HiXImageValue(photo.Image.Result), IsDummyDocument = false };

                            // A passport photo takes the category from the action's configuration
                            // rather than the user's choice, which is never requested for passport
                            // actions.
                            document.Category = _isPassportPhotoMobileAction ? MobileAction.Config.Category : Category;
                            document.BodyPart = BodyPart;
                            document.Laterality = Laterality;
                            document.DocumentName = DocumentName;
                            document.MultimediaConfiguration = MobileAction.Config;

                            var uploadSucceeded = await RepositoryService.GetRepository<IMultimediaRepository>().UploadMultimediaDocumentAsync(document).WithActivityIndicatorAsync(this);
                            document.Uploaded = uploadSucceeded;
                            if (!uploadSucceeded)
                            {
                                countFailed++;
                            }
                            else
                            {
                                countUploaded++;
                                // The patient is attached only to documents that uploaded
                                // successfully.
                                document.Patient = Patient;
                            }
                        }
                        else
                        {
                            countFailed++;
                        }
                    }
                }
            }

            // This runs even when no photos remain, so drafts deleted during the session are still
            // removed from the server.
            if (_removeDraftDocumentIds.Count > 0)
            {
                var documentsRemove = new HiXCollectionReference("MULTIMED_MULTDRFT");
                foreach (var imageId in _removeDraftDocumentIds)
                {
                    documentsRemove.Add(new HiXObjectReference("MULTIMED_MULTDRFT", imageId));
                }

                RepositoryService.GetRepository<IDraftDocumentRepository>().RemoveDraftDocumentsAsync(documentsRemove);
            }

            // This text is used only when nothing was counted, that is, when there were no photos
            // to save.
            var feedback = ResourceService.GetResource("Multimedia", "NoPhotosAvailable");

            if (countUploaded > 0 || countFailed > 0)
            {
                // For example, 2 failed and 3 uploaded produce the failure line, a blank line,
                // then the success line, shown as a warning toast.
                feedback = countFailed > 0 ? string.Format(ResourceService.GetResource("Multimedia", "SavingNumFailed"), countFailed) + "\n\n" : string.Empty;
                feedback += string.Format(ResourceService.GetResource("Multimedia", "SavingNumSuccessfully"), countUploaded);
            }

            var toastStyle = countFailed > 0 ? ToastType.Warning : ToastType.Info;
            await NavigationService.ShowToastAsync(feedback, true, 4000, toastStyle);

            // Marked closable before base commit, so closing after saving does not trigger the
            // discard prompt.
            CanClose = true;
            await base.CommitAsync(e);
        }
        /// <summary>
        /// For code "PASF" with photos, the result is the first photo's image bytes; otherwise the
        /// break falls through to an empty byte array. For "DOCF" with an accession, it is the
        /// multimedia result ID looked up for that accession, or an empty string; other codes
        /// return an empty string.
        /// </summary>
        protected override object DetermineCommitResult()
        {
            switch (MobileAction.ActionType.Code)
            {
                case "PASF":
                    if (_isPassportPhotoMobileAction && PhotoResults.Count > 0)
                    {
                        return PhotoResults.First().Image.Result;
                    }
                    break;
                case "DOCF":
                    if (Accession != null)
                    {
                        var task = Task.Run(async () => await RepositoryService.GetRepository<IMultimediaRepository>().GetMultimediaResultForOrderOrFunctionAsync(Accession));
                        return task?.Result?.ResultID ?? string.Empty;
                    }

                    return string.Empty;
                default:
                    return string.Empty;
            }

            return new byte[0];
        }

        /// <summary>
        /// Mirrors the commit result types: a passport action yields an empty byte array, and every
        /// other action yields an empty string.
        /// </summary>
        protected override object DetermineDiscardResult()
        {
            if (MobileAction.ActionType.Code == "PASF")
            {
                return new byte[0];
            }

            return string.Empty;
        }

        /// <summary>
        /// The result of the workflow should be stored in this property.
        /// </summary>
        public IMultimediaResult WorkflowResult { get; set; }

        /// <summary>
        /// Discarding is always allowed; any confirmation happens inside DiscardAsync when photos
        /// are held.
        /// </summary>
        public override bool CanDiscard()
        {
            return true;
        }

        /// <summary>
        /// When photos are held, the user must confirm. Yes removes the drafts and marks the view
        /// closable without calling the base discard, and No cancels through e.Cancel. With no
        /// photos, the base discard runs directly.
        /// </summary>
        protected override async Task DiscardAsync(DiscardViewModelEventArgs e)
        {
            if (!CanClose)
            {
                if (await NavigationService.DisplayAlertAsync(ResourceService.GetResource("Multimedia", "CloseScreen"), ResourceService.GetResource("Multimedia", "CloseScreenAndDiscard"),
                     ResourceService.GetResource("Multimedia", "AnswerYes"), ResourceService.GetResource("Multimedia", "AnswerNo")))
                {
                    DeleteDraftDocuments();
                    CanClose = true;
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else
            {
                await base.DiscardAsync(e);
            }
        }

        /// <summary>
        /// Only with draft logic: the IDs of all held photos and of previously deleted ones are
        /// gathered into one collection reference and sent in a single removal request.
        /// </summary>
        private void DeleteDraftDocuments()
        {
            if (_draftlogicIsAvailable)
            {
                var documents = new HiXCollectionReference("MULTIMED_MULTDRFT");
                if (PhotoResults.Count() > 0)
                {
                    var uploadedListPhotos = PhotoResults.Select(p => p.ID);
                    foreach (var item in uploadedListPhotos)
                    {
                        documents.Add(new HiXObjectReference("MULTIMED_MULTDRFT", item));
                    }
                }
                foreach (var item in _removeDraftDocumentIds)
                {
                    documents.Add(new HiXObjectReference("MULTIMED_MULTDRFT", item));
                }
                RepositoryService.GetRepository<IDraftDocumentRepository>().RemoveDraftDocumentsAsync(documents);
            }
        }

        /// <summary>
        /// Confirmation is granted at once, because DiscardAsync already asks the user itself.
        /// </summary>
        protected override async Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            return await Task.FromResult(ConfirmationResult.CreateConfirmed());
        }

        protected override void Dispose()
        {
            // The photo collection is emptied and dropped before base disposal, so its items are
            // released from this view model.
            if (this.PhotoResults != null)
            {
                this.PhotoResults.Clear();
                this.PhotoResults = null;
            }

            base.Dispose();
        }
    }
}
