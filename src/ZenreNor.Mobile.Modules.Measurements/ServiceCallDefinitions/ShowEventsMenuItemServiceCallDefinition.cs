/*
 * Asks the events configuration service whether the events menu item should be shown, with no
 * input, and passes its bool answer straight back.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IEventsConfigurationServiceAsync), nameof(IEventsConfigurationServiceAsync.ShouldShowEventsMenuItemAsync))]
    internal class ShowEventsMenuItemServiceCallDefinition : HasServiceCallDefinition<IEventsConfigurationServiceAsync, bool>
    {
        /// <summary>
        /// Marked metadata-independent and given a null result class id. The call builds no query
        /// options, so nothing here depends on a data template or view.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.MetadataIndependent;
        protected override string ResultClassId => null;

        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context)
        {
            return GetService(context).ShouldShowEventsMenuItemAsync();
        }
    }
}
