using ZenreNor.Mobile.Core.Mvvm;

namespace ZenreNor.Mobile.Peripherals.Microphone.Publics.Views
{
    /// <summary>
    /// The audio recording screen.
    /// </summary>
    public interface IRecordAudioView : IView
    {
    }
}
