using ZenreNor.Mobile.Core.Services.Interface;

namespace ZenreNor.Mobile.Core.XF.Platform.Droid
{
    /// <summary>
    /// Android instantiation of IPhoneService interface
    /// </summary>
    public sealed class PhoneService : IPhoneService
    {
        /// <summary>
        /// Use anonymous profile in case of a user extension "C" for Collaborator.
        /// Cannot be used in conjunction with UseInternationalPrefix. If both are true, UseInternationalPrefix will be ignored.
        /// Default value is false
        /// </summary>
        public bool UseAnonymousPrefix { get; set; }
        /// <summary>
        /// Use the international prefix (+32) at the start of a phone number.
        /// Cannot be used in conjunction with UseAnonymousPrefix. If both are true, UseInternationalPrefix will be ignored.
        /// Default value is false
        /// </summary>
        public bool UseInternationalPrefix { get; set; }

        /// <summary>
        /// Calls the provided phone number
        /// </summary>
        /// <param name="phoneNumber">The phone number</param>
        /// <param name="name">The name of the person to call. Not implemented on Android so this parameter is unused.</param>
        public void CallPhoneNumber(string phoneNumber, string name)
        {
            // The number goes into the URI exactly as given. Neither prefix property is read here,
            // so both have no effect on this path.
            phoneNumber = $"tel:{phoneNumber}";

            // Get the phone number and select it
            var uri = Android.Net.Uri.Parse(phoneNumber);

            // Open the call interface with the number in the uri
            var intent = new Android.Content.Intent("android.intent.action.DIAL");

            // Set the NewTask flag and set the uri for the phone number
            intent.AddFlags(Android.Content.ActivityFlags.NewTask);
            intent.SetData(uri);

            // Open the call number interface
            Android.App.Application.Context.StartActivity(intent);
        }
    }
}
