/*
 * Runs a screen that records a single audio clip through a recorder service. The record button's
 * toggle value starts or stops recording, and the reset button clears the clip. After each of
 * these calls, UpdateState maps the service's State onto the bound flags, the status text, the
 * elapsed time and a 100 ms timer, whose Elapsed handler refreshes ElapsedTime from the service's
 * Duration while recording. Committing saves through the action given to the constructor, clears
 * the recorder and shows a toast; disposing clears the recorder and detaches the timer handler.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Mvvm;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Services;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.ViewModels;
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using Strings = ZenreNor.Mobile.Peripherals.Microphone.Resources.Strings;

namespace ZenreNor.Mobile.Peripherals.Microphone.ViewModels
{
    public class RecordAudioViewModel : ViewModel, IRecordAudioViewModel
    {
        /// <summary>
        /// Ticks every 100 ms, but only while enabled; UpdateState enables it in the Recording
        /// state alone.
        /// </summary>
        private readonly Timer _durationUpdateTimer;
        private readonly IMobileAction _action;

        private bool _recordButtonEnabled = true;
        private ICommand _recordButtonCommand;

        private bool _resetButtonEnabled = true;
        private ICommand _resetButtonCommand;
        private bool _isRecording;
        private bool _isStart;
        private bool _isFinished;
        private string _elapsedTime;
        private string _statusText;
        private ConfirmationResult _response;

        /// <summary>
        /// Looked up again on every access, so each call in this class uses whatever
        /// ServiceLocator.Default returns at that moment.
        /// </summary>
        private IMultimediaAudioRecorderService AudioRecorderService => ServiceLocator.Default.GetService<IMultimediaAudioRecorderService>();

        public ICommand RecordButtonCommand
        {
            get => _recordButtonCommand;
            private set
            {
                _recordButtonCommand = value;
                RaisePropertyChanged(nameof(RecordButtonCommand));
            }
        }

        public ICommand ResetButtonCommand
        {
            get => _resetButtonCommand;
            private set
            {
                _resetButtonCommand = value;
                RaisePropertyChanged(nameof(ResetButtonCommand));
            }
        }

        public bool IsRecording
        {
            get => _isRecording;
            private set
            {
                _isRecording = value;
                RaisePropertyChanged(nameof(IsRecording));
            }
        }

        public bool IsStart
        {
            get => _isStart;
            private set
            {
                _isStart = value;
                RaisePropertyChanged(nameof(IsStart));
            }
        }

        public bool IsFinished
        {
            get => _isFinished;
            set
            {
                _isFinished = value;
                RaisePropertyChanged(nameof(IsFinished));
            }
        }

        public string ElapsedTime
        {
            get => _elapsedTime;
            private set
            {
                // The timer fires ten times a second while the floored text changes at most once a
                // second, so this check skips the nine redundant notifications in between.
                if (_elapsedTime == value) return;

                _elapsedTime = value;
                RaisePropertyChanged(nameof(ElapsedTime));
            }
        }

        public string StatusText
        {
            get => _statusText;
            private set
            {
                _statusText = value;
                RaisePropertyChanged(nameof(StatusText));
            }
        }

        public RecordAudioViewModel(IMobileAction action)
        {
            Mode = ViewModelMode.Create;

            _action = action;
            _durationUpdateTimer = new Timer(100);

            // Each command can run only while its enabled field is set; the execute methods clear
            // that field during their awaited service calls, so repeated taps cannot overlap.
            RecordButtonCommand = new AsyncCommand(RecordButtonCommandExecuteAsync, _ => _recordButtonEnabled);
            ResetButtonCommand = new AsyncCommand(ResetButtonCommandExecuteAsync, _ => _resetButtonEnabled);

            AddEventHandlers();
            // Takes its starting state from the service, so a recorder that is already Recording
            // or Stopped shows correctly at once.
            UpdateState();
        }

        protected override void Dispose()
        {
            base.Dispose();

            // The null-conditional guards against the locator returning no service; the returned
            // task is not awaited.
            AudioRecorderService?.ClearAsync();
            RemoveEventHandlers();
        }

        protected override Task CommitAsync(CommitViewModelEventArgs e)
        {
            // The base commit and the save run concurrently, and the activity indicator stays up
            // until both finish.
            return Task.WhenAll(base.CommitAsync(e), SaveAndClear()).WithActivityIndicatorAsync(this);
        }

        protected override Task<ConfirmationResult> ConfirmDiscardAsync()
        {
            // Leaving is confirmed outright only while nothing has been recorded (the Virgin state
            // sets IsStart); otherwise a prompt-message result is returned.
            _response = IsStart
                ? ConfirmationResult.CreateConfirmed()
                : ConfirmationResult.CreatePromptMessage();

            return Task.FromResult(_response);
        }

        private void AddEventHandlers()
        {
            _durationUpdateTimer.Elapsed += DurationUpdateTimerOnElapsed;
        }

        private void RemoveEventHandlers()
        {
            _durationUpdateTimer.Elapsed -= DurationUpdateTimerOnElapsed;
        }

        private void DurationUpdateTimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            UpdateElapsedTime();
        }

        private async Task SaveAndClear()
        {
            HideFloatingActionButton = true;

            var result = await AudioRecorderService.SaveAsync(_action);
            // A null result from SaveAsync counts as failure and selects the error toast and the
            // failure text; the clear below runs either way.
            var saveToastType = result != null ? ToastType.Success : ToastType.Error;
            var progressMessage = result != null ? Strings.AudioSuccessfullySaved : Strings.AudioUnsuccessfullySaved;

            await AudioRecorderService.ClearAsync();
            await NavigationService.ShowToastAsync(progressMessage, true, 4000, saveToastType);
        }

        private async Task RecordButtonCommandExecuteAsync(object obj)
        {
            // The parameter must be a boxed bool holding the toggle's new position; any other
            // value, null included, returns without touching the recorder or the state.
            if (!(obj is bool toggled))
            {
                return;
            }

            _recordButtonEnabled = false;

            if (toggled)
            {
                await AudioRecorderService.StartAsync();
            }
            else
            {
                await AudioRecorderService.StopAsync();
            }

            // Reread the service state after the awaited call, so the UI reflects what the
            // recorder actually reports rather than the requested toggle.
            UpdateState();
            _recordButtonEnabled = true;
        }

        private async Task ResetButtonCommandExecuteAsync(object obj)
        {
            _resetButtonEnabled = false;

            await AudioRecorderService.ClearAsync();
            UpdateState();

            _resetButtonEnabled = true;
        }

        private void UpdateState()
        {
            // Only three states are handled, and any other value leaves every property as it was.
            // The floating action button appears only in Stopped, which is when there is a clip to
            // commit.
            switch (AudioRecorderService.State)
            {
                case Publics.Enums.AudioRecorderState.Virgin:
                    IsStart = true;
                    IsRecording = false;
                    IsFinished = false;
                    StatusText = Strings.NewAudioRecording;
                    HideFloatingActionButton = true;
                    UpdateElapsedTime();
                    _durationUpdateTimer.Enabled = false;
                    break;
                case Publics.Enums.AudioRecorderState.Recording:
                    IsStart = false;
                    IsRecording = true;
                    IsFinished = false;
                    StatusText = Strings.RecordingAudio;
                    HideFloatingActionButton = true;
                    UpdateElapsedTime();
                    _durationUpdateTimer.Enabled = true;
                    break;
                case Publics.Enums.AudioRecorderState.Stopped:
                    IsStart = false;
                    IsRecording = false;
                    IsFinished = true;
                    StatusText = Strings.AudioRecording;
                    HideFloatingActionButton = false;
                    UpdateElapsedTime();
                    _durationUpdateTimer.Enabled = false;
                    break;
            }
        }

        private void UpdateElapsedTime()
        {
            // Flooring drops the fraction before formatting. For example, a Duration of 65.7 s
            // becomes 65 s, which "g" renders in en-US as 0:01:05 with no fractional digits.
            var elapsedTime = TimeSpan.FromSeconds(Math.Floor(AudioRecorderService.Duration.TotalSeconds));
            ElapsedTime = elapsedTime.ToString("g", CultureInfo.CurrentCulture);
        }
    }
}
