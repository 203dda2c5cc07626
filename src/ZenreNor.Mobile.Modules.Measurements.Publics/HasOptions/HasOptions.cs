/*
 * Bundles the settings for a data request: data template, view name, filter set and sort options.
 */
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.HasOptions {
    public class HasOptions {
        public HasOptions() {
            SortOption = new SortOptionItems();
        }

        public string DataTemplate { get; set; }

        public string ViewName { get; set; }

        public FilterSet FilterSet { get; set; }
        /// <summary>
        /// Created empty in the constructor and only set there, so callers add to it rather than
        /// replace it.
        /// </summary>
        public SortOptionItems SortOption { get; private set; }
    }
}
