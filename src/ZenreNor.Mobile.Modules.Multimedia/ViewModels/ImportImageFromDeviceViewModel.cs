using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Repositories;

namespace ZenreNor.Mobile.Modules.Multimedia.ViewModels
{
    /// <summary>
    /// Imports images from the device when there is no camera: the picked images become drafts,
    /// which go to the capture view to be described and saved. The view closes itself afterwards.
    /// </summary>
    internal class ImportImageFromDeviceViewModel : ViewModel
    {
        private string _result = string.Empty;

        public IPatientInfo Patient { get; }

        public IMobileAction MobileAction { get; }

        /// <summary>
        /// The picked images.
        /// </summary>
        public ObservableCollection<IDraftDocument> DraftDocuments { get; } = new ObservableCollection<IDraftDocument>();

        /// <summary>
        /// Picks an image from the device.
        /// </summary>
        public AsyncCommand PickImageCommand { get; }

        /// <summary>
        /// Sends the picked images to the capture view and closes.
        /// </summary>
        public AsyncCommand SaveCommand { get; }

        public ImportImageFromDeviceViewModel(IPatientInfo patient, IMobileAction mobileAction)
        {
            Patient = patient;
            MobileAction = mobileAction;
            PickImageCommand = new AsyncCommand(async obj => await PickImageAsync());
            SaveCommand = new AsyncCommand(async obj => await SaveAsync());
        }

        private async Task PickImageAsync()
        {
            byte[] data = await ServiceLocator.Default.GetService<IFilePickerService>().GetImageDataAsync();
            if (data != null && data.Length > 0)
            {
                // Uploaded as a draft, as a taken photo is, so that saving finalizes it.
                var image = new PhotoResult(data);
                var draft = await RepositoryService.GetRepository<IDraftDocumentRepository>().UploadDraftDocumentAsync(MobileAction.Config.ObjectId, image);
                DraftDocuments.Add(new DraftDocument { ID = draft?.DocumentID ?? string.Empty, Image = image });
            }
        }

        private async Task SaveAsync()
        {
            if (DraftDocuments.Count > 0)
            {
                _result = await ActionLink.ExecuteAsync<string>("Multimedia/GetCamera", Patient, MobileAction, DraftDocuments, null);
            }

            await CommitAndCloseAsync();
        }

        protected override object DetermineCommitResult() => _result;
    }
}
