using System;
using System.IO;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Enums;

namespace ZenreNor.Mobile.Peripherals.Microphone.Publics.Services
{
    /// <summary>
    /// Records audio and saves it as a multimedia document of the patient.
    /// </summary>
    public interface IMultimediaAudioRecorderService
    {
        /// <summary>
        /// The recorded audio.
        /// </summary>
        Stream Recording { get; }

        /// <summary>
        /// The state of the recorder.
        /// </summary>
        AudioRecorderState State { get; }

        /// <summary>
        /// The length of the recording.
        /// </summary>
        TimeSpan Duration { get; }

        /// <summary>
        /// Starts or resumes recording.
        /// </summary>
        Task StartAsync();

        /// <summary>
        /// Stops recording.
        /// </summary>
        Task StopAsync();

        /// <summary>
        /// Stops recording and drops the recording.
        /// </summary>
        Task ClearAsync();

        /// <summary>
        /// Saves the recording as a document of the patient for the action.
        /// </summary>
        Task<IMultimediaDocument> SaveAsync(IMobileAction action);
    }
}
