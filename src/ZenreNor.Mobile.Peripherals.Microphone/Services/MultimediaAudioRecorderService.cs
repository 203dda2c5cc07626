/*
 * Wraps the microphone service as a recorder that captures audio into an in-memory stream and
 * times it with a stopwatch. StartAsync creates the stream on first use and begins recording into
 * it. StopAsync ends the recording and pauses the timer. State is derived rather than stored: it
 * reads from the microphone's recording flag and from whether the stream holds bytes. SaveAsync is
 * allowed only in the Stopped state and uploads the stream's bytes through the document
 * repository. ClearAsync stops recording and then discards the stream and the elapsed time.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Multimedia.Models;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Enums;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Repositories;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Services;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Peripherals.Microphone.Services
{
    public class MultimediaAudioRecorderService : IMultimediaAudioRecorderService
    {
        /// <summary>
        /// Null before the first start and after every Reset.
        /// </summary>
        private MemoryStream _stream;
        private readonly Stopwatch _stopwatch;

        private IMicrophoneService MicrophoneService { get { return ServiceLocator.Default.GetService<IMicrophoneService>(); } }
        private IRepositoryService RepositoryService { get { return ServiceLocator.Default.GetService<IRepositoryService>(); } }

        /// <summary>
        /// Delivers the recording as a stream.
        /// </summary>
        public Stream Recording
        {
            get { return _stream; }
        }

        /// <summary>
        /// Provides the current state of the recorder.
        /// </summary>
        public AudioRecorderState State
        {
            get
            {
                // Recording takes precedence over stored data. Stopped needs a non-empty stream,
                // so a stop that captured zero bytes reads as Virgin.
                if (MicrophoneService.IsRecording)
                {
                    return AudioRecorderState.Recording;
                }
                else if (_stream != null && _stream.Length > 0)
                {
                    return AudioRecorderState.Stopped;
                }
                else
                {
                    return AudioRecorderState.Virgin;
                }
            }
        }

        /// <summary>
        /// Delivers the duration of the recording.
        /// </summary>
        public TimeSpan Duration
        {
            // Elapsed time adds up over successive start and stop pairs until Reset zeroes it.
            get { return _stopwatch.Elapsed; }
        }

        public MultimediaAudioRecorderService()
        {
            _stopwatch = new Stopwatch();
            Reset();
        }

        /// <summary>
        /// Starts the recording.
        /// </summary>
        /// <returns>A task of that operation.</returns>
        public async Task StartAsync()
        {
            // Starting while already recording is a no-op, which keeps the stopwatch from being
            // started twice.
            if (MicrophoneService.IsRecording)
            {
                return;
            }

            // An existing stream is reused, so a restart after a stop passes the same stream to
            // the microphone again.
            if (_stream == null)
            {
                _stream = new MemoryStream();
            }

            await MicrophoneService.StartRecordingAsync(_stream);
            // The timer starts only after the recording start has completed.
            _stopwatch.Start();
        }

        /// <summary>
        /// Stops the recording.
        /// </summary>
        /// <returns>A task of that operation.</returns>
        public async Task StopAsync()
        {
            if (!MicrophoneService.IsRecording)
            {
                return;
            }

            await MicrophoneService.StopRecordingAsync();
            _stopwatch.Stop();
        }

        /// <summary>
        /// Clears the recording so that a new one can be started.
        /// </summary>
        /// <returns>A task of that operation.</returns>
        public async Task ClearAsync()
        {
            // Stopping first ensures the microphone is no longer writing to the stream before it
            // is disposed.
            await StopAsync();
            Reset();
        }

        public async Task<IMultimediaDocument> SaveAsync(IMobileAction action)
        {
            // The Stopped check also guarantees that _stream is non-null and non-empty below.
            if (State != AudioRecorderState.Stopped)
            {
                throw new InvalidOperationException("The recorder should be finished before saving. Current state is " + this.State);
            }

            // ToArray copies the whole buffer regardless of position. The stream is kept
            // afterwards, so the state stays Stopped after saving.
            var multimediaDocument = await RepositoryService.GetRepository<IDocumentRepository>().AddDocumentForPatientServiceCaller(action.Config.ObjectId, _stream.ToArray()).ExecuteAsync();

            return multimediaDocument.Result;
        }

        private void Reset()
        {
            if (_stream != null)
            {
                _stream.Dispose();
            }

            _stream = null;
            _stopwatch.Reset();
        }
    }
}
