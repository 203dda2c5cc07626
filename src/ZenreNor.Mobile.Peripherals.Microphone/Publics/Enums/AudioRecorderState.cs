namespace ZenreNor.Mobile.Peripherals.Microphone.Publics.Enums
{
    /// <summary>
    /// The state of the audio recorder.
    /// </summary>
    public enum AudioRecorderState
    {
        /// <summary>
        /// Nothing is recorded.
        /// </summary>
        Virgin,

        /// <summary>
        /// The recorder is recording.
        /// </summary>
        Recording,

        /// <summary>
        /// A recording is made and can be saved.
        /// </summary>
        Stopped
    }
}
