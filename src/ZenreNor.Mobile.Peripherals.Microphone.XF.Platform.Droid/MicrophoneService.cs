/*
 * Records Android microphone audio into a stream the caller supplies, and reports whether the
 * device has a microphone. A new recorder is built on each start and discarded after stop, so
 * IsRecording is false whenever no recorder exists. Start and stop return early when already in
 * the requested state, so repeated calls do nothing. Microphone availability is read from the
 * activity's package manager feature list.
 */
using System.IO;
using System.Threading.Tasks;

using Plugin.AudioRecorder;

using ZenreNor.Mobile.Core.XF.Platform.Droid.Apps;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Services;

namespace ZenreNor.Mobile.Peripherals.Microphone.XF.Platform.Droid
{
    /// <inheritdoc cref="IMicrophoneService"/>
    public class MicrophoneService : IMicrophoneService
    {
        private readonly BaseMainActivity _mainActivity;
        private bool _askedPermission;
        /// <summary>
        /// Null between recordings; IsRecording and both start and stop guards depend on this.
        /// </summary>
        private AudioRecorderService _recorder;

        /// <inheritdoc />
        public bool IsRecording             => _recorder?.IsRecording ?? false;

        /// <summary>
        /// Construct a new instance of <see cref="MicrophoneService"/>.
        /// </summary>
        /// <param name="mainActivity">The <see cref="BaseMainActivity"/> instance that is used in the application.</param>
        public MicrophoneService(BaseMainActivity mainActivity)
        {
            _mainActivity         = mainActivity;
        }

        /// <inheritdoc />
        public async Task StartRecordingAsync(Stream stream)
        {
            if (IsRecording) { return; }

            // Replacing the field here drops any recorder left from an earlier session.
            _recorder = CreateRecorder();
            await _recorder.StartRecording(stream);
        }

        /// <inheritdoc />
        public async Task StopRecordingAsync()
        {
            if (!IsRecording) { return; }

            await _recorder.StopRecording(true);
            // Clearing the field makes IsRecording report false until the next start.
            _recorder = null;
        }

        /// <inheritdoc />
        public Task<bool> IsDeviceAvailableAsync()
        {
            // A null package manager yields false instead of throwing.
            return Task.FromResult(_mainActivity.PackageManager?.HasSystemFeature(Android.Content.PM.PackageManager
                                                                                          .FeatureMicrophone)
                ?? false);
        }

        private AudioRecorderService CreateRecorder()
        {
            // Both automatic stop options are off, so silence or a timeout do not end the
            // recording by themselves.
            var recorder = new AudioRecorderService()
            {
                StopRecordingOnSilence     = false,
                StopRecordingAfterTimeout  = false
            };

            return recorder;
        }
    }
}
