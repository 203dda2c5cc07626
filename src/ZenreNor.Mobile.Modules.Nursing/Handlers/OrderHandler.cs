/*
 * Base class for a chain of responsibility over order activity holders. Each handler receives the
 * holder and a global action id, does its part, and decides whether to call NextStep. A null
 * return signals failure back to the holder, which then shows a warning. Services are resolved
 * from the ServiceLocator on every access instead of being cached. NextStep is set only through
 * the constructor, so a chain is fixed once it is built.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Extensions;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Nursing.Publics.Models.Enums;
using System.Threading.Tasks;
using ZenreNor.Mobile.Modules.Nursing.Repositories;
using ZenreNor.Mobile.Modules.Nursing.Messages;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.Mobile.Modules.Nursing.Models.ActivityHolders;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.Mobile.Modules.Nursing.Publics.Messages;
using ZenreNor.Mobile.Modules.Nursing.Publics.Services;

namespace ZenreNor.Mobile.Modules.Nursing.Handlers
{
    public abstract class OrderHandler
    {
        protected IRepositoryService RepositoryService => ServiceLocator.Default.GetService<IRepositoryService>();

        protected IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        protected INavigationService NavigationService => ServiceLocator.Default.GetService<INavigationService>();

        protected ILogService LogService => ServiceLocator.Default.GetService<ILogService>();

        protected IMessagingService MessagingService => ServiceLocator.Default.GetService<IMessagingService>();

        protected OrderHandler NextStep { get; private set; }

        /// <summary>
        /// This constructor leaves NextStep null, which makes the handler the last link in the
        /// chain.
        /// </summary>
        public OrderHandler()
        { }

        public OrderHandler(OrderHandler nextStep)
        {
            NextStep = nextStep;
        }

        /// <summary>
        /// Executes the iteration in the chain
        /// </summary>
        /// <param name="holder">Holder which contains further information regarding the activity</param>
        /// <param name="globalActionId">The globalActionId of the global action which will be executed.</param>
        public abstract Task<OrderActivityHolder> ExecuteAsync(OrderActivityHolder holder, string globalActionId);
    }
}
