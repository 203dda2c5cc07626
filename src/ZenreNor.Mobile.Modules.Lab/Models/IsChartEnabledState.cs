/*
 * Carries the chart on/off choice to the persistency service, which stores it under a fixed object
 * id with the flag as its data.
 */
using ZenreNor.Mobile.Core;

namespace ZenreNor.Mobile.Modules.Lab.Models
{
    public class IsChartEnabledState : ISupportsPersistency
    {
        public IsChartEnabledState(bool enable)
        {
            IsEnabled = enable;
        }

        string ISupportsPersistency.ObjectId => "IsChartEnabled";

        object ISupportsPersistency.Data => IsEnabled;

        public bool? IsEnabled { get; set; }
    }
}
