/*
 * Repository for the list of clinical/policlinical codes. GetClinicalPoliclinicalCodes hands a
 * fresh call definition to the factory and gets back a collection caller. Instance lazily fetches
 * the registered IWhatsNewClinicalPoliclinicalRepository from the service locator and caches it
 * statically, so later reads skip the lookup.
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
	public class WhatsNewClinicalPoliclinicalRepository : Repository, IWhatsNewClinicalPoliclinicalRepository
	{
		private static WhatsNewClinicalPoliclinicalRepository _instance;
		public static WhatsNewClinicalPoliclinicalRepository Instance
		{
			get { return _instance ?? (_instance = (WhatsNewClinicalPoliclinicalRepository)ServiceLocator.Default.GetService<Core.Services.Interface.IRepositoryService>().GetRepository<IWhatsNewClinicalPoliclinicalRepository>()); }
		}

        public IServiceCaller<IEnumerable<IWhatsNewClinicalPoliclinical>> GetClinicalPoliclinicalCodes()
        {
			var serviceCallDefinition = new GetClinicalPoliclinicalCodesServiceCallDefinition();
            // The first type argument is the interface callers see, and the second is the model
            // class, WhatsNewClinicalPoliclinical, which is constructed from an ExchangeObject.
            return Factory.CreateCollectionServiceCaller<IWhatsNewClinicalPoliclinical,WhatsNewClinicalPoliclinical>(serviceCallDefinition);
        }
	}
}
