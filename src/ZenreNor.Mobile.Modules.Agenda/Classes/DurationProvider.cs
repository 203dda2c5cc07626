using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Agenda.Constants;

namespace ZenreNor.Mobile.Modules.Agenda.Classes
{
    /// <summary>
    /// Lets the user pick the duration of an appointment: every <see cref="CustomDurationConstants.Interval"/>
    /// minutes up to <see cref="CustomDurationConstants.Max"/>, or any whole number of minutes typed between
    /// <see cref="CustomDurationConstants.Min"/> and <see cref="CustomDurationConstants.Max"/>.
    /// </summary>
    public class DurationProvider
    {
        private readonly List<CustomDuration> _durations;

        private DurationProvider(List<CustomDuration> durations)
        {
            _durations = durations;
        }

        /// <summary>
        /// Creates the provider with its list of durations.
        /// </summary>
        public static DurationProvider Create()
        {
            var durations = Enumerable.Range(1, CustomDurationConstants.Max / CustomDurationConstants.Interval)
                                      .Select(step => new CustomDuration(step * CustomDurationConstants.Interval))
                                      .ToList();
            return new DurationProvider(durations);
        }

        /// <summary>
        /// Asks the user for a duration; null when the user cancels or types no valid duration.
        /// </summary>
        public async Task<CustomDuration> GetDurationAsync()
        {
            var resourceService = ServiceLocator.Default.GetService<IResourceService>();
            CustomDuration selected = null;

            var picked = await ServiceLocator.Default.GetService<INavigationService>().SelectObjectWithFreeText(
                _durations,
                resourceService.GetResource("Agenda", "Duration_Title"),
                resourceService.GetResource("Agenda", "Duration_Placeholder"),
                duration => duration.DisplayValue,
                CreateFromFreeText,
                (searchText, duration) => duration.DurationInMinutes.ToString().StartsWith(searchText),
                duration => selected = duration);

            return picked ? selected : null;
        }

        private static CustomDuration CreateFromFreeText(string text)
        {
            return int.TryParse(text, out var minutes) && minutes >= CustomDurationConstants.Min && minutes <= CustomDurationConstants.Max
                ? new CustomDuration(minutes)
                : null;
        }
    }
}
