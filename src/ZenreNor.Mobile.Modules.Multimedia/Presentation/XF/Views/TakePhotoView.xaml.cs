using System.Windows.Input;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Modules.Multimedia.Presentation.XF.Views
{
    /// <summary>
    /// The camera for document photos; the taken photos become drafts.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TakePhotoView : RootContentView, ITakePhotoView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public TakePhotoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes a photo with the camera and hands it to the view model; the photo taking state is
        /// announced around it, so the view model does not close while a photo is being taken.
        /// </summary>
        private async void OnTakePhotoClicked(object sender, System.EventArgs e)
        {
            IMessagingService messagingService = ServiceLocator.Default.GetService<IMessagingService>();
            messagingService.Send(new PhotoTakingStateChangedMessage(true));
            PhotoResult photo;
            try
            {
                photo = await Camera.TakePhotoAsync();
            }
            finally
            {
                messagingService.Send(new PhotoTakingStateChangedMessage(false));
            }
            ICommand command = (BindingContext as ViewModels.TakePhotoViewModel)?.PhotoTakenCommand;
            if (command != null && command.CanExecute(photo))
            {
                command.Execute(photo);
            }
        }
    }
}
