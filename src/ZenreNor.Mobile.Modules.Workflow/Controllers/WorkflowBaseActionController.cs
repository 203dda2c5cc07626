using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Patient.Publics.Models;
using ZenreNor.Mobile.Modules.Patient.Publics.Models.Profile;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.Mobile.Modules.Workflow.Publics.Services;
using ZenreNor.Mobile.Modules.Workflow.Publics.ViewModels;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Controllers
{
    /// <summary>
    /// controller voor alle Workflow module gerelateerde actions
    /// </summary>
    public abstract class WorkflowBaseActionController : ActionController
    {
        /// <summary>
        /// Gets the messaging service
        /// </summary>
        protected IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();
        
        /// <summary>
        /// Gets the navigation service
        /// </summary>
        protected INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();
        
        /// <summary>
        /// Gets the repository service
        /// </summary>
        protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();
        
        /// <summary>
        /// Gets the resources service
        /// </summary>
        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();
    }
}
