using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Peripherals.Microphone.Presentation.XF.Views;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Views;

namespace ZenreNor.Mobile.Peripherals.Microphone.Presentation.XF
{
    /// <summary>
    /// Presentation module of the microphone: maps its view interfaces to their Xamarin.Forms views.
    /// </summary>
    public class MicrophonePresentationModule : IPresentationModule
    {
        /// <summary>
        /// This method registers the views of this module with the view service
        /// </summary>
        /// <param name="viewService">The viewservice where views can be registered</param>
        public void Register(IViewService viewService)
        {
            viewService.RegisterView<IRecordAudioView>(() => { return new RecordAudioView(); });
        }
    }
}
