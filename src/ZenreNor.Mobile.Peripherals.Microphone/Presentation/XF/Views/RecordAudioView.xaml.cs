using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZenreNor.Mobile.Peripherals.Microphone.Presentation.XF.Views
{
    /// <summary>
    /// Records audio: starts and stops the recording, shows its state and length, and clears it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecordAudioView : RootContentView, IRecordAudioView
    {
        /// <summary>
        /// Constructor initializing the components of this view.
        /// </summary>
        public RecordAudioView()
        {
            InitializeComponent();
        }
    }
}
