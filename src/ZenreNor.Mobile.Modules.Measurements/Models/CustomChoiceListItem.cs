using ZenreNor.Mobile.Modules.Measurements.Publics.Models;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    public class CustomChoiceListItem : IMeasurementChoiceListItem
    {
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description { get; set; }
    }
}
