/*
 * Provides the "record audio" action. IsRecordAudioAvailableAsync enables it only when a
 * microphone device exists and a multimedia action of the AudioRecording type is present.
 * RecordAudioAsync first asks for microphone permission. It then resolves which multimedia action
 * to use and routes through the action link to ShowRecordAudioView. That method opens
 * RecordAudioView asynchronously, with a RecordAudioViewModel built for the chosen action.
 */
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Multimedia.Publics;
using ZenreNor.Mobile.Modules.Multimedia.Publics.Models;
using ZenreNor.Mobile.Modules.Multimedia.ServiceCallDefinitions;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Services;
using ZenreNor.Mobile.Peripherals.Microphone.Publics.Views;
using ZenreNor.Mobile.Peripherals.Microphone.Resources;
using ZenreNor.Mobile.Peripherals.Microphone.ViewModels;
using System;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Peripherals.Microphone.Controllers
{
    public class MultimediaAudioRecordingController : ActionController
    {
        /// <summary>
        /// Both service properties look the service up in the default locator on every access
        /// rather than caching it.
        /// </summary>
        private IMicrophoneService MicrophoneService { get { return ServiceLocator.Default.GetService<IMicrophoneService>(); } }
        private IMultimediaRequestPermissionHelperService RequestPermissionHelperService { get { return ServiceLocator.Default.GetService<IMultimediaRequestPermissionHelperService>(); } }

        [ActionText("Microphone/RecordAudio")]
        [ActionImage("{81E4C01E-F0AE-488A-854C-D930ED71C6A5}")]
        [UsesServiceCallDefinition(typeof(AddDocumentForPatientServiceCallDefinition))]
        [AsyncCanExecuteMethod("IsRecordAudioAvailableAsync")]
        public async Task<VoidActionResult> RecordAudioAsync()
        {
            var hasPermission = await RequestPermissionHelperService.EnsurePermission(Strings.AudioRecordRequestPermissionTitle, Strings.AudioRecordRequestPermissionMessage, Strings.AudioRecordPermissionSettingMessage);
            // A refused permission ends the action quietly with an empty result, and no view is
            // opened.
            if (!hasPermission)
            {
                return new VoidActionResult();
            }

            // Gets the action to record for by passing the AudioRecording type name as a string to
            // the multimedia action link.
            var action = await ActionLink.ExecuteAsync<IMobileAction>("MultimediaAction/GetSingleOrSelectedAction", ActionType.AudioRecording.ToString());
            // Runs through the action link by this controller's name, so ShowRecordAudioView
            // executes as an action and not as a direct call.
            await ActionLink.ExecuteAsync(Name + "/ShowRecordAudioView", action);
            return new VoidActionResult();
        }

        public async Task<CanInfo> IsRecordAudioAvailableAsync(IActionExecutingContext context)
        {
            // The device check runs first, so a missing microphone is reported even when a
            // recording action exists.
            if (!await MicrophoneService.IsDeviceAvailableAsync())
            {
                return new CanInfo(false, "No device available");
            }

            if (!await ActionLink.ExecuteAsync<bool>("MultimediaAction/HasActionOfType", ActionType.AudioRecording))
            {
                return new CanInfo(false, String.Format("No action of type {0} available", ActionType.AudioRecording));
            }

            return CanInfo.Yes;
        }

        public ShowViewResult ShowRecordAudioView(IMobileAction action)
        {
            // Targets RecordAudioView below by name; asynchronous mode lets this action return
            // without waiting for the view.
            return new ShowViewResult(Name + "/" + nameof(RecordAudioView), action) { Mode = ShowViewMode.Asynchronous };
        }

        /// <summary>
        /// The lambda defers creating the view model until the view is built.
        /// </summary>
        public ViewResult RecordAudioView(IMobileAction action) => new ViewResult<IRecordAudioView>(() => new RecordAudioViewModel(action));
    }
}
