using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Authentication;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Authentication.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Models;
using ZenreNor.Mobile.Modules.Consult.Models.Navigation.Nodes;
using ZenreNor.Mobile.Modules.Consult.Publics.Models;
using ZenreNor.Mobile.Modules.Consult.Repositories;
using ZenreNor.Mobile.Modules.SystemResources.Publics.Repositories;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Consult.Utilities
{
    /// <summary>
    /// A class to hold data for the module to cache it.
    /// </summary>
    public class ConsultRegistrationDataHolder
    {
        /// <summary>
        /// Created lazily on first access to Instance, so the constructor, and with it the log-off
        /// subscription, runs once per process.
        /// </summary>
        private static ConsultRegistrationDataHolder _instance;

        /// <summary>
        /// Singleton instance.
        /// </summary>
        public static ConsultRegistrationDataHolder Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ConsultRegistrationDataHolder();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Resolved from the service locator on every access rather than stored.
        /// </summary>
        private IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        #region Consult Registration

        /// <summary>
        /// Stored navigations through consult registration.
        /// </summary>
        private readonly Dictionary<(HiXObjectReference, HiXObjectReference), List<NodeObject>>
            _availableNodesForCurrentSession =
                new Dictionary<(HiXObjectReference, HiXObjectReference), List<NodeObject>>();
        
        /// <summary>
        /// Used consult categories for the consult widget.
        /// </summary>
        public IEnumerable<IConsultCategory> UsedCategoriesInConsult { get; set; }
        
        /// <summary>
        /// The id of the object provider that should be used when determining the navigation nodes of the consult registration.
        /// </summary>
        public HiXObjectReference ObjectsProviderId =
            ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ISystemRepository>()
                .GetObjectsProviderId();
        
        /// <summary>
        /// True if the consult registration availability is determined. False otherwise.
        /// </summary>
        public bool ConsultRegistrationAvailibiltyDetermined { get; set; }
        
        /// <summary>
        /// True if the user has the default access right.
        /// </summary>
        public bool UserHasDefaultConsultAccessRight { get; set; }
        
        /// <summary>
        /// True if the user has an access level other than the current default access level.
        /// </summary>
        public bool CanAddConsultRegistrationForAccessLevel { get; set; }
        
        /// <summary>
        /// True if the feature to add a consult registration with dossier is available.
        /// </summary>
        public bool IsConsultRegistrationWithDossierAvailable { get; set; }
        
        /// <summary>
        /// True if the feature to add a consult registration with dossier and access level is available.
        /// </summary>
        public bool IsConsultRegistrationWithDossierAndAccessLevelAvailable { get; set; }
        
        /// <summary>
        /// The access levels that the user can apply.
        /// </summary>
        public IEnumerable<ConsultAccessLevel> AccessLevels { get; set; }

        /// <summary>
        /// The default access level to use.
        /// </summary>
        public ConsultAccessLevel DefaultAccessLevel = new ConsultAccessLevel();
        
        /// <summary>
        /// The context filter to use when creating an achieved care number.
        /// </summary>
        public IContextFilter ContextFilter { get; set; }
        
        /// <summary>
        /// List of flattened nodes.
        /// </summary>
        public List<NodeObject> SelectedListOfFlattendNodes { get; set; }

        #endregion Consult Registration
        
        private ConsultRegistrationDataHolder()
        {
            // Log-off wipes the cached user data, so the next user loads everything fresh instead
            // of seeing the previous user's levels, navigation or filter.
            MessagingService.Subscribe<UserLoggedOffMessage>(this,
                message =>
                {
                    Clear();
                });
        }
        
        /// <summary>
        /// Asynchronously initializes (the cached) access levels for the current user.
        /// </summary>
        /// <returns>A list of access levels.</returns>
        public async Task<List<ConsultAccessLevel>> InitializeAccessLevelsForCurrentUser()
        {
            var serviceCallResult = await ConsultRegistrationRepository.Instance.GetAccessLevelsForCurrentUser()
                .ExecuteAsync();
            
            // On a failed call or a null result, AccessLevels keeps its previous value, which is
            // null after log-off.
            if (serviceCallResult.DidExecute && serviceCallResult.Result != null)
            {
                // The Where query is deferred, so the "ACCES" prefix filter runs again each time
                // AccessLevels is enumerated.
                AccessLevels = serviceCallResult.Result
                    .Where(accessLevel => accessLevel.ObjectId.ObjectIds[0].StartsWith("ACCES"));
            }

            return AccessLevels?.ToList() ?? new List<ConsultAccessLevel>();
        }

        /// <summary>
        /// Returns an empty list when the service is unavailable or the call fails.
        /// InitializeNavigationAsync caches that empty list like a real result, so it stays until
        /// log-off.
        /// </summary>
        private async Task<List<NodeObject>> GetNewNavigationForRegistrationAsync(IConsultRegistration registration)
        {
            var serviceCaller =
                NavigationNodeRepository.Instance.GetNavigationObjectServiceCaller(registration.ObjectId,
                    ObjectsProviderId);
            
            if (await serviceCaller.IsAvailableAsync())
            {
                var serviceCallResult = await serviceCaller.ExecuteAsync();
                if (serviceCallResult.DidExecute && serviceCallResult.Result != null)
                {
                    // Flattens the navigation tree into a single list, in the order Flatten
                    // yields.
                    return serviceCallResult.Result.Flatten().ToList();
                }
            }

            return new List<NodeObject>();
        }

        /// <summary>
        /// Initialize the navigation for a consult registration.
        /// </summary>
        public async Task InitializeNavigationAsync(IConsultRegistration registration)
        {
            // The cache key is the specialism and location pair, so registrations sharing both get
            // the same cached list.
            HiXObjectReference specialismCode = registration.Specialism?.ObjectId;
            HiXObjectReference locationCode = registration.Location?.ObjectId;

            if (!_availableNodesForCurrentSession.TryGetValue((specialismCode, locationCode),
                out var selectedListNodeElements))
            {
                selectedListNodeElements = await GetNewNavigationForRegistrationAsync(registration);
                
                // Dictionary.Add throws if the key is already present.
                _availableNodesForCurrentSession.Add((specialismCode, locationCode), selectedListNodeElements);
            }

            // This is the same list instance held in the cache, so changes made through this
            // property also change the cached entry.
            SelectedListOfFlattendNodes = selectedListNodeElements;
        }
        
        /// <summary>
        /// Initialize (cached) context data.
        /// </summary>
        public async Task InitializeContextDataAsync()
        {
            // Loaded once per session. A null result, or one that is not an IContextFilter, leaves
            // ContextFilter null, so the next call asks the service again.
            if (ContextFilter != null) return;

            var contextFilterService = ServiceLocator.Default.GetService<IContextFilterService>();
            
            var contextFilter = await contextFilterService.GetCurrentContextFilterAsync();
            ContextFilter = contextFilter as IContextFilter;
        }
        
        /// <summary>
        /// ObjectsProviderId and DefaultAccessLevel are not reset here and carry over past log-off.
        /// </summary>
        private void Clear()
        {
            SelectedListOfFlattendNodes = null;
            UsedCategoriesInConsult = null;
            ContextFilter = null;
            ConsultRegistrationAvailibiltyDetermined = false;
            AccessLevels = null;
            UserHasDefaultConsultAccessRight = false;
            CanAddConsultRegistrationForAccessLevel = false;
            IsConsultRegistrationWithDossierAvailable = false;
            IsConsultRegistrationWithDossierAndAccessLevelAvailable = false;

            _availableNodesForCurrentSession.Clear();
        }
    }
}
