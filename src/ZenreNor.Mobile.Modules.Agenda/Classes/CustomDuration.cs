using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Constants;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// The duration of an appointment in whole minutes, as picked or typed by the user.
    /// </summary>
    public class CustomDuration
    {
        /// <summary>
        /// The duration a new appointment starts with (<see cref="CustomDurationConstants.DefaultDuration"/> minutes).
        /// </summary>
        public static CustomDuration Default => new CustomDuration(CustomDurationConstants.DefaultDuration);

        /// <summary>
        /// A duration of <paramref name="durationInMinutes"/> minutes.
        /// </summary>
        public CustomDuration(int durationInMinutes)
        {
            DurationInMinutes = durationInMinutes;
        }

        /// <summary>
        /// The duration in minutes.
        /// </summary>
        public int DurationInMinutes { get; }

        /// <summary>
        /// The duration as shown to the user, e.g. "10 min".
        /// </summary>
        public string DisplayValue => string.Format(ServiceLocator.Default.GetService<IResourceService>().GetResource("Agenda", "Duration_Minutes"), DurationInMinutes);
    }
}
