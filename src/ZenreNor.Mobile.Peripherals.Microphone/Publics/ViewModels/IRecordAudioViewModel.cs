namespace ZenreNor.Mobile.Peripherals.Microphone.Publics.ViewModels
{
    /// <summary>
    /// The view model of the audio recording screen.
    /// </summary>
    public interface IRecordAudioViewModel
    {
    }
}
