/*
 * Repository that lists WhatsNew sources. GetMyWhatsNewSources returns a collection caller pairing
 * the IWhatsNewSource interface with the WhatsNewSource model. Instance resolves the registered
 * IWhatsNewSourceRepository through the service locator on first read and caches it in a static
 * field.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Models;
using ZenreNor.Mobile.Modules.WhatsNew.Publics.Repositories;
using ZenreNor.Mobile.Modules.WhatsNew.Models;
using ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;


namespace ZenreNor.Mobile.Modules.WhatsNew.Repositories
{
	public class WhatsNewSourceRepository : Repository, IWhatsNewSourceRepository
	{
		private static WhatsNewSourceRepository _instance;
		public static WhatsNewSourceRepository Instance
		{
			// The cast succeeds only if the repository service returns this concrete class for
			// IWhatsNewSourceRepository.
			get { return _instance ?? (_instance = (WhatsNewSourceRepository)ServiceLocator.Default.GetService<Core.Services.Interface.IRepositoryService>().GetRepository<IWhatsNewSourceRepository>()); }
		}

        public IServiceCaller<IEnumerable<IWhatsNewSource>> GetMyWhatsNewSources()
        {
			var serviceCallDefinition = new GetMyWhatsNewSourcesServiceCallDefinition();
            return Factory.CreateCollectionServiceCaller<IWhatsNewSource,WhatsNewSource>(serviceCallDefinition);
        }
	}
}
