/*
 * Runs a plain-text predefined text against a consult registration through the navigation node
 * service and returns the resulting string. Both ids are kept from the constructor, and the call
 * sends no view options.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Consult.Constants;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration {
    [RequiresHasOperation(typeof(INavigationNodeServiceAsync), nameof(INavigationNodeServiceAsync.ExecutePlainTextPredefinedTextAsync))]
    internal class ExecuteConsultPredefinedTextServiceCallDefinition : HasServiceCallDefinition<INavigationNodeServiceAsync, string> {
        private readonly HiXObjectReference _predefinedTextId;
        private readonly HiXObjectReference _consultRegistrationId;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.IncidentalOfflineOnly;
        /// <summary>
        /// No result class is given because the result is a plain string.
        /// </summary>
        protected override string ResultClassId => string.Empty;

        public ExecuteConsultPredefinedTextServiceCallDefinition(HiXObjectReference predefinedTextId, HiXObjectReference consultRegistrationId) {
            _predefinedTextId = predefinedTextId;
            _consultRegistrationId = consultRegistrationId;
        }

        protected override async Task<string> ExecuteCallAsync(ServiceCallContext context) {
            // The predefined text id comes first and the registration id second. Both are
            // HiXObjectReference, so swapping them still compiles.
            return await GetService(context).ExecutePlainTextPredefinedTextAsync(_predefinedTextId, _consultRegistrationId);
        }
    }
}
