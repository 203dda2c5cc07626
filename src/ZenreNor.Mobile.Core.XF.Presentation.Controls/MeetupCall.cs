/*
 * An image button that takes a meeting-uri field, gets an opener for it from the meetup-uri
 * service and shows an icon for that opener's call type. A tap runs StartMeetUpCallCommand, which
 * asks the user to confirm through the navigation service, opens the uri and shows a toast if
 * opening fails. The button starts hidden and is shown only after OnUriChanged receives a
 * non-empty value whose call type is Call, Chat or Meeting. Services are fetched from
 * ServiceLocator.Default each time they are used.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Meetings;
using ZenreNor.Mobile.Core.Messages;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Presentation.Controls
{
    /// <summary>
    /// A MeetupCall Control that provides the option to start a meeting.
    /// </summary>
    public class MeetupCall : ImageButton
    {
        /// <summary>
        /// Resource group for every prompt, button and failure text this control looks up.
        /// </summary>
        private const string CoreApplicationGroup = "CoreApplication";

        /// <summary>
        /// Opener built from the current Uri value. It is null until a non-empty Uri arrives and is
        /// cleared when an earlier Uri is replaced.
        /// </summary>
        private IMeetupUriService _openMeetupUri;

        /// <summary>
        /// Bindable (text) value of the contact to call
        /// </summary>
        public static readonly BindableProperty CalleeNameProperty =
            BindableProperty.Create(nameof(CalleeName), typeof(string), typeof(MeetupCall), null,
                Xamarin.Forms.BindingMode.OneWay);

        /// <summary>
        /// The name of the meeting contact
        /// </summary>
        public string CalleeName
        {
            get => (string)GetValue(CalleeNameProperty);
            set => SetValue(CalleeNameProperty, value);
        }

        /// <summary>
        /// The command to start the meeting
        /// </summary>
        public ICommand StartMeetUpCallCommand { get; }

        private INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        public MeetupCall()
        {
            // The button's Command and the exposed property are the same instance. The command
            // parameter is ignored.
            StartMeetUpCallCommand = new ZenreNor.Mobile.Core.Commands.Command((obj) =>
            {
                StartMeeting();
            });

            Command = StartMeetUpCallCommand;

            // Hidden until a usable Uri arrives, so a button without a meeting address never
            // appears.
            IsVisible = false;
        }

        /// <summary>
        /// Bindable Uri Property
        /// </summary>
        public static readonly BindableProperty UriProperty =
            BindableProperty.Create("Uri", typeof(IObjectModelField), typeof(MeetupCall), null,
                Xamarin.Forms.BindingMode.OneTime, propertyChanged: (b, o, n) => { OnUriChanged(b, o, n); });

        /// <summary>
        /// The property's default binding mode is OneTime, so a plain binding supplies the value
        /// once.
        /// </summary>
        public IObjectModelField Uri
        {
            get => (IObjectModelField)GetValue(UriProperty);
            set => SetValue(UriProperty, value);
        }

        /// <summary>
        /// Triggerd when the binding Uri property changed
        /// </summary>
        /// <param name="bindableObject"></param>
        /// <param name="oldUri"></param>
        /// <param name="newUri"></param>
        public static void OnUriChanged(BindableObject bindableObject, object oldUri, object newUri)
        {
            if (!(bindableObject is MeetupCall meetupCall))
            {
                return;
            }

            // The earlier opener is dropped and the button hidden first, so a new empty value
            // leaves the button hidden instead of keeping a stale opener.
            if (oldUri != null)
            {
                meetupCall._openMeetupUri = null;
                meetupCall.IsVisible = false;
            }

            // A Value that is null or empty leaves the button hidden with no opener. A non-empty
            // Value creates the opener, and SetIcon then decides whether the button is shown.
            if (newUri is IObjectModelField objectModelField && !string.IsNullOrEmpty((string)objectModelField.Value))
            {

                meetupCall._openMeetupUri = ServiceLocator.Default.GetService<IMeetupUriService>().SetUri(objectModelField);
                SetIcon(meetupCall, meetupCall._openMeetupUri.MeetupCallType);
            }
        }

        private static void SetIcon(MeetupCall meetupCall, MeetupCallType meetupCallType)
        {
            // The style is looked up in the application resources by key, and a missing key
            // throws.
            meetupCall.Style = (Style)Xamarin.Forms.Application.Current.Resources["SecondaryImageButtonStyle"];
            meetupCall.InputTransparent = true;
            meetupCall.VerticalOptions = LayoutOptions.Center;

            // Call and Chat share the webcam image. Meeting keeps the styled image and only
            // changes the background. Any other type hides the button while the opener is kept.
            switch (meetupCallType)
            {
                case MeetupCallType.Call:
                case MeetupCallType.Chat:
                    meetupCall.Source = (FileImageSource)((OnPlatform<FileImageSource>)Xamarin.Forms.Application.Current.Resources["WebcamImageSource"]);
                    meetupCall.IsVisible = true;
                    break;
                case MeetupCallType.Meeting:
                    meetupCall.BackgroundColor = Color.LightBlue;
                    meetupCall.IsVisible = true;
                    break;
                default:
                    meetupCall.IsVisible = false;
                    break;
            }

            // Every shown type stays tappable.
            meetupCall.InputTransparent = false;

        }

        /// <summary>
        /// Asks the user to confirm and then opens the meeting uri;
        /// shows a toast when opening the meeting fails.
        /// </summary>
        public async void StartMeeting()
        {
            string title = ResourceService.GetResource(CoreApplicationGroup, "MsTeamsContinueTitle");
            string message;
            // A name made only of whitespace counts as no name and gets the generic text.
            // Otherwise the name fills placeholder 0 of the MsTeamsContinueWithName text.
            if (!string.IsNullOrWhiteSpace(CalleeName))
            {
                message = string.Format(ResourceService.GetResource(CoreApplicationGroup, "MsTeamsContinueWithName"), CalleeName);
            }
            else
            {
                message = ResourceService.GetResource(CoreApplicationGroup, "MsTeamsContinue");
            }

            var accept = ResourceService.GetResource(CoreApplicationGroup, "MsTeamsAccept");
            var initiate = await NavigationService.DisplayAlertAsync(title, message, accept, null);
            // Nothing is opened unless the confirmation alert returns true.
            if (initiate)
            {
                // Uses the opener made in OnUriChanged. The failure handler is attached to the
                // returned command after the await completes.
                var openMeetupUriCommand = await _openMeetupUri.OpenMeetupUriAsync();
                openMeetupUriCommand.OnFailed(async (s,a) =>
                {
                    await OnMeetingFailedAsync();
                });
            }
        }

        /// <summary>
        /// Static and resolves its own services, so it needs nothing from the button instance.
        /// </summary>
        private static Task OnMeetingFailedAsync()
        {
            var resourceService = ServiceLocator.Default.GetService<IResourceService>();
            var message = resourceService.GetResource(CoreApplicationGroup, "MsTeamsFailed");

            var messageBroker = ServiceLocator.Default.GetService<INavigationService>();
            return messageBroker.ShowToastAsync(message);
        }
    }
}
