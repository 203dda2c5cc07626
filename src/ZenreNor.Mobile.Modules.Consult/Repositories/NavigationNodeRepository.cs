/*
 * Provides service callers for consult navigation. One caller fetches a navigation object for a
 * registration and an objects provider, and another executes a predefined text into plain text.
 * For that second call, a settings-based request and a predefined-text request are both handed to
 * Versioner.For under INavigationNodeServiceAsync, which yields the request the caller runs.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Consult.Models.Navigation;
using ZenreNor.Mobile.Modules.Consult.Publics.Repositories;
using ZenreNor.Mobile.Modules.Consult.ServiceCallDefinitions.Registration;
using ZenreNor.PlatformServices.Consult.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Repositories
{
    public class NavigationNodeRepository : Repository, INavigationNodeRepository
    {
        /// <summary>
        /// Resolved lazily through the repository service; the cast throws if the registered
        /// INavigationNodeRepository is of another type.
        /// </summary>
        public static NavigationNodeRepository Instance => _instance ?? (_instance =
            (NavigationNodeRepository)ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<INavigationNodeRepository>());

        private static NavigationNodeRepository _instance;

        public IServiceCaller<NavigationObject> GetNavigationObjectServiceCaller(HiXObjectReference registrationId, HiXObjectReference objectsProviderId)
        {
            ConsultNavigationObjectServiceCallDefinition request = new ConsultNavigationObjectServiceCallDefinition(registrationId, objectsProviderId);
            // The result is mapped to a NavigationObject model.
            return Factory.CreateObjectServiceCaller<NavigationObject>(request);
        }

        public IServiceCaller<string> GetExecutePlaintextPredefinedTextServiceCaller(HiXObjectReference consultRegistrationId, HiXObjectReference consultRegistrationPartId, HiXObjectReference settingId, HiXObjectReference predefinedTextId, HiXObjectReference insertSettingLogTypeCodeId, string keyword)
        {
            // The primary request uses the part, setting, predefined text, log type code and
            // keyword, but not the registration id.
            ExecuteConsultSettingServiceCallDefinition request = new ExecuteConsultSettingServiceCallDefinition(consultRegistrationPartId, settingId, predefinedTextId, insertSettingLogTypeCodeId, keyword);
            // The fallback takes only the predefined text and the registration id, so the part,
            // setting, log type code and keyword play no part on that path.
            ExecuteConsultPredefinedTextServiceCallDefinition fallbackRequest = new ExecuteConsultPredefinedTextServiceCallDefinition(predefinedTextId, consultRegistrationId);

            // Either request yields the executed text as a string, so callers get the same result
            // type whichever request Versioner selects.
            return Factory.CreateServiceCaller(Versioner.For<INavigationNodeServiceAsync, string>(request, fallbackRequest));
        }
    }
}
