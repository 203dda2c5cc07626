/*
 * Registers the billing module's services: a factory for each of the two billing repository
 * interfaces, plus a resource repository under the name "Billing" backed by the module's string
 * resources, which the view models below read their titles and failure texts from.
 */
using ZenreNor.Mobile.Core.Extensibility;
using ZenreNor.Mobile.Core.Globalization;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Billing.Messages;
using ZenreNor.Mobile.Modules.Billing.Publics.Repositories;
using ZenreNor.Mobile.Modules.Billing.Repositories;
using ZenreNor.Mobile.Modules.Billing.Resources;

namespace ZenreNor.Mobile.Modules.Billing
{
    public class BillingModule : IModule
    {
        /// <inheritdoc />
        public void Register(IRepositoryService repositoryService, IResourceService resourceService)
        {
            repositoryService.RegisterRepository<IBillingRepository>(() => new BillingAmbRepository());
            repositoryService.RegisterRepository<IBillingDBCRepository>(() => new BillingDBCRepository());
            resourceService.RegisterRepository("Billing", () => new ResourceRepository(Strings.ResourceManager));
        }
    }
}
