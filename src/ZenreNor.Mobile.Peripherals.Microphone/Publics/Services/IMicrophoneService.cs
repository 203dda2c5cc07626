using System.IO;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Peripherals.Microphone.Publics.Services
{
    /// <summary>
    /// The device's microphone.
    /// </summary>
    public interface IMicrophoneService
    {
        /// <summary>
        /// Whether the microphone is recording.
        /// </summary>
        bool IsRecording { get; }

        /// <summary>
        /// Whether the device has a microphone.
        /// </summary>
        Task<bool> IsDeviceAvailableAsync();

        /// <summary>
        /// Starts recording into the stream.
        /// </summary>
        Task StartRecordingAsync(Stream stream);

        /// <summary>
        /// Stops recording.
        /// </summary>
        Task StopRecordingAsync();
    }
}
